/*
 * Tests drive the parse-and-plot path without a serial port. Frame sets the axis, feeds lines to
 * AddLine, draws with a 400 by 100 maker and returns the static pointListstop. Each test expects
 * the drawing to empty pointx.
 */
using System.Drawing;
using MiniIMU;
using Xunit;

public class CurveTests
{
    static Point[] Frame(int direction, params string[] lines)
    {
        Form1.Direction = direction;
        foreach (string line in lines)
            Form1.AddLine(line);
        new RealTimeImageMaker(400, 100).GetCurrentCurve();
        return Form1.pointListstop;
    }

    [Fact]
    public void XNewestAtLeftSkippingBadLines()
    {
        Assert.Equal(new[] { new Point(0, 55), new Point(400, 51) },
            Frame(0, "1 2 3", "2 3", "a b c", "5.5 6 7\r"));
        Assert.Empty(Form1.pointx);
    }

    [Fact]
    public void YNewestAtRight()
    {
        Assert.Equal(new[] { new Point(0, 52), new Point(400, 44) }, Frame(1, "1 2 3", "5 -6e0 7"));
        Assert.Empty(Form1.pointx);
    }

    [Fact]
    public void OneReadingOrNoneKeepsLastPoints()
    {
        Point[] last = Frame(2, "1 2 3", "4 5 6");
        // Assert.Same expects the very same array back, so one reading or none must not replace
        // pointListstop.
        Assert.Same(last, Frame(2));
        Assert.Same(last, Frame(2, "1 2 3"));
        Form1.pointx.Clear();
    }
}
