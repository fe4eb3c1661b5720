/*
 * Recognises $PSMCV, followed by six comma-separated decimal numbers, each optionally signed, and
 * exposes every value and sign as regex groups. FindFirstChar locates the prefix with an ordinal
 * search. Go parses the six values from there and writes captures only once all of them have
 * parsed, so a line with a bad or missing value produces no match.
 */
using System.Text.RegularExpressions;

namespace IMUBIN {
    class PSMCVRunner15 : RegexRunner {
        private const string Prefix = "$PSMCV,";
        private const int NumberCount = 6;

        protected override void Go() {
            string text = runtext;
            int textend = runtextend;
            int start = runtextpos;
            int pos = start;
            int[] starts = new int[NumberCount];
            int[] ends = new int[NumberCount];
            // signs[i] records whether value i began with '-' or '+'; when present, the sign is
            // the first character of that value's span.
            bool[] signs = new bool[NumberCount];

            if (textend - pos < Prefix.Length || string.CompareOrdinal(text, pos, Prefix, 0, Prefix.Length) != 0) return;
            pos += Prefix.Length;

            // Any failure returns before a Capture call, leaving the attempt unmatched; for
            // example, "$PSMCV,1.0,2.0" fails at the missing third comma.
            for (int i = 0; i < NumberCount; i++) {
                if (i > 0) {
                    if (pos >= textend || text[pos] != ',') return;
                    pos++;
                }
                starts[i] = pos;
                if (!MatchNumber(text, textend, ref pos, out signs[i])) return;
                ends[i] = pos;
            }

            // Value i goes to group 2i+1 and its sign, when there, to group 2i+2.
            for (int i = 0; i < NumberCount; i++) {
                if (signs[i]) Capture(2 * i + 2, starts[i], starts[i] + 1);
                Capture(2 * i + 1, starts[i], ends[i]);
            }
            Capture(0, start, pos);
            runtextpos = pos;
        }

        private static bool MatchNumber(string text, int textend, ref int pos, out bool hasSign) {
            // Only '-' or '+' count as a sign and at most one is consumed, so "+-1.0" fails at the
            // digit check.
            hasSign = pos < textend && (text[pos] == '-' || text[pos] == '+');
            if (hasSign) pos++;
            if (!MatchDigits(text, textend, ref pos)) return false;
            if (pos >= textend || text[pos] != '.') return false;
            pos++;
            return MatchDigits(text, textend, ref pos);
        }

        private static bool MatchDigits(string text, int textend, ref int pos) {
            int start = pos;
            while (pos < textend && char.IsDigit(text[pos])) pos++;
            return pos > start;
        }

        protected override bool FindFirstChar() {
            // Searches only the window from runtextpos to runtextend. A miss parks runtextpos at
            // runtextend, and a hit leaves it on the '$' where Go begins.
            int index = runtext.IndexOf(Prefix, runtextpos, runtextend - runtextpos, System.StringComparison.Ordinal);
            runtextpos = index >= 0 ? index : runtextend;
            return index >= 0;
        }

        protected override void InitTrackCount() { runtrackcount = 57; }
    }

    class PSMCVFactory15 : RegexRunnerFactory {
        protected override RegexRunner CreateInstance() { return new PSMCVRunner15(); }
    }

    public class PSMCV : Regex {
        public PSMCV() {
            pattern = "\\$PSMCV,((-|\\+){0,1}\\d+\\.\\d+),((-|\\+){0,1}\\d+\\.\\d+),((-|\\+){0,1}\\d+\\.\\d+),((-|\\+){0,1}\\d+\\.\\d+),((-|\\+){0,1}\\d+\\.\\d+),((-|\\+){0,1}\\d+\\.\\d+)";
            roptions = RegexOptions.Multiline | RegexOptions.CultureInvariant;
            factory = new PSMCVFactory15();
            // Thirteen slots: group 0, plus a value group and a sign group for each of the six
            // numbers.
            capsize = 13;
            InitializeReferences();
        }
    }
}
