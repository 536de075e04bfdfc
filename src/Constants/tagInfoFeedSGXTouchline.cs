/*
 * Decodes one SGX touchline record, either from a fixed big-endian binary layout (Update) or from
 * a layout described by per-field data-type codes (UpdateLLF). Both paths store every field, build
 * the "FTCode:ExchangeSymbol:" key, and call SetValues. SetValues finds the instrument's
 * market-watch row on the current page and fills prices scaled by the row's multiplier,
 * quantities, volume and open interest. It repaints the row, updates the best-five window with net
 * change, percent change, VWAP and open interest when that scrip is selected, and finally runs
 * profile alerts against the close. Both paths return 0 on success or -1 after swallowing any
 * exception.
 */
using System;
using System.Text;
using System.IO;
using System.Net;
namespace SOLRILIN.Constants
{
    public class tagInfoFeedSGXTouchline
    {
        private int m_nFTCode;
        private byte[] m_btSymbol;
        private byte[] m_btExchangeSymbol;
        private byte[] m_btOptionType;
        /// <summary>
        /// Read from the wire but not used for display; SetValues scales prices with the row's
        /// PriceMultiplier.
        /// </summary>
        private long m_nPriceMultiplier;
        private long m_nStrikePriceMultiplier;
        private int m_nContractExpiry;
        private int m_nStrikePrice;
        private int m_nBidVolume;
        private int m_nBidRate;
        private int m_nAskVolume;
        private int m_nAskRate;
        private int m_nPercentNetChange;
        private int m_nVWAP;
        private int m_nNetChange;
        private int m_nLastTradedRate;
        private int m_nLastTradedVolume;
        private int m_nLastTradedTime;
        private int m_nTotalVolumeTraded;
        private int m_nLimitHighPrice;
        private int m_nLimitLowPrice;
        private int m_nOpenInterest;
        private int m_nPreviousCloseRate;
        private int m_nOpen;
        private int m_nHigh;
        private int m_nLow;
        private int m_nClose;
        /// <summary>
        /// Starts at -1 rather than 0 until a record supplies a value.
        /// </summary>
        private short m_nSessionIndicator;
        /// <summary>
        /// "FTCode:ExchangeSymbol:" as built by createKey; also the key used for alerts.
        /// </summary>
        private string m_strKeyOfData;
        private int m_nSegId;
        private int m_nInstId;

        public tagInfoFeedSGXTouchline()
        {
            m_nFTCode = 0;
            m_btSymbol = new byte[21];
            m_btExchangeSymbol = new byte[21];
            // The fixed layout carries a 3-byte option type.
            m_btOptionType = new byte[3];
            m_nPriceMultiplier = 0;
            m_nStrikePriceMultiplier = 0;
            m_nContractExpiry = 0;
            m_nStrikePrice = 0;
            m_nBidVolume = 0;
            m_nBidRate = 0;
            m_nAskVolume = 0;
            m_nAskRate = 0;
            m_nPercentNetChange = 0;
            m_nVWAP = 0;
            m_nNetChange = 0;
            m_nLastTradedRate = 0;
            m_nLastTradedVolume = 0;
            m_nLastTradedTime = 0;
            m_nTotalVolumeTraded = 0;
            m_nLimitHighPrice = 0;
            m_nLimitLowPrice = 0;
            m_nOpenInterest = 0;
            m_nPreviousCloseRate = 0;
            m_nOpen = 0;
            m_nHigh = 0;
            m_nLow = 0;
            m_nClose = 0;
            m_nSessionIndicator = -1;
            m_strKeyOfData = "";
            m_nSegId = 0;
            m_nInstId = 0;
        }

