/*
 * Decodes one binary touchline or market-depth record for a contract and pushes the values into
 * the market watch screen. The caller builds one object with a fixed number of depth levels. It
 * then calls UpdateLLFTouchline or UpdateLLFBestFive with a BinaryReader positioned at the record
 * body and an array of per-field type codes. Both methods read the fields in wire order into the
 * private fields, build a colon-separated contract key and call SetValues. SetValues finds the
 * matching row in the current page's data list, refreshes it and any open detail windows, then
 * feeds the parity watch and price alerts.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace SOLRILIN.Constants
{
    /// <summary>
    /// Field values persist between calls. A field that an update method does not read keeps
    /// whatever an earlier call stored in it.
    /// </summary>
    public class tagInfoFeedDGCXTouchline
    {
        private int m_nFTCode;
        private int m_nInstrumentIdentifier;
        private int m_nIdentifierOfTheUnderlying;
        /// <summary>
        /// The constructor allocates 21 bytes, but both update methods replace this array with
        /// whatever processDataTypeString returns for a length of 20; the other byte-array fields
        /// follow the same pattern.
        /// </summary>
        private byte[] m_btSymbol;
        private int m_nExpiryDate;
        private int m_nStrikePrice;
        private byte[] m_btOptionType;
        private int m_nPriceMultiplier;
        private int m_nTotalBidQty;
        private int m_nTotalAskQty;
        private int m_nNumberOfTrades;
        private int m_nLastTradePrice;
        private int m_nLastTradedQty;
        private byte[] m_btLastTradedTime;
        private int m_nAverageTradePrice;
        private int m_nTotalTradedQty;
        private int m_nOpenInterest;
        private int m_nOpen;
        private int m_nHigh;
        private int m_nLow;
        private int m_nClose;
        private int m_nValue;
        private byte[] m_btPriceQuatationUnit;
        private int m_nQL;
        private int m_nPreviousClose;
        private byte[] m_btUnderlyingContract;
        private int m_nUnderlyingExpiryDate;
        private int m_nIsSpreadToken;
        private byte[] m_btInstrumentName;
        private byte[] m_btSeries;
        private string m_strKeyOfData;
        /// <summary>
        /// The four depth arrays always share the length given to the constructor, and element 0
        /// supplies the row's buy and sell price and quantity in SetValues.
        /// </summary>
        private int[] m_nBidVolume;
        private int[] m_nBidRate;
        private int[] m_nAskVolume;
        private int[] m_nAskRate;
        private int m_nSegId;
        private int m_nInstId;
        /// <summary>
        /// f_nBestBuySellStructure is the number of depth levels per side. With 0, SetValues fails
        /// on index 0 after all fields are read; the update method catches this and returns -1.
        /// With 1, SetValues chooses the single-level detail call.
        /// </summary>
        public tagInfoFeedDGCXTouchline(int f_nBestBuySellStructure)
        {
            m_nFTCode = 0;
            m_nInstrumentIdentifier = 0;
            m_nIdentifierOfTheUnderlying = 0;
            m_btSymbol = new byte[21];
            m_nExpiryDate = 0;
            m_nStrikePrice = 0;
            m_btOptionType = new byte[3];
            m_nPriceMultiplier = 0;
            m_nTotalBidQty = 0;
            m_nTotalAskQty = 0;
            m_nNumberOfTrades = 0;
            m_nLastTradePrice = 0;
            m_nLastTradedQty = 0;
            m_btLastTradedTime = new byte[26];
            m_nAverageTradePrice = 0;
            m_nTotalTradedQty = 0;
            m_nOpenInterest = 0;
            m_nOpen = 0;
            m_nHigh = 0;
            m_nLow = 0;
            m_nClose = 0;
            m_nValue = 0;
            m_btPriceQuatationUnit = new byte[21];
            m_nQL = 0;
            m_nPreviousClose = 0;
            m_btUnderlyingContract = new byte[21];
            m_nUnderlyingExpiryDate = 0;
            m_nIsSpreadToken = 0;
            m_btInstrumentName = new byte[7];
            m_btSeries = new byte[3];
            // The key stays empty until the first successful read, so no row lookup can match
            // before then.
            m_strKeyOfData = "";
            m_nBidVolume = new int[f_nBestBuySellStructure];
            m_nBidRate = new int[f_nBestBuySellStructure];
            m_nAskVolume = new int[f_nBestBuySellStructure];
            m_nAskRate = new int[f_nBestBuySellStructure];
            m_nSegId = 0;
            m_nInstId = 0;
        }

        /// <summary>
        /// Reads a touchline record using type codes f_nHeaderDataType[5] through [35], one per
        /// field in wire order; indices 0–4 are not read here. Every depth level reuses codes
        /// 13–16, so all levels share one type per column. Returns 0 on success. Any exception,
        /// such as a short stream, a type array shorter than 36 entries or a failure inside
        /// SetValues, returns -1, and fields read before the failure keep their new values.
        /// </summary>
        public short UpdateLLFTouchline(int f_nSegId, int f_nInstId, int f_nMsgTimeStamp, BinaryReader f_objBinaryReader, int f_nBaseValue, int[] f_nHeaderDataType)
        {
            try
            {
                m_nSegId = f_nSegId;
                m_nInstId = f_nInstId;
                // The order of these reads is the record layout: moving or dropping a line shifts
                // every later field onto the wrong bytes.
                m_nFTCode = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[5], f_nBaseValue);
                m_nInstrumentIdentifier = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[6], f_nBaseValue);
                m_nIdentifierOfTheUnderlying = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[7], f_nBaseValue);
                m_btSymbol = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[8], 20);
                m_nExpiryDate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[9], f_nBaseValue);
                m_nStrikePrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[10], f_nBaseValue);
                m_btOptionType = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[11], 2);
                m_nPriceMultiplier = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[12], f_nBaseValue);
                // Each level is read as bid volume, bid rate, ask volume, ask rate before the next
                // level starts. With three levels, twelve values are consumed here.
                int l_nLength = m_nBidVolume.Length;
                for (int l_nIndex = 0; l_nIndex < l_nLength; l_nIndex++)
                {
                    m_nBidVolume[l_nIndex] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[13], f_nBaseValue);
                    m_nBidRate[l_nIndex] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[14], f_nBaseValue);
                    m_nAskVolume[l_nIndex] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[15], f_nBaseValue);
                    m_nAskRate[l_nIndex] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[16], f_nBaseValue);
                }
                // This layout has no total bid or ask quantity or trade count after the depth
                // block, so those three fields keep the values from an earlier best-five update or
                // stay 0.
                m_nLastTradePrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[17], f_nBaseValue);
                m_nLastTradedQty = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[18], f_nBaseValue);
                m_btLastTradedTime = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[19], 20);
                m_nAverageTradePrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[20], f_nBaseValue);
                m_nTotalTradedQty = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[21], f_nBaseValue);
                m_nOpenInterest = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[22], f_nBaseValue);
                m_nOpen = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[23], f_nBaseValue);
                m_nHigh = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[24], f_nBaseValue);
                m_nLow = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[25], f_nBaseValue);
                m_nClose = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[26], f_nBaseValue);
                m_nValue = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[27], f_nBaseValue);
                m_btPriceQuatationUnit = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[28], 20);
                m_nQL = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[29], f_nBaseValue);
                m_nPreviousClose = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[30], f_nBaseValue);
                m_btUnderlyingContract = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[31], 20);
                m_nUnderlyingExpiryDate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[32], f_nBaseValue);
                m_nIsSpreadToken = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[33], f_nBaseValue);
                m_btInstrumentName = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[34], 6);
                m_btSeries = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[35], 2);
                // Example: FT code 5, underlying 101, expiry 1234, strike 5000 and option type
                // "XX" give "5:101:1234:5000:XX:". SetValues prefixes segment and instrument ids,
                // for example "2*3*5:101:1234:5000:XX:".
                m_strKeyOfData = createKey(m_nFTCode, m_nIdentifierOfTheUnderlying, m_nExpiryDate, m_nStrikePrice, Utilities.RemoveNull(m_btOptionType));
                // SetValues runs inside the try, so a failure while updating the screen also makes
                // this method return -1.
                SetValues(f_nMsgTimeStamp);
                return 0;
            }
            catch (Exception exp)
            {
                return -1;
            }
        }
        /// <summary>
        /// Reads a best-five record in which each depth level has its own type codes: level i uses
        /// indices 13+4i to 16+4i. For level 2 these are 21, 22, 23 and 24. The fields after the
        /// depth block use fixed indices from 33 to 54. With five levels the depth codes end at 32
        /// and meet the fixed block exactly, and the array needs at least 55 entries. The return
        /// value and failure handling match UpdateLLFTouchline.
        /// </summary>
        public short UpdateLLFBestFive(int f_nSegId, int f_nInstId, int f_nMsgTimeStamp, BinaryReader f_objBinaryReader, int f_nBaseValue, int[] f_nHeaderDataType)
        {
            try
            {
                m_nSegId = f_nSegId;
                m_nInstId = f_nInstId;
                m_nFTCode = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[5], f_nBaseValue);
                m_nInstrumentIdentifier = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[6], f_nBaseValue);
                m_nIdentifierOfTheUnderlying = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[7], f_nBaseValue);
                m_btSymbol = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[8], 20);
                m_nExpiryDate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[9], f_nBaseValue);
                m_nStrikePrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[10], f_nBaseValue);
                m_btOptionType = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[11], 2);
                m_nPriceMultiplier = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[12], f_nBaseValue);
                int l_nLength = m_nBidVolume.Length;
                for (int l_nIndex = 0; l_nIndex < l_nLength; l_nIndex++)
                {
                    m_nBidVolume[l_nIndex] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[13 + (4 * l_nIndex)], f_nBaseValue);
                    m_nBidRate[l_nIndex] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[14 + (4 * l_nIndex)], f_nBaseValue);
                    m_nAskVolume[l_nIndex] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[15 + (4 * l_nIndex)], f_nBaseValue);
                    m_nAskRate[l_nIndex] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[16 + (4 * l_nIndex)], f_nBaseValue);
                }
                // Unlike the touchline layout, this record carries total bid and ask quantities
                // and a trade count. These feed the full best-five detail call.
                m_nTotalBidQty = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[33], f_nBaseValue);
                m_nTotalAskQty = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[34], f_nBaseValue);
                m_nNumberOfTrades = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[35], f_nBaseValue);
                m_nLastTradePrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[36], f_nBaseValue);
                m_nLastTradedQty = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[37], f_nBaseValue);
                m_btLastTradedTime = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[38], 20);
                m_nAverageTradePrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[39], f_nBaseValue);
                m_nTotalTradedQty = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[40], f_nBaseValue);
                m_nOpenInterest = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[41], f_nBaseValue);
                m_nOpen = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[42], f_nBaseValue);
                m_nHigh = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[43], f_nBaseValue);
                m_nLow = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[44], f_nBaseValue);
                m_nClose = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[45], f_nBaseValue);
                m_nValue = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[46], f_nBaseValue);
                m_btPriceQuatationUnit = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[47], 20);
                m_nQL = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[48], f_nBaseValue);
                m_nPreviousClose = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[49], f_nBaseValue);
                m_btUnderlyingContract = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[50], 20);
                m_nUnderlyingExpiryDate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[51], f_nBaseValue);
                m_nIsSpreadToken = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[52], f_nBaseValue);
                m_btInstrumentName = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[53], 6);
                m_btSeries = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[54], 2);
                m_strKeyOfData = createKey(m_nFTCode, m_nIdentifierOfTheUnderlying, m_nExpiryDate, m_nStrikePrice, Utilities.RemoveNull(m_btOptionType));
                SetValues(f_nMsgTimeStamp);
                return 0;
            }
            catch (Exception exp)
            {
                return -1;
            }
        }
        /// <summary>
        /// Builds the lookup key as segment id, '*', instrument id, '*' and the contract key. If
        /// the row is not on the current page, GetData returns null and all screen updates are
        /// skipped. The parity watch and alert checks below still run for every record.
        /// </summary>
        private void SetValues(int f_nMsgTimeStamp)
        {
            DataList l_datalist;
            MarketWatchData l_marketdata;
            int l_nListIndex;
            l_datalist = AppConstants.m_objCurrentPgMWDatalist;
            l_marketdata = (MarketWatchData)l_datalist.GetData("" + m_nSegId + "*" + m_nInstId + "*" + m_strKeyOfData);
            if (l_marketdata != null)
            {
                l_marketdata.m_bShowNegativeValue = true;
                // Raw integers are scaled with the row's own PriceMultiplier, not with
                // m_nPriceMultiplier read from the record.
                l_marketdata.BuyPrice = Utilities.GetPrice(m_nBidRate[0], l_marketdata.PriceMultiplier, true);
                l_marketdata.SellPrice = Utilities.GetPrice(m_nAskRate[0], l_marketdata.PriceMultiplier, true);
                l_marketdata.BuyQty = Utilities.GetQtyValue(m_nBidVolume[0]);
                l_marketdata.SellQty = Utilities.GetQtyValue(m_nAskVolume[0]);
                // LTP takes its value from the record's close field, while the Close column shows
                // the previous close.
                l_marketdata.LTP = Utilities.GetPrice(m_nClose, l_marketdata.PriceMultiplier, true);
                l_marketdata.LUT = Utilities.ConvertToTime(f_nMsgTimeStamp);
                l_marketdata.Volume = Utilities.GetQtyValue(m_nTotalTradedQty);
                l_marketdata.Open = Utilities.GetPrice(m_nOpen, l_marketdata.PriceMultiplier, true);
                l_marketdata.High = Utilities.GetPrice(m_nHigh, l_marketdata.PriceMultiplier, true);
                l_marketdata.Low = Utilities.GetPrice(m_nLow, l_marketdata.PriceMultiplier, true);
                l_marketdata.Close = Utilities.GetPrice(m_nPreviousClose, l_marketdata.PriceMultiplier, true);
                l_marketdata.OpenInterest = Utilities.GetQtyValue(m_nOpenInterest);
                // RowIndex is the position of this row in fMarketWatch.paMarketWatchRows, so the
                // two must stay in step when rows are added or removed.
                l_nListIndex = l_marketdata.RowIndex;
                AppConstants.fMarketWatch.paMarketWatchRows[l_nListIndex].DisplayMarketWatchData(l_marketdata);
                // Detail windows are refreshed only for the selected scrip. The match is a prefix
                // test, and the trailing ':' in the key stops "...:XX:" from matching a selected
                // "...:XXY:".
                if (AppConstants.fMWDetails != null || AppConstants.fBestFiveDetails != null)
                {
                    string l_strKey = AppConstants.fMarketWatch.m_strSelectedScripToken;
                    if (l_strKey.StartsWith("" + m_nSegId + "*" + m_nInstId + "*" + m_strKeyOfData))
                    {
                        l_marketdata.Volume = Utilities.GetQtyValue(m_nTotalTradedQty);
                        l_marketdata.Open = Utilities.GetPrice(m_nOpen, l_marketdata.PriceMultiplier, true);
                        l_marketdata.High = Utilities.GetPrice(m_nHigh, l_marketdata.PriceMultiplier, true);
                        l_marketdata.Low = Utilities.GetPrice(m_nLow, l_marketdata.PriceMultiplier, true);
                        l_marketdata.Close = Utilities.GetPrice(m_nPreviousClose, l_marketdata.PriceMultiplier, true);
                        l_marketdata.OpenInterest = Utilities.GetQtyValue(m_nOpenInterest);
                        if (AppConstants.fBestFiveDetails != null)
                        {
                            // A single-level feed has no depth arrays or totals to show, so empty
                            // strings go in those slots. Otherwise the full arrays go to the
                            // detail window with this row's multiplier.
                            if (m_nBidVolume.Length == 1)
                            {
                                // Net and percent change both compare the record's close with its
                                // previous close. For example, close 1050 against previous close
                                // 1000 is a net change of 50 before scaling.
                                AppConstants.fBestFiveDetails.SetData(l_marketdata, Utilities.GetNetChangeValue(m_nClose, m_nPreviousClose, l_marketdata.PriceMultiplier, true), Utilities.GetPercentChangeValue(m_nClose, m_nPreviousClose, true)
                                , "", "", Utilities.GetPrice(m_nAverageTradePrice, l_marketdata.PriceMultiplier, true), "");
                            }
                            else
                            {
                                AppConstants.fBestFiveDetails.SetData(l_marketdata, m_nBidVolume, m_nAskVolume, m_nBidRate, m_nAskRate, l_marketdata.PriceMultiplier, Utilities.GetNetChangeValue(m_nClose, m_nPreviousClose, l_marketdata.PriceMultiplier, true),
                                    Utilities.GetPercentChangeValue(m_nClose, m_nPreviousClose, true), Utilities.GetQtyValue(m_nTotalBidQty), Utilities.GetQtyValue(m_nTotalAskQty), Utilities.GetPrice(m_nAverageTradePrice, l_marketdata.PriceMultiplier, true), "", true);
                            }
                            // Open interest is sent separately after either SetData call, so it
                            // appears for both depth sizes.
                            AppConstants.fBestFiveDetails.SetOpenInterest(Utilities.GetQtyValue(m_nOpenInterest));
                        }
                    }
                }
            }
            // The parity watch receives the raw, unscaled close together with the contract key.
            if (Utilities.SearchFutureContractKey(m_strKeyOfData))
            {
                AppConstants.fParityWatch.SetFuturePrice(m_nClose, m_strKeyOfData);
            }
            // Alerts are checked only when one exists for this key, using the raw close and the
            // message time stamp.
            if (ProcessMessage.m_profilelist.ifAlertExists(m_strKeyOfData) == true)
            {
                ProcessMessage.m_profilelist.checkAlerts(m_strKeyOfData, m_nClose, f_nMsgTimeStamp);
            }
        }
        /// <summary>
        /// Joins the five parts with ':' and ends with ':'. For example, (5, 101, 1234, 5000, "XX")
        /// gives "5:101:1234:5000:XX:".
        /// </summary>
        private string createKey(int f_nFTCode, int f_nUnderlyingIdentifier, int f_nExpiryDate, int f_nStrikePrice, string f_strOptionType)
        {
            StringBuilder l_strKey = new StringBuilder();
            l_strKey.Append(f_nFTCode).Append(":").Append(f_nUnderlyingIdentifier).Append(":").Append(f_nExpiryDate).Append(":").Append(f_nStrikePrice).Append(":").Append(f_strOptionType).Append(":");
            return l_strKey.ToString();
        }
    }
}
