/*
 * Checks Toolbox.MaxFont and the ChartTime and ChartXY controls without showing them. Font fits
 * are measured with a Graphics made from a 1x1 bitmap, and chart output is read from the data
 * arrays and from a rendered image.
 */
using System.Drawing;
using Evrafen;
using Xunit;

namespace WatchHound.Tests
{
    public class DisplayTests
    {
        [Fact]
        public void MaxFontTakesTheLargestSizeThatFitsAndMinWhenNoneDoes()
        {
            Font f = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Bold);
            SizeF area = new SizeF(200, 60);
            // Searches sizes 8 to 72 for the largest at which the text fits in a 200 by 60 area.
            Font best = Toolbox.MaxFont(8, 72, area, "XXXX", f);

            using (Graphics g = Graphics.FromImage(new Bitmap(1, 1)))
            {
                SizeF fit = g.MeasureString("XXXX", best);
                // One point larger must fail to fit in at least one dimension, which shows the
                // result is the largest size that fits.
                SizeF over = g.MeasureString("XXXX", new Font(best.FontFamily, best.SizeInPoints + 1, best.Style));
                Assert.True(fit.Width <= area.Width && fit.Height <= area.Height);
                Assert.False(over.Width <= area.Width && over.Height <= area.Height);
            }
            Assert.Equal(FontStyle.Bold, best.Style);
            // Nothing fits in 2 by 2, so the minimum of 8 is returned.
            Assert.Equal(8, Toolbox.MaxFont(8, 72, new SizeF(2, 2), "XXXX", new Font(best, best.Style)).SizeInPoints);
        }

        [Fact]
        public void ChartTimeXDivisionsSetsTheSlotsAndDropsTheOldData()
        {
            ChartTime chart = new ChartTime(null);
            chart.XDivisions = 288;
            // Writes the last of the 288 slots.
            chart.SetData(287, 350);
            chart.NormalizeYRange();
            // A peak of 350 gives a YMax of 1000.
            Assert.Equal(1000, chart.YMax);

            // Setting the slot count reallocates the array, so every old value is gone.
            chart.XDivisions = 168;
            Assert.Equal(168, chart.XData.Length);
            Assert.All(chart.XData, v => Assert.Equal(0, v));
            chart.NormalizeYRange();
            // With all values at zero, YMax falls back to 10.
            Assert.Equal(10, chart.YMax);
        }

        [Fact]
        public void ChartXYPlotsDataAgainstItsYAxisFromYMin()
        {
            // 600 x 400 puts the plot at rows 80..320; 100 on a 50..150 axis lies halfway, at row 200.
            ChartXY chart = new ChartXY(null);
            chart.Size = new Size(600, 400);
            chart.XDivisions = 4;
            chart.YDivisions = 5;
            chart.YMin = 50;
            chart.YMax = 150;
            chart.XBins = 10;
            for (int i = 0; i < 10; i++)
                chart.SetData(i, 100);

            Bitmap image = (Bitmap)chart.GetImage();
            // Row 230 lies below the bar top at row 200, inside the fill; row 170 lies above it.
            Assert.Equal(Color.PaleGoldenrod.ToArgb(), image.GetPixel(250, 230).ToArgb());
            Assert.NotEqual(Color.PaleGoldenrod.ToArgb(), image.GetPixel(250, 170).ToArgb());
        }
    }
}
