using WpfApplication1;
using Xunit;

public class LangTests
{
    // UpdateUI, Window2 and the loading text read one index from whichever table the language
    // picks, so every table holds one entry for each text.
    [Fact]
    public void TablesStayAligned()
    {
        lang l = new lang();
        Assert.Equal(53, l.english.Length);
        Assert.Equal(l.english.Length, l.chinese.Length);
        Assert.Equal(l.english.Length, l.jplish.Length);
        Assert.Equal(l.english.Length, l.valish.Length);
    }
}
