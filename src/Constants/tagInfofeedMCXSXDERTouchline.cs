/*
 * Decodes derivative touchline and five-level depth messages from a binary feed into one reusable
 * instance, then pushes the results to the market-watch grid, the best-five detail window and
 * alerts. UpdateLLFTouchline reads a single price level and UpdateLLFBestFive reads five. Each
 * consumes the reader in a fixed order and takes field n's encoding from f_nHeaderDataType[5 + n].
 * Both then build a colon-separated key with createkey and call SetValues, which finds the grid
 * row by segment, instrument and key. Fields a layout does not carry, such as the buy and sell
 * totals in the touchline layout, keep what an earlier update stored, and errors come back as -1
 * instead of exceptions.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace SOLRILIN.Constants
{
    class tagInfofeedMCXSXDERTouchline
    {
        private int m_nFTCode;
        private int m_nUniqueIdentifier;
        private int m_nUnderlyingUniqueIdentifier;
        private byte[] m_btSymbol;
        private byte[] m_btSeries;
        private short m_nReserved1;
        private int m_nExpiryDate;
        private int m_nStrikePrice;
        private byte[] m_btOptionType;
        /// <summary>
        /// After an update this holds the digit count from GetPriceMultiplier; SetValues formats
        /// prices with the grid row's PriceMultiplier instead.
        /// </summary>
        private long m_lDecimalLocator;
        /// <summary>
        /// The four depth arrays all have the length given to the constructor; index 0 is the best
        /// level, the one shown in the grid.
        /// </summary>
        private int[] m_nBuyQty;
        private int[] m_nBuyPrice;
        private int[] m_nSellQty;
        private int[] m_nSellPrice;
        private int m_nLTP;
        private int m_nLTQ;
        /// <summary>
        /// Replaced on each update by the array read with length 30.
        /// </summary>
        private byte[] m_btLTT;
        private int m_nATP;
        private int m_nTTQ;
        private int m_nOI;
        private int m_nOpenPrice;
        private int m_nHighPrice;
        private int m_nLowPrice;
        private int m_nClosePrice;
        private long m_lValue;
        private byte[] m_btPQU;
        private long m_lQL;
        private int m_nPCP;
        /// <summary>
        /// m_lTBQ, m_lTSQ and m_nNumberOfTrades are only assigned by UpdateLLFBestFive, so after a
        /// touchline update they still show the last best-five values or 0.
        /// </summary>
        private long m_lTBQ;
        private long m_lTSQ;
        private int m_nNumberOfTrades;
        private int m_nIsSpreadToken;
        private byte[] m_btInstrumentName;
        private byte[] m_btReserved2;
        private byte[] m_btProductMonth;
        /// <summary>
        /// Built by createkey; empty for any segment other than SEGMENT_MCXSX.
        /// </summary>
        private string m_strKeyOfData;
        private int m_nSegId;
        private int m_nInstId;


        /// <summary>
        /// iNoOfBestBuySell sizes the depth arrays. UpdateLLFTouchline needs at least 1 and
        /// UpdateLLFBestFive at least 5, otherwise the loop indexes past the end and the update
        /// returns -1. SetValues also treats a length of 1 as the signal for the single-level
        /// window display.
        /// </summary>
        public tagInfofeedMCXSXDERTouchline(int iNoOfBestBuySell)
        {
            m_nFTCode = 0;
            m_nUniqueIdentifier = 0;
            m_nUnderlyingUniqueIdentifier = 0;
            m_btSymbol = new byte[13];
            m_btSeries = new byte[3];
            m_nReserved1 = 0;
            m_nExpiryDate = 0;
            m_nStrikePrice = 0;
            m_btOptionType = new byte[3];
            m_lDecimalLocator = 0;
            m_nBuyQty = new int[iNoOfBestBuySell];
            m_nBuyPrice = new int[iNoOfBestBuySell];
            m_nSellQty = new int[iNoOfBestBuySell];
            m_nSellPrice = new int[iNoOfBestBuySell];
            m_nLTP = 0;
            m_nLTQ = 0;
            m_btLTT = new byte[31];
            m_nATP = 0;
            m_nTTQ = 0;
            m_nOI = 0;
            m_nOpenPrice = 0;
            m_nHighPrice = 0;
            m_nLowPrice = 0;
            m_nClosePrice = 0;
            m_lValue = 0;
            m_btPQU = new byte[21];
            m_lQL = 0;
            m_nPCP = 0;
            m_lTBQ = 0;
            m_lTSQ = 0;
            m_nNumberOfTrades = 0;
            m_nIsSpreadToken = 0;
            m_btInstrumentName = new byte[11];
            m_btReserved2 = new byte[3];
            m_btProductMonth = new byte[11];
            m_strKeyOfData = "";
            m_nSegId = 0;
            m_nInstId = 0;

        }

        /// <summary>
        /// Touchline layout: f_nHeaderDataType needs at least 35 entries, the last read being
        /// position 34. Returns 0 on success and -1 on any exception; fields read before the
        /// failure keep their new values.
        /// </summary>
        public short UpdateLLFTouchline(int f_nSegId, int f_nInstId, int f_nMsgTimeStamp, BinaryReader f_objBinaryReader, int f_nBaseValue, int[] f_nHeaderDataType)
        {
            try
            {
                m_nSegId = f_nSegId;
                m_nInstId = f_nInstId;
                // Descriptors for this message start at position 5 of the table.
                int iTemp = 5;

                // Set FT code
                m_nFTCode = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp], f_nBaseValue);
                m_nUniqueIdentifier = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 1], f_nBaseValue);
                m_nUnderlyingUniqueIdentifier = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 2], f_nBaseValue);
                m_btSymbol = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[iTemp + 3], 12);
                m_nReserved1 = (short)Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 4], f_nBaseValue);
                m_nExpiryDate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 5], f_nBaseValue);
                m_nStrikePrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 6], f_nBaseValue);
                m_btOptionType = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[iTemp + 7], 2);
                m_lDecimalLocator = (long)Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 8], f_nBaseValue);
                // For example, a raw locator of 100 becomes 2.
                m_lDecimalLocator = this.GetPriceMultiplier(m_lDecimalLocator);
                // This layout carries one level only, stored at index 0 from descriptors 14 to 17.
                for (int iNo = 0; iNo < 1; iNo++)
                {
                    m_nBuyQty[iNo] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 9], f_nBaseValue);
                    m_nBuyPrice[iNo] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 10], f_nBaseValue);
                    m_nSellQty[iNo] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 11], f_nBaseValue);
                    m_nSellPrice[iNo] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 12], f_nBaseValue);
                }
                // LTQ follows directly after the depth fields, at descriptor 18.
                m_nLTQ = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 13], f_nBaseValue);
                m_btLTT = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[iTemp + 14], 30);
                m_nATP = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 15], f_nBaseValue);
                m_nTTQ = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 16], f_nBaseValue);
                m_nOI = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 17], f_nBaseValue);
                m_nOpenPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 18], f_nBaseValue);
                m_nHighPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 19], f_nBaseValue);
                m_nLowPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 20], f_nBaseValue);
                m_nClosePrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 21], f_nBaseValue);
                m_lValue = (long)Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 22], f_nBaseValue);
                m_btPQU = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[iTemp + 23], 20);
                m_lQL = (long)Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 24], f_nBaseValue);
                // This layout has no total buy, total sell or trade-count fields, so the spread
                // flag comes straight after PCP.
                m_nPCP = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 25], f_nBaseValue);
                m_nIsSpreadToken = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 26], f_nBaseValue);
                m_btInstrumentName = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[iTemp + 27], 10);
                m_btReserved2 = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[iTemp + 28], 2);
                m_btProductMonth = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[iTemp + 29], 10);

                // The key is built only after option type, expiry, strike and segment id are
                // stored, because all of them form part of it.
                m_strKeyOfData = createkey(m_nFTCode, m_nUnderlyingUniqueIdentifier, Utilities.RemoveNull(m_btOptionType), m_nExpiryDate, m_nStrikePrice, m_nSegId);
                SetValues(f_nMsgTimeStamp);
                return 0;
            }
            catch (Exception e1)
            {
                return -1;
            }
        }

        /// <summary>
        /// Five-level layout: f_nHeaderDataType needs at least 54 entries (the last position is
        /// 53), and the depth arrays need at least 5 elements.
        /// </summary>
        public short UpdateLLFBestFive(int f_nSegId, int f_nInstId, int f_nMsgTimeStamp, BinaryReader f_objBinaryReader, int f_nBaseValue, int[] f_nHeaderDataType)
        {
            try
            {
                m_nSegId = f_nSegId;
                m_nInstId = f_nInstId;
                int iTemp = 5;
                // Set FT code
                m_nFTCode = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp], f_nBaseValue);
                m_nUniqueIdentifier = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 1], f_nBaseValue);
                m_nUnderlyingUniqueIdentifier = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 2], f_nBaseValue);
                m_btSymbol = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[iTemp + 3], 12);
                m_nReserved1 = (short)Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 4], f_nBaseValue);
                m_nExpiryDate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 5], f_nBaseValue);
                m_nStrikePrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 6], f_nBaseValue);
                m_btOptionType = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[iTemp + 7], 2);
                m_lDecimalLocator = (long)Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 8], f_nBaseValue);
                m_lDecimalLocator = this.GetPriceMultiplier(m_lDecimalLocator);
                // Buy levels interleave quantity and price: level iNo uses descriptors 14 + 2*iNo
                // and 15 + 2*iNo, so level 4 reads positions 22 and 23.
                for (int iNo = 0; iNo < 5; iNo++)
                {
                    m_nBuyQty[iNo] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[2 * iNo + iTemp + 9], f_nBaseValue);
                    m_nBuyPrice[iNo] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[2 * iNo + iTemp + 10], f_nBaseValue);
                }
                // Sell levels follow the same pattern from descriptor 24, ending at 33 for level
                // 4; this loop must run after the buy loop because both read from the same stream.
                for (int iNo = 0; iNo < 5; iNo++)
                {
                    m_nSellQty[iNo] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[2 * iNo + iTemp + 19], f_nBaseValue);
                    m_nSellPrice[iNo] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[2 * iNo + iTemp + 20], f_nBaseValue);
                }
                // Every field after the depth sits 16 positions later than in the touchline
                // layout; LTQ, for example, is at 34 here and 18 there.
                m_nLTQ = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 29], f_nBaseValue);
                m_btLTT = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[iTemp + 30], 30);
                m_nATP = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 31], f_nBaseValue);
                m_nTTQ = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 32], f_nBaseValue);
                m_nOI = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 33], f_nBaseValue);
                m_nOpenPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 34], f_nBaseValue);
                m_nHighPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 35], f_nBaseValue);
                m_nLowPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 36], f_nBaseValue);
                m_nClosePrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 37], f_nBaseValue);
                m_lValue = (long)Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 38], f_nBaseValue);
                m_btPQU = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[iTemp + 39], 20);
                m_lQL = (long)Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 40], f_nBaseValue);
                m_nPCP = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 41], f_nBaseValue);
                // Total buy, total sell and trade count are present only in this layout.
                m_lTBQ = (long)Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 42], f_nBaseValue);
                m_lTSQ = (long)Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 43], f_nBaseValue);
                m_nNumberOfTrades = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 44], f_nBaseValue);
                m_nIsSpreadToken = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[iTemp + 45], f_nBaseValue);
                m_btInstrumentName = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[iTemp + 46], 10);
                m_btReserved2 = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[iTemp + 47], 2);
                m_btProductMonth = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[iTemp + 48], 10);

                m_strKeyOfData = createkey(m_nFTCode, m_nUnderlyingUniqueIdentifier, Utilities.RemoveNull(m_btOptionType), m_nExpiryDate, m_nStrikePrice, m_nSegId);
                SetValues(f_nMsgTimeStamp);
                return 0;
            }
            catch (Exception e1)
            {
                return -1;
            }
        }

        /// <summary>
        /// For SEGMENT_MCXSX, joins FT code, underlying id, option type, expiry and strike with
        /// colons and adds a trailing colon; 7, 42, an empty option type, 0 and 500 give
        /// "7:42::0:500:". Any other segment yields an empty key, which SetValues and the alert
        /// check then use unchanged.
        /// </summary>
        private string createkey(int iFTCode, int nUndlayingUniqueIdentifier, string sOptionType, int f_nExpiryDate, int f_nStrikePrice, int f_nSegmentId)
        {
            StringBuilder sbSerialNumber = new StringBuilder();
            if (f_nSegmentId == AppConstants.SEGMENT_MCXSX)
            {
                return sbSerialNumber.Append(iFTCode).Append(":").Append(nUndlayingUniqueIdentifier).Append(":").Append(sOptionType).Append(":").Append(f_nExpiryDate).Append(":").Append(f_nStrikePrice).Append(":").ToString();
            }
            return sbSerialNumber.ToString();
        }

        private void SetValues(int f_nMsgTimeStamp)
        {
            // Rows are keyed as segment*instrument*key. A missing row skips all display updates,
            // but the alert check at the end still runs.
            MarketWatchData objMarketWatchData = (MarketWatchData)AppConstants.m_objCurrentPgMWDatalist.GetData(m_nSegId + "*" + m_nInstId + "*" + m_strKeyOfData);
            if (objMarketWatchData != null)
            {
                objMarketWatchData.m_bShowNegativeValue = true;
                // The grid shows only the best level, index 0, of each side.
                objMarketWatchData.BuyPrice = Utilities.GetPrice(m_nBuyPrice[0], objMarketWatchData.PriceMultiplier, true);
                objMarketWatchData.SellPrice = Utilities.GetPrice(m_nSellPrice[0], objMarketWatchData.PriceMultiplier, true);
                objMarketWatchData.BuyQty = Utilities.GetQtyValue(m_nBuyQty[0]);
                objMarketWatchData.SellQty = Utilities.GetQtyValue(m_nSellQty[0]);
                // The LTP column is filled from the close price field and the Close column from
                // PCP, each scaled by the row's PriceMultiplier.
                objMarketWatchData.LTP = Utilities.GetPrice(m_nClosePrice, objMarketWatchData.PriceMultiplier, true);
                objMarketWatchData.LUT = Utilities.ConvertToTime(f_nMsgTimeStamp);
                objMarketWatchData.Volume = Utilities.GetQtyValue(m_nTTQ);
                objMarketWatchData.Open = Utilities.GetPrice(m_nOpenPrice, objMarketWatchData.PriceMultiplier, true);
                objMarketWatchData.High = Utilities.GetPrice(m_nHighPrice, objMarketWatchData.PriceMultiplier, true);
                objMarketWatchData.Low = Utilities.GetPrice(m_nLowPrice, objMarketWatchData.PriceMultiplier, true);
                objMarketWatchData.Close = Utilities.GetPrice(m_nPCP, objMarketWatchData.PriceMultiplier, true);
                int RowIndex = objMarketWatchData.RowIndex;
                // An invalid RowIndex throws here, which makes the whole update return -1 and
                // skips the alert check.
                AppConstants.fMarketWatch.paMarketWatchRows[RowIndex].DisplayMarketWatchData(objMarketWatchData);

                // The condition also accepts fMWDetails, but only the best-five window is updated
                // in this block.
                if (AppConstants.fMWDetails != null || AppConstants.fBestFiveDetails != null)
                {
                    string strSelKey = AppConstants.fMarketWatch.m_strSelectedScripToken;
                    // Detail data is refreshed only when the selected token starts with this row's
                    // lookup key.
                    if (strSelKey.StartsWith(m_nSegId + "*" + m_nInstId + "*" + m_strKeyOfData))
                    {
                        objMarketWatchData.Volume = Utilities.GetQtyValue(m_nTTQ);
                        objMarketWatchData.Open = Utilities.GetPrice(m_nOpenPrice, objMarketWatchData.PriceMultiplier, true);
                        objMarketWatchData.High = Utilities.GetPrice(m_nHighPrice, objMarketWatchData.PriceMultiplier, true);
                        objMarketWatchData.Low = Utilities.GetPrice(m_nLowPrice, objMarketWatchData.PriceMultiplier, true);
                        objMarketWatchData.Close = Utilities.GetPrice(m_nPCP, objMarketWatchData.PriceMultiplier, true);

                        if (AppConstants.fBestFiveDetails != null)
                        {
                            // An instance built with depth 1 uses the single-level overload; any
                            // other length passes all four depth arrays. m_lValue is formatted
                            // with a fixed 4 decimals, while ATP uses the row multiplier.
                            if (m_nBuyQty.Length == 1)
                                AppConstants.fBestFiveDetails.SetData(objMarketWatchData, Utilities.GetNetChangeValue(m_nClosePrice, m_nPCP, objMarketWatchData.PriceMultiplier, true), Utilities.GetPercentChangeValue(m_nClosePrice, m_nPCP, true), Utilities.GetQtyValue(m_lTBQ), Utilities.GetQtyValue(m_lTSQ), Utilities.GetPrice(m_nATP, objMarketWatchData.PriceMultiplier, true), Utilities.GetPrice(m_lValue, 4, false));
                            else
                                AppConstants.fBestFiveDetails.SetData(objMarketWatchData, this.m_nBuyQty, this.m_nSellQty, this.m_nBuyPrice, this.m_nSellPrice, objMarketWatchData.PriceMultiplier, Utilities.GetNetChangeValue(m_nClosePrice, m_nPCP, objMarketWatchData.PriceMultiplier, true), Utilities.GetPercentChangeValue(m_nClosePrice, m_nPCP, true), Utilities.GetQtyValue(m_lTBQ), Utilities.GetQtyValue(m_lTSQ), Utilities.GetPrice(m_nATP, objMarketWatchData.PriceMultiplier, true), Utilities.GetPrice(m_lValue, 4, false), true);
                            // Open interest is set after SetData on every refresh of this window.
                            AppConstants.fBestFiveDetails.SetOpenInterest(Utilities.GetQtyValue(m_nOI));
                        }
                    }
                }

            }
            // ALERTS ...
            if (ProcessMessage.m_profilelist.ifAlertExists(m_strKeyOfData))
                ProcessMessage.m_profilelist.checkAlerts(m_strKeyOfData, m_nClosePrice, f_nMsgTimeStamp);
        }

        /// <summary>
        /// Values below 10 are returned unchanged; otherwise the result is the number of times the
        /// value can be divided by 10 before dropping below 10, so 9 gives 9, 100 gives 2 and 1000
        /// gives 3.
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
