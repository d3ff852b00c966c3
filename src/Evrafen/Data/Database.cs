using System;
using System.Data;
using Mono.Data.Sqlite;
using WatchHound;

namespace Evrafen.Data
{
    /// <summary>
    /// The readings and detections log: a SQLite file whose tables are made when it opens. Times
    /// are DateTime ticks.
    /// </summary>
    public class Database
    {
        private SqliteConnection connection;

        public Database(string fileName)
        {
            connection = new SqliteConnection("Data Source=" + fileName);
            connection.Open();
            Query("CREATE TABLE IF NOT EXISTS readings (time INTEGER, mac TEXT, frequency INTEGER, reading REAL, threshold REAL)");
            Query("CREATE TABLE IF NOT EXISTS detections (time INTEGER, mac TEXT, type INTEGER, frequency INTEGER, threshold REAL)");
        }

        public void Add(MeasureData md)
        {
            Query("INSERT INTO readings VALUES (@time, @mac, @frequency, @reading, @threshold)",
                "@time", DateTime.Now.Ticks, "@mac", md.address, "@frequency", md.frequency,
                "@reading", md.reading, "@threshold", md.threshold);
        }

        public void Add(DetectData dd)
        {
            Query("INSERT INTO detections VALUES (@time, @mac, @type, @frequency, @threshold)",
                "@time", DateTime.Now.Ticks, "@mac", dd.address, "@type", dd.type,
                "@frequency", dd.frequency, "@threshold", dd.threshold);
        }

        /// <summary>
        /// Column 0 the frequency, column 1 the number of detections at it in [start, stop).
        /// </summary>
        public DataTable FrequencyReport(DateTime start, DateTime stop)
        {
            return Query("SELECT frequency, COUNT(*) FROM detections WHERE time >= @start AND time < @stop GROUP BY frequency ORDER BY frequency",
                "@start", start.Ticks, "@stop", stop.Ticks);
        }

        /// <summary>
        /// Column 0 the bucket, ticks / (count * unitTicks); column 1 the number of detections of
        /// the type in it, in [start, stop).
        /// </summary>
        public DataTable DetectionTypeReport(DateTime start, DateTime stop, int count, long unitTicks, int type)
        {
            return Query("SELECT time / @bucket AS bucket, COUNT(*) FROM detections WHERE type = @type AND time >= @start AND time < @stop GROUP BY bucket ORDER BY bucket",
                "@bucket", count * unitTicks, "@type", type, "@start", start.Ticks, "@stop", stop.Ticks);
        }

        /// <summary>
        /// The readings in [start, stop) in time order: time (ticks), mac, frequency, reading, threshold.
        /// </summary>
        public DataTable Readings(DateTime start, DateTime stop)
        {
            return Query("SELECT time, mac, frequency, reading, threshold FROM readings WHERE time >= @start AND time < @stop ORDER BY time",
                "@start", start.Ticks, "@stop", stop.Ticks);
        }

        /// <summary>
        /// Runs sql with the given name and value pairs as its parameters.
        /// </summary>
        private DataTable Query(string sql, params object[] parameters)
        {
            using (SqliteCommand command = new SqliteCommand(sql, connection))
            {
                for (int i = 0; i < parameters.Length; i += 2)
                    command.Parameters.AddWithValue((string)parameters[i], parameters[i + 1]);
                DataTable table = new DataTable();
                using (SqliteDataReader reader = command.ExecuteReader())
                    table.Load(reader);
                return table;
            }
        }
    }
}
