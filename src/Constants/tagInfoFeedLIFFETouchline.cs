/*
 * Decodes one touchline update for a contract from a binary feed and pushes it to the market watch
 * row, the best-five details form and price alerts. The constructor fixes the order-book depth by
 * sizing the four bid and ask arrays. UpdateLLF then reads each field in a fixed order, builds the
 * contract key with createKey, and calls SetValues, which reads those fields back. The decoded
 * fields are instance state that each call to UpdateLLF overwrites. SetValues depends on shared
 * state in AppConstants (the current page data list and open forms) and on ProcessMessage's alert
 * profile list.
 */
using System;
using System.Text;
using System.IO;
using System.Data;
using System.Windows.Forms;

namespace SOLRILIN.Constants
{
    public class tagInfoFeedLIFFETouchline     // DT_INFO_FT_LIFFE_TOUCHLINE
    {
        #region [Private Members]

       
        private int m_nFTCode;
        /// <summary>
        /// The symbol buffers start at 21 bytes, but UpdateLLF replaces them with whatever
        /// processDataTypeString returns for a length of 20.
        /// </summary>
        private byte[] m_btSymbol;
        private byte[] m_btExchangeSymbol;
        private byte[] m_btOptionType;
        private long m_nPriceMultiplier;
        private long m_nStrikePriceMultiplier;
        private int m_nContractExpiry;
        private int m_nStrikePrice;
        private int m_nPercentNetChange;
        private int m_nNetChange;
        private int m_nLastTradedRate;
        private int m_nLastTradedVolume;
        private int m_nLastTradedTime;
        private int m_nTotalVolumeTraded;
        private int m_nOpenInterest;
        private byte[] m_btTickIndicator;
        private int m_nPreviousCloseRate;
        private int m_nOpen;
        private int m_nHigh;
        private int m_nLow;
        private int m_nClose;
        private short m_nSessionIndicator;
        /// <summary>
        /// The four depth arrays are parallel and all share the length given to the constructor;
        /// element 0 is the level SetValues shows as buy and sell price and quantity.
        /// </summary>
        private int[] m_nBidVolume;
        private int[] m_nBidRate;
        private int[] m_nAskVolume;
        private int[] m_nAskRate;
        /// <summary>
        /// Built by createKey as FT code, ':', cleaned exchange symbol, ':'; SetValues prefixes it
        /// with segment and instrument ids to find the market watch entry.
        /// </summary>
        private string m_strKeyOfData;
        private int m_nSegId;
        private int m_nInstId;


        #endregion

        /// <summary>
        /// f_nBestBuySellStructure sets the depth. Zero gives empty arrays, and then UpdateLLF
        /// returns -1 once a matching market watch entry exists, because SetValues reads element 0;
        /// a negative value makes the array allocation throw OverflowException.
        /// </summary>
        public tagInfoFeedLIFFETouchline(int f_nBestBuySellStructure)//Constructor
        {           
           
            m_nFTCode = 0;
            m_btSymbol = new byte[21];
            m_btExchangeSymbol = new byte[21];
            m_btOptionType = new byte[3];
            m_nPriceMultiplier = 0;
            m_nStrikePriceMultiplier = 0;
            m_nContractExpiry = 0;
            m_nStrikePrice = 0;
            m_nPercentNetChange = 0;
            m_nNetChange = 0;
            m_nLastTradedRate = 0;
            m_nLastTradedVolume = 0;
            m_nLastTradedTime = 0;
            m_nTotalVolumeTraded = 0;
            m_nOpenInterest = 0;
            m_btTickIndicator = new byte[1];
            m_nPreviousCloseRate = 0;
            m_nOpen = 0;
            m_nHigh = 0;
            m_nLow = 0;
            m_nClose = 0;
            m_nSessionIndicator = -1;
            m_nBidVolume = new int[f_nBestBuySellStructure];
            m_nBidRate = new int[f_nBestBuySellStructure];
            m_nAskVolume = new int[f_nBestBuySellStructure];
            m_nAskRate = new int[f_nBestBuySellStructure];
            m_strKeyOfData = "";
            m_nSegId = 0;
            m_nInstId = 0;
        }//end

