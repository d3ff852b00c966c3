/*
 * Opens a serial link over an FTDI USB device through the FTD2XX wrapper and moves raw bytes over
 * it. Open picks the first listed device whose ID matches a fixed value and opens it. With RTS
 * low, it sets 57600 baud, 8 data bits, the stored stop bits, no parity and no flow control, then
 * raises RTS. Read and Write then use the handle that Open stored. Close lowers RTS before
 * closing.
 */
using System;
using System.Linq;
using Evrafen.Connection;

namespace Evrafen.Connection
{
    class USB : IConnection
    {
        private IntPtr ftHandle;
        /// <summary>
        /// Holds the stop-bit code that SetDataParms sends, so SetStopBits must run before Open to
        /// take effect; until then it keeps the byte default of zero.
        /// </summary>
        private byte StopBits;
        public string SerialNumber = "";

        public USB()
        {
        }

        ///////////////////////////////////////////////////////
        //// Abre uma porta serial USB
        /////////////////////////////////////////////////////////
        public bool Open(UInt32 devnum)
        {
            FTD2XX.DeviceListInfoNode[] ftdi_list;          // Informações sobre dispositivos FTDI
            UInt32 numDevices = 0;

            // Verifica número de dispositivos FTDI conectados 
            FTD2XX.GetDeviceInfoList(out ftdi_list, ref numDevices);

            // Goes through the listed devices in order. If a matching device fails to open, the
            // loop goes on to the next one. Once a device opens, a failed setup step closes it and
            // the method returns false without trying the rest.
            for (UInt32 i = 0; i < ftdi_list.Length; i++)
            {
                if (ftdi_list[i].ID == 165023744)
                {
                    if (FTD2XX.FT_STATUS.FT_OK == FTD2XX.Open(i, ref ftHandle))
                    {

                        // RTS stays low while the line is being set up and is raised only after
                        // every setting has succeeded.
                        if (ClrRts() == false)            // CTS desabilitado
                            { Close(); return false; }

                        if (SetBaudRate(57600) == false)
                            { Close(); return false; }

                        if (SetDataParms() == false)
                            { Close(); return false; }

                        if (SetFlowControl() == false)
                            { Close(); return false; }

                        if (SetRts() == false)            // CTS habilitado
                            { Close(); return false; }

                        return true;
                    }
                }
            }
            return false;
        }

        private bool SetBaudRate(UInt32 dwBaudRate)
        {
            FTD2XX.FT_STATUS ftStatus = FTD2XX.SetBaudRate(ftHandle, dwBaudRate);
            if (ftStatus == FTD2XX.FT_STATUS.FT_OK)
                return true;
            return false;
        }

        public bool SetStopBits(int bits)
        {
            // Only 1 and 2 are mapped; any other value leaves the stored setting unchanged, and
            // the method still returns true.
            switch (bits)
            {
                case 1: StopBits = FTD2XX.FT_STOP_BITS_1;   // one bit
                    break;
                case 2: StopBits = FTD2XX.FT_STOP_BITS_2;   // two bits
                    break;
            }
            return true;
        }

        private bool SetDataParms()
        {
            FTD2XX.FT_STATUS ftStatus = FTD2XX.SetDataCharacteristics(ftHandle, FTD2XX.FT_BITS_8, StopBits, FTD2XX.FT_PARITY_NONE);
            if (ftStatus == FTD2XX.FT_STATUS.FT_OK)
                return true;
            return false;
        }

        private bool SetFlowControl()
        {
            FTD2XX.FT_STATUS ftStatus = FTD2XX.SetFlowControl(ftHandle, FTD2XX.FT_FLOW_NONE, 0, 0);
            if (ftStatus == FTD2XX.FT_STATUS.FT_OK)
                return true;
            return false;
        }

        private bool SetRts()
        {
            FTD2XX.FT_STATUS ftStatus = FTD2XX.SetRts(ftHandle);
            if (ftStatus == FTD2XX.FT_STATUS.FT_OK)
                return true;
            return false;
        }

        private bool ClrRts()
        {
            FTD2XX.FT_STATUS ftStatus = FTD2XX.ClrRts(ftHandle);
            if (ftStatus == FTD2XX.FT_STATUS.FT_OK)
                return true;
            return false;
        }

        public void Close()
        {
            // RTS is lowered before the handle is closed, mirroring the last step of Open.
            ClrRts();
            FTD2XX.Close(ftHandle);
        }

        private string[] GetList()
        {
            string[] result;
            FTD2XX.DeviceListInfoNode[] ftdi_list;          // Informações sobre dispositivos FTDI
            UInt32 numDevices = 0;

            // Verifica número de dispositivos FTDI conectados 
            FTD2XX.GetDeviceInfoList(out ftdi_list, ref numDevices);

            // Builds one description string for each entry in the device list, in list order.
            result = new string[ftdi_list.Length];
            for (int i = 0; i < ftdi_list.Length; i++)
            {
                result[i] = ftdi_list[i].Description;
            }
            return result;
        }

        public int Read(ref byte[] buffer, UInt32 maxlen)
        {
            FTD2XX.FT_STATUS ftStatus;
            UInt32 read_qtt = 0;
            UInt32 ev_status = 0;
            UInt32 tx_status = 0;
            UInt32 qtt = 0;

            // A new buffer of maxlen bytes is allocated on each call, so bytes past the returned
            // count stay zero.
            buffer = new byte[maxlen];

            FTD2XX.GetStatus(ftHandle, ref read_qtt, ref ev_status, ref tx_status);

            if (read_qtt > 0)
            {
                // Reads only what is already queued, capped at maxlen. For example, with 300 bytes
                // queued and maxlen 256 it reads 256; with 10 queued it reads 10. Either way the
                // call does not wait for more data.
                ftStatus = FTD2XX.Read(ftHandle, buffer, Math.Min(read_qtt, maxlen), out qtt);

                if (FTD2XX.FT_STATUS.FT_OK == ftStatus)
                    return (int)qtt;
            }

            // Reached when nothing is queued or the read fails, so callers cannot tell an empty
            // queue from an error.
            return -1;
        }

        public int Write(byte[] buffer, UInt32 length)
        {
            FTD2XX.FT_STATUS ftStatus;
            UInt32 qtt = 0;

            ftStatus = FTD2XX.Write(ftHandle, buffer, length, out qtt);

            if (FTD2XX.FT_STATUS.FT_OK == ftStatus)
                return (int)qtt;

            // On failure the method returns 0xffff, which is 65535, rather than a negative value.
            return 0xffff;
        }

    }
}
