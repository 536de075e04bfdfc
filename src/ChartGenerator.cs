/*
 * Draws chart series on a GDI+ Graphics from a Vector of DataToPlotted points whose pixel
 * positions are already worked out, turning each y upside down by subtracting it from the panel
 * height. Every method walks the index range from f_nStartIndex up to but not including
 * f_nEndIndex. Candle and bar charts work out the open, high and low y values again from the Tick
 * with f_nPy and f_nMin, so that scaling has to match the one that produced m_nYPoint. The study
 * methods skip points whose m_nYPoint is -1 and choose colours through GetColor. The pens and
 * brush held in fields are shared by all calls, while pens and brushes made inside a call are
 * disposed.
 */
using System;
using System.Drawing;

namespace SOLRILIN
{
	/// <summary>
	/// Draws the prepared DataToPlotted points of the chart panels: x = m_nXPoint, y = height - m_nYPoint,
	/// a point whose m_nYPoint is -1 has no value. Axes and background are drawn by the callers.
	/// </summary>
	public class ChartGenerator
	{
		#region Private Fields
		/// <summary>
		/// Pen and brush owned by the instance and reused on every draw; the price line chart uses
		/// the first pen and the brush, and the study line uses m_objPenLine.
		/// </summary>
		private Pen m_objPenPrice = new Pen(Color.SteelBlue);
		private Pen m_objPenLine = new Pen(Color.DarkOrange);
		private SolidBrush m_objBrushMountain = new SolidBrush(Color.LightSteelBlue);
		#endregion

		#region Price Charts
		/// <summary>Mountain/line chart of the LTP, with the pointer lines of the selected tick.</summary>
		public void LineChartGenerator(Graphics g, Vector f_objTicks, int f_nWidth, int f_nHeight, int f_nStartIndex, int f_nEndIndex, float f_nPx, float f_nPy, bool f_bPointerXAxis, bool f_bPointerYAxis, int f_nPointerX, int f_nPointerY)
		{
			// There is one slot for each point in the range, plus two corner slots for the
			// baseline. For example, start 10 and end 15 give 7 slots: points fill slots 1 to 5,
			// and the corners go in slots 0 and 6.
			PointF[] l_objPoints = new PointF[f_nEndIndex - f_nStartIndex + 2];
			for (int i = f_nStartIndex; i < f_nEndIndex; i++)
			{
				DataToPlotted l_objPoint = (DataToPlotted)f_objTicks.elementAt(i);
				l_objPoints[i - f_nStartIndex + 1] = new PointF(l_objPoint.m_nXPoint, f_nHeight - l_objPoint.m_nYPoint);
			}
			// The corners drop straight down from the first and last points to the panel bottom (y
			// = f_nHeight), which closes the filled shape against the bottom edge.
			l_objPoints[0] = new PointF(l_objPoints[1].X, f_nHeight);
			l_objPoints[l_objPoints.Length - 1] = new PointF(l_objPoints[l_objPoints.Length - 2].X, f_nHeight);
			g.FillPolygon(m_objBrushMountain, l_objPoints);
			// The copy leaves out both corner slots, so the outline follows only the data points.
			// DrawLines needs at least two of them, so end − start must be 2 or more.
			PointF[] l_objLine = new PointF[f_nEndIndex - f_nStartIndex];
			Array.Copy(l_objPoints, 1, l_objLine, 0, l_objLine.Length);
			g.DrawLines(m_objPenPrice, l_objLine);
			DrawPointer(g, f_nWidth, f_nHeight, f_bPointerXAxis, f_bPointerYAxis, f_nPointerX, f_nPointerY);
		}

		/// <summary>Candles: wick from high to low, body from open to LTP, green when LTP >= open.</summary>
		public void CandleStickChartGenretor(Graphics g, Vector f_objTicks, int f_nWidth, int f_nHeight, int f_nStartIndex, int f_nEndIndex, float f_nPx, float f_nPy, float f_nMin, float f_nMax, bool f_bPointerXAxis, bool f_bPointerYAxis, int f_nPointerX, int f_nPointerY)
		{
			// The body is 60% of the pixel step and at least 1 wide, centred on x. For example,
			// f_nPx 10 gives a body 6 wide.
			float l_nBody = Math.Max(1, f_nPx * 0.6f);
			for (int i = f_nStartIndex; i < f_nEndIndex; i++)
			{
				DataToPlotted l_objPoint = (DataToPlotted)f_objTicks.elementAt(i);
				Tick l_objTick = l_objPoint.m_objTick;
				float l_nX = l_objPoint.m_nXPoint;
				// y = height − py·(value − min). For example, height 200, py 2, min 100 and open
				// 150 give y 100.
				float l_nOpen = f_nHeight - f_nPy * (l_objTick.m_nOpen - f_nMin);
				float l_nClose = f_nHeight - f_nPy * (l_objTick.m_nLTP - f_nMin);
				bool l_bUp = l_objTick.m_nLTP >= l_objTick.m_nOpen;
				g.DrawLine(l_bUp ? AppConstants.m_objPenGreen : AppConstants.m_objPenRed, l_nX, f_nHeight - f_nPy * (l_objTick.m_nHigh - f_nMin), l_nX, f_nHeight - f_nPy * (l_objTick.m_nLow - f_nMin));
				// The top is the smaller y because smaller y is higher on screen. The height is at
				// least 1, so a candle whose LTP equals its open still shows as a 1-pixel bar.
				g.FillRectangle(l_bUp ? AppConstants.m_objBrushGreen : AppConstants.m_objBrushRed, l_nX - l_nBody / 2, Math.Min(l_nOpen, l_nClose), l_nBody, Math.Max(1, Math.Abs(l_nOpen - l_nClose)));
			}
			DrawPointer(g, f_nWidth, f_nHeight, f_bPointerXAxis, f_bPointerYAxis, f_nPointerX, f_nPointerY);
		}

