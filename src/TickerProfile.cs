namespace SOLRILIN
{
	/*
	Summary :- This class keeps the different row of each tickers
	*/
	public class TickerProfile:Data
	{
		/*
		Summary :- Stores the Market Segment ID
		*/		
		public string m_strMktSegId = string.Empty;

		/*
		Summary :- Stores the Market Instrument ID
		*/		
		public string m_strInstId = string.Empty;

		/*
		Summary :- Stores the Scrip Description
		*/		
		public string m_strScripDesc = string.Empty;
		
		/*
		Summary:- Constructor function
		*/ 
		public TickerProfile()
		{
		}

		/*
		Desc :- Parameterised construcotr to initialise the data member  of TickerProfile
		Params :- f_strRefId,f_strMktSegId,f_strInstId,f_strScripDesc
		Returns :- None 
		*/ 
		public TickerProfile(string f_strRefId,string f_strMktSegId, string f_strInstId,string f_strScripDesc)
		{
			// The reference id is kept in m_strKey, inherited from Data; the parameterless
			// constructor instead leaves the three fields of this class as empty strings.
			m_strKey = f_strRefId;
			m_strMktSegId = f_strMktSegId;
			m_strInstId = f_strInstId;
			m_strScripDesc = f_strScripDesc;
		}
	}
}
