namespace IMUBIN {
internal class TMC2Factory8 : System.Text.RegularExpressions.RegexRunnerFactory {
protected override System.Text.RegularExpressions.RegexRunner CreateInstance() {return new TMC2Runner8();}
}
/// <summary>
/// Compiled form of the compass message pattern; the capsize of 6 covers the whole match plus five
/// optional sign groups.
/// </summary>
public class TMC2 : System.Text.RegularExpressions.Regex {
public TMC2() {
// The dot between the T digits is unescaped, so any character except newline is accepted there.
this.pattern="\\$C\\d+\\.\\d+P(-|\\+){0,1}\\d+\\.\\d+R(-|\\+){0,1}\\d+\\.\\d+X(-|\\+){0,1}\\d+\\.\\d+Y(-|\\+){0,1}\\d+\\.\\d+Z(-|\\+){0,1}\\d+\\.\\d+T\\d+.\\d+E......";
this.roptions = System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.CultureInvariant;
this.factory = new TMC2Factory8();
this.capsize = 6;
InitializeReferences();}
}}
