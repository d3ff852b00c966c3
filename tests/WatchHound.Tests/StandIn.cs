/*
 * Starts SensorStandIn.exe under mono from the test output folder with the given address,
 * firmware, serial and pulse list, and blocks until it prints its listening line, failing after 20
 * s with everything it printed. Dispose kills the process and waits for it to exit. The assembly
 * attribute turns off parallel test runs, so one instance at a time binds port 10001.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WatchHound.Tests
{
    /// <summary>
    /// Runs stubs/SensorStandIn on a loopback address for the length of a test.
    /// </summary>
    sealed class StandIn : IDisposable
    {
        private readonly Process process;
        public readonly StringWriter Output = new StringWriter();

        public StandIn(string address, string firmware, string serial, string pulses)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SensorStandIn.exe");
            // The arguments are joined with spaces, so none of them may contain a space.
            process = Process.Start(new ProcessStartInfo("mono", string.Join(" ", exe, address, firmware, serial, pulses))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            ManualResetEvent listening = new ManualResetEvent(false);
            process.OutputDataReceived += (s, e) =>
            {
                // Output lines are raised on another thread; the lock keeps Log from reading a
                // half-written buffer. At end of stream Data is null, which the check below
                // guards.
                lock (Output) Output.WriteLine(e.Data);
                if (e.Data != null && e.Data.Contains("listening")) listening.Set();
            };
            // Starts asynchronous reading once the handler is attached, so the listening line
            // reaches it.
            process.BeginOutputReadLine();
            Assert.True(listening.WaitOne(20000), "the sensor stand-in did not start: " + Log());
        }

        public string Log()
        {
            lock (Output) return Output.ToString();
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }

        /// <summary>
        /// Runs the UI's messages until done returns true, for at most the given seconds.
        /// </summary>
        public static bool Wait(Func<bool> done, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // Checks done before the deadline, so a condition that is already true returns at
            // once, even with 0 seconds.
            while (!done())
            {
                if (DateTime.Now > end) return false;
                // Lets forms and controls handle their messages while the test thread waits; 20 ms
                // pass between checks.
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }
    }
}
