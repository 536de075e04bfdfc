/*
 * Holds one IPO listing as display strings and keys it by company name through the inherited
 * m_strKey.
 */
using System;

namespace SOLRILIN
{
	public class IPO:Data
	{
		#region PUBLIC VARIABLE
		public string m_strCompanyName			= string.Empty;
		public string m_strOpenDate				= string.Empty;
		public string m_strCloseDate			= string.Empty;
		public string m_strOfferPrice			= string.Empty;
		public string m_strListPrice			= string.Empty;
		public string m_strIssueSize			= string.Empty;
		#endregion 

		#region CONSTRUCTOR

		public IPO()
		{}
		/// <summary>
		/// All values are stored as given, without parsing. m_strKey is set to the company name, so
		/// two offers from the same company share a key.
		/// </summary>
		public IPO(string f_strCompanyName,
				   string f_strOpenDate,
				   string f_strCloseDate,
				   string f_strOfferPrice,
				   string f_strListPrice,
				   string f_strIssueSize)
		{
			try
			{
				m_strCompanyName=f_strCompanyName;
				m_strOpenDate=f_strOpenDate;
				m_strCloseDate=f_strCloseDate;
				m_strOfferPrice=f_strOfferPrice;
				m_strListPrice=f_strListPrice;
				m_strIssueSize=f_strIssueSize;
				m_strKey=f_strCompanyName;
			}
			catch(Exception ex)
			{
				AppConstants.WriteLog("IPOList getIPONoList\t"+ ex.ToString());
			}
		}
		#endregion
	}
}
