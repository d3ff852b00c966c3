/*
 * Declares the ftd2xx.dll native entry points for opening, configuring, reading, writing and
 * reprogramming USB serial devices, together with the flag and option constants they take. Each
 * call reports its result through an FT_STATUS code, so callers must check it. The IntPtr handle
 * that Open fills in is passed to the per-device calls and is released with Close. A few raw entry
 * points are private and wrapped by helpers that supply the list flags, allocate fixed-size byte
 * buffers and turn the ANSI bytes the driver writes into strings or DeviceListInfoNode records.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32.SafeHandles;


namespace Evrafen.Connection
{
	/// <summary>
	/// Holds no state of its own; device handles and results live entirely with the caller.
	/// </summary>
	class FTD2XX
	{
		/* General definitions */

        /*! RETURN TYPE */
		public enum FT_STATUS
		{
            /*! NO ERROR */
			FT_OK,
            /*! INVALID HANDLE */
			FT_INVALID_HANDLE,
            /*! DEVICE NOT FOUND */
			FT_DEVICE_NOT_FOUND,
            /*! DEVICE NOT OPENED */
			FT_DEVICE_NOT_OPENED,
            /*! IO ERROR */
			FT_IO_ERROR,
            /*! INSUFFICIENT RESOURCES */
			FT_INSUFFICIENT_RESOURCES,
            /*! INVALID PARAMETER */
			FT_INVALID_PARAMETER,
            /*! INVALID BAUD RATE */
			FT_INVALID_BAUD_RATE,
            /*! DEVICE NOT OPENED FOR ERASE */
			FT_DEVICE_NOT_OPENED_FOR_ERASE,
            /*! DEVICE NOT OPENED FOR WRITE */
			FT_DEVICE_NOT_OPENED_FOR_WRITE,
            /*! FAILED TO WRITE DEVICE */ 
            FT_FAILED_TO_WRITE_DEVICE,
            /*! EEPROM READ FAILED */ 
            FT_EEPROM_READ_FAILED,
            /*! EEPROM WRITE FAILED */ 
            FT_EEPROM_WRITE_FAILED,
            /*! EEPROM ERASE FAILED */ 
            FT_EEPROM_ERASE_FAILED,
            /*! EEPROM NOT PRESENT */ 
            FT_EEPROM_NOT_PRESENT,
            /*! EEPROM NOT PROGRAMMED */ 
            FT_EEPROM_NOT_PROGRAMMED,
            /*! INVALID ARGS */ 
            FT_INVALID_ARGS,
            /*! OTHER ERROR */ 
            FT_OTHER_ERROR,
		};

        // Device information structure
		public class DeviceInfo
		{
			/// <summary>
			/// Type and ID are fields rather than properties because GetDeviceInfo passes them by
			/// ref straight into the native call.
			/// </summary>
			public uint  Type;
			public uint  ID;
			/// <summary>
			/// Filled from a 16-byte buffer and cut at its first zero byte.
			/// </summary>
			public string SerialNumber;
			/// <summary>
			/// Filled from a 64-byte buffer and cut at its first zero byte; a name that fills all
			/// 64 bytes is kept whole.
			/// </summary>
			public string Description;
		};

        // Device information extended
		public class DeviceListInfoNode
		{
			/// <summary>
			/// Each field is copied out of a 100-byte record at a fixed offset; GetDeviceInfoList
			/// shows the layout.
			/// </summary>
			public uint Flags;
			public uint  Type;
			public uint  ID;
			public uint  LocId;
			public string SerialNumber;
			public string Description;
			/// <summary>
			/// Taken as a 32-bit value from offset 96 of the record.
			/// </summary>
			public IntPtr handle;
		};


        /* FT_OpenEx Flags */

		public const uint FT_OPEN_BY_SERIAL_NUMBER          = 0x00000001;
        public const uint FT_OPEN_BY_DESCRIPTION            = 0x00000002;

        /* FT_ListDevices Flags */

		public const uint FT_LIST_NUMBER_ONLY               = 0x80000000;
        public const uint FT_LIST_BY_INDEX                  = 0x40000000;
        public const uint FT_LIST_ALL                       = 0x20000000;

        /* Word Lengths */

        public const byte FT_BITS_8							= 0x08;
		public const byte FT_BITS_7							= 0x07;

		public const byte FT_STOP_BITS_1					= 0x00;
		public const byte FT_STOP_BITS_2					= 0x02;

		public const byte FT_PARITY_NONE					= 0x00;
		public const byte FT_PARITY_ODD						= 0x01;
		public const byte FT_PARITY_EVEN					= 0x02;
		public const byte FT_PARITY_MARK					= 0x03;
		public const byte FT_PARITY_SPACE					= 0x04;

		/// <summary>
		/// Passed as flowControl to SetFlowControl; its Xon and Xoff bytes matter only with
		/// FT_FLOW_XON_XOFF.
		/// </summary>
		public const ushort FT_FLOW_NONE                    = 0x0000;
		public const ushort FT_FLOW_RTS_CTS					= 0x0100;
		public const ushort FT_FLOW_DTR_DSR					= 0x0200;
		public const ushort FT_FLOW_XON_XOFF				= 0x0400;

        /* Events */

		public const uint FT_EVENT_RXCHAR                   = 0x00000001;
		public const uint FT_EVENT_MODEM_STATUS             = 0x00000002;

      
        /* Win32-type functions */
		
		[DllImport("ftd2xx.dll", EntryPoint="FT_Open")]
		public static extern FT_STATUS Open(uint deviceNumber,ref IntPtr ftHandle);

		/// <summary>
		/// Releases a handle obtained from Open; the handle must not be passed to any other call
		/// afterwards.
		/// </summary>
		[DllImport("ftd2xx.dll", EntryPoint="FT_Close")]
		public static extern FT_STATUS Close(IntPtr ftHandle);


        /// <summary>
        /// The second argument is an IntPtr so that a null pointer can be passed when only the
        /// count is wanted.
        /// </summary>
        [DllImport("ftd2xx.dll", EntryPoint="FT_ListDevices")]
        private static extern FT_STATUS ListDevices_1(out uint nDevices, IntPtr ptr, uint flags);

        /// <summary>
        /// The driver writes a zero-terminated ANSI string into descr, so the caller must supply a
        /// buffer large enough; the wrappers below use 256 bytes.
        /// </summary>
        [DllImport("ftd2xx.dll", EntryPoint="FT_ListDevices",CharSet=CharSet.Ansi)]
		private static extern FT_STATUS ListDevices_2(int index,[In, Out] byte[] descr, uint flags);



		/// <summary>
		/// Waits until nBytes arrive or the read timeout set by SetTimeouts runs out, so nBytesRead
		/// can be smaller than nBytes.
		/// </summary>
		[DllImport("ftd2xx.dll", EntryPoint="FT_Read")]
		public static extern FT_STATUS Read(IntPtr handle,[In, Out]byte[] buffer,uint nBytes,out uint nBytesRead);

		/// <summary>
		/// The last out parameter receives the count of bytes written, despite its name.
		/// </summary>
		[DllImport("ftd2xx.dll", EntryPoint="FT_Write")]
		public static extern FT_STATUS Write(IntPtr handle,[In, Out]byte[] buffer,uint nBytes,out uint nBytesRead);


		[DllImport("ftd2xx.dll", EntryPoint="FT_ResetDevice")]
		public static extern FT_STATUS ResetDevice(IntPtr handle);

		[DllImport("ftd2xx.dll", EntryPoint="FT_SetBaudRate")]
		public static extern FT_STATUS SetBaudRate(IntPtr handle,uint baudRate);

		[DllImport("ftd2xx.dll", EntryPoint="FT_SetDivisor")]
		public static extern FT_STATUS SetDivisor(IntPtr handle,ushort divisor);

		/// <summary>
		/// Takes the FT_BITS_*, FT_STOP_BITS_* and FT_PARITY_* constants declared above, in that
		/// order.
		/// </summary>
		[DllImport("ftd2xx.dll", EntryPoint="FT_SetDataCharacteristics")]
		public static extern FT_STATUS SetDataCharacteristics(IntPtr handle, byte wordLength, byte stopBits, byte parity);

		[DllImport("ftd2xx.dll", EntryPoint="FT_SetFlowControl")]
		public static extern FT_STATUS SetFlowControl(IntPtr handle, ushort flowControl, byte Xon, byte Xoff);

		[DllImport("ftd2xx.dll", EntryPoint="FT_SetDtr")]
		public static extern FT_STATUS SetDtr(IntPtr handle);

		[DllImport("ftd2xx.dll", EntryPoint="FT_ClrDtr")]
		public static extern FT_STATUS ClrDtr(IntPtr handle);

		[DllImport("ftd2xx.dll", EntryPoint="FT_SetRts")]
		public static extern FT_STATUS SetRts(IntPtr handle);

		[DllImport("ftd2xx.dll", EntryPoint="FT_ClrRts")]
		public static extern FT_STATUS ClrRts(IntPtr handle);

		[DllImport("ftd2xx.dll", EntryPoint="FT_GetModemStatus")]
		public static extern FT_STATUS GetModemStatus(IntPtr handle,out uint modemStatus);

		[DllImport("ftd2xx.dll", EntryPoint="FT_SetChars")]
		public static extern FT_STATUS SetChars(IntPtr handle, byte eventChar, byte eventCharEnable, byte errorChar, byte errorCharEnable);


		[DllImport("ftd2xx.dll", EntryPoint="FT_Purge")]
		public static extern FT_STATUS Purge(IntPtr handle,uint mask);

		/// <summary>
		/// Timeouts are in milliseconds and govern how long Read and Write wait.
		/// </summary>
		[DllImport("ftd2xx.dll", EntryPoint="FT_SetTimeouts")]
		public static extern FT_STATUS SetTimeouts(IntPtr handle, uint readTimeout, uint writeTimeout);

		/// <summary>
		/// Reports how many bytes sit in the receive queue, letting a caller ask Read for exactly
		/// that many so that it returns without waiting.
		/// </summary>
		[DllImport("ftd2xx.dll", EntryPoint="FT_GetQueueStatus")]
		public static extern FT_STATUS GetQueueStatus(IntPtr handle, out uint amountInRxQueue);

		[DllImport("ftd2xx.dll", EntryPoint="FT_SetBreakOn")]
		public static extern FT_STATUS SetBreakOn(IntPtr handle);

		[DllImport("ftd2xx.dll", EntryPoint="FT_SetBreakOff")]
		public static extern FT_STATUS SetBreakOff(IntPtr handle);

		[DllImport("ftd2xx.dll", EntryPoint="FT_GetStatus")]
		public static extern FT_STATUS GetStatus(IntPtr handle, ref uint amountInRxQueue, ref uint amountInTxQueue, ref uint eventStatus);

		/// <summary>
		/// The SafeWaitHandle is marshalled as the event's native handle, which the driver signals
		/// when an event in eventMask occurs.
		/// </summary>
		[DllImport("ftd2xx.dll", EntryPoint="FT_SetEventNotification")]
		public static extern FT_STATUS SetEventNotification(IntPtr handle,uint eventMask,SafeWaitHandle eventHandle);

		[DllImport("ftd2xx.dll", EntryPoint="FT_IoCtl")]
		public static extern FT_STATUS IoCtl(IntPtr handle, uint controlCode,[In, Out] byte [] inBuffer,uint bufferSize,[In, Out] byte [] outBuffer,uint outBufferSize,ref uint nBytesReturned,IntPtr overlapped);

		[DllImport("ftd2xx.dll", EntryPoint="FT_SetWaitMask")]
		public static extern FT_STATUS SetWaitMask(IntPtr handle, uint mask);

		[DllImport("ftd2xx.dll", EntryPoint="FT_WaitOnMask")]
		public static extern FT_STATUS WaitOnMask(IntPtr handle,uint mask);


		/// <summary>
		/// Raw form of FT_GetDeviceInfo; GetDeviceInfo supplies the 16- and 64-byte buffers and
		/// passes IntPtr.Zero for the last argument.
		/// </summary>
		[DllImport("ftd2xx.dll", EntryPoint="FT_GetDeviceInfo",CharSet=CharSet.Ansi)]
		private static extern FT_STATUS GetDeviceInfo1(IntPtr handle,ref uint deviceType,ref uint deviceId,[In, Out] byte[] serialNumber,[In, Out] byte[] description,IntPtr dummy);

		[DllImport("ftd2xx.dll", EntryPoint="FT_SetResetPipeRetryCount")]
		public static extern FT_STATUS SetResetPipeRetryCount(IntPtr handle,uint count);

		[DllImport("ftd2xx.dll", EntryPoint="FT_StopInTask")]
		public static extern FT_STATUS StopInTask(IntPtr handle);

		[DllImport("ftd2xx.dll", EntryPoint="FT_RestartInTask")]
		public static extern FT_STATUS RestartInTask(IntPtr handle);

		[DllImport("ftd2xx.dll", EntryPoint="FT_ResetPort")]
		public static extern FT_STATUS ResetPort(IntPtr handle);

		[DllImport("ftd2xx.dll", EntryPoint="FT_CyclePort")]
		public static extern FT_STATUS CyclePort(IntPtr handle);

		/// <summary>
		/// Builds the driver's internal device list and reports its size; it has to run before
		/// GetDeviceInfoList1, which copies that list out.
		/// </summary>
		[DllImport("ftd2xx.dll", EntryPoint="FT_CreateDeviceInfoList")]
		public static extern FT_STATUS CreateDeviceInfoList(ref uint nDevices);

		/// <summary>
		/// Copies the list as packed 100-byte records into deviceInfoList, which must be large
		/// enough to hold nElements of them.
		/// </summary>
		[DllImport("ftd2xx.dll", EntryPoint="FT_GetDeviceInfoList", CharSet=CharSet.Ansi)]
		private static extern FT_STATUS GetDeviceInfoList1([In, Out] byte[] deviceInfoList, ref uint nElements);

		[DllImport("ftd2xx.dll", EntryPoint="FT_GetDeviceInfoDetail",CharSet=CharSet.Ansi)]
		private static extern FT_STATUS GetDeviceInfoDetail1(uint index,out uint flags,out uint type,out uint ID,out uint LocId,
			[In, Out] byte[] serialNumber,
			[In, Out] byte[] description);


		/* EEPROM functions */
		[DllImport("ftd2xx.dll", EntryPoint="FT_ReadEE")]
		public static extern FT_STATUS ReadEE(IntPtr handle,uint wordOffset,out uint value);

		[DllImport("ftd2xx.dll", EntryPoint="FT_WriteEE")]
		public static extern FT_STATUS WriteEE(IntPtr handle,uint wordOffset, uint value);

		[DllImport("ftd2xx.dll", EntryPoint="FT_EraseEE")]
		public static extern FT_STATUS EraseEE(IntPtr handle);

		[DllImport("ftd2xx.dll", EntryPoint="FT_EE_Read")]
		public static extern FT_STATUS EE_Read(IntPtr handle,[In, Out] byte[] programData);

		[DllImport("ftd2xx.dll", EntryPoint="FT_EE_ReadEx")]
		public static extern FT_STATUS EE_ReadEx(IntPtr handle,[In, Out] byte[] programData,[In, Out] byte[] manufacturer,
					[In, Out] byte[] manufacturerId,[In, Out] byte[] description,[In, Out] byte[] serialNumber);

		[DllImport("ftd2xx.dll", EntryPoint="FT_EE_Program")]
		public static extern FT_STATUS EE_Program(IntPtr handle,[In, Out] byte[] programData);

		[DllImport("ftd2xx.dll", EntryPoint="FT_EE_ProgramEx")]
		public static extern FT_STATUS EE_ProgramEx(IntPtr handle,[In, Out] byte[] programData,[In, Out] byte[] manufacturer,
					[In, Out] byte[] manufacturerId,[In, Out] byte[] description,[In, Out] byte[] serialNumber);

		[DllImport("ftd2xx.dll", EntryPoint="FT_EE_UARead")]
		public static extern FT_STATUS EE_UARead(IntPtr handle, [In, Out] byte[] data,uint nBytes,out uint nBytesRead);

		[DllImport("ftd2xx.dll", EntryPoint="FT_EE_UAWrite")]
		public static extern FT_STATUS EE_UAWrite(IntPtr handle, [In, Out] byte[] data, uint nBytes);

		[DllImport("ftd2xx.dll", EntryPoint="FT_EE_UASize")]
		public static extern FT_STATUS EE_UASize(IntPtr handle,out uint size);



		/* Overload functions */
		public static FT_STATUS ListNumberDevices(out uint nDevices)
		{
			FT_STATUS ftStatus;
			IntPtr pvoid = System.IntPtr.Zero;
			ftStatus = ListDevices_1(out nDevices,pvoid,FT_LIST_NUMBER_ONLY);
			return ftStatus;
		}

		public static FT_STATUS ListDeviceDescription(int index, out string description)
		{
			// Device strings must fit in 256 bytes, including the terminating zero.
			byte[] byteArray = new byte[256];

			// The status is returned, but the buffer is decoded either way.
			FT_STATUS ftStatus = ListDevices_2(index,byteArray,(FT_LIST_BY_INDEX|FT_OPEN_BY_DESCRIPTION));

			ASCIIEncoding a = new ASCIIEncoding();

			// Starts at the full length so that a buffer with no zero byte decodes whole;
			// otherwise the first zero cuts it, so bytes 'A','B',0 give k = 2 and the string "AB".
			int k = byteArray.Length;

			for(int i=0;i<byteArray.Length;i++)
			{
				// Find terminating char
				if(byteArray[i] == 0)
				{
					k = i;
					break;
				}
			}

			description = a.GetString(byteArray,0,k);

			return ftStatus;
		}

		public static FT_STATUS ListDeviceSerialNumber(int index, out string serialNumber)
		{
			byte[] byteArray = new byte[256];

			// Decoded the same way as in ListDeviceDescription, but FT_OPEN_BY_SERIAL_NUMBER asks
			// for the serial number instead.
			FT_STATUS ftStatus = ListDevices_2(index,byteArray,(FT_LIST_BY_INDEX|FT_OPEN_BY_SERIAL_NUMBER));

			ASCIIEncoding a = new ASCIIEncoding();

			int k = byteArray.Length;

			for(int i=0;i<byteArray.Length;i++)
			{
				// Find terminating char
				if(byteArray[i] == 0)
				{
					k = i;
					break;
				}
			}

			serialNumber = a.GetString(byteArray,0,k);

			return ftStatus;
		}

        /* Extended API Functions */

		public static FT_STATUS GetDeviceInfo(IntPtr handle,out DeviceInfo deviceInfo)
		{
			// Created before the call so that its Type and ID fields can be passed by ref.
			deviceInfo = new DeviceInfo();

			byte[] sn = new byte[16];
            byte[] desc = new byte[64];

			FT_STATUS ftStatus = GetDeviceInfo1(handle,ref deviceInfo.Type,ref deviceInfo.ID,sn,desc,System.IntPtr.Zero);

			ASCIIEncoding a = new ASCIIEncoding(); 

			int k = 0;
			for(int i=0;i<16;i++)
			{
				// Find terminating char
				if(sn[i] == 0)
				{
					k = i;
					break;
				}
			}

			deviceInfo.SerialNumber = a.GetString(sn,0,k);

			// Reset to the full 64 so that a description with no zero byte decodes whole.
			k = 64;
			for(int i=0;i<64;i++)
			{
				// Find terminating char
				if(desc[i] == 0)
				{
					k = i;
					break;
				}
			}

			deviceInfo.Description = a.GetString(desc,0,k);

			return ftStatus;
		}

		public static FT_STATUS GetDeviceInfoList(out DeviceListInfoNode[] deviceListInfoNode, ref uint nElements)
		{
			// Any value passed in is discarded; on return nElements holds the count the driver
			// reports.
			nElements = 0;

			FT_STATUS ftStatus;
            ASCIIEncoding a = new ASCIIEncoding();

			// This status is overwritten below, so only the status of GetDeviceInfoList1 reaches
			// the caller.
			ftStatus = CreateDeviceInfoList(ref nElements);

			// Each record holds four 32-bit values at offsets 0, 4, 8 and 12 (Flags, Type, ID,
			// LocId), a 16-byte serial number at 16, a 64-byte description at 32 and a 32-bit
			// handle at 96, 100 bytes in all.
			int DeviceInfoSize = 16 + 64 + 20; // 100 bytes. One DeviceInfo struct

			// Sized from the count just reported; with zero devices both arrays are empty and the
			// loop below does nothing.
			byte[] deviceInfoList = new byte[(DeviceInfoSize * nElements)];

			deviceListInfoNode = new DeviceListInfoNode[nElements];

			// This call updates nElements again, and the loop uses that new value.
			ftStatus = GetDeviceInfoList1(deviceInfoList,ref nElements);

			for(int i=0;i<nElements;i++)
			{
                // Start of record i: for i = 2, n = 200, so Type comes from bytes 204..207 and the
                // description from bytes 232..295.
                int n = DeviceInfoSize * i;

				deviceListInfoNode[i] = new DeviceListInfoNode();

				deviceListInfoNode[i].Flags = BitConverter.ToUInt32(deviceInfoList,n);
				deviceListInfoNode[i].Type  = BitConverter.ToUInt32(deviceInfoList,4+n);
				deviceListInfoNode[i].ID    = BitConverter.ToUInt32(deviceInfoList,8+n);
				deviceListInfoNode[i].LocId = BitConverter.ToUInt32(deviceInfoList,12+n);
				// The serial number and description are decoded at their full fixed widths, with
				// no search for a terminating zero.
				deviceListInfoNode[i].SerialNumber = a.GetString(deviceInfoList,16+n,16);
				deviceListInfoNode[i].Description  = a.GetString(deviceInfoList,32+n,64);
				deviceListInfoNode[i].handle  = (IntPtr)BitConverter.ToUInt32(deviceInfoList,96+n);
			}
			return ftStatus;
		}
	}
}
