/*
 * Draws a filled line chart of integer bins inside a control, with axis grid, captions and a
 * cursor readout that follows the mouse. Chart_Resize derives the plot rectangle and caption boxes
 * from the control size. Callers fill XData through XBins, SetData or ClearData and set the axis
 * fields, and Chart_Paint then draws the grid, the data and the cursor overlay in that order.
 * ToChartX and ToChartY map a bin index and a value to pixels, and GetBin maps a pixel column back
 * to a bin. GetImage replays the same three drawing steps onto a bitmap.
 */
using System.Collections.Generic;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace Evrafen
{
    public class ChartXY : UserControl
    {
        private IContainer components;

        /// <summary>
        /// Plot-area edges and size in pixels, written only by Chart_Resize and read by every
        /// drawing and mapping method; they stay zero until the control has been resized.
        /// </summary>
        private int ChartTop;
        private int ChartBottom;
        private int ChartLeft;
        private int ChartRight;
        private int ChartWidth;
        private int ChartHeight;

        /// <summary>
        /// Grid labels run from XStart in steps of XInterval over XDivisions equal columns;
        /// XDivisions must be nonzero before painting because DrawGrid divides by it.
        /// </summary>
        public int XStart;
        public int XSpan;
        public int XInterval;
        public int XDivisions;
        private int _XBins;
        /// <summary>
        /// One value per bin, replaced by a new zeroed array whenever XBins is set.
        /// </summary>
        public int[] XData;

        /// <summary>
        /// YMin and YMax give the value range mapped onto the plot height, and YDivisions the
        /// number of horizontal grid levels; Y labels are drawn only when YDivisions is above 1.
        /// </summary>
        public int YDivisions;
        public int YMin;
        public int YMax;

        /// <summary>
        /// Last mouse position and whether it lies strictly inside the plot, written by
        /// Chart_MouseMove and read by DrawStatLine.
        /// </summary>
        private bool MouseInChart;
        private Point MousePoint;

        /// <summary>
        /// Allocates 100 zeroed bins before attaching to the parent; the plot geometry stays zero
        /// until Chart_Resize runs.
        /// </summary>
        public ChartXY(Control c)
        {
            this.InitializeComponent();
            this.XBins = 100;
            this.ClearData();
            this.Parent = c;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // ChartXY
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "ChartXY";
            this.Size = new System.Drawing.Size(615, 402);
            this.Paint += new PaintEventHandler(this.Chart_Paint);
            this.MouseMove += new MouseEventHandler(this.Chart_MouseMove);
            this.Resize += new System.EventHandler(this.Chart_Resize);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Setting the bin count discards existing data: the value is clamped to at least 1 and
        /// XData is reallocated, so 0 or negative input gives a single bin.
        /// </summary>
        public int XBins
        {
            get { return _XBins; }
            set
            {
                _XBins = Math.Max(1, value);
                XData = new int[_XBins];
            }
        }

        /// <summary>
        /// Zeroes every bin in place without changing the array size.
        /// </summary>
        public void ClearData()
        {
            for (int i = 0; i < XBins; i++)
                SetData(i, 0);
        }

        /// <summary>
        /// Order matters: the grid goes first so the data fill is painted over the silver lines
        /// inside the plot, and the cursor overlay goes last so it sits above everything.
        /// </summary>
        private void Chart_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            DrawGrid(g);
            DrawData(g);
            DrawStatLine(g);
        }

        public string TopCaption = "";
        public string TopCaption2 = "";
        public string BottomCaption = "";
        public string LeftCaption = "";
        public string RightCaption = "Right Caption";

        /// <summary>
        /// Caption boxes are recomputed by Chart_Resize and stay empty until it runs.
        /// </summary>
        private RectangleF TopCaptionRect = new RectangleF(0, 0, 0, 0);
        private RectangleF TopCaption2Rect = new RectangleF(0, 0, 0, 0);
        private RectangleF BottomCaptionRect = new RectangleF(0, 0, 0, 0);
        private RectangleF LeftCaptionRect = new RectangleF(0, 0, 0, 0);
        private RectangleF RightCaptionRect = new RectangleF(0, 0, 0, 0);
        public List<string> LegendX = new List<string>();
        /// <summary>
        /// Draws the two axis lines, the captions, vertical grid lines with X labels and horizontal
        /// grid lines with Y labels, and disposes every font it creates. The caption font is sized
        /// with Toolbox.MaxFont against BottomCaptionRect and a 30-character sample, and the
        /// subtitle font is 4 points smaller.
        /// </summary>
        private void DrawGrid(Graphics g)
        {
            RectangleF r = new RectangleF();
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            Font F = new Font(FontFamily.GenericSansSerif, 16, FontStyle.Bold, GraphicsUnit.Point);
            F = Toolbox.MaxFont(8, 24, BottomCaptionRect.Size, "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXX", F);
            Font F2 = new Font(FontFamily.GenericSansSerif, F.SizeInPoints - 4, FontStyle.Regular, GraphicsUnit.Point);

            g.DrawLine(Pens.Black, ChartLeft, ChartTop, ChartLeft, ChartBottom);
            g.DrawLine(Pens.Black, ChartLeft, ChartBottom, ChartRight, ChartBottom);

            g.DrawString(TopCaption, F, Brushes.Black, TopCaptionRect, sf);
            g.DrawString(TopCaption2, F2, Brushes.Black, TopCaption2Rect, sf);

            Draw.BoxRotatedText(g, LeftCaption, 90, F, Brushes.Black, LeftCaptionRect);
            g.DrawString(BottomCaption, F, Brushes.Black, BottomCaptionRect, sf);

            int x;
            // Column width for each X label, using integer division: ChartWidth 492 with
            // XDivisions 10 gives 49.
            int dx = ChartWidth / XDivisions;
            int chx = ChartLeft;
            Font F3 = new Font(FontFamily.GenericSansSerif, 16, FontStyle.Regular, GraphicsUnit.Point);

            // X labels sit in a band starting a quarter of the lower margin below the axis, one
            // quarter of that margin high and one column wide, centered on each grid line.
            r.Y = ChartBottom + (Bottom - ChartBottom) / 4;
            r.X = chx - dx / 2;
            r.Height = (Bottom - ChartBottom) / 4;
            r.Width = dx;

            F3 = Toolbox.MaxFont(8, 24, r.Size, "XXXXXX", F3);

            // Draws XDivisions+1 labels so both axis ends get one: XStart 100, XInterval 5 and
            // XDivisions 4 give 100, 105, 110, 115, 120. Each silver line extends an eighth of the
            // lower margin below the axis as a tick.
            for (int s = 0; s <= XDivisions; s++)
            {
                x = XStart + s * XInterval;
                // Position is computed from s rather than by adding dx, so rounding does not drift
                // and the last line lands exactly on ChartRight.
                chx = ChartLeft + s * ChartWidth / XDivisions;

                r.X = chx - dx / 2;
                g.DrawString(x.ToString(), F3, Brushes.Black, r, sf);
                g.DrawLine(Pens.Silver, chx, ChartTop, chx, ChartBottom + (Bottom - ChartBottom) / 8);
            }

            if (YDivisions > 1)
            {
                // Levels are spaced so YDivisions of them span the plot height upward from
                // ChartBottom: height 241 and 5 divisions give dy 60, so the top level sits at
                // ChartBottom minus 240.
                int dy = ChartHeight / (YDivisions - 1);
                int chy = ChartBottom;

                r.Y = chy - dy / 4;
                r.X = ChartLeft / 2;
                r.Height = dy / 2;
                r.Width = ChartLeft / 2;

                Font F4 = new Font(FontFamily.GenericSansSerif, 16, FontStyle.Regular, GraphicsUnit.Point);
                F4 = Toolbox.MaxFont(8, 24, r.Size, "XXXXXX", F4);

                for (int s = 0; s < YDivisions; s++)
                {
                    // Value for level s; YMin 0, YMax 1000 and 5 divisions give 0, 250, 500, 750,
                    // 1000. Multiplying before dividing keeps the integer steps even.
                    int y = YMin + s * (YMax - YMin) / (YDivisions - 1);
                    string ystring = y.ToString();

                    // The bottom level gets no label or line because the X axis already marks it.
                    if (s > 0)
                    {
                        g.DrawString(ystring, F4, Brushes.Black, r, sf);
                        g.DrawLine(Pens.Silver, ChartLeft - 5, chy, ChartRight, chy);
                    }

                    // The label rect for the next level is half a step high and centered on that
                    // level.
                    chy -= dy;
                    r.Y = chy - dy / 4;
                }
                F4.Dispose();
            }
            F.Dispose();
            F2.Dispose();
            F3.Dispose();
            sf.Dispose();

        }

        /// <summary>
        /// Builds two paths over the same points. gp starts at the bottom-left corner, follows
        /// every bin and returns along the bottom to ChartRight, so closing it gives an area to
        /// fill. gpline holds only the bin-to-bin segments and is stroked in red over the fill.
        /// </summary>
        private void DrawData(Graphics g)
        {
            GraphicsPath gp = new GraphicsPath();
            GraphicsPath gpline = new GraphicsPath();
            gp.ClearMarkers();
            gpline.ClearMarkers();

            Point pxy = new Point(ChartLeft, ChartBottom);
            Point sxy, exy;
            sxy = new Point();
            exy = new Point();

            for (int i = 0; i < XBins; i++)
            {
                // The mapping helpers clamp points into the plot, so out-of-range values lie flat
                // on an edge instead of drawing outside it.
                exy.X = ToChartX(i);
                exy.Y = ToChartY(XData[i]);

                if (i > 0)
                {
                    gp.AddLine(sxy, exy);
                    gpline.AddLine(sxy, exy);
                }
                else
                    gp.AddLine(pxy, exy);
                // Point is a struct, so this copies the current point to start the next segment.
                sxy = exy;
            }

            // The last bin sits one bin width left of ChartRight, so this final segment runs from
            // it down to the bottom-right corner.
            exy.X = ChartRight;
            exy.Y = ChartBottom;
            gp.AddLine(sxy, exy);
            gp.CloseFigure();

            g.FillPath(Brushes.PaleGoldenrod, gp);
            g.DrawPath(Pens.Red, gpline);
            gp.Dispose();
            gpline.Dispose();
        }

        /// <summary>
        /// Maps a bin index to a pixel column, clamped to the plot edges: ChartLeft 61, ChartWidth
        /// 492, XBins 100 and bin 50 give 50*492/100 + 61 = 307.
        /// </summary>
        private int ToChartX(int val)
        {
            int res = val * ChartWidth / XBins + ChartLeft;
            return Math.Min(Math.Max(ChartLeft, res), ChartRight);
        }

        /// <summary>
        /// Maps a value to a pixel row, with larger values higher up: YMin 0, YMax 1000,
        /// ChartBottom 321, ChartHeight 241 and value 500 give 321 - 120 = 201. Values outside the
        /// range are clamped to ChartTop or ChartBottom, and YMax must differ from YMin.
        /// </summary>
        private int ToChartY(int val)
        {
            int vrange = (YMax - YMin);
            int res = ChartBottom - (val - YMin) * ChartHeight / vrange;
            return Math.Min(Math.Max(ChartTop, res), ChartBottom);
        }

        private int ToDataY(int val)
        {
            int res = val * ChartWidth / XBins + ChartLeft;
            return Math.Min(Math.Max(ChartLeft, res), ChartRight);
        }

        /// <summary>
        /// Draws only while the mouse is inside the plot. It draws a red cursor line, a dark red
        /// tag below the axis holding the bin label, and a blue tag beside the curve holding that
        /// bin's value.
        /// </summary>
        private void DrawStatLine(Graphics g)
        {
            RectangleF r = new RectangleF();
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;

            if (MouseInChart)
            {
                g.DrawLine(Pens.Red, MousePoint.X, ChartTop, MousePoint.X, ChartBottom);

                GraphicsPath gpx = new GraphicsPath();

                // The lower tag is a fifth of the plot width wide and centered on the cursor, with
                // a 20-pixel notch whose tip touches the axis at the cursor.
                r.X = MousePoint.X - ChartWidth / 10;
                r.Y = ChartBottom + 10;
                r.Width = ChartWidth / 5;
                r.Height = (Bottom - ChartBottom) / 4;

                gpx.AddLine(r.X, r.Y, MousePoint.X - 10, r.Y);
                gpx.AddLine(MousePoint.X - 10, r.Y, MousePoint.X, ChartBottom);
                gpx.AddLine(MousePoint.X, ChartBottom, MousePoint.X + 10, r.Y);
                gpx.AddLine(MousePoint.X + 10, r.Y, r.Right, r.Y);
                gpx.AddLine(r.Right, r.Y, r.Right, r.Bottom);
                gpx.AddLine(r.Right, r.Bottom, r.X, r.Bottom);
                gpx.AddLine(r.X, r.Bottom, r.X, r.Y);

                g.FillPath(Brushes.DarkRed, gpx);

                // The label is the bin index under the cursor plus XStart, followed by " MHz".
                int bin = GetBin(MousePoint.X) + XStart;
                string s = bin.ToString() + " MHz";

                Font F2 = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Regular, GraphicsUnit.Point);
                F2 = Toolbox.MaxFont(8, 14, r.Size, s + "  ", F2);
                g.DrawString(s, F2, Brushes.White, r, sf);

                gpx.Reset();

                // The value tag goes right of the cursor in the left half and left of it in the
                // right half, so it stays inside the plot. Its top is the curve y minus
                // (ChartHeight/10 - 10) and its height is ChartHeight/10 - 20, so the pointer tip
                // at Bottom+10 lands exactly on the curve.
                if (MousePoint.X < ChartLeft + ChartWidth / 2)
                {
                    r.X = MousePoint.X + 10;
                    r.Y = ToChartY(XData[GetBin(MousePoint.X)]) - (ChartHeight / 10 - 10);
                    r.Width = ChartWidth / 20 - 10;
                    r.Height = ChartHeight / 10 - 20;

                    gpx.AddLine(r.Left, r.Top, r.Right, r.Top);
                    gpx.AddLine(r.Right, r.Top, r.Right, r.Bottom);
                    gpx.AddLine(r.Right, r.Bottom, r.Left + 10, r.Bottom);
                    gpx.AddLine(r.Left + 10, r.Bottom, MousePoint.X, r.Bottom + 10);
                    gpx.AddLine(MousePoint.X, r.Bottom + 10, r.Left, r.Bottom - 10);
                    gpx.AddLine(r.Left, r.Bottom - 10, r.Left, r.Top);
                }
                else
                {
                    r.X = MousePoint.X - ChartWidth / 20;
                    r.Y = ToChartY(XData[GetBin(MousePoint.X)]) - (ChartHeight / 10 - 10);
                    r.Width = ChartWidth / 20 - 10;
                    r.Height = ChartHeight / 10 - 20;

                    gpx.AddLine(r.Left, r.Top, r.Right, r.Top);
                    gpx.AddLine(r.Right, r.Top, r.Right, r.Bottom - 10);
                    gpx.AddLine(r.Right, r.Bottom - 10, MousePoint.X, r.Bottom + 10);
                    gpx.AddLine(MousePoint.X, r.Bottom + 10, r.Right - 10, r.Bottom);
                    gpx.AddLine(r.Right - 10, r.Bottom, r.Left, r.Bottom);
                    gpx.AddLine(r.Left, r.Bottom, r.Left, r.Top);
                }

                g.FillPath(Brushes.Blue, gpx);

                Font F3 = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Regular, GraphicsUnit.Point);
                F3 = Toolbox.MaxFont(8, 14, r.Size, "XXX", F3);
                g.DrawString(XData[GetBin(MousePoint.X)].ToString(), F3, Brushes.White, r, sf);
                F2.Dispose();
                F3.Dispose();
                gpx.Dispose();
            }
            sf.Dispose();
        }

        /// <summary>
        /// The plot fills the middle 80 percent of the width and 60 percent of the height: a 615 by
        /// 402 control gives left 61, right 553, top 80 and bottom 321. The two top captions each
        /// take a third of the top margin.
        /// </summary>
        private void Chart_Resize(object sender, EventArgs e)
        {
            ChartTop = 2 * this.Height / 10;
            ChartLeft = this.Width / 10;
            ChartBottom = 8 * this.Height / 10;
            ChartRight = 9 * this.Width / 10;
            ChartWidth = ChartRight - ChartLeft;
            ChartHeight = ChartBottom - ChartTop;

            TopCaptionRect.X = ChartLeft;
            TopCaptionRect.Y = 0;
            TopCaptionRect.Width = ChartWidth;
            TopCaptionRect.Height = ChartTop / 3;

            TopCaption2Rect.X = ChartLeft;
            TopCaption2Rect.Y = ChartTop / 3;
            TopCaption2Rect.Width = ChartWidth;
            TopCaption2Rect.Height = ChartTop / 3;

            LeftCaptionRect.X = 0;
            LeftCaptionRect.Y = ChartBottom;
            LeftCaptionRect.Width = Math.Abs(ChartHeight); /* rotated */
            LeftCaptionRect.Height = ChartLeft / 2; /* rotated */

            BottomCaptionRect.X = ChartLeft;
            BottomCaptionRect.Y = (Bottom + ChartBottom) / 2;
            BottomCaptionRect.Width = ChartWidth;
            BottomCaptionRect.Height = (Bottom - ChartBottom) / 3;


        }

        /// <summary>
        /// Every mouse move repaints the whole control so the cursor overlay follows the pointer.
        /// </summary>
        private void Chart_MouseMove(object sender, MouseEventArgs e)
        {
            MousePoint = e.Location;
            MouseInChart = InChart(MousePoint);
            Invalidate();
        }

        /// <summary>
        /// Strict comparisons exclude the edges, which keeps GetBin below XBins for any accepted
        /// point.
        /// </summary>
        private bool InChart(Point p)
        {
            if (p.X > ChartLeft && p.X < ChartRight && p.Y > ChartTop && p.Y < ChartBottom)
                return true;
            return false;
        }

        /// <summary>
        /// bin must be in 0 to XBins-1, or the array access throws.
        /// </summary>
        public void SetData(int bin, int value)
        {
            XData[bin] = value;
        }

        /// <summary>
        /// Inverse of ToChartX: ChartLeft 61, ChartWidth 492, XBins 100 and x 311 give 250*100/492
        /// = 50. Callers pass only points accepted by InChart, so the result is a valid index.
        /// </summary>
        private int GetBin(int x)
        {
            int relx = x - ChartLeft;
            return relx * XBins / ChartWidth;
        }

        /// <summary>
        /// Sets YMax to the next power of ten at or above the largest bin, with a minimum of 10; a
        /// maximum of 3500 gives 10000 and 1000 gives 1000. With every bin at zero, Log10 gives
        /// negative infinity and the result falls back to 10. YMin is left unchanged.
        /// </summary>
        public void NormalizeYRange()
        {
            double max = 0;
            foreach (int value in XData)
                max = Math.Max(max, value);

            double log10max = Math.Ceiling(Math.Log10(max));
            YMax = Math.Max(10, (int)Math.Pow(10, log10max));
        }
        /// <summary>
        /// Draws the grid, data and cursor layers onto a new bitmap of the control's size, with no
        /// background fill. The caller owns the returned image and must dispose it.
        /// </summary>
        public Image GetImage()
        {
            Bitmap image = new Bitmap(Width, Height);
            Graphics buffer = Graphics.FromImage(image);

            DrawGrid(buffer);
            DrawData(buffer);
            DrawStatLine(buffer);
            buffer.Dispose();

            return image;
        }
    }
}
