/*
 * Decodes one market feed record from a BinaryReader into this object's fields, in either a
 * single-level touchline layout or a five-level best-bid/offer layout, and then pushes the result
 * to the screen. Both update methods read the fields strictly in wire order. They take each
 * field's encoding from a parallel array of type codes that starts at index 5, and advance the
 * stream and the array in lockstep. After parsing, they build a lookup key from the code, market
 * type, series and segment. SetValues uses that key to find the matching market-watch row, refresh
 * it and any open details form, and then run the alert check.
 */
using System;
using System.IO;
using System.Text;

using SOLRILIN;
namespace SOLRILIN.Constants
{
    /// <summary>
    /// Mutable holder for one decoded record. The update methods overwrite its fields in place and
    /// return 0 on success or -1 when any read or later step throws.
    /// </summary>
    public class tagInfoFeedMCXSXEQTouchlineInfo
    {
        /// <summary>
        /// Read first from the stream; it leads the lookup key built by createkey.
        /// </summary>
        private int m_nFTCode;
        private short m_nMarketType;

        private int m_nUniqueIdentifier;
        private byte[] m_btSymbol;
        private byte[] m_btSeries;
        private short m_nIndicativeFlag;
        private int m_nReserved1;
        private int m_nReserved2;
        private byte[] m_btReserved3; 
        /// <summary>
        /// After an update, this holds the digit count produced by GetPriceMultiplier, not the raw
        /// value read from the stream.
        /// </summary>
        private long m_lDecimalLocator;
        /// <summary>
        /// The four depth arrays share the length set by the constructor. Index 0 is the level
        /// shown in the market-watch row.
        /// </summary>
        private int[] m_nBuyQty;
        private int[] m_nBuyPrice;
        private int[] m_nSellQty;
        private int[] m_nSellPrice;
        private int m_nLTP;
        private int m_nLTQ;
        private byte[] m_btLTT;
        private int m_nATP;
        private int m_nTTQ;
        private int m_nReserved4;
        private int m_nOpenPrice;
        private int m_nHighPrice;
        private int m_nLowPrice;
        private int m_nClosePrice;
        private long m_lValue;
        private byte[] m_btPQU; 
        private long m_lQL; 
        private int m_nPCP; 
        /// <summary>
        /// This field, the one below and the trade count are read only by UpdateLLFBestFive. After
        /// a touchline update they still hold whatever the last best-five update or the constructor
        /// left.
        /// </summary>
        private long m_lTBQ; 
        private long m_lTSQ; 
        private int m_nNumberOfTrades; 
        private int m_nReserved5; 
        private byte[] m_btInstrumentName;
        private byte[] m_btReserved6;
		/// <summary>
		/// Key from createkey; it is empty outside the SEGMENT_MCXSX segment. SetValues prefixes it
		/// with the segment and instrument ids for the row lookup, while the alert calls use it
		/// bare.
		/// </summary>
		private string m_strKeyOfData;

		//for new constant/cfmcrow logic
		private int m_nSegId;
		/// <summary>
		/// Segment and instrument ids copied from the update call. They form the first two parts of
		/// the lookup key, and the segment decides whether createkey yields a non-empty key.
		/// </summary>
		private int m_nInstId;

