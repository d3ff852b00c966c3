/*
 * Builds one light per sensor in the real-time panel and hooks the sensor events only once the
 * window is shown. Measurements and detections are passed to the UI thread, given to the matching
 * light and logged to the database. The menu items switch views through ShowView. One timer drains
 * status messages into the message list, and another runs the periodic sensor check until the
 * window closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evrafen;
using Evrafen.Data;
using Evrafen.Registry;
using Evrafen.Security;

namespace WatchHound
{
    /// <summary>
    /// The main window: one SensorLight per sensor, the Statistics, Messages and Data Conversion
    /// views, and the readings and detections logged to the Database.
    /// </summary>
    public partial class MainWindow : Form
    {
        private Database db;
        private SensorCommand Sensors;
        private List<SensorLight> Lights = new List<SensorLight>();
        private SensorLight Showcased = null;
        private Statistics StatisticsView;
        private PostProcess ProcessView;

        public MainWindow(string databaseFile)
        {
            InitializeComponent();
            db = new Database(databaseFile);
            Sensors = new SensorCommand();
            // A light's index matches the sensor's id, which NewMeasureData and NewDetectData use
            // to find it in Lights.
            for (short i = 0; i < Sensors.GetCount(); i++)
            {
                SensorLight light = new SensorLight(RealTimePanel, i, Sensors.GetName(i), Sensors.GetDesc(i));
                // The Return event drives the switch between the normal and the showcase layout.
                light.Return += new SensorLight.ReturnEventHandler(Light_Return);
                Lights.Add(light);
            }
            StatisticsView = new Statistics(ContentPanel, null, db);
            ProcessView = new PostProcess(ContentPanel, null, db);
            // When Sound is on, this raises CheckedChanged, which writes the same value back to
            // Settings.
            SoundMenuItem.Checked = Settings.Sound;
        }

        /// <summary>
        /// By now every light has loaded, so sensor data and layout may reach them. The sensor
        /// check starts here too: it would tick during the first start's dialogs, before Sensors
        /// is set.
        /// </summary>
        private void MainWindow_Shown(object sender, EventArgs e)
        {
            Sensors.OnMeasureData += new MeasureDataHandler(Sensors_OnMeasureData);
            Sensors.OnDetectData += new DetectDataHandler(Sensors_OnDetectData);
            RealTimePanel.Resize += new EventHandler(RealTimePanel_Resize);
            // The view is chosen first, then the lights are laid out in the visible panel.
            ShowView(State.STATE_REALTIME);
            LayoutLights();
            CheckTimer.Enabled = true;
        }

        // Sensor events arrive on the connection's thread and are handed to the UI thread.
        private void Sensors_OnMeasureData(object sender, MeasureData md)
        {
            // BeginInvoke queues the call without waiting, so the connection's thread is not held
            // by UI work.
            BeginInvoke(new MeasureDataHandler(NewMeasureData), sender, md);
        }

        private void Sensors_OnDetectData(object sender, DetectData dd)
        {
            BeginInvoke(new DetectDataHandler(NewDetectData), sender, dd);
        }

        private void NewMeasureData(object sender, MeasureData md)
        {
            // md.id must be a valid index into Lights, or this throws.
            Lights[md.id].NewData(md);
            db.Add(md);
        }

        private void NewDetectData(object sender, DetectData dd)
        {
            Lights[dd.id].NewDetect(dd);
            db.Add(dd);
        }

        private void ShowView(int view)
        {
            // The previous view is kept in State.Last before the new one is recorded.
            State.Last = State.Current;
            State.Current = view;
            // Both views hibernate first, and only the chosen one is restored, so at most one
            // stays active.
            StatisticsView.Hibernate();
            ProcessView.Hibernate();
            RealTimePanel.Visible = view == State.STATE_REALTIME;
            MessageList.Visible = view == State.STATE_MESSAGE;
            if (view == State.STATE_STATISTICS)
                StatisticsView.Restore();
            if (view == State.STATE_PROCESS)
                ProcessView.Restore();
        }

        /// <summary>
        /// Normal: the lights share the view in rows. Showcase: the chosen light fills it alone.
        /// </summary>
        private void LayoutLights()
        {
            int width = RealTimePanel.ClientSize.Width;
            int height = RealTimePanel.ClientSize.Height;
            for (int i = 0; i < Lights.Count; i++)
            {
                Lights[i].Visible = Showcased == null || Lights[i] == Showcased;
                if (Showcased == null)
                    Lights[i].SetBounds(2, i * height / Lights.Count + 2, width - 4, height / Lights.Count - 4);
            }
            if (Showcased != null)
                Showcased.SetBounds(0, 0, width, height);
        }

        private void RealTimePanel_Resize(object sender, EventArgs e)
        {
            LayoutLights();
        }

        private void Light_Return(object sender, SensorLight.ReturnEventArgs e)
        {
            // State 1 showcases the sender; any other value returns it to normal.
            if (e.State == 1)
            {
                Showcased = Lights[e.ID];
                Showcased.Showcase();
            }
            else
            {
                Lights[e.ID].Normal();
                Showcased = null;
            }
            LayoutLights();
        }

        private void StatusTimer_Tick(object sender, EventArgs e)
        {
            string s;
            // Each tick empties every pending status message, so messages queued between ticks are
            // not lost.
            while (Status.GetStatus(out s))
                MessageList.Items.Add(s);
        }

        private void CheckTimer_Tick(object sender, EventArgs e)
        {
            Sensors.SensorCheck();
        }

        private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer stops before Shutdown, so no sensor check starts during or after it.
            CheckTimer.Enabled = false;
            Sensors.Shutdown();
        }

        private void RealTimeMenuItem_Click(object sender, EventArgs e)
        {
            ShowView(State.STATE_REALTIME);
        }

        private void StatisticsMenuItem_Click(object sender, EventArgs e)
        {
            ShowView(State.STATE_STATISTICS);
        }

        private void MessagesMenuItem_Click(object sender, EventArgs e)
        {
            ShowView(State.STATE_MESSAGE);
        }

        private void ProcessMenuItem_Click(object sender, EventArgs e)
        {
            ShowView(State.STATE_PROCESS);
        }

        private void SoundMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            Settings.Sound = SoundMenuItem.Checked;
        }

        private void RegisterMenuItem_Click(object sender, EventArgs e)
        {
            Register register = new Register();
            register.ShowDialog(this);
            // The code is saved after the dialog closes, whichever way it was closed.
            Save.Write("RegistrationCode", register.GetCode());
        }
    }
}
