/*
 * Recognizes heading sentences shaped like the HDG pattern string: "$", two characters, "HDG",
 * then comma-separated signed decimals and single characters, ending in "*" and two characters.
 * HDG supplies the pattern, the options and a factory, and the factory builds an HDGRunner9. The
 * runner's FindFirstChar jumps to the next "$", and Go tries one match there. Go threads one
 * position through the Match helpers and sets captures only after the whole chain succeeds, so a
 * failed attempt leaves no groups.
 */
namespace IMUBIN {
internal class HDGRunner9 : System.Text.RegularExpressions.RegexRunner {
protected override void Go() {
string text = runtext;
int end = runtextend;
int start = runtextpos;
int pos = start;
int sign1;
int sign2;
int sign3;
// For example, "$HCHDG,+1.5,2.0,E,-0.3,W*1A" passes with sign1 = 7 (the "+"), sign2 = -1 and sign3
// = 18 (the "-").
if (MatchChar(text, ref pos, end, '$')
 && MatchAny(text, ref pos, end)
 && MatchAny(text, ref pos, end)
 && MatchChar(text, ref pos, end, 'H')
 && MatchChar(text, ref pos, end, 'D')
 && MatchChar(text, ref pos, end, 'G')
 && MatchChar(text, ref pos, end, ',')
 && MatchNumber(text, ref pos, end, out sign1)
 && MatchChar(text, ref pos, end, ',')
 && MatchNumber(text, ref pos, end, out sign2)
 && MatchChar(text, ref pos, end, ',')
 && MatchAny(text, ref pos, end)
 && MatchChar(text, ref pos, end, ',')
 && MatchNumber(text, ref pos, end, out sign3)
 && MatchChar(text, ref pos, end, ',')
 && MatchAny(text, ref pos, end)
 && MatchChar(text, ref pos, end, '*')
 && MatchAny(text, ref pos, end)
 && MatchAny(text, ref pos, end))
{
// Groups 1 to 3 are the optional one-character signs, so each spans just that position; an
// unsigned number leaves its group unmatched.
if (sign1 >= 0) Capture(1, sign1, sign1 + 1);
if (sign2 >= 0) Capture(2, sign2, sign2 + 1);
if (sign3 >= 0) Capture(3, sign3, sign3 + 1);
Capture(0, start, pos);
runtextpos = pos;
return;
}
// On failure, runtextpos goes back to the candidate start that FindFirstChar chose.
runtextpos = start;
}
private static bool MatchChar(string text, ref int pos, int end, char expected) {
if (pos >= end || text[pos] != expected) return false;
pos++;
return true;
}
private static bool MatchAny(string text, ref int pos, int end) {
// Like "." in the pattern, this accepts any character except "\n".
if (pos >= end || text[pos] == '\n') return false;
pos++;
return true;
}
private static bool MatchDigits(string text, ref int pos, int end) {
int begin = pos;
while (pos < end && char.IsDigit(text[pos])) pos++;
return pos > begin;
}
private static bool MatchNumber(string text, ref int pos, int end, out int signPos) {
signPos = -1;
// A sign that has no digits after it still advances pos, but Go then discards pos.
if (pos < end && (text[pos] == '-' || text[pos] == '+')) {
signPos = pos;
pos++;
}
return MatchDigits(text, ref pos, end)
 && MatchChar(text, ref pos, end, '.')
 && MatchDigits(text, ref pos, end);
}
protected override bool FindFirstChar() {
string text = runtext;
int end = runtextend;
for (int i = runtextpos; i < end; i++) {
if (text[i] == '$') {
runtextpos = i;
return true;
}
}
runtextpos = runtextend;
return false;
}
protected override void InitTrackCount() {
runtrackcount = 24;
}
}
internal class HDGFactory9 : System.Text.RegularExpressions.RegexRunnerFactory {
protected override System.Text.RegularExpressions.RegexRunner CreateInstance() {return new HDGRunner9();}
}
public class HDG : System.Text.RegularExpressions.Regex {
public HDG() {
this.pattern="\\$..HDG,(-|\\+){0,1}\\d+\\.\\d+,(-|\\+){0,1}\\d+\\.\\d+,.,(-|\\+){0,1}\\d+\\.\\d+,.\\*..";
this.roptions = System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.CultureInvariant;
this.factory = new HDGFactory9();
// Four slots: group 0 plus the three sign groups.
this.capsize = 4;
InitializeReferences();}
}}
