/*
 * Decodes one big-endian international forex quote from a stream and shows it in the market watch.
 * Update reads fixed-width fields in wire order, builds a key from the FT code and the exchange
 * symbol, then calls SetValues. SetValues refreshes the matching row and any open detail windows.
 * It also passes a conversion rate to the parity watch when the key equals the configured parity
 * currency key, and checks price alerts.
 */
using System;
using System.Text;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace SOLRILIN.Constants
{
    public class tagInfoFeedINTLFOREXTouchline
    {
        private int m_nFTCode;
        private byte[] m_btSymbol;
        private byte[] m_btExchangeSymbol;
        private int m_nContributorCode;
        private int m_nRegionCode;
        private int m_nCityCode;
        private long m_nPriceMultiplier;
        private int m_nBidRate;
        private int m_nAskRate;
        private int m_nPercentChange;
        private int m_nNetChange;
        private int m_nLastTradedPrice;
        private int m_nLastTradedTime;
        private int m_nPreviousClosePrice;
        private int m_nOpeningPrice;
        private int m_nHighPrice;
        private int m_nLowPrice;
        private int m_nClosingPrice;
        private string m_strKeyOfData;
        private int m_nDivisionFactor;
        private int m_nSegId;
        private int m_nInstId;
        public tagInfoFeedINTLFOREXTouchline()
        {
            m_nFTCode = 0;
            m_btSymbol = new byte[21];
            m_btExchangeSymbol = new byte[21];
            m_nContributorCode = 0;
            m_nRegionCode = 0;
            m_nCityCode = 0;
            m_nPriceMultiplier = 0;
            m_nBidRate = 0;
            m_nAskRate = 0;
            m_nPercentChange = 0;
            m_nNetChange = 0;
            m_nLastTradedPrice = 0;
            m_nLastTradedTime = 0;
            m_nPreviousClosePrice = 0;
            m_nOpeningPrice = 0;
            m_nHighPrice = 0;
            m_nLowPrice = 0;
            m_nClosingPrice = 0;
            m_strKeyOfData = "";
            m_nDivisionFactor = 4;
            m_nSegId = 0;
            m_nInstId = 0;
        }
        /// <summary>
        /// Returns 0 on success or -1 on any exception, such as reaching the end of the stream.
        /// Fields read before a failure keep their new values. The reads advance the caller's
        /// stream past this record.
        /// </summary>
        public short Update(int f_nSegId, int f_nInstId, int f_nMsgTimeStamp, Stream f_objStream)
        {
            try
            {
                m_nSegId = f_nSegId;
                m_nInstId = f_nInstId;
                BinaryReader l_objBinaryReader = new BinaryReader(f_objStream);
                // Values arrive in network (big-endian) order. On a little-endian host, wire bytes
                // 00 00 00 05 read as 0x05000000, and NetworkToHostOrder swaps them back to 5.
                m_nFTCode = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                // The two 21-byte symbol fields are copied straight from the stream into the
                // preallocated buffers, between integer reads, so the read order must match the
                // wire layout.
                f_objStream.Read(m_btSymbol, 0, 21);
                f_objStream.Read(m_btExchangeSymbol, 0, 21);
                m_nContributorCode = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nRegionCode = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nCityCode = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                // The price multiplier is the only 8-byte field. The 64-bit overload swaps all
                // eight bytes together, and using ReadInt32 here would misalign every later field.
                m_nPriceMultiplier = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt64());
                m_nBidRate = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nAskRate = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nPercentChange = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nNetChange = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nLastTradedPrice = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nLastTradedTime = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nPreviousClosePrice = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nOpeningPrice = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nHighPrice = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nLowPrice = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                m_nClosingPrice = IPAddress.NetworkToHostOrder(l_objBinaryReader.ReadInt32());
                // Example: FT code 7 and exchange symbol "ABC" (after RemoveNull) give the key
                // "7:ABC:".
                m_strKeyOfData = createKey(m_nFTCode, Utilities.RemoveNull(m_btExchangeSymbol)).ToString();
                SetValues(f_nMsgTimeStamp);
                return 0;
            }
            catch (Exception exp)
            {
                return -1;
            }
        }
        private void SetValues(int f_nMsgTimeStamp)
        {
            DataList l_datalist;
            MarketWatchData l_marketdata;
            int l_nListIndex;
            l_datalist = AppConstants.m_objCurrentPgMWDatalist;
            // The row is found by segment id, '*', instrument id, '*' and key; a null result means
            // the row is not on the current page.
            l_marketdata = (MarketWatchData)l_datalist.GetData("" + m_nSegId + "*" + m_nInstId + "*" + m_strKeyOfData);
            if (l_marketdata != null)
            {
                l_marketdata.m_bShowNegativeValue = true;
                l_marketdata.BuyPrice = Utilities.GetPrice(m_nBidRate, l_marketdata.PriceMultiplier, true);
                l_marketdata.SellPrice = Utilities.GetPrice(m_nAskRate, l_marketdata.PriceMultiplier, true);
                // LTP is taken from the closing-price field, and the Close column shows the
                // previous close.
                l_marketdata.LTP = Utilities.GetPrice(m_nClosingPrice, l_marketdata.PriceMultiplier, true);
                l_marketdata.LUT = Utilities.ConvertToTime(f_nMsgTimeStamp);
                l_marketdata.Open = Utilities.GetPrice(m_nOpeningPrice, l_marketdata.PriceMultiplier, true);
                l_marketdata.High = Utilities.GetPrice(m_nHighPrice, l_marketdata.PriceMultiplier, true);
                l_marketdata.Low = Utilities.GetPrice(m_nLowPrice, l_marketdata.PriceMultiplier, true);
                l_marketdata.Close = Utilities.GetPrice(m_nPreviousClosePrice, l_marketdata.PriceMultiplier, true);
                l_nListIndex = l_marketdata.RowIndex;
                AppConstants.fMarketWatch.paMarketWatchRows[l_nListIndex].DisplayMarketWatchData(l_marketdata);
                // The selected scrip must start with this row's key. fMWDetails then receives the
                // whole row. fBestFiveDetails receives net and percent change computed from
                // closing and previous close prices, with empty strings in place of depth totals.
                if (AppConstants.fMWDetails != null || AppConstants.fBestFiveDetails != null)
                {
                    string l_strKey = AppConstants.fMarketWatch.m_strSelectedScripToken;
                    if (l_strKey.StartsWith("" + m_nSegId + "*" + m_nInstId + "*" + m_strKeyOfData))
                    {
                        if (AppConstants.fMWDetails != null)
                        {
                            AppConstants.fMWDetails.SetData(l_marketdata);
                        }
                        if (AppConstants.fBestFiveDetails != null)
                        {
                            AppConstants.fBestFiveDetails.SetData(l_marketdata, Utilities.GetNetChangeValue(m_nClosingPrice, m_nPreviousClosePrice, l_marketdata.PriceMultiplier, true),
                                Utilities.GetPercentChangeValue(m_nClosingPrice, m_nPreviousClosePrice, true), "", "", "", "");
                        }
                    }
                }
            }
            // The comparison uses exact string equality, so the configured key must include the
            // trailing ':' that createKey appends. The multiplier is stored as text and converted
            // on each match; a non-numeric value throws, which Update catches and turns into -1.
            if (AppConstants.m_strParityCurrencyKey.Equals(m_strKeyOfData)) //Parity Currency FFCODE:COMPOSITIECODE
            {
                AppConstants.fParityWatch.SetConversionRate(Utilities.GetPrice(m_nClosingPrice, Convert.ToInt32(AppConstants.m_strParityCurrencyMultiplier), true));
            }
            if (ProcessMessage.m_profilelist.ifAlertExists(m_strKeyOfData) == true)
            {
                // The alert check receives the raw, unscaled closing price.
                ProcessMessage.m_profilelist.checkAlerts(m_strKeyOfData, m_nClosingPrice, f_nMsgTimeStamp);
            }
        }
        /// <summary>
        /// Example: (7, "ABC") gives "7:ABC:", the same shape that is compared with
        /// AppConstants.m_strParityCurrencyKey.
        /// </summary>
        private string createKey(int f_nFTCode, string f_strCompositeSymbol)
        {
            StringBuilder l_strKey = new StringBuilder();
            return l_strKey.Append(f_nFTCode).Append(":").Append(f_strCompositeSymbol).Append(":").ToString();
        }
    }
}
