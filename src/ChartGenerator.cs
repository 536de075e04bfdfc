using System;
using System.Drawing;

namespace SOLRILIN
{
	public class ChartGenerator
	{
		public void LineChartGenerator(Graphics g, Vector ticks, int width, int height, int startIndex, int endIndex, float px, float py, bool bPointerXAxis, bool bPointerYAxis, int iPointerX, int iPointerY) { }
		public void CandleStickChartGenretor(Graphics g, Vector ticks, int width, int height, int startIndex, int endIndex, float px, float py, float min, float max, bool bPointerXAxis, bool bPointerYAxis, int iPointerX, int iPointerY) { }
		public void BarChartGenerator(Graphics g, Vector ticks, int width, int height, int startIndex, int endIndex, float px, float py, float min, float max) { }
		public void HistogramChartGenerator(Graphics g, Vector ticks, int width, int height, int startIndex, int endIndex, float px, float py) { }
		public void PointChartGenerator(Graphics g, Vector ticks, int width, int height, int startIndex, int endIndex, float px, float py) { }
		public void HistogramChartGenerator(Graphics g, Vector ticks, int width, int height, int startIndex, int endIndex, float px, Color[] colors, int zeroPoint, int colorOffset) { }
		public void LineChartGenerator(Graphics g, Vector ticks, int width, int height, int startIndex, int endIndex) { }
		public void LineChartGeneratorForSuperTrend(Graphics g, Vector ticks, int width, int height, int startIndex, int endIndex, Color[] colors, int colorOffset) { }
	}
}
