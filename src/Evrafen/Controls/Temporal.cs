/*
 * Shows a rolling window of readings: PushData appends a reading, drops the oldest beyond
 * XDivisions, stores the threshold and asks for a repaint. Painting maps 0-100 onto the plot
 * height and draws six grid lines labelled in steps of 20, the threshold line, and the readings as
 * a line from left to right.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Evrafen.Controls
{
    /// <summary>
    /// A scrolling graph of the last XDivisions readings on a fixed 0-100 scale, with the
    /// threshold drawn as a line.
    /// </summary>
    public class Temporal : UserControl
    {
        public int XDivisions = 300;

        /// <summary>
        /// Oldest first; PushData keeps the count at XDivisions or below.
        /// </summary>
        private List<double> Readings = new List<double>();
        private double Threshold;
        private StringFormat sfr = new StringFormat();

        public Temporal(Control c)
        {
            this.Parent = c;
            this.BackColor = Color.Black;
            this.DoubleBuffered = true;
            this.ResizeRedraw = true;
            this.Paint += new PaintEventHandler(this.Temporal_Paint);

            sfr.Alignment = StringAlignment.Far;
            sfr.LineAlignment = StringAlignment.Center;
        }

        public void PushData(double reading, double threshold)
        {
            Readings.Add(reading);
            // A loop rather than a single removal, so lowering XDivisions trims every excess
            // reading on the next push.
            while (Readings.Count > XDivisions)
                Readings.RemoveAt(0);
            Threshold = threshold;
            Invalidate();
        }

        private void Temporal_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // The plot takes 10%-98% of the width and 5%-95% of the height; the left margin holds
            // the labels 0 to 100.
            int l = 10 * Width / 100;
            int r = 98 * Width / 100;
            int t = 5 * Height / 100;
            int b = 95 * Height / 100;
            int h = b - t;

            RectangleF label = new RectangleF(0, 0, l - 4, h / 5);
            // A copy of the control's font is passed because MaxFont disposes its argument.
            Font f = Toolbox.MaxFont(6, 16, label.Size, "100", new Font(Font, Font.Style));
            for (int i = 0; i <= 5; i++)
            {
                int y = b - i * h / 5;
                label.Y = y - label.Height / 2;
                g.DrawLine(Pens.DimGray, l, y, r, y);
                g.DrawString((i * 20).ToString(), f, Brushes.White, label, sfr);
            }
            f.Dispose();
            g.DrawLine(Pens.White, l, t, l, b);

            int yt = b - (int)(Threshold * h / 100);
            g.DrawLine(Pens.Yellow, l, yt, r, yt);

            // DrawLines needs at least two points.
            if (Readings.Count > 1)
            {
                PointF[] points = new PointF[Readings.Count];
                for (int i = 0; i < Readings.Count; i++)
                {
                    // The step is the plot width over XDivisions, so a list that is not yet full
                    // fills only the left part, and a full one ends one step short of r.
                    points[i].X = l + (float)i * (r - l) / XDivisions;
                    points[i].Y = b - (float)(Readings[i] * h / 100);
                }
                g.DrawLines(Pens.Lime, points);
            }
        }
    }
}
