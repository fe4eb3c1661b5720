using System.Text.RegularExpressions;

namespace IMUBIN {
    class PSMCVFactory15 : RegexRunnerFactory {
        protected override RegexRunner CreateInstance() { return new PSMCVRunner15(); }
    }

    public class PSMCV : Regex {
        public PSMCV() {
            // Capture numbering follows the pattern's parentheses: each value is an odd group and
            // its sign the next even group.
            pattern = "\\$PSMCV,((-|\\+){0,1}\\d+\\.\\d+),((-|\\+){0,1}\\d+\\.\\d+),((-|\\+){0,1}\\d+\\.\\d+),((-|\\+){0,1}\\d+\\.\\d+),((-|\\+){0,1}\\d+\\.\\d+),((-|\\+){0,1}\\d+\\.\\d+)";
            roptions = RegexOptions.Multiline | RegexOptions.CultureInvariant;
            factory = new PSMCVFactory15();
            // One slot for the whole match plus two per value: 1 + 6 × 2 = 13.
            capsize = 13;
            InitializeReferences();
        }
    }
}
