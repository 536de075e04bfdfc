/*
 * Reads a logon reply from a stream: first the shared message header through
 * tagInfoFeedMsgHeader.Update, then a fixed-layout body in a set order. Integer fields are
 * converted from network byte order, while the reply text and user id are kept as raw bytes.
 * Update returns 0 on success and -1 when the header read fails or any read throws, in which case
 * the fields read before the failure keep their new values.
 */
using System;
using System.Net;
using System.IO;

namespace SOLRILIN.ServerStructs
{
	/// <summary>
	/// Summary description for tagInfoFeedLogOnResponse.
	/// </summary>
	public class tagInfoFeedLogOnResponse
	{
		public tagInfoFeedMsgHeader m_objInfoFeedMsgHeader;
		public int m_nErrorCode;
		public byte[] m_btReplyText;
		public byte[] m_btUserId;
		public int m_nUserCategory;
		public short m_nUserStatus;
		public short m_nCheckProfileBased;
		public int m_nMaxBroadCastLimit;
		public short m_nAllAllowed;
		public int m_nNoOfRecord;
		

		public tagInfoFeedLogOnResponse()
		{
			m_objInfoFeedMsgHeader = new tagInfoFeedMsgHeader();
			m_nErrorCode = 0;
			m_btReplyText = new byte[256];
			m_btUserId = new byte[16];
			m_nUserCategory = 0;
			m_nUserStatus = 0;
			m_nCheckProfileBased = 0;
			m_nMaxBroadCastLimit = 0;
			m_nAllAllowed = 0;
			m_nNoOfRecord = 0;

			
		}

		/// <summary>
		/// This function reads the header and then the logon response from the stream.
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
				// The field order and sizes here must match the sender's layout, because a single
				// misplaced read shifts every later field.
				BinaryReader objReader = new BinaryReader(f_objStream);
				m_nErrorCode = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				// ReadBytes can return fewer bytes than asked when the stream ends, so these
				// arrays may be shorter than 256 and 16.
				m_btReplyText = objReader.ReadBytes(256);
				m_btUserId = objReader.ReadBytes(16);
				m_nUserCategory = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nUserStatus = IPAddress.NetworkToHostOrder(objReader.ReadInt16());
				m_nCheckProfileBased = IPAddress.NetworkToHostOrder(objReader.ReadInt16());
				m_nMaxBroadCastLimit = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nAllAllowed = IPAddress.NetworkToHostOrder(objReader.ReadInt16());
				m_nNoOfRecord = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				return 0;
			}
			catch(Exception)
			{
				return -1;
			}
		}
	}
}
