// Stand-in for the cell-phone detection sensor device (not the device's firmware): it plays one
// sensor on TCP port 10001 so that WatchHound can be run and tested without the hardware.
//
//   mono SensorStandIn.exe [address] [firmware] [serial] [pulses]
//   defaults: 127.0.0.1 1.0 WH0001 1900:5,850:3,1900:1
//
// Answers 0x72 (product id 00 11), 0x01 (firmware text), 0x02 (6-character serial); 0x03 turns
// reporting on or off by its second byte. While reporting it sends a measurement record (ID 0x10:
// reading raw, ADC count, frequency MHz, threshold raw; little-endian UInt16, raw = percent / 2)
// every 200 ms: each pulse MHz:seconds above the threshold, with 3 s of quiet readings before it.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Evrafen.Connection;

namespace SensorStandIn
{
    class Program
    {
        const int Threshold = 25;
        const int QuietReadings = 15;

        static string Firmware;
        static string Serial;
        static List<int[]> Pulses = new List<int[]>();
        static NetworkStream Stream;
        static volatile bool Reporting;
        static Random Noise = new Random();

        static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "127.0.0.1";
            Firmware = args.Length > 1 ? args[1] : "1.0";
            Serial = (args.Length > 2 ? args[2] : "WH0001").PadRight(6).Substring(0, 6);
            foreach (string pulse in (args.Length > 3 ? args[3] : "1900:5,850:3,1900:1").Split(','))
            {
                string[] p = pulse.Split(':');
                Pulses.Add(new int[] { int.Parse(p[0]), int.Parse(p[1]) });
            }

            TcpListener listener = new TcpListener(IPAddress.Parse(address), 10001);
            listener.Start();
            Console.WriteLine("Sensor stand-in listening on " + address + ":10001");
            new Thread(Measure) { IsBackground = true }.Start();
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Console.WriteLine("Connected");
                Reporting = false;
                Stream = client.GetStream();
                Serve(client);
                Reporting = false;
                Console.WriteLine("Disconnected");
            }
        }

        static void Serve(TcpClient client)
        {
            EVRAFENParser parser = new EVRAFENParser();
            byte[] buffer = new byte[256];
            try
            {
                int count;
                while ((count = Stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        parser.Process(buffer[i]);
                        if (parser.RecordComplete())
                        {
                            Answer(parser.RecordID, parser.RecordData);
                            parser.Reset();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            client.Close();
        }

        static void Answer(byte id, byte[] data)
        {
            Console.WriteLine("Command 0x" + id.ToString("X2"));
            switch (id)
            {
                case 0x72: Send(0x72, new byte[] { 0x00, 0x11 }); break;
                case 0x01: Send(0x01, Encoding.ASCII.GetBytes(Firmware)); break;
                case 0x02: Send(0x02, Encoding.ASCII.GetBytes(Serial)); break;
                case 0x03: Reporting = data[0] != 0; break;
            }
        }

        /// <summary>
        /// Every 200 ms while reporting, the next reading of the pulse list, which repeats.
        /// </summary>
        static void Measure()
        {
            while (true)
            {
                foreach (int[] pulse in Pulses)
                {
                    for (int i = 0; i < QuietReadings + pulse[1] * 5; i++)
                    {
                        while (!Reporting)
                            Thread.Sleep(50);
                        bool on = i >= QuietReadings;
                        int raw = on ? Threshold + 10 + Noise.Next(10) : Noise.Next(Threshold - 5);
                        Send(0x10, Words(raw, raw * 1023 / 50, on ? pulse[0] : 0, Threshold));
                        Thread.Sleep(200);
                    }
                }
            }
        }

        static byte[] Words(params int[] values)
        {
            byte[] b = new byte[values.Length * 2];
            for (int i = 0; i < values.Length; i++)
                BitConverter.GetBytes((ushort)values[i]).CopyTo(b, 2 * i);
            return b;
        }

        static EVRAFENParser Framer = new EVRAFENParser();

        /// <summary>
        /// Frames ID, data and the checksum byte that makes their XOR 0.
        /// </summary>
        static void Send(byte id, byte[] data)
        {
            byte[] record = new byte[data.Length + 2];
            record[0] = id;
            byte checksum = id;
            for (int i = 0; i < data.Length; i++)
            {
                record[i + 1] = data[i];
                checksum ^= data[i];
            }
            record[data.Length + 1] = checksum;
            lock (Framer)
            {
                Framer.Format(record, (uint)record.Length);
                try
                {
                    Stream.Write(Framer.RecordOut, 0, (int)Framer.RecordOutLength);
                }
                catch (Exception e)
                {
                    Reporting = false;
                    Console.WriteLine(e.Message);
                }
            }
        }
    }
}