        /// <summary>
        /// Fields are read in exact wire order from the stream's current position. The fixed record
        /// is 139 bytes: 4 + 21 + 21 + 3 + 2×2 + 21×4 + 2. Reading any field at the wrong width
        /// shifts every field after it.
        /// </summary>
        public short Update(int f_nSegId, int f_nInstId, int f_nMsgTimeStamp, Stream f_objStream)
        {
            try
            {
                m_nSegId = f_nSegId;
                m_nInstId = f_nInstId;
                // Not disposed, since disposing a BinaryReader would close f_objStream. The reader
                // and the direct stream reads for the byte arrays share one position.
                BinaryReader l_objBinaryReader = new BinaryReader(f_objStream);
                m_nFTCode = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                f_objStream.Read(m_btSymbol, 0, 21);
                f_objStream.Read(m_btExchangeSymbol, 0, 21);
                f_objStream.Read(m_btOptionType, 0, 3);
                // The multipliers are 2-byte fields: NetworkToHostOrder(short) swaps the bytes and
                // the result widens to long. Example: bytes 00 64 become 100.
                m_nPriceMultiplier = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt16());
                m_nStrikePriceMultiplier = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt16());
                // From here the record holds 4-byte big-endian integers through the close.
                m_nContractExpiry = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nStrikePrice = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nBidVolume = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nBidRate = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nAskVolume = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nAskRate = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nPercentNetChange = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nVWAP = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nNetChange = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nLastTradedRate = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nLastTradedVolume = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nLastTradedTime = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nTotalVolumeTraded = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nLimitHighPrice = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nLimitLowPrice = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nOpenInterest = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nPreviousCloseRate = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nOpen = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nHigh = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nLow = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nClose = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                // The trailing 2-byte session indicator; NetworkToHostOrder(short) returns a
                // short, matching the field type.
                m_nSessionIndicator = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt16());

