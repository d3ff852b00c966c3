namespace Evrafen.Connection
{
	using System;
	using System.Diagnostics;

	/// <summary>
	/// Transport abstraction; Read and Write report partial transfers through their return counts.
	/// </summary>
	public interface IConnection
	{
		///	<summary>
		///	Connect to the device.
		///	</summary>
		///	<param name="devnum">Device Number.</param>
		///	<returns>FALSE for open failure. TRUE for open success.</returns>
		bool Open(uint devnum);

		///	<summary>
		///	Disconnect to the device.
		///	</summary>
		///	<returns>Void.</returns>
		void Close();

		///	<summary>
		///	Read from FIFO RX buffer.
		///	</summary>
		///	<param name="buffer">Data buffer.</param>
		///	<param name="maxlen">Number of bytes to read.</param>
		///	<returns>Number of bytes actually read.</returns>
		int Read(ref byte[] buffer, uint maxlen);

		///	<summary>
		///	Writes data into FIFO TX buffer.
		///	</summary>
		///	<param name="buffer">Data buffer.</param>
		///	<param name="length">Number of bytes to write.</param>
		///	<returns>Number of bytes actually written.</returns>
		int Write(byte[] buffer, uint length);
	}

	/// <summary>
	/// Same byte-at-a-time framing contract as the static Parser.
	/// </summary>
	public interface IParser
	{
		void Reset();
		int Process(byte data); // Takes a byte of data and processes it
		bool RecordComplete();  // Return true if a complete record was parsed
		void Format(byte[] inrec, uint inlen); //Format the data packet for transmission

		byte RecordID { get; set; }
		uint RecordLength { get; set; }
		byte[] RecordData { get; set;}
		byte[] RecordOut { get; set; }
		uint RecordOutLength { get; set;}
	}
}
