/*
 * Finds a "$PSMCA," prefix followed by five comma-separated numbers, each with an optional sign
 * and digits on both sides of a point. PSMCA hands out its runner through PSMCAFactory10.
 * FindFirstChar jumps to the next prefix, and Go then reads the five numbers in order. Captures
 * are written only after all five succeed, so a failed attempt leaves none. Groups 1 to 5 hold
 * just the one-character sign of each number.
 */
namespace IMUBIN {
    using System.Text.RegularExpressions;

    internal class PSMCARunner10 : RegexRunner {
        private const string Prefix = "$PSMCA,";
        private const int NumberCount = 5;

        protected override void Go() {
            string text = runtext;
            int textend = runtextend;
            int start = runtextpos;
            int pos = start;
            // Each entry keeps the index of its number's sign, or -1 when the number has no sign.
            int[] signs = new int[NumberCount];

            // Returning before Capture(0, ...) means no match starts at this position.
            if (textend - pos < Prefix.Length || string.CompareOrdinal(text, pos, Prefix, 0, Prefix.Length) != 0) return;
            pos += Prefix.Length;

            for (int i = 0; i < NumberCount; i++) {
                if (i > 0) {
                    if (pos >= textend || text[pos] != ',') return;
                    pos++;
                }
                // For input "-12.5", this records the sign index and moves pos past the final '5'.
                if (!MatchNumber(text, textend, ref pos, out signs[i])) return;
            }

            // Sign i goes to group i+1, only when it was there.
            for (int i = 0; i < NumberCount; i++) {
                if (signs[i] >= 0) Capture(i + 1, signs[i], signs[i] + 1);
            }
            Capture(0, start, pos);
            runtextpos = pos;
        }

        private static bool MatchNumber(string text, int textend, ref int pos, out int signpos) {
            // "+3.14" sets signpos to the index of '+', while "3.14" leaves it at -1.
            signpos = -1;
            if (pos < textend && (text[pos] == '-' || text[pos] == '+')) {
                signpos = pos;
                pos++;
            }
            if (!MatchDigits(text, textend, ref pos)) return false;
            // A point with digits on both sides is required, so "5." and ".5" both fail.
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
            int index = runtext.IndexOf(Prefix, runtextpos, runtextend - runtextpos, System.StringComparison.Ordinal);
            // When no prefix remains, moving to the end stops any further search.
            runtextpos = index >= 0 ? index : runtextend;
            return index >= 0;
        }

        protected override void InitTrackCount() { runtrackcount = 40; }
    }

    internal class PSMCAFactory10 : RegexRunnerFactory {
        protected override RegexRunner CreateInstance() {
            return new PSMCARunner10();
        }
    }

    public class PSMCA : Regex {

        public PSMCA() {
            pattern = "\\$PSMCA,(-|\\+){0,1}\\d+\\.\\d+,(-|\\+){0,1}\\d+\\.\\d+,(-|\\+){0,1}\\d+\\.\\d+,(-|\\+){0,1}\\d+\\.\\d+,(-|\\+){0,1}\\d+\\.\\d+";
            roptions = RegexOptions.Multiline | RegexOptions.CultureInvariant;
            factory = new PSMCAFactory10();
            // Six slots hold group 0 and the five sign groups used by Capture indices 0 to 5.
            capsize = 6;
            InitializeReferences();
        }
    }
}
