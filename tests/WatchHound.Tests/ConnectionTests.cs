/*
 * Checks the sensor connection end to end against a running SensorStandIn process, and the record
 * framing on its own. The first test connects a Sensor, collects its measurement and detection
 * events until one detection arrives, then checks the status lines, the first reading and the
 * detection. The second builds a frame with EVRAFENParser.Format and feeds it back byte by byte
 * through parsers, including corrupted, noisy and overlong input.
 */
using System.Collections.Generic;
using System.Linq;
using Evrafen;
using Evrafen.Connection;
using Xunit;

namespace WatchHound.Tests
{
    public class ConnectionTests
    {
        [Fact]
        public void ConnectIdentifiesTheSensorThenItsReadingsAndPulsesArrive()
        {
            // One pulse of 1900 MHz lasting 1 s: 15 quiet readings (3 s at 200 ms), then 5
            // readings above the threshold.
            using (new StandIn("127.0.0.1", "3.1", "TS0001", "1900:1"))
            {
                Sensor sensor = new Sensor(4, "127.0.0.1", "AA:BB:CC:DD:EE:FF", "Lobby", "Door");
                List<MeasureData> readings = new List<MeasureData>();
                List<DetectData> detections = new List<DetectData>();
                // The lists are locked both here and in the wait condition, so additions and reads
                // never overlap.
                sensor.OnMeasureData += (s, md) => { lock (readings) readings.Add(md); };
                sensor.OnDetectData += (s, dd) => { lock (detections) detections.Add(dd); };

                Assert.True(sensor.Connect());
                Assert.Equal("TS0001", sensor.sn);
                Assert.Equal("3.1", sensor.fw);
                // Polls for up to 15 s while UI messages run, which covers the 3 s of quiet
                // readings before the pulse.
                Assert.True(StandIn.Wait(() => { lock (detections) return detections.Count > 0; }, 15));
                sensor.Disconnect();

                List<string> status = new List<string>();
                string line;
                while (Status.GetStatus(out line)) status.Add(line);
                Assert.Contains(status, l => l.EndsWith("Firmware Version = 3.1"));
                Assert.Contains(status, l => l.EndsWith("Serial Number = TS0001"));

                MeasureData first = readings.First();
                // Both id and address come from the Sensor constructor; address holds the MAC
                // string, not the IP.
                Assert.Equal(4, first.id);
                Assert.Equal("AA:BB:CC:DD:EE:FF", first.address);
                // The threshold is sent raw as 25, and raw is percent / 2, so it arrives as 50.
                Assert.Equal(50.0, first.threshold);
                // A quiet reading is raw 0 to 19, at most 38 percent, so the first reading lies
                // below the threshold.
                Assert.True(first.reading < 50.0);
                // Pulse readings are raw 35 to 44, 70 to 88 percent, and carry the pulse
                // frequency.
                Assert.Contains(readings, md => md.reading > 50.0 && md.frequency == 1900);

                DetectData detection = detections[0];
                Assert.Equal(3, detection.type);
                Assert.Equal(1900, detection.frequency);
                Assert.Equal("AA:BB:CC:DD:EE:FF", detection.address);
            }
        }

        /// <summary>
        /// Feeds bytes until the first record completes and leaves the rest unread; returns false
        /// when no record finishes.
        /// </summary>
        private static bool Parse(EVRAFENParser parser, IEnumerable<byte> bytes)
        {
            foreach (byte b in bytes)
            {
                parser.Process(b);
                if (parser.RecordComplete()) return true;
            }
            return false;
        }

        [Fact]
        public void FramingEscapes0x11DropsBadChecksumsAndSurvivesABrokenTrigger()
        {
            // ID 0x11, data 0x11 0x05, checksum 0x11 ^ 0x11 ^ 0x05.
            EVRAFENParser framer = new EVRAFENParser();
            framer.Format(new byte[] { 0x11, 0x11, 0x05, 0x05 }, 4);
            // RecordOut can be longer than the frame, so only RecordOutLength bytes are taken.
            byte[] frame = framer.RecordOut.Take((int)framer.RecordOutLength).ToArray();
            // The expected bytes show 0x11 0x12 opening the frame, each 0x11 in the content sent
            // as 0x11 0x14, and 0x11 0x13 closing it.
            Assert.Equal(new byte[] { 0x11, 0x12, 0x11, 0x14, 0x11, 0x14, 0x05, 0x05, 0x11, 0x13 }, frame);

            EVRAFENParser parser = new EVRAFENParser();
            Assert.True(Parse(parser, frame));
            Assert.Equal(0x11, parser.RecordID);
            // The length counts the data and checksum but not the ID, so 3.
            Assert.Equal(3u, parser.RecordLength);
            Assert.Equal(new byte[] { 0x11, 0x05, 0x05 }, parser.RecordData.Take(3).ToArray());

            byte[] bad = (byte[])frame.Clone();
            // Byte 7 is the checksum 0x05; changing it to 0x04 makes the XOR nonzero, so no record
            // completes.
            bad[7] = 0x04;
            Assert.False(Parse(new EVRAFENParser(), bad));

            // Noise and a trigger broken by a wrong second byte do not cost the next record.
            Assert.True(Parse(new EVRAFENParser(), new byte[] { 0x42, 0x11, 0x00 }.Concat(frame)));

            // The static Parser drops a record that an escaped 0x11 fills to 8192 bytes, and reads the next one.
            System.Type shared = typeof(EVRAFENParser).Assembly.GetType("Evrafen.Parser");
            // A start trigger followed by 8192 data bytes.
            IEnumerable<byte> overlong = new byte[] { 0x11, 0x12, 0x01 }.Concat(Enumerable.Repeat((byte)0x01, 8191));
            foreach (byte b in overlong.Concat(new byte[] { 0x11, 0x14, 0x01 }).Concat(frame))
                shared.GetMethod("Process").Invoke(null, new object[] { b });
            // Process and RecordComplete are invoked with a null target, so they are static and
            // keep their state across calls.
            Assert.True((bool)shared.GetMethod("RecordComplete").Invoke(null, null));
        }
    }
}
