using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLRILIN
{
	public class ChartCanvas : Control
	{
		public bool m_bShow = false;
		public Vector m_objData = new Vector();
		public Vector m_objDataZoom = new Vector();
		public int iIndex = 0;
		public int m_nIndex = 0;
		public int m_nSlideStartIndex = 0;
		public int m_nFrameSize = 0;
		public Studies m_objStudy = new Studies();
		public Plotter m_objPlotter;

		public ChartCanvas(int f_nChartType, int f_nYAxisData, int f_nWidth, int f_nHeight, int f_nX, int f_nY) { }
		public void setIndicatorValues(bool f_bIndicatorFlag, int f_nPeriod, int f_nIndicatorType, int f_nFormulaIndex, string f_strMultiplier) { }
		public void setStudyValues(bool f_bStudyFlag, int f_nStudyType, int f_nPeriod, int f_nShortPeriod, int f_nLongPeriod) { }
		public void setStudyFlag(bool f_bStudyFlag) { }
		public void LoadChart() { }
		public void zoomIn() { }
		public void zoomOut() { }
		public void zoomReset() { }
		public void SlideFrame(int f_nStartIndex) { }
		public void MoveToNextTick() { }
		public void MoveToPrevTick() { }
	}
}
