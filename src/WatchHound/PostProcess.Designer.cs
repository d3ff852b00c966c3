namespace WatchHound
{
    partial class PostProcess
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer PostProcessTimer;
        private System.Windows.Forms.Button DumpButton;
        private System.Windows.Forms.DateTimePicker dtpStart;
        private System.Windows.Forms.GroupBox gbDateRange;
        private System.Windows.Forms.DateTimePicker dtpStop;
        private System.Windows.Forms.GroupBox gbOutput;
        private System.Windows.Forms.TextBox OutFile;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox gbFields;
        private System.Windows.Forms.CheckBox cbDate;
        private System.Windows.Forms.CheckBox cbTime;
        private System.Windows.Forms.CheckBox cbFrequency;
        private System.Windows.Forms.CheckBox cbMac;
        private System.Windows.Forms.CheckBox cbReading;
        private System.Windows.Forms.GroupBox gbDelimiters;
        private System.Windows.Forms.CheckBox cbHeader;
        private System.Windows.Forms.CheckBox cbThreshold;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ProgressBar Progress;
        private System.Windows.Forms.RadioButton rbSemicolon;
        private System.Windows.Forms.RadioButton rbSpace;
        private System.Windows.Forms.RadioButton rbComma;
        private System.Windows.Forms.RadioButton rbTab;
        private System.Windows.Forms.Label Title;
        private System.Windows.Forms.Label lThru;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.PostProcessTimer = new System.Windows.Forms.Timer(this.components);
            this.DumpButton = new System.Windows.Forms.Button();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.gbDateRange = new System.Windows.Forms.GroupBox();
            this.lThru = new System.Windows.Forms.Label();
            this.dtpStop = new System.Windows.Forms.DateTimePicker();
            this.gbOutput = new System.Windows.Forms.GroupBox();
            this.OutFile = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.gbFields = new System.Windows.Forms.GroupBox();
            this.cbThreshold = new System.Windows.Forms.CheckBox();
            this.cbDate = new System.Windows.Forms.CheckBox();
            this.cbTime = new System.Windows.Forms.CheckBox();
            this.cbFrequency = new System.Windows.Forms.CheckBox();
            this.cbMac = new System.Windows.Forms.CheckBox();
            this.cbReading = new System.Windows.Forms.CheckBox();
            this.gbDelimiters = new System.Windows.Forms.GroupBox();
            this.rbSemicolon = new System.Windows.Forms.RadioButton();
            this.rbSpace = new System.Windows.Forms.RadioButton();
            this.rbComma = new System.Windows.Forms.RadioButton();
            this.rbTab = new System.Windows.Forms.RadioButton();
            this.cbHeader = new System.Windows.Forms.CheckBox();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.Progress = new System.Windows.Forms.ProgressBar();
            this.Title = new System.Windows.Forms.Label();
            this.gbDateRange.SuspendLayout();
            this.gbOutput.SuspendLayout();
            this.gbFields.SuspendLayout();
            this.gbDelimiters.SuspendLayout();
            this.SuspendLayout();
            // 
            // PostProcessTimer
            // 
            this.PostProcessTimer.Interval = 250;
            this.PostProcessTimer.Tick += new System.EventHandler(this.PostProcessTimer_Tick);
            // 
            // DumpButton
            // 
            this.DumpButton.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DumpButton.Location = new System.Drawing.Point(391, 563);
            this.DumpButton.Name = "DumpButton";
            this.DumpButton.Size = new System.Drawing.Size(246, 63);
            this.DumpButton.TabIndex = 6;
            this.DumpButton.Text = "Dump Data";
            this.DumpButton.UseVisualStyleBackColor = true;
            this.DumpButton.Click += new System.EventHandler(this.DumpButton_Click);
            // 
            // dtpStart
            // 
            this.dtpStart.CalendarFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpStart.CustomFormat = "MM/dd/yyyy hh:mm tt";
            this.dtpStart.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStart.Location = new System.Drawing.Point(81, 48);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.ShowUpDown = true;
            this.dtpStart.Size = new System.Drawing.Size(220, 29);
            this.dtpStart.TabIndex = 7;
            // 
            // gbDateRange
            // 
            this.gbDateRange.Controls.Add(this.lThru);
            this.gbDateRange.Controls.Add(this.dtpStop);
            this.gbDateRange.Controls.Add(this.dtpStart);
            this.gbDateRange.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbDateRange.Location = new System.Drawing.Point(29, 31);
            this.gbDateRange.Name = "gbDateRange";
            this.gbDateRange.Size = new System.Drawing.Size(930, 144);
            this.gbDateRange.TabIndex = 8;
            this.gbDateRange.TabStop = false;
            this.gbDateRange.Text = "DATE RANGE";
            // 
            // lThru
            // 
            this.lThru.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lThru.Location = new System.Drawing.Point(314, 53);
            this.lThru.Name = "lThru";
            this.lThru.Size = new System.Drawing.Size(85, 23);
            this.lThru.TabIndex = 9;
            this.lThru.Text = "thru";
            this.lThru.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dtpStop
            // 
            this.dtpStop.CustomFormat = "MM/dd/yyyy hh:mm tt";
            this.dtpStop.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpStop.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStop.Location = new System.Drawing.Point(405, 48);
            this.dtpStop.Name = "dtpStop";
            this.dtpStop.RightToLeftLayout = true;
            this.dtpStop.ShowUpDown = true;
            this.dtpStop.Size = new System.Drawing.Size(220, 29);
            this.dtpStop.TabIndex = 8;
            // 
            // gbOutput
            // 
            this.gbOutput.Controls.Add(this.OutFile);
            this.gbOutput.Controls.Add(this.btnBrowse);
            this.gbOutput.Controls.Add(this.label3);
            this.gbOutput.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbOutput.Location = new System.Drawing.Point(29, 181);
            this.gbOutput.Name = "gbOutput";
            this.gbOutput.Size = new System.Drawing.Size(930, 144);
            this.gbOutput.TabIndex = 9;
            this.gbOutput.TabStop = false;
            this.gbOutput.Text = "OUTPUT";
            // 
            // OutFile
            // 
            this.OutFile.Location = new System.Drawing.Point(207, 36);
            this.OutFile.Name = "OutFile";
            this.OutFile.Size = new System.Drawing.Size(556, 33);
            this.OutFile.TabIndex = 6;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(802, 35);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(90, 35);
            this.btnBrowse.TabIndex = 5;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(77, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(113, 23);
            this.label3.TabIndex = 4;
            this.label3.Text = "Dump File: ";
            // 
            // gbFields
            // 
            this.gbFields.Controls.Add(this.cbThreshold);
            this.gbFields.Controls.Add(this.cbDate);
            this.gbFields.Controls.Add(this.cbTime);
            this.gbFields.Controls.Add(this.cbFrequency);
            this.gbFields.Controls.Add(this.cbMac);
            this.gbFields.Controls.Add(this.cbReading);
            this.gbFields.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbFields.Location = new System.Drawing.Point(29, 331);
            this.gbFields.Name = "gbFields";
            this.gbFields.Size = new System.Drawing.Size(480, 144);
            this.gbFields.TabIndex = 10;
            this.gbFields.TabStop = false;
            this.gbFields.Text = "FIELDS";
            // 
            // cbThreshold
            // 
            this.cbThreshold.AutoSize = true;
            this.cbThreshold.Location = new System.Drawing.Point(298, 76);
            this.cbThreshold.Name = "cbThreshold";
            this.cbThreshold.Size = new System.Drawing.Size(119, 29);
            this.cbThreshold.TabIndex = 6;
            this.cbThreshold.Text = "Threshold";
            this.cbThreshold.UseVisualStyleBackColor = true;
            // 
            // cbDate
            // 
            this.cbDate.AutoSize = true;
            this.cbDate.Location = new System.Drawing.Point(31, 41);
            this.cbDate.Name = "cbDate";
            this.cbDate.Size = new System.Drawing.Size(72, 29);
            this.cbDate.TabIndex = 5;
            this.cbDate.Text = "Date";
            this.cbDate.UseVisualStyleBackColor = true;
            // 
            // cbTime
            // 
            this.cbTime.AutoSize = true;
            this.cbTime.Location = new System.Drawing.Point(31, 76);
            this.cbTime.Name = "cbTime";
            this.cbTime.Size = new System.Drawing.Size(74, 29);
            this.cbTime.TabIndex = 4;
            this.cbTime.Text = "Time";
            this.cbTime.UseVisualStyleBackColor = true;
            // 
            // cbFrequency
            // 
            this.cbFrequency.AutoSize = true;
            this.cbFrequency.Location = new System.Drawing.Point(142, 76);
            this.cbFrequency.Name = "cbFrequency";
            this.cbFrequency.Size = new System.Drawing.Size(124, 29);
            this.cbFrequency.TabIndex = 3;
            this.cbFrequency.Text = "Frequency";
            this.cbFrequency.UseVisualStyleBackColor = true;
            // 
            // cbMac
            // 
            this.cbMac.AutoSize = true;
            this.cbMac.Location = new System.Drawing.Point(142, 41);
            this.cbMac.Name = "cbMac";
            this.cbMac.Size = new System.Drawing.Size(150, 29);
            this.cbMac.TabIndex = 2;
            this.cbMac.Text = "MAC Address";
            this.cbMac.UseVisualStyleBackColor = true;
            // 
            // cbReading
            // 
            this.cbReading.AutoSize = true;
            this.cbReading.Location = new System.Drawing.Point(298, 41);
            this.cbReading.Name = "cbReading";
            this.cbReading.Size = new System.Drawing.Size(104, 29);
            this.cbReading.TabIndex = 1;
            this.cbReading.Text = "Reading";
            this.cbReading.UseVisualStyleBackColor = true;
            // 
            // gbDelimiters
            // 
            this.gbDelimiters.Controls.Add(this.rbSemicolon);
            this.gbDelimiters.Controls.Add(this.rbSpace);
            this.gbDelimiters.Controls.Add(this.rbComma);
            this.gbDelimiters.Controls.Add(this.rbTab);
            this.gbDelimiters.Controls.Add(this.cbHeader);
            this.gbDelimiters.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbDelimiters.Location = new System.Drawing.Point(532, 331);
            this.gbDelimiters.Name = "gbDelimiters";
            this.gbDelimiters.Size = new System.Drawing.Size(427, 144);
            this.gbDelimiters.TabIndex = 11;
            this.gbDelimiters.TabStop = false;
            this.gbDelimiters.Text = "DELIMITERS";
            // 
            // rbSemicolon
            // 
            this.rbSemicolon.AutoSize = true;
            this.rbSemicolon.Location = new System.Drawing.Point(170, 75);
            this.rbSemicolon.Name = "rbSemicolon";
            this.rbSemicolon.Size = new System.Drawing.Size(123, 29);
            this.rbSemicolon.TabIndex = 7;
            this.rbSemicolon.Text = "Semicolon";
            this.rbSemicolon.UseVisualStyleBackColor = true;
            // 
            // rbSpace
            // 
            this.rbSpace.AutoSize = true;
            this.rbSpace.Location = new System.Drawing.Point(170, 41);
            this.rbSpace.Name = "rbSpace";
            this.rbSpace.Size = new System.Drawing.Size(82, 29);
            this.rbSpace.TabIndex = 6;
            this.rbSpace.Text = "Space";
            this.rbSpace.UseVisualStyleBackColor = true;
            // 
            // rbComma
            // 
            this.rbComma.AutoSize = true;
            this.rbComma.Checked = true;
            this.rbComma.Location = new System.Drawing.Point(23, 40);
            this.rbComma.Name = "rbComma";
            this.rbComma.Size = new System.Drawing.Size(98, 29);
            this.rbComma.TabIndex = 5;
            this.rbComma.TabStop = true;
            this.rbComma.Text = "Comma";
            this.rbComma.UseVisualStyleBackColor = true;
            // 
            // rbTab
            // 
            this.rbTab.AutoSize = true;
            this.rbTab.Location = new System.Drawing.Point(23, 75);
            this.rbTab.Name = "rbTab";
            this.rbTab.Size = new System.Drawing.Size(63, 29);
            this.rbTab.TabIndex = 4;
            this.rbTab.Text = "Tab";
            this.rbTab.UseVisualStyleBackColor = true;
            // 
            // cbHeader
            // 
            this.cbHeader.AutoSize = true;
            this.cbHeader.Location = new System.Drawing.Point(83, 109);
            this.cbHeader.Name = "cbHeader";
            this.cbHeader.Size = new System.Drawing.Size(167, 29);
            this.cbHeader.TabIndex = 3;
            this.cbHeader.Text = "Include Header";
            this.cbHeader.UseVisualStyleBackColor = true;
            // 
            // Progress
            // 
            this.Progress.ForeColor = System.Drawing.Color.Orange;
            this.Progress.Location = new System.Drawing.Point(29, 507);
            this.Progress.Name = "Progress";
            this.Progress.Size = new System.Drawing.Size(930, 33);
            this.Progress.TabIndex = 12;
            // 
            // Title
            // 
            this.Title.Font = new System.Drawing.Font("Segoe UI", 14.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Title.Location = new System.Drawing.Point(276, 0);
            this.Title.Name = "Title";
            this.Title.Size = new System.Drawing.Size(477, 28);
            this.Title.TabIndex = 13;
            this.Title.Text = "DATA CONVERSION INTO AN ASCII READABLE FILE";
            this.Title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PostProcess
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.Controls.Add(this.Title);
            this.Controls.Add(this.Progress);
            this.Controls.Add(this.gbDelimiters);
            this.Controls.Add(this.gbFields);
            this.Controls.Add(this.gbOutput);
            this.Controls.Add(this.gbDateRange);
            this.Controls.Add(this.DumpButton);
            this.Name = "PostProcess";
            this.Size = new System.Drawing.Size(983, 642);
            this.Load += new System.EventHandler(this.PostProcess_Load);
            this.Resize += new System.EventHandler(this.PostProcess_Resize);
            this.gbDateRange.ResumeLayout(false);
            this.gbOutput.ResumeLayout(false);
            this.gbOutput.PerformLayout();
            this.gbFields.ResumeLayout(false);
            this.gbFields.PerformLayout();
            this.gbDelimiters.ResumeLayout(false);
            this.gbDelimiters.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
