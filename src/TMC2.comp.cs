/*
 * Recognizes records shaped like the TMC2 pattern string: "$C" and a decimal, then P, R, X, Y and
 * Z, each followed by an optionally signed decimal, then a T field ending in "E" and six
 * characters. The TMC2 regex wires in this runner through its factory. FindFirstChar jumps to the
 * next "$C", and Go tries one match there. Go threads one position through the Match helpers and
 * sets captures only after every step has passed.
 */
namespace IMUBIN {
internal class TMC2Runner8 : System.Text.RegularExpressions.RegexRunner {
protected override void Go() {
string text = runtext;
int end = runtextend;
int start = runtextpos;
int pos = start;
int sign1;
int sign2;
int sign3;
int sign4;
int sign5;
// For example, "$C1.0P-2.5R0.1X1.0Y+3.0Z0.0T1.5Eabcdef" matches with sign1 = 6 and sign4 = 19,
// while the other signs stay -1.
if (MatchChar(text, ref pos, end, '$')
 && MatchChar(text, ref pos, end, 'C')
 && MatchDigits(text, ref pos, end)
 && MatchChar(text, ref pos, end, '.')
 && MatchDigits(text, ref pos, end)
 && MatchChar(text, ref pos, end, 'P')
 && MatchNumber(text, ref pos, end, out sign1)
 && MatchChar(text, ref pos, end, 'R')
 && MatchNumber(text, ref pos, end, out sign2)
 && MatchChar(text, ref pos, end, 'X')
 && MatchNumber(text, ref pos, end, out sign3)
 && MatchChar(text, ref pos, end, 'Y')
 && MatchNumber(text, ref pos, end, out sign4)
 && MatchChar(text, ref pos, end, 'Z')
 && MatchNumber(text, ref pos, end, out sign5)
 && MatchChar(text, ref pos, end, 'T')
 && MatchTField(text, ref pos, end))
{
// Each sign group spans the single sign character, and a group is left unmatched when its number
// has no sign.
if (sign1 >= 0) Capture(1, sign1, sign1 + 1);
if (sign2 >= 0) Capture(2, sign2, sign2 + 1);
if (sign3 >= 0) Capture(3, sign3, sign3 + 1);
if (sign4 >= 0) Capture(4, sign4, sign4 + 1);
if (sign5 >= 0) Capture(5, sign5, sign5 + 1);
Capture(0, start, pos);
runtextpos = pos;
return;
}
runtextpos = start;
}
private static bool MatchChar(string text, ref int pos, int end, char expected) {
if (pos >= end || text[pos] != expected) return false;
pos++;
return true;
}
private static bool MatchAny(string text, ref int pos, int end) {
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
if (pos < end && (text[pos] == '-' || text[pos] == '+')) {
signPos = pos;
pos++;
}
return MatchDigits(text, ref pos, end)
 && MatchChar(text, ref pos, end, '.')
 && MatchDigits(text, ref pos, end);
}
/// <summary>
/// Matches "\d+.\d+E......" after the T. Its dot may be a digit too, so the interpreter's backtracking is
/// followed: the dot first takes the character after the whole run of digits; failing that, it takes
/// the last digit but one, and the "E" must come right after the run.
/// </summary>
private static bool MatchTField(string text, ref int pos, int end) {
// run marks the end of the greedy digit run, and it is kept apart from pos so that the fallback
// can restart from it.
int run = pos;
if (!MatchDigits(text, ref run, end)) return false;
int next = run;
// In the first try, the character after the run serves as the dot: with "T1.5E" the run stops at
// ".", MatchAny takes it, and "5" and the tail follow.
if (!(MatchAny(text, ref next, end) && MatchDigits(text, ref next, end) && MatchTail(text, ref next, end))) {
next = run;
// The fallback needs at least three digits, one each for \d+, the dot and \d+. With "T123Eabcdef"
// the first try fails because no digit follows "E", and the tail then matches at run. Any split of
// the run ends there, because the second \d+ is greedy.
if (run - pos < 3 || !MatchTail(text, ref next, end)) return false;
}
pos = next;
return true;
}
private static bool MatchTail(string text, ref int pos, int end) {
if (!MatchChar(text, ref pos, end, 'E')) return false;
// These are the pattern's six "." characters, each accepting anything except "\n".
for (int i = 0; i < 6; i++) {
if (!MatchAny(text, ref pos, end)) return false;
}
return true;
}
protected override bool FindFirstChar() {
// Only an ordinal "$C" can start a match, so the search skips straight to one within the remaining
// range. If there is none, runtextpos moves to the end and false reports that no candidate exists.
int index = runtext.IndexOf("$C", runtextpos, runtextend - runtextpos, System.StringComparison.Ordinal);
runtextpos = index >= 0 ? index : runtextend;
return index >= 0;
}
protected override void InitTrackCount() {
runtrackcount = 36;
}
}
internal class TMC2Factory8 : System.Text.RegularExpressions.RegexRunnerFactory {
protected override System.Text.RegularExpressions.RegexRunner CreateInstance() {return new TMC2Runner8();}
}
public class TMC2 : System.Text.RegularExpressions.Regex {
public TMC2() {
this.pattern="\\$C\\d+\\.\\d+P(-|\\+){0,1}\\d+\\.\\d+R(-|\\+){0,1}\\d+\\.\\d+X(-|\\+){0,1}\\d+\\.\\d+Y(-|\\+){0,1}\\d+\\.\\d+Z(-|\\+){0,1}\\d+\\.\\d+T\\d+.\\d+E......";
this.roptions = System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.CultureInvariant;
this.factory = new TMC2Factory8();
// Six slots: group 0 plus the five sign groups.
this.capsize = 6;
InitializeReferences();}
}}
