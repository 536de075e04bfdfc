using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using SOLRILIN;
using Xunit;
using Fixture = SOLRILIN.Tests.QuoteServerFixture;

namespace SOLRILIN.Tests
{
	public class ChartTests
	{
		// Market Watch → Graph on RELIANCE EQ opens the interactive chart with the server's one-month history, which
		// then zooms and slides within the ticks received.
		[Fact]
		public void ChartFromReplyZoomsAndSlidesWithinTheData()
		{
			Fixture.Login("DEMO1", "pass");
			// the dates of the server's one-month history (duration 4, as Graph asks for it)
			string[] strDates;
			// Taken because Market.Step changes the scrips under this lock on its timer thread and
			// pages are answered under it too, so the dates are read without a price step in
			// between.
			lock (QuoteServer.Market.Lock)
				strDates = QuoteServer.Pages.History(QuoteServer.Data.FindScrip(4, 1, "2885:EQ:N:0"), 4).Select(b => b.Time.ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture)).ToArray();
			Utilities.ShowForm("Market Watch");
			// Cleared here and again at the end, so the chart is built from this test's reply and
			// no chart data is left for the next test.
			AppConstants.m_ChartData = null;
			AppConstants.fMarketWatch.SelectRow("4*1*2885:EQ:N:0");
			try
			{
				Assert.Empty(Fixture.Alerts(() => Fixture.Invoke(AppConstants.fMarketWatch, "btnGraph_Click", null, EventArgs.Empty)));
				frmChart f = AppConstants.fChart;
				Assert.NotNull(f);
				Assert.Equal("RELIANCE EQ", Fixture.Field<Label>(f, "lblScripNameValue").Text);
				Assert.Equal(strDates, f.chartCanvas.m_objData.Cast<Tick>().Select(t => t.m_strDateTime));
				// Integer halving: for n = 22, nHalf = 11 and zooming in starts at (22 - 11) / 2 =
				// 5; for n = 21, nHalf = 10 and it starts at 5.
				int n = strDates.Length, nHalf = n / 2;
				Assert.True(f.chartCanvas.m_bShow);
				Assert.Equal(n, f.chartCanvas.m_nFrameSize);

				// zoom in keeps the centre of the window
				Fixture.Field<Button>(f, "btnZPlus").PerformClick();
				Assert.Equal(nHalf, f.chartCanvas.m_nFrameSize);
				Assert.Equal((n - nHalf) / 2, f.chartCanvas.m_nSlideStartIndex);

				// the scroll bar reaches Maximum - LargeChange + 1, one past the last full window
				HScrollBar hScrollBar = Fixture.Field<HScrollBar>(f, "hScrollBar1");
				// Setting Value raises ValueChanged but not Scroll, and the asserts below expect
				// both canvases to follow it.
				hScrollBar.Value = hScrollBar.Maximum - hScrollBar.LargeChange + 1;
				foreach (ChartCanvas c in new ChartCanvas[] { f.chartCanvas, f.chartCanvas1 })
				{
					// The last window ends on the last tick: for n = 22 it starts at 11 and covers
					// ticks 11 to 21.
					Assert.Equal(n - nHalf, c.m_nSlideStartIndex);
					Assert.Equal(nHalf, c.m_nFrameSize);
					Assert.Equal(strDates[n - nHalf], ((Tick)c.m_objDataZoom.elementAt(0)).m_strDateTime);
				}
				Assert.Equal(strDates[n - nHalf], Fixture.Field<Label>(f, "lblLUTValue").Text);

				Fixture.Field<Button>(f, "btnZMinus").PerformClick();
				Assert.Equal(n, f.chartCanvas.m_nFrameSize);
				Assert.Equal(0, f.chartCanvas.m_nSlideStartIndex);

				// a Super Trend with a negative multiplier draws the band of its size
				Func<string, float[]> superTrend = f_strMultiplier =>
				{
					Fixture.Invoke(f, "btnIndicators_Click", null, EventArgs.Empty);
					frmIndicators objIndicators = Application.OpenForms.OfType<frmIndicators>().Single();
					Fixture.Field<ComboBox>(objIndicators, "cmbIndicator").SelectedIndex = AppConstants.INDICATOR_SUPER_TREND;
					Fixture.Field<TextBox>(objIndicators, "txtPeriod").Text = "5";
					Fixture.Field<TextBox>(objIndicators, "txtMultiplier").Text = f_strMultiplier;
					Fixture.Invoke(objIndicators, "btnOK_Click", null, EventArgs.Empty);
					return Fixture.Field<float[]>(Fixture.Field<Indicators>(f.chartCanvas, "m_objIndicator"), "m_nTotalTicks");
				};
				float[] nBand = superTrend("2");
				// If every value were zero, the equality below would pass for any multiplier, so
				// at least one value must be positive.
				Assert.Contains(nBand, v => v > 0);
				Assert.Equal(nBand, superTrend("-2"));
			}
			finally
			{
				// Closed even when an assert fails, so later tests don't find a chart already
				// open.
				if (AppConstants.fChart != null)
					Fixture.Invoke(AppConstants.fChart, "btnClose_Click", null, EventArgs.Empty);
				AppConstants.m_ChartData = null;
			}
		}
	}
}
