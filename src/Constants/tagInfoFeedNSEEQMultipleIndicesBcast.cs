/*
 * Decodes one index record from a multiple-indices broadcast and pushes it to the screens. Update
 * reads fixed-size big-endian fields from a raw stream, while UpdateLLF reads each field through
 * Utilities decoders chosen by a per-field data-type array. Both then build a key from the FT
 * code, refresh the index ticker when that key equals one fixed literal, and call SetValues.
 * SetValues looks the key up in the current market watch page and refreshes that row. When the row
 * is the selected scrip it also refreshes the detail windows, and it then checks price alerts; any
 * exception in the update methods makes them return -1.
 */
using System;
using System.Net;
using System.IO;
using System.Text;

namespace SOLRILIN.Constants
{
    public class tagInfoFeedNSEEQMultipleIndicesBcast
    {
        //data structure for index
        public int m_nFTCode;
        /// <summary>
        /// Index name buffer. The constructor gives it 18 bytes for the stream path, but UpdateLLF
        /// replaces it with whatever array processDataTypeString returns.
        /// </summary>
        public byte[] m_btIndexName = null;
        public int m_nCurrentIndexValue;
        public int m_nOpenIndexValue;
        public int m_nCloseIndexValue;
        public int m_nHighIndexValue;
        public int m_nLowIndexValue;
        public int m_nPercentChange;
        public int m_nYearlyHighIndexValue;
        public int m_nYearlyLowIndexValue;
        public int m_nPreviousClosingIndex;
        /// <summary>
        /// Key of the form FTCode:0, built by createKey. It is used for the market watch lookup,
        /// the ticker check and the alert lookup.
        /// </summary>
        public string m_strKeyOfData;
        public string m_strScripDescription;

        /// <summary>
        /// Zeroes all values and allocates the 18-byte name buffer that Update fills in place.
        /// </summary>
        public tagInfoFeedNSEEQMultipleIndicesBcast()
        {
            m_nFTCode = 0;
            m_btIndexName = new byte[18];
            m_nCurrentIndexValue = 0;
            m_nOpenIndexValue = 0;
            m_nCloseIndexValue = 0;
            m_nHighIndexValue = 0;
            m_nLowIndexValue = 0;
            m_nPercentChange = 0;
            m_nYearlyHighIndexValue = 0;
            m_nYearlyLowIndexValue = 0;
            m_nPreviousClosingIndex = 0;
            m_strKeyOfData = "";
            m_strScripDescription = "";
        }

        /// <summary>copies the data received from the exchange for this message structure to this structure
        /// and updates the same in the MarketWatchData attributes
        /// </summary>
        /// <param name="f_objStream">data received from the exchange for this message structure</param>
        /// <returns>0 on success, -1 on issue</returns>
        public short Update(int f_nMsgTimeStamp, Stream f_objStream)
        {
            try
            {
                // Raw Read calls and ReadInt32 calls share the stream position, so fields must be
                // read in exactly the wire order. Each integer is converted from network
                // (big-endian) byte order to host order.
                BinaryReader objBinaryReader = new BinaryReader(f_objStream);

                m_nFTCode = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());

                // Copies 18 bytes of index name straight from the stream into the existing buffer,
                // between the FT code and the current value.
                f_objStream.Read(m_btIndexName, 0, 18);

                m_nCurrentIndexValue = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nOpenIndexValue = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nCloseIndexValue = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nHighIndexValue = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nLowIndexValue = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nPercentChange = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nYearlyHighIndexValue = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nYearlyLowIndexValue = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
                m_nPreviousClosingIndex = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());

                // Example: an FT code of 26000 gives the key 26000:0.
                m_strKeyOfData = this.createKey(m_nFTCode);

                // Only a record whose key matches this one literal updates the index ticker on the
                // market watch; a record that gets this far still goes on to SetValues either way.
                if (m_strKeyOfData.Trim().Equals("3556:0"))
                {
                    this.UpdateMarketWatchIndex();
                }

                // SetValues runs after the key is built, since its lookups and alert check rely on
                // m_strKeyOfData.
                SetValues(f_nMsgTimeStamp);

