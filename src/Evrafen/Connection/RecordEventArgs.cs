namespace Evrafen.Connection
{
	using System;

	/// <summary>
	/// One parsed record: its ID and its data bytes, without the trailing checksum byte.
	/// </summary>
	public class RecordEventArgs : EventArgs
	{
		private byte id;
		private byte[] data;
		private uint length;

		public RecordEventArgs(byte id, byte[] data, uint length)
		{
			this.id = id;
			this.data = data;
			this.length = length;
		}
		public byte ID
		{
			get { return id; }
		}
		public byte[] Data
		{
			get { return data; }
		}
		public uint Length
		{
			get { return length; }
		}
	}
}