		/// <summary>OHLC bars: high-low line, open tick to the left, close (LTP) tick to the right.</summary>
		public void BarChartGenerator(Graphics g, Vector f_objTicks, int f_nWidth, int f_nHeight, int f_nStartIndex, int f_nEndIndex, float f_nPx, float f_nPy, float f_nMin, float f_nMax)
		{
			// Each side tick is a third of the pixel step, and at least 1.
			float l_nTick = Math.Max(1, f_nPx / 3);
			for (int i = f_nStartIndex; i < f_nEndIndex; i++)
			{
				DataToPlotted l_objPoint = (DataToPlotted)f_objTicks.elementAt(i);
				Tick l_objTick = l_objPoint.m_objTick;
				float l_nX = l_objPoint.m_nXPoint;
				Pen l_objPen = l_objTick.m_nLTP >= l_objTick.m_nOpen ? AppConstants.m_objPenGreen : AppConstants.m_objPenRed;
				g.DrawLine(l_objPen, l_nX, f_nHeight - f_nPy * (l_objTick.m_nHigh - f_nMin), l_nX, f_nHeight - f_nPy * (l_objTick.m_nLow - f_nMin));
				g.DrawLine(l_objPen, l_nX - l_nTick, f_nHeight - f_nPy * (l_objTick.m_nOpen - f_nMin), l_nX, f_nHeight - f_nPy * (l_objTick.m_nOpen - f_nMin));
				// The close tick takes its height from m_nYPoint, while the other parts use f_nPy
				// scaling, so both must describe the same price scale.
				g.DrawLine(l_objPen, l_nX, f_nHeight - l_objPoint.m_nYPoint, l_nX + l_nTick, f_nHeight - l_objPoint.m_nYPoint);
			}
		}

		/// <summary>Histogram (volume panel): one bar per point from the X axis up.</summary>
		public void HistogramChartGenerator(Graphics g, Vector f_objTicks, int f_nWidth, int f_nHeight, int f_nStartIndex, int f_nEndIndex, float f_nPx, float f_nPy)
		{
			// The bar is one pixel narrower than the step, which leaves a gap between bars, and it
			// is at least 1 wide. For example, f_nPx 5 gives bars 4 wide, running from x−2 to x+2.
			float l_nBar = Math.Max(1, f_nPx - 1);
			for (int i = f_nStartIndex; i < f_nEndIndex; i++)
			{
				DataToPlotted l_objPoint = (DataToPlotted)f_objTicks.elementAt(i);
				// Each bar runs from the bottom edge up to the point's height.
				g.FillRectangle(AppConstants.m_objBrushSteelBlue, l_objPoint.m_nXPoint - l_nBar / 2, f_nHeight - l_objPoint.m_nYPoint, l_nBar, l_objPoint.m_nYPoint);
			}
		}

		/// <summary>Point chart: a dot per tick.</summary>
		public void PointChartGenerator(Graphics g, Vector f_objTicks, int f_nWidth, int f_nHeight, int f_nStartIndex, int f_nEndIndex, float f_nPx, float f_nPy)
		{
			for (int i = f_nStartIndex; i < f_nEndIndex; i++)
			{
				DataToPlotted l_objPoint = (DataToPlotted)f_objTicks.elementAt(i);
				g.FillEllipse(AppConstants.m_objBrushBlue, l_objPoint.m_nXPoint - 1.5f, f_nHeight - l_objPoint.m_nYPoint - 1.5f, 3, 3);
			}
		}
		#endregion

