/*
 * Holds one insurance policy's fund value as display strings, keyed by a caller-supplied key
 * stored in the inherited m_strKey; no value is parsed or checked.
 */
namespace SOLRILIN
{
	public class Insurance:Data
	{
		#region PUBLIC VARIABLE
	
		public string m_strPolicyName	= string.Empty;
		public string m_strPlanName		= string.Empty;
		public string m_strFundName		= string.Empty;
		public string m_strCurrentNAV	= string.Empty;
		public string m_strDate			= string.Empty;
		#endregion

		#region CONSTRUCTOR
		public Insurance()
		{
		}
		public Insurance(string f_strPolicyName,
						 string f_strPlanName,
						 string f_strFundName,
						 string f_strCurrentNAV,
						 string f_strDate,
						 string f_strKey) 
		{
			m_strPolicyName=f_strPolicyName;
			m_strPlanName=f_strPlanName;
			m_strFundName=f_strFundName;
			m_strCurrentNAV=f_strCurrentNAV;
			m_strDate=f_strDate;
			m_strKey=f_strKey;
		}
		#endregion 
	}
}