                return 0;
            }
            catch (System.Exception)
            {
                // A read past the end of the stream or a failure inside the display calls lands
                // here; fields already read keep their new values.
                return -1;
            }
        }

        /// <summary>copies the data received from the exchange for this message structure to this structure
        /// and updates the same in the MarketWatchData attributes using low latency framework
        /// </summary>
        /// <param name="f_objBinaryReader">data received from the exchange for this message structure</param>
        /// <returns>0 on success, -1 on issue</returns>
        public short UpdateLLF(int f_nMsgTimeStamp, BinaryReader f_objBinaryReader, int f_nBaseValue, int[] f_nHeaderDataType)
        {
            try
            {
                // f_nHeaderDataType is indexed from 5 onward, one entry per field in read order.
                // Each entry tells processDataType how to decode that field.
                m_nFTCode = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[5], f_nBaseValue);

                // The name comes from processDataTypeString with 17 as its length argument, and
                // the returned array replaces the 18-byte buffer.
                m_btIndexName = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[6], 17);

                // On this path only open, close, high, low and previous close are read after the
                // name; the other values keep what they held before.
                m_nOpenIndexValue = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[7], f_nBaseValue);
                m_nCloseIndexValue = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[8], f_nBaseValue);
                m_nHighIndexValue = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[9], f_nBaseValue);
                m_nLowIndexValue = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[10], f_nBaseValue);
                m_nPreviousClosingIndex = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[11], f_nBaseValue);

                m_strKeyOfData = this.createKey(m_nFTCode);

                if (m_strKeyOfData.Trim().Equals("3556:0"))
                {
                    this.UpdateMarketWatchIndex();
                }

                SetValues(f_nMsgTimeStamp);

                return 0;
            }
            catch (System.Exception)
            {
                return -1;
            }
        }

        /// <summary>creates the unique data hash key from the parameters provided
        /// </summary>
        private string createKey(int f_nFTCode)
        {
            // Appends the FT code, a colon and a literal 0, so 26000 becomes 26000:0.
            System.Text.StringBuilder l_strbDataKey = new System.Text.StringBuilder();
            return (l_strbDataKey.Append(f_nFTCode).Append(":").Append("0").ToString());
        }

        /// <summary>copies the received values to the respective views - Market Watch window
        /// </summary>
        private void SetValues(int f_nMsgTimeStamp)
        {
            // Rows of the current page are keyed by the fixed prefix 4*-1* plus the record key,
            // e.g. 4*-1*26000:0. A null result means the index is not on this page, and only the
            // alert check runs.
            MarketWatchData objMWdata = (MarketWatchData)AppConstants.m_objCurrentPgMWDatalist.GetData(4 + "*-1*" + m_strKeyOfData);

            if (null != objMWdata)
            {
                objMWdata.m_bShowNegativeValue = false;

                // The row's last traded price is filled from the close value, scaled by the row's
                // PriceMultiplier through GetPrice; the previous close goes to Close below.
                objMWdata.LTP = Utilities.GetPrice(m_nCloseIndexValue, objMWdata.PriceMultiplier, false);
                objMWdata.LUT = Utilities.ConvertToTime(f_nMsgTimeStamp);

                objMWdata.Open = Utilities.GetPrice(m_nOpenIndexValue, objMWdata.PriceMultiplier, false);
                objMWdata.High = Utilities.GetPrice(m_nHighIndexValue, objMWdata.PriceMultiplier, false);
                objMWdata.Low = Utilities.GetPrice(m_nLowIndexValue, objMWdata.PriceMultiplier, false);
                objMWdata.Close = Utilities.GetPrice(m_nPreviousClosingIndex, objMWdata.PriceMultiplier, false);

                // The row is redrawn at its stored RowIndex, so RowIndex must lie within
                // paMarketWatchRows.
                AppConstants.fMarketWatch.paMarketWatchRows[objMWdata.RowIndex].DisplayMarketWatchData(objMWdata);

                if (null != AppConstants.fMWDetails || null != AppConstants.fBestFiveDetails)
                {
                    // Prefix match: the detail windows are refreshed only when the selected
                    // scrip's token starts with this row's lookup key.
                    if (AppConstants.fMarketWatch.m_strSelectedScripToken.StartsWith(4 + "*-1*" + m_strKeyOfData))
                    {
                        objMWdata.Open = Utilities.GetPrice(m_nOpenIndexValue, objMWdata.PriceMultiplier, false);
                        objMWdata.High = Utilities.GetPrice(m_nHighIndexValue, objMWdata.PriceMultiplier, false);
                        objMWdata.Low = Utilities.GetPrice(m_nLowIndexValue, objMWdata.PriceMultiplier, false);
                        objMWdata.Close = Utilities.GetPrice(m_nPreviousClosingIndex, objMWdata.PriceMultiplier, false);

                        if (null != AppConstants.fMWDetails)
                        {
                            AppConstants.fMWDetails.SetData(objMWdata);
                        }

                        if (null != AppConstants.fBestFiveDetails)
                        {
                            // Net and percent change are both computed from the close value
                            // against the previous close; the remaining four text arguments are
                            // left empty for an index.
                            AppConstants.fBestFiveDetails.SetData(objMWdata,
                                                               Utilities.GetNetChangeValue(m_nCloseIndexValue, m_nPreviousClosingIndex, objMWdata.PriceMultiplier, false),
                                                               Utilities.GetPercentChangeValue(m_nCloseIndexValue, m_nPreviousClosingIndex, false),
                                                               "", "", "", "");
                        }
                    }

                }
            }

            // Alerts are checked whether or not the index is on the current page, using the close
            // value and the message time stamp.
            if (ProcessMessage.m_profilelist.ifAlertExists(m_strKeyOfData) == true)
            {
                ProcessMessage.m_profilelist.checkAlerts(m_strKeyOfData, m_nCloseIndexValue, f_nMsgTimeStamp);
            }

        }

        /// <summary>
        /// Formats the close value with a multiplier of 2 and appends the signed change against the
        /// previous close in brackets. It then stores that text and a colour code on the index list
        /// entry and redraws the index watch; any exception is swallowed and the ticker stays as it
        /// was.
        /// </summary>
        private void UpdateMarketWatchIndex()
        {
            try
            {
                string l_strIndexValue = Utilities.GetPrice(m_nCloseIndexValue, 2, false);
                string l_strNetChange = "";
                short l_nIndexColor = 0;

                // Example: close 1500 and previous close 1450 give a difference of 50, so the text
                // is + followed by GetPrice of 50, with colour 1. A fall uses the positive
                // difference with a minus sign and colour 2, and no change gives 0.00 and colour
                // 3.
                if (this.m_nCloseIndexValue - this.m_nPreviousClosingIndex > 0)
                {
                    l_strNetChange = "+" + Utilities.GetPrice(this.m_nCloseIndexValue - this.m_nPreviousClosingIndex, 2, false);
                    l_nIndexColor = 1;
                }
                else if (this.m_nCloseIndexValue - this.m_nPreviousClosingIndex < 0)
                {
                    l_strNetChange = "-" + Utilities.GetPrice(this.m_nPreviousClosingIndex - this.m_nCloseIndexValue, 2, false);
                    l_nIndexColor = 2;
                }
                else
                {
                    l_strNetChange = "0.00";
                    l_nIndexColor = 3;
                }

                // The entry is looked up under AppConstants.m_strNSEINDEX; when none exists
                // nothing is displayed.
                Index l_objCurrIndex = (Index)ProcessMessage.m_Indexlist.GetData(AppConstants.m_strNSEINDEX);

                if (null != l_objCurrIndex)
                {
                    StringBuilder l_strbIndex = new StringBuilder();
                    l_objCurrIndex.m_strIndexValue = l_strbIndex.Append(l_strIndexValue).Append("(").Append(l_strNetChange).Append(")").ToString();
                    l_objCurrIndex.m_nColor = l_nIndexColor;
                    AppConstants.fMarketWatch.DisplayIndexWatch();
                }
            }
            catch (System.Exception)
            {
            }
        }
    }
}
