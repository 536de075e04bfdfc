/*
 * Checks the live quote feed against QuoteServer. Market Watch rows and the index strip must
 * settle near the server's last prices, and Best Five must show an ordered five-level book.
 * ProcessMessage must split a stream of framed blocks into single messages. NearServerPrice reads
 * the server price under Market.Lock and allows a 1 % gap, DefaultProfile logs in and brings
 * Market Watch to page 0 of DEFAULT, and Shown reads a label by its field name. The framing test
 * borrows the static message queue and puts its earlier contents back afterwards.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using SOLRILIN;
using Xunit;

namespace SOLRILIN.Tests
{
	public class FeedTests
	{
		// The live price of a server scrip, and whether a shown price is within 1 % of it (prices move while the
		// messages travel).
		static bool NearServerPrice(string f_strShown, Func<QuoteServer.Scrip, bool> f_objScrip)
		{
			double dServer;
			lock (QuoteServer.Market.Lock)
				dServer = QuoteServer.Data.Scrips.First(f_objScrip).Ltp;
			// The gap must be strictly under 1 %: with a server price of 1000.00, a shown 1009.99
			// passes and 1010.00 fails. First throws when no scrip matches, and an empty shown
			// string fails to parse, which is why the callers test for "" first.
			return Math.Abs(double.Parse(f_strShown, CultureInfo.InvariantCulture) - dServer) < dServer * 0.01;
		}

		// Market Watch on top, showing the first page of the DEFAULT profile.
		static frmMarketWatch DefaultProfile()
		{
			QuoteServerFixture.Login("DEMO1", "pass");
			Utilities.ShowForm("Market Watch");
			frmMarketWatch objMarketWatch = AppConstants.fMarketWatch;
			ComboBox cmbProfile = QuoteServerFixture.Field<ComboBox>(objMarketWatch, "cmbProfile");
			cmbProfile.SelectedIndex = cmbProfile.Items.IndexOf("DEFAULT");
			ComboBox cmbPg = QuoteServerFixture.Field<ComboBox>(objMarketWatch, "cmbPg");
			if (cmbPg.SelectedIndex > 0)
				cmbPg.SelectedIndex = 0;
			return objMarketWatch;
		}

		static string Shown(Control f_objPanel, string f_strLabel)
		{
			return QuoteServerFixture.Field<Label>(f_objPanel, f_strLabel).Text;
		}

		[Fact]
		public void MarketWatchRowsAndIndexWatchShowTheLivePrices()
		{
			frmMarketWatch objMarketWatch = DefaultProfile();
			// NSE equity comes in the normal format, MCX-SX equity only in LLF
			string[] strTokens = { "4*1*2885:EQ:N:0", "34*3*5101:1:EQ:0" };
			Func<string, MarketWatchPanel> row = f_strToken => objMarketWatch.paMarketWatchRows.FirstOrDefault(r => r.m_strScripToken == f_strToken);
			// A missing row counts as not live rather than throwing, so WaitFor keeps polling.
			Func<string, bool> rowLive = f_strToken => row(f_strToken) != null && Shown(row(f_strToken), "txtBR15") != ""
				&& NearServerPrice(Shown(row(f_strToken), "txtBR15"), s => s.Seg + "*" + s.Inst + "*" + s.Key == f_strToken);
			// Index scrips are those with a negative instrument. The panel is matched on the part
			// of its record number before the first colon, and only the text before '(' is read as
			// the price.
			Func<IndexWatchPanel, bool> indexLive = f_objIndex => Shown(f_objIndex, "lblIndexData") != ""
				&& NearServerPrice(Shown(f_objIndex, "lblIndexData").Split('(')[0], s => s.Inst < 0 && s.Key.Split(':')[0] == f_objIndex.m_strRecNo.Split(':')[0]);
			// the rows keep the prices they had when Market Watch was left until the restarted touchline refreshes them
			Assert.True(QuoteServerFixture.WaitFor(() => strTokens.All(rowLive) && objMarketWatch.paIndexWatchRows.All(indexLive)));
			Assert.Equal(new[] { "SENSEX", "NIFTY", "MCX COMDEX", "SX40" }, objMarketWatch.paIndexWatchRows.Select(r => Shown(r, "lblIndexName")));
		}

		[Fact]
		public void BestFiveShowsFiveLevelsAroundTheLastPrice()
		{
			frmMarketWatch objMarketWatch = DefaultProfile();
			objMarketWatch.SelectRow("3*1*500325:0");
			QuoteServerFixture.Invoke(objMarketWatch, "btnBestFive_Click", null, EventArgs.Empty);
			frmBestFiveDetails objBestFive = AppConstants.fBestFiveDetails;
			try
			{
				Func<string, double> price = f_strBox => double.Parse(QuoteServerFixture.Field<TextBox>(objBestFive, f_strBox).Text, CultureInfo.InvariantCulture);
				Assert.True(QuoteServerFixture.WaitFor(() => QuoteServerFixture.Field<TextBox>(objBestFive, "txtSQ5").Text != ""));
				for (int i = 1; i < 5; i++)
				{
					// Each of levels 1 to 4 is compared with the next one: buy prices fall, sell
					// prices rise, and every buy quantity is positive. The fifth quantity is not
					// checked in the loop.
					Assert.True(price("txtBP" + i) > price("txtBP" + (i + 1)));
					Assert.True(price("txtSP" + i) < price("txtSP" + (i + 1)));
					Assert.True(int.Parse(QuoteServerFixture.Field<TextBox>(objBestFive, "txtBQ" + i).Text) > 0);
				}
				Assert.True(price("txtBP1") < price("txtSP1"));
				Assert.True(NearServerPrice(QuoteServerFixture.Field<Label>(objBestFive, "lblLTPValue").Text, s => s.Seg == 3 && s.Key == "500325:0"));
			}
			finally
			{
				QuoteServerFixture.Invoke(objBestFive, "btnClose_Click", null, EventArgs.Empty);
			}
			Assert.Null(AppConstants.fBestFiveDetails);
		}

		// A burst of blocks past 2 KB and the chunks that follow it are all taken apart, one block a call, in order.
		[Fact]
		public void EveryBlockOfABurstIsTakenApartInOrder()
		{
			byte[][] baBlocks = Enumerable.Range(0, 100).Select(i => QuoteServer.Frame.Wrap(QuoteServer.Frame.Message(1, 1, i, new byte[60]))).ToArray();
			// The queue is static, so its contents are saved and it is emptied first, which lets
			// the count below be exact.
			Queue objQueue = ProcessMessage.m_objMsgBtArrayQueue;
			object[] objPending = objQueue.ToArray();
			objQueue.Clear();
			try
			{
				ProcessMessage objProcess = new ProcessMessage();
				objProcess.RecieveMessage(baBlocks.Take(50).SelectMany(b => b).ToArray());
				// Fifty blocks in one call leave more than 2048 bytes still buffered, because only
				// one block is taken apart per call.
				Assert.True(objProcess.m_btDatabuffer.Length > 2048);
				foreach (byte[] baBlock in baBlocks.Skip(50))
					objProcess.RecieveMessage(baBlock);
				// One call for the burst plus fifty calls for the single blocks make 51 calls, so
				// the queue holds the counters 0 to 50, read back at byte offset 10.
				Assert.Equal(Enumerable.Range(0, 51), objQueue.Cast<byte[]>().Select(m => QuoteServer.Frame.Int32(m, 10)));
			}
			finally
			{
				objQueue.Clear();
				foreach (object objMessage in objPending)
					objQueue.Enqueue(objMessage);
			}
		}
	}
}
