using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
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

		// Logs in from the login screen as the user does: user id and password typed, OK pressed; returns when
		// Market Watch is open.
		public static void Login(string f_strUserId, string f_strPassword)
		{
			Start();
			if (AppConstants.m_bLoggedIn && AppConstants.fMarketWatch != null && AppConstants.m_strUserId == f_strUserId)
				return;
			if (AppConstants.fLogin == null)
			{
				AppConstants.fLogin = new frmLogin();
				AppConstants.fLogin.Show();
			}
			Field<TextBox>(AppConstants.fLogin, "txtUser").Text = f_strUserId;
			Field<TextBox>(AppConstants.fLogin, "txtPwd").Text = f_strPassword;
			Invoke(AppConstants.fLogin, "btnOK_Click", null, EventArgs.Empty);
			WaitFor(() => AppConstants.m_bLoggedIn && AppConstants.fMarketWatch != null);
		}

		// A private field of a form, and a private handler called as the control would.
		public static T Field<T>(object f_objForm, string f_strName)
		{
			return (T)f_objForm.GetType().GetField(f_strName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(f_objForm);
		}

		public static object Invoke(object f_objForm, string f_strMethod, params object[] f_objArgs)
		{
			return f_objForm.GetType().GetMethod(f_strMethod, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(f_objForm, f_objArgs);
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
