/*
 * Tests Database reports, the Statistics view and the PostProcessJob export against one SQLite
 * file per test. Rows are written straight into the detections and readings tables with
 * Mono.Data.Sqlite, so their timestamps, stored as DateTime ticks, can be chosen. The code under
 * test then reads them back.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Evrafen;
using Evrafen.Data;
using Evrafen.Misc;
using Mono.Data.Sqlite;
using Xunit;

namespace WatchHound.Tests
{
    public class DataTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own temporary file,
        /// deleted in Dispose.
        /// </summary>
        private readonly string file = Path.GetTempFileName();
        private readonly Database db;

        public DataTests()
        {
            db = new Database(file);
        }

        public void Dispose()
        {
            File.Delete(file);
        }

        /// <summary>
        /// Rows at chosen times, which Database.Add (stamped with now) cannot give.
        /// </summary>
        private void Insert(string sql, params object[] rows)
        {
            // Uses its own connection beside the one held by db; each row runs as a separate
            // command.
            using (SqliteConnection c = new SqliteConnection("Data Source=" + file))
            {
                c.Open();
                foreach (object[] row in rows)
                    using (SqliteCommand command = new SqliteCommand(sql, c))
                    {
                        // Parameters are named @0, @1 and so on, in the order of the row's values.
                        for (int i = 0; i < row.Length; i++)
                            command.Parameters.AddWithValue("@" + i, row[i]);
                        command.ExecuteNonQuery();
                    }
            }
        }

        private void Detections(params object[] rows)
        {
            // Each row gives ticks, a type and a frequency; the address and last column are fixed.
            Insert("INSERT INTO detections VALUES (@0, 'AA', @1, @2, 50)", rows);
        }

        private static object[] Row(params object[] values)
        {
            return values;
        }

        [Fact]
        public void ReportsCountDetectionsInTheRangeByFrequencyAndByTypeAndBucket()
        {
            DateTime day = new DateTime(2026, 3, 2);
            // Four rows fall inside the day, at 10:05, 10:09 and 10:11 with type 1 and at 10:06
            // with type 2. One row is a tick before the day and one is at the next midnight; both
            // are outside, so neither the stop instant nor any time before the start is counted.
            Detections(
                Row(day.AddMinutes(605).Ticks, 1, 1900),
                Row(day.AddMinutes(609).Ticks, 1, 1900),
                Row(day.AddMinutes(611).Ticks, 1, 850),
                Row(day.AddMinutes(606).Ticks, 2, 850),
                Row(day.AddTicks(-1).Ticks, 1, 1900),
                Row(day.AddDays(1).Ticks, 1, 1900));

            DataTable frequencies = db.FrequencyReport(day, day.AddDays(1));
            // Both 850 rows are counted, 10:11 and the type 2 row at 10:06, as are both 1900 rows,
            // giving 2 each in ascending frequency.
            Assert.Equal(new[] { "850:2", "1900:2" }, frequencies.Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1]));

            // 605 minutes is a multiple of 5, so 10:05 starts a bucket that also holds 10:09,
            // while 10:11 falls in the next.
            long bucket = day.AddMinutes(605).Ticks / (5 * TimeSpan.TicksPerMinute);
            // Asks for 5-minute buckets of type 1 only; if the type 2 row at 10:06 were included,
            // the first bucket would count 3.
            DataTable calls = db.DetectionTypeReport(day, day.AddDays(1), 5, TimeSpan.TicksPerMinute, 1);
            Assert.Equal(new[] { bucket + ":2", bucket + 1 + ":1" }, calls.Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1]));
        }

        [Fact]
        public void StatisticsPutsTodaysAndThisWeeksDetectionsInTheirSlots()
        {
            DateTime today = DateTime.Today;
            // Adds 1 - DayOfWeek days: on a Wednesday (3), that is today minus 2.
            DateTime monday = today.AddDays(1 - (int)today.DayOfWeek);
            Detections(Row(today.AddMinutes(605).Ticks, 1, 1900), Row(monday.AddHours(6).Ticks, 1, 850));

            Form form = new Form();
            Statistics statistics = new Statistics(form, null, db);
            form.Show();
            // Never succeeds; it only runs UI messages for 1 s so the shown form can settle before
            // Restore.
            StandIn.Wait(() => false, 1);
            statistics.Restore();
            ChartTime chart = (ChartTime)typeof(Statistics).GetField("Chart1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(statistics);
            // 288 slots are one day in 5-minute steps; 10:05 is 605 / 5 = slot 121.
            Assert.Equal(288, chart.XDivisions);
            Assert.Equal(1, chart.XData[121]);

            ((ComboBox)statistics.Controls.Find("TimePeriodCombo", true)[0]).SelectedIndex = 2;
            // Index 2 gives a week of hourly slots, 7 times 24.
            Assert.Equal(168, chart.XDivisions);
            // The slots start on Sunday (DayOfWeek 0), so Monday 06:00 is 24 times 1 plus 6 = 30.
            Assert.Equal(1, chart.XData[30]);
            Assert.Equal(1, chart.XData[24 * (int)today.DayOfWeek + 10]);

            ChartXY histogram = (ChartXY)typeof(Statistics).GetField("Chart2", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(statistics);
            // The histogram has one slot per MHz, counted from 800, and now holds both detections
            // of the week.
            Assert.Equal(1, histogram.XData[1900 - 800]);
            Assert.Equal(1, histogram.XData[850 - 800]);
            form.Close();
        }

        [Fact]
        public void DumpWritesTheCheckedFieldsOfTheRangeWithDelimiterAndHeader()
        {
            DateTime start = new DateTime(2026, 3, 2, 10, 0, 0);
            // The rows fall 1 s before the start, 200 ms after it, 1 s after it, and exactly at
            // the stop; only the middle two are exported.
            Insert("INSERT INTO readings VALUES (@0, @1, @2, @3, @4)",
                Row(start.AddSeconds(-1).Ticks, "AA", 1900, 80.0, 50.0),
                Row(start.AddMilliseconds(200).Ticks, "AA", 1900, 80.0, 50.0),
                Row(start.AddSeconds(1).Ticks, "BB", 850, 12.0, 50.0),
                Row(start.AddMinutes(1).Ticks, "AA", 1900, 80.0, 50.0));
            string output = Path.GetTempFileName();

            // PostProcessJob is configured through static members, so these values stay set after
            // this test.
            PostProcessJob.StartTime = start;
            PostProcessJob.StopTime = start.AddMinutes(1);
            PostProcessJob.OutputFileName = output;
            PostProcessJob.HeaderNeeded = true;
            // Type 4 separates fields with a semicolon, as the expected lines show.
            PostProcessJob.DelimiterType = 4;
            PostProcessJob.SK_Date = PostProcessJob.SK_Time = PostProcessJob.SK_Mac = PostProcessJob.SK_Reading = true;
            // With frequency and threshold unchecked, the header and each line have four fields.
            PostProcessJob.SK_Frequency = PostProcessJob.SK_Threshold = false;
            PostProcessJob.Data = db;
            PostProcessJob.Start();
            // Polls Complete for up to 10 s while UI messages run.
            Assert.True(StandIn.Wait(PostProcessJob.Complete, 10));

            Assert.Equal(new[] {
                "Date;Time;MAC;Reading",
                "2026-03-02;10:00:00.200;AA;80",
                "2026-03-02;10:00:01.000;BB;12" }, File.ReadAllLines(output));
            Assert.Equal(100, PostProcessJob.GetPercentComplete());
            File.Delete(output);
        }
    }
}
