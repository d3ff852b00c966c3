/*
 * Draws a bar chart of per-slot counts, with a title, a subtitle, a rotated left caption, evenly
 * spaced X labels and labelled Y grid lines. The constructor sizes XData to 100 slots and hooks
 * Paint. Callers fill slots through SetData and may call NormalizeYRange to pick YMax. Painting
 * and GetImage both go through DrawChart, which reads every public field at draw time, so changes
 * show on the next repaint. ToChartY maps counts to pixels and clamps them to the plot area.
 */
using System.Collections.Generic;
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Evrafen
{
    /// <summary>
    /// Draws counts per time slot as bars, XDivisions slots of XInterval minutes from XStart, with
    /// the LegendX labels spread evenly under the axis and captions as ChartXY draws them.
    /// </summary>
    public class ChartTime : UserControl
    {
        /// <summary>
        /// The same plot area as ChartXY: the middle 80% of the width, 20%-80% of the height.
        /// </summary>
        private Rectangle Chart
        {
            // The rectangle is recomputed from the current size on each access, e.g. Width 500 and
            // Height 300 give Left 50, Top 60, Right 450, Bottom 240.
            get { return Rectangle.FromLTRB(Width / 10, 2 * Height / 10, 9 * Width / 10, 8 * Height / 10); }
        }

        public DateTime XStart;
        public int XInterval;
        /// <summary>
        /// One count per slot; its length is the slot count, and the XDivisions setter replaces it.
        /// </summary>
        public int[] XData;

        public int YDivisions;
        public int YMin;
        public int YMax;

        public string TopCaption = "";
        public string TopCaption2 = "";
        public string LeftCaption = "";
        public List<string> LegendX = new List<string>();

        public ChartTime(Control c)
        {
            this.BackColor = Color.White;
            this.DoubleBuffered = true;
            this.Name = "ChartTime";
            this.ResizeRedraw = true;
            this.Paint += new PaintEventHandler(this.Chart_Paint);
            // This allocates XData, which DrawChart and NormalizeYRange read, so it has to happen
            // before the first paint.
            this.XDivisions = 100;
            this.Parent = c;
        }

        /// <summary>
        /// The number of slots. Setting it replaces XData and discards earlier values.
        /// </summary>
        public int XDivisions
        {
            get { return XData.Length; }
            // Zero or a negative value gives one slot, so DrawChart never divides by a zero
            // length.
            set { XData = new int[Math.Max(1, value)]; }
        }

        public void SetData(int slot, int value)
        {
            // The slot must be from 0 to XDivisions - 1, or the index throws
            // IndexOutOfRangeException.
            XData[slot] = value;
        }

        private void Chart_Paint(object sender, PaintEventArgs e)
        {
            DrawChart(e.Graphics);
        }

        private void DrawChart(Graphics g)
        {
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;

            RectangleF r = new RectangleF(Chart.Left, 0, Chart.Width, Chart.Top / 3);
            Font F = new Font(FontFamily.GenericSansSerif, 16, FontStyle.Bold, GraphicsUnit.Point);
            // MaxFont disposes the font it is given and returns a new one, hence the reassignment;
            // the title is sized so thirty characters fit the plot width and a third of the bottom
            // margin.
            F = Toolbox.MaxFont(8, 24, new SizeF(Chart.Width, (Height - Chart.Bottom) / 3), "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXX", F);
            g.DrawString(TopCaption, F, Brushes.Black, r, sf);
            r.Y = Chart.Top / 3;
            // The subtitle is 4 points smaller than the title; F is at least 8 points, so F2 is at
            // least 4.
            using (Font F2 = new Font(F.FontFamily, F.SizeInPoints - 4, FontStyle.Regular, GraphicsUnit.Point))
                g.DrawString(TopCaption2, F2, Brushes.Black, r, sf);
            Draw.BoxRotatedText(g, LeftCaption, 90, F, Brushes.Black, new RectangleF(0, Chart.Bottom, Chart.Height, Chart.Left / 2));

            // Bars first, so the axes and grid lines sit over them.
            for (int i = 0; i < XData.Length; i++)
            {
                // Both edges come from the same integer formula, so neighbouring bars meet without
                // gaps, e.g. width 400 and 3 slots give edges at offsets 0, 133, 266 and 400.
                int x0 = Chart.Left + i * Chart.Width / XData.Length;
                int x1 = Chart.Left + (i + 1) * Chart.Width / XData.Length;
                // ToChartY clamps, so a count above YMax draws a full-height bar.
                int y = ToChartY(XData[i]);
                // When there are more slots than pixels, each bar is still at least 1 pixel wide.
                g.FillRectangle(Brushes.PaleGoldenrod, x0, y, Math.Max(1, x1 - x0), Chart.Bottom - y);
                g.DrawLine(Pens.Red, x0, y, x1, y);
            }

            g.DrawLine(Pens.Black, Chart.Left, Chart.Top, Chart.Left, Chart.Bottom);
            g.DrawLine(Pens.Black, Chart.Left, Chart.Bottom, Chart.Right, Chart.Bottom);

            // Each label starts at the grid line that opens its share of the axis.
            if (LegendX.Count > 0)
            {
                // Each label box is one share of the axis wide and a quarter of the bottom margin
                // high, starting an eighth of the way into that margin.
                r = new RectangleF(0, Chart.Bottom + (Height - Chart.Bottom) / 8, Chart.Width / LegendX.Count, (Height - Chart.Bottom) / 4);
                // A copy of F is passed because MaxFont disposes its argument, and F is still
                // needed below.
                Font F3 = Toolbox.MaxFont(6, 24, r.Size, "XXXXXXX", new Font(F, F.Style));
                sf.Alignment = StringAlignment.Near;
                for (int s = 0; s < LegendX.Count; s++)
                {
                    // For example, 4 labels on a 400-pixel axis start at Left + 0, 100, 200 and
                    // 300.
                    int x = Chart.Left + s * Chart.Width / LegendX.Count;
                    r.X = x;
                    g.DrawString(LegendX[s], F3, Brushes.Black, r, sf);
                    // The grid line runs from the top down to the top of the label boxes.
                    g.DrawLine(Pens.Silver, x, Chart.Top, x, Chart.Bottom + (Height - Chart.Bottom) / 8);
                }
                F3.Dispose();
                // The Y labels below are centred, so the centre alignment is restored.
                sf.Alignment = StringAlignment.Center;
            }

            if (YDivisions > 1)
            {
                // As ChartXY: YDivisions lines including the bottom axis, labelled above it.
                r = new RectangleF(Chart.Left / 2, 0, Chart.Left / 2, Chart.Height / (YDivisions - 1) / 2);
                // Each box is half the left margin wide and half a grid spacing high, so labels on
                // neighbouring lines cannot overlap.
                Font F4 = Toolbox.MaxFont(6, 24, r.Size, "XXXXXX", new Font(F, F.Style));
                for (int s = 1; s < YDivisions; s++)
                {
                    int y = Chart.Bottom - s * Chart.Height / (YDivisions - 1);
                    r.Y = y - r.Height / 2;
                    // Integer arithmetic: YMin 0, YMax 100 and YDivisions 5 give the labels 25,
                    // 50, 75 and 100.
                    g.DrawString((YMin + s * (YMax - YMin) / (YDivisions - 1)).ToString(), F4, Brushes.Black, r, sf);
                    g.DrawLine(Pens.Silver, Chart.Left - 5, y, Chart.Right, y);
                }
                F4.Dispose();
            }
            F.Dispose();
            sf.Dispose();
        }

        private int ToChartY(int val)
        {
            // For example, YMin 0, YMax 100, Bottom 240 and Height 180 map 50 to 240 - 50 * 180 /
            // 100 = 150; Math.Max avoids dividing by zero when YMax equals YMin.
            int res = Chart.Bottom - (val - YMin) * Chart.Height / Math.Max(1, YMax - YMin);
            // Values below YMin or above YMax stick to the bottom or top edge.
            return Math.Min(Math.Max(Chart.Top, res), Chart.Bottom);
        }

        public void NormalizeYRange()
        {
            // As ChartXY: the peak rounded up to a power of ten, at least 10.
            double max = 0;
            foreach (int value in XData)
                max = Math.Max(max, value);
            // A peak of 237 gives Log10 2.37, ceiling 3, so YMax is 1000. All zeros give Log10 of
            // -infinity and Pow of 0, so YMax is 10. YMin is left as it is.
            YMax = Math.Max(10, (int)Math.Pow(10, Math.Ceiling(Math.Log10(max))));
        }

        public Image GetImage()
        {
            // The bitmap matches the control's current size, and the caller owns it.
            Bitmap image = new Bitmap(Width, Height);
            using (Graphics buffer = Graphics.FromImage(image))
            {
                // A new bitmap starts transparent, so it is filled with the background first.
                buffer.Clear(BackColor);
                DrawChart(buffer);
            }
            return image;
        }
    }
}
