/*
 * Decodes one touchline record for a quoted contract and shows it on the market-watch screen, the
 * best-five panel, the parity watch and the alert checks. There are three entry points. Update
 * reads a fixed big-endian layout from a Stream. UpdateCOMEXLLF and UpdateLLF read fields whose
 * types come from a header array through Utilities.processDataType. All three fill the same
 * private fields in a set order, build the contract key and then call SetValues. SetValues turns
 * those fields into display values, so it must run only after a full record is decoded.
 */
using System;

using System.IO;
using System.Text;
using System.Net;

namespace SOLRILIN.Constants
{
    /// <summary>
    /// This is the class implementation for tagInfoFeedCOMEXTouchline structure.
    /// </summary>
    public class tagInfoFeedCOMEXTouchline
    {
        /// <summary>
        /// These fields hold the most recently decoded record. Every parse overwrites them, and a
        /// field that a given parser does not read keeps its value from an earlier record.
        /// </summary>
        private int m_nFTCode;
        private byte[] m_btSymbol;
        private byte[] m_btExchangeSymbol;
        private byte[] m_btOptionType;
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
        private short m_nSessionIndicator;
        private long m_nValue;
        //**********added to speed up things
        private string m_strKeyOfData;
        private int m_nDivisionFactor;
        private int m_nSegId;
        private int m_nInstId;


        #region Constructor

        public tagInfoFeedCOMEXTouchline()
        {
            m_nFTCode = 0;
            // The buffer sizes match the fixed layout that Update reads: 21 bytes for each symbol
            // and 3 for the option type. The LLF parsers replace these arrays with whatever
            // processDataTypeString returns.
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
            // The session indicator starts at -1 rather than 0, unlike the other numeric fields.
            m_nSessionIndicator = -1;
            m_nValue = 0;
            //*******************added to speed up things
           
            m_strKeyOfData = "";
            m_nDivisionFactor = 4;
            m_nSegId = 0;
            m_nInstId = 0;

        }
        #endregion
        #region Update
            /// <summary>
        /// Function to Update the object with the stream data
        /// </summary>
        /// <param name="f_nMsgTimeStamp">Time stamp for the message packet</param>
        /// <param name="f_objStream">Stream to Update the object with data</param>
        /// <returns>Return the Update Status of the stream</returns>
        public short Update(int f_nSegId, int f_nInstId, int f_nMsgTimeStamp, Stream f_objStream, int f_nSegmentId)
        {
            try
            {
                // The segment and instrument ids are stored first because SetValues joins them
                // into the market-watch lookup key.
                m_nSegId = f_nSegId;
                m_nInstId = f_nInstId;
                

                BinaryReader objBinaryReader = new BinaryReader(f_objStream);
                // The fixed layout is FT code (4), symbol (21), exchange symbol (21), option type
                // (3), two Int64 multipliers (16), 17 Int32 fields (68), four OHLC Int32 fields
                // (16) and an Int16 session indicator (2). That is 151 bytes in all, or 167 when
                // the DCE extra below is present.
                m_nFTCode = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                // The byte arrays are read straight from the stream between BinaryReader calls.
                // Each read continues from the stream position the reader left behind.
                f_objStream.Read(m_btSymbol, 0, 21);
                f_objStream.Read(m_btExchangeSymbol, 0, 21);
                // The key is built as soon as the exchange symbol is read. RemoveNull trims the
                // fixed-width buffer before the symbol goes into the key.
                m_strKeyOfData = createKey(m_nFTCode, Utilities.RemoveNull(m_btExchangeSymbol));
                f_objStream.Read(m_btOptionType, 0, 3);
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


                // The layout depends on f_nSegmentId, which is a separate argument from f_nSegId
                // used for the lookup key. For DCE, 16 extra bytes come before the OHLC block.
                if (f_nSegmentId == AppConstants.SEGMENT_DCE)
                {
                    // These two integers are read and discarded. Reading them still moves the
                    // stream past them, so the OHLC fields that follow line up.
                    IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                    IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                    m_nValue = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt64());
                
                }
                m_nOpen = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nHigh = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nLow = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nClose = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nSessionIndicator = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt16());

                // The screens are updated only after the whole record has been read. A failure
                // part-way means SetValues is never called for that record.
                SetValues(f_nMsgTimeStamp);

                
               
