using UnityEngine;
using Xunit;

public class CallTests
{
    [Fact]
    public void FormattingCalls()
    {
        // 75.25 seconds is 1 minute and 15.25 seconds, so "#0:00.00" gives "1:15.25".
        Assert.Equal("1:15.25", Globals.FloatToTime(75.25f, "#0:00.00"));
        Assert.Equal("15:25", Globals.FloatToTime(75.25f, "00.00"));
        // A format FloatToTime cannot handle comes back as "error", not as an exception.
        Assert.Equal("error", Globals.FloatToTime(1, "hh"));
        Assert.Equal("<color=#ff0000>A</color>", Utils.ColorTagString("A", "ff0000"));
        Assert.Equal("d41d8cd98f00b204e9800998ecf8427e", MD5Tool.CalculateMD5Hash(""));
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", MD5Tool.CalculateMD5Hash("abc"));
    }

    /// <summary>
    /// 11, 12 and 13 take "th" even when a larger number ends in them, as 112 does, while 122 takes
    /// "nd".
    /// </summary>
    [Theory]
    [InlineData(1, "1st")]
    [InlineData(2, "2nd")]
    [InlineData(3, "3rd")]
    [InlineData(4, "4th")]
    [InlineData(11, "11th")]
    [InlineData(12, "12th")]
    [InlineData(13, "13th")]
    [InlineData(21, "21st")]
    [InlineData(112, "112th")]
    [InlineData(122, "122nd")]
    public void RankToReadable(int rank, string text)
    {
        Assert.Equal(text, Globals.RankToReadable(rank));
    }

    [Fact]
    public void BezierPointsAreEvenlySpacedAlongTheCurve()
    {
        var curve = new LTBezier(Vector3.zero, new Vector3(0, 10), new Vector3(10, 10), new Vector3(10, 0), 0.01f);
        Assert.Equal(0, Vector3.Distance(curve.point(0), Vector3.zero), 3);
        // Points must be spaced by arc length: every 1/100 step of t covers the curve length over
        // 100, within 5%.
        for (int i = 0; i < 100; i++)
            Assert.InRange(Vector3.Distance(curve.point(i / 100f), curve.point((i + 1) / 100f)), curve.length / 100 * 0.95f, curve.length / 100 * 1.05f);
    }
}
