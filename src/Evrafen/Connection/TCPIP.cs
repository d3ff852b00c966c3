namespace Evrafen.Connection
{
	using System;
	using System.Net.Sockets;

	/// <summary>
	/// IConnection over a TCP client, with the same Read and Write contract as USB.
	/// </summary>
	public class TCPIP : IConnection
	{
		private string ip;
		private int port;
		private TcpClient client;
		private NetworkStream stream;

		public TCPIP(string ip, int port)
		{
			this.ip = ip;
			this.port = port;
		}

		public bool Open(uint devnum)
		{
			try
			{
				client = new TcpClient();
				client.Connect(ip, port);
				stream = client.GetStream();
				return true;
			}
			catch (SocketException)
			{
				client.Close();
				return false;
			}
		}

		public void Close()
		{
			if (client != null)
				client.Close();
		}

		public int Read(ref byte[] buffer, uint maxlen)
		{
			// -1 when nothing is waiting, as USB.Read.
			if (!stream.DataAvailable)
				return -1;
			return stream.Read(buffer, 0, (int)Math.Min(maxlen, (uint)buffer.Length));
		}

		public int Write(byte[] buffer, uint length)
		{
			stream.Write(buffer, 0, (int)length);
			return (int)length;
		}
	}
}
