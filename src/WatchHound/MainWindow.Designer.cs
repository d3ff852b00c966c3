namespace WatchHound
{
    partial class MainWindow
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.ViewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.RealTimeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.StatisticsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MessagesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ProcessMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OptionsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.SoundMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RegisterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ContentPanel = new System.Windows.Forms.Panel();
            this.RealTimePanel = new System.Windows.Forms.Panel();
            this.MessageList = new System.Windows.Forms.ListBox();
            this.StatusTimer = new System.Windows.Forms.Timer(this.components);
            this.CheckTimer = new System.Windows.Forms.Timer(this.components);
            this.MainMenu.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainMenu
            // 
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ViewMenu,
            this.OptionsMenu});
            this.MainMenu.Location = new System.Drawing.Point(0, 0);
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Size = new System.Drawing.Size(1000, 24);
            this.MainMenu.TabIndex = 0;
            // 
            // ViewMenu
            // 
            this.ViewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.RealTimeMenuItem,
            this.StatisticsMenuItem,
            this.MessagesMenuItem,
            this.ProcessMenuItem});
            this.ViewMenu.Name = "ViewMenu";
            this.ViewMenu.Text = "&View";
            // 
            // RealTimeMenuItem
            // 
            this.RealTimeMenuItem.Name = "RealTimeMenuItem";
            this.RealTimeMenuItem.Text = "&Real Time";
            this.RealTimeMenuItem.Click += new System.EventHandler(this.RealTimeMenuItem_Click);
            // 
            // StatisticsMenuItem
            // 
            this.StatisticsMenuItem.Name = "StatisticsMenuItem";
            this.StatisticsMenuItem.Text = "&Statistics";
            this.StatisticsMenuItem.Click += new System.EventHandler(this.StatisticsMenuItem_Click);
            // 
            // MessagesMenuItem
            // 
            this.MessagesMenuItem.Name = "MessagesMenuItem";
            this.MessagesMenuItem.Text = "&Messages";
            this.MessagesMenuItem.Click += new System.EventHandler(this.MessagesMenuItem_Click);
            // 
            // ProcessMenuItem
            // 
            this.ProcessMenuItem.Name = "ProcessMenuItem";
            this.ProcessMenuItem.Text = "&Data Conversion";
            this.ProcessMenuItem.Click += new System.EventHandler(this.ProcessMenuItem_Click);
            // 
            // OptionsMenu
            // 
            this.OptionsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SoundMenuItem,
            this.RegisterMenuItem});
            this.OptionsMenu.Name = "OptionsMenu";
            this.OptionsMenu.Text = "&Options";
            // 
            // SoundMenuItem
            // 
            this.SoundMenuItem.CheckOnClick = true;
            this.SoundMenuItem.Name = "SoundMenuItem";
            this.SoundMenuItem.Text = "S&ound";
            this.SoundMenuItem.CheckedChanged += new System.EventHandler(this.SoundMenuItem_CheckedChanged);
            // 
            // RegisterMenuItem
            // 
            this.RegisterMenuItem.Name = "RegisterMenuItem";
            this.RegisterMenuItem.Text = "&Register...";
            this.RegisterMenuItem.Click += new System.EventHandler(this.RegisterMenuItem_Click);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.RealTimePanel);
            this.ContentPanel.Controls.Add(this.MessageList);
            this.ContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentPanel.Location = new System.Drawing.Point(0, 24);
            this.ContentPanel.Name = "ContentPanel";
            this.ContentPanel.Size = new System.Drawing.Size(1000, 676);
            this.ContentPanel.TabIndex = 1;
            // 
            // RealTimePanel
            // 
            this.RealTimePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RealTimePanel.Name = "RealTimePanel";
            this.RealTimePanel.TabIndex = 0;
            // 
            // MessageList
            // 
            this.MessageList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MessageList.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.MessageList.Name = "MessageList";
            this.MessageList.TabIndex = 1;
            this.MessageList.Visible = false;
            // 
            // StatusTimer
            // 
            this.StatusTimer.Enabled = true;
            this.StatusTimer.Interval = 500;
            this.StatusTimer.Tick += new System.EventHandler(this.StatusTimer_Tick);
            // 
            // CheckTimer
            // 
            this.CheckTimer.Interval = 30000;
            this.CheckTimer.Tick += new System.EventHandler(this.CheckTimer_Tick);
            // 
            // MainWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.ContentPanel);
            this.Controls.Add(this.MainMenu);
            this.MainMenuStrip = this.MainMenu;
            this.Name = "MainWindow";
            this.Text = "WatchHound";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWindow_FormClosing);
            this.Shown += new System.EventHandler(this.MainWindow_Shown);
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.ContentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip MainMenu;
        private System.Windows.Forms.ToolStripMenuItem ViewMenu;
        private System.Windows.Forms.ToolStripMenuItem RealTimeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem StatisticsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MessagesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ProcessMenuItem;
        private System.Windows.Forms.ToolStripMenuItem OptionsMenu;
        private System.Windows.Forms.ToolStripMenuItem SoundMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RegisterMenuItem;
        private System.Windows.Forms.Panel ContentPanel;
        private System.Windows.Forms.Panel RealTimePanel;
        private System.Windows.Forms.ListBox MessageList;
        private System.Windows.Forms.Timer StatusTimer;
        private System.Windows.Forms.Timer CheckTimer;
    }
}
