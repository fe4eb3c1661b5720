/*
 * Regex matching "$PSMCR," then two optionally signed decimals, captured in groups 1 and 3.
 */
using System.Text.RegularExpressions;

namespace IMUBIN {
	public class PSMCR : Regex {
		
		public PSMCR() : base("\\$PSMCR,((-|\\+){0,1}\\d+\\.\\d+),((-|\\+){0,1}\\d+\\.\\d+)", RegexOptions.Multiline | RegexOptions.CultureInvariant) {
		}
	}
}
