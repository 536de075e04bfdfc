/*
 * Decodes one NYMEX touchline record into fields that persist on the instance, so each update
 * replaces the previous values. There are two read paths: Update reads a fixed big-endian layout,
 * and UpdateLLF takes each field's encoding from a header array, with the bid and ask fields
 * placed later. Both key the record by code and exchange symbol, then call SetValues. SetValues
 * fills the matching market watch row with bid and ask, quantities, OHLC, volume and open
 * interest. It refreshes the best-five panel when that instrument is selected and runs alerts on
 * the close. Unlike the NSE WDM touchline, prices here are formatted with negative values allowed.
 */
using System;
using System.Text;
using System.Net;
using System.IO;

namespace SOLRILIN.Constants
{
    public class tagInfoFeedNYMEXTouchline
    {
        #region Constructor

        /// <summary>
        /// Byte buffers match the widths Update reads: 21 for each symbol and 3 for the option
        /// type. The session indicator starts at -1 and every other number at 0 until an update
        /// assigns them.
        /// </summary>
        public tagInfoFeedNYMEXTouchline()
        {
            m_nFTCode = 0;
            m_btSymbol = new byte[21];
            m_btExchangeSymbol = new byte[21];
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

        #endregion

        #region Update Function
        /// <summary>
        /// The fixed layout is 151 bytes: a 4-byte code, two 21-byte symbols, a 3-byte option type,
        /// two 8-byte multipliers, twenty-one 4-byte integers and a 2-byte session indicator.
        /// BinaryReader reads each integer in little-endian order, and NetworkToHostOrder flips it,
        /// so the wire order is big-endian. Returns 0, or -1 on any exception; fields read before a
        /// failure keep their new values.
        /// </summary>
        public Int16 Update(Int32 f_nSegId, Int32 f_nInstId, Int32 f_nMsgTimeStamp, Stream f_objStream)
        {
            try
            {
                m_nSegId = f_nSegId;
                m_nInstId = f_nInstId;

                // Stream.Read and this reader take bytes from the same stream, so the order of
                // reads must follow the wire layout exactly.
                BinaryReader objBinaryReader = new BinaryReader(f_objStream);

                m_nFTCode = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                // Raw symbol and option type bytes are copied into the constructor-sized buffers
                // without byte-order conversion.
                f_objStream.Read(m_btSymbol, 0, 21);
                f_objStream.Read(m_btExchangeSymbol, 0, 21);
                f_objStream.Read(m_btOptionType, 0, 3);
                // The two multipliers are 8 bytes wide. ReadInt64 with the 64-bit overload of
                // NetworkToHostOrder consumes exactly those 8 bytes, which keeps every later field
                // aligned.
                m_nPriceMultiplier = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt64());
                m_nStrikePriceMultiplier = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt64());
                m_nContractExpiry = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nStrikePrice = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nBidVolume = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nBidRate = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nAskVolume = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nAskRate = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nPercentNetChange = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());

                m_nVWAP = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nNetChange = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nLastTradedRate = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nLastTradedVolume = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nLastTradedTime = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nTotalVolumeTraded = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nLimitHighPrice = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());

