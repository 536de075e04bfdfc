/*
 * Decodes one binary market-data record for a currency instrument and pushes its values into the
 * market-watch display. Update reads the fields in a fixed order from the stream, converting each
 * big-endian integer to host order, builds a lookup key from the code and the composite symbol,
 * and then calls SetValues. SetValues finds the matching row in the current page's data list and
 * converts raw integers to display prices with that row's multiplier. It then refreshes the row
 * and any open detail windows for the same instrument. Finally it updates a parity conversion rate
 * and checks alerts when the key matches.
 */
using System;
using System.Text;
using System.IO;
using System.Net;
using SOLRILIN.Constants;


namespace SOLRILIN.Constants
{
    public class tagInfoFeedTPContributorsFOREXTouchline
    {
        private Int32 m_nFTCode;
        private byte[] m_btSource;
        private byte[] m_btExchangeSymbol;
        private byte[] m_btCompositeSymbol;
        private Int64 m_nPriceMultiplier;      
        private Int32 m_nBestBuyOrderPrice;        
        private Int32 m_nBestBuyOrderQty;         
        private Int32 m_nBestSellOrderPrice;      
        private Int32 m_nBestSellOrderQty;        
        private Int32 m_nOpeningPrice;            
        private Int32 m_nHighPrice;               
        private Int32 m_nLowPrice;                
        private Int32 m_nClosingPrice;            
        private Int32 m_nLastTradedPrice;          
        private Int32 m_nLastTradedQty;            
        private Int32 m_nTotalTradedQty;           
        private Int32 m_nLastTradedTime;           
        private Int64 m_nNetChange;                
        private Int64 m_nPercentNetChange;         
        private Int32 m_nPreviousClosePrice;       
        private Int32 m_nLastUpdateTime;           
        private string m_strKeyOfData;
        private int m_nDivisionFactor;
        private int m_nSegId;
        private int m_nInstId;
        
        public tagInfoFeedTPContributorsFOREXTouchline()
        {
            m_nFTCode = 0;
            // These buffer sizes set how many bytes are read for the three text fields: 21, 21 and
            // 41.
            m_btSource = new byte[21];
            m_btExchangeSymbol = new byte[21];
            m_btCompositeSymbol = new byte[41];
            m_nPriceMultiplier = 0;
            m_nBestBuyOrderPrice = 0;
            m_nBestBuyOrderQty = 0;
            m_nBestSellOrderPrice = 0;
            m_nBestSellOrderQty = 0;
            m_nOpeningPrice = 0;
            m_nHighPrice = 0;
            m_nLowPrice = 0;
            m_nClosingPrice = 0;
            m_nLastTradedPrice = 0;
            m_nLastTradedQty = 0;
            m_nTotalTradedQty = 0;
            m_nLastTradedTime = 0;
            m_nNetChange = 0;
            m_nPercentNetChange = 0;
            m_nPreviousClosePrice = 0;
            m_nLastUpdateTime = 0;
            m_strKeyOfData = "";
            m_nDivisionFactor = 4;
            m_nSegId = 0;
            m_nInstId = 0;
        }

