/*
 * Decodes a derivatives touchline or best-five depth record and pushes it to the market watch, the
 * detail windows and the alert checker. UpdateTouchline and UpdateBestFive read fixed-size
 * big-endian fields from a raw stream, one and five depth levels respectively. UpdateLLFTouchline
 * reads the one-level layout field by field through Utilities decoders selected by a data-type
 * array. Each records the segment and instrument ids, builds a colon-separated contract key and
 * calls SetValues, which finds the row under segment*instrument*key. The depth array length fixed
 * in the constructor decides which detail-window overload SetValues uses.
 */
using System;
using System.Net;
using System.IO;

namespace SOLRILIN.Constants
{
    public class tagInfofeedNCXFAOTouchline
    {
        private int m_nFTCode;
        private byte[] m_btInstrument = null;
        private byte[] m_btSymbol = null;
        private int m_nExpiryDate;
        private int m_nStrikePrice;
        private byte[] m_btOptionType = null;
        private byte[] m_btMarketType = null;
        /// <summary>
        /// Depth arrays sized by the constructor. Index 0 holds the best level and is the only one
        /// that feeds the market watch row.
        /// </summary>
        private int[] m_nBestBuyQty = null;
        private int[] m_nBestBuyPrice = null;
        private int[] m_nBestSellQty = null;
        private int[] m_nBestSellPrice = null;
        private int m_nLastTradedPrice;
        private int m_nTotalTradedQty;
        private byte[] m_btSecurityStatus = null;
        private int m_nOpeningPrice;
        private int m_nHighPrice;
        private int m_nLowPrice;
        private int m_nClosingPrice;
        private int m_nAverageTradedPrice;
        private int m_nTotalBuyQty;
        private int m_nTotalSellQty;
        private int m_nTotalTurnover;
        private int m_nPreviousClosePrice;
        /// <summary>
        /// Contract key from createKey; together with m_nSegId and m_nInstId it forms the row
        /// lookup key, and on its own it is the alert key.
        /// </summary>
        private string m_strKeyOfData;
        private int m_nDivisionFactor;
        /// <summary>
        /// Segment and instrument ids of the latest message. Each update method sets them first,
        /// and only SetValues reads them, to build the lookup key.
        /// </summary>
        private int m_nSegId;
        private int m_nInstId;

        /// <summary>
        /// iBestBuySellLength fixes the size of all four depth arrays. UpdateBestFive needs at
        /// least 5, and a length of exactly 1 makes SetValues use the single-level detail view.
        /// </summary>
        public tagInfofeedNCXFAOTouchline(int iBestBuySellLength)
        {
            m_nFTCode = 0;
            // Buffer sizes match the byte counts the stream readers copy into them: 7, 11, 3 and
            // 1.
            m_btInstrument = new byte[7];
            m_btSymbol = new byte[11];
            m_nExpiryDate = 0;
            m_nStrikePrice = 0;
            m_btOptionType = new byte[3];
            m_btMarketType = new byte[1];
            m_nBestBuyPrice = new int[iBestBuySellLength];
            m_nBestBuyQty = new int[iBestBuySellLength];
            m_nBestSellPrice = new int[iBestBuySellLength];
            m_nBestSellQty = new int[iBestBuySellLength];
            m_nLastTradedPrice = 0;
            m_nTotalTradedQty = 0;
            m_btSecurityStatus = new byte[1];
            m_nOpeningPrice = 0;
            m_nHighPrice = 0;
            m_nLowPrice = 0;
            m_nClosingPrice = 0;
            m_nAverageTradedPrice = 0;
            m_nTotalBuyQty = 0;
            m_nTotalSellQty = 0;
            m_nTotalTurnover = 0;
            m_nPreviousClosePrice = 0;
            m_strKeyOfData = "";
            m_nDivisionFactor = 4;
            m_nSegId = 0;
            m_nInstId = 0;
        }

        /// <summary>copies the data received from the exchange for the best 1 multiple contract structure
        /// to this structure and updates the same in the MarketWatchData attributes
        /// </summary>
        /// <param name="f_objStream">data received from the exchange for the above message</param>
        /// <returns>0 on success, -1 on failure</returns>
        public short UpdateTouchline(int f_nSegId, int f_nInstId, int f_nMsgTimeStamp, Stream f_objStream)
        {
            try
            {
                // The ids are stored before parsing so that SetValues builds its lookup key from
                // this message.
                m_nSegId = f_nSegId;
                m_nInstId = f_nInstId;

                // Raw Read calls and ReadInt32 calls share the stream position, so reads must
                // follow the wire order exactly. Integers are converted from big-endian to host
                // order.
                BinaryReader objBinaryReader = new BinaryReader(f_objStream);

                m_nFTCode = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());

                // Instrument (7 bytes) and symbol (11 bytes) are copied in place into the
                // preallocated buffers.
                f_objStream.Read(m_btInstrument, 0, 7);
                f_objStream.Read(m_btSymbol, 0, 11);

                m_nExpiryDate = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nStrikePrice = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());

