/*
 * Drives the client through its forms, setting private controls and calling private click handlers
 * through QuoteServerFixture, then checks that the client's AppConstants and the in-process
 * server's QuoteServer.Data agree. All tests share one client and one server. Most begin with
 * Login, which returns at once when DEMO1 already has Market Watch open, so a test that logs off
 * or changes a password, profile, alert or the settings file puts it back before the next test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using SOLRILIN;
using Xunit;
using static SOLRILIN.Tests.QuoteServerFixture;

namespace SOLRILIN.Tests
{
	// Login, profiles, symbol lookup, alerts, preferences, exit and session expiry, as the user goes through them.
	public class UserPagesTests : IDisposable
	{
		/// <summary>
		/// Looked up on every use, so each assertion reads what the server holds for DEMO1 at that
		/// moment.
		/// </summary>
		static QuoteServer.UserState State { get { return QuoteServer.Data.State("DEMO1"); } }

		// 25 NSE equities that only these tests look up (ZZTEST01..ZZTEST25), more than one lookup page; the server has
		// them only while a test of this class runs.
		public UserPagesTests()
		{
			// Start comes first so the server exists. The two-digit pad makes n = 7 give ZZTEST07
			// with key 99007:EQ:N:0, so among the added symbols a search for ZZTEST0 fits ZZTEST01
			// to ZZTEST09.
			Start();
			// Dispose removes them under the same QuoteServer.Market.Lock.
			lock (QuoteServer.Market.Lock)
				for (int n = 1; n <= 25; n++)
					QuoteServer.Data.Scrips.Add(new QuoteServer.Scrip { Seg = 4, Inst = 1, Key = (99000 + n) + ":EQ:N:0", Dec = 2, Symbol = "ZZTEST" + n.ToString("00"),
						Description = "ZZTEST" + n.ToString("00") + " EQ", InstName = "EQUITY", Series = "EQ", Expiry = "", Strike = "", OptType = "",
						BasePrice = 100, PrevClose = 100, Open = 100, Ltp = 100, High = 100, Low = 100 });
		}

		public void Dispose()
		{
			lock (QuoteServer.Market.Lock)
				QuoteServer.Data.Scrips.RemoveAll(s => s.Symbol.StartsWith("ZZTEST"));
		}

		// Logs in afresh from the login screen, the sockets closed as after a log-off.
		static void Relogin()
		{
			// Clearing the flag skips Login's early return for a user already in Market Watch, so
			// a full login runs.
			AppConstants.m_bLoggedIn = false;
			Login("DEMO1", "pass");
		}

		// Profile, then its "Add": Symbol Lookup searching NSE EQUITY for the symbol.
		static frmSymbolLookup Lookup(string f_strSymbol)
		{
			// Needs the Profile form open; its Add handler sets the AppConstants.fSymbolLookup
			// read next.
			Invoke(AppConstants.fProfile, "btnAdd_Click", null, EventArgs.Empty);
			frmSymbolLookup objLookup = AppConstants.fSymbolLookup;
			objLookup.cmbExchange.SelectedItem = "NSE";
			Field<ComboBox>(objLookup, "cmbInstrument").SelectedItem = "EQUITY";
			objLookup.txtSearch1.Text = f_strSymbol;
			Invoke(objLookup, "btnSearch_Click", null, EventArgs.Empty);
			return objLookup;
		}

		static ListView Rows(frmSymbolLookup f_objLookup)
		{
			return Field<ListView>(f_objLookup, "lstViewSecurities");
		}

		// Clicks the row showing the text on its label, as the user does.
		static void ClickRow(Form f_objForm, string f_strText)
		{
			// First throws when no label has the text; OnMouseDown is protected, so it is called
			// by reflection to raise the label's MouseDown as a left click.
			Label objLabel = Field<Panel[]>(f_objForm, "paProfileRows").SelectMany(r => r.Controls.OfType<Label>()).First(l => l.Text == f_strText);
			typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(objLabel, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
		}

		static void Select<T>(Form f_objForm, string f_strCombo, T f_objItem)
		{
			Field<ComboBox>(f_objForm, f_strCombo).SelectedItem = f_objItem;
		}

		// The server's text on the login screen after a refused login.
		static string Refused(string f_strUserId, string f_strPassword)
		{
			frmLogin objLogin = EnterLogin(f_strUserId, f_strPassword);
			// Waits until the client no longer has a login request marked as sent before reading
			// its status bar.
			WaitFor(() => !AppConstants.m_bSentLoginRequest);
			Assert.False(AppConstants.m_bLoggedIn);
			return objLogin.lblGenLabelStatusBar.LabelText;
		}

		// An empty user id and a wrong password are refused, the right one opens Market Watch; a new password given at
		// login is the one taken afterwards.
		[Fact]
		public void LoginIsCheckedOpensMarketWatchAndSetsANewPassword()
		{
			Start();
			frmLogin objLogin = LoginScreen();
			Field<TextBox>(objLogin, "txtUser").Text = "";
			// An empty user id is stopped by an alert on the client, and no login request goes
			// out.
			Assert.Contains(Alerts(() => Invoke(objLogin, "btnOK_Click", null, EventArgs.Empty)), a => a.Contains("Enter User Id."));
			Assert.False(AppConstants.m_bSentLoginRequest);
			Assert.Equal("Invalid user id or password", Refused("DEMO1", "wrong"));

			// Kept so the fresh login below can be shown to get a new session id, the one the
			// server now lists for DEMO1.
			string strSession = AppConstants.m_strSessionId;
			Relogin();
			Assert.True(AppConstants.fMarketWatch.Visible);
			Assert.NotEqual(strSession, AppConstants.m_strSessionId);
			Assert.Equal(QuoteServer.Pages.Sessions["DEMO1"], AppConstants.m_strSessionId);
			Assert.Equal(State.Profiles.Single(p => p.Name == "DEFAULT").Scrips.Select(s => s.Description),
				AppConstants.m_objProfileList.getProfile("DEFAULT").getTagData().Select(t => t.m_strScripDesc));

			try
			{
				// Logging in with pass3 as the new password makes the server keep pass3 for DEMO2,
				// so pass2 is then refused; finally restores pass2 for later runs.
				Login("DEMO2", "pass2", "pass3");
				Assert.Equal("Invalid user id or password", Refused("DEMO2", "pass2"));
				Login("DEMO2", "pass3");
			}
			finally
			{
				QuoteServer.Data.Users.Single(u => u.Id == "DEMO2").Password = "pass2";
			}
		}

		[Fact]
		public void LookupGivesTheMatchingScripsAPageAtATime()
		{
			Login("DEMO1", "pass");
			Utilities.ShowMenu("Market Watch", "Profile");
			frmSymbolLookup objLookup = Lookup("zztest");
			try
			{
				// 25 matches at 20 rows a page give two pages: ZZTEST01 to ZZTEST20 first, then 25
				// − 20 = 5 rows on page index 1.
				Assert.Equal(20, Rows(objLookup).Items.Count);
				Assert.Equal("ZZTEST01 EQ", Rows(objLookup).Items[0].Text);
				Assert.Equal(2, objLookup.chPage.Items.Count);
				Assert.Equal("20 items", objLookup.lblErrorStatus.Text);

				objLookup.chPage.SelectedIndex = 1;
				Assert.Equal(new[] { "ZZTEST21 EQ", "ZZTEST22 EQ", "ZZTEST23 EQ", "ZZTEST24 EQ", "ZZTEST25 EQ" },
					Rows(objLookup).Items.Cast<ListViewItem>().Select(i => i.Text));
			}
			finally
			{
				Invoke(objLookup, "btnClose_Click", null, EventArgs.Empty);
			}
		}

		[Fact]
		public void NewProfileGetsScripsLosesOneIsSavedInOrderAndMadeDefault()
		{
			Login("DEMO1", "pass");
			Utilities.ShowMenu("Market Watch", "Profile");
			frmProfile objProfile = AppConstants.fProfile;
			Invoke(objProfile, "btnNew_Click", null, EventArgs.Empty);
			Field<TextBox>(objProfile, "txtProfileName").Text = "tech";
			frmSymbolLookup objLookup = Lookup("ZZTEST0");
			// ZZTEST0 fits the nine added scrips ZZTEST01 to ZZTEST09, one page; the first two
			// checked rows join the new profile.
			Rows(objLookup).Items[0].Checked = Rows(objLookup).Items[1].Checked = true;
			Invoke(objLookup, "btnSelect_Click", null, EventArgs.Empty);
			Invoke(objLookup, "btnClose_Click", null, EventArgs.Empty);
			// The name typed as tech is found as TECH on client and server alike, with the client
			// holding the id the server assigned.
			Profile objTech = AppConstants.m_objProfileList.getProfile("TECH");
			QuoteServer.Profile objServerTech = State.Profiles.Single(p => p.Name == "TECH");
			try
			{
				Assert.Equal(objServerTech.Id, objTech.m_nProfileId);
				Assert.Equal(new[] { "ZZTEST01", "ZZTEST02" }, objServerTech.Scrips.Select(s => s.Symbol));

				Select(objProfile, "cmbProfile", "TECH");
				Invoke(objProfile, "btnMoveDown_Click", null, EventArgs.Empty);
				Invoke(objProfile, "btnSave_Click", null, EventArgs.Empty);
				Assert.Equal(new[] { "ZZTEST02", "ZZTEST01" }, objServerTech.Scrips.Select(s => s.Symbol));

				Select(objProfile, "cmbProfile", "TECH");
				ClickRow(objProfile, "ZZTEST01 EQ");
				Invoke(objProfile, "btnRemove_Click", null, EventArgs.Empty);
				Assert.Equal(new[] { "ZZTEST02" }, objServerTech.Scrips.Select(s => s.Symbol));
				Assert.Equal(new[] { "ZZTEST02 EQ" }, objTech.getTagData().Select(t => t.m_strScripDesc));

				// Set Default must agree in three places: the server's DefaultProfile, the
				// client's DEFUALT_PROFILE_INDEX and Market Watch's profile combo.
				Invoke(objProfile, "btnSetDefault_Click", null, EventArgs.Empty);
				Assert.Equal(objTech.m_nProfileId, State.DefaultProfile);
				Assert.Equal(objTech.m_nProfileId, AppConstants.DEFUALT_PROFILE_INDEX);
				Assert.Equal("TECH", Field<ComboBox>(AppConstants.fMarketWatch, "cmbProfile").Text);
			}
			finally
			{
				// DEFAULT is made default again before TECH is deleted, so the profile being
				// deleted is not the default; the checks after finally show the delete reached
				// both sides.
				Select(objProfile, "cmbProfile", "DEFAULT");
				Invoke(objProfile, "btnSetDefault_Click", null, EventArgs.Empty);
				Select(objProfile, "cmbProfile", "TECH");
				Invoke(objProfile, "btnDeleteProfile_Click", null, EventArgs.Empty);
				Invoke(objProfile, "btnClose_Click", null, EventArgs.Empty);
			}
			Assert.DoesNotContain(State.Profiles, p => p.Name == "TECH");
			Assert.Null(AppConstants.m_objProfileList.getProfile("TECH"));
		}

		[Fact]
		public void ExitSendsTheLogOff()
		{
			Login("DEMO1", "pass");
			// Cancelling closes whose reason is ApplicationExitCall on the first open form stops
			// Application.Exit, so the forms survive for later tests; other closes still go
			// through.
			FormClosingEventHandler objKeepOpen = (s, e) => e.Cancel = e.CloseReason == CloseReason.ApplicationExitCall;
			Form objFirst = Application.OpenForms[0];
			objFirst.FormClosing += objKeepOpen;
			try
			{
				Alerts(() => Utilities.ShowMenu("Market Watch", "Exit"), "Yes");
				Assert.False(QuoteServer.Pages.Sessions.ContainsKey("DEMO1"));
				Assert.False(AppConstants.m_bOnlineLogin);
			}
			finally
			{
				objFirst.FormClosing -= objKeepOpen;
				// Exit left the client logged off, so the handler is removed and a full login
				// runs.
				Relogin();
			}
		}

		// Profile → Alert on the DEFAULT profile's RELIANCE EQ, LTP > the price, Add, then Close to the Alerts list.
		static frmAlertProfile AddAlert(string f_strPrice)
		{
			Utilities.ShowMenu("Market Watch", "Profile");
			Select(AppConstants.fProfile, "cmbProfile", "DEFAULT");
			ClickRow(AppConstants.fProfile, "RELIANCE EQ");
			Invoke(AppConstants.fProfile, "btnSetAlert_Click", null, EventArgs.Empty);
			Field<TextBox>(AppConstants.fNewPriceAlert, "txtPrice").Text = f_strPrice;
			Invoke(AppConstants.fNewPriceAlert, "btnAdd_Click", null, EventArgs.Empty);
			Invoke(AppConstants.fNewPriceAlert, "btnClose_Click", null, EventArgs.Empty);
			return AppConstants.fAlertProfile;
		}

		static string[] AlertRows(frmAlertProfile f_objAlerts)
		{
			// Rows with an empty m_strRecNo are left out, so a list without alerts gives an empty
			// array.
			return Field<AlertProfilePanel[]>(f_objAlerts, "paProfileRows").Select(r => r.m_strRecNo).Where(r => r != "").ToArray();
		}

		static void RemoveAlert(frmAlertProfile f_objAlerts, string f_strRow)
		{
			ClickRow(f_objAlerts, f_strRow);
			Invoke(f_objAlerts, "btnRemove_Click", null, EventArgs.Empty);
		}

		// A price the feed never reaches, so that no alert fires.
		[Fact]
		public void AlertIsAddedListedAndRemoved()
		{
			Login("DEMO1", "pass");
			frmAlertProfile objAlerts = AddAlert("99999.5");
			Assert.Equal(new[] { "RELIANCE EQ LTP > 99999.50" }, AlertRows(objAlerts));
			// The server keeps the alert as one record string, compared whole; 99999.5 as typed is
			// listed with two decimals.
			Assert.Equal("4$1$2885:EQ:N:0^2^RELIANCE EQ$10$9999950", State.Alerts.Single().Record);

			RemoveAlert(objAlerts, "RELIANCE EQ LTP > 99999.50");
			Assert.Empty(AlertRows(objAlerts));
			Assert.Empty(State.Alerts);
			Assert.Equal(0, ProcessMessage.m_profilelist.getNoOfAlerts());
		}

		// Needs the live feed (Feed.cs) streaming the touchline of the alert's scrip.
		[Fact]
		public void AlertMetByTheFeedFiresIntoAlertsHistory()
		{
			Login("DEMO1", "pass");
			string strHistory = null;
			// the alert fires on every quote until it is removed: each message box is closed
			List<string> objShown = Alerts(() =>
			{
				// A limit of 1 is one the feed's RELIANCE price is expected to pass, so the alert
				// fires while the whole action runs inside Alerts.
				frmAlertProfile objAlerts = AddAlert("1");
				try
				{
					// Waits for the first fired alert to reach the history before opening Alerts
					// History.
					WaitFor(() => ProcessMessage.m_profilelist.getAlertHistory() != "");
					Utilities.ShowMenu("Alerts", "Alerts History");
					strHistory = Field<TextBox>(AppConstants.fTextBoxForm, "txtbox").Text;
				}
				finally
				{
					// Removed inside the Alerts action, so boxes raised until removal are still
					// answered and none counts as unawaited.
					RemoveAlert(objAlerts, "RELIANCE EQ LTP > 1.00");
				}
			});
			Assert.Contains(objShown, a => a.Contains("Alert generated, RELIANCE EQ LTP > 1.00"));
			Assert.Contains("Alert generated, RELIANCE EQ LTP > 1.00", strHistory);
		}

		[Fact]
		public void PreferencesSaveTheMarketWatchOrientation()
		{
			string strFile = Path.Combine(Path.GetDirectoryName(typeof(frmLogin).Assembly.Location), "AppSettings.dat");
			string strShipped = File.ReadAllText(strFile);
			Login("DEMO1", "pass");
			Utilities.ShowMenu("Market Watch", "Preferences");
			frmPreferences objPreferences = AppConstants.fPreferences;
			int nOrientation = AppConstants.m_objAppSettings.m_nMWOrientation;
			try
			{
				Field<ComboBox>(objPreferences, "cmbOrientation").SelectedIndex = 2;
				Assert.Contains(Alerts(() => Invoke(objPreferences, "btnOrientationSave_Click", null, EventArgs.Empty)), a => a.Contains("MarketWatch Orientation saved."));
				Assert.Contains("mworientation=2", File.ReadAllText(strFile));
				Assert.Equal(2, AppConstants.m_objAppSettings.m_nMWOrientation);
			}
			finally
			{
				// Saving the old index restores the in-memory setting, then the shipped text
				// undoes every change to the file.
				Field<ComboBox>(objPreferences, "cmbOrientation").SelectedIndex = nOrientation;
				Alerts(() => Invoke(objPreferences, "btnOrientationSave_Click", null, EventArgs.Empty));
				File.WriteAllText(strFile, strShipped);
				Invoke(objPreferences, "btnClose_Click", null, EventArgs.Empty);
			}
		}

		[Fact]
		public void ExpiredSessionAndUnknownPageBringBackTheLoginScreen()
		{
			Login("DEMO1", "pass");
			// the user logs in elsewhere: this session is no longer the one the server knows
			new WebClient().UploadString("http://" + AppConstants.m_objAppSettings.m_strWebServerName + "/MVMP/CfrmLoginPage.aspx", "67=DEMO1|68=pass|1=2|45=3.5|5=1");
			try
			{
				Utilities.ShowMenu("Market Watch", "Portfolio");
				Assert.True(AppConstants.fLogin.Visible);
				Assert.Equal("Session Expired", AppConstants.m_strStatusBarMsg);
				Assert.False(AppConstants.m_bOnlineLogin);
			}
			finally
			{
				// The Portfolio form the menu created is closed and its reference cleared before
				// logging in again.
				AppConstants.fPMS.Close();
				AppConstants.fPMS = null;
				Relogin();
			}
			Assert.Equal(State.Profiles.Single(p => p.Name == "DEFAULT").Scrips.Count, AppConstants.m_objProfileList.getProfile("DEFAULT").getTagData().Length);

			// a virtual directory the server lacks, as after a mistake in Settings: its login page answers 304
			AppConstants.m_objAppSettings.m_strVirtualDirectory = "/WRONG";
			try
			{
				frmLogin objLogin = EnterLogin("DEMO1", "pass");
				Assert.True(WaitFor(() => objLogin.lblGenLabelStatusBar.LabelText == "No response from server. Please relogin."));
				Assert.True(objLogin.Visible);
				Assert.False(AppConstants.m_bLoggedIn);
			}
			finally
			{
				// Start sets the virtual directory back to /MVMP; it must come before Relogin, or
				// the login would go to /WRONG again.
				Start();
				Relogin();
			}
		}
	}
}
