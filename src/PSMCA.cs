using System.Runtime;
#pragma warning disable 1591

namespace IMUBIN {
    using System.Security.Permissions;
    using System.Text.RegularExpressions;
    using System.Diagnostics.CodeAnalysis;

    internal class PSMCAFactory10 : RegexRunnerFactory {
        protected override RegexRunner CreateInstance() {
            return new PSMCARunner10();
        }
    }

    public class PSMCA : Regex {

        public PSMCA() {
            // Each value needs digits on both sides of the point, so "5" or ".5" never matches.
            pattern = "\\$PSMCA,(-|\\+){0,1}\\d+\\.\\d+,(-|\\+){0,1}\\d+\\.\\d+,(-|\\+){0,1}\\d+\\.\\d+,(-|\\+){0,1}\\d+\\.\\d+,(-|\\+){0,1}\\d+\\.\\d+";
            roptions = RegexOptions.Multiline | RegexOptions.CultureInvariant;
            factory = new PSMCAFactory10();
            // capsize 6 is the whole match plus the five sign groups, one optional sign per value.
            capsize = 6;
            InitializeReferences();
        }
    }
}
