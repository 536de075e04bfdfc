/*
 * Decodes an MCX index message from a big-endian stream and updates the index banner, the market
 * watch row, the details forms and price alerts. Update reads the fields in wire order and builds
 * the key with createKey. It then calls UpdateMarketWatchIndex and SetValues, which both read the
 * fields just decoded, so the reads must come first. Results go to shared AppConstants forms,
 * ProcessMessage's index list and its alert profile list.
 */
using System;
using System.Text;
using System.Data;
using System.Net;
using System.IO;
using System.Windows.Forms;
 
namespace SOLRILIN.Constants
{
    public class tagInfoFeedMCXIndex  //5107
    {
        public Int32 m_nFTCode = 0;
        /// <summary>
        /// Holds the raw 21 name bytes as read from the stream; nothing in this class converts them
        /// to text.
        /// </summary>
        public byte[] m_btMCXIndexName = new byte[21];
        /// <summary>
        /// Rates stay raw integers here. They become display strings through Utilities.GetPrice,
        /// using either the entry's PriceMultiplier or a fixed 2.
        /// </summary>
        public Int32 m_nMCXLastTradedPrice=0;
        public Int32 m_nMCXOpenRate=0;
        public Int32 m_nMCXHighRate=0;
        public Int32 m_nMCXLowRate=0;
        public Int32 m_nMCXCloseRate=0;
        public Int32 m_nMCXPreviousClosingIndex=0;
    

        public String m_strKeyOfData = "";
        public String m_strScripDescription = "";

        public tagInfoFeedMCXIndex()
        {          
            m_nMCXOpenRate = 0;
            m_nMCXHighRate = 0;
            m_nMCXLowRate = 0;
            m_nMCXCloseRate = 0;
             
            m_strKeyOfData = "";
            m_strScripDescription = "";
          

        }//end...
         //5107
        public Int16 Update(Int32 f_nMsgTimeStamp, Stream f_objDataInputStream)
        {
            try
            {
                // The reader is not disposed, since disposing it would also close the caller's
                // stream.
                BinaryReader iostream = new BinaryReader(f_objDataInputStream);
                // Every integer arrives in network (big-endian) order, and NetworkToHostOrder
                // converts it to host order before it is stored.
                m_nFTCode = IPAddress.NetworkToHostOrder(iostream.ReadInt32());
                // The name is read straight from the underlying stream between the first and
                // second integer, so its 21 bytes sit in that position on the wire.
                f_objDataInputStream.Read(m_btMCXIndexName, 0, 21);
                m_nMCXLastTradedPrice = IPAddress.NetworkToHostOrder(iostream.ReadInt32());
                m_nMCXOpenRate = IPAddress.NetworkToHostOrder(iostream.ReadInt32());
                m_nMCXHighRate = IPAddress.NetworkToHostOrder(iostream.ReadInt32());
                m_nMCXLowRate = IPAddress.NetworkToHostOrder(iostream.ReadInt32());
                m_nMCXCloseRate = IPAddress.NetworkToHostOrder(iostream.ReadInt32());
                m_nMCXPreviousClosingIndex = IPAddress.NetworkToHostOrder(iostream.ReadInt32());

                // An FT code of 4944 gives the key "4944:0", the one value UpdateMarketWatchIndex
                // acts on.
                m_strKeyOfData = createKey(m_nFTCode);

                    // UpdateMarketWatchIndex catches its own exceptions, so a failure there
                    // neither stops SetValues nor changes the return value.
                    UpdateMarketWatchIndex();


                
                SetValues(f_nMsgTimeStamp);

                return 0;
            }
            catch (Exception)
            {
                // An exception from reading or from SetValues returns -1. Fields read before the
                // failure keep their new values.
                return -1;
            }
        }//end..


