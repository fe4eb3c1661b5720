using System;
using System.Linq;
using System.Text.RegularExpressions;
using IMUBIN;
using Xunit;

public class SentenceTests
{
    const string Twelve = "$PSMCC,1.0,-2.0,3.0,4.0,5.0,6.0,7.0,8.0,9.0,10.5,11.5,+12.5*4F";

    // Each class, a sentence of its type, and its groups from 1 on: a group's text, or "_" where it took no part.
    public static TheoryData<Type, string, string> Sentences => new()
    {
        { typeof(CDL1), "H1.0P-2.25R+0.5T22.5", "- +" },
        { typeof(DIGILOG), "H12P5R-6S", "_ - S" },
        { typeof(HDG), "$HCHDG,1.0,-2.0,E,+3.0,W*2A", "_ - +" },
        { typeof(MDL), "H12P5R-6", "_ -" },
        { typeof(MicroTilt), "P1.0R-2.5", "_ -" },
        { typeof(PSMCA), "$PSMCA,1.0,-2.0,+3.0,4.0,5.0", "_ - + _ _" },
        { typeof(PSMCC), Twelve, "_ - _ _ _ _ _ _ _ _ _ +" },
        { typeof(PSMCD), "$PSMCD,1.0,-2.0,3.0,+4.0,5.0,A*3C", "1.0 _ -2.0 - 3.0 _ +4.0 + 5.0 _" },
        { typeof(PSMCF), "$PSMCF12,1.0,2.0,-3.0,4.0,5.0", "1.0 _ 2.0 _ -3.0 - 4.0 _ 5.0 _" },
        { typeof(PSMCH), "$PSMCH,1.0,+2.0,3.0,4.0", "1.0 _ +2.0 + 3.0 _ 4.0 _" },
        { typeof(PSMCM), Twelve, "1.0 _ -2.0 - 3.0 _ 4.0 _ 5.0 _ 6.0 _ 7.0 _ 8.0 _ 9.0 _ 10.5 _ 11.5 _ +12.5 +" },
        { typeof(PSMCR), "$PSMCR,1.0,-2.0", "1.0 _ -2.0 -" },
        { typeof(PSMCS), "$PSMCS,1.0,-2.0,+3.0", "1.0 _ -2.0 - +3.0 +" },
        { typeof(PSMCV), "$PSMCV,1.0,2.0,3.0,-4.0,5.0,6.0", "1.0 _ 2.0 _ 3.0 _ -4.0 - 5.0 _ 6.0 _" },
        { typeof(TMC2), "$C1.0P-2.0R3.0X+4.0Y5.0Z-6.0T20.5E1234AB", "- _ + _ -" },
        { typeof(TRH), "$IITRH,1.0,D,2.0,D,3.0,D", "" },
    };

    static Regex New(Type type) => (Regex)Activator.CreateInstance(type);

    static string Groups(Match m) => string.Join(" ", m.Groups.Cast<Group>().Skip(1).Select(g => g.Success ? g.Value : "_"));

    [Theory, MemberData(nameof(Sentences))]
    public void FindsItsSentenceWithinOtherText(Type type, string sentence, string groups)
    {
        Match m = New(type).Match("x$P,1.5\n" + sentence + "\r\n");
        Assert.Equal((8, sentence), (m.Index, m.Value));
        Assert.Equal(groups, Groups(m));
    }

    [Theory, MemberData(nameof(Sentences))]
    public void FindsTwoSentencesInOneText(Type type, string sentence, string groups)
    {
        MatchCollection matches = New(type).Matches(sentence + " " + sentence);
        Assert.Equal(new[] { 0, sentence.Length + 1 }, matches.Select(m => m.Index));
        Assert.All(matches, m => Assert.Equal(groups, Groups(m)));
    }

    [Theory, MemberData(nameof(Sentences))]
    public void SkipsASentenceCutShortOrWithABadFieldAndFindsAGoodOneAfterIt(Type type, string sentence, string groups)
    {
        // Cut short, a value with no digit after its point or none before it, a bad separator, a bad '*'.
        string[] bads = { sentence[..^1], sentence.Replace("1.0", "1."), sentence.Replace("1.0", ".0"), sentence.Replace(",-", ";-"), sentence.Replace('*', '#') };
        foreach (string bad in bads.Where(b => b != sentence))
        {
            Match m = Assert.Single(New(type).Matches(bad + "\n" + sentence));
            Assert.Equal((bad.Length + 1, groups), (m.Index, Groups(m)));
        }
    }

    [Theory]
    [InlineData(typeof(HDG), "$HCHDG,1.0,-2.0,\n,+3.0,W*2A")]
    [InlineData(typeof(PSMCD), "$PSMCD,1.0,-2.0,3.0,+4.0,5.0,\n*3C")]
    [InlineData(typeof(PSMCC), "$PSMCC,1.0,-2.0,3.0,4.0,5.0,6.0,7.0,8.0,9.0,10.5,11.5,+12.5*\nF")]
    [InlineData(typeof(PSMCM), "$PSMCC,1.0,-2.0,3.0,4.0,5.0,6.0,7.0,8.0,9.0,10.5,11.5,+12.5*\nF")]
    public void ADotFieldRefusesANewline(Type type, string text)
    {
        Assert.False(New(type).Match(text).Success);
    }

    [Theory]
    [InlineData("12345Eabcdef", "12345Eabcdef")] // the dot takes the 4
    [InlineData("123E45Eabcdef", "123E45Eabcdef")] // the dot takes the first E before any digit
    [InlineData("123E45E1234", "123E45E123")] // the second E has too little after it, so the dot takes the 2
    [InlineData("12Eabcdef", null)] // two digits leave none on one side of a dot that takes a digit
    [InlineData("1\n2Eabcdef", null)]
    public void TMC2sTFieldMatchesAsTheInterpreterDoes(string field, string matched)
    {
        const string head = "$C1.0P-2.0R3.0X+4.0Y5.0Z-6.0T";
        Match m = new TMC2().Match(head + field);
        Assert.Equal(matched == null ? "" : head + matched, m.Value);
    }
}
