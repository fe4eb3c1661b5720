/*
 * Matches "$PSMCH," followed by four comma-separated signed decimals, by scanning characters
 * directly. PSMCH sets the pattern and a factory that produces PSMCHRunner14. The Regex base calls
 * FindFirstChar to find each prefix and then Go. Go parses the four values and reports them as
 * groups only after all four succeed.
 */
using System;
using System.Text.RegularExpressions;


namespace IMUBIN
{
    internal class PSMCHRunner14 : RegexRunner
    {
        private const string Prefix = "$PSMCH,";
        /// <summary>
        /// These are character-class strings tested with the base CharInClass helper. SignClass
        /// decides whether a value begins with a sign, and DigitClass decides which characters make
        /// up a digit run.
        /// </summary>
        private const string SignClass = "\0\u0004\0+,-.";
        private const string DigitClass = "\0\0\u0001\t";
        private const int NumberCount = 4;

        /// <summary>
        /// The comma belongs to Prefix, so the first value starts right after it. Example:
        /// "$PSMCH,1.0,-2.5,3.0,4.25" gives group 3 over "-2.5" and group 4 over its "-". Group 2
        /// stays empty because the first value has no sign.
        /// </summary>
        protected override void Go()
        {
            string text = runtext;
            int textend = runtextend;
            int pos = runtextpos;
            int matchStart = pos;

            if (textend - pos < Prefix.Length || string.CompareOrdinal(text, pos, Prefix, 0, Prefix.Length) != 0) return;
            pos += Prefix.Length;

            int[] starts = new int[NumberCount];
            int[] ends = new int[NumberCount];
            bool[] signs = new bool[NumberCount];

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

            // Captures wait until all four values have parsed, so a failure partway through
            // records nothing.
            for (int i = 0; i < NumberCount; i++)
            {
                if (signs[i]) Capture(2 * i + 2, starts[i], starts[i] + 1);
                Capture(2 * i + 1, starts[i], ends[i]);
            }
            Capture(0, matchStart, pos);

            runtextpos = pos;
        }

        private static bool MatchNumber(string text, int textend, ref int pos, out bool hasSign)
        {
            hasSign = pos < textend && CharInClass(text[pos], SignClass);
            if (hasSign) pos++;
            if (!MatchDigits(text, textend, ref pos)) return false;
            if (pos >= textend || text[pos] != '.') return false;
            pos++;
            return MatchDigits(text, textend, ref pos);
        }

        /// <summary>
        /// One class character is required before the loop, so an empty run fails without moving
        /// pos.
        /// </summary>
        private static bool MatchDigits(string text, int textend, ref int pos)
        {
            if (pos >= textend || !CharInClass(text[pos], DigitClass)) return false;
            pos++;
            while (pos < textend && CharInClass(text[pos], DigitClass)) pos++;
            return true;
        }

        protected override bool FindFirstChar()
        {
            // When no prefix is found, runtextpos moves to the end and false ends the scan.
            int index = runtext.IndexOf(Prefix, runtextpos, runtextend - runtextpos, StringComparison.Ordinal);
            if (index >= 0)
            {
                runtextpos = index;
                return true;
            }
            runtextpos = runtextend;
            return false;
        }

        protected override void InitTrackCount() { runtrackcount = 39; }
    }

    internal class PSMCHFactory14: RegexRunnerFactory
    {
        protected override RegexRunner CreateInstance()
        {
            return new PSMCHRunner14();
        }
    }

    public class PSMCH : Regex
    {

        public PSMCH()
        {
            pattern = "\\$PSMCH,((-|\\+){0,1}\\d+\\.\\d+),((-|\\+){0,1}\\d+\\.\\d+),((-|\\+){0,1}\\d+\\.\\d+),((-|\\+){0,1}\\d+\\.\\d+)";
            roptions = RegexOptions.Multiline | RegexOptions.CultureInvariant;
            factory = new PSMCHFactory14();
            // Group 0, plus a value group and a sign group for each of the four numbers.
            capsize = 9;
            InitializeReferences();
        }
    }
}
