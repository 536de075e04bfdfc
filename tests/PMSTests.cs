using System;
using System.Reflection;
using System.Windows.Forms;
using SOLRILIN;
using Xunit;

namespace SOLRILIN.Tests
{
	public class PMSTests
	{
		// Portfolio reply (40): header, then "seg$inst$key^multiplier^description$qty$price" records.
		const string STR_PORTFOLIO = "40|67=DEMO1|4=5F2A9C1E|2_4$1$2885:EQ:N:0^2^RELIANCE EQ$10$2450.50_13$1$1094:GOLD*MUM:^2^GOLD MUMBAI$2$61000.00";

		static T Field<T>(object f_objForm, string f_strName)
		{
			return (T)f_objForm.GetType().GetField(f_strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f_objForm);
		}

		static void Click(object f_objForm, string f_strHandler)
		{
			f_objForm.GetType().GetMethod(f_strHandler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f_objForm, new object[] { null, EventArgs.Empty });
		}

		[Fact]
		public void PortfolioReplyFillsTheListAndEmptyReplyShowsNoRecords()
		{
			Utilities.ShowForm("Portfolio");
			frmPMS fPMS = AppConstants.fPMS;
			try
			{
				AppConstants.m_objProcessMessage.ProcessData(STR_PORTFOLIO);
				ListView lstView = Field<ListView>(fPMS, "lstViewPMS");
				Assert.Equal(2, lstView.Items.Count);
				Assert.Equal(new[] { "RELIANCE EQ", "10", "2450.50" }, new[] { lstView.Items[0].Text, lstView.Items[0].SubItems[1].Text, lstView.Items[0].SubItems[2].Text });
				Assert.Equal("GOLD MUMBAI", lstView.Items[1].Text);
				Assert.Equal("2 records", Field<Label>(fPMS, "lblStatus").Text);

				AppConstants.m_objProcessMessage.ProcessData("40|67=DEMO1|4=5F2A9C1E|0");
				Assert.Empty(lstView.Items);
				Assert.Equal("No records found", Field<Label>(fPMS, "lblStatus").Text);
				Assert.False(Field<Button>(fPMS, "btnRemove").Enabled);
			}
			finally
			{
				fPMS.Close();
				AppConstants.fPMS = null;
			}
		}

		[Fact]
		public void RemoveAndModifySendTheSelectedHoldingWithItsKey()
		{
			// No web server: the requests go nowhere and the list keeps this reply.
			string strWebServer = AppConstants.m_objAppSettings.m_strWebServerName;
			AppConstants.m_objAppSettings.m_strWebServerName = string.Empty;
			Utilities.ShowForm("Portfolio");
			frmPMS fPMS = AppConstants.fPMS;
			try
			{
				AppConstants.m_objProcessMessage.ProcessData(STR_PORTFOLIO);
				Field<ListView>(fPMS, "lstViewPMS").Items[1].Selected = true;

				Click(fPMS, "btnRemove_Click");
				Assert.EndsWith("|1=13|29=1|28=1094:GOLD*MUM:|2=2|3=61000.00|45=2", AppConstants.m_objDownloadHTTP.m_strRequest);

				Click(fPMS, "btnModify_Click");
				frmPMSEntry fPMSEntry = AppConstants.fPMSEntry;
				Assert.Equal("2", fPMSEntry.txtQty.Text);
				fPMSEntry.txtQty.Text = "3";
				Click(fPMSEntry, "btnAdd_Click");
				Assert.EndsWith("|1=13|29=1|28=1094:GOLD*MUM:|2=3|3=61000.00|45=1", AppConstants.m_objDownloadHTTP.m_strRequest);
				Assert.Null(AppConstants.fPMSEntry);
			}
			finally
			{
				fPMS.Close();
				AppConstants.fPMS = null;
				AppConstants.m_objAppSettings.m_strWebServerName = strWebServer;
			}
		}
	}
}
