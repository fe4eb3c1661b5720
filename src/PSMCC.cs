using System.Text.RegularExpressions;

namespace IMUBIN {
	internal class PSMCCFactory11
		: RegexRunnerFactory {

		protected override RegexRunner CreateInstance() {
			return new PSMCCRunner11();
		}
	}

	public class PSMCC
		: Regex {

		public PSMCC() {
			// The pattern accepts any two characters after the asterisk as the checksum, and it
			// never verifies that checksum.
			pattern = "\\$PSMCC,(-|\\+){0,1}\\d+\\.\\d+,(-|\\+){0,1}\\d+\\.\\d+,(-|\\+){0,1}\\d+\\.\\d+,(-|\\+){0,1}\\d+\\.\\d+,(-|\\+){0,1}\\d+\\.\\d+,(-|\\+){0,1}\\d+\\.\\d+,(-|\\+){0,1}\\d+\\.\\d+,(-|\\+){0,1}\\d+\\.\\d+,(-|\\+){0,1}\\d+\\.\\d+,(-|\\+){0,1}\\d+\\.\\d+,(-|\\+){0,1}\\d+\\.\\d+,(-|\\+){0,1}\\d+\\.\\d+\\*..";
			roptions = RegexOptions.Multiline | RegexOptions.CultureInvariant;
			factory = new PSMCCFactory11();
			// Capture count is 13: group 0 for the whole match plus one sign group per reading,
			// twelve in all.
			capsize = 13;
			InitializeReferences();
		}
	}
}
