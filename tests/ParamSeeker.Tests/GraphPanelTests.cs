/*
 * Renders GraphPanel into a 300 by 200 bitmap and checks which colours appear, to test how each
 * series is coloured. Draw sets titleX, passes the series to DrawGraph and captures the control
 * with DrawToBitmap. Colors collects the ARGB value of every pixel.
 */
using System.Collections.Generic;
using System.Drawing;
using ParamSeeker;
using Xunit;

public class GraphPanelTests
{
    static Bitmap Draw(List<DataXY> data)
    {
        GraphPanel panel = new GraphPanel { Size = new Size(300, 200) };
        panel.titleX = "x";
        panel.DrawGraph(data);
        Bitmap bitmap = new Bitmap(300, 200);
        panel.DrawToBitmap(bitmap, new Rectangle(0, 0, 300, 200));
        return bitmap;
    }

    /// <summary>
    /// Reads every pixel with GetPixel, so any colour drawn anywhere in the panel is counted.
    /// </summary>
    static HashSet<int> Colors(Bitmap bitmap)
    {
        HashSet<int> colors = new HashSet<int>();
        for (int x = 0; x < bitmap.Width; x++)
            for (int y = 0; y < bitmap.Height; y++)
                colors.Add(bitmap.GetPixel(x, y).ToArgb());
        return colors;
    }

    [Fact]
    public void EachSeriesGetsAColourOfItsOwn()
    {
        DataXY first = new DataXY(new double[] { 0, 1, 2 }, new double[] { 0, 1, 4 });
        DataXY second = new DataXY(new double[] { 0, 1, 2 }, new double[] { 4, 2, 0 });
        DataXY third = new DataXY(new double[] { 0, 2 }, new double[] { 2, 3 });
        // A colour set on the series itself is drawn as given.
        third.color = Color.DarkGreen;
        HashSet<int> colors = Colors(Draw(new List<DataXY> { first, second, third }));
        // Both first and second carry Gray: the second takes the first palette colour, red.
        Assert.Contains(Color.Gray.ToArgb(), colors);
        Assert.Contains(Color.Red.ToArgb(), colors);
        Assert.Contains(Color.DarkGreen.ToArgb(), colors);
    }

    [Fact]
    public void EmptyListAndOnePointDraw()
    {
        // An empty list draws nothing in Gray; a single point is still drawn in Gray.
        Assert.DoesNotContain(Color.Gray.ToArgb(), Colors(Draw(new List<DataXY>())));
        DataXY point = new DataXY(new double[] { 1 }, new double[] { 1 });
        Assert.Contains(Color.Gray.ToArgb(), Colors(Draw(new List<DataXY> { point })));
    }
}
