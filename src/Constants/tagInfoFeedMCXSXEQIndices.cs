/*
 * Decodes one index record from a binary feed, keyed by its FT code, and pushes the values to the
 * market-watch grid, the detail windows, alerts and, for one specific key, the index ticker.
 * Update is the public entry point and delegates to updateMultipleIndex. That method reads each
 * field in a fixed order, taking the encoding of field n from f_nHeaderDataType[5 + n], then
 * builds the key, calls SetValues and lastly UpdateMarketWatchIndex. Fields read before a failure
 * keep their new values, and every failure reaches the caller as -1 rather than an exception.
 */
using System;
using System.Text;
using System.IO;


namespace SOLRILIN.Constants
{
    /// <summary>
    /// Holds the latest decoded values of one index message; the instance is reused across messages
    /// because each update overwrites every field it reads.
    /// </summary>
    class tagInfoFeedMCXSXEQIndices
    {
        private int m_nFTCode;
        private int m_nUniqueIdentifier;
        private short m_nIndicativeFlag;
        /// <summary>
        /// Starts as a 13-byte buffer but is replaced on each update by the array
        /// processDataTypeString returns for length 12.
        /// </summary>
        private byte[] m_btIndexName;
        /// <summary>
        /// Starts at 2; after an update it holds the digit count GetPriceMultiplier derives from
        /// the raw locator, not the raw value itself.
        /// </summary>
        private long m_lDecimalLocator;
        private int m_nLTP;
        private int m_nOpenPrice;
        private int m_nHighPrice;
        private int m_nLowPrice;
        private int m_nClosePrice;
        private int m_nPCP;
        private byte[] m_btInstrumentName;
        /// <summary>
        /// Key of the form FTCode:0, shared by the grid lookup, the ticker check and the alert
        /// list.
        /// </summary>
        private string m_strKeyOfData;
        private int m_nSegId;
        private int m_nInstId;

        public tagInfoFeedMCXSXEQIndices()
        {
            m_nFTCode = 0;
            m_nUniqueIdentifier = 0;
            m_nIndicativeFlag = 0;
            m_btIndexName = new byte[13];
            m_lDecimalLocator = 2;
            m_nLTP = 0;
            m_nOpenPrice = 0;
            m_nHighPrice = 0;
            m_nLowPrice = 0;
            m_nClosePrice = 0;
            m_nPCP = 0;
            m_btInstrumentName = new byte[11];
            m_strKeyOfData = "";
            m_nSegId = 0;
            m_nInstId = 0;

        }

        /// <summary>
        /// Returns 0 on success and -1 when updateMultipleIndex reports failure or throws, so
        /// callers only need to check the return code.
        /// </summary>
        public short Update(int f_nSegId, int f_nInstId, int f_nMsgTimeStamp, BinaryReader f_objBinaryReader, int f_nBaseValue, int[] f_nHeaderDataType)
        {
            try
            {
                if (-1 == this.updateMultipleIndex(f_nSegId, f_nInstId, f_nMsgTimeStamp, f_objBinaryReader, f_nBaseValue, f_nHeaderDataType))
                    return -1;
                return 0;
            }
            catch (Exception e)
            {
                return -1;
            }
        }

