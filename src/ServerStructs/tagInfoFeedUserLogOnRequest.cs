/*
 * Fills a user logon request: Update sets fixed header values and turns the user id, password and
 * optional new password into byte arrays padded with NUL characters. Update returns -1 when any
 * step throws, for example on a null string.
 */
using System;

namespace SOLRILIN.ServerStructs
{
	/// <summary>
	/// Summary description for tagInfoFeedUserLogOnRequest.
	/// </summary>
	public class tagInfoFeedUserLogOnRequest
	{
		public tagInfoFeedMsgHeader m_objInfoFeedMsgHeader;
		public byte[] m_btUserId;
		public byte[] m_btPassword;
		public byte[] m_btNewPassword;
		public byte[] m_btUserIPAddress;
		public byte[] m_btReserved;

		public tagInfoFeedUserLogOnRequest()
		{
			m_objInfoFeedMsgHeader = new tagInfoFeedMsgHeader();
			m_btUserId = new byte[16];
			m_btPassword = new byte[16];
			m_btNewPassword = new byte[16];
			m_btUserIPAddress = new byte[51];
			m_btReserved = new byte[51];
		}

		public short Update(String f_strUserId, String f_strPassword, string f_strNewPassword)
		{
			try
			{
				m_objInfoFeedMsgHeader.m_nSegmentId = 1;
				m_objInfoFeedMsgHeader.m_nInstrumentType = 1;
				m_objInfoFeedMsgHeader.m_nMsgCategory = 1;
				m_objInfoFeedMsgHeader.m_nMsgCode = 10000;
				m_objInfoFeedMsgHeader.m_nMsgTimeStamp = 0;
				m_objInfoFeedMsgHeader.m_nMsgLength = 209;

				// Pads to 16 characters counted from the trimmed length, for example "abc" gets 13
				// NULs, but appends them to the untrimmed string.
				for(int i = f_strUserId.Trim().Length; i < 16;i ++)
				{
					f_strUserId = f_strUserId + '\0';
				}

				m_btUserId = Utilities.GetBytes(f_strUserId);

				for(int i = f_strPassword.Trim().Length; i < 16; i++)
				{
					f_strPassword = f_strPassword + '\0';
				}

				m_btPassword = Utilities.GetBytes(f_strPassword);

				// A blank new password is neither padded nor encoded, so m_btNewPassword keeps its
				// earlier value, which is 16 zero bytes after construction.
				if(f_strNewPassword.Trim() != "" || f_strNewPassword.Trim().Length >0)
				{
					for(int i = f_strNewPassword.Trim().Length; i < 16; i++)
					{
						f_strNewPassword = f_strNewPassword + '\0';
					}
				}
				if(f_strNewPassword.Trim() != "" || f_strNewPassword.Trim().Length > 0)
				{
					m_btNewPassword = Utilities.GetBytes(f_strNewPassword);
				}

				return 0;
			}
			catch(Exception)
			{
				return -1;
			}
		}
	}
}