        /// <summary>
        /// Returns 0 after a complete read and -1 on any exception. Fields read before a failure
        /// keep their new values, and SetValues is not called.
        /// </summary>
        public Int16 Update(Int32 f_nSegId, Int32 f_nInstId, Int32 f_nMsgTimeStamp, Stream f_objStream)
        {
            try
            {
                this.m_nSegId = f_nSegId;
                this.m_nInstId = f_nInstId;
                // The reader and the direct Stream.Read calls share one stream position, so the
                // reads must stay in exactly this order; the whole record is 167 bytes.
                BinaryReader l_objReader = new BinaryReader(f_objStream);
                
                this.m_nFTCode = IPAddress.NetworkToHostOrder(l_objReader.ReadInt32());
                f_objStream.Read(this.m_btSource, 0, 21);
                f_objStream.Read(this.m_btExchangeSymbol, 0, 21);
                f_objStream.Read(this.m_btCompositeSymbol, 0, 41);
                this.m_nPriceMultiplier = IPAddress.NetworkToHostOrder(l_objReader.ReadInt64());
                

                // The key is built as soon as the composite symbol has been read, using
                // Utilities.RemoveNull on the padded bytes; code 12 and symbol ABC give 12:ABC:.
                this.m_strKeyOfData = this.createKey(this.m_nFTCode, Utilities.RemoveNull(this.m_btCompositeSymbol));

                this.m_nBestBuyOrderPrice = IPAddress.NetworkToHostOrder(l_objReader.ReadInt32());
                this.m_nBestBuyOrderQty = IPAddress.NetworkToHostOrder(l_objReader.ReadInt32());
                this.m_nBestSellOrderPrice = IPAddress.NetworkToHostOrder(l_objReader.ReadInt32());
                this.m_nBestSellOrderQty = IPAddress.NetworkToHostOrder(l_objReader.ReadInt32());
                this.m_nOpeningPrice = IPAddress.NetworkToHostOrder(l_objReader.ReadInt32());
                this.m_nHighPrice = IPAddress.NetworkToHostOrder(l_objReader.ReadInt32());
                this.m_nLowPrice = IPAddress.NetworkToHostOrder(l_objReader.ReadInt32());
                this.m_nClosingPrice = IPAddress.NetworkToHostOrder(l_objReader.ReadInt32());
                this.m_nLastTradedPrice = IPAddress.NetworkToHostOrder(l_objReader.ReadInt32());
                this.m_nLastTradedQty = IPAddress.NetworkToHostOrder(l_objReader.ReadInt32());
                this.m_nTotalTradedQty = IPAddress.NetworkToHostOrder(l_objReader.ReadInt32());
                this.m_nLastTradedTime = IPAddress.NetworkToHostOrder(l_objReader.ReadInt32());
                this.m_nNetChange = IPAddress.NetworkToHostOrder(l_objReader.ReadInt64());
                this.m_nPercentNetChange = IPAddress.NetworkToHostOrder(l_objReader.ReadInt64());
                this.m_nPreviousClosePrice = IPAddress.NetworkToHostOrder(l_objReader.ReadInt32());
                this.m_nLastUpdateTime = IPAddress.NetworkToHostOrder(l_objReader.ReadInt32());

                // Passes the message timestamp, not m_nLastUpdateTime, as the update time.
                SetValues(f_nMsgTimeStamp);
                return 0;
            }
            catch (System.Exception e)
            {
                return -1;
            }
        }

