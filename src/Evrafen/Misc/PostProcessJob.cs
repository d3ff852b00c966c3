/*
 * Exports readings to a text file through static state. The caller sets the public fields, then
 * calls Start, which queries Database.Readings and opens the file on the calling thread. A
 * background thread then writes the lines, while Complete and GetPercentComplete report progress
 * through volatile fields. SaveToRegistry stores the export options.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using Evrafen.Registry;

namespace Evrafen.Misc
{
    /// <summary>
    /// Dumps the readings between StartTime and StopTime to a text file, one line each with the
    /// chosen fields, on a background thread.
    /// </summary>
    public static class PostProcessJob
    {
        public static DateTime StartTime;
        public static DateTime StopTime;
        public static string OutputFileName = "";
        public static bool HeaderNeeded;
        /// <summary>1 tab, 2 comma, 3 space, 4 semicolon, 0 none.</summary>
        public static int DelimiterType;
        public static bool SK_Date;
        public static bool SK_Time;
        public static bool SK_Frequency;
        public static bool SK_Mac;
        public static bool SK_Reading;
        public static bool SK_Threshold;
        public static Evrafen.Data.Database Data;

        /// <summary>
        /// Indexed by DelimiterType; entry 0 is empty, so the fields run together.
        /// </summary>
        private static readonly string[] Delimiters = { "", "\t", ",", " ", ";" };
        /// <summary>
        /// Written by the writer thread and read by the caller's polling, hence volatile.
        /// </summary>
        private static volatile int LinesDone;
        private static int LinesTotal;
        /// <summary>
        /// Starts true, so Complete reports done before any job has run.
        /// </summary>
        private static volatile bool Finished = true;

        public static void SaveToRegistry()
        {
            Save.Write("DumpFile", OutputFileName);
            // Each boolean is stored as 1 or 0.
            Save.Write("DumpHeader", HeaderNeeded ? 1 : 0);
            Save.Write("DumpDelimiter", DelimiterType);
            Save.Write("DumpDate", SK_Date ? 1 : 0);
            Save.Write("DumpTime", SK_Time ? 1 : 0);
            Save.Write("DumpFrequency", SK_Frequency ? 1 : 0);
            Save.Write("DumpMac", SK_Mac ? 1 : 0);
            Save.Write("DumpReading", SK_Reading ? 1 : 0);
            Save.Write("DumpThreshold", SK_Threshold ? 1 : 0);
        }

        /// <summary>
        /// Fetches the readings and opens the file here, then writes the lines on a background
        /// thread.
        /// </summary>
        public static void Start()
        {
            // Data must be set first; a failing query or file open throws here on the caller's
            // thread, before Finished is cleared.
            DataTable readings = Data.Readings(StartTime, StopTime);
            StreamWriter file = new StreamWriter(OutputFileName);
            LinesDone = 0;
            LinesTotal = readings.Rows.Count;
            // Finished is cleared before the thread starts, so a poll made straight after Start
            // cannot see a stale true.
            Finished = false;
            Thread writer = new Thread(() => Write(readings, file));
            writer.IsBackground = true;
            writer.Start();
        }

        private static void Write(DataTable readings, StreamWriter file)
        {
            string delimiter = Delimiters[DelimiterType];
            // Disposing the writer at the end flushes and closes the file.
            using (file)
            {
                if (HeaderNeeded)
                    file.WriteLine(string.Join(delimiter, Fields("Date", "Time", "Frequency", "MAC", "Reading", "Threshold")));
                foreach (DataRow row in readings.Rows)
                {
                    // Column 0 holds ticks; Convert handles the boxed integer the query returns.
                    DateTime t = new DateTime(Convert.ToInt64(row[0]));
                    // Rows arrive as time, mac, frequency, reading, threshold, so indexes 2 and 1
                    // are swapped to fit Fields' order.
                    file.WriteLine(string.Join(delimiter, Fields(t.ToString("yyyy-MM-dd"), t.ToString("HH:mm:ss.fff"),
                        row[2].ToString(), row[1].ToString(), row[3].ToString(), row[4].ToString())));
                    LinesDone++;
                }
            }
            Finished = true;
        }

        /// <summary>
        /// The checked ones of date, time, frequency, MAC, reading and threshold, in that order.
        /// </summary>
        private static List<string> Fields(string date, string time, string frequency, string mac, string reading, string threshold)
        {
            List<string> fields = new List<string>();
            if (SK_Date) fields.Add(date);
            if (SK_Time) fields.Add(time);
            if (SK_Frequency) fields.Add(frequency);
            if (SK_Mac) fields.Add(mac);
            if (SK_Reading) fields.Add(reading);
            if (SK_Threshold) fields.Add(threshold);
            return fields;
        }

        public static bool Complete()
        {
            return Finished;
        }

        public static int GetPercentComplete()
        {
            // Integer percentage, e.g. 250 of 1000 lines gives 25; no rows gives 100 instead of a
            // division by zero.
            return LinesTotal == 0 ? 100 : 100 * LinesDone / LinesTotal;
        }
    }
}