		#region Study and Indicator Charts
		/// <summary>Study histogram: bars from the zero line, coloured per tick of the whole series.</summary>
		public void HistogramChartGenerator(Graphics g, Vector f_objTicks, int f_nWidth, int f_nHeight, int f_nStartIndex, int f_nEndIndex, float f_nPx, Color[] f_objColors, int f_nZeroPoint, int f_nColorOffset)
		{
			float l_nBar = Math.Max(1, f_nPx - 1);
			for (int i = f_nStartIndex; i < f_nEndIndex; i++)
			{
				DataToPlotted l_objPoint = (DataToPlotted)f_objTicks.elementAt(i);
				if (l_objPoint.m_nYPoint == -1)
					continue;
				// The top is whichever is higher on screen, the zero line or the value, so bars
				// rise above zero and hang below it. With height 100 and zero 40, a value of 70
				// fills y 30 to 60, and a value of 20 fills y 60 to 80.
				float l_nTop = Math.Min(f_nHeight - f_nZeroPoint, f_nHeight - l_objPoint.m_nYPoint);
				// The colour index is the offset plus the position inside the window. With
				// f_nColorOffset equal to f_nStartIndex, point i takes f_objColors[i].
				using (SolidBrush l_objBrush = new SolidBrush(GetColor(f_objColors, f_nColorOffset + i - f_nStartIndex)))
				{
					g.FillRectangle(l_objBrush, l_objPoint.m_nXPoint - l_nBar / 2, l_nTop, l_nBar, Math.Max(1, Math.Abs(f_nZeroPoint - l_objPoint.m_nYPoint)));
				}
			}
			// The zero line is drawn after the bars across the full width, so it lies on top of
			// them.
			g.DrawLine(AppConstants.m_objPenGray, 0, f_nHeight - f_nZeroPoint, f_nWidth, f_nHeight - f_nZeroPoint);
		}

		/// <summary>Plain line of a study or of the moving average, broken where there is no value.</summary>
		public void LineChartGenerator(Graphics g, Vector f_objTicks, int f_nWidth, int f_nHeight, int f_nStartIndex, int f_nEndIndex)
		{
			// Each point is paired with the one before it, and a segment is drawn only when both
			// ends have values, so a -1 leaves a gap in the line.
			for (int i = f_nStartIndex + 1; i < f_nEndIndex; i++)
			{
				DataToPlotted l_objFrom = (DataToPlotted)f_objTicks.elementAt(i - 1);
				DataToPlotted l_objTo = (DataToPlotted)f_objTicks.elementAt(i);
				if (l_objFrom.m_nYPoint != -1 && l_objTo.m_nYPoint != -1)
					g.DrawLine(m_objPenLine, l_objFrom.m_nXPoint, f_nHeight - l_objFrom.m_nYPoint, l_objTo.m_nXPoint, f_nHeight - l_objTo.m_nYPoint);
			}
		}

		/// <summary>Line whose segments take the colour of their end tick (super trend, MACD signal).</summary>
		public void LineChartGeneratorForSuperTrend(Graphics g, Vector f_objTicks, int f_nWidth, int f_nHeight, int f_nStartIndex, int f_nEndIndex, Color[] f_objColors, int f_nColorOffset)
		{
			for (int i = f_nStartIndex + 1; i < f_nEndIndex; i++)
			{
				DataToPlotted l_objFrom = (DataToPlotted)f_objTicks.elementAt(i - 1);
				DataToPlotted l_objTo = (DataToPlotted)f_objTicks.elementAt(i);
				if (l_objFrom.m_nYPoint == -1 || l_objTo.m_nYPoint == -1)
					continue;
				// Each segment takes the colour of its end point i, with the same offset rule as
				// the study histogram.
				using (Pen l_objPen = new Pen(GetColor(f_objColors, f_nColorOffset + i - f_nStartIndex)))
				{
					g.DrawLine(l_objPen, l_objFrom.m_nXPoint, f_nHeight - l_objFrom.m_nYPoint, l_objTo.m_nXPoint, f_nHeight - l_objTo.m_nYPoint);
				}
			}
		}
		#endregion

		#region Private Routines
		/// <summary>
		/// The vertical line is drawn at the pointer's x over the full height. The horizontal line
		/// uses f_nPointerY as a screen y, with no height flip.
		/// </summary>
		private void DrawPointer(Graphics g, int f_nWidth, int f_nHeight, bool f_bPointerXAxis, bool f_bPointerYAxis, int f_nPointerX, int f_nPointerY)
		{
			if (f_bPointerXAxis)
				g.DrawLine(AppConstants.m_objPenGray, f_nPointerX, 0, f_nPointerX, f_nHeight);
			if (f_bPointerYAxis)
				g.DrawLine(AppConstants.m_objPenGray, 0, f_nPointerY, f_nWidth, f_nPointerY);
		}

		private Color GetColor(Color[] f_objColors, int f_nIndex)
		{
			// A null array or an index outside the array gives gray, so a colour array shorter
			// than the series does not throw.
			if (f_objColors == null || f_nIndex < 0 || f_nIndex >= f_objColors.Length)
				return Color.Gray;
			return f_objColors[f_nIndex];
		}
		#endregion
	}
}
