/*
 * Drives each market information screen the way a user does, through Utilities.ShowMenu or a menu
 * click. It compares what the screen shows with QuoteServer.Data, meaning the rows of its data
 * files and its live scrips. Text screens are parsed by Rows into name, LTP and change records,
 * and AssertChange recomputes each change from the scrip's previous close. Each test closes its
 * form in finally, and where it closes a form directly it also clears the matching AppConstants
 * field. The constructor logs in as DEMO1 before every test, so a test that switches to DEMO2 does
 * not affect the next one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using SOLRILIN;
using Xunit;
using Fixture = SOLRILIN.Tests.QuoteServerFixture;

namespace SOLRILIN.Tests
{
	// The market information screens against the stand-in server, opened from the menus as the user does.
	public class InfoPagesTests
	{
		public InfoPagesTests()
		{
			Fixture.Login("DEMO1", "pass");
		}

		// The records of a text screen (NAME, then LTP and value on the next line): name, LTP, value.
		static List<string[]> Rows(string f_strText)
		{
			// Records are separated by a blank line. Only records of exactly two lines are kept,
			// and the second line is split on spaces, so "RELIANCE\r\n2500.00 1.25" gives
			// RELIANCE, 2500.00, 1.25. Records of any other shape are dropped.
			return f_strText.Split(new[] { "\r\n\r\n" }, StringSplitOptions.RemoveEmptyEntries).Select(r => r.Split(new[] { "\r\n" }, StringSplitOptions.None))
				.Where(r => r.Length == 2).Select(r => new[] { r[0] }.Concat(r[1].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).ToArray()).ToList();
		}

		static double Num(string f_strValue) { return double.Parse(f_strValue, CultureInfo.InvariantCulture); }

		static string Label(Control f_objForm, string f_strName) { return Fixture.Field<Label>(f_objForm, f_strName).Text; }

		// The records show the scrip's live price and its % change from the previous close.
		static void AssertChange(string[] f_strRow, QuoteServer.Scrip f_objScrip)
		{
			// The change is rounded to two places and compared at precision 2. A previous close of
			// 2000 and a shown LTP of 2025 give (25 / 2000) x 100 = 1.25, which must match the
			// shown change.
			Assert.Equal(Math.Round((Num(f_strRow[1]) - f_objScrip.PrevClose) / f_objScrip.PrevClose * 100, 2), Num(f_strRow[2]), 2);
		}

		static QuoteServer.Scrip NseEquity(string f_strDescription)
		{
			// Matches segment 4, instrument 1, by description; First throws when nothing matches,
			// which fails the test.
			return QuoteServer.Data.Scrips.First(s => s.Seg == 4 && s.Inst == 1 && s.Description == f_strDescription);
		}

		[Fact]
		public void TopGainersAndLosersRankTheExchangesScripsByChange()
		{
			Utilities.ShowMenu("Market Watch", "Top Gainers Losers");
			frmTopGainersLosers objForm = AppConstants.fTopGainersLosers;
			try
			{
				// Selected once, and both the Gainers and the Losers lists then use it.
				objForm.cmbExchange.SelectedItem = "NSE";
				foreach (string strButton in new[] { "btnGainers_Click", "btnLosers_Click" })
				{
					Fixture.Invoke(objForm, strButton, null, EventArgs.Empty);
					List<string[]> objRows = Rows(Fixture.Field<TextBox>(objForm, "txtbox").Text);
					List<double> objChanges = objRows.Select(r => Num(r[2])).ToList();
					Assert.InRange(objRows.Count, 1, 10);
					// Gainers must all be above zero and losers all below. Each list has 1 to 10
					// rows, and each row is rechecked against the server's price and previous
					// close.
					Assert.All(objChanges, d => Assert.True(strButton == "btnGainers_Click" ? d > 0 : d < 0));
					objRows.ForEach(r => AssertChange(r, NseEquity(r[0])));
				}
			}
			finally
			{
				Fixture.Invoke(objForm, "btnClose_Click", null, EventArgs.Empty);
			}
		}

		[Fact]
		public void VolumeInfoRanksByVolumeAndByVolumeAgainstTheMonth()
		{
			Utilities.ShowMenu("Market Watch", "Volume Info");
			frmVolumeToppersShockers objForm = AppConstants.fVolumeToppersShockers;
			Func<string, List<string[]>> objShow = strButton =>
			{
				Fixture.Invoke(objForm, strButton, null, EventArgs.Empty);
				return Rows(Fixture.Field<TextBox>(objForm, "txtbox").Text);
			};
			// Today's volume divided by the mean daily volume of the duration-4 history, the same
			// duration the chart test asks for.
			Func<string[], double> objRatio = r => NseEquity(r[0]).Volume / QuoteServer.Pages.History(NseEquity(r[0]), 4).Average(b => b.Volume);
			try
			{
				Fixture.Field<ComboBox>(objForm, "cmbExchange").SelectedItem = "NSE";
				List<double> objVolumes = objShow("btnToppers_Click").Select(r => Num(r[2])).ToList();
				Assert.Equal(10, objVolumes.Count);
				// Every Shockers scrip must have a higher ratio than every Crashers scrip, checked
				// by comparing the lowest ratio of one list with the highest of the other.
				Assert.True(objShow("btnShockers_Click").Min(objRatio) > objShow("btnCrashers_Click").Max(objRatio));
			}
			finally
			{
				// The form is closed directly rather than through a close handler, so the global
				// is cleared here.
				objForm.Close();
				AppConstants.fVolumeToppersShockers = null;
			}
		}

		[Fact]
		public void Bse30AndNifty50ShowTheirConstituentsWithPriceAndChange()
		{
			try
			{
				foreach (string strIndex in new[] { "BSE 30", "Nifty 50" })
				{
					Utilities.ShowMenu("Market Watch", strIndex);
					// The menu name is matched in constituents.txt with spaces removed and
					// upper-cased, so "Nifty 50" becomes "NIFTY50". The third column is the
					// comma-separated member list, whose order the screen must keep.
					string[] strConstituents = QuoteServer.Data.Rows("constituents.txt").First(r => r[0] == strIndex.Replace(" ", "").ToUpper())[2].Split(',');
					List<string[]> objRows = Rows(Fixture.Field<TextBox>(AppConstants.fTextBoxForm, "txtbox").Text);
					Assert.Equal(strConstituents, objRows.Select(r => r[0]));
					// BSE 30 members are looked up by symbol in segment 3, and Nifty 50 members in
					// segment 4.
					objRows.ForEach(r => AssertChange(r, QuoteServer.Data.Scrips.First(s => s.Seg == (strIndex == "BSE 30" ? 3 : 4) && s.Inst == 1 && s.Symbol == r[0])));
				}
			}
			finally
			{
				Fixture.Invoke(AppConstants.fTextBoxForm, "btnClose_Click", null, EventArgs.Empty);
			}
		}

		[Fact]
		public void AdminMessagesOpenFromMarketInfo()
		{
			// The item is reached through the first top-level menu, then Market Info, then Admin
			// Messages.
			MenuItem objMarketInfo = AppConstants.fMarketWatch.Menu.MenuItems[0].MenuItems.Cast<MenuItem>().Single(m => m.Text == "Market Info");
			objMarketInfo.MenuItems.Cast<MenuItem>().Single(m => m.Text == "Admin Messages").PerformClick();
			try
			{
				string[] strShown = Fixture.Field<TextBox>(AppConstants.fTextBoxForm, "txtbox").Text.Split(new[] { "\r\n\r\n" }, StringSplitOptions.None);
				// Each row of messages.txt holds a day offset from today, then two texts. An
				// offset of -1 shows yesterday as dd-MMM-yyyy, followed by one space, the second
				// column, two spaces and the third column. Messages are separated by blank lines.
				Assert.Equal(QuoteServer.Data.Rows("messages.txt").Select(r => DateTime.Today.AddDays(int.Parse(r[0])).ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture) + " " + r[1] + "  " + r[2]), strShown);
				Assert.Equal("Admin Messages", AppConstants.fTextBoxForm.Text);
			}
			finally
			{
				Fixture.Invoke(AppConstants.fTextBoxForm, "btnClose_Click", null, EventArgs.Empty);
			}
		}

		[Fact]
		public void IndexInfoShowsTheExchangesIndicesAndTheirDetails()
		{
			Utilities.ShowMenu("Market Watch", "Index Info");
			frmIndexInfo objForm = AppConstants.fIndexInfo;
			try
			{
				objForm.cmbExchange.SelectedItem = "BSE";
				// Segment 3 scrips with a negative instrument, in server order, which the list
				// must match one for one.
				List<QuoteServer.Scrip> objIndices = QuoteServer.Data.Scrips.Where(s => s.Seg == 3 && s.Inst < 0).ToList();
				Assert.Equal(objIndices.Select(s => s.Description), ProcessMessage.m_indexinfolist.GetDataList().Select(i => ((IndexInfo)i).m_strIndexName));
				// View opens the details of the first index as a child control of the form, with
				// the open and previous close shown to two decimals.
				Fixture.Invoke(objForm, "btnView_Click", null, EventArgs.Empty);
				frmIndexInfoDialog objDialog = objForm.Controls.OfType<frmIndexInfoDialog>().Single();
				Assert.Equal(objIndices[0].Description, Label(objDialog, "lblIndexNameValue"));
				Assert.Equal(objIndices[0].Open.ToString("F2", CultureInfo.InvariantCulture), Label(objDialog, "lblOpenPriceValue"));
				Assert.Equal(objIndices[0].PrevClose.ToString("F2", CultureInfo.InvariantCulture), Label(objDialog, "lblClosePriceValue"));
			}
			finally
			{
				Fixture.Invoke(objForm, "btnClose_Click", null, EventArgs.Empty);
			}
		}

		[Fact]
		public void WorldIndicesShowARegionByPagesWithDetails()
		{
			Utilities.ShowMenu("Market Watch", "World Indices");
			frmIndexInfo objForm = AppConstants.fIndexInfo;
			// In worldindices.txt, column 0 is the region, column 1 the index name and column 2
			// its previous value.
			Func<string, string[]> objRegion = strRegion => QuoteServer.Data.Rows("worldindices.txt").Where(r => r[0] == strRegion).Select(r => r[1]).ToArray();
			Func<IEnumerable<string>> objShown = () => ProcessMessage.m_indexinfolist.GetDataList().Select(i => ((IndexInfo)i).m_strIndexName);
			try
			{
				// There are eight indices to a page: page 1 shows the first eight of region 1 and
				// page 2 the rest. Changing the type to Europe goes back to the first page of
				// region 2.
				Assert.Equal(objRegion("1").Take(8), objShown());
				Assert.Equal(new[] { "1", "2" }, objForm.chPage.Items.Cast<string>());
				objForm.chPage.SelectedIndex = 1;
				Assert.Equal(objRegion("1").Skip(8), objShown());
				objForm.cmbType.SelectedItem = "Europe";
				Assert.Equal(objRegion("2").Take(8), objShown());
				Fixture.Invoke(objForm, "btnView_Click", null, EventArgs.Empty);
				frmWorldIndexDetails objDialog = objForm.Controls.OfType<frmWorldIndexDetails>().Single();
				double dPrevious = Num(QuoteServer.Data.Rows("worldindices.txt").First(r => r[1] == Label(objDialog, "lblIndexNameValue"))[2]);
				// The net change must equal the shown point value minus the file's previous value,
				// to two decimals.
				Assert.Equal(Num(Label(objDialog, "lblIndexPointValue")) - dPrevious, Num(Label(objDialog, "lblNetChangeValue")), 2);
			}
			finally
			{
				Fixture.Invoke(objForm, "btnClose_Click", null, EventArgs.Empty);
			}
		}

		[Fact]
		public void IpoListsUpcomingOpenAndClosedIssuesByTheirDates()
		{
			Utilities.ShowMenu("Market Watch", "IPO");
			frmIPO objForm = AppConstants.fIPO;
			Func<IEnumerable<IPO>> objShown = () => ProcessMessage.m_ipolist.GetDataList().Cast<IPO>();
			Func<string, DateTime> objDate = strDate => DateTime.ParseExact(strDate, "dd-MMM-yyyy", CultureInfo.InvariantCulture);
			try
			{
				// The default list holds only upcoming issues, those opening after today, with
				// eight on the first of two pages.
				Assert.Equal(8, objShown().Count());
				Assert.All(objShown(), i => Assert.True(objDate(i.m_strOpenDate) > DateTime.Today));
				Assert.Equal("Pages 1/2", Fixture.Field<Label>(objForm, "lblErrorStatus").Text);
				Fixture.Field<ComboBox>(objForm, "cmbIPO").SelectedItem = "Open";
				Assert.NotEmpty(objShown());
				Assert.All(objShown(), i => Assert.True(objDate(i.m_strOpenDate) <= DateTime.Today && objDate(i.m_strCloseDate) >= DateTime.Today));
				Fixture.Field<ComboBox>(objForm, "cmbIPO").SelectedItem = "Close";
				// Assert.All passes on an empty list, but First below throws on one, so the test
				// needs at least one closed issue.
				Assert.All(objShown(), i => Assert.True(objDate(i.m_strCloseDate) < DateTime.Today));
				Fixture.Invoke(objForm, "btnView_Click", null, EventArgs.Empty);
				frmIPODetails objDetails = objForm.Controls.OfType<frmIPODetails>().Single();
				IPO objFirst = objShown().First();
				Assert.Equal(new[] { objFirst.m_strCompanyName, objFirst.m_strListPrice, objFirst.m_strIssueSize },
					new[] { "lblCompanyNameValue", "lblListPriceValue", "lblIssueSizeValue" }.Select(s => Label(objDetails, s)));
			}
			finally
			{
				Fixture.Invoke(objForm, "btnClose_Click", null, EventArgs.Empty);
			}
		}

		[Fact]
		public void MutualFundsShowNewFundsNavAndAssetsAndAddToPortfolio()
		{
			Utilities.ShowMenu("Market Watch", "Mutual Fund");
			frmMutualFund objForm = AppConstants.fMutualFund;
			Func<IEnumerable<MutualFund>> objShown = () => ProcessMessage.m_mutualfundlist.GetDataList().Cast<MutualFund>();
			// Sets the list type and the name and scheme filters, then presses Search; the results
			// are read back from ProcessMessage.
			Action<string, string, string> objSearch = (strType, strName, strScheme) =>
			{
				Fixture.Field<ComboBox>(objForm, "cmbMutualFund").SelectedItem = strType;
				Fixture.Field<TextBox>(objForm, "txtName").Text = strName;
				Fixture.Field<TextBox>(objForm, "txtScheme").Text = strScheme;
				Fixture.Invoke(objForm, "btnSearch_Click", null, EventArgs.Empty);
			};
			try
			{
				Assert.Contains("HDFC MANUFACTURING FUND", objShown().Select(f => f.m_strSchemeName));
				objSearch("NAV", "hdfc", "");
				// The lower-case name "hdfc" must find every row whose fund name starts with HDFC,
				// showing their scheme names in file order.
				Assert.Equal(QuoteServer.Data.Rows("mutualfunds.txt").Where(r => r[0].StartsWith("HDFC")).Select(r => r[1]), objShown().Select(f => f.m_strSchemeName));
				Fixture.Invoke(objForm, "btnView_Click", null, EventArgs.Empty);
				Assert.Equal(objShown().First().m_strNAV, Label(objForm.Controls.OfType<frmMutualFundDetails>().Single(), "lblNAVValue"));
				// Add to PMS from the fund list opens the portfolio entry with the fund's
				// description, scrip key and segment filled in.
				Fixture.Invoke(objForm, "btn_AddToPMS_Click", null, EventArgs.Empty);
				Assert.Equal(new[] { "HDFC TOP 100 FUND GROWTH", "MF00101", "28" }, new[] { Label(AppConstants.fPMSEntry, "lblScripDesc"),
					Fixture.Field<string>(AppConstants.fPMSEntry, "m_strScripKey"), Fixture.Field<string>(AppConstants.fPMSEntry, "m_strMktSegId") });
				AppConstants.fPMSEntry.Close();
				AppConstants.fPMSEntry = null;
				objSearch("AUM Report", "", "JAN-2025");
				// For the AUM Report the scheme box carries the period. Each distinct fund name is
				// listed once, and every entry is dated with that period.
				Assert.Equal(QuoteServer.Data.Rows("mutualfunds.txt").Select(r => r[0]).Distinct(), objShown().Select(f => f.m_strSchemeName));
				Assert.All(objShown(), f => Assert.Equal("JAN-2025", f.m_strDate));
			}
			finally
			{
				objForm.Close();
				AppConstants.fMutualFund = null;
			}
		}

		[Fact]
		public void InsuranceFindsPlansAndIsRefusedWithoutThePrivilege()
		{
			Utilities.ShowMenu("Market Watch", "Insurance");
			frmInsurance objForm = AppConstants.fInsurance;
			try
			{
				Fixture.Field<TextBox>(objForm, "txtName").Text = "lic";
				Fixture.Invoke(objForm, "btnSearch_Click", null, EventArgs.Empty);
				// The search gives eight results on the first of two pages, and the details of the
				// first result are checked.
				Assert.Equal(8, ProcessMessage.m_insurancelist.GetDataList().Length);
				Assert.Equal("Pages 1/2", Fixture.Field<Label>(objForm, "lblErrorStatus").Text);
				Fixture.Invoke(objForm, "btnView_Click", null, EventArgs.Empty);
				frmInsuranceDetails objDetails = objForm.Controls.OfType<frmInsuranceDetails>().Single();
				Assert.Equal(new[] { "LIC MARKET PLUS", "PLAN 181", "GROWTH FUND" },
					new[] { "lblPolicyNameValue", "lblPolicyPlanValue", "lblFundNameValue" }.Select(s => Label(objDetails, s)));
			}
			finally
			{
				objForm.Close();
				AppConstants.fInsurance = null;
			}
			// DEMO2 has no insurance privilege
			Fixture.Login("DEMO2", "pass2");
			// Fixture.Alerts collects the messages shown while the menu runs. The refusal must be
			// among them, and no form may be created.
			Assert.Contains(Fixture.Alerts(() => Utilities.ShowMenu("Market Watch", "Insurance")), a => a.Contains("You are not authorized for this service"));
			Assert.Null(AppConstants.fInsurance);
		}

		[Fact]
		public void NewsShowsHeadlinesStoriesAndTheScripsNews()
		{
			// Headlines are read from the news panels, skipping the empty ones on a page with
			// fewer stories.
			Func<IEnumerable<string>> objHeadlines = () => Fixture.Field<NewsPanel[]>(AppConstants.fNews, "paNewsRows").Select(p => Label(p, "lblNewsHeadline")).Where(s => s.Length > 0);
			List<string[]> objNews = QuoteServer.Data.Rows("news.txt");
			Utilities.ShowMenu("Market Watch", "BSE 30");
			string strBse30 = Fixture.Field<TextBox>(AppConstants.fTextBoxForm, "txtbox").Text;
			// TickerNews is opened from the BSE 30 window's menu, and that window must keep its
			// text unchanged.
			Utilities.ShowMenu("BSE 30", "TickerNews");
			try
			{
				// The ticker shows the first ten rows of news.txt, read by their headline column.
				Assert.Equal(objNews.Take(10).Select(r => r[2]), objHeadlines());
				Assert.Equal(strBse30, Fixture.Field<TextBox>(AppConstants.fTextBoxForm, "txtbox").Text);
				Fixture.Invoke(Fixture.Field<NewsPanel[]>(AppConstants.fNews, "paNewsRows")[1], "lblMore_Click", null, EventArgs.Empty);
				frmNewsStory objStory = Application.OpenForms.OfType<frmNewsStory>().Single();
				// Backticks in the story column stand for line breaks in the story box.
				Assert.Equal(objNews[1][3].Replace("`", "\r\n"), Fixture.Field<TextBox>(objStory, "txtStory").Text);
				objStory.Close();
				AppConstants.fNews.Close();
				AppConstants.fMarketWatch.SelectRow("4*1*2885:EQ:N:0");
				Fixture.Invoke(AppConstants.fMarketWatch, "btnView_Click", null, EventArgs.Empty);
				// View on the RELIANCE row lists only the news whose scrip column is RELIANCE.
				Assert.Equal(objNews.Where(r => r[1] == "RELIANCE").Select(r => r[2]), objHeadlines());
			}
			finally
			{
				AppConstants.fNews.Close();
				AppConstants.fNews = null;
				Fixture.Invoke(AppConstants.fTextBoxForm, "btnClose_Click", null, EventArgs.Empty);
			}
		}

		[Fact]
		public void ParityPageFillsParityCalcsSymbolsAndContracts()
		{
			ParityList objSaved = ProcessMessage.m_Paritylist;
			// The static list is replaced with an empty one for this test and restored in finally.
			ProcessMessage.m_Paritylist = new ParityList();
			try
			{
				Utilities.ShowMenu("Market Watch", "Parity Calc");
				Assert.Equal(new[] { "GOLD", "SILVER", "COPPER" }, Fixture.Field<ComboBox>(AppConstants.fParityCalc, "cmbSymbol").Items.Cast<string>());
				Fixture.Field<ComboBox>(AppConstants.fParityCalc, "cmbSymbol").SelectedItem = "SILVER";
				Func<int, int, string[]> contracts = (f_nSeg1, f_nSeg2) => QuoteServer.Data.Scrips.Where(s => s.Symbol == "SILVER" && (s.Seg == f_nSeg1 || s.Seg == f_nSeg2)).Select(s => s.Description).ToArray();
				// Base contracts come from segments 5 and 13, and future contracts from segments 2
				// and 9. Both sides are sorted before comparing, so order is not checked.
				Assert.Equal(contracts(5, 13).OrderBy(c => c), Fixture.Field<ComboBox>(AppConstants.fParityCalc, "cmbBaseContract").Items.Cast<string>().OrderBy(c => c));
				Assert.Equal(contracts(2, 9).OrderBy(c => c), Fixture.Field<ComboBox>(AppConstants.fParityCalc, "cmbFutureContract").Items.Cast<string>().OrderBy(c => c));
				Assert.Equal("0.05", Fixture.Field<TextBox>(AppConstants.fParityCalc, "txtCIF").Text);
			}
			finally
			{
				AppConstants.fParityCalc.Close();
				AppConstants.fParityCalc = null;
				ProcessMessage.m_Paritylist = objSaved;
			}
		}

		[Fact]
		public void GraphWithoutTheInteractiveChartShowsTheServersPicture()
		{
			// DEMO2 has no interactive chart privilege
			Fixture.Login("DEMO2", "pass2");
			try
			{
				AppConstants.fMarketWatch.SelectRow("4*1*2885:EQ:N:0");
				Fixture.Invoke(AppConstants.fMarketWatch, "btnGraph_Click", null, EventArgs.Empty);
				PictureBox objPicture = Fixture.Field<PictureBox>(AppConstants.fGraph, "pictBoxGraph");
				// Without the privilege, Graph shows an image in a picture box instead of opening
				// the interactive chart.
				Assert.Equal(new System.Drawing.Size(224, 184), objPicture.Image.Size);
				// A direct request for a scrip key the server has no graph for must produce the
				// not-available message.
				AppConstants.m_objProcessMessage.SendGraphRequest(184, 224, 1, 4, "9999:EQ:N:0", 0, 0);
				Assert.Equal("Graph is not available for this scrip", Label(AppConstants.fGraph, "lblMsgBar"));
			}
			finally
			{
				Fixture.Invoke(AppConstants.fGraph, "btnClose_Click", null, EventArgs.Empty);
			}
		}
	}
}
