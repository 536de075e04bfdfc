// The framing of the LBS and SBS sockets: zlib blocks between <DATA> markers, the message header and its fields.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Ionic.Zlib;

namespace QuoteServer
{
	// The frame of both sockets: "<DATA>\r\n" + 5 digits + zlib block + "\r\n</DATA>", and the 34-byte message header.
	public static class Frame
	{
		public const int HeaderLength = 34;

		public static byte[] Wrap(byte[] f_baMessages)
		{
			byte[] baBlock = ZlibStream.CompressBuffer(f_baMessages);
			MemoryStream objStream = new MemoryStream();
			byte[] baHead = Encoding.ASCII.GetBytes("<DATA>\r\n" + baBlock.Length.ToString("00000"));
			objStream.Write(baHead, 0, baHead.Length);
			objStream.Write(baBlock, 0, baBlock.Length);
			byte[] baTail = Encoding.ASCII.GetBytes("\r\n</DATA>");
			objStream.Write(baTail, 0, baTail.Length);
			return objStream.ToArray();
		}

		// Reads one frame from the stream and returns its inflated block, or null when the peer has closed.
		public static byte[] Read(Stream f_objStream)
		{
			byte[] baHead = ReadExactly(f_objStream, 13);
			if (baHead == null)
				return null;
			int nLength = int.Parse(Encoding.ASCII.GetString(baHead, 8, 5));
			byte[] baBlock = ReadExactly(f_objStream, nLength + 9);
			if (baBlock == null)
				return null;
			byte[] baZlib = new byte[nLength];
			Buffer.BlockCopy(baBlock, 0, baZlib, 0, nLength);
			return ZlibStream.UncompressBuffer(baZlib);
		}

		static byte[] ReadExactly(Stream f_objStream, int f_nCount)
		{
			byte[] baData = new byte[f_nCount];
			int nRead = 0;
			while (nRead < f_nCount)
			{
				int n = f_objStream.Read(baData, nRead, f_nCount - nRead);
				if (n <= 0)
					return null;
				nRead += n;
			}
			return baData;
		}

		// A message with the 34-byte header in front of the body; MsgLength is the total length.
		public static byte[] Message(int f_nSeg, int f_nInst, int f_nCode, byte[] f_baBody)
		{
			MemoryStream objStream = new MemoryStream();
			BinaryWriter objWriter = new BinaryWriter(objStream);
			objWriter.Write(IPAddress.HostToNetworkOrder(f_nSeg));
			objWriter.Write(IPAddress.HostToNetworkOrder((short)1));
			objWriter.Write(IPAddress.HostToNetworkOrder(f_nInst));
			objWriter.Write(IPAddress.HostToNetworkOrder(f_nCode));
			objWriter.Write(IPAddress.HostToNetworkOrder(Market.Now));
			objWriter.Write(new byte[12]);
			objWriter.Write(IPAddress.HostToNetworkOrder(HeaderLength + f_baBody.Length));
			objWriter.Write(f_baBody);
			return objStream.ToArray();
		}

		public static int Int32(byte[] f_baData, int f_nOffset)
		{
			return IPAddress.NetworkToHostOrder(BitConverter.ToInt32(f_baData, f_nOffset));
		}

		public static short Int16(byte[] f_baData, int f_nOffset)
		{
			return IPAddress.NetworkToHostOrder(BitConverter.ToInt16(f_baData, f_nOffset));
		}

		// A NUL-padded ASCII field.
		public static string Text(byte[] f_baData, int f_nOffset, int f_nLength)
		{
			string str = Encoding.ASCII.GetString(f_baData, f_nOffset, f_nLength);
			int n = str.IndexOf('\0');
			return (n >= 0 ? str.Substring(0, n) : str).Trim();
		}

		public static void PutText(byte[] f_baData, int f_nOffset, int f_nLength, string f_strText)
		{
			byte[] ba = Encoding.ASCII.GetBytes(f_strText);
			Buffer.BlockCopy(ba, 0, f_baData, f_nOffset, Math.Min(ba.Length, f_nLength));
		}

		public static void PutInt32(byte[] f_baData, int f_nOffset, int f_nValue)
		{
			Buffer.BlockCopy(BitConverter.GetBytes(IPAddress.HostToNetworkOrder(f_nValue)), 0, f_baData, f_nOffset, 4);
		}

		// Accepts connections on 127.0.0.1 and serves each on its own thread.
		public static void Listen(int f_nPort, Action<TcpClient> f_objServe)
		{
			TcpListener objListener = new TcpListener(IPAddress.Loopback, f_nPort);
			objListener.Start();
			new System.Threading.Thread(delegate ()
			{
				while (true)
				{
					TcpClient objClient = objListener.AcceptTcpClient();
					new System.Threading.Thread(delegate ()
					{
						try { f_objServe(objClient); }
						catch (Exception) { }
						finally { objClient.Close(); }
					}) { IsBackground = true }.Start();
				}
			}) { IsBackground = true }.Start();
		}
	}
}
