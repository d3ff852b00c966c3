/*
 * Shows a vertical bar gauge on a black background with the latest value against a threshold, plus
 * high and low watermarks since the last reset. Bar_Resize fixes the plot edges and NewData stores
 * a value and repaints. Bar_Paint then draws the bar and marker lines, with the scale on top, into
 * an offscreen bitmap. GetY maps values onto a scale from ymin to ymax in ydiv steps.
 */
using System.Drawing;
using System.Windows.Forms;
using System;
using System.ComponentModel;

namespace Evrafen.Controls
{
    public class Bar : UserControl
    {
        /// <summary>
        /// Plot edges and size in pixels, set by Bar_Resize and zero before it runs. Local
        /// rectangles named r hide the field r, so those methods use this.r for the right edge.
        /// </summary>
        private int l;
        private int r;
        private int t;
        private int b;

        private int w;
        private int h;

        /// <summary>
        /// Fixed scale from 0 to 100 in ten steps.
        /// </summary>
        private int ydiv = 10;
        private int ymin = 0;
        private int ymax = 100;

        private StringFormat sfr = new StringFormat();

        private double PowerValue;
        private double Threshold;
        /// <summary>
        /// The watermarks start at opposite ends of the scale, so the first value within 0 to 100
        /// sets both.
        /// </summary>
        private double Hi = 0;
        private double Lo = 100;

        private Pen ThickWhite = new Pen(Brushes.White, 4);
        private Pen ThickBlue = new Pen(Brushes.Blue, 3);
        private Color StatusColor = Color.Green;
        private IContainer components;

        public Bar(Control c)
        {
            this.Parent = c;
            this.InitializeComponent();

            sfr.Alignment = StringAlignment.Far;
            sfr.LineAlignment = StringAlignment.Center;
        }

        /// <summary>
        /// Draws into a bitmap and copies it with one DrawImage call. The scale is drawn after the
        /// data so the axes and labels sit on top of the bar.
        /// </summary>
        private void Bar_Paint(object sender, PaintEventArgs e)
        {
            Bitmap image = new Bitmap(Width, Height);
            Graphics buffer = Graphics.FromImage(image);

            DrawData(buffer);
            DrawGrid(buffer);

            e.Graphics.DrawImage(image, 0, 0);
            buffer.Dispose();
            image.Dispose();
        }
 
        /// <summary>
        /// Labels ydiv+1 ticks from the bottom up; with ymin 0, ymax 100 and ydiv 10 they read 0,
        /// 10, up to 100. Each label rect is one step high, right-aligned 12 pixels left of the
        /// axis, and vertically centered on its tick.
        /// </summary>
        private void DrawGrid(Graphics g)
        {
            RectangleF r = new RectangleF();

            g.DrawLine(ThickWhite, l, t, l, b);

            r.X = 0;
            r.Width = l - 12;
            r.Height = h / ydiv;

            int y0, y1;

            Font F3 = new Font(FontFamily.GenericSansSerif, 16, FontStyle.Regular, GraphicsUnit.Point);
            F3 = Toolbox.MaxFont(8, 24, r.Size, "XXX", F3);

            for (int i = 0; i <= ydiv; i++)
            {
                y0 = b - i * h / ydiv;
                y1 = b - (i + 1) * h / ydiv;
                r.Y = y0 - (y0 - y1) / 2;
                int val = i * (ymax - ymin) / ydiv;

                string caption = val.ToString();
                g.DrawString(caption, F3, Brushes.White, r, sfr);

                g.DrawLine(Pens.White, l, y0, l - 10, y0);
            }

            g.DrawLine(ThickWhite, l, b, this.r, b);
            F3.Dispose();
        }

        /// <summary>
        /// Fills the bar in the status color, then draws a yellow threshold line and silver HI and
        /// LO lines across the plot. Their letters go in the right margin, in a box a tenth of the
        /// height tall that starts half that distance above the line.
        /// </summary>
        private void DrawData(Graphics g)
        {
            Font F = new Font(FontFamily.GenericSansSerif, 16, FontStyle.Regular, GraphicsUnit.Point);
            F = Toolbox.MaxFont(8, 24, ClientRectangle.Size, "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXX", F);
            StringFormat sftop = new StringFormat();
            sftop.Alignment = StringAlignment.Center;
            sftop.LineAlignment = StringAlignment.Near;
            RectangleF r = new RectangleF();
            
            using (SolidBrush sb = new SolidBrush(StatusColor))
                g.FillRectangle(sb, GetBarRect());

            int ythresh = GetY((ushort)Threshold);
            g.DrawLine(Pens.Yellow, l, ythresh, this.r, ythresh);

            r.X = this.r;
            r.Width = Width - this.r;

            r.Y = ythresh - Height / 20;
            r.Height = Height / 10;
            g.DrawString("T", F, Brushes.Yellow, r, sftop);

            int y2 = GetY((ushort)Hi);
            r.Y = y2 - Height / 20;
            g.DrawLine(Pens.Silver, l, y2, this.r, y2);
            g.DrawString("HI", F, Brushes.Silver, r, sftop);

            int y3 = GetY((ushort)Lo);
            r.Y = y3 - Height / 20;
            g.DrawLine(Pens.Silver, l, y3, this.r, y3);
            g.DrawString("LO", F, Brushes.Silver, r, sftop);
            F.Dispose();
            sftop.Dispose();
        }

        /// <summary>
        /// The bar is inset 10 pixels on each side of the plot and runs from the value's y down to
        /// the bottom edge. A 367 by 281 control gives x 120 and width 200, and value 50 gives y
        /// 140 and height 112.
        /// </summary>
        private Rectangle GetBarRect()
        {
            Rectangle r = new Rectangle();
            r.X = this.l + 10;
            r.Width = w - 20;
            r.Y = this.GetY((ushort)this.PowerValue);
            r.Height = b - r.Y;
            return r;
        }

        /// <summary>
        /// Linear map from value to pixel row with 0 at the bottom edge. Results are not clamped,
        /// so a value above ymax lands above the top edge.
        /// </summary>
        private int GetY(int val)
        {
            return b - (val * h / (ymax - ymin));
        }
 
        /// <summary>
        /// The plot spans 30 to 90 percent of the width and 10 to 90 percent of the height, leaving
        /// the left 30 percent for scale labels and the right 10 percent for marker letters.
        /// </summary>
        private void Bar_Resize(object sender, EventArgs e)
        {
            l = 30 * Width / 100;
            r = 90 * Width / 100;
            t = 10 * Height / 100;
            b = 90 * Height / 100;

            w = r - l;
            h = b - t;
        }

        /// <summary>
        /// Both inputs are cast to ushort, which drops fractions: 70.9 against a threshold of 70.2
        /// compares 70 with 70 and stays green.
        /// </summary>
        public void NewData(double val, double threshold)
        {
            PowerValue = (ushort)val;
            Threshold = (ushort)threshold;
         
            if (this.PowerValue > this.Threshold)
                this.StatusColor = Color.Red;
            else
                this.StatusColor = Color.Green;
         
            Hi = Math.Max(Hi, PowerValue);
            Lo = Math.Min(Lo, PowerValue);
         
            this.Invalidate();
        }
        
        /// <summary>
        /// Restores the starting watermarks; the display updates on the next repaint.
        /// </summary>
        public void ResetWatermarks()
        {
            Hi = 0;
            Lo = 100;
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Bar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.DoubleBuffered = true;
            this.Name = "Bar";
            this.Size = new System.Drawing.Size(367, 281);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Bar_Paint);
            this.Resize += new System.EventHandler(this.Bar_Resize);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
