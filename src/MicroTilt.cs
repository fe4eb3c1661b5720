using System.Text.RegularExpressions;

namespace IMUBIN {
	/// <summary>
	/// Represents the results from a MicroTilt Message search
	/// </summary>
	public class MicroTilt : Regex {

		/// <summary>
		/// Constructs and compiles the MicroTilt find object
		/// </summary>
		public MicroTilt()
			: base("P(-|\\+){0,1}\\d+\\.\\d+R(-|\\+){0,1}\\d+\\.\\d+",
				RegexOptions.Multiline | RegexOptions.CultureInvariant) {
		}	}
}
