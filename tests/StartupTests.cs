/*
 * Drives the startup screens through their private handlers: reading the settings file beside the
 * assembly, saving a web server from the Settings form, and showing About. Reading or saving
 * settings can leave AppConstants pointing away from the in-process server's free ports. Those
 * tests therefore end by calling QuoteServerFixture.Start, which points the client back at them,
 * and the save test also writes the file's shipped text back.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SOLRILIN;
using Xunit;

namespace SOLRILIN.Tests
{
	public class StartupTests
	{
		[Fact]
		public void ShippedSettingsAreRead()
		{
			try
			{
				Utilities.ReadSettings();
				// These are the shipped AppSettings.dat values; the fixture picks free ports at
				// run time, so they differ.
				Assert.Equal("127.0.0.1:8765", AppConstants.m_objAppSettings.m_strWebServerName);
				Assert.Equal("/MVMP", AppConstants.m_objAppSettings.m_strVirtualDirectory);
				Assert.Equal("127.0.0.1", AppConstants.m_strLBSDNSAddress);
				Assert.Equal("7778", AppConstants.m_strLBSPort);
			}
			finally
			{
				QuoteServerFixture.Start();
			}
		}

		[Fact]
		public void SettingsSaveTheWebServerToTheSettingsFile()
		{
			string strFile = Path.Combine(Path.GetDirectoryName(typeof(frmLogin).Assembly.Location), "AppSettings.dat");
			string strShipped = File.ReadAllText(strFile);
			try
			{
				QuoteServerFixture.Start();
				QuoteServerFixture.Invoke(QuoteServerFixture.LoginScreen(), "btnSettings_Click", null, EventArgs.Empty);
				frmUserSettings objSettings = AppConstants.fUserSettings;
				QuoteServerFixture.Field<TextBox>(objSettings, "txtCode").Text = "1234";
				QuoteServerFixture.Invoke(objSettings, "btnView_Click", null, EventArgs.Empty);
				QuoteServerFixture.Field<TextBox>(objSettings, "txtWebServerName").Text = "127.0.0.1:9999";
				// Alerts collects the save's confirmation box, so the UIErrors check does not
				// count it as unawaited.
				var objAlerts = QuoteServerFixture.Alerts(() => QuoteServerFixture.Invoke(objSettings, "btnSystemOK_Click_1", null, EventArgs.Empty));

				Assert.Contains(objAlerts, a => a.Contains("System settings saved."));
				Assert.Contains("webserver=127.0.0.1:9999", File.ReadAllText(strFile));
				Assert.Null(AppConstants.fUserSettings);
			}
			finally
			{
				File.WriteAllText(strFile, strShipped);
				QuoteServerFixture.Start();
			}
		}

		[Fact]
		public void AboutShowsTheProductVersion()
		{
			QuoteServerFixture.Invoke(QuoteServerFixture.LoginScreen(), "btnAbout_Click", null, EventArgs.Empty);
			Assert.True(AppConstants.fAbout.Visible);
			Assert.Equal("3.5", QuoteServerFixture.Field<Label>(AppConstants.fAbout, "lblProductVersionNoValue").Text);
			QuoteServerFixture.Invoke(AppConstants.fAbout, "btnClose_Click", null, EventArgs.Empty);
			Assert.Null(AppConstants.fAbout);
		}
	}
}
