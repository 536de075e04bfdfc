/*
 * Represents three kinds of fund record in one class, chosen by which constructor runs: an
 * average-asset row (four strings), a NAV row (six) and an IPO row (seven). Overloads are picked
 * by argument count, so each field reads correctly only for the shape the object was built as.
 */
using System;

namespace SOLRILIN
{
	public class MutualFund : Data
	{
		public string m_strSchemeName = string.Empty;
		public string m_strSchemeType = string.Empty;
		public string m_strSchemeCat = string.Empty;
		public string m_strNAV = string.Empty;
		public string m_strDate = string.Empty;
		public string m_strLaunchDate = string.Empty;
		public string m_strCloseDate = string.Empty;
		public string m_strOfferPrice = string.Empty;
		public string m_strMinAmt = string.Empty;

        //Average Asset
        //strFundName,strAUMMonth,strAvgExcludingFund,strAvgFund

		public MutualFund()
		{ 

		}

        /// <summary>
        /// The average-asset shape reuses fields under other names. The AUM month goes into
        /// m_strDate, the average excluding fund into m_strOfferPrice and the average fund into
        /// m_strMinAmt, and the fund name becomes both the scheme name and the key. Readers of
        /// these fields must apply that mapping.
        /// </summary>
        public MutualFund(String f_strFundName, String f_strAUMMonth,
            String f_strAvgExcludingFund, String f_strAvgFund)
        {
            try
            {
                m_strSchemeName = f_strFundName;
                m_strDate = f_strAUMMonth;
                m_strOfferPrice = f_strAvgExcludingFund;
                m_strMinAmt = f_strAvgFund;
                m_strKey = f_strFundName;
            }
            catch (Exception ext)
            { AppConstants.WriteLog("MutualFundList MutualFund()" + ext.ToString()); }
        }

        //NAV
        // strSchemeName; strSchemeType; strSchemeCat; strNAV; strDate; strKey
        public MutualFund(String f_strSchemeName, String f_strSchemeType, String f_strSchemeCat, String f_strNAV, String f_strDate, String f_strKey)
        {
            try
            {
                m_strSchemeName = f_strSchemeName;
                m_strSchemeType = f_strSchemeType;
                m_strSchemeCat = f_strSchemeCat;
                m_strNAV = f_strNAV;
                m_strDate = f_strDate;
                // In the NAV shape the key is passed in separately, rather than taken from the
                // scheme name as the other two constructors do.
                m_strKey = f_strKey;
            }
            catch (Exception ex)
            {
                AppConstants.WriteLog("MutualFundList getMutualFundNoList\t" + ex.ToString());
            }
        }

        //IPO
        public MutualFund(String f_strSchemeName, String f_strSchemeType, String f_strSchemeCat, String f_strLaunchDate, String f_strCloseDate, String f_strOfferPrice, String f_strMinAmt)
        {
            try
            {
                m_strSchemeName = f_strSchemeName;
                m_strSchemeType = f_strSchemeType;
                m_strSchemeCat = f_strSchemeCat;
                m_strLaunchDate = f_strLaunchDate;
                m_strCloseDate = f_strCloseDate;
                m_strOfferPrice = f_strOfferPrice;
                m_strMinAmt = f_strMinAmt;
                // The IPO shape keys on the scheme name, so two IPO rows with the same name share
                // a key.
                m_strKey = f_strSchemeName;
            }
            catch (Exception ext)
            {
                AppConstants.WriteLog("MutualFundList getMutualFundNoList\t" + ext.ToString());
            }
        }
	}
}
