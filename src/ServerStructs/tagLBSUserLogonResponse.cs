using System;
using System.IO;
using System.Net;

namespace SOLRILIN.ServerStructs
{
	/// <summary>
	/// Summary description for tagLBSUserLogonResponse.
	/// </summary>
	public class tagLBSUserLogonResponse
	{
		public tagInfoFeedMsgHeader m_objInfoFeedMsgHeader;
		public int m_nErrorCode;
		public byte[] m_btReplyText;
		public byte[] m_btUserId;
		public byte[] m_btServerIPAddress;
		public int m_nServerPortNo;
		
		public tagLBSUserLogonResponse()
		{
			m_objInfoFeedMsgHeader = new tagInfoFeedMsgHeader();
			m_nErrorCode = 0;
			m_btReplyText = new byte[256];
			m_btUserId = new byte[16];
			m_btServerIPAddress = new byte[51];
			// The port is the last field read, so on a new object it stays -1 until Update returns
			// 0.
			m_nServerPortNo = -1;

		}

		/// <summary>
		/// Updates the Response Object.
		/// </summary>
		/// <param name="f_objStream"> Stream to update the Response from during
		/// first fetch of Header then the following message.</param>
		/// <returns>
		/// 0 is successful, -1 on error.
		/// </returns>
		public short Update(Stream f_objStream)
		{
			try
			{
				if(-1 == m_objInfoFeedMsgHeader.Update(f_objStream))
				{
					return -1;
				}
				BinaryReader objReader = new BinaryReader(f_objStream);
				// Body layout after the header: error code 4, reply text 256, user id 16, server
				// address 51, port 4, integers big-endian, 331 bytes in all.
				m_nErrorCode = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_btReplyText = objReader.ReadBytes(256);
				m_btUserId = objReader.ReadBytes(16);
				// If the stream ends early ReadBytes returns a shorter array, and the ReadInt32
				// after it throws, so Update returns -1.
				m_btServerIPAddress = objReader.ReadBytes(51);
				m_nServerPortNo = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				return 0;
			}
			catch(Exception)
			{
				return -1;
			}
		}
	}
}
