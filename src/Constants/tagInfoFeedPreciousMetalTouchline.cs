/*
 * Decodes one touchline record for a precious-metal or international-forex instrument and pushes
 * it to the market-watch screen. There are two entry points. Update reads a fixed big-endian
 * binary layout. UpdateLLFTouchline decodes each field by a per-field data-type code taken from a
 * header array. Both end the same way: they build the instrument key from the FT code and exchange
 * symbol, then call SetValues. SetValues refreshes the matching market-watch row and, if that
 * scrip is selected, the best-five window, then checks profile alerts. Both entry points return 0
 * on success or -1 on any exception, leaving any fields assigned before the failure updated.
 */
using System;
using System.Text;
using System.IO;
using System.Net;

namespace SOLRILIN.Constants
{
    public class tagInfoFeedPreciousMetalTouchline
    {
        private int m_nFTCode;
        private byte[] m_btSymbol;
        private byte[] m_btExchangeSymbol;
        private int m_nContributorCode;
        private int m_nRegionCode;
        private int m_nCityCode;
        /// <summary>
        /// Parsed from the wire but not used for display; SetValues scales every rate with the
        /// market-watch row's own PriceMultiplier instead.
        /// </summary>
        private long m_nPriceMultiplier;
        private int m_nBidRate;
        private int m_nAskRate;
        private int m_nLastTradedRate;
        private int m_nNetChange;
        private int m_nPercentNetChange;
        private int m_nLastTradedTime;
        private byte[] m_btTickIndicator;
        private int m_nPreviousCloseRate;
        private int m_nOpen;
        private int m_nHigh;
        private int m_nLow;
        private int m_nClose;
        /// <summary>
        /// Built by createKey as "FTCode:ExchangeSymbol:"; it is also the alert key and the suffix
        /// of the market-watch lookup key.
        /// </summary>
        private string m_strKeyOfData;
        private int m_nSegId;
        private int m_nInstId;

        public tagInfoFeedPreciousMetalTouchline()
        {
            m_nFTCode = 0;
            // 21-byte fixed-width buffer filled in place by Update; UpdateLLFTouchline replaces it
            // with a new array.
            m_btSymbol = new byte[21];
            m_btExchangeSymbol = new byte[21];
            m_nContributorCode = 0;
            m_nRegionCode = 0;
            m_nCityCode = 0;
            m_nPriceMultiplier = 0;
            m_nBidRate = 0;
            m_nAskRate = 0;
            m_nLastTradedRate = 0;
            m_nNetChange = 0;
            m_nPercentNetChange = 0;
            m_nLastTradedTime = 0;
            m_btTickIndicator = new byte[1];
            m_nPreviousCloseRate = 0;
            m_nOpen = 0;
            m_nHigh = 0;
            m_nLow = 0;
            m_nClose = 0;
            m_strKeyOfData = "";
            m_nSegId = 0;
            m_nInstId = 0;
        }

        /// <summary>
        /// Reads fields in exact wire order from the stream's current position, so the stream must
        /// sit at the start of the record. The fixed record is 111 bytes: 4 + 21 + 21 + 3×4 + 8 +
        /// 6×4 + 1 + 5×4.
        /// </summary>
        public short Update(int f_nSegId, int f_nInstId, int f_nMsgTimeStamp, Stream f_objStream)
        {
            try
            {
                m_nSegId = f_nSegId;
                m_nInstId = f_nInstId;
                // Left undisposed because disposing a BinaryReader would also close f_objStream,
                // which the caller still uses. Integers go through this reader while byte arrays
                // are read straight from the stream, so both share one position.
                BinaryReader l_objBinaryReader = new BinaryReader(f_objStream);
                // Example: wire bytes 00 00 01 2C are read as 0x2C010000 on a little-endian host,
                // and NetworkToHostOrder swaps them back to 300.
                m_nFTCode = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                // Fixed 21-byte field; trailing null bytes are stripped by RemoveNull when the key
                // is built.
                f_objStream.Read(m_btSymbol, 0, 21);
                f_objStream.Read(m_btExchangeSymbol, 0, 21);
                m_nContributorCode = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nRegionCode = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nCityCode = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                // The only 8-byte field in this layout; reading it as Int32 would shift every
                // later field by four bytes.
                m_nPriceMultiplier = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt64());
                m_nBidRate = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nAskRate = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nLastTradedRate = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nNetChange = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nPercentNetChange = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nLastTradedTime = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                // A single raw byte between the last-traded time and the previous close; it must
                // be consumed for the following integers to line up.
                f_objStream.Read(m_btTickIndicator, 0, 1);
                m_nPreviousCloseRate = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nOpen = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nHigh = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nLow = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nClose = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                // Example: FT code 300 and exchange symbol "AU:1" give the key "300:AU#1:".
                m_strKeyOfData = createKey(m_nFTCode, Utilities.RemoveNull(m_btExchangeSymbol)).ToString();
                // Only this fixed-layout path forwards the raw, unscaled close to the parity
                // watch, and only for keys recognised as base contracts.
                if (Utilities.SearchBaseContractKey(m_strKeyOfData))
                {
                    AppConstants.fParityWatch.SetBasePrice(m_nClose, m_strKeyOfData);
                }
                SetValues(f_nMsgTimeStamp);
                return 0;
            }
            catch (Exception e)
            {
                // The exception is swallowed, so the caller only sees -1.
                return -1;
            }
        }

