/*
 * Matches a "$PSMCC," prefix, twelve comma-separated signed decimal numbers, then "*" and two more
 * characters, using a hand-written runner in place of the pattern interpreter. PSMCM stores the
 * pattern text and group count and gives the Regex base a factory. Each runner's FindFirstChar
 * jumps to the next prefix, and Go scans forward once, recording groups only after the whole
 * sentence has matched.
 */
using System.Text.RegularExpressions;

namespace IMUBIN
{
    internal class PSMCMRunner18 : RegexRunner
    {
        private const string Prefix = "$PSMCC,";
        /// <summary>
        /// Each field gets a value group and a sign group, which with group 0 makes the 25 groups
        /// that capsize declares.
        /// </summary>
        private const int NumberCount = 12;

        protected override void Go()
        {
            string text = runtext;
            int textend = runtextend;
            int start = runtextpos;
            int pos = start;
            int[] starts = new int[NumberCount];
            int[] ends = new int[NumberCount];
            bool[] signs = new bool[NumberCount];

            // Returning before any Capture call leaves no match at this start position.
            if (textend - pos < Prefix.Length || string.CompareOrdinal(text, pos, Prefix, 0, Prefix.Length) != 0) return;
            pos += Prefix.Length;

            for (int i = 0; i < NumberCount; i++)
            {
                if (i > 0)
                {
                    if (pos >= textend || text[pos] != ',') return;
                    pos++;
                }
                // The start includes any sign, so the value group holds it too, as in the pattern
                // where the sign group sits inside the value group: "-1.50" gives value "-1.50"
                // and sign "-".
                starts[i] = pos;
                // Digits, '.' and ',' never overlap, so a single greedy scan finds the only
                // possible split and no backtracking is needed.
                if (!MatchNumber(text, textend, ref pos, out signs[i])) return;
                ends[i] = pos;
            }

            // "\*" and the two characters after it, neither of them a newline.
            if (textend - pos < 3 || text[pos] != '*' || text[pos + 1] == '\n' || text[pos + 2] == '\n') return;
            pos += 3;

            // Value i goes to group 2i+1 and its sign, when there, to group 2i+2.
            for (int i = 0; i < NumberCount; i++)
            {
                // A sign is always the single character at the field's start.
                if (signs[i]) Capture(2 * i + 2, starts[i], starts[i] + 1);
                Capture(2 * i + 1, starts[i], ends[i]);
            }
            // Group 0 runs from the prefix through the two characters after "*", and runtextpos
            // moves past them.
            Capture(0, start, pos);
            runtextpos = pos;
        }

        private static bool MatchNumber(string text, int textend, ref int pos, out bool hasSign)
        {
            hasSign = pos < textend && (text[pos] == '-' || text[pos] == '+');
            if (hasSign) pos++;
            if (!MatchDigits(text, textend, ref pos)) return false;
            // Both the integer and the fraction part need at least one digit, so "1." and ".5"
            // fail.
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
            // When no prefix remains, runtextpos goes to the end and false is returned, so Go is
            // not called.
            runtextpos = index >= 0 ? index : runtextend;
            return index >= 0;
        }

        protected override void InitTrackCount() { runtrackcount = 90; }
    }

    /// <summary>
    /// $PSMCM Record:
    /// 1:Roll, 2:Pitch, 3:Yaw, 4:X-axis acceleration, 5:Y-axis acceleration, 6:Z-axis acceleration, 7:X-axis angular rate, 8:Y-axis angular rate, 9:Z-axis angular rate, 10:Atmospheric temperature, 11:3 axis gyro temp avg, 12:Compass temperature
    /// </summary>
    public class PSMCM : Regex
    {
        public PSMCM()
        {
            base.pattern = @"\$PSMCC,((-|\+){0,1}\d+\.\d+),((-|\+){0,1}\d+\.\d+),((-|\+){0,1}\d+\.\d+),((-|\+){0,1}\d+\.\d+),((-|\+){0,1}\d+\.\d+),((-|\+){0,1}\d+\.\d+),((-|\+){0,1}\d+\.\d+),((-|\+){0,1}\d+\.\d+),((-|\+){0,1}\d+\.\d+),((-|\+){0,1}\d+\.\d+),((-|\+){0,1}\d+\.\d+),((-|\+){0,1}\d+\.\d+)\*..";
            base.roptions = RegexOptions.CultureInvariant | RegexOptions.Multiline;
            base.factory = new PSMCMFactory18();
            // Twelve fields times two groups, plus group 0.
            base.capsize = 25;
            InitializeReferences();
        }
    }

    internal class PSMCMFactory18 : RegexRunnerFactory
    {
        protected override RegexRunner CreateInstance()
        {
            return new PSMCMRunner18();
        }
    }
}
