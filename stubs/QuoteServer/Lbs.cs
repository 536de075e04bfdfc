// The LBS socket, the logon balancer: the first logon of the client, answered with the SBS address.
using System;
using System.Net.Sockets;

namespace QuoteServer
{
	// The logon balancer: checks the 10042 logon against data/users.txt and hands out the SBS address (10043).
	public static class Lbs
	{
		public static void Start(int f_nPort, int f_nSbsPort)
		{
			Frame.Listen(f_nPort, delegate (TcpClient objClient)
			{
				NetworkStream objStream = objClient.GetStream();
				byte[] baRequest = Frame.Read(objStream);
				if (baRequest == null || Frame.Int32(baRequest, 10) != 10042)
					return;
				string strUser = Frame.Text(baRequest, 34, 16);
				User objUser = Data.FindUser(strUser);
				bool bOk = objUser != null && objUser.Password == Frame.Text(baRequest, 50, 16);

				byte[] baBody = new byte[365 - Frame.HeaderLength];
				Frame.PutInt32(baBody, 0, bOk ? 0 : 1);
				Frame.PutText(baBody, 4, 256, bOk ? "Logon successful" : "Invalid user id or password");
				Frame.PutText(baBody, 260, 16, strUser);
				if (bOk)
				{
					Frame.PutText(baBody, 276, 51, "127.0.0.1");
					Frame.PutInt32(baBody, 327, f_nSbsPort);
				}
				byte[] baFrame = Frame.Wrap(Frame.Message(1, 1, 10043, baBody));
				objStream.Write(baFrame, 0, baFrame.Length);
				objStream.Flush();
				objClient.Client.Shutdown(SocketShutdown.Send);
				objStream.Read(new byte[16], 0, 16);
			});
		}
	}
}
