/*
 * Wraps one networked sensor. Connect opens a TCP link on port 10001 through a parser-backed
 * Portal, wraps it in a Hound, listens for its measurement events and fills sn and fw from Engage.
 * Each measurement is stamped with this sensor's id and mac and passed on to OnMeasureData
 * subscribers. It is then checked against its threshold to drive a small detecting state machine.
 * When a detection ends, its length sets its type (1, 2 or 3) and a DetectData is raised through
 * OnDetectData. HasDataUpdated lets a poller ask whether any measurement arrived since its last
 * call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WatchHound
{
    public class Sensor
    {
        /// <summary>
        /// Stays -1 unless the constructor sets it, and is copied into every MeasureData and
        /// DetectData this sensor raises.
        /// </summary>
        public short id = -1;
        public string ip = "";
        public string mac = "";
        public string name = "";
        public string desc = "";
        public string sn = "";
        public string fw = "";

        private Evrafen.Connection.TCPIP tcpip = null;
        private Evrafen.Connection.EVRAFENParser bparser = new Evrafen.Connection.EVRAFENParser();
        private Evrafen.Connection.Portal Port = null;
        private Hound WHound;

        private bool dataUpdated = false;

        private bool Detecting = false;
        private bool Detected = false;
        private DateTime DetectStart;
        private UInt16 LastDetectedFrequency;

        private int CallCount = 0;
        private int TextCount = 0;
        private int RegCount = 0;

        public Sensor(short id, string ip, string mac, string name, string desc)
        {
            this.id = id;
            this.ip = ip;
            this.mac = mac;
            this.name = name;
            this.desc = desc;
        }

        /// <summary>
        /// Returns true only when Port.Connect succeeds and Engage returns true; any exception is
        /// shown in a message box and false is returned.
        /// </summary>
        public bool Connect()
        {
            bool ret = false;
            try
            {
                tcpip = new Evrafen.Connection.TCPIP(ip, 10001);
                Port = new Evrafen.Connection.Portal(bparser, tcpip);
                if (Port.Connect(0))
                {
                    WHound = new Hound(Port);
                    WHound.OnMeasureData += new MeasureDataHandler(WHound_OnMeasureData);
                    ret = WHound.Engage(out sn, out fw);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Does nothing if Connect never created a Port. Removing a new delegate instance still
        /// works because delegates compare equal by target and method.
        /// </summary>
        public void Disconnect()
        {
            if (Port != null)
            {
                if (WHound != null)
                {
                    WHound.OnMeasureData -= new MeasureDataHandler(WHound_OnMeasureData);
                }
                Port.Close();
            }
        }

        /// <summary>
        /// Subscribers get the stamped measurement before the detection state changes. A reading
        /// equal to the threshold counts as detected, e.g. reading 5 with threshold 5.
        /// </summary>
        void WHound_OnMeasureData(object sender, MeasureData md)
        {
            md.id = this.id;
            md.address = this.mac;
            NewMeasureData(md);
            if (md.reading >= md.threshold)
            {
                Detected = true;
                LastDetectedFrequency = md.frequency;
            }
            else
            {
                Detected = false;
            }
            DetectionCheck(md.threshold);

            dataUpdated = true;
        }

        /// <summary>
        /// Rising edge records the start time. Falling edge raises exactly one DetectData, timed up
        /// to the first measurement below threshold. For example, starting at 10 s and ending at 13
        /// s gives 3 s, so type 2. Exactly 4 s is also type 2, exactly 2 s is type 2, and 1.9 s is
        /// type 3.
        /// </summary>
        private void DetectionCheck(double threshold)
        {
            if (Detected)
            {
                // check if this is the first detection
                if (!Detecting)
                {
                    DetectStart = DateTime.Now;
                    Detecting = true;
                }
            }
            else // not detected currently
            {
                if (Detecting) // if we were detecting something, then we should have a pulse now
                {
                    TimeSpan d = DateTime.Now - DetectStart;
                    DetectData dd = new DetectData();
                    dd.id = id;
                    dd.address = mac;
                    // Frequency comes from the last reading above threshold, while threshold comes
                    // from the reading that ended the pulse.
                    dd.frequency = LastDetectedFrequency;
                    dd.threshold = threshold;
                    // classify the pulse by its duration
                    if (d.TotalSeconds > 4)
                    {
                        CallCount++;
                        dd.type = 1;
                    }
                    else if (d.TotalSeconds >= 2)
                    {
                        TextCount++;
                        dd.type = 2;
                    }
                    else
                    {
                        RegCount++;
                        dd.type = 3;
                    }
                    NewDetectData(dd);
                    Detecting = false;
                }
            }
        }

        /// <summary>
        /// Backing field for the explicit event accessors below; lock(this) serialises concurrent
        /// add and remove.
        /// </summary>
        private MeasureDataHandler MeasureDataHandlerDelegate;

        public event MeasureDataHandler OnMeasureData
        {
            add
            {
                lock (this)
                {
                    MeasureDataHandlerDelegate = (MeasureDataHandler)System.Delegate.Combine(MeasureDataHandlerDelegate, value);
                }
            }
            remove
            {
                lock (this)
                {
                    MeasureDataHandlerDelegate = (MeasureDataHandler)System.Delegate.Remove(MeasureDataHandlerDelegate, value);
                }
            }
        }

        /// <summary>
        /// The null check skips the call when there are no subscribers. Handlers run synchronously
        /// inside WHound_OnMeasureData.
        /// </summary>
        protected virtual void NewMeasureData(MeasureData d)
        {
            if (MeasureDataHandlerDelegate != null)
            {
                MeasureDataHandlerDelegate(this, d);
            }
        }

        private DetectDataHandler DetectDataHandlerDelegate;

        public event DetectDataHandler OnDetectData
        {
            add
            {
                lock (this)
                {
                    DetectDataHandlerDelegate = (DetectDataHandler)System.Delegate.Combine(DetectDataHandlerDelegate, value);
                }
            }
            remove
            {
                lock (this)
                {
                    DetectDataHandlerDelegate = (DetectDataHandler)System.Delegate.Remove(DetectDataHandlerDelegate, value);
                }
            }
        }

        protected virtual void NewDetectData(DetectData d)
        {
            if (DetectDataHandlerDelegate != null)
            {
                DetectDataHandlerDelegate(this, d);
            }
        }

        /// <summary>
        /// Read and clear: three measurements followed by two calls give true, then false.
        /// </summary>
        public bool HasDataUpdated()
        {
            bool ret = dataUpdated;
            dataUpdated = false;
            return ret;
        }
    }
}
