using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using SOLRILIN;
using Xunit.Sdk;

[assembly: SOLRILIN.Tests.UIErrors]

namespace SOLRILIN.Tests
{
	// After each test, fails it when a UI handler threw or a message box came unawaited during it.
	[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class)]
	public class UIErrorsAttribute : BeforeAfterTestAttribute
	{
		/// <summary>
		/// The assembly-level attribute makes this run after every test in the assembly.
		/// </summary>
		public override void After(MethodInfo f_objTest)
		{
			QuoteServerFixture.CheckUIErrors();
		}
	}

	// Starts the stand-in quote server once, in this process, on free loopback ports, and points the client at it the
	// way the shipped AppSettings.dat does.
	public static class QuoteServerFixture
	{
		static int m_nLbs, m_nHttp;
		// what went wrong on the UI thread during the running test: a handler's exception, a message box no test awaited
		static List<string> m_objErrors = new List<string>();
		// the texts of the awaited message boxes and the button that answers them
		static List<string> m_objTexts;
		static string m_strButton;

		public static void Start()
		{
			// m_nHttp is nonzero once started. The server, the exception handler and the message
			// filter are set up once per process and never added twice.
			if (m_nHttp == 0)
			{
				m_nLbs = FreePort();
				int nSbs = FreePort();
				m_nHttp = FreePort();
				QuoteServer.Program.Start(m_nLbs, nSbs, m_nHttp);
				// Raised from the default of 2 connections per host, so parallel requests to the
				// server do not queue.
				ServicePointManager.DefaultConnectionLimit = 10;
				Application.ThreadException += (s, e) => m_objErrors.Add(e.Exception.ToString());
				Application.AddMessageFilter(new BoxAnswer());
				Utilities.ReadSettings();
			}
			// Applied on every call, after ReadSettings, so the addresses from the settings file
			// never take effect.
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

		// Logs in from the login screen as the user does: user id, password and new password typed, OK pressed; returns
		// when Market Watch is open.
		public static void Login(string f_strUserId, string f_strPassword, string f_strNewPassword = "")
		{
			Start();
			// A new password always forces a fresh login.
			if (AppConstants.m_bLoggedIn && AppConstants.fMarketWatch != null && AppConstants.m_strUserId == f_strUserId && f_strNewPassword == "")
				return;
			// another user starts without privileges, as the program does: the login reply only ever turns them on
			if (AppConstants.m_strUserId != f_strUserId)
				AppConstants.m_bINTERACTIVE_CHART = AppConstants.m_bEnableInsurance = false;
			EnterLogin(f_strUserId, f_strPassword, f_strNewPassword);
			// On timeout the status bar text is put into the error.
			if (!WaitFor(() => AppConstants.m_bLoggedIn && AppConstants.fMarketWatch != null))
				throw new Exception("Login as " + f_strUserId + " did not open Market Watch: " + AppConstants.m_strStatusBarMsg);
		}

		// Types the user id and passwords on the login screen and presses OK, the sockets closed as after a log-off.
		public static frmLogin EnterLogin(string f_strUserId, string f_strPassword, string f_strNewPassword = "")
		{
			// The old socket is closed first, so the new login opens its own connection.
			AppConstants.m_objProcessMessage.CloseSocket();
			AppConstants.m_bLoggedIn = false;
			frmLogin objLogin = LoginScreen();
			Field<TextBox>(objLogin, "txtUser").Text = f_strUserId;
			Field<TextBox>(objLogin, "txtPwd").Text = f_strPassword;
			Field<TextBox>(objLogin, "txtNewPwd").Text = f_strNewPassword;
			Invoke(objLogin, "btnOK_Click", null, EventArgs.Empty);
			return objLogin;
		}

		// A private field of a form, and a private handler called as the control would.
		public static T Field<T>(object f_objForm, string f_strName)
		{
			// A wrong name gives a NullReferenceException, and a wrong type gives an
			// InvalidCastException.
			return (T)f_objForm.GetType().GetField(f_strName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(f_objForm);
		}

		public static object Invoke(object f_objForm, string f_strMethod, params object[] f_objArgs)
		{
			// An exception thrown by the handler arrives wrapped in a TargetInvocationException.
			return f_objForm.GetType().GetMethod(f_strMethod, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(f_objForm, f_objArgs);
		}

		// Runs the action and answers each message box (AppConstants.ShowAlert, confirmations) that it opens with the
		// button of that text, or closes it; returns their texts.
		public static List<string> Alerts(Action f_objAction, string f_strButton = null)
		{
			// The outer list and button are saved and restored, so nested calls collect boxes into
			// the innermost list.
			List<string> objTexts = new List<string>(), objOuter = m_objTexts;
			string strOuterButton = m_strButton;
			m_objTexts = objTexts;
			m_strButton = f_strButton;
			try { f_objAction(); }
			finally { m_objTexts = objOuter; m_strButton = strOuterButton; }
			return objTexts;
		}

		// Answers a message box on the UI thread when it takes its first message, inside its own modal loop; a box
		// that no test awaits is closed and fails the running test.
		class BoxAnswer : IMessageFilter
		{
			HashSet<Form> m_objAnswered = new HashSet<Form>();

			public bool PreFilterMessage(ref Message m)
			{
				Control objControl = Control.FromHandle(m.HWnd);
				Form objBox = objControl as Form ?? (objControl == null ? null : objControl.FindForm());
				// Every message of a box passes through here. The set lets only its first message
				// answer it.
				if (objBox == null || !objBox.GetType().Name.Contains("MessageBox") || !m_objAnswered.Add(objBox))
					return false;
				// Disposed boxes are dropped so the set does not keep growing.
				m_objAnswered.RemoveWhere(f => f.IsDisposed);
				string strText = Field<string>(objBox, "msgbox_text");
				// "&" marks the mnemonic, so "&Yes" matches "Yes". A null button matches nothing
				// and the box is closed.
				Button objButton = objBox.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == m_strButton);
				if (m_objTexts == null)
					m_objErrors.Add("Message box that no test awaited: " + strText);
				else
					m_objTexts.Add(strText);
				if (objButton != null)
					objButton.PerformClick();
				else
					objBox.Close();
				// True swallows the message that triggered the answer.
				return true;
			}
		}

		// Fails the running test when a UI handler threw or a message box came unawaited during it.
		public static void CheckUIErrors()
		{
			string strErrors = string.Join("\n", m_objErrors);
			// Cleared before throwing, so one test's errors never fail the next.
			m_objErrors.Clear();
			if (strErrors.Length > 0)
				throw new Exception(strErrors);
		}

		// Pumps the message loop until the condition holds or the time runs out.
		public static bool WaitFor(Func<bool> f_objCondition, int f_nMilliseconds = 30000)
		{
			Stopwatch objWatch = Stopwatch.StartNew();
			// The condition is checked before the time, so one that holds at the deadline still
			// counts. The 5 ms sleep keeps the loop from spinning.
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