                return 0;
            }
            catch (Exception)
            {
                // Any read or display exception gives -1. Fields assigned before the failure keep
                // their new values.
                return -1;
            }
        }
        #endregion
        #region COMEX
        /// <summary>
        /// Header-driven parser. Each nIndex++ pairs the next entry of f_nHeaderDataType with the
        /// next field, so the statement order must match the header's field order exactly. Here bid
        /// and ask come after the session indicator, and there is no DCE branch.
        /// </summary>
        public short UpdateCOMEXLLF(int f_nSegId, int f_nInstId, int f_nMsgTimeStamp, BinaryReader f_objBinaryReader, int f_nBaseValue, int[] f_nHeaderDataType, int f_nSegmentId)
        {

            try
            {
                m_nSegId = f_nSegId;
                m_nInstId = f_nInstId;
                

                // The walk through the header types starts at entry 5. Entries 0 to 4 are not read
                // by this method.
                int nIndex = 5;
                m_nFTCode = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                // String fields are read with a length of 20 and replace the arrays allocated in
                // the constructor.
                m_btSymbol = Utilities.processDataTypeString(f_objBinaryReader,  f_nHeaderDataType[nIndex++], 20);
                m_btExchangeSymbol = Utilities.processDataTypeString(f_objBinaryReader,  f_nHeaderDataType[nIndex++], 20);
                m_strKeyOfData = createKey(m_nFTCode, Utilities.RemoveNull(m_btExchangeSymbol));
 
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
                m_nSessionIndicator = (short)Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
             
                //below eight variables will come in LLF
                m_nBidVolume = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nBidRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nAskVolume = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nAskRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                //Added for Multi leg
                Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                

                SetValues(f_nMsgTimeStamp);

                return 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Header-driven parser with the fixed layout's field order. It includes the DCE-only
        /// block, but it does not read a last-traded-rate field.
        /// </summary>
        public short UpdateLLF(int f_nSegId, int f_nInstId, int f_nMsgTimeStamp, BinaryReader f_objBinaryReader, int f_nBaseValue, int[] f_nHeaderDataType, int f_nSegmentId)
        {

            try
            {

                m_nSegId = f_nSegId;
                m_nInstId = f_nInstId;
                
                int nIndex = 5;
                m_nFTCode = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_btSymbol = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[nIndex++], 20);
                m_btExchangeSymbol = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[nIndex++], 20);
                m_strKeyOfData = createKey(m_nFTCode, Utilities.RemoveNull(m_btExchangeSymbol));
                
                m_btOptionType = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[nIndex++], 2);
                m_nPriceMultiplier = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nStrikePriceMultiplier = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nContractExpiry = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nStrikePrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                
                m_nBidVolume = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nBidRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nAskVolume = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nAskRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nPercentNetChange = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nVWAP = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nNetChange = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                // m_nLastTradedRate is not read here, so it keeps the value from an earlier parse
                // or the constructor's 0.
                m_nLastTradedVolume = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nLastTradedTime = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nTotalVolumeTraded = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nLimitHighPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nLimitLowPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nOpenInterest = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nPreviousCloseRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);

                // For DCE, three header entries are used: two values are discarded and the third
                // goes into m_nValue.
                if (f_nSegmentId == AppConstants.SEGMENT_DCE)
                {
                    Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                    Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                    m_nValue = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                
                }

                m_nOpen = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nHigh = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nLow = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nClose = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                m_nSessionIndicator = (short)Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[nIndex++], f_nBaseValue);
                

                SetValues(f_nMsgTimeStamp);

                return 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Publishes the decoded fields. The market-watch row is found by "segId*instId*key", for
        /// example "2*5*12:AB#C:". The best-five panel is updated only when the selected token
        /// starts with that key. The parity-watch base price and alerts are handled whether or not
        /// a row exists.
        /// </summary>
        private void SetValues(int f_nMsgTimeStamp)
        {
            MarketWatchData objMarketWatch = (MarketWatchData)AppConstants.m_objCurrentPgMWDatalist.GetData(m_nSegId + "*" + m_nInstId + "*" + m_strKeyOfData);

            if (objMarketWatch != null)
            {
                // This flag is set before the prices are formatted. Each GetPrice call below also
                // passes true for the same setting.
                objMarketWatch.m_bShowNegativeValue = true;
                // Prices are scaled with the row's PriceMultiplier, not with m_nPriceMultiplier
                // decoded from the record.
                objMarketWatch.BuyPrice = Utilities.GetPrice(m_nBidRate, objMarketWatch.PriceMultiplier, true);
                objMarketWatch.SellPrice = Utilities.GetPrice(m_nAskRate, objMarketWatch.PriceMultiplier, true);
                objMarketWatch.BuyQty = Utilities.GetQtyValue(m_nBidVolume);
                objMarketWatch.SellQty = Utilities.GetQtyValue(m_nAskVolume);
                // The LTP column is filled from m_nClose, and the Close column below takes
                // m_nPreviousCloseRate.
                objMarketWatch.LTP = Utilities.GetPrice(m_nClose, objMarketWatch.PriceMultiplier, true);
                objMarketWatch.LUT = Utilities.ConvertToTime(f_nMsgTimeStamp);
                objMarketWatch.Volume = Utilities.GetQtyValue(m_nTotalVolumeTraded);
                objMarketWatch.Open = Utilities.GetPrice(m_nOpen, objMarketWatch.PriceMultiplier, true);
                objMarketWatch.High = Utilities.GetPrice(m_nHigh, objMarketWatch.PriceMultiplier, true);
                objMarketWatch.Low = Utilities.GetPrice(m_nLow, objMarketWatch.PriceMultiplier, true);
                objMarketWatch.Close = Utilities.GetPrice(m_nPreviousCloseRate, objMarketWatch.PriceMultiplier, true);
                objMarketWatch.OpenInterest = Utilities.GetQtyValue(m_nOpenInterest);
                
                
                int nRowIndex = objMarketWatch.RowIndex;
                AppConstants.fMarketWatch.paMarketWatchRows[nRowIndex].DisplayMarketWatchData(objMarketWatch);

                // The outer test lets in either detail form, but only fBestFiveDetails is updated.
                // The net and percent change are m_nClose compared with m_nPreviousCloseRate, and
                // the VWAP goes into its own argument.
                if (AppConstants.fBestFiveDetails != null || AppConstants.fMWDetails != null)
                {
                    if (AppConstants.fMarketWatch.m_strSelectedScripToken.StartsWith(m_nSegId + "*" + m_nInstId + "*" + m_strKeyOfData))
                        if (AppConstants.fBestFiveDetails != null)
                        {
                            AppConstants.fBestFiveDetails.SetData(objMarketWatch,
                                Utilities.GetNetChangeValue(m_nClose, m_nPreviousCloseRate, objMarketWatch.PriceMultiplier, true),
                                Utilities.GetPercentChangeValue(m_nClose, m_nPreviousCloseRate, true), "", "", Utilities.GetPrice(m_nVWAP, objMarketWatch.PriceMultiplier, true), "");
                            AppConstants.fBestFiveDetails.SetOpenInterest(Utilities.GetQtyValue(m_nOpenInterest));

                        }

                }
            }

            // Contracts that match a base-contract key push m_nClose to the parity watch even when
            // no market-watch row was found.
            if (Utilities.SearchBaseContractKey(m_strKeyOfData))
                AppConstants.fParityWatch.SetBasePrice(m_nClose, m_strKeyOfData);

            // Alert checks use m_nClose as the price and the message timestamp as the time. They
            // run independently of the market-watch lookup.
            if (ProcessMessage.m_profilelist.ifAlertExists(m_strKeyOfData))
                ProcessMessage.m_profilelist.checkAlerts(m_strKeyOfData, m_nClose, f_nMsgTimeStamp);

        }
        #endregion
        #region createKey
        /// <summary>
        /// Builds "FTCode:symbol:". Colons in the symbol become '#' and backslashes become '*', so
        /// the ':' separators stay unambiguous. For example, code 12 with symbol "AB:C" gives
        /// "12:AB#C:".
        /// </summary>
        private string createKey(int f_nFTCode, string f_strExchangeSymbol)
        {
            f_strExchangeSymbol = f_strExchangeSymbol.Replace(':', '#');
            f_strExchangeSymbol = f_strExchangeSymbol.Replace('\\', '*');
            StringBuilder objStringBuilder = new StringBuilder();
            return objStringBuilder.Append(f_nFTCode).Append(":").Append(f_strExchangeSymbol).
                Append(":").ToString();
        }
        #endregion
      
    }

}