        //==> This function is called to set the values in the data structutures and pass to the concerned datadiplay form
        //==> for clinet synchronization.
        private void SetValues(Int32 f_nMsgTimeStamp)
        {
            DataList objCurrentPgMWData = AppConstants.m_objCurrentPgMWDatalist;

            // Index entries are looked up with the segment fixed at 2 and the instrument fixed at
            // AppConstants.STR_MINUS_ONE, joined with STR_STAR, rather than with ids from the
            // message.
            MarketWatchData objScripMarketWatchData = (MarketWatchData)objCurrentPgMWData.GetData(2 + AppConstants.STR_STAR + AppConstants.STR_MINUS_ONE + AppConstants.STR_STAR + m_strKeyOfData);
            if (objScripMarketWatchData != null)
            {
                objScripMarketWatchData.m_bShowNegativeValue = true;    
                // The last traded price shown is the close rate, while the close column gets the
                // previous closing index. The same pair drives net and percent change below.
                objScripMarketWatchData.LTP = Utilities.GetPrice(m_nMCXCloseRate, objScripMarketWatchData.PriceMultiplier, true);

                objScripMarketWatchData.LUT = Utilities.ConvertToTime(f_nMsgTimeStamp);
                objScripMarketWatchData.Open = Utilities.GetPrice(m_nMCXOpenRate, objScripMarketWatchData.PriceMultiplier, true);
                objScripMarketWatchData.High = Utilities.GetPrice(m_nMCXHighRate, objScripMarketWatchData.PriceMultiplier, true);
                objScripMarketWatchData.Low = Utilities.GetPrice(m_nMCXLowRate, objScripMarketWatchData.PriceMultiplier, true);
                objScripMarketWatchData.Close = Utilities.GetPrice(m_nMCXPreviousClosingIndex, objScripMarketWatchData.PriceMultiplier, true);
               

                int f_iRow = objScripMarketWatchData.RowIndex;
                AppConstants.fMarketWatch.paMarketWatchRows[f_iRow].DisplayMarketWatchData(objScripMarketWatchData);
              
                if (AppConstants.fMWDetails != null || AppConstants.fBestFiveDetails != null)
                {
                    if (AppConstants.fMarketWatch.m_strSelectedScripToken.StartsWith(2 + AppConstants.STR_STAR + AppConstants.STR_MINUS_ONE + AppConstants.STR_STAR + m_strKeyOfData))
                    {
                        objScripMarketWatchData.Open = Utilities.GetPrice(m_nMCXOpenRate, objScripMarketWatchData.PriceMultiplier, true);
                        objScripMarketWatchData.High = Utilities.GetPrice(m_nMCXHighRate, objScripMarketWatchData.PriceMultiplier, true);
                        objScripMarketWatchData.Low = Utilities.GetPrice(m_nMCXLowRate, objScripMarketWatchData.PriceMultiplier, true);
                        objScripMarketWatchData.Close = Utilities.GetPrice(m_nMCXPreviousClosingIndex, objScripMarketWatchData.PriceMultiplier, true);

                        // Each open details form is updated independently, so either can be open
                        // without the other.
                        if (AppConstants.fMWDetails != null)
                        {
                           AppConstants.fMWDetails.SetData(objScripMarketWatchData);
                        }
                        if (AppConstants.fBestFiveDetails != null)
                        {
                            AppConstants.fBestFiveDetails.SetData(objScripMarketWatchData, Utilities.GetNetChangeValue(m_nMCXCloseRate, m_nMCXPreviousClosingIndex, objScripMarketWatchData.PriceMultiplier, true), Utilities.GetPercentChangeValue(m_nMCXCloseRate, m_nMCXPreviousClosingIndex, true), "", "", "", "");
                        }
                    }
  
                }
                   
            }

            // Alerts are checked for every message with this key, even without a market watch
            // entry, using the close rate as the price.
            if (ProcessMessage.m_profilelist.ifAlertExists(m_strKeyOfData))
                ProcessMessage.m_profilelist.checkAlerts(m_strKeyOfData, m_nMCXCloseRate, f_nMsgTimeStamp);

        }//end SetValues...


        //==> To generate Key Of Data
        private string createKey(int iFTCode)
        {
            StringBuilder sbf = new StringBuilder();

            return sbf.Append(iFTCode).Append(":0").ToString();
        }//end createKey...

        //==> To update the MCX index in Marketwatch
        private void UpdateMarketWatchIndex()
        {
            try
            {
                // Only the entry with FT code 4944 updates the index banner; other index messages
                // go straight on to SetValues.
                if (m_strKeyOfData.Trim().Equals("4944:0"))
                {
                    // The banner formats values with a fixed 2 instead of a market watch entry's
                    // multiplier.
                    string strIndexValue = Utilities.GetPrice(m_nMCXCloseRate, 2, false);
                    Index objScripIndex = (Index)ProcessMessage.m_Indexlist.GetData(AppConstants.m_strMCXINDEX);
                    if (objScripIndex != null)
                    {
                        StringBuilder sbf = new StringBuilder();
                        // The sign is chosen from close minus previous close, and the amount
                        // passed to GetPrice is kept positive. With close 1500 and previous 1450,
                        // 50 is shown with "+" and colour 1. With close 1450 and previous 1500,
                        // previous minus close gives 50, shown with "-" and colour 2. Equal values
                        // show a literal "0.00" with colour 3.
                        if (m_nMCXCloseRate - m_nMCXPreviousClosingIndex > 0)
                        {
                            objScripIndex.m_strIndexValue = sbf.Append(strIndexValue).Append("(").Append("+").Append(Utilities.GetPrice(m_nMCXCloseRate - m_nMCXPreviousClosingIndex, 2, false)).Append(")").ToString();
                            objScripIndex.m_nColor = 1;
                        }
                        else if (m_nMCXCloseRate - m_nMCXPreviousClosingIndex < 0)
                        {
                            objScripIndex.m_strIndexValue = sbf.Append(strIndexValue).Append("(").Append("-").Append(Utilities.GetPrice(m_nMCXPreviousClosingIndex - m_nMCXCloseRate, 2, false)).Append(")").ToString();
                            objScripIndex.m_nColor = 2;
                        }
                        else
                        {
                            objScripIndex.m_strIndexValue = sbf.Append(strIndexValue).Append("(").Append("0.00").Append(")").ToString();
                            objScripIndex.m_nColor = 3;
                        }
                        // The index watch is redrawn only when the index object was found in
                        // ProcessMessage.m_Indexlist.
                        AppConstants.fMarketWatch.DisplayIndexWatch();
                    }
                }
            }
            catch (Exception) { }
        }//end function UpdateMarketWatchIndex()

    }//end class tagInfoFeedMCXIndex


}//end namespace SOLRILIN.Constants
