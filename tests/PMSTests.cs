using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SOLRILIN;
using Xunit;
using static SOLRILIN.Tests.QuoteServerFixture;

namespace SOLRILIN.Tests
{
	// The portfolio as the user keeps it: a holding added through Symbol Lookup, modified and removed.
	public class PMSTests
	{
		/// <summary>
		/// A key compared with the server's holdings, never shown to the user.
		/// </summary>
		const string STR_INFY = "1594:EQ:N:0";

		// Clicks the item at the path of Market Watch's menu, as the user does.
		static void ClickMenu(params string[] f_strPath)
		{
			// Walks the path one text at a time. Single throws if an item is missing or
			// duplicated, and an empty path fails the cast, because the menu itself is not a
			// MenuItem.
			Menu objMenu = AppConstants.fMarketWatch.Menu;
			foreach (string strText in f_strPath)
				objMenu = objMenu.MenuItems.Cast<MenuItem>().Single(m => m.Text == strText);
			((MenuItem)objMenu).PerformClick();
		}

		// The Portfolio rows: scrip, qty, price.
		static string[][] Rows(frmPMS f_objPMS)
		{
			return Field<ListView>(f_objPMS, "lstViewPMS").Items.Cast<ListViewItem>()
				.Select(i => new[] { i.Text, i.SubItems[1].Text, i.SubItems[2].Text }).ToArray();
		}

		// Selects the row of the scrip and presses the button of the handler.
		static void Press(frmPMS f_objPMS, string f_strHandler, string f_strScrip)
		{
			// Single fails when the scrip is absent or listed twice.
			Field<ListView>(f_objPMS, "lstViewPMS").Items.Cast<ListViewItem>().Single(i => i.Text == f_strScrip).Selected = true;
			Invoke(f_objPMS, f_strHandler, null, EventArgs.Empty);
		}

		// MVMP ▸ Tools ▸ PMS ▸ Portfolio, its Add: Symbol Lookup for the portfolio, INFY EQ found on NSE EQUITY, chosen and
		// "Add to PMS", quantity and price entered and OK; then Modify to another quantity, and Remove.
		[Fact]
		public void HoldingIsAddedThroughSymbolLookupModifiedAndRemoved()
		{
			Login("DEMO1", "pass");
			// Server-side holdings, recorded so the end can check they are back as they were.
			QuoteServer.UserState objState = QuoteServer.Data.State("DEMO1");
			string[] strHeld = objState.Holdings.Select(h => h.Record).ToArray();
			// If INFY were already held, Add would change an existing holding rather than add one.
			Assert.DoesNotContain(objState.Holdings, h => h.Key == STR_INFY);
			// Every message box during the flow is collected, and the test requires none at all.
			List<string> lstShown = Alerts(() =>
			{
				ClickMenu("MVMP", "Tools", "PMS", "Portfolio");
				frmPMS objPMS = AppConstants.fPMS;
				try
				{
					Invoke(objPMS, "btnAdd_Click", null, EventArgs.Empty);
					frmSymbolLookup objLookup = AppConstants.fSymbolLookup;
					objLookup.cmbExchange.SelectedItem = "NSE";
					Field<ComboBox>(objLookup, "cmbInstrument").SelectedItem = "EQUITY";
					objLookup.txtSearch1.Text = "INFY";
					Invoke(objLookup, "btnSearch_Click", null, EventArgs.Empty);
					Field<ListView>(objLookup, "lstViewSecurities").Items.Cast<ListViewItem>().Single(i => i.Text == "INFY EQ").Selected = true;
					Invoke(objLookup, "btnAddToPMS_Click", null, EventArgs.Empty);
					AppConstants.fPMSEntry.txtQty.Text = "10";
					AppConstants.fPMSEntry.txtPrice.Text = "1510.25";
					Invoke(AppConstants.fPMSEntry, "btnAdd_Click", null, EventArgs.Empty);
					// Adding through the lookup closes the lookup.
					Assert.Null(AppConstants.fSymbolLookup);
					Assert.Contains(new[] { "INFY EQ", "10", "1510.25" }, Rows(objPMS));

					Press(objPMS, "btnModify_Click", "INFY EQ");
					// Modify starts with the holding's price already filled in.
					Assert.Equal("1510.25", AppConstants.fPMSEntry.txtPrice.Text);
					AppConstants.fPMSEntry.txtQty.Text = "25";
					Invoke(AppConstants.fPMSEntry, "btnAdd_Click", null, EventArgs.Empty);
					Assert.Contains(new[] { "INFY EQ", "25", "1510.25" }, Rows(objPMS));
					// Modify replaces the row rather than adding one.
					Assert.Equal(strHeld.Length + 1, Rows(objPMS).Length);

					Press(objPMS, "btnRemove_Click", "INFY EQ");
					Assert.DoesNotContain(Rows(objPMS), r => r[0] == "INFY EQ");
					// With 3 other holdings the status reads "3 records".
					Assert.Equal(strHeld.Length == 0 ? "No records found" : strHeld.Length + " records", Field<Label>(objPMS, "lblStatus").Text);
					// A sequence comparison, so removal must also leave the server's order intact.
					Assert.Equal(strHeld, objState.Holdings.Select(h => h.Record));
				}
				finally
				{
					// after a failed step: the entry and the lookup closed as the entry's Cancel closes them, the holding
					// gone as it came
					if (AppConstants.fPMSEntry != null)
						Invoke(AppConstants.fPMSEntry, "btnClose_Click", null, EventArgs.Empty);
					if (AppConstants.fSymbolLookup != null)
					{
						AppConstants.fSymbolLookup.Close();
						AppConstants.fSymbolLookup = null;
					}
					// The server runs on other threads of this process and shares this state.
					// RemoveAll is a no-op once Remove succeeded.
					lock (QuoteServer.Market.Lock)
						objState.Holdings.RemoveAll(h => h.Key == STR_INFY);
					// Closed last. Its handler must clear fPMS, as checked below.
					Invoke(objPMS, "btnClose_Click", null, EventArgs.Empty);
				}
			});
			Assert.Empty(lstShown);
			Assert.Null(AppConstants.fPMS);
		}
	}
}