		/// <summary>
		/// iNoOfBestBuySell sets the depth array length. UpdateLLFTouchline fills index 0 only,
		/// while UpdateLLFBestFive writes indices 0 to 4 and so needs a length of at least 5; with
		/// less, the index throws and that method returns -1. SetValues also picks the best-five
		/// form overload by whether this length is 1.
		/// </summary>
		public tagInfoFeedMCXSXEQTouchlineInfo(int iNoOfBestBuySell)
		{
			m_nFTCode = 0;
			m_nMarketType = 0;
			m_nUniqueIdentifier = 0;
			// Byte buffers are sized one past the field length noted beside them. The update
			// methods replace each reference with the array returned by processDataTypeString, so
			// these sizes matter only before the first update.
			m_btSymbol = new byte[13]; //12 len
			m_btSeries = new byte[3]; //2 len
			m_nIndicativeFlag = 0;
			m_nReserved1 = 0;
			m_nReserved2 = 0;
			m_btReserved3 = new byte[3]; //2 len
			m_lDecimalLocator = 0;
			m_nBuyQty = new int[iNoOfBestBuySell];
			m_nBuyPrice = new int[iNoOfBestBuySell];
			m_nSellQty = new int[iNoOfBestBuySell];
			m_nSellPrice = new int[iNoOfBestBuySell];
			m_nLTP = 0;
			m_nLTQ = 0;
			m_btLTT = new byte[31]; //30 len
			m_nATP = 0;
			m_nTTQ = 0;
			m_nReserved4 = 0;
			m_nOpenPrice = 0;
			m_nHighPrice = 0;
			m_nLowPrice = 0;
			m_nClosePrice = 0;
			m_strKeyOfData = ""; //used to store the key so that we can remove the data from list
			m_lValue = 0;
			m_btPQU = new byte[21]; //20 len
			m_lQL = 0;
			m_nPCP = 0;
			m_lTBQ = 0;
			m_lTSQ = 0;
			m_nNumberOfTrades = 0;
			m_nReserved5 = 0;
			m_btInstrumentName = new byte[11]; //10 len
			m_btReserved6 = new byte[10]; //10 len

			//for new constant
			m_nSegId = 0;
			m_nInstId = 0;
		}

