/*
 * Matches text that starts with "$PSMCF", a run of digits and a comma, followed by five
 * comma-separated signed decimals, by scanning characters directly. PSMCF stores the pattern and
 * gives the Regex base a factory that creates PSMCFRunner13. The base calls FindFirstChar to jump
 * to each prefix and then Go to scan from there. Go records groups through Capture only once the
 * whole sentence has parsed.
 */
using System.Text.RegularExpressions;


namespace IMUBIN
{
    internal class PSMCFRunner13 : RegexRunner
    {
        private const string Prefix = "$PSMCF";
        private const int NumberCount = 5;

        /// <summary>
        /// Scans left to right without backtracking; none is needed because a digit run can never
        /// take the '.' or ',' that must follow it. Returning before Capture(0, ...) means no match
        /// at this position. Example: in "$PSMCF12,-1.5,..." the first value spans 9 to 13 and its
        /// sign spans 9 to 10.
        /// </summary>
        protected override void Go()
        {
            string text = runtext;
            int textend = runtextend;
            int start = runtextpos;
            int pos = start;
            int[] starts = new int[NumberCount];
            int[] ends = new int[NumberCount];
            bool[] signs = new bool[NumberCount];

            if (textend - pos < Prefix.Length || string.CompareOrdinal(text, pos, Prefix, 0, Prefix.Length) != 0) return;
            pos += Prefix.Length;

            // "\d+,": one or more digits after the prefix, then a comma.
            if (!MatchDigits(text, textend, ref pos) || pos >= textend || text[pos] != ',') return;
            pos++;

            for (int i = 0; i < NumberCount; i++)
            {
                if (i > 0)
                {
                    if (pos >= textend || text[pos] != ',') return;
                    pos++;
                }
                starts[i] = pos;
                if (!MatchNumber(text, textend, ref pos, out signs[i])) return;
                ends[i] = pos;
            }

            // Value i goes to group 2i+1 and its sign, when there, to group 2i+2.
            for (int i = 0; i < NumberCount; i++)
            {
                // The sign capture covers the single '-' or '+' that starts the value.
                if (signs[i]) Capture(2 * i + 2, starts[i], starts[i] + 1);
                Capture(2 * i + 1, starts[i], ends[i]);
            }
            // Group 0 is recorded last and covers everything from the prefix to the end of the
            // fifth value; runtextpos is left at the match end.
            Capture(0, start, pos);
            runtextpos = pos;
        }

        /// <summary>
        /// Accepts an optional sign, at least one digit, a '.', and at least one more digit.
        /// hasSign is set before any failure, and pos may be partly advanced when false comes back;
        /// Go ignores that because it returns at once.
        /// </summary>
        private static bool MatchNumber(string text, int textend, ref int pos, out bool hasSign)
        {
            hasSign = pos < textend && (text[pos] == '-' || text[pos] == '+');
            if (hasSign) pos++;
            if (!MatchDigits(text, textend, ref pos)) return false;
            if (pos >= textend || text[pos] != '.') return false;
            pos++;
            return MatchDigits(text, textend, ref pos);
        }

        /// <summary>
        /// Reports whether at least one digit was consumed, so "12," gives true and a bare ','
        /// gives false. char.IsDigit accepts any Unicode decimal digit.
        /// </summary>
        private static bool MatchDigits(string text, int textend, ref int pos)
        {
            int start = pos;
            while (pos < textend && char.IsDigit(text[pos])) pos++;
            return pos > start;
        }

        /// <summary>
        /// When no prefix remains, runtextpos moves to the end and false stops the search.
        /// </summary>
        protected override bool FindFirstChar()
        {
            int index = runtext.IndexOf(Prefix, runtextpos, runtextend - runtextpos, System.StringComparison.Ordinal);
            runtextpos = index >= 0 ? index : runtextend;
            return index >= 0;
        }

        protected override void InitTrackCount() { runtrackcount = 48; }
    }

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
            pattern = "\\$PSMCF\\d+,((-|\\+){0,1}\\d+\\.\\d+),((-|\\+){0,1}\\d+\\.\\d+),((-|\\+){0,1}\\d+\\.\\d+),((-|\\+){0,1}\\d+\\.\\d+),((-|\\+){0,1}\\d+\\.\\d+)";
            roptions = RegexOptions.Multiline | RegexOptions.CultureInvariant;
            factory = new PSMCFFactory13();
            // One slot for group 0, plus a value group and a sign group for each of the five
            // numbers.
            capsize = 11;
            InitializeReferences();
        }
    }
}
