/*
 * Decodes a multiple-index broadcast from a stream and pushes each index reading into the
 * market-watch screen and the alert checks. Update reads a record count and a timestamp in network
 * byte order. It then lets each tagInfoFeedBSEEQIndex parse its own part of the same stream, so
 * the reads must stay in wire order. One record key also refreshes the index summary entry and its
 * colour flag. Failures are reported as -1 instead of being thrown.
 */
using System;
using System.IO;
using System.Text;
using System.Net;

namespace SOLRILIN.Constants
{
    /// <summary>
    /// This is the class implementation for tagInfoFeedBSEEQMultipleIndex structure.
    /// </summary>
    public class tagInfoFeedBSEEQMultipleIndex
    {
        public short m_nNumberOfRecords;
        public int m_nTimeStamp;
        public tagInfoFeedBSEEQIndex[] m_objIndex;
        #region Constructor
         public tagInfoFeedBSEEQMultipleIndex()
        {
            m_nNumberOfRecords = 0;
            m_nTimeStamp = 0;
        }
        #endregion
         #region Update

         public short Update(int f_nMsgTimeStamp, Stream f_objStream)
         {
             try
             {
                 BinaryReader objBinaryReader = new BinaryReader(f_objStream);
                 // The count is a big-endian Int16. A negative count makes the array creation
                 // below throw OverflowException, which the catch turns into -1. A count of zero
                 // gives an empty array and a return of 0.
                 m_nNumberOfRecords = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt16());
                 m_nTimeStamp = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                 m_objIndex = new tagInfoFeedBSEEQIndex[m_nNumberOfRecords];

                 for (int nIndex = 0; nIndex < m_nNumberOfRecords; nIndex++)
                 {

                     m_objIndex[nIndex] = new tagInfoFeedBSEEQIndex();

                     // Each record reads its own bytes from the shared stream position. If one
                     // fails, the method stops at once: records already handled keep their screen
                     // updates and the later array slots stay null.
                     if (-1 == m_objIndex[nIndex].Update(f_objStream))
                         return -1;

                     // Only the record with this exact key feeds the index summary entry; every
                     // record still goes on to the market-watch lookup below.
                     if (m_objIndex[nIndex].m_strKeyOfData.Equals("658:0"))
                     {
                         string strLastValue = Utilities.GetPrice(m_objIndex[nIndex].m_nIndexValue, 2, false);
                         string strChange = "";
                         short sFlag = 0;
                         // The sign is chosen from the raw integer difference. For example, index
                         // value 1050 and previous close 1000 give a difference of 50, so the text
                         // is "+" plus the formatted 50 and the flag is 1.
                         if ((m_objIndex[nIndex].m_nIndexValue - m_objIndex[nIndex].m_nPreviousCloseIndexValue) > 0)
                         {
                             strChange = "+" + Utilities.GetPrice((m_objIndex[nIndex].m_nIndexValue - m_objIndex[nIndex].m_nPreviousCloseIndexValue),
                                                                    2, false);
                             sFlag = 1;
                         }
                         else if ((m_objIndex[nIndex].m_nIndexValue - m_objIndex[nIndex].m_nPreviousCloseIndexValue) < 0)
                         {
                             // The operands are reversed so GetPrice always gets a positive
                             // magnitude and the minus sign is added by hand. Equal values skip
                             // formatting and give "0.00" with flag 3.
                             strChange = "-" + Utilities.GetPrice((m_objIndex[nIndex].m_nPreviousCloseIndexValue - m_objIndex[nIndex].m_nIndexValue),
                                                                   2, false);
                             sFlag = 2;
                         }
                         else
                         {
                             strChange = "0.00";
                             sFlag = 3;
                         }
                         // The summary text takes the form "last(change)" and the flag sets its
                         // colour. Both are written only if the index list holds that entry.
                         Index objIndex = (Index)ProcessMessage.m_Indexlist.GetData(AppConstants.m_strBSEINDEX);
                         if (objIndex != null)
                         {
                             StringBuilder objStringBuilder = new StringBuilder();
                             objIndex.m_strIndexValue = objStringBuilder.Append(strLastValue).Append("(").Append(strChange).
                                 Append(")").ToString();

                             objIndex.m_nColor = sFlag;
                             AppConstants.fMarketWatch.DisplayIndexWatch();
                         }
                     }

                     // Index rows are looked up with a fixed "3*-1*" prefix. For example, key
                     // "658:0" is looked up as "3*-1*658:0".
                     MarketWatchData objMarketWatch = (MarketWatchData)AppConstants.m_objCurrentPgMWDatalist.GetData(3 + "*-1*" + m_objIndex[nIndex].m_strKeyOfData);

                     if (objMarketWatch != null)
                     {
                         objMarketWatch.LUT = Utilities.ConvertToTime(f_nMsgTimeStamp);
                         objMarketWatch.LTP = Utilities.GetPrice(m_objIndex[nIndex].m_nIndexValue, objMarketWatch.PriceMultiplier, false);
                         objMarketWatch.Close = Utilities.GetPrice(m_objIndex[nIndex].m_nPreviousCloseIndexValue, objMarketWatch.PriceMultiplier, false);

                         int nRowIndex = objMarketWatch.RowIndex;
                         AppConstants.fMarketWatch.paMarketWatchRows[nRowIndex].DisplayMarketWatchData(objMarketWatch);

                         if (AppConstants.fBestFiveDetails != null)
                         {
                             // The match is a prefix test on the selected token, so a selected
                             // token that carries extra text after this key still gets the detail
                             // update.
                             if (AppConstants.fMarketWatch.m_strSelectedScripToken.StartsWith(3 + "*-1*" + m_objIndex[nIndex].m_strKeyOfData) && AppConstants.fBestFiveDetails != null)
                             {
                                 AppConstants.fBestFiveDetails.SetData(objMarketWatch,
                                     Utilities.GetNetChangeValue(m_objIndex[nIndex].m_nIndexValue, m_objIndex[nIndex].m_nPreviousCloseIndexValue, objMarketWatch.PriceMultiplier, false),
                                     Utilities.GetPercentChangeValue(m_objIndex[nIndex].m_nIndexValue, m_objIndex[nIndex].m_nPreviousCloseIndexValue, false), "", "", "", "");

                             }
                         }



                         // Alerts are checked only when the key has a market-watch row. Records
                         // with no row do not reach the alert check.
                         if (ProcessMessage.m_profilelist.ifAlertExists(m_objIndex[nIndex].m_strKeyOfData))
                         {
                             ProcessMessage.m_profilelist.checkAlerts(m_objIndex[nIndex].m_strKeyOfData, m_objIndex[nIndex].m_nIndexValue, f_nMsgTimeStamp);
                         }


                     }


                 }

                 return 0;
             }
             catch (Exception)
             {
                 // Any exception from parsing or from the display calls ends the whole batch with
                 // -1.
                 return -1;
             }
         }

         #endregion
        #region createKey
         /// <summary>
         /// Builds a key with a fixed ":0" suffix, for example 658 becomes "658:0", the same shape
         /// as the literal compared in Update.
         /// </summary>
         private string createKey(int f_nFTCode)
         {

             StringBuilder objStringBuilder = new StringBuilder();
             return objStringBuilder.Append(f_nFTCode).Append(":0").ToString();
         }
         #endregion
    }
}
