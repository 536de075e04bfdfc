/*
 * Parses one ACE futures-and-options quote message from a BinaryReader into fields and pushes the
 * result to the market-watch UI. A caller builds the object with a depth-level count. It then
 * calls UpdateBestFiveLLF for five-level depth or UpdateTouchlineLLF for one level. Both read
 * fields in a fixed order, each typed by the matching entry of f_nHeaderDataType, build the lookup
 * key, then call SetValues. SetValues finds the market-watch row for segment*instrument*key,
 * refreshes it and any open detail window, and feeds the parity watch and alerts. Both update
 * methods return 0 on success and -1 if anything throws.
 */
using System;
using System.Text;
using System.IO;

namespace SOLRILIN.Constants
{
    public class tagInfoFeedACEFAOTouchline
    {
        /// <summary>
        /// Numeric fields hold raw integers as read; SetValues converts prices for display through
        /// Utilities.GetPrice and the row's multiplier.
        /// </summary>
        private Int32 m_nFTCode;
        private Byte[] m_btUniqueIdentifier;
        private Byte[] m_btSymbol;
        private Int32 m_nExpiryDate;
        private Int32 m_nStrikePrice;
        private Byte[] m_btOptionType;
        private Int16 m_nPriceMultiplier;
        private Int16 m_nStrikePriceMultiplier;          
        /// <summary>
        /// All six depth arrays are sized by the constructor argument. Index 0 is the best level
        /// and is the only one the touchline update fills.
        /// </summary>
        private Int32[] m_nBidQty;
        private Int32[] m_nBidPrice;
        private Int32[] m_nBidNoOfOrder;
        private Int32[] m_nAskQty;
        private Int32[] m_nAskPrice;
        private Int32[] m_nAskNoOfOrder;
        private Int32 m_nLTP;
        private Int32 m_nLTQ;
        private Byte[] m_btLTT;
        private Int32 m_nVWAP;
        private Int32 m_nTTQ;
        private Int32 m_nOI;
        private Int32 m_nOpenPrice;
        private Int32 m_nHighPrice;
        private Int32 m_nLowPrice;
        private Int32 m_nClosePrice;
        private Int64 m_nValue;
        private Int32 m_nHighestBidPrice;
        private Int32 m_nLowestAskPrice;
        private Int32 m_nHighLimitPrice;
        private Int32 m_nLowLimitPrice;
        private Int32 m_nPCP;
        private Int32 m_nSettlelementPrice;
        private Int32 m_nSettlelementDate;

        private Int64 m_nTotalBidQuantity;
        private Int64 m_nTotalAskQuantity;
        private Int32 m_nNoOfTrades;
        /// <summary>
        /// Built by createkey. It is joined with the segment and instrument ids as seg*inst*key to
        /// find the market-watch row, the selected-token match and the alert entries.
        /// </summary>
        private String m_strKeyOfData;
        private Int32 m_nDivisionFactor;

        //Info2
        Int32 m_nSegId;
        Int32 m_nInstId;
        /// <summary>
        /// iNoOfBestBuySell sizes all six depth arrays. UpdateBestFiveLLF writes indices 0 to 4, so
        /// it needs at least 5, and UpdateTouchlineLLF needs at least 1. A length of exactly 1 also
        /// selects the summary detail layout in SetValues.
        /// </summary>
        public tagInfoFeedACEFAOTouchline(Int32 iNoOfBestBuySell)
        {
            m_nFTCode = 0;
            // These initial byte buffers are replaced by the first update's reads.
            m_btUniqueIdentifier = new Byte[31];
            m_btSymbol = new Byte[31];
            m_nExpiryDate = 0;
            m_nStrikePrice = 0;
            m_btOptionType = new Byte[3];
            m_nPriceMultiplier = 0;
            m_nStrikePriceMultiplier = 0;            
            m_nLTP = 0;
            m_nLTQ = 0;
            m_nVWAP = 0;
            m_btLTT = new Byte[31];
            m_nTTQ = 0;
            m_nOI = 0;                
            m_nOpenPrice = 0;
            m_nHighPrice = 0;
            m_nLowPrice = 0;
            m_nClosePrice = 0;
            m_nValue = 0;

            m_nHighestBidPrice = 0;
            m_nLowestAskPrice = 0;
            m_nHighLimitPrice = 0;
            m_nLowLimitPrice = 0;
            m_nPCP = 0;
            m_nSettlelementPrice = 0;
            m_nSettlelementDate = 0;
            m_nTotalBidQuantity = 0;
            m_nTotalAskQuantity = 0;
            m_nNoOfTrades=0;
            m_strKeyOfData = "";
            m_nDivisionFactor = 2;

            m_nBidQty = new Int32[iNoOfBestBuySell];
            m_nBidPrice = new Int32[iNoOfBestBuySell];
            m_nBidNoOfOrder = new Int32[iNoOfBestBuySell];
            m_nAskQty = new Int32[iNoOfBestBuySell];
            m_nAskPrice = new Int32[iNoOfBestBuySell];
            m_nAskNoOfOrder = new Int32[iNoOfBestBuySell];

            m_nSegId = 0;
            m_nInstId = 0; 
        } 

