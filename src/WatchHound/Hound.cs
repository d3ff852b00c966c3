/*
 * Drives a device over a shared Portal: commands go out as short byte arrays through Port.Write,
 * and replies come back through the NewRecord event. Identification is a chain: GetID asks for the
 * product ID, a WatchHound ID triggers the firmware request, and the firmware reply triggers the
 * serial request, whose reply marks State.Validation as loaded. Engage and Identify start that
 * chain and block for up to two seconds before checking IdOk. Measurement records are parsed into
 * MeasureData and raised through OnMeasureData, and every record also raises OnData with its ID.
 */
using System;
using System.Timers;
using System.Threading;
using System.Text;
using Evrafen.Connection;

namespace WatchHound
{
	public class Hound
	{
		private EVRAFENParser bparser = new EVRAFENParser();
		private AutoResetEvent autoEvent = new AutoResetEvent( false );

		public const int cmdGetFirmwareVersion = 0x01;
		public const int cmdGetSerialNumber = 0x02;
		public const int cmdReporting = 0x03;
		public const int cmdUnlock = 0x05;
		public const int cmdGetProductId = 0x72;

		public const int rspGetFirmwareVersion = 0x01;
		public const int rspGetSerialNumber = 0x02;
		public const int rspReporting = 0x03;
		public const int rspUnlock = 0x05;
		public const int rspMeasurementData = 0x10;
		public const int rspGetProductId = 0x72;

		public const byte US_BAND = 0;
		public const byte EU_BAND = 1;

		public const byte CT_NONE = 0;
		public const byte CT_USB = 1;
		public const byte CT_TCPIP = 2;

		//    Current Mode
		public const byte IDLE_MODE = 0;
		public const byte MEASURE_MODE = 1;

		public bool PacketReceived = false;
		public bool ItsAlive = false;
		public string FirmwareVersion = "Not Acquired";
		public string SerialNumber = "Not Acquired";
		public bool Connected = false;

		public byte CurrentMode = IDLE_MODE;
		public byte ConnectionType = CT_NONE;

		public ushort ProductId = 0;
		public const ushort PT_NONE = 0;
		public const ushort PT_WATCHHOUND = 0x1100;




		public MeasureData MData;

		/////////////////////////////////////////

		private Evrafen.Connection.USB usb = null;
		private Evrafen.Connection.Portal Port;

		///////////////////////////////////////////

		private byte RecID = 0;
		private byte[] RecData = null;
		private uint RecLength = 0;

		bool IdTest = false;
		bool IdOk = false;


		///////////////////////////////////////////
		//   Constructor
		///////////////////////////////////////////
		//               passes in a true static Portal - never deleted
		public Hound( Portal p )
		{
			// The subscription is made once here and never removed, so the Portal keeps this Hound
			// reachable for as long as the Portal lives.
			Port = p;
			Port.NewRecord += new RecordEventHandler( Port_NewRecord );
		}


		//////////////////////////////////////////////////////////////////
		//      Handles New Data
		//////////////////////////////////////////////////////////////////
		private void Port_NewRecord( object sender, RecordEventArgs e )
		{
			// The last record's ID, payload and length are kept and PacketReceived is set whatever
			// the ID; records with IDs not handled below only reach OnData.
			RecID = e.ID;
			RecData = e.Data;
			RecLength = e.Length;
			PacketReceived = true;

			switch( e.ID )
			{
				case rspGetFirmwareVersion:
					StoreFirmwareVersion( RecData, RecLength );
					GetSerialNumber();
					break;
				case rspGetSerialNumber:
					StoreSerialNumber( RecData, RecLength );
					State.Validation = State.VS_LOADED;
					break;
				case rspGetProductId:
					StoreProductId( RecData, RecLength );
					// Only a WatchHound product continues the chain; any other ID ends it with
					// IdOk false.
					if( ProductId == PT_WATCHHOUND )
					{
						GetFirmwareVersion();
					}
					break;
				case rspMeasurementData:
					MData = new MeasureData();
					MData.Load( RecData, RecLength );
					NewMeasureData( MData );
					break;
			}
			Data d = new Data();
			d.id = e.ID;
			NewData( d );
		}

