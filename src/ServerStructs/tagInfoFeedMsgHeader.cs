using System;
using System.Net;
using System.IO;

namespace SOLRILIN.ServerStructs
{
	/// <summary>
	/// Summary description for tagInfoFeedMsgHeader.
	/// </summary>
	public class tagInfoFeedMsgHeader
	{
		public int m_nSegmentId;
		public short m_nMsgCategory;
		public int m_nInstrumentType;
		public int m_nMsgCode;
		public int m_nMsgTimeStamp;
		public byte[] m_btMsgVersion;
		public int m_nMsgLength;

		public tagInfoFeedMsgHeader()
		{
			m_nSegmentId = 0;
			m_nMsgCategory = 0;
			m_nInstrumentType = 0;
			m_nMsgCode = 0;
			m_nMsgTimeStamp = 0;
			m_btMsgVersion = new byte[12];
			m_nMsgLength = 0;
		}

		/// <summary>
		/// This function reads the message header from the stream.
		/// </summary>
		/// <param name="f_objStream">Stream to read the header from.</param>
		/// <returns>0 if successful, -1 on error.</returns>
		public short Update(Stream f_objStream)
		{
			// Wire layout, 34 bytes: segment 4, category 2, instrument type 4, code 4, timestamp
			// 4, version 12, length 4, integers big-endian. Update and ToByteArray must keep the
			// same order and widths.
			try
			{
				// Disposing this reader would also close f_objStream, which the response classes
				// keep reading after the header.
				BinaryReader objReader = new BinaryReader(f_objStream);
				m_nSegmentId = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nMsgCategory = IPAddress.NetworkToHostOrder(objReader.ReadInt16());
				m_nInstrumentType = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nMsgCode = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				// A stream that ends mid-header makes ReadInt32 throw EndOfStreamException, which
				// becomes -1 here.
				m_nMsgTimeStamp = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_btMsgVersion = objReader.ReadBytes(12);
				m_nMsgLength = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				return 0;
			}
			catch(Exception)
			{
				return -1;
			}
		}

		/// <summary>
		/// This function writes the message header in network byte order.
		/// </summary>
		/// <returns>The header as a byte array, or null on error.</returns>
		public byte[] ToByteArray()
		{
			try
			{
				MemoryStream objStream = new MemoryStream();
				BinaryWriter objWriter = new BinaryWriter(objStream);
				objWriter.Write(IPAddress.HostToNetworkOrder(m_nSegmentId));
				// The short overload of HostToNetworkOrder keeps the field 2 bytes wide, matching
				// ReadInt16 in Update.
				objWriter.Write(IPAddress.HostToNetworkOrder(m_nMsgCategory));
				objWriter.Write(IPAddress.HostToNetworkOrder(m_nInstrumentType));
				objWriter.Write(IPAddress.HostToNetworkOrder(m_nMsgCode));
				objWriter.Write(IPAddress.HostToNetworkOrder(m_nMsgTimeStamp));
				// The version bytes are written as they are, so the header is only 34 bytes when
				// m_btMsgVersion holds exactly 12; a null array throws and yields null.
				objWriter.Write(m_btMsgVersion);
				objWriter.Write(IPAddress.HostToNetworkOrder(m_nMsgLength));
				return objStream.ToArray();
			}
			catch(Exception)
			{
				return null;
			}
		}
	}
}
