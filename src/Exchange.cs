/*
 * Holds the descriptive strings of one exchange segment; ExchangeList matches and sorts entries by
 * m_strReference.
 */
using System;

namespace SOLRILIN
{
	/// <summary>
	/// Summary description for Exchange.
	/// </summary>
	public class Exchange
	{
		public string m_strSegmentId			= string.Empty;
		public string m_strInstrumentId			= string.Empty;
		public string m_strSegmentName			= string.Empty;
		public string m_strDelayInfo			= string.Empty;
		public string m_strAllTicks				= string.Empty;
		public string m_strReference			= string.Empty;
		public Exchange()
		{

		}

		/// <summary>
		/// Trims every argument before storing it, so a null argument throws
		/// NullReferenceException; the parameterless constructor leaves all six fields as empty
		/// strings.
		/// </summary>
		public Exchange(string f_strSegmentId, string f_strInstrumentId, string f_strSegmentName, string f_strDelayInfo, string f_strAllTicks, string f_strReference)
		{
			m_strSegmentId				= f_strSegmentId.Trim() ;
			m_strInstrumentId			= f_strInstrumentId.Trim() ;
			m_strSegmentName			= f_strSegmentName.Trim() ;
			m_strDelayInfo				= f_strDelayInfo.Trim() ;
			m_strAllTicks				= f_strAllTicks.Trim() ;	
			m_strReference				= f_strReference.Trim() ;	
		}
	}
}