		///////////////////////////////////////////////////////////////////////////
		//
		//                       Commands
		//
		///////////////////////////////////////////////////////////////////////////

		public void GetFirmwareVersion()
		{
			byte[] b = new byte[1];
			b[0] = cmdGetFirmwareVersion;
			Port.Write( b, 1 );
		}


		public void GetSerialNumber()
		{
			byte[] b = new byte[1];
			b[0] = cmdGetSerialNumber;
			Port.Write( b, 1 );
		}


		public void StartMeasurement()
		{
			// The second byte switches reporting: 1 here turns it on, and StopMeasurement sends 0.
			byte[] b = new byte[2];
			b[0] = cmdReporting;
			b[1] = 0x01;
			Port.Write( b, 2 );
		}

		public void StopMeasurement()
		{
			byte[] b = new byte[2];
			b[0] = cmdReporting;
			b[1] = 0x00;
			Port.Write( b, 2 );
		}


		///////////////////////////////////////////////////////
		//       Returns {Connected status, sn, fw}
		///////////////////////////////////////////////////////
		public bool Engage( out string sn, out string fw )
		{
			sn = "";
			fw = "";
			GetID();
			// IdOk turns true as soon as the product-ID reply arrives, before the firmware and
			// serial replies, so sn and fw can still hold "Not Acquired" or an earlier value when
			// this returns.
			autoEvent.WaitOne( 2000, false );
			if( IdOk == true )
			{
				sn = SerialNumber;
				fw = FirmwareVersion;
				// Measurements start only on success; Identify runs the same handshake without
				// starting them.
				StartMeasurement();
				return true;
			}
			return false;
		}


		public bool Identify( out string sn, out string fw )
		{
			sn = "";
			fw = "";
			IdTest = true;
			GetID();
			autoEvent.WaitOne( 2000, false );
			IdTest = false;
			if( IdOk == true )
			{
				sn = SerialNumber;
				fw = FirmwareVersion;
				return true;
			}
			return false;
		}


		private void GetID()
		{
			byte[] b = new byte[1];
			b[0] = cmdGetProductId;
			// Cleared before sending so that a result from an earlier call cannot count as the
			// reply to this one.
			IdOk = false;
			Port.Write( b, 1 );
		}


		/////////////////////////////////////////////////////////////////////

		private void StoreFirmwareVersion( Byte[] data, uint length )
		{
			FirmwareVersion = Encoding.ASCII.GetString( data, 0, (int)length );
			Evrafen.Status.Add( "Firmware Version = " + FirmwareVersion );
		}


		private void StoreSerialNumber( Byte[] data, uint length )
		{
			// Always the first six bytes, whatever length says.
			SerialNumber = Encoding.ASCII.GetString( data, 0, 6 );
			Evrafen.Status.Add( "Serial Number = " + SerialNumber );
		}


		private void StoreProductId( Byte[] data, uint length )
		{
			// Read in the machine's byte order; on a little-endian host, bytes 0x00, 0x11 give
			// 0x1100, the WatchHound ID.
			ProductId = BitConverter.ToUInt16( data, 0 );
			if( ProductId == PT_WATCHHOUND )
			{
				IdOk = true;
			}
			else
			{
				IdOk = false;
			}
		}



		///////////////////////////////////////////////////////////////////////////
		//
		//                       Events
		//
		///////////////////////////////////////////////////////////////////////////

		public event DataHandler OnData;
		protected virtual void NewData( Data d )
		{
			if( OnData != null ) OnData( this, d );
		}

		public event MeasureDataHandler OnMeasureData;
		protected virtual void NewMeasureData( MeasureData d )
		{
			if( OnMeasureData != null ) OnMeasureData( this, d );
		}
	}
}