        private void SetValues(Int32 f_nMsgTimeStamp)
        {
            DataList dataList = AppConstants.m_objCurrentPgMWDatalist;
            MarketWatchData l_objData;            
            int nRowNo;
        
            // Rows are keyed by segment, instrument and key joined with asterisks, for example
            // 3*7*12:ABC:. If no row is found, the display is left alone, but the parity and alert
            // checks below still run.
            l_objData = (MarketWatchData)dataList.GetData(this.m_nSegId + "*" + this.m_nInstId + "*" + this.m_strKeyOfData);

            if (l_objData != null)
            {
                l_objData.m_bShowNegativeValue = true;

                l_objData.BuyPrice = Utilities.GetPrice(this.m_nBestBuyOrderPrice, l_objData.PriceMultiplier, true);
                l_objData.SellPrice = Utilities.GetPrice(this.m_nBestSellOrderPrice, l_objData.PriceMultiplier, true);
                l_objData.BuyQty = Utilities.GetQtyValue(this.m_nBestBuyOrderQty);
                l_objData.SellQty = Utilities.GetQtyValue(this.m_nBestSellOrderQty);

                // The displayed last price comes from the closing-price field, and Close comes
                // from the previous close.
                l_objData.LTP = Utilities.GetPrice(this.m_nClosingPrice, l_objData.PriceMultiplier, true);
                l_objData.LUT = Utilities.ConvertToTime(f_nMsgTimeStamp);                    


                l_objData.Volume = Utilities.GetQtyValue(this.m_nTotalTradedQty);
                l_objData.Open = Utilities.GetPrice(this.m_nOpeningPrice, l_objData.PriceMultiplier, true);
                l_objData.High = Utilities.GetPrice(this.m_nHighPrice, l_objData.PriceMultiplier, true);
                l_objData.Low = Utilities.GetPrice(this.m_nLowPrice, l_objData.PriceMultiplier, true);
                l_objData.Close = Utilities.GetPrice(this.m_nPreviousClosePrice, l_objData.PriceMultiplier, true);

                // The row index stored in the data object picks which market-watch row is redrawn.
                nRowNo = l_objData.RowIndex;

                AppConstants.fMarketWatch.paMarketWatchRows[nRowNo].DisplayMarketWatchData(l_objData);

                if (AppConstants.fMWDetails != null || AppConstants.fBestFiveDetails != null)
                {

                    string l_strSelectedScrip = AppConstants.fMarketWatch.m_strSelectedScripToken;
                    // Detail windows refresh only when the selected token begins with this
                    // record's row key.
                    if (l_strSelectedScrip.StartsWith(this.m_nSegId + "*" + this.m_nInstId + "*" + this.m_strKeyOfData))
                    {

                        if (AppConstants.fMWDetails != null)
                        {
                            AppConstants.fMWDetails.SetData(l_objData);
                        }

                        if (AppConstants.fBestFiveDetails != null)
                        {
                            // Net and percent change are computed from the closing and
                            // previous-close prices.
                            AppConstants.fBestFiveDetails.SetData(l_objData, Utilities.GetNetChangeValue(this.m_nClosingPrice, this.m_nPreviousClosePrice, l_objData.PriceMultiplier, true), Utilities.GetPercentChangeValue(this.m_nClosingPrice, this.m_nPreviousClosePrice, true), "", "", "", "");
                        }
                    }
                }
            }

            string l_strNetChange = string.Empty;

            try
            {
                // Uses a fixed multiplier of 4. An empty result becomes 0.00, a negative one is
                // kept as it is, and anything else gets a leading plus.
                l_strNetChange = Utilities.GetNetChangeValue(this.m_nClosingPrice, this.m_nPreviousClosePrice, 4, true);

                if (l_strNetChange.Equals(string.Empty))
                {
                    l_strNetChange = ("0.00");

                }
                else if (l_strNetChange.IndexOf("-") != -1)
                {
                    l_strNetChange = l_strNetChange;
                }
                else
                {
                    l_strNetChange = "+" + l_strNetChange;
                }
            }
            catch (System.Exception)
            {
                // Any formatting error leaves the text empty instead of failing the record.
                l_strNetChange = string.Empty;
            }                   
           

            // When this record is the configured parity currency, its closing price becomes the
            // parity window's conversion rate, scaled by the multiplier AppConstants stores as
            // text.
            if (AppConstants.m_strParityCurrencyKey.Equals(this.m_strKeyOfData))
            {
                AppConstants.fParityWatch.SetConversionRate(Utilities.GetPrice(this.m_nClosingPrice, Convert.ToInt32(AppConstants.m_strParityCurrencyMultiplier), true));
            }
            // Alerts receive the raw, unscaled closing price together with the message timestamp.
            if (ProcessMessage.m_profilelist.ifAlertExists(this.m_strKeyOfData))
            {
                ProcessMessage.m_profilelist.checkAlerts(this.m_strKeyOfData, this.m_nClosingPrice, f_nMsgTimeStamp);
            }
        }

        /// <summary>
        /// The key is the code, a colon, the symbol and a closing colon.
        /// </summary>
        private string createKey(int f_nFTCode, string f_strCompositeSymbol)
        {            
            StringBuilder sb = new StringBuilder();           
            return sb.Append(f_nFTCode).Append(":").Append(f_strCompositeSymbol).Append(":").ToString();            
        }
    }
}