        //Updates Best Five and Last LTP Fields
        public Int16 UpdateBestFiveLLF(Int32 f_nSegId, Int32 f_nInstId, Int32 f_nMsgTimeStamp,System.IO.BinaryReader f_objBinaryReader , Int32 f_nBaseValue, Int32[] f_nHeaderDataType)
        {
            // Any exception is swallowed and reported as -1, including one from a too-short depth
            // array or type table or from inside SetValues. Fields read before the failure keep
            // their new values.
            try
            {
                m_nSegId = f_nSegId;
                m_nInstId = f_nInstId;

                // Each call is handed the same reader in turn. The order therefore follows the
                // message layout, and moving or dropping a call changes which input every later
                // field gets.
                m_nFTCode = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[5], f_nBaseValue);
                m_btUniqueIdentifier = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[6], 30);
                m_btSymbol = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[7], 30);
                // Expiry and strike must be read before createkey, which takes them from these
                // fields rather than from its parameters.
                m_nExpiryDate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[8], f_nBaseValue);
                m_nStrikePrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[9], f_nBaseValue);
                m_btOptionType = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[10], 2);

                // The key is built as soon as the identifying fields are in. It depends on
                // m_nSegId, which must already be set above.
                m_strKeyOfData = createkey(m_nFTCode, Utilities.RemoveNull(Utilities.GetString(m_btUniqueIdentifier)), Utilities.RemoveNull(Utilities.GetString(m_btSymbol)), Utilities.RemoveNull(Utilities.GetString(m_btOptionType)), m_nSegId);

                m_nPriceMultiplier = (Int16)Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[11], f_nBaseValue);
                m_nStrikePriceMultiplier = (Int16)Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[12], f_nBaseValue);                
                m_nLTP =Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[13], f_nBaseValue);
                m_nLTQ =Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[14], f_nBaseValue);
                m_btLTT = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[15], 30);
                m_nVWAP =Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[16], f_nBaseValue);
                m_nTTQ =Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[17], f_nBaseValue);
                m_nOI =Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[18], f_nBaseValue);
                m_nOpenPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[19], f_nBaseValue);
                m_nHighPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[20], f_nBaseValue);
                m_nLowPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[21], f_nBaseValue);
                m_nClosePrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[22], f_nBaseValue);
                // The value read here is discarded and m_nValue is not updated, but the call stays
                // in the sequence.
                Utilities.processDataTypeDouble(f_objBinaryReader, f_nHeaderDataType[23], f_nBaseValue);
                m_nHighestBidPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[24], f_nBaseValue);
                m_nLowestAskPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[25], f_nBaseValue);
                m_nHighLimitPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[26], f_nBaseValue);
                m_nLowLimitPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[27], f_nBaseValue);
                m_nPCP = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[28], f_nBaseValue);
                m_nSettlelementPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[29], f_nBaseValue);
                m_nSettlelementDate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[30], f_nBaseValue);
                // Two more reads are discarded; m_nTotalBidQuantity and m_nTotalAskQuantity keep
                // their previous values.
                Utilities.processDataTypeDouble(f_objBinaryReader, f_nHeaderDataType[31], f_nBaseValue);
                Utilities.processDataTypeDouble(f_objBinaryReader, f_nHeaderDataType[32], f_nBaseValue);
                m_nNoOfTrades =  Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[33], f_nBaseValue);
                
                // Level i uses type entries 34+3i, 35+3i and 36+3i for quantity, price and order
                // count. For i = 2 these are 40, 41 and 42.
                for (Int32 i = 0; i < 5; i++)
                {
                    m_nBidQty[i] =  Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[34+i*3], f_nBaseValue);
                    m_nBidPrice[i] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[35+i*3], f_nBaseValue);
                    m_nBidNoOfOrder[i] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[36+i*3], f_nBaseValue);                    
                }

                // Asks start at entry 49, just after the last bid entry 48. For i = 4 the entries
                // are 61, 62 and 63.
                for (Int32 i = 0; i < 5; i++)
                {
                    m_nAskQty[i] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[49+i*3], f_nBaseValue);
                    m_nAskPrice[i] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[50+i*3], f_nBaseValue);
                    m_nAskNoOfOrder[i] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[51+i*3], f_nBaseValue);
                }
  
                // The display is updated only after every field is read, so SetValues always works
                // from one complete message.
                SetValues(f_nMsgTimeStamp);
                return 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }


        //Updates Touchline and Last LTF Fields
        public Int16 UpdateTouchlineLLF(Int32 f_nSegId, Int32 f_nInstId, Int32 f_nMsgTimeStamp, System.IO.BinaryReader f_objBinaryReader, Int32 f_nBaseValue, Int32[] f_nHeaderDataType)
        {
            try
            {
                m_nSegId = f_nSegId;
                m_nInstId = f_nInstId;              

                m_nFTCode = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[5], f_nBaseValue);
                m_btUniqueIdentifier = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[6], 30);
                m_btSymbol = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[7], 30);
                m_nExpiryDate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[8], f_nBaseValue);
                m_nStrikePrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[9], f_nBaseValue);
                m_btOptionType = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[10], 2);

                m_strKeyOfData = createkey(m_nFTCode, Utilities.RemoveNull(Utilities.GetString(m_btUniqueIdentifier)), Utilities.RemoveNull(Utilities.GetString(m_btSymbol)), Utilities.RemoveNull(Utilities.GetString(m_btOptionType)), m_nSegId);

                m_nPriceMultiplier = (Int16)Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[11], f_nBaseValue);
                m_nStrikePriceMultiplier = (Int16)Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[12], f_nBaseValue);                
                m_nLTP = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[13], f_nBaseValue);
                m_nLTQ = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[14], f_nBaseValue);
                m_btLTT = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[15], 30);
                m_nVWAP = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[16], f_nBaseValue);
                m_nTTQ = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[17], f_nBaseValue);
                m_nOI = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[18], f_nBaseValue);
                m_nOpenPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[19], f_nBaseValue);
                m_nHighPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[20], f_nBaseValue);
                m_nLowPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[21], f_nBaseValue);
                m_nClosePrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[22], f_nBaseValue);
                // Read and discarded as in the five-level reader, but here through the integer
                // reader rather than the double one.
                Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[23], f_nBaseValue);
                m_nHighestBidPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[24], f_nBaseValue);
                m_nLowestAskPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[25], f_nBaseValue);
                m_nHighLimitPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[26], f_nBaseValue);
                m_nLowLimitPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[27], f_nBaseValue);
                m_nPCP = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[28], f_nBaseValue);
                m_nSettlelementPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[29], f_nBaseValue);
                m_nSettlelementDate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[30], f_nBaseValue);
                // Best-level depth follows the settlement date directly; this layout has no
                // number-of-trades field, so m_nNoOfTrades keeps its old value.
                m_nBidQty[0] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[31], f_nBaseValue);
                m_nBidPrice[0] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[32], f_nBaseValue);                
                m_nBidNoOfOrder[0] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[33], f_nBaseValue);                 
                m_nAskQty[0] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[34], f_nBaseValue);
                m_nAskPrice[0] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[35], f_nBaseValue);
                m_nAskNoOfOrder[0] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[36], f_nBaseValue);

                SetValues(f_nMsgTimeStamp);

                return 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Pushes the parsed fields to the UI and watchers. If no row matches the seg*inst*key
        /// lookup, the market-watch and detail updates are skipped, but the parity watch and alert
        /// checks still run.
        /// </summary>
        private void SetValues(Int32 f_nMsgTimeStamp)
        {
            DataList l_objCurrentPgMWDatalist = AppConstants.m_objCurrentPgMWDatalist;
            MarketWatchData l_objMarketWatchData;
            Int32 rowIndex;

            //Update Market Watch
            l_objMarketWatchData = (MarketWatchData)l_objCurrentPgMWDatalist.GetData(m_nSegId + "*" + m_nInstId + "*" + m_strKeyOfData);

            if (l_objMarketWatchData != null)
            {
                // Prices are scaled by the row's PriceMultiplier, not by the multipliers read from
                // the message.
                l_objMarketWatchData.m_bShowNegativeValue = true;
                l_objMarketWatchData.BuyPrice = Utilities.GetPrice(m_nBidPrice[0], l_objMarketWatchData.PriceMultiplier,true);
                l_objMarketWatchData.SellPrice = Utilities.GetPrice(m_nAskPrice[0], l_objMarketWatchData.PriceMultiplier,true);
                l_objMarketWatchData.BuyQty = Utilities.GetQtyValue(m_nBidQty[0]);
                l_objMarketWatchData.SellQty = Utilities.GetQtyValue(m_nAskQty[0]);
                l_objMarketWatchData.LTP = Utilities.GetPrice(m_nClosePrice, l_objMarketWatchData.PriceMultiplier,true);
                // The last-update time comes from the message timestamp the caller passes in, not
                // from the last-traded-time field.
                l_objMarketWatchData.LUT = Utilities.ConvertToTime(f_nMsgTimeStamp);
                l_objMarketWatchData.Volume = Utilities.GetQtyValue(m_nTTQ);
                l_objMarketWatchData.Open = Utilities.GetPrice(m_nOpenPrice, l_objMarketWatchData.PriceMultiplier,true);
                l_objMarketWatchData.High = Utilities.GetPrice(m_nHighPrice, l_objMarketWatchData.PriceMultiplier,true);
                l_objMarketWatchData.Low = Utilities.GetPrice(m_nLowPrice, l_objMarketWatchData.PriceMultiplier,true);
                l_objMarketWatchData.Close = Utilities.GetPrice(m_nPCP, l_objMarketWatchData.PriceMultiplier,true);
                l_objMarketWatchData.OpenInterest = Utilities.GetQtyValue(m_nOI);

                rowIndex = l_objMarketWatchData.RowIndex;

                // RowIndex on the data object picks the grid row to redraw. If it falls outside
                // paMarketWatchRows, this throws and the update method returns -1.
                AppConstants.fMarketWatch.paMarketWatchRows[rowIndex].DisplayMarketWatchData(l_objMarketWatchData);

                // Detail windows are refreshed only when one of them is open and the selected
                // token begins with this instrument's seg*inst*key.
                if (AppConstants.fMWDetails != null || AppConstants.fBestFiveDetails!=null)
                {
                    if (AppConstants.fMarketWatch.m_strSelectedScripToken.StartsWith(m_nSegId + "*" + m_nInstId + "*" + m_strKeyOfData))
                    {

                        l_objMarketWatchData.Volume = Utilities.GetQtyValue(m_nTTQ);
                        l_objMarketWatchData.Open = Utilities.GetPrice(m_nOpenPrice, l_objMarketWatchData.PriceMultiplier,true);
                        l_objMarketWatchData.High = Utilities.GetPrice(m_nHighPrice, l_objMarketWatchData.PriceMultiplier,true);
                        l_objMarketWatchData.Low = Utilities.GetPrice(m_nLowPrice, l_objMarketWatchData.PriceMultiplier,true);
                        l_objMarketWatchData.Close = Utilities.GetPrice(m_nPCP, l_objMarketWatchData.PriceMultiplier,true);
                        l_objMarketWatchData.OpenInterest = Utilities.GetQtyValue(m_nOI);                    

                        if (AppConstants.fBestFiveDetails != null)
                        {
                            // A one-level instance uses the SetData overload without depth arrays,
                            // passing net change, percent change and VWAP. Larger instances pass
                            // all four depth arrays plus the total quantities.
                            if (m_nBidQty.Length == 1)
                            {
                                // Net and percent change are computed from m_nClosePrice against
                                // m_nPCP, scaled by the row's multiplier.
                                AppConstants.fBestFiveDetails.SetData(l_objMarketWatchData,
                                Utilities.GetNetChangeValue(m_nClosePrice, m_nPCP, l_objMarketWatchData.PriceMultiplier,true),
                                Utilities.GetPercentChangeValue(m_nClosePrice, m_nPCP,true),
                                 "",
                                ""
                                , Utilities.GetPrice(m_nVWAP, l_objMarketWatchData.PriceMultiplier,true)
                                , ""
                                );
                            }
                            else
                            {
                                AppConstants.fBestFiveDetails.SetData(l_objMarketWatchData,
                                        m_nBidQty,
                                        m_nAskQty,
                                        m_nBidPrice,
                                        m_nAskPrice,
                                        l_objMarketWatchData.PriceMultiplier,
                                        Utilities.GetNetChangeValue(m_nClosePrice, m_nPCP, l_objMarketWatchData.PriceMultiplier,true),
                                        Utilities.GetPercentChangeValue(m_nClosePrice, m_nPCP,true),
                                        Utilities.GetQtyValue(m_nTotalBidQuantity),
                                        Utilities.GetQtyValue(m_nTotalAskQuantity),
                                        Utilities.GetPrice(m_nVWAP, l_objMarketWatchData.PriceMultiplier,true),
                                        "",
                                        true
                                        );
                            }
                            // Open interest is set after either SetData overload, so both layouts
                            // show it.
                            AppConstants.fBestFiveDetails.SetOpenInterest(Utilities.GetQtyValue(m_nOI));
                        }
                    } 
                }
            }

            // When the key is a known future contract, the parity watch receives the raw, unscaled
            // m_nClosePrice.
            if (Utilities.SearchFutureContractKey(m_strKeyOfData))
            {
                AppConstants.fParityWatch.SetFuturePrice(m_nClosePrice, m_strKeyOfData);
            }

            // set values for profiles aslo.
            if (ProcessMessage.m_profilelist.ifAlertExists(m_strKeyOfData))
            {
                // Alerts are checked only for keys that have them, using the raw m_nClosePrice and
                // the message timestamp.
                ProcessMessage.m_profilelist.checkAlerts(m_strKeyOfData, m_nClosePrice, f_nMsgTimeStamp);
            }
        }

        /// <summary>
        /// Only the ACE FAO segment yields a key, in the form
        /// code:uid:symbol:expiry:FUTURE:strike:option: with a trailing colon. For example, code 7,
        /// uid U1, symbol S1, expiry 100, strike 0 and option AB give 7:U1:S1:100:FUTURE:0:AB:. Any
        /// other segment returns an empty string, so the lookup key becomes just seg*inst*.
        /// </summary>
        private string createkey(int f_nFTCode, string f_strUniqueIdentifier, string f_strSymbol, string f_strOptionType, Int32 f_nSegmentId)
        {
            System.Text.StringBuilder l_strbld = new System.Text.StringBuilder();
            if (f_nSegmentId == AppConstants.SEGMENT_ACE_FAO)
                {
                    return l_strbld.Append(f_nFTCode).Append(":").Append(f_strUniqueIdentifier).Append(":").Append(f_strSymbol).Append(":").Append(m_nExpiryDate).Append(":").Append("FUTURE").Append(":").Append(m_nStrikePrice).Append(":").Append(
                        f_strOptionType).Append(":").ToString();

                }
            return l_strbld.ToString();
        }        

        }

}
