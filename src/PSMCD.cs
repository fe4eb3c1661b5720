/*
 * Matches text of the form "$PSMCD," followed by five comma-separated decimals and a short ",?*??"
 * tail, acting as a regex. PSMCD sets the pattern, options and group count, and supplies a factory
 * that builds PSMCDRunner12. The runner's FindFirstChar jumps to the next prefix with an ordinal
 * search. Go then checks the layout character by character and records the groups.
 */
namespace IMUBIN
{
	using System.Text.RegularExpressions;

	internal class PSMCDRunner12 : RegexRunner
	{
		private const string Prefix = "$PSMCD,";
		private const int NumberCount = 5;

		protected override void Go()
		{
			string text = runtext;
			int textend = runtextend;
			int start = runtextpos;
			int pos = start;
			int[] starts = new int[NumberCount];
			int[] ends = new int[NumberCount];
			bool[] signs = new bool[NumberCount];

			// Returning before Capture(0) reports no match at this position.
			if (textend - pos < Prefix.Length || string.CompareOrdinal(text, pos, Prefix, 0, Prefix.Length) != 0) return;
			pos += Prefix.Length;

			for (int i = 0; i < NumberCount; i++)
			{
				if (i > 0)
				{
					if (pos >= textend || text[pos] != ',') return;
					pos++;
				}
				starts[i] = pos;
				// Each number's start is kept so that its sign and value groups are recorded only
				// after the whole line has matched.
				if (!MatchNumber(text, textend, ref pos, out signs[i])) return;
				ends[i] = pos;
			}

			// ",.\*..": a comma, one character, an asterisk and two characters, none of them a newline.
			if (textend - pos < 5 || text[pos] != ',' || text[pos + 1] == '\n' || text[pos + 2] != '*'
				|| text[pos + 3] == '\n' || text[pos + 4] == '\n') return;
			pos += 5;

			// Value i goes to group 2i+1 and its sign, when there, to group 2i+2.
			for (int i = 0; i < NumberCount; i++)
			{
				// Example: "-1.5" starting at index 10 gives a sign group of [10,11) and a value
				// group of [10,14).
				if (signs[i]) Capture(2 * i + 2, starts[i], starts[i] + 1);
				Capture(2 * i + 1, starts[i], ends[i]);
			}
			Capture(0, start, pos);
			runtextpos = pos;
		}

		private static bool MatchNumber(string text, int textend, ref int pos, out bool hasSign)
		{
			hasSign = pos < textend && (text[pos] == '-' || text[pos] == '+');
			if (hasSign) pos++;
			if (!MatchDigits(text, textend, ref pos)) return false;
			// Digits are required on both sides of the dot, so "1." and ".5" both fail.
			if (pos >= textend || text[pos] != '.') return false;
			pos++;
			return MatchDigits(text, textend, ref pos);
		}

		private static bool MatchDigits(string text, int textend, ref int pos)
		{
			int start = pos;
			while (pos < textend && char.IsDigit(text[pos])) pos++;
			return pos > start;
		}

		protected override bool FindFirstChar()
		{
			int index = runtext.IndexOf(Prefix, runtextpos, runtextend - runtextpos, System.StringComparison.Ordinal);
			// When no prefix is left, moving to the end stops the scan.
			runtextpos = index >= 0 ? index : runtextend;
			return index >= 0;
		}

		protected override void InitTrackCount()
		{
			runtrackcount = 48;
		}
	}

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
			this.pattern = "\\$PSMCD,((-|\\+){0,1}\\d+\\.\\d+),((-|\\+){0,1}\\d+\\.\\d+),((-|\\+){0,1}\\d+\\.\\d+),((-|\\+){0,1}\\d+\\.\\d+),((-|\\+){0,1}\\d+\\.\\d+),.\\*..";
			this.roptions = RegexOptions.CultureInvariant | RegexOptions.Multiline;
			this.factory = new PSMCDFactory12();
			// Group 0, plus a value group and a sign group for each of the five numbers.
			this.capsize = 11;
			this.InitializeReferences();
		}
	}
}
