namespace WatchHound
{
    partial class SensorLight
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.BarPanel = new SensorLight.DoubleBufferPanel();
            this.DataTimer = new System.Windows.Forms.Timer(this.components);
            this.WatchdogTimer = new System.Windows.Forms.Timer(this.components);
            this.TemporalPanel = new System.Windows.Forms.Panel();
            this.ResetTriggerCountButton = new System.Windows.Forms.Button();
            this.ResetWatermarkButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // BarPanel
            // 
            this.BarPanel.BackColor = System.Drawing.Color.Black;
            this.BarPanel.Location = new System.Drawing.Point(635, 133);
            this.BarPanel.Name = "BarPanel";
            this.BarPanel.Size = new System.Drawing.Size(188, 351);
            this.BarPanel.TabIndex = 1;
            this.BarPanel.DoubleClick += new System.EventHandler(this.SensorLight_Click);
            this.BarPanel.Resize += new System.EventHandler(this.BarPanel_Resize);
            // 
            // DataTimer
            // 
            this.DataTimer.Enabled = true;
            this.DataTimer.Interval = 200;
            this.DataTimer.Tick += new System.EventHandler(this.DataTimer_Tick);
            // 
            // WatchdogTimer
            // 
            this.WatchdogTimer.Enabled = true;
            this.WatchdogTimer.Interval = 5000;
            this.WatchdogTimer.Tick += new System.EventHandler(this.WatchdogTimer_Tick);
            // 
            // TemporalPanel
            // 
            this.TemporalPanel.BackColor = System.Drawing.Color.Black;
            this.TemporalPanel.Location = new System.Drawing.Point(3, 133);
            this.TemporalPanel.Name = "TemporalPanel";
            this.TemporalPanel.Size = new System.Drawing.Size(626, 351);
            this.TemporalPanel.TabIndex = 6;
            this.TemporalPanel.Resize += new System.EventHandler(this.TemporalPanel_Resize);
            // 
            // ResetTriggerCountButton
            // 
            this.ResetTriggerCountButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ResetTriggerCountButton.Location = new System.Drawing.Point(593, 35);
            this.ResetTriggerCountButton.Name = "ResetTriggerCountButton";
            this.ResetTriggerCountButton.Size = new System.Drawing.Size(220, 43);
            this.ResetTriggerCountButton.TabIndex = 7;
            this.ResetTriggerCountButton.Text = "RESET COUNTS";
            this.ResetTriggerCountButton.UseVisualStyleBackColor = true;
            this.ResetTriggerCountButton.Click += new System.EventHandler(this.ResetTriggerCountButton_Click);
            // 
            // ResetWatermarkButton
            // 
            this.ResetWatermarkButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ResetWatermarkButton.Location = new System.Drawing.Point(593, 84);
            this.ResetWatermarkButton.Name = "ResetWatermarkButton";
            this.ResetWatermarkButton.Size = new System.Drawing.Size(220, 43);
            this.ResetWatermarkButton.TabIndex = 8;
            this.ResetWatermarkButton.Text = "RESET WATERMARKS";
            this.ResetWatermarkButton.UseVisualStyleBackColor = true;
            this.ResetWatermarkButton.Click += new System.EventHandler(this.ResetWatermarkButton_Click);
            // 
            // SensorLight
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Yellow;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.ResetWatermarkButton);
            this.Controls.Add(this.ResetTriggerCountButton);
            this.Controls.Add(this.TemporalPanel);
            this.Controls.Add(this.BarPanel);
            this.DoubleBuffered = true;
            this.Name = "SensorLight";
            this.Size = new System.Drawing.Size(826, 487);
            this.Load += new System.EventHandler(this.SensorLight_Load);
            this.DoubleClick += new System.EventHandler(this.SensorLight_Click);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SensorLight_Paint);
            this.Click += new System.EventHandler(this.SensorLight_Resize);
            this.Resize += new System.EventHandler(this.SensorLight_Resize);
            this.ResumeLayout(false);

        }

        #endregion

        private DoubleBufferPanel BarPanel;
        private System.Windows.Forms.Timer DataTimer;
        private System.Windows.Forms.Timer WatchdogTimer;
        private System.Windows.Forms.Panel TemporalPanel;
        private System.Windows.Forms.Button ResetTriggerCountButton;
        private System.Windows.Forms.Button ResetWatermarkButton;
    }
}
