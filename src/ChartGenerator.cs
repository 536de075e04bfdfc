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
		private Pen m_objPenPrice = new Pen(Color.SteelBlue);
		private Pen m_objPenLine = new Pen(Color.DarkOrange);
		private SolidBrush m_objBrushMountain = new SolidBrush(Color.LightSteelBlue);
		#endregion

		#region Price Charts
		/// <summary>Mountain/line chart of the LTP, with the pointer lines of the selected tick.</summary>
		public void LineChartGenerator(Graphics g, Vector ticks, int width, int height, int startIndex, int endIndex, float px, float py, bool bPointerXAxis, bool bPointerYAxis, int iPointerX, int iPointerY)
		{
			PointF[] l_objPoints = new PointF[endIndex - startIndex + 2];
			for (int i = startIndex; i < endIndex; i++)
			{
				DataToPlotted l_objPoint = (DataToPlotted)ticks.elementAt(i);
				l_objPoints[i - startIndex + 1] = new PointF(l_objPoint.m_nXPoint, height - l_objPoint.m_nYPoint);
			}
			l_objPoints[0] = new PointF(l_objPoints[1].X, height);
			l_objPoints[l_objPoints.Length - 1] = new PointF(l_objPoints[l_objPoints.Length - 2].X, height);
			g.FillPolygon(m_objBrushMountain, l_objPoints);
			PointF[] l_objLine = new PointF[endIndex - startIndex];
			Array.Copy(l_objPoints, 1, l_objLine, 0, l_objLine.Length);
			g.DrawLines(m_objPenPrice, l_objLine);
			DrawPointer(g, width, height, bPointerXAxis, bPointerYAxis, iPointerX, iPointerY);
		}

		/// <summary>Candles: wick from high to low, body from open to LTP, green when LTP >= open.</summary>
		public void CandleStickChartGenretor(Graphics g, Vector ticks, int width, int height, int startIndex, int endIndex, float px, float py, float min, float max, bool bPointerXAxis, bool bPointerYAxis, int iPointerX, int iPointerY)
		{
			float l_nBody = Math.Max(1, px * 0.6f);
			for (int i = startIndex; i < endIndex; i++)
			{
				DataToPlotted l_objPoint = (DataToPlotted)ticks.elementAt(i);
				Tick t = l_objPoint.m_objTick;
				float x = l_objPoint.m_nXPoint;
				float l_nOpen = height - py * (t.m_nOpen - min);
				float l_nClose = height - py * (t.m_nLTP - min);
				bool l_bUp = t.m_nLTP >= t.m_nOpen;
				g.DrawLine(l_bUp ? AppConstants.m_objPenGreen : AppConstants.m_objPenRed, x, height - py * (t.m_nHigh - min), x, height - py * (t.m_nLow - min));
				g.FillRectangle(l_bUp ? AppConstants.m_objBrushGreen : AppConstants.m_objBrushRed, x - l_nBody / 2, Math.Min(l_nOpen, l_nClose), l_nBody, Math.Max(1, Math.Abs(l_nOpen - l_nClose)));
			}
			DrawPointer(g, width, height, bPointerXAxis, bPointerYAxis, iPointerX, iPointerY);
		}

		/// <summary>OHLC bars: high-low line, open tick to the left, close (LTP) tick to the right.</summary>
		public void BarChartGenerator(Graphics g, Vector ticks, int width, int height, int startIndex, int endIndex, float px, float py, float min, float max)
		{
			float l_nTick = Math.Max(1, px / 3);
			for (int i = startIndex; i < endIndex; i++)
			{
				DataToPlotted l_objPoint = (DataToPlotted)ticks.elementAt(i);
				Tick t = l_objPoint.m_objTick;
				float x = l_objPoint.m_nXPoint;
				Pen l_objPen = t.m_nLTP >= t.m_nOpen ? AppConstants.m_objPenGreen : AppConstants.m_objPenRed;
				g.DrawLine(l_objPen, x, height - py * (t.m_nHigh - min), x, height - py * (t.m_nLow - min));
				g.DrawLine(l_objPen, x - l_nTick, height - py * (t.m_nOpen - min), x, height - py * (t.m_nOpen - min));
				g.DrawLine(l_objPen, x, height - l_objPoint.m_nYPoint, x + l_nTick, height - l_objPoint.m_nYPoint);
			}
		}

		/// <summary>Histogram (volume panel): one bar per point from the X axis up.</summary>
		public void HistogramChartGenerator(Graphics g, Vector ticks, int width, int height, int startIndex, int endIndex, float px, float py)
		{
			float l_nBar = Math.Max(1, px - 1);
			for (int i = startIndex; i < endIndex; i++)
			{
				DataToPlotted l_objPoint = (DataToPlotted)ticks.elementAt(i);
				g.FillRectangle(AppConstants.m_objBrushSteelBlue, l_objPoint.m_nXPoint - l_nBar / 2, height - l_objPoint.m_nYPoint, l_nBar, l_objPoint.m_nYPoint);
			}
		}

		/// <summary>Point chart: a dot per tick.</summary>
		public void PointChartGenerator(Graphics g, Vector ticks, int width, int height, int startIndex, int endIndex, float px, float py)
		{
			for (int i = startIndex; i < endIndex; i++)
			{
				DataToPlotted l_objPoint = (DataToPlotted)ticks.elementAt(i);
				g.FillEllipse(AppConstants.m_objBrushBlue, l_objPoint.m_nXPoint - 1.5f, height - l_objPoint.m_nYPoint - 1.5f, 3, 3);
			}
		}
		#endregion

		#region Study and Indicator Charts
		/// <summary>Study histogram: bars from the zero line, coloured per tick of the whole series.</summary>
		public void HistogramChartGenerator(Graphics g, Vector ticks, int width, int height, int startIndex, int endIndex, float px, Color[] colors, int zeroPoint, int colorOffset)
		{
			float l_nBar = Math.Max(1, px - 1);
			for (int i = startIndex; i < endIndex; i++)
			{
				DataToPlotted l_objPoint = (DataToPlotted)ticks.elementAt(i);
				if (l_objPoint.m_nYPoint == -1)
					continue;
				float l_nTop = Math.Min(height - zeroPoint, height - l_objPoint.m_nYPoint);
				using (SolidBrush l_objBrush = new SolidBrush(GetColor(colors, colorOffset + i - startIndex)))
				{
					g.FillRectangle(l_objBrush, l_objPoint.m_nXPoint - l_nBar / 2, l_nTop, l_nBar, Math.Max(1, Math.Abs(zeroPoint - l_objPoint.m_nYPoint)));
				}
			}
			g.DrawLine(AppConstants.m_objPenGray, 0, height - zeroPoint, width, height - zeroPoint);
		}

		/// <summary>Plain line of a study or of the moving average, broken where there is no value.</summary>
		public void LineChartGenerator(Graphics g, Vector ticks, int width, int height, int startIndex, int endIndex)
		{
			for (int i = startIndex + 1; i < endIndex; i++)
			{
				DataToPlotted l_objFrom = (DataToPlotted)ticks.elementAt(i - 1);
				DataToPlotted l_objTo = (DataToPlotted)ticks.elementAt(i);
				if (l_objFrom.m_nYPoint != -1 && l_objTo.m_nYPoint != -1)
					g.DrawLine(m_objPenLine, l_objFrom.m_nXPoint, height - l_objFrom.m_nYPoint, l_objTo.m_nXPoint, height - l_objTo.m_nYPoint);
			}
		}

		/// <summary>Line whose segments take the colour of their end tick (super trend, MACD signal).</summary>
		public void LineChartGeneratorForSuperTrend(Graphics g, Vector ticks, int width, int height, int startIndex, int endIndex, Color[] colors, int colorOffset)
		{
			for (int i = startIndex + 1; i < endIndex; i++)
			{
				DataToPlotted l_objFrom = (DataToPlotted)ticks.elementAt(i - 1);
				DataToPlotted l_objTo = (DataToPlotted)ticks.elementAt(i);
				if (l_objFrom.m_nYPoint == -1 || l_objTo.m_nYPoint == -1)
					continue;
				using (Pen l_objPen = new Pen(GetColor(colors, colorOffset + i - startIndex)))
				{
					g.DrawLine(l_objPen, l_objFrom.m_nXPoint, height - l_objFrom.m_nYPoint, l_objTo.m_nXPoint, height - l_objTo.m_nYPoint);
				}
			}
		}
		#endregion

		#region Private Routines
		private void DrawPointer(Graphics g, int width, int height, bool bPointerXAxis, bool bPointerYAxis, int iPointerX, int iPointerY)
		{
			if (bPointerXAxis)
				g.DrawLine(AppConstants.m_objPenGray, iPointerX, 0, iPointerX, height);
			if (bPointerYAxis)
				g.DrawLine(AppConstants.m_objPenGray, 0, iPointerY, width, iPointerY);
		}

		private Color GetColor(Color[] f_objColors, int f_nIndex)
		{
			if (f_objColors == null || f_nIndex < 0 || f_nIndex >= f_objColors.Length)
				return Color.Gray;
			return f_objColors[f_nIndex];
		}
		#endregion
	}
}
