/*
 * Keeps a process-wide first-in first-out queue of status messages: Add stamps each message with
 * the current time and enqueues it, and GetStatus removes the oldest.
 */
using System;
using System.Collections.Generic;

namespace Evrafen
{
    public static class Status
    {
        public static void ClearStatusQueue()
        {
            StatusQ.Clear();
        }

        public static void Add(string s)
        {
            DateTime t = DateTime.Now;
            string date;
            // The prefix is the short date, a zero-padded 24-hour time and five spaces.
            date = t.ToShortDateString() + " " +
                t.Hour.ToString("D02") + ":" +
                t.Minute.ToString("D02") + ":" +
                t.Second.ToString("D02") + "     ";
            
            s = date + s;
            StatusQ.Enqueue(s);

        }

        /// <summary>
        /// Returns false with an empty string when the queue is empty, so callers can loop until it
        /// returns false.
        /// </summary>
        public static bool GetStatus(out string s)
        {
            if (StatusQ.Count > 0)
            {
                s = StatusQ.Dequeue();
                return true;
            }
            else
            {
                s = "";
                return false;
            }
        }

        static private Queue<String> StatusQ = new Queue<string>();

    }
}
