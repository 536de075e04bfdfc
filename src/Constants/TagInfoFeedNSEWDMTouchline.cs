/*
 * Decodes one NSE WDM touchline record into fields that persist on the instance, so each update
 * overwrites the last record's values. There are two read paths: Update reads a fixed big-endian
 * layout, and UpdateLLF takes each field's encoding from a header array. Both build a lookup key
 * from the code and symbol, then call SetValues. SetValues writes open, high, low, close and
 * previous close into the matching market watch row. If that instrument is selected, it also
 * refreshes the detail panels, and it always runs the price alert check.
 */
using System;
using System.Text;
using System.Net;
using System.IO;

namespace SOLRILIN.Constants
{
    public class tagInfoFeedNSEWDMTouchline
    {
        #region Constructor

        /// <summary>
        /// Sizes the byte buffers to the widths Update fills in place: 26 for the symbol, 3 for the
        /// trade type and 1 for the status. UpdateLLF replaces these arrays instead of filling
        /// them.
        /// </summary>
        public tagInfoFeedNSEWDMTouchline()
        {
            m_nFTCode = 0;
            m_btSymbol = new byte[26];
            m_nSettlementDays = 0;
            m_btTradeType = new byte[3];
            m_nRepoTerm = 0;
            m_nOpen = 0;
            m_nHigh = 0;
            m_nLow = 0;
            m_nClose = 0;
            m_nLastTradedPrice = 0;
            m_nTotalTradedValue = 0;
            m_nPreviousClosePrice = 0;
            m_btSecurityStatus = new byte[1];
            m_strKeyOfData = "";            
            m_nDivisionFactor = 4;
            m_nSegId = 0;
            m_nInstId = 0;
        }

        #endregion


        #region Update Function

