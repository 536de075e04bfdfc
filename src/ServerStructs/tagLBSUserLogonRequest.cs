using System;

namespace SOLRILIN.ServerStructs
{
	/// <summary>
	/// This class holds the LBSUserLogonRequest structure
	/// that is required for sending the login request to the server.
	/// </summary>
	public class tagLBSUserLogonRequest
	{
		public SOLRILIN.ServerStructs.tagInfoFeedMsgHeader m_objInfoFeedMsgHeader;
		public byte[] m_btUserId;
		public byte[] m_btPassword;
		
		public tagLBSUserLogonRequest()
		{
			m_objInfoFeedMsgHeader = new SOLRILIN.ServerStructs.tagInfoFeedMsgHeader();
			m_btUserId = new byte[16];
			m_btPassword = new byte[16];
		}

		/// <summary>
		/// This function has to be called after initializing the instance of
		/// tagLBSUserLogonRequest object.
		/// </summary>
		/// <param name="f_strUserId">User Name.</param>
		/// <param name="f_strPassword">Password</param>
		/// <returns>
		/// 0 if successful, -1 on error.
		/// </returns>
		public short Update(string f_strUserId, string f_strPassword)
		{
			try
			{
				// Header is filled first, so a later failure still leaves these values set.
				m_objInfoFeedMsgHeader.m_nSegmentId = 1;
				m_objInfoFeedMsgHeader.m_nInstrumentType = 1;
				m_objInfoFeedMsgHeader.m_nMsgCategory = 1;
				m_objInfoFeedMsgHeader.m_nMsgCode = 10042;
				m_objInfoFeedMsgHeader.m_nMsgTimeStamp = 0;
				m_objInfoFeedMsgHeader.m_nMsgLength = 91;

				// Pads with NUL to 16 characters counted from the trimmed length; "user" gets 12.
				// Longer values pass through uncut.
				for(int i = f_strUserId.Trim().Length; i < 16; i++)
				{
					f_strUserId = f_strUserId + '\0';
				}

				m_btUserId = Utilities.GetBytes(f_strUserId);

				for(int i = f_strPassword.Trim().Length; i < 16; i++)
				{
					f_strPassword = f_strPassword + '\0';
				}

				m_btPassword = Utilities.GetBytes(f_strPassword);

				return 0;
			}
			catch(Exception)
			{
				return -1;
			}
		}
	}
}