        /// <summary>
        /// The reads must stay in exactly this order because each call consumes bytes from the
        /// shared reader; f_nHeaderDataType needs at least 16 entries, since the last position used
        /// is 5 + 10.
        /// </summary>
        private short updateMultipleIndex(int f_nSegId, int f_nInstId, int f_nMsgTimeStamp, BinaryReader f_objBinaryReader, int f_nBaseValue, int[] f_nHeaderDataType)
        {
            try
            {
                m_nSegId = f_nSegId;
                m_nInstId = f_nInstId;
                // Field descriptors for this record start at position 5 of the header type table;
                // positions below 5 are not read here.
                int iTemp = 5;
                m_nFTCode = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp], f_nBaseValue);
                m_nUniqueIdentifier = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 1], f_nBaseValue);
                m_nIndicativeFlag = (short)Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 2], f_nBaseValue);
                // Passes 12 as the string length; the returned array replaces the buffer allocated
                // in the constructor.
                m_btIndexName = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[iTemp + 3], 12);
                m_lDecimalLocator = (long)Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 4], f_nBaseValue);
                // Converts the raw locator to a digit count; for example, 100 becomes 2.
                m_lDecimalLocator = this.GetPriceMultiplier(m_lDecimalLocator);
                m_nOpenPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 5], f_nBaseValue);
                m_nHighPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 6], f_nBaseValue);
                m_nLowPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 7], f_nBaseValue);
                m_nClosePrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 8], f_nBaseValue);
                m_nPCP = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 9], f_nBaseValue);
                m_btInstrumentName = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[iTemp + 10], 10);

                // The key must exist before SetValues and the ticker update, because both look up
                // by it.
                m_strKeyOfData = this.createKey(m_nFTCode);
                // If SetValues throws, UpdateMarketWatchIndex is skipped and the method returns
                // -1.
                SetValues(f_nMsgTimeStamp);
                this.UpdateMarketWatchIndex();
                return 0;
            }
            catch (Exception e1)
            {
                return -1;
            }
        }

        /// <summary>
        /// Appends a fixed ":0" suffix, so FT code 123 gives "123:0".
        /// </summary>
        private string createKey(int ipFTCode)
        {
            StringBuilder sbSerialNumber = new StringBuilder();
            return sbSerialNumber.Append(ipFTCode).Append(":0").ToString();
        }

        private void SetValues(int f_nMsgTimeStamp)
        {
            // The grid key uses the fixed prefix 34*-3* instead of the stored segment and
            // instrument ids. A missing row skips all display work, but the alert check at the end
            // still runs.
            MarketWatchData objMarketWatchData = (MarketWatchData)AppConstants.m_objCurrentPgMWDatalist.GetData(34 + "*-3*" + m_strKeyOfData);

            if (objMarketWatchData != null)
            {
                objMarketWatchData.m_bShowNegativeValue = true;
                // The LTP column is filled from the close price field and Close below from PCP;
                // prices are scaled by the row's own PriceMultiplier, not m_lDecimalLocator.
                objMarketWatchData.LTP = Utilities.GetPrice(m_nClosePrice, objMarketWatchData.PriceMultiplier, true);
                objMarketWatchData.LUT = Utilities.ConvertToTime(f_nMsgTimeStamp);
                objMarketWatchData.Open = Utilities.GetPrice(m_nOpenPrice, objMarketWatchData.PriceMultiplier, true);
                objMarketWatchData.High = Utilities.GetPrice(m_nHighPrice, objMarketWatchData.PriceMultiplier, true);
                objMarketWatchData.Low = Utilities.GetPrice(m_nLowPrice, objMarketWatchData.PriceMultiplier, true);
                objMarketWatchData.Close = Utilities.GetPrice(m_nPCP, objMarketWatchData.PriceMultiplier, true);
                int RowIndex = objMarketWatchData.RowIndex;
                // RowIndex must be valid for paMarketWatchRows; otherwise the exception reaches
                // updateMultipleIndex and the update returns -1.
                AppConstants.fMarketWatch.paMarketWatchRows[RowIndex].DisplayMarketWatchData(objMarketWatchData);


                if (AppConstants.fMWDetails != null || AppConstants.fBestFiveDetails != null)
                {
                    // Detail windows refresh only for the currently selected scrip, matched by
                    // prefix against the same key used for the lookup.
                    if (AppConstants.fMarketWatch.m_strSelectedScripToken.StartsWith(34 + "*-3*" + m_strKeyOfData))
                    {
                        objMarketWatchData.Open = Utilities.GetPrice(m_nOpenPrice, objMarketWatchData.PriceMultiplier, true);
                        objMarketWatchData.High = Utilities.GetPrice(m_nHighPrice, objMarketWatchData.PriceMultiplier, true);
                        objMarketWatchData.Low = Utilities.GetPrice(m_nLowPrice, objMarketWatchData.PriceMultiplier, true);
                        objMarketWatchData.Close = Utilities.GetPrice(m_nPCP, objMarketWatchData.PriceMultiplier, true);

                        if (AppConstants.fMWDetails != null)
                            AppConstants.fMWDetails.SetData(objMarketWatchData);
                        // Net and percent change compare close with previous close; empty strings
                        // are passed for the remaining four values.
                        if (AppConstants.fBestFiveDetails != null)
                            AppConstants.fBestFiveDetails.SetData(objMarketWatchData, Utilities.GetNetChangeValue(m_nClosePrice, m_nPCP, objMarketWatchData.PriceMultiplier, true), Utilities.GetPercentChangeValue(m_nClosePrice, m_nPCP, true), "", "", "", "");
                    }
                }
            }

            // ALERTS ...
            if (ProcessMessage.m_profilelist.ifAlertExists(m_strKeyOfData))
                ProcessMessage.m_profilelist.checkAlerts(m_strKeyOfData, m_nClosePrice, f_nMsgTimeStamp);
        }

        private void UpdateMarketWatchIndex()
        {
            // Any exception here is swallowed, so a ticker failure never changes the update result
            // to -1.
            try
            {
                // Only the record whose key is 12674:0 feeds the index ticker; all other records
                // do nothing here.
                if (m_strKeyOfData.Trim().Equals("12674:0"))
                {
                    // Formats with a fixed 2 decimal places, whatever the stored locator is.
                    string strIndexValue = Utilities.GetPrice(m_nClosePrice, 2, false);
                    Index objIndex = (Index)ProcessMessage.m_Indexlist.GetData(AppConstants.m_strMCXSXEQINDEX);
                    if (objIndex != null)
                    {
                        StringBuilder sbTemp = new StringBuilder();
                        // The sign is a literal and the gap is passed as a positive value. For
                        // example, close 1500 and PCP 1450 give "+" with 50 and color 1; the
                        // reverse gives "-" with 50 and color 2; equal values give "(0.00)" and
                        // color 3.
                        if (m_nClosePrice - m_nPCP > 0)
                        {
                            objIndex.m_strIndexValue = sbTemp.Append(strIndexValue).Append("(").Append("+").Append(Utilities.GetPrice(m_nClosePrice - m_nPCP, 2, false)).Append(")").ToString();
                            objIndex.m_nColor = 1;
                        }
                        else if (m_nClosePrice - m_nPCP < 0)
                        {
                            objIndex.m_strIndexValue = sbTemp.Append(strIndexValue).Append("(").Append("-").Append(Utilities.GetPrice(m_nPCP - m_nClosePrice, 2, false)).Append(")").ToString();
                            objIndex.m_nColor = 2;
                        }
                        else
                        {
                            objIndex.m_strIndexValue = sbTemp.Append(strIndexValue).Append("(").Append("0.00").Append(")").ToString();
                            objIndex.m_nColor = 3;
                        }
                        // The ticker is redrawn only when the Index entry was found.
                        AppConstants.fMarketWatch.DisplayIndexWatch();
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Values below 10 are returned unchanged, including zero and negatives. Otherwise the
        /// method counts divisions by 10 until the value drops below 10, which gives the number of
        /// digits minus one: 250 goes to 25 then 2 and gives 2, and 1000 gives 3.
        /// </summary>
        private int GetPriceMultiplier(long f_nPriceMultiplier)
        {
            if (f_nPriceMultiplier < 10)
                return (int)f_nPriceMultiplier;

            int iTemp = 0;
            do
            {
                iTemp = iTemp + 1;
                f_nPriceMultiplier = f_nPriceMultiplier / 10;
            }
            while (f_nPriceMultiplier >= 10);
            return iTemp;
        }
    }
}
