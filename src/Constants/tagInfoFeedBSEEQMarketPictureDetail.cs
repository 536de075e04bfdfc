/*
 * Decodes touchline and best-five market picture messages, each either from a fixed big-endian
 * stream or from a header-described variable layout, into one set of fields and pushes them to the
 * UI. The constructor's depth size decides which kind an instance serves: one level for touchline,
 * at least five for best five. Every update method stores the segment and instrument ids, reads
 * fields in wire order, builds the key "FTcode:" and calls SetValues. SetValues finds the market
 * watch row by segment*instrument*key, formats prices and quantities into it, refreshes the
 * selected scrip's detail windows and runs price alerts. Any exception makes an update method
 * return -1.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace SOLRILIN.Constants
{
	/// <summary>
	/// Packet received from gateway for BSEEQ Touchline.
	/// </summary>
	public class tagInfoFeedBSEEQMarketPictureDetail
	{
		#region Member Variables
		public int 	  m_nFTCode;
		/// <summary>
		/// Fixed-size buffers for the stream methods; the LLF methods replace them with arrays from
		/// processDataTypeString.
		/// </summary>
		public byte[] m_btScripId = new byte[13];
		public byte[] m_btGroupName = new byte[3];
		public int    m_nScripCode;
		public int    m_nOpenRate;
		public int    m_nHighRate;
		public int    m_nLowRate;
		public int    m_nCloseRate;
		public int    m_nNoOfTrades;
		public int    m_nTradedVolume;
		public int    m_nTradedValue;
		public int    m_nLastTradeQty;
		public int    m_nLastTradeRate;
		public int    m_nTotalBuyQty;
		public int    m_nTotalSellQty;
		public byte[] m_btTradeValueFlag;
		public byte[] m_btTrend;
		public int    m_nLowerCircuitLimit;
		public int    m_nUpperCircuitLimit;
		public int    m_nWeightedAverage;
		/// <summary>
		/// Depth arrays sized by the constructor argument; index 0 is the best level and is the
		/// only one SetValues puts into the row.
		/// </summary>
		private int[]  m_nBuyQty;
		private int[]  m_nBuyPrice;
		private int[]  m_nSellQty;
		private int[]  m_nSellPrice;
		public int    m_nPreviousCloseRate;
		private int	  m_nInstId;
		private int	  m_nSegmentId;
		public string m_strKeyOfData;
		#endregion
		
		#region Constructor
		/// <summary>
		/// iMarketorBestFiveBuySell sets the depth array length. The best-five methods write
		/// indices 0 to 4, so they need at least 5; otherwise the out-of-range write is caught and
		/// the method returns -1. SetValues picks its detail-window layout from whether this length
		/// is 1.
		/// </summary>
		public tagInfoFeedBSEEQMarketPictureDetail(int iMarketorBestFiveBuySell){

			m_nFTCode 				= 0;
			m_nScripCode 			= 0;
			m_nOpenRate 			= 0;
			m_nHighRate				= 0;
			m_nLowRate				= 0;
			m_nCloseRate			= 0;
			m_nNoOfTrades			= 0;
			m_nTradedVolume			= 0;
			m_nTradedValue			= 0;
			m_nLastTradeQty			= 0;
			m_nLastTradeRate		= 0;
			m_nTotalBuyQty			= 0;
			m_nTotalSellQty			= 0;
			m_btTradeValueFlag 		= new byte[1];
			m_btTrend 				= new byte[1];
			m_nLowerCircuitLimit	= 0;
			m_nUpperCircuitLimit	= 0;
			m_nWeightedAverage		= 0;
			m_nBuyQty				= new int[iMarketorBestFiveBuySell];
			m_nBuyPrice				= new int[iMarketorBestFiveBuySell];
			m_nSellQty				= new int[iMarketorBestFiveBuySell];
			m_nSellPrice			= new int[iMarketorBestFiveBuySell];
			m_nPreviousCloseRate	= 0;
			m_strKeyOfData			= "";
			
			m_nInstId				= 0;
			m_nSegmentId = 0;
		}
		#endregion

		/// <summary>
		/// The segment and instrument ids are stored first because SetValues uses them to form the
		/// row key.
		/// </summary>
		public short UpdateTouchline(int f_nSementId,int f_nInstId,int f_nMsgTimeStamp, Stream f_objDataInputStream)
		{
			try
			{
				m_nSegmentId = f_nSementId;
				m_nInstId  = f_nInstId ;
				BinaryReader objReader = new BinaryReader(f_objDataInputStream);
 
				// Touchline layout: 4-byte FT code, 13 scrip id bytes, 3 group bytes, ten 4-byte
				// values, the flag and trend bytes, weighted average, one depth level of four
				// ints, then previous close. That is 86 bytes in all. Total quantities and circuit
				// limits are absent and keep whatever values this instance last held.
				m_nFTCode = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				f_objDataInputStream.Read(m_btScripId, 0, 13);
				f_objDataInputStream.Read(m_btGroupName, 0, 3);
				m_nScripCode = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nOpenRate = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nHighRate = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nLowRate = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nCloseRate = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nNoOfTrades = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nTradedVolume = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nTradedValue = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nLastTradeQty = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nLastTradeRate = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				// Flag and trend are single raw bytes, stored without conversion.
				f_objDataInputStream.Read(m_btTradeValueFlag, 0, 1);
				f_objDataInputStream.Read(m_btTrend, 0, 1);
				m_nWeightedAverage = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				
				// One depth level, ordered buy price, buy quantity, sell price, sell quantity,
				// which differs from the field declaration order.
				for(int i = 0; i < 1; i++)
				{
					m_nBuyPrice[i] = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
					m_nBuyQty[i] = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
					m_nSellPrice[i] = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
					m_nSellQty[i] = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				}

				m_nPreviousCloseRate = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_strKeyOfData = createKey(m_nFTCode);

				SetValues(f_nMsgTimeStamp);

				return 0;

			}
			catch (Exception )
			{
				return -1;
			}
		}
		
		public short UpdateTouchlineLLF(int f_nSementId,int f_nInstId,int f_nMsgTimeStamp, BinaryReader f_objBinaryReader, int f_nBaseValue, int[] f_nHeaderDataType)
		{

			try
			{
				m_nSegmentId = f_nSementId;
				m_nInstId  = f_nInstId ;

				// Header entries 5 to 25 describe the touchline fields in the same order as the
				// stream layout, so the header array needs at least 26 entries.
				m_nFTCode  = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[5], f_nBaseValue);
				m_btScripId = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[6], 12);
				m_btGroupName = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[7], 2);
				m_nScripCode  = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[8], f_nBaseValue);
				m_nOpenRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[9], f_nBaseValue);
				m_nHighRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[10], f_nBaseValue);
				m_nLowRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[11], f_nBaseValue);
				m_nCloseRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[12], f_nBaseValue);
				m_nNoOfTrades = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[13], f_nBaseValue);
				m_nTradedVolume = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[14], f_nBaseValue);
				m_nTradedValue = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[15], f_nBaseValue);
				m_nLastTradeQty= Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[16], f_nBaseValue);
				m_nLastTradeRate= Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[17], f_nBaseValue);
				m_btTradeValueFlag = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[18], 1);
				m_btTrend = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[19], 1);
				m_nWeightedAverage = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[20], f_nBaseValue);

				for(int i = 0; i < 1; i++)
				{
					m_nBuyPrice[i] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[21], f_nBaseValue);
					m_nBuyQty[i] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[22], f_nBaseValue);
					m_nSellPrice[i] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[23], f_nBaseValue);
					m_nSellQty[i] =  Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[24], f_nBaseValue);
				}

				m_nPreviousCloseRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[25], f_nBaseValue);
				m_strKeyOfData = createKey(m_nFTCode);

				SetValues(f_nMsgTimeStamp);

				return 0;

			}
			catch (Exception )
			{
				return -1;
			}
		}

		public short UpdateBestFive(int f_nSegId,int f_nInstId,int f_nMsgTimeStamp, Stream f_objDataInputStream)
		{
			try
			{
				m_nSegmentId = f_nSegId;
				m_nInstId  = f_nInstId ;

				BinaryReader objReader = new BinaryReader(f_objDataInputStream);
				
				// The best-five layout adds total buy and sell quantities after the last trade
				// rate, and circuit limits before the weighted average, then five 16-byte depth
				// levels and previous close. That is 166 bytes in all. The key is built before the
				// rest is read, so it is already set if a later read fails.
				m_nFTCode = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_strKeyOfData = createKey(m_nFTCode);
				
				f_objDataInputStream.Read(m_btScripId, 0, 13);				 		
				f_objDataInputStream.Read(m_btGroupName, 0, 3);			 		
				m_nScripCode = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nOpenRate = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nHighRate = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nLowRate = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nCloseRate = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nNoOfTrades = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nTradedVolume = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nTradedValue = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nLastTradeQty = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nLastTradeRate = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nTotalBuyQty = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nTotalSellQty = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				f_objDataInputStream.Read(m_btTradeValueFlag, 0, 1);
				f_objDataInputStream.Read(m_btTrend, 0, 1);
				m_nLowerCircuitLimit = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nUpperCircuitLimit = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nWeightedAverage = IPAddress.NetworkToHostOrder(objReader.ReadInt32());

				for(int i = 0; i < 5; i++)
				{
					m_nBuyPrice[i] = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
					m_nBuyQty[i] = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
					m_nSellPrice[i] = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
					m_nSellQty[i] = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				}

				m_nPreviousCloseRate = IPAddress.NetworkToHostOrder(objReader.ReadInt32());

				SetValues(f_nMsgTimeStamp);

				return 0;

			}
			catch (Exception )
			{
				return -1;
			}
		}

		public short UpdateBestFiveLLF(int f_nSegId,int f_nInstId,int f_nMsgTimeStamp, BinaryReader f_objBinaryReader, int f_nBaseValue, int[] f_nHeaderDataType)
		{
		    
			try
			{
				m_nSegmentId = f_nSegId;
				m_nInstId  = f_nInstId ;

				// Header entries 5 to 24 cover the fields up to the weighted average. The counter
				// i then walks entries 25 to 44 for the five depth levels, four per level, and
				// previous close uses entry 45, so the header needs at least 46 entries.
				m_nFTCode = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[5], f_nBaseValue);
				m_strKeyOfData = createKey(m_nFTCode);

				m_btScripId = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[6], 12);
				m_btGroupName = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[7], 2);
				m_nScripCode = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[8], f_nBaseValue);
				m_nOpenRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[9], f_nBaseValue);
				m_nHighRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[10], f_nBaseValue);
				m_nLowRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[11], f_nBaseValue);
				m_nCloseRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[12], f_nBaseValue);
				m_nNoOfTrades = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[13], f_nBaseValue);
				m_nTradedVolume = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[14], f_nBaseValue);
				m_nTradedValue = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[15], f_nBaseValue);
				m_nLastTradeQty = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[16], f_nBaseValue);
				m_nLastTradeRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[17], f_nBaseValue);
				m_nTotalBuyQty = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[18], f_nBaseValue);
				m_nTotalSellQty = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[19], f_nBaseValue);
				m_btTradeValueFlag = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[20], 1);
				m_btTrend = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[21], 1);
				m_nLowerCircuitLimit = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[22], f_nBaseValue);
				m_nUpperCircuitLimit = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[23], f_nBaseValue);
				m_nWeightedAverage =  Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[24], f_nBaseValue);

				int i = 25;
				for(int j = 0; j < 5; j++)
				{
					m_nBuyPrice[j] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[i++], f_nBaseValue);
					m_nBuyQty[j] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[i++], f_nBaseValue);
					m_nSellPrice[j] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[i++], f_nBaseValue);
					m_nSellQty[j] = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[i++], f_nBaseValue);
				}

				m_nPreviousCloseRate = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[i], f_nBaseValue);

				SetValues(f_nMsgTimeStamp);

				return 0;

			}
			catch (Exception )
			{
				return -1;
			}
		}

		private void SetValues(int f_nMsgTimeStamp)
		{
			// Example: segment 1, instrument 2 and FT code 42 give "1*2*42:". A key absent from
			// the current market watch list skips all display work.
			string strKey = m_nSegmentId + "*" + m_nInstId + "*" + m_strKeyOfData;
			MarketWatchData objMWData = (MarketWatchData) AppConstants.m_objCurrentPgMWDatalist.GetData(strKey);
			if (objMWData != null)
			{
				objMWData.m_bShowNegativeValue = false;
				// Only the top depth level goes into the row; LTP comes from the close rate field
				// and Close shows the previous close.
				objMWData.BuyPrice = Utilities.GetPrice(m_nBuyPrice[0], objMWData.PriceMultiplier, false);
				objMWData.SellPrice = Utilities.GetPrice(m_nSellPrice[0], objMWData.PriceMultiplier, false);
				objMWData.BuyQty = Utilities.GetQtyValue(m_nBuyQty[0]);
				objMWData.SellQty = Utilities.GetQtyValue(m_nSellQty[0]);
				objMWData.LTP = Utilities.GetPrice(m_nCloseRate, objMWData.PriceMultiplier, false);
				// LUT comes from the message timestamp passed in, not from any field in the
				// packet.
				objMWData.LUT = Utilities.ConvertToTime(f_nMsgTimeStamp);
				objMWData.Volume = Utilities.GetQtyValue(m_nTradedVolume);
				objMWData.Open = Utilities.GetPrice(m_nOpenRate, objMWData.PriceMultiplier, false);
				objMWData.High = Utilities.GetPrice(m_nHighRate, objMWData.PriceMultiplier, false);
				objMWData.Low = Utilities.GetPrice(m_nLowRate, objMWData.PriceMultiplier, false);
				objMWData.Close = Utilities.GetPrice(m_nPreviousCloseRate, objMWData.PriceMultiplier, false);
				AppConstants.fMarketWatch.paMarketWatchRows[objMWData.RowIndex].DisplayMarketWatchData(objMWData);

				if (AppConstants.fMWDetails != null || AppConstants.fBestFiveDetails != null)
				{
					// StartsWith lets the selected token carry extra text after this key and still
					// match.
					if (AppConstants.fMarketWatch.m_strSelectedScripToken.StartsWith(strKey))
					{
						if (AppConstants.fMWDetails != null)
						{
							AppConstants.fMWDetails.SetData(objMWData);
						}
						if (AppConstants.fBestFiveDetails != null)
						{
							// A length of 1 marks a touchline instance, which sends only net
							// change, percent change and weighted average. Otherwise the full
							// depth arrays, total quantities and weighted average go to the
							// best-five window.
							if (m_nBuyQty.Length == 1)
							{
								AppConstants.fBestFiveDetails.SetData(
									objMWData,
									Utilities.GetNetChangeValue(m_nCloseRate, m_nPreviousCloseRate, objMWData.PriceMultiplier, false),
									Utilities.GetPercentChangeValue(m_nCloseRate, m_nPreviousCloseRate, false),
									"",
									"",
									Utilities.GetPrice(m_nWeightedAverage, objMWData.PriceMultiplier, false),
									"");
							}
							else
							{
								AppConstants.fBestFiveDetails.SetData(
									objMWData, m_nBuyQty, m_nSellQty, m_nBuyPrice, m_nSellPrice, objMWData.PriceMultiplier,
									Utilities.GetNetChangeValue(m_nCloseRate, m_nPreviousCloseRate, objMWData.PriceMultiplier, false),
									Utilities.GetPercentChangeValue(m_nCloseRate, m_nPreviousCloseRate, false),
									Utilities.GetQtyValue(m_nTotalBuyQty),
									Utilities.GetQtyValue(m_nTotalSellQty),
									Utilities.GetPrice(m_nWeightedAverage, objMWData.PriceMultiplier, false),
									"",
									false);
							}
						}
					}
				}
			}

			// Alerts run on the raw close rate whether or not a row was found.
			if (ProcessMessage.m_profilelist.ifAlertExists(m_strKeyOfData)==true)
			{
				ProcessMessage.m_profilelist.checkAlerts(m_strKeyOfData,m_nCloseRate,f_nMsgTimeStamp);
			}
		}	
		
		/// <summary>
		/// The key is the FT code followed by a colon, so 42 gives "42:". The index classes build
		/// "42:0" instead.
		/// </summary>
		private string createKey(int iFTCode)
		{
			StringBuilder sbKey = new StringBuilder();
			return sbKey.Append(iFTCode).Append(":").ToString() ;
		}
	} //class
} //namespace
