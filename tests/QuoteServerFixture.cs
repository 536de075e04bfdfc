using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using SOLRILIN;

namespace SOLRILIN.Tests
{
	// Starts the stand-in quote server once, in this process, on free loopback ports, and points the client at it the
	// way the shipped AppSettings.dat does.
	public static class QuoteServerFixture
	{
		static bool m_bStarted = false;

		public static void Start()
		{
			if (!m_bStarted)
			{
				int nLbs = FreePort(), nSbs = FreePort(), nHttp = FreePort();
				QuoteServer.Program.Start(nLbs, nSbs, nHttp);
				Utilities.ReadSettings();
				ServicePointManager.DefaultConnectionLimit = 10;
				m_bStarted = true;
				AppConstants.m_strLBSDNSAddress = "127.0.0.1";
				AppConstants.m_strLBSPort = nLbs.ToString();
				AppConstants.m_objAppSettings.m_strWebServerName = "127.0.0.1:" + nHttp;
				AppConstants.m_objAppSettings.m_strVirtualDirectory = "/MVMP";
			}
		}

		static int FreePort()
		{
			TcpListener objListener = new TcpListener(IPAddress.Loopback, 0);
			objListener.Start();
			int nPort = ((IPEndPoint)objListener.LocalEndpoint).Port;
			objListener.Stop();
			return nPort;
		}

		// Pumps the message loop until the condition holds or the time runs out.
		public static bool WaitFor(Func<bool> f_objCondition, int f_nMilliseconds = 10000)
		{
			Stopwatch objWatch = Stopwatch.StartNew();
			while (!f_objCondition())
			{
				if (objWatch.ElapsedMilliseconds > f_nMilliseconds)
					return false;
				Application.DoEvents();
				System.Threading.Thread.Sleep(5);
			}
			return true;
		}
	}
}
