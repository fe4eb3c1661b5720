using System.Text.RegularExpressions;

namespace IMUBIN {
	/// <summary>
	/// Represents the results from a CDL1 Message search
	/// </summary>
	public class CDL1 : Regex {

		/// <summary>
		/// Constructs and compiles the CDL1 find object
		/// </summary>
		public CDL1()
			: base("H\\d+\\.\\dP(-|\\+){0,1}\\d+\\.\\d+R(-|\\+){0,1}\\d+\\.\\d+T\\d+\\.\\dD*",
				RegexOptions.Multiline | RegexOptions.CultureInvariant) {
		}	}
}
