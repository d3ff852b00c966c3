/*
 * Shows detection statistics from the database as charts inside a user control, and prints the
 * chart on show. The two combo boxes pick a statistic and a period, and their change handlers call
 * UpdateChart, which fills the time chart from DetectionTypeReport in buckets sized to the period,
 * and UpdateChart2, which fills the frequency chart from FrequencyReport. Both charts are created
 * in the Load handler on the same panel, and only one is visible at a time: the fourth statistic
 * shows the frequency chart, the others the time chart. Both update methods store the latest
 * report in the shared data field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

using Evrafen;

namespace WatchHound
{
    public partial class Statistics : UserControl
    {
        Hound WHound;
        Evrafen.Data.Database db;
        Evrafen.ChartTime Chart1;
        Evrafen.ChartXY Chart2;

        /// <summary>
        /// X-axis legend labels for a one-day chart, one label per four hours across the 24 hours.
        /// </summary>
        string[] DayRange = {"00:00","04:00","08:00","12:00","16:00","20:00"};
        string[] WeekRange = { "Sunday", "Monday", "Tuesday", "Wednesday","Thursday", "Friday", "Saturday" };
        /// <summary>
        /// Day-of-month legends for each possible month length; the constructor fills them, and
        /// UpdateChart picks one by DaysInMonth.
        /// </summary>
        string[] MonthRange28 = new string[28];
        string[] MonthRange29 = new string[29];
        string[] MonthRange30 = new string[30];
        string[] MonthRange31 = new string[31];        
        string[] YearRange = { "Jan","Feb","Mar","Apr","May","June","July","Aug", "Sep","Oct","Nov","Dec" };

        /// <summary>
        /// Holds the last report returned by either update method; both UpdateChart and
        /// UpdateChart2 overwrite it.
        /// </summary>
        private DataTable data;

        /// <summary>
        /// The database is stored before InitializeComponent, and Parent is set right after it, so
        /// the control is placed into c as soon as it is built.
        /// </summary>
        public Statistics(Control c, Hound h, Evrafen.Data.Database d)
        {
            db = d;
            InitializeComponent();

            Parent = c;

            WHound = h;

            // Fills the month legends in one pass: for i = 1..31, MonthRange31 gets "1".."31", and
            // the guards stop the shorter arrays at 30, 29 and 28 entries, so index i-1 always
            // stays in range.
            for (int i = 1; i < 32; i++)
            {
                MonthRange31[i - 1] = i.ToString();
                if (i < 31) MonthRange30[i - 1] = i.ToString();
                if (i < 30) MonthRange29[i - 1] = i.ToString();
                if (i < 29) MonthRange28[i - 1] = i.ToString();
            }
        }

        private void PopulateDatabase()
        {

        }

        /// <summary>
        /// Hides the control without removing it: it undocks, shrinks to zero size, and is hidden
        /// and disabled so it takes neither space nor input.
        /// </summary>
        public void Hibernate()
        {
            Dock = DockStyle.None;
            Width = 0;
            Height = 0;
            Visible = false;
            Enabled = false;
        }
        /// <summary>
        /// Reverses Hibernate and reloads both charts from the database, so the figures are current
        /// on return. Chart1 and Chart2 are created in Statistics_Load, so this needs Load to have
        /// run first, or the update calls meet null charts.
        /// </summary>
        public void Restore()
        {
            Dock = DockStyle.Fill;
            Visible = true;
            Enabled = true;
            UpdateChart();
            UpdateChart2();
        }   
        /// <summary>
        /// Builds both charts on ChartPanel. The time chart starts visible with a one-day layout of
        /// 288 five-minute columns, and the frequency chart starts hidden. Each chart gets its
        /// captions and divisions before its first update call, which then loads data for the
        /// period currently selected.
        /// </summary>
        private void Statistics_Load(object sender, EventArgs e)
        {            
            Chart1 = new ChartTime(ChartPanel);
            Chart1.Visible = true;
            Chart1.Enabled = true;
            Chart1.Dock = DockStyle.Fill;
            Chart1.LegendX.Clear();
            Chart1.TopCaption = StatTypeCombo.Text + "  " + DateTime.Today.ToLongDateString();
            Chart1.TopCaption2 = "( 5 Minute Totals )";
            Chart1.LegendX.AddRange(DayRange);
            Chart1.LeftCaption = "Detection Count";
            Chart1.YDivisions = 11;
            // 288 columns is 24 hours × 60 minutes / 5 minutes.
            Chart1.XDivisions = 288;
            UpdateChart();
            Chart1.XStart = DateTime.Today;
            Chart1.XInterval = 5;
            Chart1.YMin = 0;
            Chart1.YMax = 100;

            // The frequency chart shares the same panel and also docks Fill, so it sits exactly
            // over the time chart; visibility decides which one is seen.
            Chart2 = new ChartXY(ChartPanel);
            Chart2.Visible = false;
            Chart2.Enabled = false;
            Chart2.Dock = DockStyle.Fill;
            Chart2.TopCaption = StatTypeCombo.Text + "  " + DateTime.Today.ToLongDateString();
            Chart2.TopCaption2 = "( Frequency in MHz )";
            Chart2.LeftCaption = "Detection Count";
            Chart2.YDivisions = 11;
            Chart2.XDivisions = 13;
            // With 1200 bins and XStart at 800, a row whose frequency is 850 lands in bin 50.
            Chart2.XBins = 1200;
            UpdateChart2();
            Chart2.XStart = 800;
            Chart2.XInterval = 100;
            Chart2.YMin = 0;
            Chart2.YMax = 100;

        }

        /// <summary>
        /// Keeps the top fifth of the control for the selectors and gives the rest to the chart
        /// panel. For example, at height 565 with Top 0, the panel's Top is 2 × 565 / 10 = 113 by
        /// integer division, and its height is 565 − 113 = 452.
        /// </summary>
        private void Statistics_Resize(object sender, EventArgs e)
        {
            ChartPanel.Top = 2 * this.Height / 10;
            ChartPanel.Height = this.Bottom - ChartPanel.Top;
            ChartPanel.Left = 0;
            ChartPanel.Width = this.Width;            
        }

        private void ChartPanel_Resize(object sender, EventArgs e)
        {
            Chart1.Left = 0;
            Chart1.Width = Width;
            Chart1.Top = 0;
            Chart1.Height = Height;
            Chart1.Invalidate();
            Chart2.Left = 0;
            Chart2.Width = Width;
            Chart2.Top = 0;
            Chart2.Height = Height;
            Chart2.Invalidate();
        }

        /// <summary>
        /// A new period changes the data for both charts, so both are reloaded, not just the
        /// visible one.
        /// </summary>
        private void TimePeriodCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateChart();
            UpdateChart2();
        }

        /// <summary>
        /// Index 3 ("Frequencies Detected") switches to the frequency chart, and any other index
        /// shows the time chart. Only the chart that becomes visible is reloaded here.
        /// </summary>
        private void StatTypeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = StatTypeCombo.SelectedIndex;
            if (i == 3)
            {
                Chart2.Visible = true;
                Chart2.Enabled = true;
                Chart1.Visible = false;
                Chart1.Enabled = false;
                UpdateChart2();
            }
            else
            {
                Chart1.Visible = true;
                Chart1.Enabled = true;
                Chart2.Visible = false;
                Chart2.Enabled = false;
                UpdateChart();
            }
        }

        /// <summary>
        /// Fills the frequency chart for the selected period. Each case works out the period's
        /// first day df and an end date, and asks FrequencyReport for that half-open span. Then the
        /// rows are plotted as counts per frequency bin, and the Y range is normalized.
        /// </summary>
        private void UpdateChart2()
        {            
            Chart2.TopCaption2 = "(Frequency in MHz)";
            Chart2.XDivisions = 12;
            Chart2.XStart = 800;
            Chart2.XInterval = 100;

            int days;

            DateTime df;
            // An index outside 0..7, such as -1 when nothing is selected, matches no case, so data
            // keeps whatever report it already held.
            int i = TimePeriodCombo.SelectedIndex;


            switch (i)
            {
                case 0: //Today
                    df = DateTime.Today;
                    Chart2.TopCaption = StatTypeCombo.Text + " " + df.ToLongDateString();                    
                    data = db.FrequencyReport(df, df.AddDays(1));
                    break;
                case 1: //Yesterday
                    df = DateTime.Today.AddDays(-1);
                    Chart2.TopCaption = StatTypeCombo.Text + " " + df.ToLongDateString();                    
                    data = db.FrequencyReport(df, df.AddDays(1));
                    break;
                case 2: //This Week
                    // DayOfWeek is 0 for Sunday, so on a Wednesday (3) this steps back three days
                    // to the week's Sunday.
                    df = DateTime.Today.AddDays(-((int)DateTime.Today.DayOfWeek));
                    Chart2.TopCaption = StatTypeCombo.Text + " the week of " + df.ToLongDateString();                    
                    data = db.FrequencyReport(df, df.AddDays(7));
                    break;
                case 3: //Last Week
                    // Same Sunday start as "This Week", moved seven more days back.
                    df = DateTime.Today.AddDays(-(int)DateTime.Today.DayOfWeek-7);
                    Chart2.TopCaption = StatTypeCombo.Text + " the week of " + df.ToLongDateString();                     
                    data = db.FrequencyReport(df, df.AddDays(7));
                    break;
                case 4: //This Month                    
                    // AddDays(1 − Day) gives the first of the month: on the 17th it adds −16.
                    df = DateTime.Today.AddDays(1- DateTime.Today.Day);
                    Chart2.TopCaption = StatTypeCombo.Text + " for " + df.ToString("MMMM yyyy");
                    days = DateTime.DaysInMonth(df.Year, df.Month);
                    data = db.FrequencyReport(df, df.AddDays(days));
                    break;
                case 5: //last Month
                    df = DateTime.Today.AddDays(1 - DateTime.Today.Day);
                    // Takes the month first, then steps back, so the day-of-month arithmetic never
                    // has to cross a month boundary.
                    df = df.AddMonths(-1);
                    Chart2.TopCaption = StatTypeCombo.Text + " for " + df.ToString("MMMM yyyy");
                    days = DateTime.DaysInMonth(df.Year, df.Month);
                    data = db.FrequencyReport(df, df.AddDays(days));
                    break;
                case 6: //This Year
                    // AddDays(1 − DayOfYear) lands on January 1 of the current year; the span is
                    // 366 days in a leap year and 365 otherwise.
                    df = DateTime.Today.AddDays(1 - DateTime.Today.DayOfYear);
                    Chart2.TopCaption = StatTypeCombo.Text + " for " + df.Year;
                    if (DateTime.IsLeapYear(df.Year))
                        data = db.FrequencyReport(df, df.AddDays(366));                        
                    else
                        data = db.FrequencyReport(df, df.AddDays(365));                        
                    break;
                case 7: //Last Year
                    // January 1 of this year moved back one year; the leap test then uses that
                    // earlier year.
                    df = DateTime.Today.AddDays(1 - DateTime.Today.DayOfYear).AddYears(-1);
                    Chart2.TopCaption = StatTypeCombo.Text + " for " + df.Year;
                    if (DateTime.IsLeapYear(df.Year))
                        data = db.FrequencyReport(df, df.AddDays(366));                    
                    else
                        data = db.FrequencyReport(df, df.AddDays(365));                        
                    break;
            }

            // The chart is only cleared when a report came back, so a null report leaves the
            // earlier points in place before normalizing.
            if (data != null)
            {
                Chart2.ClearData();
                foreach (DataRow d in data.Rows)
                {
                    // Each row is read as x = column 0 and count = column 1; bin 0 is XStart
                    // (800 MHz). Convert.ToInt16 throws OverflowException outside -32768..32767.
                    Chart2.SetData(Convert.ToInt16(d[0]) - Chart2.XStart, Convert.ToInt16(d[1]));                    
                }                
            }
            // Rescales Y to the loaded counts, and Invalidate queues a repaint with the new data.
            Chart2.NormalizeYRange();
            Chart2.Invalidate();
        }

        /// <summary>
        /// Fills the time chart for the selected period. Each case sets the caption, legend, column
        /// count, start time and minutes per column, then asks DetectionTypeReport for buckets of a
        /// matching size. The bucket sizes are 5 minutes for a day, 1 hour for a week, 4 hours for
        /// a month and 1 day for a year.
        /// </summary>
        private void UpdateChart()
        {
            // The legend is cleared first because every case appends its own labels with AddRange;
            // without this, labels from the previous period would pile up.
            Chart1.LegendX.Clear();

            int days;

            DateTime df;
            int i = TimePeriodCombo.SelectedIndex;
            switch (i)
            {
                case 0: //Today
                    df = DateTime.Today;
                    Chart1.TopCaption = StatTypeCombo.Text + " " + df.ToLongDateString();
                    Chart1.TopCaption2 = "( 5 Minute Totals )";
                    Chart1.LegendX.AddRange(DayRange);
                    Chart1.XDivisions = 288;
                    Chart1.XStart = df;
                    Chart1.XInterval = 5;
                    // The third and fourth arguments give the bucket size as a count times a tick
                    // unit, here 5 × one minute. The last argument maps statistic index 0..2
                    // (call, text, registration) to 1..3.
                    data = db.DetectionTypeReport(df, df.AddDays(1), 5, TimeSpan.TicksPerMinute, StatTypeCombo.SelectedIndex + 1);
                    if (data != null)
                    {
                        // d1 is the number of whole 5-minute periods from tick zero to df, found
                        // by converting ticks to seconds and then dividing by 300. The code treats
                        // column 0 as a bucket number on that same scale, so subtracting d1 gives
                        // a 0-based column. For example, d1 + 14 becomes column 14, which covers
                        // 01:10–01:15.
                        long d1 = df.Ticks / TimeSpan.TicksPerSecond / 5 / 60;
                        foreach (DataRow d in data.Rows)
                        {
                            Chart1.SetData(Convert.ToInt32(Convert.ToInt64(d[0]) - d1), Convert.ToInt16(d[1]));
                        }
                    }
                    break;
                case 1: //Yesterday
                    df = DateTime.Today.AddDays(-1);
                    Chart1.TopCaption = StatTypeCombo.Text + " " + df.ToLongDateString();                                      
                    Chart1.TopCaption2 = "( 5 Minute Totals )";
                    Chart1.LegendX.AddRange(DayRange);
                    Chart1.XDivisions = 288;
                    Chart1.XStart = df;
                    Chart1.XInterval = 5;
                    data = db.DetectionTypeReport(df, df.AddDays(1), 5, TimeSpan.TicksPerMinute, StatTypeCombo.SelectedIndex + 1);
                    if (data != null)
                    {
                        long d1 = df.Ticks / TimeSpan.TicksPerSecond / 5 / 60;
                        foreach (DataRow d in data.Rows)
                        {
                            Chart1.SetData(Convert.ToInt32(Convert.ToInt64(d[0]) - d1), Convert.ToInt16(d[1]));
                        }
                    }
                    break;
                case 2: //This Week
                    df = DateTime.Today.AddDays(-((int)DateTime.Today.DayOfWeek));
                    Chart1.TopCaption = StatTypeCombo.Text + " the week of " + df.ToLongDateString();
                    Chart1.TopCaption2 = "( 1 Hour Totals )";
                    Chart1.LegendX.AddRange(WeekRange);
                    // 168 columns is 7 days × 24 hours.
                    Chart1.XDivisions = 168;
                    Chart1.XStart = df;
                    Chart1.XInterval = 60;
                    data = db.DetectionTypeReport(df, df.AddDays(7), 60, TimeSpan.TicksPerMinute, StatTypeCombo.SelectedIndex + 1);
                    if (data != null)
                    {
                        // Same offset as the daily case but in whole hours since tick zero, which
                        // matches the 60 × one-minute buckets requested above.
                        long d1 = df.Ticks / TimeSpan.TicksPerSecond / 60 / 60;
                        foreach (DataRow d in data.Rows)
                        {
                            Chart1.SetData(Convert.ToInt32(Convert.ToInt64(d[0]) - d1), Convert.ToInt16(d[1]));
                        }
                    }
                    break;
                case 3: //Last Week
                    df = DateTime.Today.AddDays(-(int)DateTime.Today.DayOfWeek-7);
                    Chart1.TopCaption = StatTypeCombo.Text + " the week of " + df.ToLongDateString();
                    Chart1.TopCaption2 = "( 1 Hour Totals )";
                    Chart1.LegendX.AddRange(WeekRange);
                    Chart1.XDivisions = 168;
                    Chart1.XStart = df;
                    Chart1.XInterval = 60;
                    data = db.DetectionTypeReport(df, df.AddDays(7), 60, TimeSpan.TicksPerMinute, StatTypeCombo.SelectedIndex + 1);
                    if (data != null)
                    {
                        long d1 = df.Ticks / TimeSpan.TicksPerSecond / 60 / 60;
                        foreach (DataRow d in data.Rows)
                        {
                            Chart1.SetData(Convert.ToInt32(Convert.ToInt64(d[0]) - d1), Convert.ToInt16(d[1]));
                        }
                    }
                    break;
                case 4: //This Month                    
                    df = DateTime.Today.AddDays(1 - DateTime.Today.Day);
                    Chart1.TopCaption = StatTypeCombo.Text + " for " + df.ToString("MMMM yyyy");
                    Chart1.TopCaption2 = "( 4 Hour Totals )";
                    days = DateTime.DaysInMonth(df.Year, df.Month);
                    // Chooses the day-number legend whose length equals this month's day count;
                    // 28, 29, 30 and 31 cover every value DaysInMonth can return.
                    switch(days)
                    {
                        case 28:
                            Chart1.LegendX.AddRange(MonthRange28);
                            break;
                        case 29:
                            Chart1.LegendX.AddRange(MonthRange29);
                            break;
                        case 30:
                            Chart1.LegendX.AddRange(MonthRange30);
                            break;
                        case 31:
                            Chart1.LegendX.AddRange(MonthRange31);
                            break;
                    }                    
                    // Six 4-hour columns per day, so a 30-day month gives 180 columns.
                    Chart1.XDivisions = 6 * days;
                    Chart1.XStart = df;
                    Chart1.XInterval = 240;
                    // The bucket here is 4 × one hour, and d1 below divides by 3600 seconds and
                    // then by 4 to get the same 4-hour units.
                    data = db.DetectionTypeReport(df, df.AddDays(days), 4,TimeSpan.TicksPerMinute * 60, StatTypeCombo.SelectedIndex + 1);
                    if (data != null)
                    {
                        long d1 = df.Ticks / TimeSpan.TicksPerSecond / 3600 / 4;
                        foreach (DataRow d in data.Rows)
                        {
                            Chart1.SetData(Convert.ToInt32(Convert.ToInt64(d[0]) - d1), Convert.ToInt16(d[1]));
                        }
                    }
                    break;
                case 5: //last Month
                    df = DateTime.Today.AddDays(1 - DateTime.Today.Day);
                    df = df.AddMonths(-1);
                    Chart1.TopCaption = StatTypeCombo.Text + " for " + df.ToString("MMMM yyyy");
                    Chart1.TopCaption2 = "( 4 Hour Totals )";
                    days = DateTime.DaysInMonth(df.Year, df.Month);
                    switch (days)
                    {
                        case 28:
                            Chart1.LegendX.AddRange(MonthRange28);
                            break;
                        case 29:
                            Chart1.LegendX.AddRange(MonthRange29);
                            break;
                        case 30:
                            Chart1.LegendX.AddRange(MonthRange30);
                            break;
                        case 31:
                            Chart1.LegendX.AddRange(MonthRange31);
                            break;
                    }
                    Chart1.XDivisions = 6 * days;
                    Chart1.XStart = df;
                    Chart1.XInterval = 240;
                    data = db.DetectionTypeReport(df, df.AddDays(days), 4, TimeSpan.TicksPerMinute * 60, StatTypeCombo.SelectedIndex + 1);
                    if (data != null)
                    {
                        long d1 = df.Ticks / TimeSpan.TicksPerSecond / 3600 / 4;
                        foreach (DataRow d in data.Rows)
                        {
                            Chart1.SetData(Convert.ToInt32(Convert.ToInt64(d[0]) - d1), Convert.ToInt16(d[1]));
                        }
                    }
                    break;
                case 6: //This Year
                    df = DateTime.Today.AddDays(1-DateTime.Today.DayOfYear);
                    Chart1.TopCaption = StatTypeCombo.Text + " for " + df.Year;
                    Chart1.TopCaption2 = "( Daily Totals )";
                    Chart1.LegendX.AddRange(YearRange);
                    // Daily columns: a leap year gives 366, other years 365.
                    if (DateTime.IsLeapYear(df.Year))
                        Chart1.XDivisions = 366;
                    else
                        Chart1.XDivisions = 365;

                    Chart1.XStart = df;
                    Chart1.XInterval = 60 * 24;
                    // The end date reuses the day count just written to XDivisions, so the query
                    // spans exactly the plotted days.
                    data = db.DetectionTypeReport(df, df.AddDays(Chart1.XDivisions), 1, TimeSpan.TicksPerMinute * 60 * 24, StatTypeCombo.SelectedIndex + 1);
                    if (data != null)
                    {
                        // Whole days since tick zero, matching the 1 × one-day bucket size
                        // requested above.
                        long d1 = df.Ticks / TimeSpan.TicksPerSecond / 3600 / 24;
                        foreach (DataRow d in data.Rows)
                        {
                            Chart1.SetData(Convert.ToInt32(Convert.ToInt64(d[0]) - d1), Convert.ToInt16(d[1]));
                        }
                    }
                    break;
                case 7: //Last Year
                    df = DateTime.Today.AddDays(1 - DateTime.Today.DayOfYear).AddYears(-1);
                    Chart1.TopCaption = StatTypeCombo.Text + " for " + df.Year;
                    Chart1.TopCaption2 = "( Daily Totals )";
                    Chart1.LegendX.AddRange(YearRange);
                    if (DateTime.IsLeapYear(df.Year))
                        Chart1.XDivisions = 366;
                    else
                        Chart1.XDivisions = 365;

                    Chart1.XStart = df;
                    Chart1.XInterval = 60 * 24;
                    data = db.DetectionTypeReport(df, df.AddDays(Chart1.XDivisions), 1, TimeSpan.TicksPerMinute * 60 * 24, StatTypeCombo.SelectedIndex + 1);
                    if (data != null)
                    {
                        long d1 = df.Ticks / TimeSpan.TicksPerSecond / 3600 / 24;
                        foreach (DataRow d in data.Rows)
                        {
                            Chart1.SetData(Convert.ToInt32(Convert.ToInt64(d[0]) - d1), Convert.ToInt16(d[1]));
                        }
                    }
                    break;
            }
            // Normalization and repaint run even when no case matched or the report was null.
            Chart1.NormalizeYRange();
            Chart1.Invalidate();
        }
        /// <summary>
        /// Fills every column of the time chart with a random value from −50 to 49, since Next(100)
        /// returns 0..99.
        /// </summary>
        private void SetData()
        {
            Random r = new Random();
            for (int i = 0; i < Chart1.XDivisions; i++)
            {
                Chart1.SetData(i, r.Next(100) - 50);                
            }
        }

        /// <summary>
        /// Shows a maximized print preview for one page drawn by Doc_PrintPage1. ShowDialog blocks
        /// until the preview closes, so both the dialog and the document can be disposed right
        /// after it.
        /// </summary>
        private void ReportButton_Click(object sender, EventArgs e)
        {
            PrintDocument pd = new PrintDocument();

            pd.PrintPage += new PrintPageEventHandler(Doc_PrintPage1);
            PrintPreviewDialog ppd = new PrintPreviewDialog();
            ppd.WindowState = FormWindowState.Maximized;
            ppd.ShowIcon = false;
            ppd.Name = "WatchHound Report Print Preview";
            ppd.Document = pd;
            ppd.ShowDialog();
            ppd.Dispose();
            pd.Dispose();
                        
        }

        /// <summary>
        /// Lays out one page in bands of page height: a title in the top 10%, the visible chart
        /// from 25% to 65%, and a footer starting at 90%. The sizes are integer fractions of
        /// PageBounds (hundredths of an inch). On an 850 × 1100 page, the chart sits at y = 275
        /// with height 440, and the footer sits at y = 990 with height 110.
        /// </summary>
        private void Doc_PrintPage1(object sender, PrintPageEventArgs e)
        {
            string s = "";
            Rectangle pageArea = e.MarginBounds;
            float y = pageArea.Top;             
             
            // The title band spans the full page width and the top tenth of its height.
            RectangleF rect = new RectangleF(0,0,e.PageBounds.Width,10*e.PageBounds.Height/100);
            
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;

            Font f = new Font("Arial", 30);

            // Toolbox.MaxFont returns a font between 12 and 30 points, sized against a fixed run
            // of X characters over the title band. The same font is then used for both the title
            // and the footer.
            f = Toolbox.MaxFont(12, 30, new Size(e.PageBounds.Width, 10 * e.PageBounds.Height / 100),"XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX", f);
            float lh = f.GetHeight(e.Graphics);

            e.Graphics.DrawString("WatchHound Statistical Report", f, Brushes.Black, rect, format);
            y += lh;

            e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            // The chart band is reused from the title rectangle with only Y and Height changed, so
            // it keeps the full page width.
            rect.Y = e.PageBounds.Height / 4;
            rect.Height = 4 * e.PageBounds.Height / 10;

            // Indexes below 3 (including −1) print the time chart, and index 3 prints the
            // frequency chart, matching which chart StatTypeCombo makes visible. Each image is
            // disposed as soon as it has been drawn.
            if (StatTypeCombo.SelectedIndex < 3)
                using (Image chart = Chart1.GetImage()) e.Graphics.DrawImage(chart, rect);
            else
                using (Image chart = Chart2.GetImage()) e.Graphics.DrawImage(chart, rect);
                     
            // The footer starts at 90% of the page height.
            y = 9 * e.PageBounds.Height / 10;


            rect.Y = y;
            rect.Height = 10 * e.PageBounds.Height / 100;

            s = "Provided by: Northwind Instruments, Inc. WatchHound";
            e.Graphics.DrawString(s, f, Brushes.Black, rect, format);                          
            f.Dispose();
            format.Dispose();
        }

        private void Doc_PrintPage2(object sender, PrintPageEventArgs e)
        {
        }

        private void StatTypeLabel_Click(object sender, EventArgs e)
        {

        }

        private void TimePeriodLabel_Click(object sender, EventArgs e)
        {

        }        

    }
}
