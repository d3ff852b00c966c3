/*
 * A user control shows one sensor's status. It takes readings through NewData and detection events
 * through NewDetect, paints the counters and the last frequency as text, and hands the readings to
 * Temporal and Bar controls hosted in two panels. A 200 ms data timer paints the background red or
 * green by comparing the latest reading with the threshold. A 5 s watchdog turns it yellow if no
 * reading arrived during its interval. Mode picks one of two layouts applied on resize, and a
 * double-click toggles SizeState and raises Return.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using Microsoft.Win32;

namespace WatchHound
{
    public partial class SensorLight : UserControl 
    {
        /// <summary>
        /// These values choose which layout SensorLight_Resize applies.
        /// </summary>
        private const int MODE_NORMAL = 0;
        private const int MODE_SHOWCASE = 1;
        private Evrafen.Controls.Temporal temporal;
        private Evrafen.Controls.Bar bar;
        /// <summary>
        /// NewData sets this and DataTimer_Tick clears it, so the colour test runs once per reading
        /// rather than on every tick.
        /// </summary>
        private bool DataRcvd = false;
        public class ReturnEventArgs : EventArgs {
            private short id;
            private short state;
            private int x;
            private int y;

            public ReturnEventArgs(short id, short state, int x, int y) {
                this.id = id;
                this.state = state;
                this.x = x;
                this.y = y;
            }
            public short ID {
                get { return id; }
            }
            public short State {
                get { return state; }
            }
            public int X {
                get { return x; }
            }
            public int Y {
                get { return y; }
            }
        }

        public delegate void ReturnEventHandler(object sender, ReturnEventArgs e);
        /// <summary>
        /// It stays -1 until the constructor stores the caller's id, which is then reported in
        /// every Return event.
        /// </summary>
        private short Id = -1;
        private string SensorName = "";
        private string SensorDesc = "";
        /// <summary>
        /// These defaults apply until the first NewData; DataTimer_Tick compares the two values.
        /// </summary>
        private ushort _Threshold = 50;
        private ushort _PowerValue = 20;
        private Font sl_font = new Font(FontFamily.GenericMonospace, 12, GraphicsUnit.Point);
        private Color StatusColor = Color.Green;
        private ReturnEventHandler _ReturnEvent;
        /// <summary>
        /// It alternates between 0 and 1 on each double-click and is reported as State in Return.
        /// </summary>
        private short SizeState = 0;
        private int Mode = MODE_NORMAL;
        /// <summary>
        /// This flag is separate from DataRcvd: the PowerValue setter sets it and each watchdog
        /// tick clears it, so it tracks whether a reading arrived within one 5 s window.
        /// </summary>
        private bool DataReceived = false;
        /// <summary>
        /// NewDetect increments the three counters and the reset button zeroes them; Frequency
        /// holds the last detection's value.
        /// </summary>
        private int Frequency = 0, Calls = 0, Texts = 0, Regs = 0;

        public SensorLight(Control c, short id, string name, string desc)
        {
            InitializeComponent();
            // Setting Parent adds the control to c's Controls.
            this.Parent = c;
            Id = id;
            SetName(name);
            SetDesc(desc);
        }
        public ushort Threshold {
            get { return _Threshold; }
            set { _Threshold = value; }
        }
        public ushort PowerValue {
            get { return _PowerValue; }
            set {
                // Any write counts as a sign of life for the watchdog, even one that repeats the
                // previous value.
                DataReceived = true;
                _PowerValue = value;
            }
        }

        /// <summary>
        /// temporal and bar exist only after Load. NewData and the panel resize handlers use them,
        /// so they must not run earlier.
        /// </summary>
        private void SensorLight_Load(object sender, EventArgs e)
        {
            temporal = new Evrafen.Controls.Temporal(TemporalPanel);
            temporal.Visible = true;
            temporal.Enabled = true;
            temporal.Left = 0;
            temporal.Top = 0;
            temporal.Width = TemporalPanel.Width;
            temporal.Height = TemporalPanel.Height;
            temporal.XDivisions = 300;

            bar = new Evrafen.Controls.Bar(BarPanel);
            bar.Visible = true;
            bar.Enabled = true;
            bar.Left = 0;
            bar.Top = 0;
            bar.Width = BarPanel.Width;
            bar.Height = BarPanel.Height;

            Invalidate();

        }

        private void SensorLight_Resize(object sender, EventArgs e)
        {
            // A Mode outside the two constants changes no layout but still repaints.
            switch (Mode) {
                case MODE_NORMAL: ResizeNormal(); break;
                case MODE_SHOWCASE: ResizeShowcase(); break;
            }
            Invalidate();

        }
        private void ResizeNormal()
        {
            // The fitting box is one tenth of the control's width and height, matching the text
            // rows drawn in SensorLight_Paint.
            sl_font = Evrafen.Toolbox.MaxFont(8, 72, new Size(this.Width / 10, this.Height / 10), "X", sl_font);
            TemporalPanel.Visible = false;
            TemporalPanel.Enabled = false;
            // The normal layout hides the temporal panel and gives the right half to the bar. At
            // width 826, the bar starts at x 413 and is 413 pixels wide.
            BarPanel.Left = 50 * this.Width / 100;
            BarPanel.Top = 0;
            BarPanel.Width = 50 * this.Width / 100;
            BarPanel.Height = this.Height;
            Invalidate();
        }
        private void ResizeShowcase()
        {
            sl_font = Evrafen.Toolbox.MaxFont(8, 72, new Size(this.Width / 10, this.Height / 10), "X", sl_font);
            TemporalPanel.Visible = true;
            TemporalPanel.Enabled = true;
            TemporalPanel.Left = 0;
            // The showcase layout splits the lower half 70/30 between the temporal panel and the
            // bar. At 826x487, the temporal panel is 578x243 at y 243, and the bar starts at x 578
            // and is 247 pixels wide, since integer division drops fractions.
            TemporalPanel.Top = 50 * this.Height / 100;
            TemporalPanel.Width = 70 * this.Width / 100;
            TemporalPanel.Height = 50 * this.Height / 100;
            BarPanel.Left = TemporalPanel.Right;
            BarPanel.Top = 50 * this.Height / 100;
            BarPanel.Width = 30 * this.Width / 100;
            BarPanel.Height = 50 * this.Height / 100;
            ResetTriggerCountButton.Left = 80 * this.Width / 100;
            ResetTriggerCountButton.Width = 15 * this.Width / 100;
            // With tops at 25% and 37% and heights of 11%, the two buttons are separated by a 1%
            // gap.
            ResetTriggerCountButton.Top = 25 * this.Height / 100;
            ResetTriggerCountButton.Height = 11 * this.Height / 100;
            ResetWatermarkButton.Left = 80 * this.Width / 100;
            ResetWatermarkButton.Width = 15 * this.Width / 100;
            ResetWatermarkButton.Top = 37 * this.Height / 100;
            ResetWatermarkButton.Height = 11 * this.Height / 100;
            Invalidate();
        }

        private void DataTimer_Tick(object sender, EventArgs e)
        {
            // With no new reading since the last tick, nothing changes, so the watchdog's yellow
            // remains until data arrives.
            if (DataRcvd) {
                // The test is strictly greater than. With a threshold of 50, a reading of 51 turns
                // the background red and a reading of 50 keeps it green.
                if (PowerValue > Threshold) {
                    StatusColor = Color.Red;
                    if (Evrafen.Settings.Sound) {
                        // Console.Beep is synchronous, so each red tick with sound on holds the UI
                        // thread for 100 ms.
                        Console.Beep(3000, 100);
                    }
                } else {
                    StatusColor = Color.Green;
                }
                this.BackColor = StatusColor;
                BarPanel.Invalidate();
                DataRcvd = false;
            }
        }
        public void SetName(string name)
        {
            SensorName = name;
        }
        public void SetDesc(string desc)
        {
            SensorDesc = desc;
        }
        public event ReturnEventHandler Return {
            add { _ReturnEvent += value; }
            remove { _ReturnEvent -= value; }
        }
        protected virtual void OnReturn(ReturnEventArgs e)
        {
            _ReturnEvent(this, e);
        }

        private void SensorLight_Click(object sender, EventArgs e)
        {
            if (SizeState == 0) {
                SizeState = 1;
            } else {
                SizeState = 0;
            }
            OnReturn(new ReturnEventArgs(Id, SizeState, 0, 0));   
        }

        /// <summary>
        /// Showcase and Normal only set the mode; the new layout appears at the next Resize,
        /// because neither method calls SensorLight_Resize.
        /// </summary>
        public void Showcase() 
        {
            Mode = MODE_SHOWCASE;
        }
        public void Normal()
        {
            Mode = MODE_NORMAL;
        }

        private void WatchdogTimer_Tick(object sender, EventArgs e)
        {
            // The background turns yellow when PowerValue was not written during the last
            // interval.
            if (!DataReceived) {
                StatusColor = Color.Yellow;
                this.BackColor = StatusColor;
            }
            // The flag is cleared on every tick, so each 5 s window needs its own reading to avoid
            // yellow.
            DataReceived = false;
        }

        /// <summary>
        /// The ushort casts feed only the colour test. temporal and bar receive the uncast
        /// values.
        /// </summary>
        public void NewData(MeasureData md)
        {
            PowerValue = (ushort)md.reading;
            Threshold = (ushort)md.threshold;
            DataRcvd = true;
            temporal.PushData(md.reading, md.threshold);
            bar.NewData(md.reading, md.threshold);
        }
        public void NewDetect(DetectData dd)
        {
            // Any other type counts nothing but still updates Frequency.
            switch (dd.type) {
                case 1: Calls++; break;
                case 2: Texts++; break;
                case 3: Regs++; break;
            }
            // NewDetect calls no Invalidate, so the new counts appear at the next repaint.
            Frequency = dd.frequency;
        }

        private void SensorLight_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            RectangleF D = new RectangleF();
            D.X = 0;
            // Text is drawn in rows one tenth of the height tall. At height 487, the rows start at
            // y 0, 48, 97, 146 and 194. Name and description fill rows 0 and 1 and are clipped to
            // the left half. The counters occupy rows 2 to 4, with their values at 30% of the
            // width.
            D.Width = this.Width / 2;
            D.Y = 0;
            D.Height = this.Height / 10;
            g.DrawString(SensorName, sl_font, Brushes.Black, D); 
            D.Y = this.Height / 10;
            g.DrawString(SensorDesc, sl_font, Brushes.Black, D);
            Point P = new Point();
            P.Y = 2 * this.Height / 10;
            P.X = 0;
            g.DrawString("Calls = " , sl_font, Brushes.Black, P);
            P.X = 30 * this.Width / 100;
            g.DrawString(Calls.ToString(), sl_font, Brushes.Black, P);
            P.Y = 3 * this.Height / 10;
            P.X = 0;
            g.DrawString("Texts = ", sl_font, Brushes.Black, P);
            P.X = 30 * this.Width / 100;
            g.DrawString(Texts.ToString(), sl_font, Brushes.Black, P);
            P.Y = 4 * this.Height / 10;
            P.X = 0;
            g.DrawString("Regs = ", sl_font, Brushes.Black, P);
            P.X = 30 * this.Width / 100;
            g.DrawString(Regs.ToString(), sl_font, Brushes.Black, P);
            P.Y = 0;
            // The right-hand text starts at 50% for its heading and at 60% for the frequency, in
            // rows 0 and 1.
            P.X = 50 * this.Width / 100;
            g.DrawString("Last Detection", sl_font, Brushes.Black, P);
            P.Y = this.Height / 10;
            P.X = 60 * this.Width / 100;
            g.DrawString(Frequency.ToString() + " MHz", sl_font, Brushes.Black, P);
        }

        private void TemporalPanel_Resize(object sender, EventArgs e)
        {
            // This keeps the Temporal control filling its panel after the panel is moved or
            // resized by either layout.
            temporal.Left = 0;
            temporal.Top = 0;
            temporal.Width = TemporalPanel.Width;
            temporal.Height = TemporalPanel.Height;
        }

        private void BarPanel_Resize(object sender, EventArgs e)
        {
            bar.Left = 0;
            bar.Top = 0;
            bar.Width = BarPanel.Width;
            bar.Height = BarPanel.Height;
        }

        private void ResetWatermarkButton_Click(object sender, EventArgs e)
        {
            // Only the bar's watermarks reset; the detection counters are left unchanged.
            bar.ResetWatermarks();
        }

        private void ResetTriggerCountButton_Click(object sender, EventArgs e)
        {
            Calls = 0;
            Texts = 0;
            Regs = 0;
            // The control repaints so the zeroed counts appear at once.
            Invalidate();
        }

        /// <summary>
        /// This panel hosts the bar and draws through an off-screen buffer, which reduces flicker
        /// on its frequent repaints.
        /// </summary>
        public class DoubleBufferPanel : Panel {
            public DoubleBufferPanel() {
                this.SetStyle(
                 ControlStyles.UserPaint |
                 ControlStyles.AllPaintingInWmPaint |
                 ControlStyles.DoubleBuffer,
                 true);
                this.UpdateStyles();
            }
        }
    }
}
