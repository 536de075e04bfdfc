/*
 * A plain record of one price sample: time, last price, open, high, low, previous close, volume
 * and a date-time string.
 */
namespace SOLRILIN
{
	public class Tick
	{

		public long m_nTime;
		public float m_nLTP;
		public float m_nOpen;
		public float m_nHigh;
		public float m_nLow;
		public float m_nPreviousClose;
		public long m_nVolume;
		public string m_strDateTime;
		public int m_nDivisionFactor;

		/// <summary>
		/// m_nTime and m_nDivisionFactor are not assigned here, so they keep their default of 0.
		/// </summary>
		public Tick()
		{
			
			m_nLTP = 0;
			m_nOpen =0;
			m_nHigh =0;
			m_nLow =0 ;
			m_nPreviousClose =0;
			m_nVolume=0;
			m_strDateTime =string.Empty;
		}


		/// <summary>
		/// The constructor does not set m_nDivisionFactor, which stays 0.
		/// </summary>
		public Tick(long f_nDateTime ,float f_nLTP , float f_nOpen ,float f_nHigh , float f_nLow , float f_nPreviousClose , long f_nVolume , string f_strDateTime)
		{
			m_nTime = f_nDateTime;
			m_nLTP = f_nLTP;
			m_nOpen = f_nOpen;
			m_nHigh =f_nHigh;
			m_nLow = f_nLow;
			m_nPreviousClose =f_nPreviousClose;
			m_nVolume =f_nVolume;
			m_strDateTime = f_strDateTime;
		}
	}
}