		/// <summary>
		/// Parses the single-level layout: one buy and sell quantity and price, then the summary
		/// fields, without the three best-five-only fields. Returns 0 after SetValues completes and
		/// -1 if anything throws. On failure, the reader has already consumed part of the record,
		/// and the fields read so far keep their new values.
		/// </summary>
		public short UpdateLLFTouchline(int f_nSegId, int f_nInstId,int f_nMsgTimeStamp, System.IO.BinaryReader f_objBinaryReader, int f_nBaseValue, int[] f_nHeaderDataType)
        {
            try
            {
				m_nSegId = f_nSegId;
				m_nInstId = f_nInstId;

                // Type codes for this record start at index 5; entries 0 to 4 are not read here.
                // Every read below is followed by cnt++ so the next type code lines up with the
                // next field in the stream, and reordering or dropping a read shifts every later
                // field.
                int cnt = 5;
                
                this.m_nFTCode = Utilities.processDataType(f_objBinaryReader, (f_nHeaderDataType[cnt]), f_nBaseValue);
                cnt++;
                this.m_nMarketType = (short)(Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue));
                cnt++;
                this.m_nUniqueIdentifier = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                cnt++;
                // String fields pass their fixed wire length, 12 here, instead of the base value.
                this.m_btSymbol = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[cnt], 12);
                cnt++;
                this.m_btSeries = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[cnt], 2);
                cnt++;
                this.m_nIndicativeFlag = (short)(Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue));
                cnt++;
                this.m_nReserved1 = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                cnt++;
                this.m_nReserved2 = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                cnt++;
                this.m_btReserved3 = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[cnt], 2);
                cnt++;
                this.m_lDecimalLocator = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                // The raw locator is reduced to a digit count; for example, 10000 becomes 4, and a
                // value below 10 such as 2 stays 2.
                this.m_lDecimalLocator = GetPriceMultiplier(this.m_lDecimalLocator);
                cnt++;
                // A single pass reads level 0 in the order buy qty, buy price, sell qty, sell
                // price, consuming four type codes.
                for (int i = 0; i < 1; i++)
                {
                    this.m_nBuyQty[i] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                    cnt++;
                    this.m_nBuyPrice[i] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                    cnt++;
                    this.m_nSellQty[i] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                    cnt++;
                    this.m_nSellPrice[i] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                    cnt++;
                }
                // From here the summary fields follow in the same order as the best-five layout,
                // minus TBQ, TSQ and the trade count.
                this.m_nLTP = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                cnt++;
                this.m_nLTQ = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                cnt++;
                this.m_btLTT = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[cnt], 30);
                cnt++;
                this.m_nATP = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                cnt++;
                this.m_nTTQ = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                cnt++;
                this.m_nReserved4 = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                cnt++;
                this.m_nOpenPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                cnt++;
                this.m_nHighPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                cnt++;
                this.m_nLowPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                cnt++;
                this.m_nClosePrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                cnt++;
                this.m_lValue = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                cnt++;
                this.m_btPQU = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[cnt], 20);
                cnt++;
                this.m_lQL = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                cnt++;
                this.m_nPCP = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                cnt++;
                this.m_nReserved5 = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                cnt++;
                this.m_btInstrumentName = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[cnt], 10);
                cnt++;
                this.m_btReserved6 = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[cnt], 10);
                cnt++;

                // Series bytes pass through RemoveNull before joining the key. The key must be
                // built before SetValues, because both the row lookup and the alert check use it.
                this.m_strKeyOfData = createkey(this.m_nFTCode, this.m_nMarketType, Utilities.RemoveNull(this.m_btSeries), this.m_nSegId);

                // SetValues runs inside the try, so an exception from the display or alert code
                // also turns the result into -1.
                SetValues(f_nMsgTimeStamp);
                return 0;
            }
            catch (System.Exception )
            {
                return (-1);
            }
        }


		/// <summary>
		/// Parses the five-level layout. The leading fields and the summary match
		/// UpdateLLFTouchline, but the depth block holds 20 fields and the summary adds TBQ, TSQ
		/// and the trade count. The return convention is the same: 0 on success, -1 on any
		/// exception, with the reader left part way through.
		/// </summary>
		public short UpdateLLFBestFive(int f_nSegId, int f_nInstId, int f_nMsgTimeStamp, BinaryReader f_objBinaryReader, int f_nBaseValue, int[] f_nHeaderDataType)
        {
            try
            {
				m_nSegId = f_nSegId;
				m_nInstId = f_nInstId;

                int cnt = 5;//this is to start from 5th index where data of iFTCode is stored

                this.m_nFTCode = Utilities.processDataType(f_objBinaryReader, (f_nHeaderDataType[cnt]), f_nBaseValue);
                cnt++;
                this.m_nMarketType = (short)(Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue));
                cnt++;
                this.m_nUniqueIdentifier = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                cnt++;
                this.m_btSymbol = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[cnt], 12);
                cnt++;
                this.m_btSeries = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[cnt], 2);
                cnt++;
                this.m_nIndicativeFlag = (short)(Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue));
                cnt++;
                this.m_nReserved1 = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                cnt++;
                this.m_nReserved2 = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                cnt++;
                this.m_btReserved3 = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[cnt], 2);
                cnt++;
                this.m_lDecimalLocator = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                this.m_lDecimalLocator = GetPriceMultiplier(this.m_lDecimalLocator);
                cnt++;
                // Depth type codes are indexed from cnt without advancing it. Buy level i uses
                // cnt+2i and cnt+2i+1, so with cnt at 15, level 0 uses codes 15 and 16 and level 4
                // uses 23 and 24.
                for (int i = 0; i < 5; i++)
                {
                    this.m_nBuyQty[i] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[(2 * i) + cnt], f_nBaseValue);

                    this.m_nBuyPrice[i] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[(2 * i) + cnt + 1], f_nBaseValue);
                }
                
                // Sell levels follow all five buy levels, so their codes sit 10 further on: level
                // 0 at cnt+10 and cnt+11, and level 4 at cnt+18 and cnt+19, i.e. 33 and 34 with
                // cnt at 15.
                for (int i = 0; i < 5; i++)
                {
                    this.m_nSellQty[i] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[(2 * i) + 10 + cnt], f_nBaseValue);

                    this.m_nSellPrice[i] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[(2 * i) + 10 + cnt + 1], f_nBaseValue);
                }
                // Moves cnt past the 20 depth codes, from 15 to 35, so LTP reads the next code in
                // line.
                cnt += 20;

                this.m_nLTP = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                cnt++;
                this.m_nLTQ = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                cnt++;
                this.m_btLTT = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[cnt], 30);
                cnt++;
                this.m_nATP = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                cnt++;
                this.m_nTTQ = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                cnt++;
                this.m_nReserved4 = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                cnt++;
                this.m_nOpenPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                cnt++;
                this.m_nHighPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                cnt++;
                this.m_nLowPrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                cnt++;
                this.m_nClosePrice = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                cnt++;
                this.m_lValue = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                cnt++;
                this.m_btPQU = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[cnt], 20);
                cnt++;
                this.m_lQL = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                cnt++;
                this.m_nPCP = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                cnt++;
                // These three fields are read only in this layout; the touchline parser skips
                // them.
                this.m_lTBQ = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                cnt++;
                this.m_lTSQ = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                cnt++;
                this.m_nNumberOfTrades = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                cnt++;
                this.m_nReserved5 = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[cnt], f_nBaseValue);
                cnt++;
                this.m_btInstrumentName = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[cnt], 10);
                cnt++;
                this.m_btReserved6 = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[cnt], 10);
                cnt++;

                // Built the same way as in the touchline path, so both layouts find the same
                // market-watch entry.
                this.m_strKeyOfData = createkey(this.m_nFTCode, this.m_nMarketType, Utilities.RemoveNull(this.m_btSeries), this.m_nSegId);

                SetValues(f_nMsgTimeStamp);
                return 0;
            }
            catch (Exception)
            {
                return (-1);
            }
        }

        /// <summary>
        /// Copies decoded values into the market-watch entry for this record, if one is listed on
        /// the current page. It then redraws that row, refreshes the details forms when this record
        /// is the selected one, and finally checks alerts. Prices are scaled with the entry's own
        /// PriceMultiplier, not with m_lDecimalLocator.
        /// </summary>
        private void SetValues(int f_nMsgTimeStamp)
        {
            DataList objCurrentPgMWDatalist = AppConstants.m_objCurrentPgMWDatalist;
            // The lookup key is segment, instrument and record key joined by '*'. For example,
            // segment 3, instrument 1 and key "500:1:AB:" give "3*1*500:1:AB:".
            MarketWatchData objMarketWatchData = (MarketWatchData)objCurrentPgMWDatalist.GetData(this.m_nSegId + "*" + this.m_nInstId + "*" + this.m_strKeyOfData);
            int iRowIndex = 0;

            // With no entry on the current page, the screen update is skipped, but the alert check
            // after this block still runs.
            if (objMarketWatchData != null)
            {
                objMarketWatchData.m_bShowNegativeValue = true;
				// Only level 0 of the depth arrays feeds the row.
				objMarketWatchData.BuyPrice = Utilities.GetPrice(this.m_nBuyPrice[0], objMarketWatchData.PriceMultiplier, true);
				objMarketWatchData.SellPrice = Utilities.GetPrice(this.m_nSellPrice[0], objMarketWatchData.PriceMultiplier, true);
                objMarketWatchData.BuyQty = Utilities.GetQtyValue(this.m_nBuyQty[0]);
                objMarketWatchData.SellQty = Utilities.GetQtyValue(this.m_nSellQty[0]);
				// The LTP column is filled from m_nClosePrice and the Close column from m_nPCP;
				// m_nLTP is not read here.
				objMarketWatchData.LTP = Utilities.GetPrice(this.m_nClosePrice, objMarketWatchData.PriceMultiplier, true);
				// LUT comes from the message timestamp passed in, not from the LTT bytes in the
				// record.
				objMarketWatchData.LUT = Utilities.ConvertToTime(f_nMsgTimeStamp);
                objMarketWatchData.Volume = Utilities.GetQtyValue(this.m_nTTQ);
                objMarketWatchData.Open = Utilities.GetPrice(this.m_nOpenPrice, objMarketWatchData.PriceMultiplier, true);
                objMarketWatchData.High = Utilities.GetPrice(this.m_nHighPrice, objMarketWatchData.PriceMultiplier, true);
                objMarketWatchData.Low = Utilities.GetPrice(this.m_nLowPrice, objMarketWatchData.PriceMultiplier, true);
                objMarketWatchData.Close = Utilities.GetPrice(this.m_nPCP, objMarketWatchData.PriceMultiplier, true);

                iRowIndex = objMarketWatchData.RowIndex;
                // The entry's RowIndex picks which row control to redraw, so it must be a valid
                // index into paMarketWatchRows.
                AppConstants.fMarketWatch.paMarketWatchRows[iRowIndex].DisplayMarketWatchData(objMarketWatchData);
                //update the Details form
                if (AppConstants.fMWDetails != null || AppConstants.fBestFiveDetails != null)
                {
                    // Prefix match: the selected token must begin with the same
                    // segment*instrument*key string used for the lookup.
                    if (AppConstants.fMarketWatch.m_strSelectedScripToken.StartsWith(this.m_nSegId + "*" + this.m_nInstId + "*"+ this.m_strKeyOfData))
                    {
						objMarketWatchData.Volume = Utilities.GetQtyValue(this.m_nTTQ);
						objMarketWatchData.Open = Utilities.GetPrice(this.m_nOpenPrice, objMarketWatchData.PriceMultiplier, true);
						objMarketWatchData.High = Utilities.GetPrice(this.m_nHighPrice, objMarketWatchData.PriceMultiplier, true);
						objMarketWatchData.Low = Utilities.GetPrice(this.m_nLowPrice, objMarketWatchData.PriceMultiplier, true);
						objMarketWatchData.Close = Utilities.GetPrice(this.m_nPCP, objMarketWatchData.PriceMultiplier, true);

                        if (AppConstants.fBestFiveDetails != null)
                        {
                            if (m_nBuyQty.Length == 1)
                            {
								// A length of 1 means the object was built for a single level. The
								// form then gets the net and percent change of m_nClosePrice
								// against m_nPCP, two empty strings, the average price and the
								// value.
								AppConstants.fBestFiveDetails.SetData(objMarketWatchData, 
                                    Utilities.GetNetChangeValue(m_nClosePrice, m_nPCP, objMarketWatchData.PriceMultiplier, true), 
                                    Utilities.GetPercentChangeValue(this.m_nClosePrice, this.m_nPCP, true),
                                    "", "", Utilities.GetPrice(this.m_nATP, objMarketWatchData.PriceMultiplier, true)
                                    , Utilities.GetPrice(this.m_lValue, 4, false));
                            }
                            else
                            {
                                // Otherwise, the full depth arrays go to the form with the entry's
                                // multiplier, plus TBQ and TSQ. In both branches the value is
                                // scaled with a fixed 4, unlike the prices.
                                AppConstants.fBestFiveDetails.SetData(objMarketWatchData, this.m_nBuyQty, this.m_nSellQty,
                                    this.m_nBuyPrice, this.m_nSellPrice,
									objMarketWatchData.PriceMultiplier, Utilities.GetNetChangeValue(m_nClosePrice, m_nPCP, objMarketWatchData.PriceMultiplier, true), 
                                    Utilities.GetPercentChangeValue(this.m_nClosePrice, this.m_nPCP, true),
                                    Utilities.GetQtyValue(this.m_lTBQ),
									Utilities.GetQtyValue(this.m_lTSQ), Utilities.GetPrice(this.m_nATP, objMarketWatchData.PriceMultiplier, true), Utilities.GetPrice(this.m_lValue, 4, false), true);  
                            }

                        }
                    }
                }
            }
            //check for alert
            if (ProcessMessage.m_profilelist.ifAlertExists(this.m_strKeyOfData))
                ProcessMessage.m_profilelist.checkAlerts(this.m_strKeyOfData, this.m_nClosePrice, f_nMsgTimeStamp);
        }//end SetValues()


        /// <summary>
        /// Turns a locator into a count of decimal digits by dividing by 10 until the value reaches
        /// 1. Inputs below 10, including 0 and negatives, are returned unchanged. Example: 1000
        /// goes 100, 10, 1 in three passes, so the result is 3.
        /// </summary>
        private int GetPriceMultiplier(long f_nPriceMultiplier)
        {
            int nCount=0;
            if (f_nPriceMultiplier < 10)
                return (int)f_nPriceMultiplier;

            do
            {
                nCount++;
                f_nPriceMultiplier /= 10;

            } while (f_nPriceMultiplier != 1);

            return nCount;
         
        }

        /// <summary>
        /// For the SEGMENT_MCXSX segment, builds "FTCode:MarketType:Series:" with a trailing colon;
        /// for example, 500, 1 and "AB" give "500:1:AB:". Any other segment gets an empty string,
        /// so all its records share the bare segment*instrument* lookup prefix.
        /// </summary>
        private string createkey(int iFTCode, int sMarketType,string sSeries, int f_nSegmentId)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            if (f_nSegmentId == AppConstants.SEGMENT_MCXSX)//EQD
            {
                return sb.Append(iFTCode).Append(":").Append(sMarketType).Append(":").Append(sSeries).Append(":").ToString();
            }
            return sb.ToString();
        }
    } //end class tagInfoFeedMCXSXEQTouchlineInfo
} //end namespace SOLRILIN.Constants