                m_nLimitLowPrice = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nOpenInterest = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nPreviousCloseRate = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());

                m_nOpen = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nHigh = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nLow = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nClose = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                // The session indicator is the only 2-byte field and ends the record.
                m_nSessionIndicator = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt16());

                // The key is built from the exchange symbol, not the symbol read just before it.
                m_strKeyOfData = createKey(m_nFTCode, Utilities.RemoveNull(m_btExchangeSymbol));
                SetValues(f_nMsgTimeStamp);

                return (Int16)0;
            }
            catch (Exception)
            {
                return (Int16)(-1);
            }
        }

        /// <summary>
        /// Entries of f_nHeaderDataType from index 5 through 36 give each field's encoding in read
        /// order. The array needs at least 37 entries, or indexing throws and the method returns
        /// -1. The order differs from Update: bid and ask are read after the session indicator.
        /// </summary>
        public Int16 UpdateLLF(Int32 f_nSegId, Int32 f_nInstId, Int32 f_nMsgTimeStamp, BinaryReader f_objBinaryReader, Int32 f_nBaseValue, Int32[] f_nHeaderDataType)
        {
            try
            {

                m_nSegId = f_nSegId;
                m_nInstId = f_nInstId;


                // nIndex starts at 5 and advances once per field, so inserting or removing a read
                // shifts every later field's encoding entry.
                int nIndex = 5;
                m_nFTCode = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_btSymbol = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[nIndex++], 20);
                m_btExchangeSymbol = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[nIndex++], 20);
                m_btOptionType = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[nIndex++], 2);
                m_nPriceMultiplier = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nStrikePriceMultiplier = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nContractExpiry = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nStrikePrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nPercentNetChange = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nVWAP = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);

                m_nNetChange = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nLastTradedRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nLastTradedVolume = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nLastTradedTime = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nTotalVolumeTraded = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nLimitHighPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);

                m_nLimitLowPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nOpenInterest = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nPreviousCloseRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);

                m_nOpen = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nHigh = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nLow = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nClose = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                // The decoded value is narrowed to Int16 to match the field type.
                m_nSessionIndicator = (Int16)Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);

                // Bid volume, bid rate, ask volume and ask rate use entries 29 through 32, after
                // the session indicator.
                m_nBidVolume = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nBidRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nAskVolume = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nAskRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);

                // Entries 33 through 36 are decoded and their results discarded, so no field takes
                // their values.
                Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);


                m_strKeyOfData = createKey(m_nFTCode, Utilities.RemoveNull(m_btExchangeSymbol));
                SetValues(f_nMsgTimeStamp);

                return (Int16)0;

            }
            catch (Exception)
            {
                return (Int16)(-1);
            }
        }

        #endregion

        /// <summary>
        /// Looks up the row on the current market watch page by segment*instrument*key. For
        /// example, segment 3, instrument 4 and key "7:ABC:" give "3*4*7:ABC:". Without a match
        /// only the alert check runs.
        /// </summary>
        private void SetValues(Int32 f_nMsgTimeStamp)
        {
            //update MarketWatchTable

            DataList currentPageMarketWatchDataList = AppConstants.m_objCurrentPgMWDatalist;
            MarketWatchData objMarketWatchData = (MarketWatchData)currentPageMarketWatchDataList.GetData(m_nSegId + "*" + m_nInstId + "*" + m_strKeyOfData);

            if (objMarketWatchData != null)
            {
                // Negative display is turned on, and every price below passes the same true flag,
                // so the row can show values below zero.
                objMarketWatchData.m_bShowNegativeValue = true;

                objMarketWatchData.BuyPrice = Utilities.GetPrice(m_nBidRate, objMarketWatchData.PriceMultiplier, true);
                objMarketWatchData.SellPrice = Utilities.GetPrice(m_nAskRate, objMarketWatchData.PriceMultiplier, true);

                // Bid and ask volumes fill the buy and sell quantity cells; total volume and open
                // interest are formatted the same way.
                objMarketWatchData.BuyQty = Utilities.GetQtyValue(m_nBidVolume);
                objMarketWatchData.SellQty = Utilities.GetQtyValue(m_nAskVolume);
                // LTP is filled from the close field, while the Close cell shows the previous
                // close rate.
                objMarketWatchData.LTP = Utilities.GetPrice(m_nClose, objMarketWatchData.PriceMultiplier, true);
                objMarketWatchData.LUT = Utilities.ConvertToTime(f_nMsgTimeStamp);
                objMarketWatchData.Volume = Utilities.GetQtyValue(m_nTotalVolumeTraded);
                objMarketWatchData.Open = Utilities.GetPrice(m_nOpen, objMarketWatchData.PriceMultiplier, true);
                objMarketWatchData.High = Utilities.GetPrice(m_nHigh, objMarketWatchData.PriceMultiplier, true);
                objMarketWatchData.Low = Utilities.GetPrice(m_nLow, objMarketWatchData.PriceMultiplier, true);
                objMarketWatchData.Close = Utilities.GetPrice(m_nPreviousCloseRate, objMarketWatchData.PriceMultiplier, true);
                objMarketWatchData.OpenInterest = Utilities.GetQtyValue(m_nOpenInterest);

                Int32 nRowIndex = objMarketWatchData.RowIndex;
                // RowIndex must be a valid index into paMarketWatchRows for the row control to be
                // found.
                AppConstants.fMarketWatch.paMarketWatchRows[nRowIndex].DisplayMarketWatchData(objMarketWatchData);

                if ((AppConstants.fBestFiveDetails != null) || (AppConstants.fMWDetails != null))
                {
                    String strSelectedScripToken = AppConstants.fMarketWatch.m_strSelectedScripToken;
                    // A prefix match against the selected token; only the best-five panel receives
                    // data inside this branch.
                    if ((strSelectedScripToken.StartsWith(m_nSegId + "*" + m_nInstId + "*" + m_strKeyOfData) == true))
                    {
                        if (AppConstants.fBestFiveDetails != null)
                        {
                            // Sends net change and percent change of close against previous close,
                            // with VWAP formatted as a price; the empty strings leave the other
                            // slots blank. Open interest is set with a separate call.
                            AppConstants.fBestFiveDetails.SetData(objMarketWatchData, Utilities.GetNetChangeValue(m_nClose, m_nPreviousCloseRate, objMarketWatchData.PriceMultiplier, true),
                                 Utilities.GetPercentChangeValue(m_nClose, m_nPreviousCloseRate, true), "", "", Utilities.GetPrice(m_nVWAP, objMarketWatchData.PriceMultiplier, true), "");
                            AppConstants.fBestFiveDetails.SetOpenInterest(Utilities.GetQtyValue(m_nOpenInterest));
                        }

                    }
                }
            }


            //update alert
            if (ProcessMessage.m_profilelist.ifAlertExists(m_strKeyOfData))
            {
                // Alerts use the close value and message time even when the instrument is not on
                // the current page.
                ProcessMessage.m_profilelist.checkAlerts(m_strKeyOfData, m_nClose, f_nMsgTimeStamp);
            }

        }

        /// <summary>
        /// Turns ':' into '#', so the only colons in the key are its separators, and turns '\' into
        /// '*'. For example, code 7 and "AB:C\D" give "7:AB#C*D:". This key ends in a bare colon,
        /// unlike the ":0" ending of the NSE WDM key.
        /// </summary>
        String createKey(Int32 f_nFTCode, String f_strExchangeSymbol)
        {
            f_strExchangeSymbol = f_strExchangeSymbol.Replace(':', '#');
            f_strExchangeSymbol = f_strExchangeSymbol.Replace('\\', '*');
            StringBuilder sb = new StringBuilder();
            return sb.Append(f_nFTCode).Append(":").Append(f_strExchangeSymbol).Append(":").ToString();
        }



        #region Private Variables

        private Int32 m_nFTCode;
        private Byte[] m_btSymbol;
        private Byte[] m_btExchangeSymbol;
        private Byte[] m_btOptionType;       
        /// <summary>
        /// The two multipliers are 64-bit, matching their 8-byte wire fields. SetValues formats
        /// prices with the row's own PriceMultiplier instead.
        /// </summary>
        private Int64 m_nPriceMultiplier;
        private Int64 m_nStrikePriceMultiplier;
        private Int32 m_nContractExpiry;
        private Int32 m_nStrikePrice;
        private Int32 m_nBidVolume;
        private Int32 m_nBidRate;
        private Int32 m_nAskVolume;
        private Int32 m_nAskRate;
        private Int32 m_nPercentNetChange;

        private Int32 m_nVWAP;
        private Int32 m_nNetChange;
        private Int32 m_nLastTradedRate;
        private Int32 m_nLastTradedVolume;
        private Int32 m_nLastTradedTime;
        private Int32 m_nTotalVolumeTraded;
        private Int32 m_nLimitHighPrice;
        private Int32 m_nLimitLowPrice;
        private Int32 m_nOpenInterest;
        private Int32 m_nPreviousCloseRate;
        private Int32 m_nOpen;
        private Int32 m_nHigh;
        private Int32 m_nLow;
        private Int32 m_nClose;
        /// <summary>
        /// This field is 16-bit, matching its 2-byte wire field, and stays -1 until an update reads
        /// it.
        /// </summary>
        private Int16 m_nSessionIndicator;

        // Local variables
        private String m_strKeyOfData;
        private Int32 m_nSegId, m_nInstId;



        #endregion
    }
}