        //10402 =====> Touchline Data
        public short UpdateLLF(Int32 f_nSegId, Int32 f_nInstId, Int32 f_nMsgTimeStamp, BinaryReader f_objBinaryReader, int f_nBaseValue, int[] f_nHeaderDataType)
        {
            try
            {
                // Segment and instrument ids are stored first because SetValues combines them with
                // the key to locate the market watch entry.
                m_nSegId = f_nSegId;
                m_nInstId = f_nInstId;

                // Each field is read with the type code held in its own slot of f_nHeaderDataType,
                // consuming bytes from the reader in sequence. Slots 5 to 23 cover the scalar
                // fields, so reordering these reads shifts every later field.
                m_nFTCode =  Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[5], f_nBaseValue);
                m_btSymbol =  Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[6], 20);
                m_btExchangeSymbol =  Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[7], 20);
                 
                // The option type is read with a length of 2, against 20 for the symbols.
                m_btOptionType = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[8], 2);
                m_nPriceMultiplier = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[9], f_nBaseValue);
                m_nStrikePriceMultiplier = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[10], f_nBaseValue);
                m_nContractExpiry =  Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[11], f_nBaseValue);
                m_nStrikePrice =  Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[12], f_nBaseValue);              
                m_nPercentNetChange =  Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[13], f_nBaseValue);
                m_nNetChange =  Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[14], f_nBaseValue);
                m_nLastTradedVolume =  Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[15], f_nBaseValue);
                m_nLastTradedTime =  Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[16], f_nBaseValue);
                m_nTotalVolumeTraded =  Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[17], f_nBaseValue);
                m_nOpenInterest =  Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[18], f_nBaseValue);


                m_nPreviousCloseRate =  Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[19], f_nBaseValue);
                m_nOpen =  Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[20], f_nBaseValue);
                m_nHigh =  Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[21], f_nBaseValue);
                m_nLow =  Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[22], f_nBaseValue);
                m_nClose =  Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[23], f_nBaseValue);

                // Each depth level takes four consecutive slots: bid volume, bid rate, ask volume,
                // ask rate. Level i uses slots 24+4i to 27+4i, so level 2 reads slots 32 to 35,
                // and a depth of 5 needs at least 44 entries; a shorter array throws and the
                // method returns -1.
                for (int i = 0; i < m_nBidVolume.Length; i++)
                {
                    m_nBidVolume[i] =  Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[24+(i*4)], f_nBaseValue);
                    m_nBidRate[i] =  Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[25+(i*4)], f_nBaseValue);
                    m_nAskVolume[i] =  Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[26+(i*4)], f_nBaseValue);
                    m_nAskRate[i] =  Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[27+(i*4)], f_nBaseValue);
                }

                // The key is made from the exchange symbol after Utilities.RemoveNull, not from
                // m_btSymbol.
                m_strKeyOfData = createKey(m_nFTCode, Utilities.RemoveNull(m_btExchangeSymbol)).ToString();

                // SetValues runs inside the try, so a failure while updating forms or alerts also
                // yields -1, after every field has already been overwritten.
                SetValues(f_nMsgTimeStamp);
                return 0;
            }
            catch (Exception)
            {
                // Any exception, whether from the reader, the header array or the display update,
                // is reported only as -1. Fields read before the failure keep their new values.
                return -1;
            }
            
        }//end..

        //==> This function is called to set the values in the data structutures and pass to the concerned datadiplay form
        //==> for clinet synchronization.
        private void SetValues(int f_nMsgTimeStamp) 
        {
            // Only the current page's data list is searched. A contract not on that page skips all
            // display work, but alerts below are still checked.
            DataList objCurrentPgMWData = AppConstants.m_objCurrentPgMWDatalist;
            
            // The lookup key is segment id, STR_STAR, instrument id, STR_STAR, then the key from
            // createKey.
            MarketWatchData objScripMarketWatchData = (MarketWatchData)objCurrentPgMWData.GetData(m_nSegId + AppConstants.STR_STAR + m_nInstId + AppConstants.STR_STAR + m_strKeyOfData);
            if (objScripMarketWatchData != null)
            {
                objScripMarketWatchData.m_bShowNegativeValue = true;   
                // Prices are formatted with the market watch entry's own multiplier, not with
                // m_nPriceMultiplier from the message.
                objScripMarketWatchData.m_strBuyPrice = Utilities.GetPrice(m_nBidRate[0], objScripMarketWatchData.m_nPriceMultiplier, true);
                objScripMarketWatchData.m_strSellPrice = Utilities.GetPrice(m_nAskRate[0], objScripMarketWatchData.m_nPriceMultiplier, true);

                objScripMarketWatchData.m_strBuyQty = Utilities.GetQtyValue(m_nBidVolume[0]);
                objScripMarketWatchData.m_strSellQty = Utilities.GetQtyValue(m_nAskVolume[0]);

                // The last traded price shown is m_nClose, and the close column shows
                // m_nPreviousCloseRate. Net and percent change below are computed from this same
                // pair.
                objScripMarketWatchData.m_strLTP = Utilities.GetPrice(m_nClose, objScripMarketWatchData.m_nPriceMultiplier, true);

                // The update time comes from the message timestamp passed in, not from
                // m_nLastTradedTime.
                objScripMarketWatchData.m_strLUT = Utilities.ConvertToTime(f_nMsgTimeStamp);
                objScripMarketWatchData.m_strVolume = Utilities.GetQtyValue(m_nTotalVolumeTraded);
                objScripMarketWatchData.m_strOpen = Utilities.GetPrice(m_nOpen, objScripMarketWatchData.m_nPriceMultiplier, true);
                objScripMarketWatchData.m_strHigh = Utilities.GetPrice(m_nHigh, objScripMarketWatchData.m_nPriceMultiplier, true);
                objScripMarketWatchData.m_strLow = Utilities.GetPrice(m_nLow, objScripMarketWatchData.m_nPriceMultiplier, true);
                objScripMarketWatchData.m_strClose = Utilities.GetPrice(m_nPreviousCloseRate, objScripMarketWatchData.m_nPriceMultiplier, true);
                objScripMarketWatchData.m_strOpenInterest = Utilities.GetQtyValue(m_nOpenInterest);
                  
                int f_iRow = objScripMarketWatchData.m_nRowIndex;
                // The row index stored on the entry selects which market watch row control is
                // redrawn.
                AppConstants.fMarketWatch.paMarketWatchRows[f_iRow].DisplayMarketWatchData(objScripMarketWatchData);

                if (AppConstants.fBestFiveDetails != null || AppConstants.fMWDetails != null)
                {
                    string strClientKey = AppConstants.fMarketWatch.m_strSelectedScripToken;
                    // This is a prefix match on the selected token. The star after the ids and the
                    // trailing ':' of the key stop a shorter symbol from matching a longer one:
                    // "101:AB:" is not a prefix of "101:ABC:".
                    if (strClientKey.StartsWith(m_nSegId + AppConstants.STR_STAR + m_nInstId + AppConstants.STR_STAR + m_strKeyOfData))
                    {
                        if (AppConstants.fBestFiveDetails != null)
                        {
                            // A depth of 1 uses the overload without depth arrays. Deeper books
                            // pass all four arrays together with the entry's PriceMultiplier.
                            if (m_nBidRate.Length == 1)
                            {
                                AppConstants.fBestFiveDetails.SetData(objScripMarketWatchData, Utilities.GetNetChangeValue(m_nClose, m_nPreviousCloseRate, objScripMarketWatchData.m_nPriceMultiplier, true), Utilities.GetPercentChangeValue(m_nClose, m_nPreviousCloseRate, true), "", "", "", "");
   
                            }
                            else
                            {
                                AppConstants.fBestFiveDetails.SetData(objScripMarketWatchData, m_nBidVolume, m_nAskVolume, m_nBidRate, m_nAskRate,objScripMarketWatchData.PriceMultiplier, Utilities.GetNetChangeValue(m_nClose, m_nPreviousCloseRate, objScripMarketWatchData.m_nPriceMultiplier, true), Utilities.GetPercentChangeValue(m_nClose, m_nPreviousCloseRate, true), "", "", "", "", true);


                            }
                            AppConstants.fBestFiveDetails.SetOpenInterest(Utilities.GetQtyValue(m_nOpenInterest));
                        }
                    }

                }

            }

            // Alerts are checked on every message for this key, whether or not a market watch
            // entry was found, using m_nClose as the price.
            if (ProcessMessage.m_profilelist.ifAlertExists(m_strKeyOfData))
                ProcessMessage.m_profilelist.checkAlerts(m_strKeyOfData, m_nClose, f_nMsgTimeStamp);

        }//end SetValues....



        //==> To generate Key Of Data
        private string createKey(Int32 f_nFTCode, String f_strExchangeSymbol)
        {
            // Colons are replaced because ':' separates the parts of the key, and backslashes are
            // swapped for '*'. For example, FT code 101 with symbol "AB:C" gives "101:AB#C:".
            f_strExchangeSymbol = f_strExchangeSymbol.Replace(':', '#');
            f_strExchangeSymbol = f_strExchangeSymbol.Replace('\\', '*');

            StringBuilder sbf = new StringBuilder();
            return sbf.Append(f_nFTCode).Append(":").Append(f_strExchangeSymbol).
                           Append(":").ToString();
        }//end.....
    }//end class tagInfoFeedLIFFETouchline

}//end namespace SOLRILIN.Constants
