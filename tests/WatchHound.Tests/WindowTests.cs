/*
 * Drives the WinForms windows end to end against StandIn devices at loopback addresses. Sensors
 * are saved through SensorListEditor's OK button, and the saved list is what Settings,
 * SensorCommand and MainWindow then read, so each test saves its sensors before building those
 * objects. Readings, messages and connections appear over time, so assertions poll with
 * StandIn.Wait rather than checking at once.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Evrafen;
using Evrafen.Data;
using Evrafen.Security;
using Xunit;

namespace WatchHound.Tests
{
    public class WindowTests
    {
        /// <summary>
        /// Searches the whole control tree and takes the first match; an unknown name throws
        /// IndexOutOfRangeException, and a control of another type throws InvalidCastException.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        [Fact]
        public void ReadingsAndDetectionsOfAConnectedSensorReachItsLightTheDatabaseAndTheMessages()
        {
            // GetTempFileName creates an empty file; MainWindow is given that path, and Database
            // opens it again later to check what was written.
            string file = Path.GetTempFileName();
            using (StandIn device = new StandIn("127.0.0.3", "3.3", "TS0003", "1900:1"))
            {
                Form editor = new SensorListEditor();
                editor.Show();
                Find<DataGridView>(editor, "SensorGrid").Rows.Add("127.0.0.3", "AA:03", "TS0003", "Hall", "Door 3");
                Find<Button>(editor, "OkButton").PerformClick();

                MainWindow window = new MainWindow(file);
                window.Show();
                SensorLight light = Find<SensorLight>(window, "SensorLight");
                ListBox messages = Find<ListBox>(window, "MessageList");
                // Regs is a private instance field, so it is read through reflection; the wait
                // expects it to reach exactly 1.
                FieldInfo regs = typeof(SensorLight).GetField("Regs", BindingFlags.NonPublic | BindingFlags.Instance);
                Assert.True(StandIn.Wait(() => (int)regs.GetValue(light) == 1, 15));
                Assert.True(StandIn.Wait(() => messages.Items.Count >= 2, 5));
                // Yellow until the light's data timer has seen a reading.
                Assert.NotEqual(Color.Yellow, light.BackColor);
                // Closing the window is expected to end the device's connection, which the StandIn
                // log then shows as "Disconnected".
                window.Close();
                Assert.True(StandIn.Wait(() => device.Log().Contains("Disconnected"), 5));

                Assert.Contains(messages.Items.Cast<string>(), m => m.EndsWith("Firmware Version = 3.3"));
                Database db = new Database(file);
                // The report covers today up to tomorrow; its first cell should be the 1900 given
                // to the StandIn in "1900:1".
                Assert.Equal("1900", db.FrequencyReport(DateTime.Today, DateTime.Today.AddDays(1)).Rows[0][0].ToString());
                Assert.NotEmpty(db.Readings(DateTime.Today, DateTime.Today.AddDays(1)).Rows);
            }
            File.Delete(file);
        }

        [Fact]
        public void EditorSavesOnlyRowsWithAnIPAddressForSensorCommandToLoad()
        {
            SensorListEditor editor = new SensorListEditor();
            editor.Show();
            DataGridView grid = Find<DataGridView>(editor, "SensorGrid");
            grid.Rows.Add("127.0.0.8", "AA:08", "TS0008", "First", "One");
            // The row with an empty address is dropped, so the count is 2 and the third row,
            // Second, moves to index 1.
            grid.Rows.Add("", "AA:09", "TS0009", "Skipped", "No address");
            grid.Rows.Add("127.0.0.10", "AA:10", "TS0010", "Second", "Two");
            Find<Button>(editor, "OkButton").PerformClick();

            Assert.Equal(2, Settings.SensorCount);
            SensorCommand sensors = new SensorCommand();
            Assert.Equal(2, sensors.GetCount());
            Assert.Equal("First", sensors.GetName(0));
            Assert.Equal("Second", sensors.GetName(1));
            Assert.Equal("Two", sensors.GetDesc(1));
            Assert.Equal("AA:10", sensors.GetAddress(1));
        }

        /// <summary>
        /// Saves one sensor at the given address, with its other columns fixed.
        /// </summary>
        private static void RegisterOne(string ip)
        {
            Form editor = new SensorListEditor();
            editor.Show();
            Find<DataGridView>(editor, "SensorGrid").Rows.Add(ip, "AA:04", "TS0004", "Gate", "Gate 4");
            Find<Button>(editor, "OkButton").PerformClick();
        }

        [Fact]
        public void SensorCheckReconnectsASensorThatFellSilent()
        {
            RegisterOne("127.0.0.4");
            int readings = 0;
            SensorCommand sensors;
            // This StandIn is disposed at the end of the block, so the device goes silent while
            // the same SensorCommand keeps running.
            using (new StandIn("127.0.0.4", "3.4", "TS0004", "1900:1"))
            {
                sensors = new SensorCommand();
                sensors.OnMeasureData += (s, md) => readings++;
                Assert.True(StandIn.Wait(() => readings > 0, 5));
            }
            using (StandIn device = new StandIn("127.0.0.4", "3.4", "TS0004", "1900:1"))
            {
                // The readings from before the device went away still count once.
                sensors.SensorCheck();
                // The first check leaves the connection alone, so the new device's log has no
                // "Connected" yet.
                Assert.DoesNotContain("Connected", device.Log());
                sensors.SensorCheck();
                // The counter is cleared so that only readings arriving after the second check can
                // satisfy the wait.
                readings = 0;
                Assert.True(StandIn.Wait(() => readings > 0, 5));
                // Shutdown runs before the second StandIn is disposed.
                sensors.Shutdown();
            }
        }

        [Fact]
        public void RegisterJoinsItsThreeBoxes()
        {
            Register register = new Register();
            Find<TextBox>(register, "tbCode1").Text = "ABCD";
            Find<TextBox>(register, "tbCode2").Text = "EFGH";
            Find<TextBox>(register, "tbCode3").Text = "IJKL";
            // GetCode joins the three boxes in order, with hyphens between them.
            Assert.Equal("ABCD-EFGH-IJKL", register.GetCode());
            Assert.NotNull(register.Icon);
        }
    }
}
