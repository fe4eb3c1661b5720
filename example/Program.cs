// Finds every sentence type of IMUBIN in the text of the file named on the command line, or else of
// standard input, and prints each match: its class, its text and the groups that took part.
using System;
using System.IO;
using System.Text.RegularExpressions;
using IMUBIN;

string text = args.Length > 0 ? File.ReadAllText(args[0]) : Console.In.ReadToEnd();
Regex[] finders =
{
    new CDL1(), new DIGILOG(), new HDG(), new MDL(), new MicroTilt(), new PSMCA(), new PSMCC(), new PSMCD(),
    new PSMCF(), new PSMCH(), new PSMCM(), new PSMCR(), new PSMCS(), new PSMCV(), new TMC2(), new TRH(),
};
foreach (Regex finder in finders)
{
    foreach (Match match in finder.Matches(text))
    {
        string line = finder.GetType().Name + " " + match.Value;
        for (int i = 1; i < match.Groups.Count; i++)
        {
            if (match.Groups[i].Success) line += " " + i + "=" + match.Groups[i].Value;
        }
        Console.WriteLine(line);
    }
}