                f_objStream.Read(m_btOptionType, 0, 3);
                f_objStream.Read(m_btMarketType, 0, 1);

                // The key is built as soon as the contract fields are read, before the price
                // fields. RemoveNull is applied to each byte field first, and the symbol is not
                // part of the key.
                this.m_strKeyOfData = this.createKey(m_nFTCode, m_nExpiryDate,
                    Utilities.RemoveNull(m_btInstrument),
                    m_nStrikePrice,
                    Utilities.RemoveNull(m_btOptionType),
                    Utilities.RemoveNull(m_btMarketType));

                // Reads one price and quantity pair into index 0 of the buy arrays, then the same
                // for sell; deeper entries keep whatever they held.
                for (int i = 0; i < 1; i++)
                {
                    m_nBestBuyPrice[i] = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                    m_nBestBuyQty[i] = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                }

                for (int i = 0; i < 1; i++)
                {
                    m_nBestSellPrice[i] = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                    m_nBestSellQty[i] = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                }

                m_nLastTradedPrice = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nTotalTradedQty = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());

                // A single status byte sits between total traded quantity and the opening price
                // and must be consumed to keep the following integers aligned.
                f_objStream.Read(m_btSecurityStatus, 0, 1);

                m_nOpeningPrice = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nHighPrice = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nLowPrice = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nClosingPrice = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nAverageTradedPrice = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());

                // This layout has no total buy or sell quantity, so those fields keep earlier
                // values; turnover follows the average price directly.
                m_nTotalTurnover = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nPreviousClosePrice = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                SetValues(f_nMsgTimeStamp);

                return 0;
            }
            catch (System.Exception)
            {
                // Exceptions from a short stream or from the display calls all return -1; fields
                // read before the failure keep their new values.
                return -1;
            }
        }

        /// <summary>copies the data received from the exchange for the best 1 multiple contract structure
        /// to this structure and updates the same in the MarketWatchData attributes using low latency framework
        /// </summary>
        /// <param name="f_objBinaryReader">data received from the exchange for the above message</param>
        /// <returns>0 on success, -1 on failure</returns>
        public short UpdateLLFTouchline(int f_nSegId, int f_nInstId, int f_nMsgTimeStamp, BinaryReader f_objBinaryReader, int f_nBaseValue, int[] f_nHeaderDataType)
        {
            try
            {
                m_nSegId = f_nSegId;
                m_nInstId = f_nInstId;

                // Each field has its own f_nHeaderDataType entry, starting at index 5 and
                // following the read order through index 25.
                m_nFTCode = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[5], f_nBaseValue);

                // The string decoder is given lengths 6, 10, 2 and 1 here, and the arrays it
                // returns replace the buffers made in the constructor.
                m_btInstrument = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[6], 6);
                m_btSymbol = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[7], 10);

                m_nExpiryDate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[8], f_nBaseValue);
                m_nStrikePrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[9], f_nBaseValue);

                m_btOptionType = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[10], 2);
                m_btMarketType = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[11], 1);

                for (int i = 0; i < 1; i++)
                {
                    m_nBestBuyPrice[i] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[12], f_nBaseValue);
                    m_nBestBuyQty[i] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[13], f_nBaseValue);
                }

                for (int i = 0; i < 1; i++)
                {
                    m_nBestSellPrice[i] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[14], f_nBaseValue);
                    m_nBestSellQty[i] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[15], f_nBaseValue);
                }

                m_nLastTradedPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[16], f_nBaseValue);
                m_nTotalTradedQty = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[17], f_nBaseValue);

                m_btSecurityStatus = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[18], 1);

                m_nOpeningPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[19], f_nBaseValue);
                m_nHighPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[20], f_nBaseValue);
                m_nLowPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[21], f_nBaseValue);
                m_nClosingPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[22], f_nBaseValue);
                m_nAverageTradedPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[23], f_nBaseValue);
                m_nTotalTurnover = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[24], f_nBaseValue);

                m_nPreviousClosePrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[25], f_nBaseValue);

                // On this path the key is built only after all fields are read; its format is the
                // same as on the stream path.
                this.m_strKeyOfData = this.createKey(m_nFTCode, m_nExpiryDate,
                    Utilities.RemoveNull(m_btInstrument),
                    m_nStrikePrice,
                    Utilities.RemoveNull(m_btOptionType),
                    Utilities.RemoveNull(m_btMarketType));

                SetValues(f_nMsgTimeStamp);

                return 0;
            }
            catch (System.Exception)
            {
                return -1;
            }
        }

        /// <summary>copies the data received from the exchange for the best 5 message structure
        /// to this structure and updates the same in the MarketWatchData attributes
        /// </summary>
        /// <param name="f_objStream">data received from the exchange for the above message</param>
        /// <returns>0 on success, -1 on failure</returns>
        public short UpdateBestFive(int f_nSegId, int f_nInstId, int f_nMsgTimeStamp, Stream f_objStream)
        {
            try
            {
                // As in the touchline path, the ids are set before any read so that SetValues uses
                // them.
                m_nSegId = f_nSegId;
                m_nInstId = f_nInstId;

                BinaryReader objBinaryReader = new BinaryReader(f_objStream);

                m_nFTCode = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());

                f_objStream.Read(m_btInstrument, 0, 7);
                f_objStream.Read(m_btSymbol, 0, 11);

                m_nExpiryDate = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nStrikePrice = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());

                f_objStream.Read(m_btOptionType, 0, 3);
                f_objStream.Read(m_btMarketType, 0, 1);

                // The key again comes straight after the contract fields, before the depth levels.
                this.m_strKeyOfData = this.createKey(m_nFTCode, m_nExpiryDate,
                                    Utilities.RemoveNull(m_btInstrument),
                                    m_nStrikePrice,
                                    Utilities.RemoveNull(m_btOptionType),
                                    Utilities.RemoveNull(m_btMarketType));

                // Five buy levels then five sell levels, each read as price then quantity. The
                // depth arrays must hold at least 5 entries; otherwise the
                // IndexOutOfRangeException is caught and -1 returned.
                for (int i = 0; i < 5; i++)
                {
                    m_nBestBuyPrice[i] = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                    m_nBestBuyQty[i] = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                }

                for (int i = 0; i < 5; i++)
                {
                    m_nBestSellPrice[i] = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                    m_nBestSellQty[i] = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                }

                m_nLastTradedPrice = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nTotalTradedQty = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());

                f_objStream.Read(m_btSecurityStatus, 0, 1);

                m_nOpeningPrice = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nHighPrice = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nLowPrice = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nClosingPrice = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nAverageTradedPrice = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());

                // Unlike the touchline layout, this one carries total buy and total sell quantity
                // between the average price and the turnover.
                m_nTotalBuyQty = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nTotalSellQty = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());

                m_nTotalTurnover = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nPreviousClosePrice = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());

                // SetValues reads the fields just parsed, so it has to come last.
                SetValues(f_nMsgTimeStamp);

                return 0;
            }
            catch (System.Exception)
            {
                return -1;
            }
        }

        /// <summary>copies the received values to the respective views - both Market Watch and Best Five window
        /// or either of them
        /// </summary>
        private void SetValues(int f_nMsgTimeStamp)
        {
            DataList objCurrentList = AppConstants.m_objCurrentPgMWDatalist;

            // Example: segment 2, instrument 3 and key 5:100:ABC:0:XX:N: give the lookup
            // 2*3*5:100:ABC:0:XX:N:. A null result skips the display but not the alert check.
            MarketWatchData objMWdata = (MarketWatchData)objCurrentList.GetData(m_nSegId + "*" + m_nInstId + "*" + m_strKeyOfData);

            if (null != objMWdata)
            {
                // The row's show-negative flag is set true, and true is passed as the third
                // GetPrice argument for every price except turnover.
                objMWdata.m_bShowNegativeValue = true;

                // Only the best level, index 0, goes to the market watch row; prices are scaled by
                // the row's PriceMultiplier.
                objMWdata.BuyPrice = Utilities.GetPrice(m_nBestBuyPrice[0], objMWdata.PriceMultiplier, true);
                objMWdata.SellPrice = Utilities.GetPrice(m_nBestSellPrice[0], objMWdata.PriceMultiplier, true);

                objMWdata.BuyQty = Utilities.GetQtyValue(m_nBestBuyQty[0]);
                objMWdata.SellQty = Utilities.GetQtyValue(m_nBestSellQty[0]);

                // The closing price field fills LTP, while the previous close fills Close below.
                objMWdata.LTP = Utilities.GetPrice(m_nClosingPrice, objMWdata.PriceMultiplier, true);

                objMWdata.LUT = Utilities.ConvertToTime(f_nMsgTimeStamp);

                objMWdata.Volume = Utilities.GetQtyValue(m_nTotalTradedQty);

                objMWdata.Open = Utilities.GetPrice(m_nOpeningPrice, objMWdata.PriceMultiplier, true);
                objMWdata.High = Utilities.GetPrice(m_nHighPrice, objMWdata.PriceMultiplier, true);
                objMWdata.Low = Utilities.GetPrice(m_nLowPrice, objMWdata.PriceMultiplier, true);
                objMWdata.Close = Utilities.GetPrice(m_nPreviousClosePrice, objMWdata.PriceMultiplier, true);

                int l_iRowOfMarketWatch = objMWdata.RowIndex;

                // RowIndex must address an existing row in paMarketWatchRows.
                AppConstants.fMarketWatch.paMarketWatchRows[l_iRowOfMarketWatch].DisplayMarketWatchData(objMWdata);

                if (null != AppConstants.fMWDetails || null != AppConstants.fBestFiveDetails)
                {
                    string l_strToken = AppConstants.fMarketWatch.m_strSelectedScripToken;
                    // A prefix match against the selected token decides whether this message also
                    // refreshes the detail windows.
                    if (l_strToken.StartsWith(m_nSegId + "*" + m_nInstId + "*" + m_strKeyOfData))
                    {
                        if (null != AppConstants.fMWDetails)
                        {
                            AppConstants.fMWDetails.SetData(objMWdata);
                        }
                        if (null != AppConstants.fBestFiveDetails)
                        {
                            // A depth array length of 1 selects the overload with empty strings in
                            // place of the total buy and sell quantities. Any other length passes
                            // all four depth arrays and both totals.
                            if (m_nBestBuyQty.Length == 1)
                            {
                                AppConstants.fBestFiveDetails.SetData(objMWdata,
                                     Utilities.GetNetChangeValue(m_nClosingPrice, m_nPreviousClosePrice, objMWdata.PriceMultiplier, true),
                                    Utilities.GetPercentChangeValue(m_nClosingPrice, m_nPreviousClosePrice, true),
                                    "", "",
                                    Utilities.GetPrice(m_nAverageTradedPrice, objMWdata.PriceMultiplier, true),
                                    Utilities.GetPrice(m_nTotalTurnover, 4, false));
                            }
                            else
                            {
                                // In both branches turnover is formatted with a fixed multiplier
                                // of 4 rather than the row's PriceMultiplier.
                                AppConstants.fBestFiveDetails.SetData(objMWdata, m_nBestBuyQty, m_nBestSellQty,
                                    m_nBestBuyPrice, m_nBestSellPrice,
                                    objMWdata.PriceMultiplier,
                                    Utilities.GetNetChangeValue(m_nClosingPrice, m_nPreviousClosePrice, objMWdata.PriceMultiplier, true),
                                    Utilities.GetPercentChangeValue(m_nClosingPrice, m_nPreviousClosePrice, true),
                                    Utilities.GetQtyValue(m_nTotalBuyQty), Utilities.GetQtyValue(m_nTotalSellQty),
                                    Utilities.GetPrice(m_nAverageTradedPrice, objMWdata.PriceMultiplier, true),
                                    Utilities.GetPrice(m_nTotalTurnover, 4, false), true);
                            }
                        }
                    }
                }
            }

            // Alerts use the closing price and the message time and are checked even when the
            // contract is not on the current page.
            if (ProcessMessage.m_profilelist.ifAlertExists(m_strKeyOfData) == true)
            {
                ProcessMessage.m_profilelist.checkAlerts(m_strKeyOfData, m_nClosingPrice, f_nMsgTimeStamp);
            }

        }

        /// <summary>creates the unique data hash key from the parameters provided
        /// </summary>
        /// <returns>unique data hash key</returns>
        private string createKey(int f_nFTCode, int f_nExpiryDate, string f_strInstrumentName, int f_nStrikePrice, string f_strOptioType, string f_strMarketType)
        {
            // Joins the six values with colons and ends with a trailing colon, so 5, 100, ABC, 0,
            // XX and N give 5:100:ABC:0:XX:N:.
            System.Text.StringBuilder l_strbDataKey = new System.Text.StringBuilder();
            return (l_strbDataKey.Append(f_nFTCode).Append(":").Append(f_nExpiryDate).Append(":").Append(f_strInstrumentName).Append(":").Append(f_nStrikePrice).Append(":").Append(f_strOptioType).Append(":").Append(f_strMarketType).Append(":").ToString());
        }
    }
}
