/*
 * Decodes Interactive Feed messages for NSE equity touchlines, F&O open interest and F&O
 * touchlines. Each type can read from a big-endian stream (Update) or from a little-endian reader,
 * where each field's width is chosen by a data type code (UpdateLLF). Each parser reads fields in
 * fixed wire order, builds a colon-separated key and looks up the row's MarketWatchData under
 * "segment*instrument*key" in AppConstants.m_objCurrentPgMWDatalist. The touchline classes then
 * scale prices through Utilities, repaint the market watch row, refresh the detail and best-five
 * screens when their selected token matches, and run price alerts.
 */
using System;
using System.Text;
using System.Net;
using System.Windows.Forms;

namespace SOLRILIN.Constants
{
    /*******************************************************************************/
    /*	TITLE		: O.cs														   */
    /*	DESCRIPTION	: This File contains all the structure and function defenition */
    /*				  related to Interactive Feed message                         */
    /*******************************************************************************/

    public class tagInfoFeedNSEEQTouchline	//For 512 Byte Message
    {
        /// <summary>
        /// The FT code is read first in every message and leads m_strKeyOfData, so messages with
        /// equal FT code, series and market type map to the same market watch row.
        /// </summary>
        public int m_nFTCode;
        /// <summary>
        /// Update fills these fixed-size buffers in place. UpdateLLF replaces them with the arrays
        /// returned by Utilities.processDataTypeString, so their length depends on which method
        /// parsed the last message.
        /// </summary>
        public byte[] m_btSymbol;
        public byte[] m_btSeries;
        public byte[] m_btMarketType;
        /// <summary>
        /// The best buy/sell block is parsed in the middle of the message. Its order prices and
        /// quantities feed BuyPrice, SellPrice, BuyQty and SellQty in SetValues.
        /// </summary>
        public tagInfoFeedNSEBestBuySell m_objInfoFeedNSEEQBestBuySell;
        /// <summary>
        /// These are the raw integers from the wire. They are scaled only when SetValues copies
        /// them to MarketWatchData through Utilities.GetPrice with the row's PriceMultiplier.
        /// </summary>
        public int m_nLastTradedPrice;
        public int m_nTotalTradedQty;
        public byte[] m_btScripStatus;
        public int m_nOpeningPrice;
        public int m_nHighPrice;
        public int m_nLowPrice;
        public int m_nClosingPrice;
        public int m_nOnlineIndex;
        public int m_nPreviousClosePrice;
        public int m_nATP ;
        public int m_nTotalTurnover ;
        /// <summary>
        /// The key joins FT code, series and market type, each followed by a colon. For example,
        /// 1234, "EQ" and "N" give "1234:EQ:N:". It also serves as the key for the alert list.
        /// </summary>
        public string m_strKeyOfData;
        public string m_strScripDescription;
        /// <summary>
        /// Segment and instrument ids of the last parsed message. SetValues prefixes them to the
        /// key, so both parse methods assign them before anything else.
        /// </summary>
        private int m_nSegId;
        private int m_nInstId;
        
        /// <summary>
        /// Numeric fields start at zero and buffers at the sizes Update reads, so the object holds
        /// defined values before its first message.
        /// </summary>
        public tagInfoFeedNSEEQTouchline()
        {
            m_nFTCode = 0 ;
            m_btSymbol = new byte[11];
            m_btSeries = new byte[3];
            m_btMarketType = new byte[1];
            m_objInfoFeedNSEEQBestBuySell = new tagInfoFeedNSEBestBuySell();
            m_nLastTradedPrice = 0;
            m_nTotalTradedQty = 0;
            m_btScripStatus = new byte[1];
            m_nOpeningPrice = 0;
            m_nHighPrice = 0;
            m_nLowPrice = 0;
            m_nClosingPrice = 0;
            m_nOnlineIndex = 0;
            m_nPreviousClosePrice = 0;
            m_nATP = 0;
            m_nTotalTurnover = 0 ;
            m_strKeyOfData = "" ;
            m_strScripDescription = "" ; ;
            m_nSegId = 0;
            m_nInstId = 0;
        }

