/*
 * Holds one index quote as display strings, built from a split data row in one of two column
 * layouts; in both layouts the name becomes the key.
 */
namespace SOLRILIN
{
	public class IndexInfo:Data
	{
		#region PUBLIC VARIABLE
		public string m_strIndexName		= string.Empty;
		public string m_strIndexPoint		= string.Empty;
		public string m_strHighPrice		= string.Empty;
		public string m_strLowPrice			= string.Empty;
		public string m_strOpenPrice		= string.Empty;
		public string m_strClosePrice		= string.Empty;
		public string m_strLifetimeHigh		= string.Empty;
		public string m_strLifetimeLow		= string.Empty;
		public string m_strLUT				= string.Empty;
		public string m_strPercentageChanged= string.Empty;
        public string m_strNetChange        = string.Empty;
		#endregion

		#region CONSTRUCTOR
		public IndexInfo()
		{
		}
        /// <summary>
        /// Eight-field layout: name, point, percent change, open, high, low, close, and m_strLUT at
        /// index 7. Net change stays empty.
        /// </summary>
        public IndexInfo(string[] f_strData)
        {
               m_strIndexName = f_strData[0];
               m_strIndexPoint = f_strData[1];
               m_strPercentageChanged = f_strData[2];
               m_strOpenPrice = f_strData[3];
               m_strHighPrice = f_strData[4];
               m_strLowPrice = f_strData[5];
               m_strClosePrice = f_strData[6];
               m_strLUT = f_strData[7];
               m_strKey = m_strIndexName;

        }


        /// <summary>
        /// Seven-field layout with net change at index 2 and percent change at index 3. The bool is
        /// never read and only selects this overload. Close, m_strLUT and the lifetime fields stay
        /// empty.
        /// </summary>
        public IndexInfo(string[] f_strData, bool f_bType)
        {
            m_strIndexName = f_strData[0];
            m_strIndexPoint = f_strData[1];
            m_strNetChange = f_strData[2];
            m_strPercentageChanged = f_strData[3];
            m_strOpenPrice = f_strData[4];
            m_strHighPrice = f_strData[5];
            m_strLowPrice = f_strData[6];
            m_strKey = m_strIndexName;

        }
		#endregion 
	}
}
