/*
 * Recognises text of the form $PSMCS, followed by three comma-separated decimal numbers and
 * reports each value and its optional sign as regex groups. PSMCS sets the pattern and a factory
 * whose runner does the work. The runner's FindFirstChar scans ahead for the seven-character
 * prefix. Go then parses the three values from that spot and records groups only after all three
 * have parsed, so a partial line yields no match.
 */
using System.Text.RegularExpressions;

namespace IMUBIN {
    class PSMCSRunner16 : RegexRunner {
        /* character class for \d */
        private const string DigitClass = "\0\0\u0001\t";

        /* character class for (-|\+) */
        private const string SignClass = "\0\u0004\0+,-.";

        protected override void Go() {
            string text = runtext;
            int textend = runtextend;
            int start = runtextpos;
            int pos = start;
            int[] signs = new int[3];
            int[] numberStarts = new int[3];
            int[] numberEnds = new int[3];

            /* literal "$PSMCS," */
            if (textend - pos < 7 || string.CompareOrdinal(text, pos, "$PSMCS,", 0, 7) != 0) return;
            pos += 7;

            /* three comma separated numbers */
            for (int i = 0; i < 3; i++) {
                if (i > 0) {
                    if (pos >= textend || text[pos] != ',') return;
                    pos++;
                }
                // A number's span starts before its sign, so group text such as "-1.5" includes
                // the sign; signs[i] stays -1 when no sign is present.
                if (!MatchNumber(text, textend, ref pos, out signs[i], out numberStarts[i])) return;
                numberEnds[i] = pos;
            }

            /* record the groups once the whole match has succeeded */
            for (int i = 0; i < 3; i++) {
                // Value i lands in group 2i+1 and its sign in group 2i+2, matching the pattern's
                // parentheses. For example, with "$PSMCS,-1.5,2.0,+3.25", group 2 is "-", group 4
                // stays unset and group 6 is "+".
                if (signs[i] >= 0) Capture(2 * i + 2, signs[i], signs[i] + 1);
                Capture(2 * i + 1, numberStarts[i], numberEnds[i]);
            }
            Capture(0, start, pos);

            runtextpos = pos;
        }

        /// <summary>
        /// Consumes one value of the form digits, dot, digits and advances pos past it. On false,
        /// pos may have moved partway, and the caller abandons the whole attempt.
        /// </summary>
        private static bool MatchNumber(string text, int textend, ref int pos, out int signpos, out int numberbeg) {
            numberbeg = pos;
            signpos = -1;

            /* optional sign */
            if (pos < textend && RegexRunner.CharInClass(text[pos], SignClass)) {
                signpos = pos;
                pos++;
            }

            /* \d+\.\d+ */
            if (!MatchDigits(text, textend, ref pos)) return false;
            // A digit run never includes '.', so the greedy run above stops exactly at the dot and
            // no backtracking is needed; "12" or "12." fails here or in the next digit check.
            if (pos >= textend || text[pos] != '.') return false;
            pos++;
            return MatchDigits(text, textend, ref pos);
        }

        /// <summary>
        /// Greedily advances over digits and succeeds only if at least one was consumed.
        /// </summary>
        private static bool MatchDigits(string text, int textend, ref int pos) {
            int start = pos;
            while (pos < textend && RegexRunner.CharInClass(text[pos], DigitClass)) pos++;
            return pos > start;
        }

        /// <summary>
        /// Skip search for "$PSMCS,": it tests the character where the prefix's closing comma would
        /// sit, then jumps so that character lines up with its last place in the prefix, or jumps 7
        /// when the character is not in the prefix. For example, an 'M' (index 3) moves the window
        /// 3 ahead, while 'S', at indices 1 and 5, moves it only 1.
        /// </summary>
        protected override bool FindFirstChar() {
            string text = runtext;
            int textend = runtextend;
            int pos = runtextpos + 6;

            while (pos < textend) {
                char ch = text[pos];
                if (ch == ',') {
                    // A comma whose six preceding characters spell the prefix fixes the match
                    // start; any other comma slides the window by one.
                    if (text[pos - 1] == 'S' && text[pos - 2] == 'C' && text[pos - 3] == 'M' && text[pos - 4] == 'S' && text[pos - 5] == 'P' && text[pos - 6] == '$')
                    {
                        runtextpos = pos - 6;
                        return true;
                    }
                    pos += 1;
                    continue;
                }

                switch (ch)
                {
                    case '$':
                        pos += 6;
                        break;
                    case 'C':
                        pos += 2;
                        break;
                    case 'M':
                        pos += 3;
                        break;
                    case 'P':
                        pos += 5;
                        break;
                    case 'S':
                        pos += 1;
                        break;
                    default:
                        pos += 7;
                        break;
                }
            }

            // When no prefix is found, runtextpos is parked at runtextend and false is returned.
            runtextpos = runtextend;
            return false;
        }
        
        protected override void InitTrackCount() { runtrackcount = 30; }

        public PSMCSRunner16() {}
    }

    class PSMCSFactory16 : RegexRunnerFactory {
        protected override RegexRunner CreateInstance() { return new  PSMCSRunner16(); }
    }

    public class PSMCS : Regex {
        public PSMCS() {
            pattern = "\\$PSMCS,((-|\\+){0,1}\\d+\\.\\d+),((-|\\+){0,1}\\d+\\.\\d+),((-|\\+){0,1}\\d+\\.\\d+)";
            roptions = RegexOptions.Multiline | RegexOptions.CultureInvariant;
            factory = new  PSMCSFactory16();
            capsize=7;
            InitializeReferences();
        }
    }
}
