namespace Evrafen.Connection
{
	using System;
	using System.Threading;

	/// <summary>
	/// Joins a parser to a connection: a background reader turns received bytes into NewRecord
	/// events, and Write frames outgoing records with their checksum.
	/// </summary>
	public class Portal
	{
		private IParser parser;
		private IConnection connection;
		private Thread reader;
		private volatile bool reading = false;

		public event RecordEventHandler NewRecord;

		public Portal(IParser parser, IConnection connection)
		{
			this.parser = parser;
			this.connection = connection;
		}

		public bool Connect(uint devnum)
		{
			if (!connection.Open(devnum))
				return false;
			reading = true;
			reader = new Thread(ReadLoop);
			reader.IsBackground = true;
			reader.Start();
			return true;
		}

		private void ReadLoop()
		{
			byte[] buffer = new byte[1024];
			while (reading)
			{
				int count = connection.Read(ref buffer, (uint)buffer.Length);
				if (count <= 0)
				{
					Thread.Sleep(10);
					continue;
				}
				for (int i = 0; i < count; i++)
				{
					parser.Process(buffer[i]);
					if (parser.RecordComplete())
					{
						// The last data byte is the checksum; it is not handed on.
						uint length = parser.RecordLength > 0 ? parser.RecordLength - 1 : 0;
						byte[] data = new byte[length];
						Array.Copy(parser.RecordData, data, length);
						RecordEventArgs e = new RecordEventArgs(parser.RecordID, data, length);
						parser.Reset();
						RecordEventHandler handler = NewRecord;
						if (handler != null)
							handler(this, e);
					}
				}
			}
		}

		/// <summary>
		/// data[0] is the record ID. The checksum byte makes the ID XOR every data byte 0.
		/// </summary>
		public int Write(byte[] data, uint length)
		{
			byte[] record = new byte[length + 1];
			byte checksum = 0;
			for (uint i = 0; i < length; i++)
			{
				record[i] = data[i];
				checksum ^= data[i];
			}
			record[length] = checksum;
			lock (parser)
			{
				parser.Format(record, length + 1);
				return connection.Write(parser.RecordOut, parser.RecordOutLength);
			}
		}

		public void Close()
		{
			reading = false;
			if (reader != null)
				reader.Join();
			connection.Close();
		}
	}
}
