// The SBS socket, the binary live feed: the client's logon (with its new password) and its start and stop requests.
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace QuoteServer
{
	// One client connection of the SBS: its logon, its requests and the frames written to it.
	public class SbsConnection
	{
		public NetworkStream Stream;
		public User User;
		readonly object m_objWriteLock = new object();

		// Writes the messages as one frame.
		public void Send(byte[] f_baMessages)
		{
			byte[] baFrame = Frame.Wrap(f_baMessages);
			lock (m_objWriteLock)
				Stream.Write(baFrame, 0, baFrame.Length);
		}
	}

	// The streaming server: 10000 logon → 10001, then start/stop requests handed to Feed; keep-alives are ignored.
	public static class Sbs
	{
		public static void Start(int f_nPort)
		{
			Frame.Listen(f_nPort, delegate (TcpClient objClient)
			{
				SbsConnection objConnection = new SbsConnection { Stream = objClient.GetStream() };
				byte[] baLogon = Frame.Read(objConnection.Stream);
				if (baLogon == null || Frame.Int32(baLogon, 10) != 10000)
					return;
				User objUser = Data.FindUser(Frame.Text(baLogon, 34, 16));
				bool bOk = objUser != null && objUser.Password == Frame.Text(baLogon, 50, 16);
				if (bOk)
					objUser.NewPassword = Frame.Text(baLogon, 66, 16);

				byte[] baBody = new byte[328 - Frame.HeaderLength];
				Frame.PutInt32(baBody, 0, bOk ? 0 : 1);
				Frame.PutText(baBody, 4, 256, bOk ? "Logon successful" : "Invalid user id or password");
				objConnection.Send(Frame.Message(1, 1, 10001, baBody));
				if (!bOk)
					return;
				objConnection.User = objUser;
				try
				{
					byte[] baRequest;
					while ((baRequest = Frame.Read(objConnection.Stream)) != null)
					{
						if (Frame.Int32(baRequest, 0) != 1)
							Feed.OnRequest(objConnection, baRequest);
					}
				}
				finally
				{
					Feed.OnClosed(objConnection);
				}
			});
		}
	}
}
