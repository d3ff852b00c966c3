/*
 * Collects export settings from the user (date range, output path, field checkboxes, delimiter and
 * header choice) and copies them into PostProcessJob, saves them with SaveToRegistry, points the
 * job at the database passed to the constructor and starts it. A 250 ms timer then polls the job
 * to move the progress bar until it reports completion. Hibernate and Restore hide or fill the
 * parent, and Resize places each group box as a percentage of the control's current size.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Evrafen.Misc;

namespace WatchHound
{
    public partial class PostProcess : UserControl
    {
        private string[] DayRange = { "00:00", "04:00", "08:00", "12:00", "16:00", "20:00" };
        private string[] WeekRange = { "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday" };
        private string[] MonthRange28 = new string[28];
        private string[] MonthRange29 = new string[29];
        private string[] MonthRange30 = new string[30];
        private string[] MonthRange31 = new string[31];
        private string[] YearRange = { "Jan", "Feb", "Mar", "Apr", "May", "June", "July", "Aug", "Sep", "Oct", "Nov", "Dec" };

        Hound WHound;
        private string FileName = "";

        private Evrafen.Data.Database db;
        private DataTable data;

        /// <summary>
        /// The database reference is kept here and is only handed to the job when a dump starts.
        /// Parent is assigned after InitializeComponent, so the child controls already exist when
        /// the control joins its container.
        /// </summary>
        public PostProcess(System.Windows.Forms.Control c, Hound h, Evrafen.Data.Database d)
        {
            db = d;

            InitializeComponent();

            this.Parent = c;
            WHound = h;

            //Populate the date ranges
            for (int i = 1; i < 32; i++)
            {
                // Each array gets "1" up to its own length; for example i = 29 is written to
                // MonthRange31, MonthRange30 and MonthRange29 (index 28) but not to MonthRange28.
                MonthRange31[i - 1] = i.ToString();
                if (i < 31) MonthRange30[i - 1] = i.ToString();
                if (i < 30) MonthRange29[i - 1] = i.ToString();
                if (i < 29) MonthRange28[i - 1] = i.ToString();
            }
        }
        private void PopulateDatabase()
        {
        }
        //--- Hibernate -----------------------------------------------------
        public void Hibernate()
        {
            //Switch the display to the new control
            this.Dock = DockStyle.None;
            // Zero size together with no docking keeps the hidden control from taking space in the
            // parent while another view is shown.
            this.Width = 0;
            this.Height = 0;
            this.Visible = false;
            this.Enabled = false;
        }

        //--- Restore -------------------------------------------------------
        public void Restore()
        {
            // Fill docking restores the size taken away by Hibernate, so no explicit width or
            // height is needed.
            this.Dock = DockStyle.Fill;
            this.Visible = true;
            this.Enabled = true;
        }


        //--- PostProcess_Load ----------------------------------------------
        private void PostProcess_Load(object sender, EventArgs e)
        {

        }

        //--- PostProcess_Resize --------------------------------------------
        private void PostProcess_Resize(object sender, EventArgs e)
        {
            // Positions use integer percentages that truncate; at Height 642 the title is 64 high,
            // and the date group starts at 70 and is 173 high. From top to bottom the bands cover
            // 0–10, 11–38, 39–54, 55–80, 81–86 and 88–95 percent.
            Title.Left = 0;
            Title.Top = 0;
            Title.Width = this.Width;
            Title.Height = (10 * this.Height) / 100;

            gbDateRange.Left = 10;
            gbDateRange.Top = (11 * this.Height) / 100;
            gbDateRange.Width = this.Width - 20;
            gbDateRange.Height = (27 * this.Height) / 100;

            gbOutput.Left = 10;
            gbOutput.Top = (39 * this.Height) / 100;
            gbOutput.Width = this.Width - 20;
            gbOutput.Height = (15 * this.Height) / 100;

            gbFields.Left = 10;
            gbFields.Top = (55 * this.Height) / 100;
            gbFields.Width = ((50 * this.Width) / 100) - 20;
            gbFields.Height = (25 * this.Height) / 100;

            // Fields and delimiters split the width in half; at Width 983 the delimiters start at
            // 491 + 10 = 501, and each group is 471 wide.
            gbDelimiters.Left = ((50 * this.Width) / 100) + 10;
            gbDelimiters.Top = (55 * this.Height) / 100;
            gbDelimiters.Width = ((50 * this.Width) / 100) - 20;
            gbDelimiters.Height = (25 * this.Height) / 100;

            Progress.Left = (10 * this.Width) / 100;
            Progress.Top = (81 * this.Height) / 100;
            Progress.Width = (80 * this.Width) / 100;
            Progress.Height = (5 * this.Height) / 100;

            DumpButton.Left = (40 * this.Width) / 100;
            DumpButton.Top = (88 * this.Height) / 100;
            DumpButton.Width = (20 * this.Width) / 100;
            DumpButton.Height = (7 * this.Height) / 100;
        }


        //--- btnBrowse_Click -------------------------------------------
        //Opens up a Dialog Box that Allows the User
        //To Navigate the Computers File System To Choose the Output File.
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                OutFile.Text = saveFileDialog.FileName;
            }
        }

        //--- DumpButton_Click ------------------------------------------
        private void DumpButton_Click(object sender, EventArgs e)
        {
            // Only the output path is checked, and an empty path returns before any job setting
            // changes.
            if (OutFile.Text.Length == 0)
            {
                MessageBox.Show("Input and Output files must be chosen.");
                return;
            }
            // All settings are assigned before SaveToRegistry, so the stored values match this
            // run's selections.
            PostProcessJob.StartTime = dtpStart.Value;
            PostProcessJob.StopTime = dtpStop.Value;

            PostProcessJob.OutputFileName = OutFile.Text;

            if (cbHeader.Checked == true)
            {
                PostProcessJob.HeaderNeeded = true;
            }
            else PostProcessJob.HeaderNeeded = false;

            // Codes are tab 1, comma 2, space 3 and semicolon 4. Comma is checked in the designer,
            // so 0 only occurs if no radio button is checked.
            if (rbTab.Checked==true) PostProcessJob.DelimiterType = 1;
            else if(rbComma.Checked==true) PostProcessJob.DelimiterType = 2;
            else if(rbSpace.Checked==true) PostProcessJob.DelimiterType = 3;
            else if(rbSemicolon.Checked==true) PostProcessJob.DelimiterType = 4;
            else PostProcessJob.DelimiterType = 0;

            PostProcessJob.SK_Date = cbDate.Checked;
            PostProcessJob.SK_Time = cbTime.Checked;
            PostProcessJob.SK_Frequency = cbFrequency.Checked;
            PostProcessJob.SK_Mac = cbMac.Checked;
            PostProcessJob.SK_Reading = cbReading.Checked;
            PostProcessJob.SK_Threshold = cbThreshold.Checked;

            PostProcessJob.SaveToRegistry();

            PostProcessJob.Data = db;
            PostProcessJob.Start();

            // Polling begins only after Start has been called.
            PostProcessTimer.Enabled = true;
        }

        private void PostProcessTimer_Tick(object sender, EventArgs e)
        {
            // The timer is disabled before the modal message box so that further ticks cannot show
            // the message again.
            if (PostProcessJob.Complete())
            {
                PostProcessTimer.Enabled = false;
                Progress.Value = 100;
                MessageBox.Show("CONVERSION HAS COMPLETED.");
            }
            else
            {
                // The bar keeps its default 0–100 range, so the job's percentage is used directly
                // and is only written when it changes.
                if (Progress.Value != PostProcessJob.GetPercentComplete())
                    Progress.Value = PostProcessJob.GetPercentComplete();
            }
        }


    }
}
