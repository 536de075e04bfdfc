using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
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
		static int m_nLbs, m_nHttp;

		public static void Start()
		{
			if (m_nHttp == 0)
			{
				m_nLbs = FreePort();
				int nSbs = FreePort();
				m_nHttp = FreePort();
				QuoteServer.Program.Start(m_nLbs, nSbs, m_nHttp);
				ServicePointManager.DefaultConnectionLimit = 10;
				Application.ThreadException += (s, e) => Console.WriteLine(e.Exception);
				Utilities.ReadSettings();
			}
			AppConstants.m_strLBSDNSAddress = "127.0.0.1";
			AppConstants.m_strLBSPort = m_nLbs.ToString();
			AppConstants.m_objAppSettings.m_strWebServerName = "127.0.0.1:" + m_nHttp;
			AppConstants.m_objAppSettings.m_strVirtualDirectory = "/MVMP";
		}

		// The login screen, as the program starts it.
		public static frmLogin LoginScreen()
		{
			if (AppConstants.fLogin == null || AppConstants.fLogin.IsDisposed)
			{
				AppConstants.fLogin = new frmLogin();
				AppConstants.fLogin.Show();
			}
			return AppConstants.fLogin;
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
			LoginScreen();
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

		// Runs the action and answers each message box (AppConstants.ShowAlert, confirmations) that it opens with the
		// button of that text, or closes it; returns their texts.
		public static List<string> Alerts(Action f_objAction, string f_strButton = null)
		{
			List<string> objTexts = new List<string>();
			Timer objTimer = new Timer { Interval = 100 };
			objTimer.Tick += delegate
			{
				foreach (Form objForm in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
				{
					Button objButton = objForm.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == f_strButton);
					if (f_strButton != null && objButton == null)
						continue;
					objTexts.Add(Field<string>(objForm, "msgbox_text"));
					if (objButton != null)
						objButton.PerformClick();
					else
						objForm.Close();
				}
			};
			objTimer.Start();
			try { f_objAction(); }
			finally { objTimer.Stop(); objTimer.Dispose(); }
			return objTexts;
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
