/*
 * Decodes one instrument's market-feed record into this object's fields and pushes the result to
 * the market watch display, the best-five window, the parity watch and the alert list. Four entry
 * points fill the same fields. UpdateTouchline and UpdateBestFive read a fixed big-endian layout
 * from a stream. UpdateTouchlineLLF and UpdateBestFiveLLF read each field through
 * Utilities.processDataType, using a per-field type code taken from a header array. Each entry
 * point rebuilds the lookup key with createkey partway through parsing and ends with SetValues,
 * which reads the fields just stored; all four return 0 on success and -1 when any step, SetValues
 * included, throws.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Text;

namespace SOLRILIN.Constants
{
    /// <summary>
    /// One instance is reused across messages: each Update call overwrites only the fields it
    /// reads, so fields outside a given layout, such as the bid and ask totals after a touchline,
    /// keep values from earlier messages.
    /// </summary>
    public class tagInfoFeedMCXTouchline
    {
        public int m_nFTCode;
        int m_nInstrumentIdentifier;
        int m_nIdentifierOfTheUnderlying;
        byte[] m_btMCXSymbol;
        int m_nMCXContractExpiry;
        int m_nMCXStrikePrice;
        byte[] m_btMCXOptionType;
        int m_nMCXLastTradedRate;
        int m_nMCXLastTradedVolume;
        byte[] m_btMCXLastTradedTime;
        int m_nMCXAverageTradedRate;
        int m_nMCXTotalVolumeTraded;
        int m_nMCXOpenInterest;
        int m_nMCXOpenRate;
        int m_nMCXHighRate;
        int m_nMCXLowRate;
        int m_nMCXCloseRate;
        long m_nMCXValue;
        byte[] m_btMCXRateUnit;
        int m_nMCXQuatationSize;
        int m_nMCXPreviousCloseRate;
        long m_nTotalBidQty;
        long m_nTotalAskQty;
        int m_nNoOfTrades;
        /// <summary>
        /// Depth arrays sized by the constructor argument. The touchline parsers fill index 0 only
        /// and the best-five parsers fill indices 0 to 4. SetValues reads index 0 and treats a
        /// length of 1 as touchline data.
        /// </summary>
        int [] m_nBuyQty;
        int [] m_nBuyPrice;
        int [] m_nSellQty;
        int [] m_nSellPrice;
        /// <summary>
        /// Built by createkey; SetValues prefixes it with the segment and instrument ids joined by
        /// '*' to find the market watch entry.
        /// </summary>
        string m_strKeyOfData;
        int m_nSegId;
        int m_nInstId;

        /// <summary>
        /// f_nBestBuySellStructure sets the depth array length. It must be at least 5 for the
        /// best-five parsers and at least 1 for the touchline parsers, or the first out-of-range
        /// index throws and the parser returns -1. The byte buffers get the sizes the fixed-layout
        /// parsers read into them: 21, 3, 26 and 21 bytes.
        /// </summary>
        public tagInfoFeedMCXTouchline(int f_nBestBuySellStructure)
        {
            m_nFTCode = 0;
            m_nInstrumentIdentifier = 0;
            m_nIdentifierOfTheUnderlying = 0;
            m_btMCXSymbol = new byte[21];
            m_nMCXContractExpiry = 0;
            m_nMCXStrikePrice = 0;
            m_btMCXOptionType = new byte[3];
            m_nMCXLastTradedRate = 0;
            m_nMCXTotalVolumeTraded = 0;
            m_btMCXLastTradedTime = new byte[26];
            m_nMCXAverageTradedRate = 0;
            m_nMCXTotalVolumeTraded = 0;
            m_nMCXOpenInterest = 0;
            m_nMCXOpenRate = 0;
            m_nMCXHighRate = 0;
            m_nMCXLowRate = 0;
            m_nMCXCloseRate = 0;
            m_nMCXValue = 0; ;
            m_btMCXRateUnit = new byte[21];
            m_nMCXQuatationSize = 0;
            m_nMCXPreviousCloseRate = 0;
            m_nTotalBidQty = 0;
            m_nTotalAskQty = 0;
            m_nNoOfTrades = 0;

            m_nBuyQty = new int[f_nBestBuySellStructure];
            m_nBuyPrice = new int[f_nBestBuySellStructure];
            m_nSellQty = new int[f_nBestBuySellStructure];
            m_nSellPrice = new int[f_nBestBuySellStructure];

            m_strKeyOfData = "";
            m_nSegId = 0;
            m_nInstId = 0;
        }

        /// <summary>
        /// Reads the fixed touchline layout in order: three 4-byte integers, 21 symbol bytes,
        /// expiry and strike, 3 option-type bytes, last traded rate and volume, 26 time bytes,
        /// seven 4-byte rates and counts, an 8-byte value, 21 rate-unit bytes, quotation size and
        /// previous close, then one buy and one sell quantity/price pair, 159 bytes in all.
        /// Integers are swapped from network to host byte order; bid and ask totals and trade count
        /// are not in this layout.
        /// </summary>
        public short UpdateTouchline(int f_nSegId, int f_nInstId, int f_nMsgTimeStamp, System.IO.Stream f_objStream)
        {
            try
            {
                m_nSegId = f_nSegId;
                m_nInstId = f_nInstId;
                // Wraps the caller's stream and is not disposed, since disposing a BinaryReader
                // also closes its stream. The reader and the direct f_objStream.Read calls advance
                // the same stream position, so the statement order below is the wire order.
                BinaryReader objBinaryReader = new BinaryReader(f_objStream);

                m_nFTCode = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nInstrumentIdentifier = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nIdentifierOfTheUnderlying = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                f_objStream.Read(m_btMCXSymbol, 0, 21);
                m_nMCXContractExpiry = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nMCXStrikePrice = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                f_objStream.Read(m_btMCXOptionType, 0, 3);
                // The key depends only on fields already read, so it is built here before the rest
                // of the record; SetValues needs it for every lookup.
                m_strKeyOfData = createkey(m_nFTCode, m_nIdentifierOfTheUnderlying, m_nMCXContractExpiry, m_nMCXStrikePrice, Utilities.RemoveNull(Utilities.GetString(m_btMCXOptionType)), m_nSegId);

                m_nMCXLastTradedRate = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nMCXLastTradedVolume = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                f_objStream.Read(m_btMCXLastTradedTime, 0, 26);
                m_nMCXAverageTradedRate = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nMCXTotalVolumeTraded = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nMCXOpenInterest = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nMCXOpenRate = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nMCXHighRate = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nMCXLowRate = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nMCXCloseRate = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nMCXValue = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt64());
                f_objStream.Read(m_btMCXRateUnit, 0, 21);
                m_nMCXQuatationSize = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nMCXPreviousCloseRate = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                // One pass only: touchline messages carry just the best buy and best sell level,
                // stored at index 0.
                for (int nCounter = 0; nCounter < 1; nCounter++)
                {
                    m_nBuyQty[nCounter] = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                    m_nBuyPrice[nCounter] = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                }
                for (int nCounter = 0; nCounter < 1; nCounter++)
                {
                    m_nSellQty[nCounter] = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                    m_nSellPrice[nCounter] = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                }
                // SetValues runs inside the try, so a failure while updating the screens also
                // yields -1, with the fields above already overwritten.
                SetValues(f_nMsgTimeStamp);
                return 0;
            }
            catch (Exception ex)
            {
                // Any exception, including end of stream or an index past the depth arrays, ends
                // here and is reported only as -1.
                return -1;
            }
        }

        /// <summary>
        /// Reads the same fields as UpdateBestFive through Utilities.processDataType, taking each
        /// field's type code from f_nHeaderDataType. Slots 5 to 28 hold the scalar fields, 29 to 38
        /// the five buy pairs and 39 to 48 the five sell pairs. The header array therefore needs at
        /// least 49 entries and the depth arrays at least 5.
        /// </summary>
        public short UpdateBestFiveLLF(int f_nSegId, int f_nInstId, int f_nMsgTimeStamp, BinaryReader f_objBinaryReader, int f_nBaseValue, int [] f_nHeaderDataType)
        {
            try
            {
                m_nSegId = f_nSegId;
                m_nInstId = f_nInstId;
                
                m_nFTCode = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[5], f_nBaseValue);
                m_nInstrumentIdentifier = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[6], 12);
                m_nIdentifierOfTheUnderlying = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[7], 2);
                // Text fields replace the constructor's buffers with the array
                // processDataTypeString returns; 20, 2, 25 and 20 are the lengths passed on this
                // path.
                m_btMCXSymbol = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[8], 20);
                m_nMCXContractExpiry = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[9], f_nBaseValue);
                m_nMCXStrikePrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[10], f_nBaseValue);
                m_btMCXOptionType = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[11], 2);
                m_strKeyOfData = createkey(m_nFTCode, m_nIdentifierOfTheUnderlying, m_nMCXContractExpiry, m_nMCXStrikePrice, Utilities.RemoveNull(Utilities.GetString(m_btMCXOptionType)), m_nSegId);

                m_nMCXLastTradedRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[12], f_nBaseValue);
                m_nMCXLastTradedVolume = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[13], f_nBaseValue);
                m_btMCXLastTradedTime = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[14], 25);
                m_nMCXAverageTradedRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[15], f_nBaseValue);
                m_nMCXTotalVolumeTraded = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[16], f_nBaseValue);
                m_nMCXOpenInterest = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[17], f_nBaseValue);
                m_nMCXOpenRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[18], f_nBaseValue);
                m_nMCXHighRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[19], f_nBaseValue);
                m_nMCXLowRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[20], f_nBaseValue);
                m_nMCXCloseRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[21], f_nBaseValue);
                // Slot 22 sits where the fixed layout has the 8-byte value; the result is not
                // stored, so m_nMCXValue keeps its earlier value on this path.
                Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[22], f_nBaseValue);
                m_btMCXRateUnit = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[23], 20);
                m_nMCXQuatationSize = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[24], f_nBaseValue);
                m_nMCXPreviousCloseRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[25], f_nBaseValue);
                m_nTotalBidQty = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[26], f_nBaseValue);
                m_nTotalAskQty = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[27], f_nBaseValue);
                m_nNoOfTrades = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[28], f_nBaseValue);
                // Level i takes its quantity type code from slot 29 + 2i and its price code from
                // 30 + 2i, so i = 4 uses slots 37 and 38. The sell loop uses 39 + 2i and 40 + 2i,
                // ending at 47 and 48.
                for (int nCounter = 0; nCounter < 5; nCounter++)
                {
                    m_nBuyQty[nCounter] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[29 + nCounter * 2], f_nBaseValue);
                    m_nBuyPrice[nCounter] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[30 + nCounter * 2], f_nBaseValue);
                }
                for (int nCounter = 0; nCounter < 5; nCounter++)
                {
                    m_nSellQty[nCounter] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[39 + nCounter * 2], f_nBaseValue);
                    m_nSellPrice[nCounter] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[40 + nCounter * 2], f_nBaseValue);
                }
                SetValues(f_nMsgTimeStamp);
                return 0;
            }
            catch (Exception ex)
            {
                return -1;
            }

        }

        /// <summary>
        /// Follows UpdateBestFiveLLF's field sequence up to the previous close rate (slots 5 to
        /// 25). It then reads a single buy pair from slots 26 and 27 and a single sell pair from 28
        /// and 29, so the header array needs at least 30 entries. Bid and ask totals and trade
        /// count are not read here.
        /// </summary>
        public short UpdateTouchlineLLF(int f_nSegId, int f_nInstId, int f_nMsgTimeStamp, BinaryReader f_objBinaryReader, int f_nBaseValue, int[] f_nHeaderDataType)
        {
            try
            {
                m_nSegId = f_nSegId;
                m_nInstId = f_nInstId;
                
                m_nFTCode = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[5], f_nBaseValue);
                m_nInstrumentIdentifier = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[6], f_nBaseValue);
                m_nIdentifierOfTheUnderlying = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[7], f_nBaseValue);
                m_btMCXSymbol = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[8], 20);
                m_nMCXContractExpiry = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[9], f_nBaseValue);
                m_nMCXStrikePrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[10], f_nBaseValue);
                m_btMCXOptionType = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[11], 2);
                m_strKeyOfData = createkey(m_nFTCode, m_nIdentifierOfTheUnderlying, m_nMCXContractExpiry, m_nMCXStrikePrice, Utilities.RemoveNull(Utilities.GetString(m_btMCXOptionType)), m_nSegId);

                m_nMCXLastTradedRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[12], f_nBaseValue);
                m_nMCXLastTradedVolume = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[13], f_nBaseValue);
                m_btMCXLastTradedTime = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[14], 25);
                m_nMCXAverageTradedRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[15], f_nBaseValue);
                m_nMCXTotalVolumeTraded = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[16], f_nBaseValue);
                m_nMCXOpenInterest = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[17], f_nBaseValue);
                m_nMCXOpenRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[18], f_nBaseValue);
                m_nMCXHighRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[19], f_nBaseValue);
                m_nMCXLowRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[20], f_nBaseValue);
                m_nMCXCloseRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[21], f_nBaseValue);
                // As in UpdateBestFiveLLF, slot 22 is processed but its result is not stored.
                Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[22], f_nBaseValue);
                m_btMCXRateUnit = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[23], 20);
                m_nMCXQuatationSize = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[24], f_nBaseValue);
                m_nMCXPreviousCloseRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[25], f_nBaseValue);
                for (int nCounter = 0; nCounter < 1; nCounter++)
                {
                    m_nBuyQty[nCounter] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[26], f_nBaseValue);
                    m_nBuyPrice[nCounter] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[27], f_nBaseValue);
                }
                for (int nCounter = 0; nCounter < 1; nCounter++)
                {
                    m_nSellQty[nCounter] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[28], f_nBaseValue);
                    m_nSellPrice[nCounter] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[29], f_nBaseValue);
                }
                SetValues(f_nMsgTimeStamp);
                return 0;
            }
            catch (Exception ex)
            {
                return -1;
            }

        }

        /// <summary>
        /// Reads the fixed layout of UpdateTouchline up to the previous close rate (143 bytes). It
        /// then reads 8-byte bid and ask totals and a 4-byte trade count, followed by five buy and
        /// five sell quantity/price pairs of 4-byte integers: 143 + 20 + 80 gives 243 bytes.
        /// </summary>
        public short UpdateBestFive(int f_nSegId, int f_nInstId, int f_nMsgTimeStamp, System.IO.Stream f_objStream)
        {
            try
            {
                m_nSegId = f_nSegId;
                m_nInstId = f_nInstId;
                BinaryReader objBinaryReader = new BinaryReader(f_objStream);

                m_nFTCode = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nInstrumentIdentifier = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nIdentifierOfTheUnderlying = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                f_objStream.Read(m_btMCXSymbol, 0, 21);
                m_nMCXContractExpiry = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nMCXStrikePrice = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                f_objStream.Read(m_btMCXOptionType, 0, 3);
                m_strKeyOfData = createkey(m_nFTCode, m_nIdentifierOfTheUnderlying, m_nMCXContractExpiry, m_nMCXStrikePrice, Utilities.RemoveNull(Utilities.GetString(m_btMCXOptionType)), m_nSegId);

                m_nMCXLastTradedRate = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nMCXLastTradedVolume = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                f_objStream.Read(m_btMCXLastTradedTime, 0, 26);
                m_nMCXAverageTradedRate = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nMCXTotalVolumeTraded = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nMCXOpenInterest = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nMCXOpenRate = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nMCXHighRate = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nMCXLowRate = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nMCXCloseRate = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nMCXValue = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt64());
                f_objStream.Read(m_btMCXRateUnit, 0, 21);
                m_nMCXQuatationSize = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nMCXPreviousCloseRate = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nTotalBidQty = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt64());
                m_nTotalAskQty = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt64());
                m_nNoOfTrades = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());

                m_nTotalBidQty = m_nMCXLastTradedVolume;
                m_nTotalAskQty = m_nMCXQuatationSize;
                // Needs depth arrays of at least five entries; a shorter array throws here and the
                // method returns -1.
                for (int nCounter = 0; nCounter < 5; nCounter++)
                {
                    m_nBuyQty[nCounter] = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                    m_nBuyPrice[nCounter] = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                }
                for (int nCounter = 0; nCounter < 5; nCounter++)
                {
                    m_nSellQty[nCounter] = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                    m_nSellPrice[nCounter] = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                }
                SetValues(f_nMsgTimeStamp);
                return 0;
            }
            catch (Exception ex)
            {
                return -1;
            }

        }

        /// <summary>
        /// Pushes the stored fields out in three independent steps: the market watch row for this
        /// instrument, the parity watch when the key is a future contract, and alert checks when an
        /// alert exists for the key. The last two run even when no market watch entry matches.
        /// </summary>
        private void SetValues(int f_nMsgTimeStamp)
        {
            DataList oCurrentDataList = AppConstants.m_objCurrentPgMWDatalist;
                // The lookup key is segment, instrument and data key joined by '*'. For example,
                // segment 5, instrument 2 and key "1:250:" give "5*2*1:250:". A null result means
                // the current page's data list has no such entry, and the display step is skipped.
                MarketWatchData oData = (MarketWatchData)oCurrentDataList.GetData(m_nSegId + "*" + m_nInstId + "*" + m_strKeyOfData);
                if (oData != null)
                {
                    oData.m_bShowNegativeValue = true;
                    // Prices go through Utilities.GetPrice with the entry's PriceMultiplier, and
                    // the row shows only the first depth level. LTP takes m_nMCXCloseRate, Close
                    // takes m_nMCXPreviousCloseRate, and LUT comes from the message timestamp
                    // rather than from the last-traded-time bytes.
                    oData.BuyPrice = Utilities.GetPrice(m_nBuyPrice[0], oData.PriceMultiplier, true);
                    oData.SellPrice = Utilities.GetPrice(m_nSellPrice[0], oData.PriceMultiplier, true); ;
                    oData.BuyQty = Utilities.GetQtyValue(m_nBuyQty[0]);
                    oData.SellQty = Utilities.GetQtyValue(m_nSellQty[0]);
                    oData.LTP = Utilities.GetPrice(m_nMCXCloseRate, oData.PriceMultiplier, true);
                    oData.LUT = Utilities.ConvertToTime(f_nMsgTimeStamp);
                    oData.Volume = Utilities.GetQtyValue(m_nMCXTotalVolumeTraded);
                    oData.Open = Utilities.GetPrice(m_nMCXOpenRate, oData.PriceMultiplier, true);
                    oData.High = Utilities.GetPrice(m_nMCXHighRate, oData.PriceMultiplier, true);
                    oData.Low = Utilities.GetPrice(m_nMCXLowRate, oData.PriceMultiplier, true);
                    oData.Close = Utilities.GetPrice(m_nMCXPreviousCloseRate, oData.PriceMultiplier, true);
                    oData.OpenInterest = Utilities.GetQtyValue(m_nMCXOpenInterest);

                    int nIndex = oData.RowIndex;
                    // RowIndex picks the market watch grid row, which redraws from oData.
                    AppConstants.fMarketWatch.paMarketWatchRows[nIndex].DisplayMarketWatchData(oData);

                    // The detail windows refresh only when one of them is open and the selected
                    // scrip token begins with this record's lookup key.
                    if (AppConstants.fMWDetails != null || AppConstants.fBestFiveDetails != null)
                    {
                        string strSelectedScripKey = AppConstants.fMarketWatch.m_strSelectedScripToken;
                        if (strSelectedScripKey.StartsWith(m_nSegId + "*" + m_nInstId + "*" + m_strKeyOfData))
                        {
                            oData.Volume = Utilities.GetQtyValue(m_nMCXTotalVolumeTraded);
                            oData.Open = Utilities.GetPrice(m_nMCXOpenRate, oData.PriceMultiplier, true);
                            oData.High = Utilities.GetPrice(m_nMCXHighRate, oData.PriceMultiplier, true);
                            oData.Low = Utilities.GetPrice(m_nMCXLowRate, oData.PriceMultiplier, true);
                            oData.Close = Utilities.GetPrice(m_nMCXPreviousCloseRate, oData.PriceMultiplier, true);
                            oData.OpenInterest = Utilities.GetQtyValue(m_nMCXOpenInterest);
                            if (AppConstants.fBestFiveDetails != null)
                            {
                                // A depth length of 1 means touchline data. That call passes
                                // summary values only, with empty strings where the other call
                                // passes the bid and ask totals; longer arrays send all levels and
                                // the totals.
                                if (m_nBuyQty.Length == 1)
                                {
                                    AppConstants.fBestFiveDetails.SetData(oData, Utilities.GetNetChangeValue(m_nMCXCloseRate, m_nMCXPreviousCloseRate, oData.PriceMultiplier, true), Utilities.GetPercentChangeValue(m_nMCXCloseRate, m_nMCXPreviousCloseRate, true), "", "", Utilities.GetPrice(m_nMCXAverageTradedRate, oData.PriceMultiplier, true), "");
                                }
                                else
                                {
                                    AppConstants.fBestFiveDetails.SetData(oData, m_nBuyQty, m_nSellQty, m_nBuyPrice, m_nSellPrice, oData.PriceMultiplier, Utilities.GetNetChangeValue(m_nMCXCloseRate, m_nMCXPreviousCloseRate, oData.PriceMultiplier, true), Utilities.GetPercentChangeValue(m_nMCXCloseRate, m_nMCXPreviousCloseRate, true), Utilities.GetQtyValue(m_nTotalBidQty), Utilities.GetQtyValue(m_nTotalAskQty), Utilities.GetPrice(m_nMCXAverageTradedRate, oData.PriceMultiplier, true), "", true);
                                }
                                AppConstants.fBestFiveDetails.SetOpenInterest(Utilities.GetQtyValue(m_nMCXOpenInterest));
                            }
                        }
                    }
                }

                // Runs whether or not an entry was found above; the parity watch gets the raw
                // close rate, not scaled by a price multiplier.
                if (Utilities.SearchFutureContractKey(m_strKeyOfData))
                {
                    AppConstants.fParityWatch.SetFuturePrice(m_nMCXCloseRate, m_strKeyOfData);
                }

                // Alerts are checked against the raw close rate and the message timestamp.
                if (ProcessMessage.m_profilelist.ifAlertExists(m_strKeyOfData))
                {
                    ProcessMessage.m_profilelist.checkAlerts(m_strKeyOfData, m_nMCXCloseRate, f_nMsgTimeStamp);
                }
        }

        #region "key generation"

        /// <summary>
        /// Builds a colon-separated key. For MCX with a positive expiry, FTCode 1, underlying 250,
        /// expiry 1000, strike 0 and an empty option type give "1:250:1000:FUTCOM:0::". For MCX
        /// with expiry 0 or below, only "FTCode:underlying:" is returned. MCXSX uses the same
        /// six-part form with FUTCUR when strike is 0 and OPTCUR otherwise. Any other segment gets
        /// an empty key.
        /// </summary>
        string createkey(int f_nFTCode, int f_nIdentifierOfTheUnderlying, int f_nExpiryDate, int f_nStrikePrice, string f_strOptionType, int f_nSegmentId)
        {
            StringBuilder objData = new StringBuilder();
            if (f_nSegmentId == AppConstants.SEGMENT_MCX)
            {
                if (f_nExpiryDate > 0)
                {
                    return objData.Append(f_nFTCode).Append(":").Append(f_nIdentifierOfTheUnderlying).
                    Append(":").Append(f_nExpiryDate).Append(":").Append("FUTCOM")
                        .Append(":").Append(f_nStrikePrice).Append(":").
                        Append(f_strOptionType).Append(":").ToString();
                }
                else
                {
                    return objData.Append(f_nFTCode).Append(":").Append(f_nIdentifierOfTheUnderlying).
                        Append(":").ToString();
                }
            }
            else if (f_nSegmentId == AppConstants.SEGMENT_MCXSX)
            {
                if (f_nStrikePrice == 0)
                {
                    return objData.Append(f_nFTCode).Append(":").Append(f_nIdentifierOfTheUnderlying).Append(":").
                        Append(f_nExpiryDate).Append(":").
                    Append("FUTCUR").Append(":").Append(f_nStrikePrice).Append(":").Append(f_strOptionType).Append(":").ToString();
                }
                else
                {
                    return objData.Append(f_nFTCode).Append(":").Append(f_nIdentifierOfTheUnderlying).Append(":").
                        Append(f_nExpiryDate).Append(":").Append("OPTCUR").
                        Append(":").Append(f_nStrikePrice).Append(":").Append(f_strOptionType).Append(":").ToString();
                }
            }
            else
                return objData.ToString();
        }
        #endregion
    }
}
