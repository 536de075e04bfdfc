/*
 * Paints one chart panel over a movable, zoomable window of the shared chart data. LoadChart takes
 * AppConstants.m_ChartData and shows all of it. Every zoom or slide ends in SetWindow, which
 * clamps the start, copies the window into m_objDataZoom, and recomputes the plotter, study and
 * indicator for that range before repainting. setIndicatorValues and setStudyValues first prepare
 * their data over the whole series and only then call SetWindow. OnPaint draws either the study or
 * the plotter with a cursor at the selected tick, then overlays the indicator while the chart
 * form's flag allows it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLRILIN
{
	/// <summary>
	/// One panel of the interactive chart: the price chart with its indicator, or the volume histogram / study.
	/// Shows the window m_objData[m_nIndex .. m_nIndex + m_nFrameSize - 1] of AppConstants.m_ChartData.
	/// </summary>
	public class ChartCanvas : Control
	{
		#region Public Fields
		/// <summary>
		/// Set only when there are more than two ticks; while false, OnPaint draws nothing and
		/// SetWindow skips all plot recomputation.
		/// </summary>
		public bool m_bShow = false;
		public Vector m_objData = new Vector();
		public Vector m_objDataZoom = new Vector();
		/// <summary>
		/// Cursor position inside m_objDataZoom, not inside m_objData; SetWindow clamps it into
		/// each new frame.
		/// </summary>
		public int iIndex = 0;
		/// <summary>
		/// Start of the window in m_objData; SetWindow gives m_nSlideStartIndex the same value.
		/// </summary>
		public int m_nIndex = 0;
		public int m_nSlideStartIndex = 0;
		public int m_nFrameSize = 0;
		public Studies m_objStudy = new Studies();
		public Plotter m_objPlotter;
		#endregion

		#region Private Fields
		/// <summary>
		/// Zoom never shrinks the frame below this, or below the tick count when there are fewer
		/// ticks.
		/// </summary>
		private const int MIN_FRAME_SIZE = 5;
		private Indicators m_objIndicator = null;
		private bool m_bIndicatorFlag = false;
		private bool m_bStudyFlag = false;
		private int m_nYAxisData = 0;
		private int m_nPlotWidth = 0;
		private int m_nPlotHeight = 0;
		private Font m_objFont = new Font("Tahoma", 7.5f, FontStyle.Regular);
		#endregion

		#region Constructor
		public ChartCanvas(int f_nChartType, int f_nYAxisData, int f_nWidth, int f_nHeight, int f_nX, int f_nY)
		{
			this.Bounds = new Rectangle(f_nX, f_nY, f_nWidth, f_nHeight);
			this.BackColor = Color.White;
			this.DoubleBuffered = true;
			m_nYAxisData = f_nYAxisData;
			// room for the Y labels at the right and the X labels below the plot
			m_nPlotWidth = f_nWidth - AppConstants.RIGHT_EXTRA_XAXIS_LENGTH - AppConstants.LEFT_EXTRA_XAXIS_LENGTH;
			m_nPlotHeight = f_nHeight - 15;
			m_objPlotter = new Plotter(f_nChartType, f_nYAxisData, m_nPlotWidth, m_nPlotHeight);
			// the intraday path only appends one tick and keeps the old scale
			m_objPlotter.setIntradayFlag(false);
			// Runs last, so the plotter already exists when SetWindow calls updateData.
			LoadChart();
		}
		#endregion

		#region Public Routines
		public void setIndicatorValues(bool f_bIndicatorFlag, int f_nPeriod, int f_nIndicatorType, int f_nFormulaIndex, string f_strMultiplier)
		{
			m_bIndicatorFlag = f_bIndicatorFlag;
			// When switched off, the old indicator object is kept but never used, because
			// SetWindow and OnPaint both check the flag.
			if (!m_bIndicatorFlag)
				return;
			// a fresh object: the super trend keeps its trend state between preparations
			m_objIndicator = new Indicators();
			m_objIndicator.setInitialValues(0, 0, m_nPlotWidth, m_nPlotHeight);
			m_objIndicator.setPeriod(f_nPeriod);
			m_objIndicator.setIndicatorType(f_nIndicatorType);
			m_objIndicator.setFormulaIndex(f_nFormulaIndex);
			m_objIndicator.setMultiplier(f_strMultiplier);
			// Any other indicator type gets no prepared data.
			switch (f_nIndicatorType)
			{
				case AppConstants.INDICATOR_MOVING_AVERAGE: m_objIndicator.PrepareMovingAverageData(m_objData); break;
				case AppConstants.INDICATOR_PIVOT_POINT: m_objIndicator.PreparePivotPointData(m_objData); break;
				case AppConstants.INDICATOR_SUPER_TREND: m_objIndicator.PrepareSuperTrendData(m_objData); break;
			}
			// Recomputes the window so the new indicator's plot data matches the current range and
			// the plotter's scale.
			SetWindow(m_nIndex, m_nFrameSize);
		}

		public void setStudyValues(bool f_bStudyFlag, int f_nStudyType, int f_nPeriod, int f_nShortPeriod, int f_nLongPeriod)
		{
			m_bStudyFlag = f_bStudyFlag;
			// The study parameters are stored and prepared even when f_bStudyFlag is false.
			m_objStudy.setStudiesType(f_nStudyType);
			m_objStudy.setPeriod(f_nPeriod);
			m_objStudy.setShortPeriod(f_nShortPeriod);
			m_objStudy.setLongPeriod(f_nLongPeriod);
			m_objStudy.setInitialValues(1, 1, 1, m_nPlotWidth, m_nPlotHeight, AppConstants.NO_OF_UNITS, AppConstants.NO_OF_UNITS);
			m_objStudy.prepareStudiesData(m_objData);
			SetWindow(m_nIndex, m_nFrameSize);
		}

		/// <summary>
		/// Only flips the flag; the study's plot data is not recomputed until the next SetWindow.
		/// </summary>
		public void setStudyFlag(bool f_bStudyFlag)
		{
			m_bStudyFlag = f_bStudyFlag;
		}

		/// <summary>Takes the chart data received last and shows all of it.</summary>
		public void LoadChart()
		{
			// A null chart buffer becomes an empty Vector, so Count and GetRange keep working.
			m_objData = AppConstants.m_ChartData == null ? new Vector() : AppConstants.m_ChartData;
			m_bShow = m_objData.Count > 2;
			SetWindow(0, m_objData.Count);
		}

		public void zoomIn()
		{
			// For example, a frame of 40 becomes 20, kept centred by Zoom.
			Zoom(m_nFrameSize / 2);
		}

		public void zoomOut()
		{
			Zoom(m_nFrameSize * 2);
		}

		public void zoomReset()
		{
			SetWindow(0, m_objData.Count);
		}

		public void SlideFrame(int f_nStartIndex)
		{
			SetWindow(f_nStartIndex, m_nFrameSize);
		}

		public void MoveToNextTick()
		{
			iIndex = Math.Min(iIndex + 1, m_objDataZoom.Count - 1);
			Invalidate();
		}

		public void MoveToPrevTick()
		{
			iIndex = Math.Max(iIndex - 1, 0);
			Invalidate();
		}
		#endregion

		#region Protected Routines
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (!m_bShow)
				return;
			try
			{
				Graphics g = e.Graphics;
				if (m_bStudyFlag)
				{
					m_objStudy.paintStudies(g, m_nIndex, iIndex);
				}
				else
				{
					// The cursor sits at x = px * (iIndex + 1) and is measured up from the plot
					// bottom by py per unit above m_nMin; for example, px 2 and iIndex 9 give x
					// 20.
					Tick l_objTick = (Tick)m_objDataZoom.elementAt(iIndex);
					float l_nValue = m_nYAxisData == AppConstants.VOLUME_CHART ? l_objTick.m_nVolume : l_objTick.m_nLTP;
					m_objPlotter.paintPlotter(g, true, true, (int)(m_objPlotter.px * (iIndex + 1)), (int)(m_nPlotHeight - m_objPlotter.py * (l_nValue - m_objPlotter.m_nMin)));
				}
				// "Hide Indicator" only clears the form's flag
				if (m_bIndicatorFlag && AppConstants.fChart != null && AppConstants.fChart.m_bIndicators)
				{
					m_objIndicator.paintIndicator(g, m_objFont, m_nIndex, iIndex);
				}
			}
			catch (Exception ex)
			{
				// A failure is logged and the rest of the frame is left undrawn.
				AppConstants.WriteLog("ChartCanvas OnPaint " + ex.ToString());
			}
		}

		/// <summary>Selects the tick under the pen; the form's Click handler then shows it.</summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// Picking is skipped until px is positive, because the tap position is divided by it.
			if (m_objPlotter.px > 0)
			{
				// Inverts the cursor formula x = px * (iIndex + 1). For example, px 4 and X 22
				// give 5.5, which Math.Round makes 6, so iIndex is 5, clamped to the window.
				iIndex = Math.Max(0, Math.Min((int)Math.Round(e.X / m_objPlotter.px) - 1, m_objDataZoom.Count - 1));
				Invalidate();
			}
		}
		#endregion

		#region Private Routines
		/// <summary>New frame size around the centre of the current window.</summary>
		private void Zoom(int f_nFrameSize)
		{
			// With 100 ticks and a frame of 40 at start 30, zoomIn gives 20 ticks starting at 30 +
			// 10 = 40. With only 3 ticks, the smallest frame is 3.
			int l_nFrameSize = Math.Max(Math.Min(f_nFrameSize, m_objData.Count), Math.Min(MIN_FRAME_SIZE, m_objData.Count));
			SetWindow(m_nIndex + (m_nFrameSize - l_nFrameSize) / 2, l_nFrameSize);
		}

		/// <summary>Sets the window, recomputes the plotter, study and indicator for it and repaints.</summary>
		private void SetWindow(int f_nStartIndex, int f_nFrameSize)
		{
			m_nFrameSize = f_nFrameSize;
			// Keeps the whole window inside the data, between 0 and Count - frame size; slides
			// past either end stop there.
			m_nIndex = m_nSlideStartIndex = Math.Max(0, Math.Min(f_nStartIndex, m_objData.Count - m_nFrameSize));
			m_objDataZoom = new Vector();
			m_objDataZoom.AddRange(m_objData.GetRange(m_nIndex, m_nFrameSize));
			// Keeps the cursor inside the new frame.
			iIndex = Math.Max(0, Math.Min(iIndex, m_nFrameSize - 1));
			if (m_bShow)
			{
				int l_nEndIndex = m_nIndex + m_nFrameSize - 1;
				// The plotter is updated first because the study and indicator use its px, and the
				// indicator also uses its max and min. It gets one past the last index, where they
				// get the last index itself.
				m_objPlotter.updateData(m_objData, m_nIndex, l_nEndIndex + 1);
				if (m_bStudyFlag && m_objStudy.getStudiesType() == Studies.MACD)
					m_objStudy.getDataToPlotMACD(m_objData, m_nIndex, l_nEndIndex, m_objPlotter.px);
				else if (m_bStudyFlag)
					m_objStudy.getDataToPlot(m_objData, m_nIndex, l_nEndIndex, m_objPlotter.px);
				if (m_bIndicatorFlag)
					m_objIndicator.getDataToPlot(m_objPlotter.m_nMax, m_objPlotter.m_nMin, m_nIndex, l_nEndIndex, m_objPlotter.px);
			}
			Invalidate();
		}
		#endregion
	}
}
