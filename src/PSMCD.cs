namespace IMUBIN
{
	using System.Text.RegularExpressions;

	internal class PSMCDFactory12 : RegexRunnerFactory
	{
		protected override RegexRunner CreateInstance()
		{
			return new PSMCDRunner12();
		}
	}

	public class PSMCD : Regex
	{
		public PSMCD()
		{
			// Each reading needs digits on both sides of the decimal point.
			this.pattern = "\\$PSMCD,((-|\\+){0,1}\\d+\\.\\d+),((-|\\+){0,1}\\d+\\.\\d+),((-|\\+){0,1}\\d+\\.\\d+),((-|\\+){0,1}\\d+\\.\\d+),((-|\\+){0,1}\\d+\\.\\d+),.\\*..";
			this.roptions = RegexOptions.CultureInvariant | RegexOptions.Multiline;
			this.factory = new PSMCDFactory12();
			// Eleven slots: the whole match plus a value group and a sign group for each of the
			// five readings.
			this.capsize = 11;
			this.InitializeReferences();
		}
	}
}