        /// <summary>
        /// Reads one big-endian touchline from the stream's current position, converting each
        /// 4-byte integer with IPAddress.NetworkToHostOrder. Returns 0 when every field was read
        /// and the screens were updated. Returns -1 if the best buy/sell block fails or any
        /// exception occurs, including one thrown from SetValues; fields read before the failure
        /// keep their new values.
        /// </summary>
        public Int16 Update(int f_nSegId, int f_nInstId, int f_nMsgTimeStamp, System.IO.Stream f_objStream)
        {
            try
            {
                m_nSegId = f_nSegId;
                m_nInstId = f_nInstId;
                // The reader and the direct Read calls draw from the same stream, so the order of
                // reads below must match the wire layout exactly. Moving one read shifts every
                // later field.
                System.IO.BinaryReader objBinReader = new System.IO.BinaryReader(f_objStream);
                // Read FT Code
                m_nFTCode = IPAddress.NetworkToHostOrder(objBinReader.ReadInt32());
                // Read Token
                f_objStream.Read(m_btSymbol, 0, 11);
                // Read Series
                f_objStream.Read(m_btSeries, 0, 3);
                // Read Market Type
                f_objStream.Read(m_btMarketType, 0, 1);

                // The key is built from the header fields, before the rest of the body is read.
                // SetValues relies on it for the row lookup and the alert check.
                m_strKeyOfData = createKey(m_nFTCode, Utilities.RemoveNull(Utilities.GetString(m_btSeries)), Utilities.RemoveNull(Utilities.GetString(m_btMarketType)));
                // The best buy/sell block sits between the header and the trade figures, so it
                // must be consumed here. If it fails, the method stops before reading prices and
                // never calls SetValues.
                if (-1 == m_objInfoFeedNSEEQBestBuySell.Update(f_objStream))
                {
                    return -1;
                }
                // Read Last Traded Price
                m_nLastTradedPrice = IPAddress.NetworkToHostOrder(objBinReader.ReadInt32());
                // Read Total Traded Quantity
                m_nTotalTradedQty = IPAddress.NetworkToHostOrder(objBinReader.ReadInt32());
                // Read Scrip Status
                f_objStream.Read(m_btScripStatus, 0, 1);
                // Read Opening Price
                m_nOpeningPrice = IPAddress.NetworkToHostOrder(objBinReader.ReadInt32());
                // Read Day High Price
                m_nHighPrice = IPAddress.NetworkToHostOrder(objBinReader.ReadInt32());
                // Read Day Low Price
                m_nLowPrice = IPAddress.NetworkToHostOrder(objBinReader.ReadInt32());
                // Read Closing Price
                m_nClosingPrice = IPAddress.NetworkToHostOrder(objBinReader.ReadInt32());
                // Read Online Index
                m_nOnlineIndex = IPAddress.NetworkToHostOrder(objBinReader.ReadInt32());
                // Read Previous Close Price
                m_nPreviousClosePrice = IPAddress.NetworkToHostOrder(objBinReader.ReadInt32());
                // Read Average Trade Price
                m_nATP = IPAddress.NetworkToHostOrder(objBinReader.ReadInt32());
                // Read Total Turnover
                m_nTotalTurnover = IPAddress.NetworkToHostOrder(objBinReader.ReadInt32());

                // Screens and alerts are updated only after the whole message is read, so they see
                // this message's fields together.
                SetValues(f_nMsgTimeStamp) ;
                return 0;
            }
            catch (System.Exception)
            {
                // Some thing went wrong, return failure.
                return -1;
            }
        }
        