        /// <summary>
        /// Header data-type codes for this record start at index 5, and each field read advances
        /// the index by one. With the precious-metal or forex segment, the previous close uses
        /// entry 18 and the close uses entry 22. With any other segment the middle group is
        /// skipped, so the previous close uses entry 14 and the close uses entry 18.
        /// </summary>
        public short UpdateLLFTouchline(int f_nSegId, int f_nInstId, int f_nMsgTimeStamp, BinaryReader f_objBinaryReader, int f_nBaseValue, int[] f_nHeaderDataType,int f_nSegmentId)
        {
            try
            {
                m_nSegId = f_nSegId;
                m_nInstId = f_nInstId;
                int l_nDataTypeIndex = 5;
                m_nFTCode = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[l_nDataTypeIndex++], f_nBaseValue);
                // Asks processDataTypeString for length 20, whereas Update uses a 21-byte buffer;
                // the returned array replaces m_btSymbol.
                m_btSymbol = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[l_nDataTypeIndex++], 20);
                m_btExchangeSymbol = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[l_nDataTypeIndex++], 20);
                m_nContributorCode = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[l_nDataTypeIndex++], f_nBaseValue);
                m_nRegionCode = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[l_nDataTypeIndex++], f_nBaseValue);
                m_nCityCode = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[l_nDataTypeIndex++], f_nBaseValue);
                m_nPriceMultiplier = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[l_nDataTypeIndex++], f_nBaseValue);
                m_nBidRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[l_nDataTypeIndex++], f_nBaseValue);
                m_nAskRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[l_nDataTypeIndex++], f_nBaseValue);
                if (f_nSegmentId == AppConstants.SEGMENT_PRECIOUSMETAL)
                {
                    m_nLastTradedRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[l_nDataTypeIndex++], f_nBaseValue);
                    m_nNetChange = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[l_nDataTypeIndex++], f_nBaseValue);
                    m_nPercentNetChange = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[l_nDataTypeIndex++], f_nBaseValue);
                    m_nLastTradedTime = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[l_nDataTypeIndex++], f_nBaseValue);
                    // The tick indicator is read with type code 0 and length 1 and does not
                    // advance l_nDataTypeIndex, so it has no header entry.
                    m_btTickIndicator = Utilities.processDataTypeString(f_objBinaryReader, 0, 1);
                }
                else if (f_nSegmentId == AppConstants.SEGMENT_INTL_FOREX)
                {
                    // Forex sends the same four values as the precious-metal branch but in a
                    // different order: percent change first, then net change, last traded rate and
                    // time. It sends no tick indicator.
                    m_nPercentNetChange = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[l_nDataTypeIndex++], f_nBaseValue);
                    m_nNetChange = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[l_nDataTypeIndex++], f_nBaseValue);
                    m_nLastTradedRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[l_nDataTypeIndex++], f_nBaseValue);
                    m_nLastTradedTime = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[l_nDataTypeIndex++], f_nBaseValue);
                }
                m_nPreviousCloseRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[l_nDataTypeIndex++], f_nBaseValue);
                m_nOpen = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[l_nDataTypeIndex++], f_nBaseValue);
                m_nHigh = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[l_nDataTypeIndex++], f_nBaseValue);
                m_nLow = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[l_nDataTypeIndex++], f_nBaseValue);
                m_nClose = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[l_nDataTypeIndex++], f_nBaseValue);

                // Unlike Update, this path never calls the parity watch.
                m_strKeyOfData = createKey(m_nFTCode, Utilities.RemoveNull(m_btExchangeSymbol)).ToString();
                SetValues(f_nMsgTimeStamp);
                return 0;
            }
            catch (Exception e)
            {
                return -1;
            }
        }



        /// <summary>
        /// Looks up the row by "segId*instId*key", for example "5*2*300:AU#1:". LTP is taken from
        /// the close and the Close column from the previous close. Net change and percent change
        /// are computed from these two values, not from the parsed change fields. If the scrip is
        /// not on the current page, only the alert check runs.
        /// </summary>
        private void SetValues(int f_nMsgTimeStamp)
        {
            DataList l_CurrentDataList = AppConstants.m_objCurrentPgMWDatalist;
            MarketWatchData l_objMarketWatchData = (MarketWatchData)l_CurrentDataList.GetData(m_nSegId + "*" + m_nInstId + "*" + m_strKeyOfData);
            if (l_objMarketWatchData != null)
            {
                l_objMarketWatchData.m_bShowNegativeValue = true;
                l_objMarketWatchData.BuyPrice = Utilities.GetPrice(m_nBidRate, l_objMarketWatchData.PriceMultiplier, true);
                l_objMarketWatchData.SellPrice = Utilities.GetPrice(m_nAskRate, l_objMarketWatchData.PriceMultiplier, true);
                l_objMarketWatchData.LTP = Utilities.GetPrice(m_nClose, l_objMarketWatchData.PriceMultiplier, true);
                l_objMarketWatchData.LUT = Utilities.ConvertToTime(f_nMsgTimeStamp);
                l_objMarketWatchData.Open = Utilities.GetPrice(m_nOpen, l_objMarketWatchData.PriceMultiplier, true);
                l_objMarketWatchData.High = Utilities.GetPrice(m_nHigh, l_objMarketWatchData.PriceMultiplier, true);
                l_objMarketWatchData.Low = Utilities.GetPrice(m_nLow, l_objMarketWatchData.PriceMultiplier, true);
                l_objMarketWatchData.Close = Utilities.GetPrice(m_nPreviousCloseRate, l_objMarketWatchData.PriceMultiplier, true);

                int l_nRowIndex = l_objMarketWatchData.RowIndex;
                // RowIndex from the data object selects the display row to repaint.
                AppConstants.fMarketWatch.paMarketWatchRows[l_nRowIndex].DisplayMarketWatchData(l_objMarketWatchData);
                if (AppConstants.fBestFiveDetails != null || AppConstants.fMWDetails != null)
                {
                    string l_strSelectedScripToken = AppConstants.fMarketWatch.m_strSelectedScripToken;
                    // Prefix match, so a selected token that merely begins with this lookup key
                    // also counts as selected.
                    if (l_strSelectedScripToken.StartsWith(m_nSegId + "*" + m_nInstId + "*" + m_strKeyOfData))
                    {
                        if (AppConstants.fBestFiveDetails != null)
                        {
                            // Empty strings fill the remaining SetData slots; the SGX variant
                            // passes VWAP in the sixth slot.
                            AppConstants.fBestFiveDetails.SetData(l_objMarketWatchData, Utilities.GetNetChangeValue(m_nClose, m_nPreviousCloseRate, l_objMarketWatchData.PriceMultiplier, true), Utilities.GetPercentChangeValue(m_nClose, m_nPreviousCloseRate, true), "", "", "", "");
                        }
                    }
                }
            }

            // Alerts are checked on every record, whether or not a row was found, using the raw
            // unscaled close.
            if (ProcessMessage.m_profilelist.ifAlertExists(m_strKeyOfData))
            {
                ProcessMessage.m_profilelist.checkAlerts(m_strKeyOfData, m_nClose, f_nMsgTimeStamp);
            }
        }

        /// <summary>
        /// Replacing ':' with '#' keeps ':' usable as the key delimiter, and '\\' becomes '*'.
        /// Example: 300 and "AU:B\\1" give "300:AU#B*1:".
        /// </summary>
        private string createKey(int f_nFTCode, string f_strExchangeSymbol)
        {
            StringBuilder l_strKey = new StringBuilder();
            f_strExchangeSymbol = f_strExchangeSymbol.Replace(':', '#');
            f_strExchangeSymbol = f_strExchangeSymbol.Replace('\\', '*');

            return l_strKey.Append(f_nFTCode).Append(":").Append(f_strExchangeSymbol).Append(":").ToString();
        }
    }
}
