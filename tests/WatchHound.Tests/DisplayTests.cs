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
            Font best = Toolbox.MaxFont(8, 72, area, "XXXX", f);

            using (Graphics g = Graphics.FromImage(new Bitmap(1, 1)))
            {
                SizeF fit = g.MeasureString("XXXX", best);
                SizeF over = g.MeasureString("XXXX", new Font(f.FontFamily, best.SizeInPoints + 1, f.Style));
                Assert.True(fit.Width <= area.Width && fit.Height <= area.Height);
                Assert.False(over.Width <= area.Width && over.Height <= area.Height);
            }
            Assert.Equal(FontStyle.Bold, best.Style);
            Assert.Equal(8, Toolbox.MaxFont(8, 72, new SizeF(2, 2), "XXXX", f).SizeInPoints);
        }

        [Fact]
        public void ChartTimeXDivisionsSetsTheSlotsAndDropsTheOldData()
        {
            ChartTime chart = new ChartTime(null);
            chart.XDivisions = 288;
            chart.SetData(287, 350);
            chart.NormalizeYRange();
            Assert.Equal(1000, chart.YMax);

            chart.XDivisions = 168;
            Assert.Equal(168, chart.XData.Length);
            Assert.All(chart.XData, v => Assert.Equal(0, v));
            chart.NormalizeYRange();
            Assert.Equal(10, chart.YMax);
        }
    }
}