        // Handles Little endian for Interactive Feed
        public Int16 UpdateLLF(int f_nSegId, int f_nInstId, int f_nMsgTimeStamp, System.IO.BinaryReader f_objBinaryReader, int f_nBaseValue, int[] f_nHeaderDataType)
        {
            // Little-endian variant. Each field is read with the data type code at a fixed index
            // of f_nHeaderDataType, starting at 5 for the FT code. Indices 5 to 8 cover the
            // header, 9 to 12 the best buy/sell block and 13 to 23 the trade figures. Inserting a
            // field means shifting every later index. Return codes match Update.
            try
            {
                m_nSegId = f_nSegId;
                m_nInstId = f_nInstId;
                // Read FT Code
                m_nFTCode = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[5], f_nBaseValue);
                // Read Token
                m_btSymbol = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[6], 10);
                // Read Series
                m_btSeries = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[7], 2);
                // Read Market Type
                m_btMarketType = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[8], 1);
                
                m_strKeyOfData = createKey(m_nFTCode, Utilities.RemoveNull(Utilities.GetString(m_btSeries)), Utilities.RemoveNull(Utilities.GetString(m_btMarketType)));
                // The four best buy/sell fields take their data type codes from indices 9 to 12
                // and share f_nBaseValue with the other integers.
                if (-1 == m_objInfoFeedNSEEQBestBuySell.UpdateLLF(f_objBinaryReader,
                    f_nHeaderDataType[9], f_nHeaderDataType[10], f_nHeaderDataType[11],
                    f_nHeaderDataType[12], f_nBaseValue))
                {
                    return -1;
                }
                // Read Last Traded Price
                m_nLastTradedPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[13], f_nBaseValue);
                // Read Total Traded Quantity
                m_nTotalTradedQty = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[14], f_nBaseValue);
                // Read Scrip Status
                m_btScripStatus = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[15], 1);
                // Read Opening Price
                m_nOpeningPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[16], f_nBaseValue);
                // Read Day High Price
                m_nHighPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[17], f_nBaseValue);
                // Read Day Low Price
                m_nLowPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[18], f_nBaseValue);
                // Read Closing Price
                m_nClosingPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[19], f_nBaseValue);
                // Read Online Index
                m_nOnlineIndex = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[20], f_nBaseValue);
                // Read Previous Close Price
                m_nPreviousClosePrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[21], f_nBaseValue);
                // Read Average Trade Price
                m_nATP = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[22], f_nBaseValue);
                // Read Total Turnover
                m_nTotalTurnover = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[23], f_nBaseValue);

                SetValues(f_nMsgTimeStamp);
                return 0;
            }
            catch (System.Exception)
            {
                // Some thing went wrong, return failure.
                return -1;
            }
        }
        
        /// <summary>
        /// Copies the parsed fields into the shared MarketWatchData for this key, if the current
        /// page holds one, then repaints its row. The lookup key joins segment id, instrument id
        /// and m_strKeyOfData with asterisks, so 1, 2 and "1234:EQ:N:" give "1*2*1234:EQ:N:". The
        /// alert check at the end runs even when no row matches.
        /// </summary>
        private void SetValues(int f_nMsgTimeStamp)
        {
            MarketWatchData objMarketWatchData =
                (MarketWatchData)AppConstants.m_objCurrentPgMWDatalist.GetData(m_nSegId + "*" + m_nInstId + "*" + m_strKeyOfData);
            
            // 		[ MarketWatch Based ]
            if (objMarketWatchData != null)
            {
                objMarketWatchData.m_bShowNegativeValue = false; // Setting the flag to False by default.
                // Prices are scaled by the row's own PriceMultiplier, so the same raw value can
                // display differently in two rows.
                objMarketWatchData.BuyPrice = Utilities.GetPrice(m_objInfoFeedNSEEQBestBuySell.m_nBestBuyOrderPrice,
                    objMarketWatchData.PriceMultiplier, false); ;
                objMarketWatchData.SellPrice = Utilities.GetPrice(m_objInfoFeedNSEEQBestBuySell.m_nBestSellOrderPrice,
                    objMarketWatchData.PriceMultiplier, false); ;
                objMarketWatchData.BuyQty = Utilities.GetQtyValue(m_objInfoFeedNSEEQBestBuySell.m_nBestBuyOrderQty);
                objMarketWatchData.SellQty = Utilities.GetQtyValue(m_objInfoFeedNSEEQBestBuySell.m_nBestSellOrderQty);

                // LTP is filled from m_nClosingPrice, and the Close column further down from
                // m_nPreviousClosePrice.
                objMarketWatchData.LTP = Utilities.GetPrice(m_nClosingPrice, objMarketWatchData.PriceMultiplier, false);
                // LUT comes from the timestamp passed by the caller, not from any field in the
                // message body.
                objMarketWatchData.LUT = Utilities.ConvertToTime(f_nMsgTimeStamp);
                objMarketWatchData.Volume = Utilities.GetQtyValue(m_nTotalTradedQty);
                objMarketWatchData.Open = Utilities.GetPrice(m_nOpeningPrice, objMarketWatchData.PriceMultiplier, false);
                objMarketWatchData.High = Utilities.GetPrice(m_nHighPrice, objMarketWatchData.PriceMultiplier, false);
                objMarketWatchData.Low = Utilities.GetPrice(m_nLowPrice, objMarketWatchData.PriceMultiplier, false);
                objMarketWatchData.Close = Utilities.GetPrice(m_nPreviousClosePrice, objMarketWatchData.PriceMultiplier, false);

                // RowIndex must be a valid index into paMarketWatchRows. An out-of-range index
                // throws, and Update or UpdateLLF then return -1 after the row object has already
                // been changed.
                AppConstants.fMarketWatch.paMarketWatchRows[objMarketWatchData.RowIndex].DisplayMarketWatchData(objMarketWatchData);
                // If mw detail/best five screen is open, check for the token
                if (AppConstants.fMWDetails != null || AppConstants.fBestFiveDetails != null)
                {
                    string strToken = AppConstants.fMarketWatch.m_strSelectedScripToken;
                    // This is a prefix test: any selected token that begins with the full key,
                    // trailing colon included, qualifies. The colon keeps a key for FT code 1234
                    // from matching a token for 12345.
                    if (strToken.StartsWith(m_nSegId + "*" + m_nInstId + "*" + m_strKeyOfData))
                    {
                        objMarketWatchData.Volume = Utilities.GetQtyValue(m_nTotalTradedQty);
                        objMarketWatchData.Open = Utilities.GetPrice(m_nOpeningPrice, objMarketWatchData.PriceMultiplier, false);
                        objMarketWatchData.High = Utilities.GetPrice(m_nHighPrice, objMarketWatchData.PriceMultiplier, false);
                        objMarketWatchData.Low = Utilities.GetPrice(m_nLowPrice, objMarketWatchData.PriceMultiplier, false);
                        objMarketWatchData.Close = Utilities.GetPrice(m_nPreviousClosePrice, objMarketWatchData.PriceMultiplier, false);

                        if (AppConstants.fMWDetails != null)
                        {
                            AppConstants.fMWDetails.SetData(objMarketWatchData);
                        }
                        if (AppConstants.fBestFiveDetails != null)
                        {
                            // Net and percent change compare m_nClosingPrice with
                            // m_nPreviousClosePrice, and the percent change is computed without
                            // the multiplier. Empty strings fill the two arguments after it.
                            // Turnover is scaled with a fixed 4 instead of the row's
                            // PriceMultiplier.
                            AppConstants.fBestFiveDetails.SetData(objMarketWatchData,
                                Utilities.GetNetChangeValue(m_nClosingPrice, m_nPreviousClosePrice, objMarketWatchData.PriceMultiplier, false),
                                Utilities.GetPercentChangeValue(m_nClosingPrice, m_nPreviousClosePrice, false),
                                "", "", Utilities.GetPrice(m_nATP, objMarketWatchData.PriceMultiplier, false), Utilities.GetPrice(m_nTotalTurnover, 4, false));
                        }
                    }
                }
            }
            // Check the alert list for the token
            if (ProcessMessage.m_profilelist.ifAlertExists(m_strKeyOfData))
            {
                // Alerts receive the raw m_nClosingPrice, the value shown as LTP, before any
                // multiplier is applied.
                ProcessMessage.m_profilelist.checkAlerts(m_strKeyOfData, m_nClosingPrice, f_nMsgTimeStamp);
            }
        }

        /// <summary>
        /// Produces "FTCode:Series:MarketType:" with a colon after every part. Empty parts still
        /// add their colon, so FT code 1234 with empty series and market type gives "1234:::".
        /// </summary>
        private string createKey(int f_nFTCode, string f_strSeries, string f_strMarketType)
        {
            StringBuilder strFOTDLoginID = new StringBuilder();
            return strFOTDLoginID.Append(f_nFTCode).Append(":").Append(f_strSeries).Append(":").Append(f_strMarketType).Append(":").ToString();
        }
    }

    /**********************************Structure from here ->***********************************/
    public class tagInfoFeedNSEFAOOpenInterestInfo
    {
        /// <summary>
        /// The key for this message adds expiry, instrument, strike and option type to the FT code,
        /// in the same layout as the F&amp;O touchline key.
        /// </summary>
        public int m_nFTCode;
        public byte[] m_btSymbol;
        public byte[] m_btInstrument;
        public int m_nExpiryDate;
        public int m_nStrikePrice;
        public byte[] m_btOptionType;
        /// <summary>
        /// Open interest starts at -1 rather than 0 until a message sets it.
        /// </summary>
        public int m_nOpenInterest;
        public byte[] m_btMarketType;
        public string m_strKeyOfData;
        private int m_nSegId;
        private int m_nInstId;

        public tagInfoFeedNSEFAOOpenInterestInfo()
        {
            m_nFTCode = 0;
            m_btSymbol = new byte[11];
            m_btInstrument = new byte[7];
            m_nExpiryDate = 0;
            m_nStrikePrice = 0;
            m_btOptionType = new byte[3];
            m_nOpenInterest = -1;
            m_btMarketType = new byte[1];
            m_strKeyOfData = "";
            m_nSegId = 0;
            m_nInstId = 0;
        }

        /// <summary>
        /// Reads one big-endian open interest message. Unlike the touchlines, it does not fill
        /// MarketWatchData or check alerts. It only forwards the open interest to the best-five
        /// screen when that screen shows this contract. Returns 0, or -1 on any exception.
        /// </summary>
        public Int16 Update(int f_nSegId, int f_nInstId, int f_nMsgTimeStamp, System.IO.Stream f_objStream)
        {
            try
            {
                m_nSegId = f_nSegId;
                m_nInstId = f_nInstId;
                System.IO.BinaryReader objBinReader = new System.IO.BinaryReader(f_objStream);
                // Read FT Code
                m_nFTCode = IPAddress.NetworkToHostOrder(objBinReader.ReadInt32());
                // Read Scrip Name
                f_objStream.Read(m_btSymbol, 0, 11);
                // Read Instrument Name
                f_objStream.Read(m_btInstrument, 0, 7);
                // Read Expiry Date
                m_nExpiryDate = IPAddress.NetworkToHostOrder(objBinReader.ReadInt32());
                // Read Strike Price
                m_nStrikePrice = IPAddress.NetworkToHostOrder(objBinReader.ReadInt32());
                // Read Option Type
                f_objStream.Read(m_btOptionType, 0, 3);
                // Read Open Interest
                m_nOpenInterest = IPAddress.NetworkToHostOrder(objBinReader.ReadInt32());
                //Read Market Type
                f_objStream.Read(m_btMarketType, 0, 1);
                // Key parts come in the order FT code, expiry, instrument, strike, option type and
                // market type. For example, 5, 7, "AB", 100, "CD" and "E" give "5:7:AB:100:CD:E:".
                m_strKeyOfData = createKey(m_nFTCode, m_nExpiryDate, Utilities.RemoveNull(Utilities.GetString(m_btInstrument)), m_nStrikePrice, Utilities.RemoveNull(Utilities.GetString(m_btOptionType)),
                    Utilities.RemoveNull(Utilities.GetString(m_btMarketType)));

                // The row lookup only gates the screen update; the row's own fields are left
                // unchanged.
                MarketWatchData objMarketWatchData =
                    (MarketWatchData)AppConstants.m_objCurrentPgMWDatalist.GetData(m_nSegId + "*" + m_nInstId + "*" + m_strKeyOfData);
                if (objMarketWatchData != null)
                {
                    // If best five screen is open, check for the token
                    if (AppConstants.fBestFiveDetails != null)
                    {
                        string strToken = AppConstants.fMarketWatch.m_strSelectedScripToken;
                        // Prefix match, as on the touchline screens; the UpdateLLF path below uses
                        // an exact match instead.
                        if (strToken.StartsWith(m_nSegId + "*" + m_nInstId + "*" + m_strKeyOfData))
                        {
                            AppConstants.fBestFiveDetails.SetOpenInterest(Utilities.GetQtyValue(m_nOpenInterest));
                        }
                    }                    
                }                
                return 0;
            }
            catch (System.Exception)
            {
                // Some thing went wrong, return failure.
                return -1;
            }
        }

        // Handles Little endian for Interactive Feed
        public Int16 UpdateLLF(int f_nSegId, int f_nInstId, int f_nMsgTimeStamp, System.IO.BinaryReader f_objBinaryReader, 
            int f_nBaseValue, int[] f_nHeaderDataType)
        {
            // Little-endian variant. Indices 5 to 12 of f_nHeaderDataType describe the eight
            // fields in wire order. Return codes match Update.
            try
            {
                MarketWatchData objMarketWatchData;
                m_nSegId = f_nSegId;
                m_nInstId = f_nInstId;
                // Read FT Code                
                m_nFTCode = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[5], f_nBaseValue);
                // For the NSE segment the symbol comes before the instrument on the wire, and
                // other segments send the instrument first. The data type codes follow position,
                // not field, so index 6 always describes whichever of the two is read first.
                if (f_nSegId == AppConstants.SEGMENT_NSE)
                {
                    // Read Scrip Name
                    m_btSymbol = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[6], 10);
                    // Read Instrument Name
                    m_btInstrument = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[7], 6);
                }
                else
                {
                    // Read Instrument Name
                    m_btInstrument = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[6], 6);
                    // Read Scrip Name
                    m_btSymbol = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[7], 10);
                }
                // Read Expiry Date
                m_nExpiryDate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[8], f_nBaseValue);
                // Read Strike Price
                m_nStrikePrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[9], f_nBaseValue);
                // Read Option Type
                m_btOptionType = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[10], 2);
                // Read Open Interest
                m_nOpenInterest = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[11], f_nBaseValue);
                //Read Market Type
                m_btMarketType = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[12], 1);
                
                m_strKeyOfData = createKey(m_nFTCode, m_nExpiryDate, Utilities.RemoveNull(Utilities.GetString(m_btInstrument)), m_nStrikePrice, Utilities.RemoveNull(Utilities.GetString(m_btOptionType)),
                    Utilities.RemoveNull(Utilities.GetString(m_btMarketType)));

                objMarketWatchData =
                    (MarketWatchData)AppConstants.m_objCurrentPgMWDatalist.GetData(m_nSegId + "*" + m_nInstId + "*" + m_strKeyOfData);
                if (objMarketWatchData != null)
                {
                    // If best five screen is open, check for the token
                    if (AppConstants.fBestFiveDetails != null)
                    {
                        string strToken = AppConstants.fMarketWatch.m_strSelectedScripToken;
                        // Equals requires the selected token to be exactly this key, so a token
                        // with anything after the trailing colon is not updated here. The prefix
                        // match in Update would accept such a token.
                        if (strToken.Equals(m_nSegId + "*" + m_nInstId + "*" + m_strKeyOfData))
                        {
                            AppConstants.fBestFiveDetails.SetOpenInterest(Utilities.GetQtyValue(m_nOpenInterest));
                        }
                    }                    
                }                
                return 0;
            }
            catch (System.Exception)
            {
                // Some thing went wrong, return failure.
                return -1;
            }
        }

        /// <summary>
        /// Same layout as the F&amp;O touchline key, so open interest and touchline messages for
        /// one contract resolve to the same "segment*instrument*key" row.
        /// </summary>
        private string createKey(int f_nFTCode, int f_nExpiryDate, string f_strInstrumentName, int f_nStrikePrice, string f_strOptionType, string f_strMarketType)
        {
            StringBuilder strFOTDLoginID = new StringBuilder();
            return strFOTDLoginID.Append(f_nFTCode).Append(":").Append(f_nExpiryDate).Append(":").Append(f_strInstrumentName).Append(":").Append(f_nStrikePrice).Append(":").Append(f_strOptionType).Append(":").Append(f_strMarketType).Append(":").ToString();
        }
    }

    /// <summary>
    /// Touchline for F&amp;O contracts. It follows the same flow as the equity touchline, but the
    /// key is contract-based and the body has no online index field between closing price and
    /// previous close.
    /// </summary>
    public class tagInfoFeedNSEFAOTouchline     //For 512 Byte Message
    {
        public int m_nFTCode;
        public byte[] m_btInstrument;
        public byte[] m_btSymbol;
        public int m_nExpiryDate;
        public int m_nStrikePrice;
        public byte[] m_btOptionType;
        public byte[] m_btMarketType;
        /// <summary>
        /// Best buy/sell block, parsed right after the market type, as in the equity touchline.
        /// </summary>
        public tagInfoFeedNSEBestBuySell m_objInfoFeedNSEFAOBestBuySell;
        public int m_nLastTradedPrice;
        public int m_nTotalTradedQty;
        public byte[] m_btScripStatus;
        public int m_nOpeningPrice;
        public int m_nHighPrice;
        public int m_nLowPrice;
        public int m_nClosingPrice;
        public int m_nPreviousClosePrice;
        public int m_nATP;
        /// <summary>
        /// Turnover, later scaled with the fixed multiplier 4 for the best-five screen.
        /// </summary>
        public int m_nTotalTurnOver;
        public string m_strKeyOfData;
        public string m_strScripDescription;
        private int m_nSegId;
        private int m_nInstId;

        public tagInfoFeedNSEFAOTouchline()
        {
            m_nFTCode = 0;
            m_btInstrument = new byte[7];
            m_btSymbol = new byte[11];
            m_nExpiryDate = 0;
            m_nStrikePrice = 0;
            m_btOptionType = new byte[3];
            m_btMarketType = new byte[1];
            m_objInfoFeedNSEFAOBestBuySell = new tagInfoFeedNSEBestBuySell();
            m_nLastTradedPrice = 0;
            m_nTotalTradedQty = 0;
            m_btScripStatus = new byte[1];
            m_nOpeningPrice = 0;
            m_nHighPrice = 0;
            m_nLowPrice = 0;
            m_nClosingPrice = 0;
            m_nPreviousClosePrice = 0;
            m_nATP = 0;
            m_nTotalTurnOver = 0;
            m_strKeyOfData = "";
            m_strScripDescription = "";
            m_nSegId = 0;
            m_nInstId = 0;
        }

        /// <summary>
        /// Reads one big-endian F&amp;O touchline. The instrument comes before the symbol, and
        /// expiry, strike and option type follow before the market type. Return codes and the
        /// handling of partial updates match the equity Update.
        /// </summary>
        public Int16 Update(int f_nSegId, int f_nInstId, int f_nMsgTimeStamp, System.IO.Stream f_objStream)
        {
            try
            {
                m_nSegId = f_nSegId;
                m_nInstId = f_nInstId;
                System.IO.BinaryReader objBinReader = new System.IO.BinaryReader(f_objStream);
                // Read FT Code
                m_nFTCode = IPAddress.NetworkToHostOrder(objBinReader.ReadInt32());
                // Read Instrument Name
                f_objStream.Read(m_btInstrument, 0, 7);
                // Read Scrip Name
                f_objStream.Read(m_btSymbol, 0, 11);
                // Read Expiry Date
                m_nExpiryDate = IPAddress.NetworkToHostOrder(objBinReader.ReadInt32());
                // Read Strike Price
                m_nStrikePrice = IPAddress.NetworkToHostOrder(objBinReader.ReadInt32());
                // Read Option Type
                f_objStream.Read(m_btOptionType, 0, 3);
                // Read Market Type
                f_objStream.Read(m_btMarketType, 0, 1);
                // The key uses only header fields, so it is ready before the best buy/sell block
                // and the trade figures are read.
                m_strKeyOfData = createKey(m_nFTCode, m_nExpiryDate, Utilities.RemoveNull(Utilities.GetString(m_btInstrument)), m_nStrikePrice, Utilities.RemoveNull(Utilities.GetString(m_btOptionType)),
                    Utilities.RemoveNull(Utilities.GetString(m_btMarketType)));
                
                // If this fails, no trade fields are read and the screens are not touched.
                if (-1 == m_objInfoFeedNSEFAOBestBuySell.Update(f_objStream))
                {
                    return -1;
                }
                // Read Last Traded Price
                m_nLastTradedPrice = IPAddress.NetworkToHostOrder(objBinReader.ReadInt32());
                // Read Total Traded Quantity
                m_nTotalTradedQty = IPAddress.NetworkToHostOrder(objBinReader.ReadInt32());
                // Read Scrip Status
                f_objStream.Read(m_btScripStatus, 0, 1);
                // Read Opening Price
                m_nOpeningPrice = IPAddress.NetworkToHostOrder(objBinReader.ReadInt32());
                // Read Day High Price
                m_nHighPrice = IPAddress.NetworkToHostOrder(objBinReader.ReadInt32());
                // Read Day Low Price
                m_nLowPrice = IPAddress.NetworkToHostOrder(objBinReader.ReadInt32());
                // Read Closing Price
                m_nClosingPrice = IPAddress.NetworkToHostOrder(objBinReader.ReadInt32());
                // Read Previous Close Price
                m_nPreviousClosePrice = IPAddress.NetworkToHostOrder(objBinReader.ReadInt32());
                // Read Average Trade Price
                m_nATP = IPAddress.NetworkToHostOrder(objBinReader.ReadInt32());
                // Read Total Turnover
                m_nTotalTurnOver = IPAddress.NetworkToHostOrder(objBinReader.ReadInt32());

                SetValues(f_nMsgTimeStamp);
                return 0;
            }
            catch (System.Exception)
            {
                // Some thing went wrong, return failure.
                return -1;
            }
        }

        // Handles Little endian for Interactive Feed
        public Int16 UpdateLLF(int f_nSegId, int f_nInstId, int f_nMsgTimeStamp, System.IO.BinaryReader f_objBinaryReader, 
            int f_nBaseValue, int[] f_nHeaderDataType)
        {
            // Little-endian variant using data type indices 5 to 11 for the header, 12 to 15 for
            // best buy/sell and 16 to 25 for the trade figures. That is two indices more than the
            // equity message's 5 to 23: the header has three extra fields (expiry, strike, option
            // type) and the body lacks the online index.
            try
            {
                m_nSegId = f_nSegId;
                m_nInstId = f_nInstId;
                // Read FT Code                
                m_nFTCode = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[5], f_nBaseValue);
                // Read Instrument Name
                m_btInstrument = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[6], 6);
                // Read Scrip Name
                m_btSymbol = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[7], 10);
                // Read Expiry Date
                m_nExpiryDate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[8], f_nBaseValue);
                // Read Strike Price
                m_nStrikePrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[9], f_nBaseValue);
                // Read Option Type
                m_btOptionType = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[10], 2);
                // Read Market Type
                m_btMarketType = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[11], 1);
                
                m_strKeyOfData = createKey(m_nFTCode, m_nExpiryDate, Utilities.RemoveNull(Utilities.GetString(m_btInstrument)), m_nStrikePrice, Utilities.RemoveNull(Utilities.GetString(m_btOptionType)),
                    Utilities.RemoveNull(Utilities.GetString(m_btMarketType)));
                if (-1 == m_objInfoFeedNSEFAOBestBuySell.UpdateLLF(f_objBinaryReader, f_nHeaderDataType[12], f_nHeaderDataType[13],
                    f_nHeaderDataType[14], f_nHeaderDataType[15], f_nBaseValue))
                {
                    return -1;
                }
                // Read Last Traded Price
                m_nLastTradedPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[16], f_nBaseValue);
                // Read Total Traded Quantity
                m_nTotalTradedQty = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[17], f_nBaseValue);
                // Read Scrip Status
                m_btScripStatus = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[18], 1);
                // Read Opening Price
                m_nOpeningPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[19], f_nBaseValue);
                // Read Day High Price
                m_nHighPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[20], f_nBaseValue);
                // Read Day Low Price
                m_nLowPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[21], f_nBaseValue);
                // Read Closing Price
                m_nClosingPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[22], f_nBaseValue);
                // Read Previous Close Price
                m_nPreviousClosePrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[23], f_nBaseValue);
                // Read Average Trade Price
                m_nATP = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[24], f_nBaseValue);
                // Read Total Turnover
                m_nTotalTurnOver = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[25], f_nBaseValue);

                SetValues(f_nMsgTimeStamp);
                return 0;
            }
            catch (System.Exception)
            {
                // Some thing went wrong, return failure.
                return -1;
            }
        }
        
        /// <summary>
        /// Same steps as the equity SetValues: fill the row, repaint it, refresh the detail and
        /// best-five screens for a matching token, then check alerts.
        /// </summary>
        private void SetValues(int f_nMsgTimeStamp)
        {
            MarketWatchData objMarketWatchData =
                (MarketWatchData)AppConstants.m_objCurrentPgMWDatalist.GetData(m_nSegId + "*" + m_nInstId + "*" + m_strKeyOfData);
            
            // 	[ MarketWatch Based ]
            if (objMarketWatchData != null)
            {
                objMarketWatchData.m_bShowNegativeValue = false; // Setting the flag to False by default.
                objMarketWatchData.BuyPrice = Utilities.GetPrice(m_objInfoFeedNSEFAOBestBuySell.m_nBestBuyOrderPrice,
                    objMarketWatchData.PriceMultiplier, false); ;
                objMarketWatchData.SellPrice = Utilities.GetPrice(m_objInfoFeedNSEFAOBestBuySell.m_nBestSellOrderPrice,
                    objMarketWatchData.PriceMultiplier, false); ;
                objMarketWatchData.BuyQty = Utilities.GetQtyValue(m_objInfoFeedNSEFAOBestBuySell.m_nBestBuyOrderQty);
                objMarketWatchData.SellQty = Utilities.GetQtyValue(m_objInfoFeedNSEFAOBestBuySell.m_nBestSellOrderQty);

                // As in the equity touchline, LTP comes from m_nClosingPrice and the Close column
                // from m_nPreviousClosePrice.
                objMarketWatchData.LTP = Utilities.GetPrice(m_nClosingPrice, objMarketWatchData.PriceMultiplier, false);
                objMarketWatchData.LUT = Utilities.ConvertToTime(f_nMsgTimeStamp);
                objMarketWatchData.Volume = Utilities.GetQtyValue(m_nTotalTradedQty);
                objMarketWatchData.Open = Utilities.GetPrice(m_nOpeningPrice, objMarketWatchData.PriceMultiplier, false);
                objMarketWatchData.High = Utilities.GetPrice(m_nHighPrice, objMarketWatchData.PriceMultiplier, false);
                objMarketWatchData.Low = Utilities.GetPrice(m_nLowPrice, objMarketWatchData.PriceMultiplier, false);
                objMarketWatchData.Close = Utilities.GetPrice(m_nPreviousClosePrice, objMarketWatchData.PriceMultiplier, false);

                // The row index must be valid for paMarketWatchRows. An exception here reaches the
                // caller's catch and turns into -1 after the row object has been changed.
                int nRowIndex = objMarketWatchData.RowIndex;

                AppConstants.fMarketWatch.paMarketWatchRows[nRowIndex].DisplayMarketWatchData(objMarketWatchData);
                // If mw detail/best five screen is open, then check for the token
              
                if (AppConstants.fMWDetails != null || AppConstants.fBestFiveDetails != null)
                {
                    string strToken = AppConstants.fMarketWatch.m_strSelectedScripToken;
                    // Prefix match on the full key with its trailing colon, the same rule as the
                    // equity screens.
                    if (strToken.StartsWith(m_nSegId + "*" + m_nInstId + "*" + m_strKeyOfData))
                    {
                        objMarketWatchData.Volume = Utilities.GetQtyValue(m_nTotalTradedQty);
                        objMarketWatchData.Open = Utilities.GetPrice(m_nOpeningPrice, objMarketWatchData.PriceMultiplier, false);
                        objMarketWatchData.High = Utilities.GetPrice(m_nHighPrice, objMarketWatchData.PriceMultiplier, false);
                        objMarketWatchData.Low = Utilities.GetPrice(m_nLowPrice, objMarketWatchData.PriceMultiplier, false);
                        objMarketWatchData.Close = Utilities.GetPrice(m_nPreviousClosePrice, objMarketWatchData.PriceMultiplier, false);

                        if (AppConstants.fMWDetails != null)
                        {
                            AppConstants.fMWDetails.SetData(objMarketWatchData);
                        }
                        if (AppConstants.fBestFiveDetails != null)
                        {
                            // Net and percent change compare closing price with previous close,
                            // and turnover is scaled with the fixed 4 rather than PriceMultiplier.
                            AppConstants.fBestFiveDetails.SetData(objMarketWatchData,
                                Utilities.GetNetChangeValue(m_nClosingPrice, m_nPreviousClosePrice, objMarketWatchData.PriceMultiplier, false),
                                Utilities.GetPercentChangeValue(m_nClosingPrice, m_nPreviousClosePrice, false),
                                "", "", Utilities.GetPrice(m_nATP, objMarketWatchData.PriceMultiplier, false), Utilities.GetPrice(m_nTotalTurnOver, 4, false));
                        }
                    }
                }
            }
            // Check the alert list for the token
            if (ProcessMessage.m_profilelist.ifAlertExists(m_strKeyOfData))
            {
                // Alerts get the raw closing price and the caller's timestamp, whether or not a
                // market watch row was found.
                ProcessMessage.m_profilelist.checkAlerts(m_strKeyOfData, m_nClosingPrice, f_nMsgTimeStamp);
            }
        }

        /// <summary>
        /// Same key layout as the open interest message, so both message types for one contract
        /// reach the same row and alert entry.
        /// </summary>
        private string createKey(int f_nFTCode, int f_nExpiryDate, string f_strInstrumentName, int f_nStrikePrice, string f_strOptioType, string f_strMarketType)
        {
            StringBuilder strFOTDLoginID = new StringBuilder();
            return strFOTDLoginID.Append(f_nFTCode).Append(":").Append(f_nExpiryDate).Append(":").Append(f_strInstrumentName).Append(":").Append(f_nStrikePrice).Append(":").Append(f_strOptioType).Append(":").Append(f_strMarketType).Append(":").ToString();
        }
    }
}