        /// <summary>
        /// Reads the same fields as Update, but entries 5 through 17 of f_nHeaderDataType give each
        /// field's encoding, in read order. A shorter array throws inside the try, and the method
        /// returns -1. Fields decoded before a failure keep their new values.
        /// </summary>
        public Int16 UpdateLLF(Int32 f_nSegId, Int32 f_nInstId, Int32 f_nMsgTimeStamp, BinaryReader f_objBinaryReader, Int32 f_nBaseValue, Int32[] f_nHeaderDataType)
        {
            try
            {

                m_nSegId = f_nSegId;
                m_nInstId = f_nInstId;
                m_nFTCode = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[5], f_nBaseValue);
                // The symbol is requested with width 25, and the result replaces the 26-byte
                // buffer made by the constructor.
                m_btSymbol = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[6], 25);
                m_nSettlementDays = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[7], f_nBaseValue);
                m_btTradeType = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[8], 2);
                m_nRepoTerm = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[9], f_nBaseValue);
                m_nOpen = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[10], f_nBaseValue);
                m_nHigh = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[11], f_nBaseValue);
                m_nLow = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[12], f_nBaseValue);
                m_nClose = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[13], f_nBaseValue);
                m_nLastTradedPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[14], f_nBaseValue);
                m_nTotalTradedValue = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[15], f_nBaseValue);
                m_nPreviousClosePrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[16], f_nBaseValue);
                m_btSecurityStatus = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[17], 1);

                // The key is rebuilt on every update because the code and symbol it depends on
                // were just overwritten.
                m_strKeyOfData = CreateKey(m_nFTCode, Utilities.RemoveNull(m_btSymbol));
                SetValues(f_nMsgTimeStamp);

                return (Int16)0;

            }
            catch (Exception)
            {
                return (Int16)(-1);
            }
        }

        /// <summary>
        /// The fixed layout is a 4-byte code, a 26-byte symbol, 4-byte settlement days, a 3-byte
        /// trade type, eight 4-byte integers and a 1-byte status, 70 bytes in all. Integers arrive
        /// big-endian, and NetworkToHostOrder converts them to host order. Returns 0, or -1 on any
        /// exception.
        /// </summary>
        public Int16 Update(Int32 f_nSegId, Int32 f_nInstId, Int32 f_nMsgTimeStamp, Stream f_objStream)
        {
            try
            {
                m_nSegId = f_nSegId;
                m_nInstId = f_nInstId;

                // The reader and the direct Stream.Read calls take bytes from the same stream, so
                // the order of reads below must match the wire layout exactly.
                BinaryReader objBinaryReader = new BinaryReader(f_objStream);

                m_nFTCode = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                // Symbol bytes are copied unconverted into the existing buffer; only the integers
                // need a byte-order swap.
                f_objStream.Read(m_btSymbol, 0, 26);

                m_nSettlementDays = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());

                f_objStream.Read(m_btTradeType, 0, 3);

                m_nRepoTerm = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nOpen = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nHigh = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nLow = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nClose = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nLastTradedPrice = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nTotalTradedValue = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nPreviousClosePrice = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());

                f_objStream.Read(m_btSecurityStatus, 0, 1);

                m_strKeyOfData = CreateKey(m_nFTCode, Utilities.RemoveNull(m_btSymbol));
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
        /// example, segment 1, instrument 2 and key "101:ABC:0" give "1*2*101:ABC:0". With no match
        /// the display steps are skipped, but the alert check at the end still runs.
        /// </summary>
        private void SetValues(Int32 f_nMsgTimeStamp)
        {
            //update MarketWatchTable

            DataList currentPageMarketWatchDataList = AppConstants.m_objCurrentPgMWDatalist;
            MarketWatchData objMarketWatchData = (MarketWatchData)currentPageMarketWatchDataList.GetData(m_nSegId + "*" + m_nInstId + "*" + m_strKeyOfData);

            if (objMarketWatchData != null)
            {
                // This record carries no bid, ask or volume, so those cells are blanked. Every
                // price is formatted with negative display off.
                objMarketWatchData.m_bShowNegativeValue = false;

                objMarketWatchData.BuyPrice = String.Empty;
                objMarketWatchData.SellPrice = String.Empty;
                objMarketWatchData.BuyQty = String.Empty;
                objMarketWatchData.SellQty = String.Empty;
                // LTP is filled from the close field, while the Close cell gets the previous close
                // price.
                objMarketWatchData.LTP = Utilities.GetPrice(m_nClose, objMarketWatchData.PriceMultiplier, false);
                objMarketWatchData.LUT = Utilities.ConvertToTime(f_nMsgTimeStamp);
                objMarketWatchData.Volume = String.Empty;
                objMarketWatchData.Open = Utilities.GetPrice(m_nOpen, objMarketWatchData.PriceMultiplier, false);
                objMarketWatchData.High = Utilities.GetPrice(m_nHigh, objMarketWatchData.PriceMultiplier, false);
                objMarketWatchData.Low = Utilities.GetPrice(m_nLow, objMarketWatchData.PriceMultiplier, false);
                objMarketWatchData.Close = Utilities.GetPrice(m_nPreviousClosePrice, objMarketWatchData.PriceMultiplier, false);

                Int32 nRowIndex = objMarketWatchData.RowIndex;
                // RowIndex ties the data object to its row control, so it must be a valid index
                // into paMarketWatchRows.
                AppConstants.fMarketWatch.paMarketWatchRows[nRowIndex].DisplayMarketWatchData(objMarketWatchData);

                if ((AppConstants.fMWDetails != null) || (AppConstants.fBestFiveDetails != null))
                {
                    String strSelectedScripToken = AppConstants.fMarketWatch.m_strSelectedScripToken;
                    // A prefix match against the selected token, so the panels refresh only for
                    // the selected instrument. A token with extra text after this key also
                    // matches.
                    if (strSelectedScripToken.StartsWith(m_nSegId + "*" + m_nInstId + "*" + m_strKeyOfData))
                    {
                        if (AppConstants.fMWDetails != null)
                        {
                            AppConstants.fMWDetails.SetData(objMarketWatchData);
                        }

                        if (AppConstants.fBestFiveDetails != null)
                        {
                            // Net change and percent change compare close with previous close. The
                            // four empty strings leave the panel's remaining fields blank.
                            AppConstants.fBestFiveDetails.SetData(objMarketWatchData, Utilities.GetNetChangeValue(m_nClose, m_nPreviousClosePrice, objMarketWatchData.PriceMultiplier, false),
                                Utilities.GetPercentChangeValue(m_nClose, m_nPreviousClosePrice, false), "", "", "", "");
                        }
                    }
                }

            }


            //update alert
            if (ProcessMessage.m_profilelist.ifAlertExists(m_strKeyOfData))
            {
                // Alerts are evaluated with the close value and the message time, whether or not
                // the row is on the current page.
                ProcessMessage.m_profilelist.checkAlerts(m_strKeyOfData, m_nClose, f_nMsgTimeStamp);
            }


        }

        /// <summary>
        /// Builds the key as code, colon, symbol with '^' turned into '#', then ":0". For example,
        /// code 101 and symbol "AB^C" give "101:AB#C:0".
        /// </summary>
        private String CreateKey(Int32 f_nFTCode, String f_strSymbol)
        {
            StringBuilder sb = new StringBuilder();
            f_strSymbol = f_strSymbol.Replace('^', '#');
            return sb.Append(f_nFTCode).Append(":").Append(f_strSymbol).Append(":0").ToString();

        }


        

        #region Private Variables

        private Int32 m_nFTCode;
        private Byte[] m_btSymbol;
        private Int32 m_nSettlementDays;
        private Byte[] m_btTradeType;
        private Int32 m_nRepoTerm;
        private Int32 m_nOpen;
        private Int32 m_nHigh;
        private Int32 m_nLow;
        private Int32 m_nClose;
        private Int32 m_nLastTradedPrice;
        private Int32 m_nTotalTradedValue;
        private Int32 m_nPreviousClosePrice;
        private Byte[] m_btSecurityStatus;

        // Local variables        
        private string m_strKeyOfData;
        private Int32 m_nDivisionFactor;
        private Int32 m_nSegId, m_nInstId;
        #endregion

    }
}
