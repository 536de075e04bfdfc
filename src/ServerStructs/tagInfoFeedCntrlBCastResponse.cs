using System;
using System.IO;
using System.Net;

namespace SOLRILIN.ServerStructs
{
	/// <summary>
	/// Summary description for tagInfoFeedCntrlBCastResponse.
	/// </summary>
	public class tagInfoFeedCntrlBCastResponse
	{
		/// <summary>
		/// Fields are filled in the order they appear on the wire, and must stay in that order.
		/// </summary>
		public SOLRILIN.ServerStructs.tagInfoFeedMsgHeader m_objInfoFeedMsgHeader;
		public int m_nErrorCode;
		public short m_nMessageTag;
		public int m_nMsgLength;
		public byte[] m_btMessage;
		
		public tagInfoFeedCntrlBCastResponse()
		{
			m_objInfoFeedMsgHeader = new SOLRILIN.ServerStructs.tagInfoFeedMsgHeader();
			m_nErrorCode = 0;
			m_nMessageTag = 0;
			m_nMsgLength = 0;
			m_btMessage = new byte[256];
		}

		/// <summary>
		/// This function reads the header and then the control broadcast message
		/// from the stream.
		/// </summary>
		/// <param name="f_objStream">Stream to read the response from.</param>
		/// <returns>0 if successful, -1 on error.</returns>
		public short Update(Stream f_objStream)
		{
			try
			{
				if(-1 == m_objInfoFeedMsgHeader.Update(f_objStream))
				{
					return -1;
				}
				BinaryReader objReader = new BinaryReader(f_objStream);
				m_nErrorCode = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nMessageTag = IPAddress.NetworkToHostOrder(objReader.ReadInt16());
				m_nMsgLength = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				// The body length comes from the stream, so it is checked against the fixed
				// 256-byte buffer before any copy; a negative or larger value fails the call.
				if(m_nMsgLength < 0 || m_nMsgLength > m_btMessage.Length)
				{
					return -1;
				}
				int nRead = 0;
				// Stream.Read may return fewer bytes than asked, so this loops until the declared
				// length is in; a return of 0 means the stream ended early.
				while(nRead < m_nMsgLength)
				{
					int nCount = f_objStream.Read(m_btMessage, nRead, m_nMsgLength - nRead);
					if(nCount <= 0)
					{
						return -1;
					}
					nRead += nCount;
				}
				// A length of 0 reads no body, and bytes past m_nMsgLength keep whatever an
				// earlier call left.
				return 0;
			}
			catch(Exception)
			{
				return -1;
			}
		}
	}
}
