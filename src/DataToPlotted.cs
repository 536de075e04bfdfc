/*
 * Carries one chart entry: either a tick with its X and Y plot coordinates, or a pair of axis
 * label strings.
 */
using System;
using System.Windows.Forms;

namespace SOLRILIN
{
	/// <summary>
	/// Data Prepared for MarketTrackerUserControl
	/// </summary>
	public class DataToPlotted
	{
		public Tick				m_objTick;
		public float			m_nXPoint;
		public float			m_nYPoint;
		public string			m_strXAxisString;
		public string			m_strYAxisString;
		public DataToPlotted()
		{
			try {
				m_objTick			= null;
				m_nXPoint			= 0;
				m_nYPoint			= 0;
				m_strXAxisString	= " ";
				m_strYAxisString	= " ";
			}
			catch(Exception ex)	{
				MessageBox.Show(ex.ToString());
			}
		}
		/// <summary>
		/// Leaves both axis strings null, unlike the parameterless constructor, which sets them to
		/// a single space.
		/// </summary>
		public DataToPlotted(Tick f_objTick, float f_nXPoint, float f_nYPoint)
		{
			try {
				m_objTick		= f_objTick;
				m_nXPoint		= f_nXPoint;
				m_nYPoint		= f_nYPoint;
			}
			catch(Exception ex)	{
				MessageBox.Show(ex.ToString());
			}
		}
		/// <summary>
		/// Leaves the tick null and both coordinates at zero.
		/// </summary>
		public DataToPlotted(string f_strXAxisString, string f_strYAxisString)
		{
			try {
				m_strXAxisString		= f_strXAxisString;
				m_strYAxisString		= f_strYAxisString;
			}
			catch(Exception ex)	{
				MessageBox.Show(ex.ToString());
			}
		}
	}
}
