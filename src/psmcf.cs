using System.Text.RegularExpressions;


namespace IMUBIN
{
    internal class PSMCFFactory13: RegexRunnerFactory
    {
        protected override RegexRunner CreateInstance()
        {
            return new PSMCFRunner13();
        }
    }

    public class PSMCF : Regex
    {

        public PSMCF()
        {
            // Five value groups, each followed by its optional sign group, so capsize is 1 for the
            // whole match plus 2 x 5 = 11.
            pattern = "\\$PSMCF\\d+,((-|\\+){0,1}\\d+\\.\\d+),((-|\\+){0,1}\\d+\\.\\d+),((-|\\+){0,1}\\d+\\.\\d+),((-|\\+){0,1}\\d+\\.\\d+),((-|\\+){0,1}\\d+\\.\\d+)";
            roptions = RegexOptions.Multiline | RegexOptions.CultureInvariant;
            factory = new PSMCFFactory13();
            // Must equal the group count in the pattern above: group 0 plus ten groups.
            capsize = 11;
            InitializeReferences();
        }
    }
}
