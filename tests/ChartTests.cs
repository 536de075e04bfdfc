using System;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using SOLRILIN;
using Xunit;

namespace SOLRILIN.Tests
{
	public class ChartTests
	{
		// reply 106 of the interactive chart: EPOCH~LTP~OPEN~HIGH~LOW~PREVCLOSE~VOLUME~DATETIME records
		private static string Reply(int f_nTicks, int f_nLastLTP)
		{
			StringBuilder sb = new StringBuilder("106|36=0|19=|28=");
			for (int i = 0; i < f_nTicks; i++)
			{
				int l_nLTP = i == f_nTicks - 1 ? f_nLastLTP : 100 + i % 7;
				sb.Append(1000 + i).Append("~").Append(l_nLTP).Append("~100~").Append(l_nLTP + 2).Append("~98~99~").Append(5000 + i).Append("~D").Append(i).Append("#");
			}
			return sb.Append("|").ToString();
		}

		private static object Field(object f_obj, string f_strName)
		{
			return f_obj.GetType().GetField(f_strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f_obj);
		}

		[Fact]
		public void ChartFromReplyZoomsAndSlidesWithinTheData()
		{
			AppConstants.m_objProcessMessage.ProcessData(Reply(40, 104));
			Utilities.ShowForm("InteractiveChart");
			frmChart f = AppConstants.fChart;
			try
			{
				f.SetScripTitle("TEST EQ", new TagData());
				Assert.True(f.chartCanvas.m_bShow);
				Assert.Equal(40, f.chartCanvas.m_nFrameSize);

				((Button)Field(f, "btnZPlus")).PerformClick();
				Assert.Equal(20, f.chartCanvas.m_nFrameSize);
				Assert.Equal(10, f.chartCanvas.m_nSlideStartIndex);

				// the scroll bar reaches Maximum - LargeChange + 1, one past the last full window
				HScrollBar hScrollBar = (HScrollBar)Field(f, "hScrollBar1");
				hScrollBar.Value = hScrollBar.Maximum - hScrollBar.LargeChange + 1;
				foreach (ChartCanvas c in new ChartCanvas[] { f.chartCanvas, f.chartCanvas1 })
				{
					Assert.Equal(20, c.m_nSlideStartIndex);
					Assert.Equal(20, c.m_nFrameSize);
					Assert.Equal("D20", ((Tick)c.m_objDataZoom.elementAt(0)).m_strDateTime);
				}
				Assert.Equal("D20", ((Label)Field(f, "lblLUTValue")).Text);

				((Button)Field(f, "btnZMinus")).PerformClick();
				Assert.Equal(40, f.chartCanvas.m_nFrameSize);
				Assert.Equal(0, f.chartCanvas.m_nSlideStartIndex);
			}
			finally
			{
				f.Close();
				AppConstants.fChart = null;
				AppConstants.m_ChartData = null;
			}
		}

		[Fact]
		public void ReloadOfASeriesOneTickLongerRescales()
		{
			AppConstants.m_objProcessMessage.ProcessData(Reply(10, 104));
			ChartCanvas c = new ChartCanvas(AppConstants.CANDLE_STICK_CHART, AppConstants.LTP_CHART, 240, 120, 1, 14);
			AppConstants.m_objProcessMessage.ProcessData(Reply(11, 500));
			c.LoadChart();
			AppConstants.m_ChartData = null;
			Assert.True(c.m_objPlotter.m_nMax >= 502);
		}
	}
}