                // Example: FT code 412 and exchange symbol "NK:C" give "412:NK#C:".
                m_strKeyOfData = createKey(m_nFTCode, (Utilities.RemoveNull(m_btExchangeSymbol)));
                SetValues(f_nMsgTimeStamp);
                return 0;
            }
            catch (Exception e)
            {
                // Any read failure, such as a truncated stream, ends here and the caller sees -1.
                return -1;
            }
        }


        /// <summary>
        /// Each field is decoded by processDataType or processDataTypeString using the code at a
        /// fixed header index from 5 to 31. The order here differs from the fixed layout: there is
        /// no last-traded-rate entry, so m_nLastTradedRate keeps its previous value. Net change
        /// (19) is followed directly by last-traded volume (20).
        /// </summary>
        public short UpdateLLF(int f_nSegId, int f_nInstId, int f_nMsgTimeStamp, BinaryReader f_objBinaryReader, int f_nBaseValue, int[] f_nHeaderDataType)
        {
            try
            {
                m_nSegId = f_nSegId;
                m_nInstId = f_nInstId;
                m_nFTCode = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[5], f_nBaseValue);
                // Strings are requested at length 20 and the option type at length 2, one less
                // than the fixed-layout buffers; the returned arrays replace those buffers.
                m_btSymbol = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[6], 20);
                m_btExchangeSymbol = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[7], 20);
                m_btOptionType = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[8], 2);
                m_nPriceMultiplier = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[9], f_nBaseValue);
                m_nStrikePriceMultiplier = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[10], f_nBaseValue);
                m_nContractExpiry = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[11], f_nBaseValue);
                m_nStrikePrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[12], f_nBaseValue);
                m_nBidVolume = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[13], f_nBaseValue);
                m_nBidRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[14], f_nBaseValue);
                m_nAskVolume = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[15], f_nBaseValue);
                m_nAskRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[16], f_nBaseValue);
                m_nPercentNetChange = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[17], f_nBaseValue);
                m_nVWAP = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[18], f_nBaseValue);
                m_nNetChange = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[19], f_nBaseValue);
                m_nLastTradedVolume = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[20], f_nBaseValue);
                m_nLastTradedTime = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[21], f_nBaseValue);
                m_nTotalVolumeTraded = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[22], f_nBaseValue);
                m_nLimitHighPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[23], f_nBaseValue);
                m_nLimitLowPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[24], f_nBaseValue);
                m_nOpenInterest = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[25], f_nBaseValue);
                m_nPreviousCloseRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[26], f_nBaseValue);
                m_nOpen = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[27], f_nBaseValue);
                m_nHigh = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[28], f_nBaseValue);
                m_nLow = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[29], f_nBaseValue);
                m_nClose = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[30], f_nBaseValue);
                // Narrowed to short because processDataType's result is assigned to an int
                // elsewhere; values outside the short range would wrap.
                m_nSessionIndicator = (short)Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[31], f_nBaseValue);
                m_strKeyOfData = createKey(m_nFTCode, (Utilities.RemoveNull(m_btExchangeSymbol)));
                SetValues(f_nMsgTimeStamp);
                return 0;
            }
            catch (Exception e)
            {
                return -1;
            }
        }

        /// <summary>
        /// Looks up "segId*instId*key" in the current page's data list. The close becomes LTP and
        /// the previous close becomes the Close column. Quantities go through GetQtyValue while
        /// rates go through GetPrice with the row's multiplier. If no row matches, only the alert
        /// check at the end runs.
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
                // SGX rows also get bid/ask quantities, total volume and open interest, which the
                // precious-metal feed does not set.
                l_objMarketWatchData.BuyQty = Utilities.GetQtyValue(m_nBidVolume);
                l_objMarketWatchData.SellQty = Utilities.GetQtyValue(m_nAskVolume);
                l_objMarketWatchData.LTP = Utilities.GetPrice(m_nClose, l_objMarketWatchData.PriceMultiplier, true);
                l_objMarketWatchData.LUT = Utilities.ConvertToTime(f_nMsgTimeStamp);
                l_objMarketWatchData.Volume = Utilities.GetQtyValue(m_nTotalVolumeTraded);
                l_objMarketWatchData.Open = Utilities.GetPrice(m_nOpen, l_objMarketWatchData.PriceMultiplier, true);
                l_objMarketWatchData.High = Utilities.GetPrice(m_nHigh, l_objMarketWatchData.PriceMultiplier, true);
                l_objMarketWatchData.Low = Utilities.GetPrice(m_nLow, l_objMarketWatchData.PriceMultiplier, true);
                l_objMarketWatchData.Close = Utilities.GetPrice(m_nPreviousCloseRate, l_objMarketWatchData.PriceMultiplier, true);
                l_objMarketWatchData.OpenInterest = Utilities.GetQtyValue(m_nOpenInterest);

                int l_nRowIndex = l_objMarketWatchData.RowIndex;
                // RowIndex stored on the data object selects which display row is repainted.
                AppConstants.fMarketWatch.paMarketWatchRows[l_nRowIndex].DisplayMarketWatchData(l_objMarketWatchData);
                // fMWDetails only widens this check; only fBestFiveDetails receives data below.
                if (AppConstants.fBestFiveDetails != null || AppConstants.fMWDetails != null)
                {
                    string l_strSelectedScripToken = AppConstants.fMarketWatch.m_strSelectedScripToken;
                    // Prefix match: a selected token that starts with this lookup key is treated
                    // as the selected scrip.
                    if (l_strSelectedScripToken.StartsWith(m_nSegId + "*" + m_nInstId + "*" + m_strKeyOfData))
                    {
                        if (AppConstants.fBestFiveDetails != null)
                        {
                            // Net and percent change are computed from the close against the
                            // previous close, not taken from the parsed change fields. VWAP is
                            // scaled with the same multiplier and passed in the sixth slot.
                            AppConstants.fBestFiveDetails.SetData(l_objMarketWatchData, Utilities.GetNetChangeValue(m_nClose, m_nPreviousCloseRate, l_objMarketWatchData.PriceMultiplier, true), Utilities.GetPercentChangeValue(m_nClose, m_nPreviousCloseRate, true), "", "", Utilities.GetPrice(m_nVWAP, l_objMarketWatchData.PriceMultiplier, true), "");
                            // Open interest is pushed separately because SetData has no slot for
                            // it.
                            AppConstants.fBestFiveDetails.SetOpenInterest(Utilities.GetQtyValue(m_nOpenInterest));
                        }
                    }
                }
            }
            // Runs for every record, even when the scrip is not on the current page, comparing the
            // raw unscaled close.
            if (ProcessMessage.m_profilelist.ifAlertExists(m_strKeyOfData))
            {
                ProcessMessage.m_profilelist.checkAlerts(m_strKeyOfData, m_nClose, f_nMsgTimeStamp);
            }
        }

        /// <summary>
        /// Replaces ':' with '#' so the ':' delimiters stay unambiguous, and '\\' with '*'.
        /// Example: 412 and "NK:C\\2" give "412:NK#C*2:".
        /// </summary>
        private string createKey(int f_nFTCode, string f_strExchangeSymbol)
        {
            f_strExchangeSymbol = f_strExchangeSymbol.Replace(':', '#');
            f_strExchangeSymbol = f_strExchangeSymbol.Replace('\\', '*');
            StringBuilder l_strKey = new StringBuilder();
            return l_strKey.Append(f_nFTCode).Append(":").Append(f_strExchangeSymbol).Append(":").ToString();

        }
    }
}
