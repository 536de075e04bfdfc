/*
 * Decodes one big-endian instrument quote record from a stream into an instance's fields, then
 * pushes the decoded prices and quantities to the matching market watch row, the best five screen
 * and the alert check. UpdateTouchline reads a short record with one buy and one sell level.
 * UpdateBestFive reads a longer record with bid and ask totals, a trade count and five levels per
 * side. Both store the segment and instrument ids, build a colon key from header fields, and call
 * SetValues, which looks the row up by segment, instrument and key. Any exception while reading or
 * displaying becomes a return of -1.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using SOLRILIN.Constants;

namespace SOLRILIN.Constants
{
	/// <summary>
	/// One instance is reused across records, and each Update call overwrites only the fields it
	/// reads. Fields a call skips, such as the bid and ask totals in UpdateTouchline, keep values
	/// from an earlier record.
	/// </summary>
	public class tagInfoFeedMCXSXTouchline
	{
		private int m_nFTCode;
		private int m_nInstrumentIdentifier;
		private int m_nIdentifierOfTheUnderlying;
		private byte[] m_btMCXSESymbol;							//size 21 bytes
		private int m_nMCXSEContractExpiry;
		private int m_nMCXSEStrikePrice;
		private byte[] m_btMCXSEOptionType;						//size 3 bytes
		private int m_nMCXSELastTradedRate;
		private int m_nMCXSETempTBQ;
		private byte[] m_btMCXSELastTradedTime;					//size 26 bytes
		private int m_nMCXSEAverageTradedRate;
		private int m_nMCXSETotalVolumeTraded;
		private int m_nMCXSEOpenInterest;
		private int m_nMCXSEOpenRate;
		private int m_nMCXSEHighRate;
		private int m_nMCXSELowRate;
		private int m_nMCXSECloseRate;
		private long m_nMCXSEValue;
		private byte[] m_btMCXSERateUnit;						//size 21 bytes
		private int m_nMCXSETempTSQ;
		private int m_nMCXSEPreviousCloseRate;
		private long m_nMCXSETotalBidQty;
		private long m_nMCXSETotalAskQty;
		private int m_nMCXSENumberOfTrades;
		/// <summary>
		/// The four depth arrays share the length passed to the constructor. Index 0 is the level
		/// SetValues writes into the market watch row.
		/// </summary>
		private int[] m_nBuyQty;
		private int[] m_nBuyPrice;
		private int[] m_nSellQty;
		private int[] m_nSellPrice;
		private string m_strKeyOfData;
		private int m_nDivisionFactor;
		private int m_nDifference;

		private int m_nSegId;
		private int m_nInstId;

		/// <summary>
		/// iBestBuySellLength must be at least 1 for UpdateTouchline and at least 5 for
		/// UpdateBestFive. A shorter array makes the read loop throw, and the caller sees -1. The
		/// same length also picks which SetData overload the best five screen receives.
		/// </summary>
		public tagInfoFeedMCXSXTouchline(int iBestBuySellLength)
		{
			m_nFTCode = 0;
			m_nInstrumentIdentifier = 0;
			m_nIdentifierOfTheUnderlying = 0;
			m_btMCXSESymbol = new byte[21];
			m_nMCXSEContractExpiry = 0;
			m_nMCXSEStrikePrice = 0;
			m_btMCXSEOptionType = new byte[3];
			m_nMCXSELastTradedRate = 0;
			m_nMCXSETempTBQ = 0;
			m_btMCXSELastTradedTime = new byte[26];
			m_nMCXSEAverageTradedRate = 0;
			m_nMCXSETotalVolumeTraded = 0;
			m_nMCXSEOpenInterest = 0;
			m_nMCXSEOpenRate = 0;
			m_nMCXSEHighRate = 0;
			m_nMCXSELowRate = 0;
			m_nMCXSECloseRate = 0;
			m_nMCXSEValue = 0;
			m_btMCXSERateUnit = new byte[21];
			m_nMCXSETempTSQ = 0;
			m_nMCXSEPreviousCloseRate = 0;
			m_nMCXSETotalBidQty = 0;
			m_nMCXSETotalAskQty = 0;
			m_nMCXSENumberOfTrades = 0;
			m_nBuyQty = new int[iBestBuySellLength];
			m_nBuyPrice = new int[iBestBuySellLength];
			m_nSellQty = new int[iBestBuySellLength];
			m_nSellPrice = new int[iBestBuySellLength];
			m_strKeyOfData = "";
			m_nDivisionFactor = 4;
			m_nDifference = 315466200;
			m_nSegId = 0;
			m_nInstId = 0;
		}

		/// <summary>
		/// Returns 0 on success. Fields are read in wire order, so moving a line shifts every later
		/// field. The record spans 159 bytes: 12 for three ints, 21 for the symbol, 8, 3 for the
		/// option type, 8, 26 for the time, 28 for seven ints, 8 for the value, 21 for the rate
		/// unit, 8, then one buy pair and one sell pair of 8 bytes each.
		/// </summary>
		public short UpdateTouchline(int f_nSegId, int f_nInstId, int f_nMsgTimeStamp, Stream f_objStream, string f_strInstName)
		{
			try
			{
				m_nSegId = f_nSegId;
				m_nInstId = f_nInstId;
				// The reader advances the caller's stream, so the stream must be positioned at the
				// start of the record.
				BinaryReader l_objBinReader = new BinaryReader(f_objStream);
				// NetworkToHostOrder turns each big-endian value into host order, while text
				// fields are copied raw into fixed-size buffers.
				m_nFTCode = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				m_nInstrumentIdentifier = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				m_nIdentifierOfTheUnderlying = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				f_objStream.Read(m_btMCXSESymbol, 0, 21);
				m_nMCXSEContractExpiry = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				m_nMCXSEStrikePrice = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				f_objStream.Read(m_btMCXSEOptionType, 0, 3);
				m_nMCXSELastTradedRate = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				m_nMCXSETempTBQ = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				f_objStream.Read(m_btMCXSELastTradedTime, 0, 26);
				m_nMCXSEAverageTradedRate = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				m_nMCXSETotalVolumeTraded = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				m_nMCXSEOpenInterest = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				m_nMCXSEOpenRate = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				m_nMCXSEHighRate = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				m_nMCXSELowRate = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				m_nMCXSECloseRate = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				m_nMCXSEValue = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt64());
				f_objStream.Read(m_btMCXSERateUnit, 0, 21);
				m_nMCXSETempTSQ = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				m_nMCXSEPreviousCloseRate = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				
				// This record carries one price level per side, so the loop runs once whatever the
				// array length.
				for (int iInnerCount = 0; iInnerCount < 1; ++iInnerCount)
				{
					m_nBuyQty[iInnerCount] = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
					m_nBuyPrice[iInnerCount] = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				}
				for (int iInnerCount = 0; iInnerCount < 1; ++iInnerCount)
				{
					m_nSellQty[iInnerCount] = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
					m_nSellPrice[iInnerCount] = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				}
				m_strKeyOfData = createkey(m_nFTCode,m_nIdentifierOfTheUnderlying,m_nMCXSEContractExpiry,
					f_strInstName,m_nMCXSEStrikePrice,Utilities.RemoveNull(m_btMCXSEOptionType));
				// SetValues runs inside the try, so a failure while updating the screen also
				// returns -1.
				SetValues(f_nMsgTimeStamp);
				return 0;
			}
			catch (Exception)
			{
				return -1;
			}
		}

		/// <summary>
		/// Reads the same header as UpdateTouchline, reaching 143 bytes at the previous close rate.
		/// The two longs and the trade count bring it to 163 bytes, and five buy pairs then five
		/// sell pairs add 80 bytes, for 243 in all.
		/// </summary>
		public short UpdateBestFive(int f_nSegId, int f_nInstId, int f_nMsgTimeStamp, Stream f_objStream, string f_strInstName)
		{
			try
			{
				m_nSegId = f_nSegId;
				m_nInstId = f_nInstId;
				BinaryReader l_objBinReader = new BinaryReader(f_objStream);
				m_nFTCode = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				m_nInstrumentIdentifier = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				m_nIdentifierOfTheUnderlying = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				f_objStream.Read(m_btMCXSESymbol, 0, 21);
				m_nMCXSEContractExpiry = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				m_nMCXSEStrikePrice = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				f_objStream.Read(m_btMCXSEOptionType, 0, 3);
				// The key depends only on header values already decoded, so building it before the
				// remaining reads gives the same key UpdateTouchline would build.
				m_strKeyOfData = createkey(m_nFTCode,m_nIdentifierOfTheUnderlying,m_nMCXSEContractExpiry,
					f_strInstName,m_nMCXSEStrikePrice,Utilities.RemoveNull(m_btMCXSEOptionType));
				m_nMCXSELastTradedRate = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				m_nMCXSETempTBQ = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				f_objStream.Read(m_btMCXSELastTradedTime, 0, 26);
				m_nMCXSEAverageTradedRate = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				m_nMCXSETotalVolumeTraded = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				m_nMCXSEOpenInterest = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				m_nMCXSEOpenRate = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				m_nMCXSEHighRate = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				m_nMCXSELowRate = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				m_nMCXSECloseRate = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				m_nMCXSEValue = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt64());
				f_objStream.Read(m_btMCXSERateUnit, 0, 21);
				m_nMCXSETempTSQ = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				m_nMCXSEPreviousCloseRate = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				m_nMCXSETotalBidQty = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt64());
				m_nMCXSETotalAskQty = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt64());
				m_nMCXSENumberOfTrades = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				// Writes indexes 0 to 4, so all four arrays need length 5 or more.
				for (int iInnerCount = 0; iInnerCount < 5; ++iInnerCount)
				{
					m_nBuyQty[iInnerCount] = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
					m_nBuyPrice[iInnerCount] = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				}
				for (int iInnerCount = 0; iInnerCount < 5; ++iInnerCount)
				{
					m_nSellQty[iInnerCount] = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
					m_nSellPrice[iInnerCount] = IPAddress.NetworkToHostOrder(l_objBinReader.ReadInt32());
				}

				SetValues(f_nMsgTimeStamp);
				return 0;
			}
			catch (Exception)
			{
				return -1;
			}
		}

		/// <summary>
		/// If the lookup key is not in the current page's data list, nothing on screen changes, but
		/// the alert check at the end still runs.
		/// </summary>
		private void SetValues(int f_nMsgTimeStamp)
		{
			DataList l_mwlist = AppConstants.m_objCurrentPgMWDatalist;
			// The lookup key joins segment id, instrument id and the colon key with asterisks. For
			// example, segment 5, instrument 7 and key "1:2:3:X:100:CE:" give
			// "5*7*1:2:3:X:100:CE:".
			MarketWatchData l_mwData = (MarketWatchData)l_mwlist.GetData(m_nSegId + "*" + m_nInstId + "*" + m_strKeyOfData);
			if (l_mwData != null)
			{
				l_mwData.m_bShowNegativeValue=true;
				// Prices are scaled by the row's PriceMultiplier, and only level 0 of each side
				// reaches the row.
				l_mwData.BuyPrice = Utilities.GetPrice(m_nBuyPrice[0], l_mwData.PriceMultiplier,true);
				l_mwData.SellPrice = Utilities.GetPrice(m_nSellPrice[0], l_mwData.PriceMultiplier, true);
				l_mwData.BuyQty = Utilities.GetQtyValue(m_nBuyQty[0]);
				l_mwData.SellQty = Utilities.GetQtyValue(m_nSellQty[0]);
				// LTP takes the close rate field, while Close below takes the previous close rate.
				// The net and percent change values further down use this same pair.
				l_mwData.LTP = Utilities.GetPrice(m_nMCXSECloseRate, l_mwData.PriceMultiplier, true);
				l_mwData.LUT = Utilities.ConvertToTime(f_nMsgTimeStamp);
				l_mwData.Volume = Utilities.GetQtyValue(m_nMCXSETotalVolumeTraded) ;
				l_mwData.Open = Utilities.GetPrice(m_nMCXSEOpenRate, l_mwData.PriceMultiplier, true);
				l_mwData.High = Utilities.GetPrice(m_nMCXSEHighRate, l_mwData.PriceMultiplier, true);
				l_mwData.Low = Utilities.GetPrice(m_nMCXSELowRate, l_mwData.PriceMultiplier, true);
				l_mwData.Close = Utilities.GetPrice(m_nMCXSEPreviousCloseRate, l_mwData.PriceMultiplier, true);
				l_mwData.OpenInterest = Utilities.GetQtyValue(m_nMCXSEOpenInterest);
				int index = l_mwData.RowIndex;
				// The RowIndex stored on the data object picks which on-screen row is redrawn.
				AppConstants.fMarketWatch.paMarketWatchRows[index].DisplayMarketWatchData(l_mwData);

				// Best Five and Market watch details screen has to be updated
				if (AppConstants.fMWDetails != null || AppConstants.fBestFiveDetails != null)
				{
					string str = AppConstants.fMarketWatch.m_strSelectedScripToken;
					// The selected token is compared against the same lookup key, so the best five
					// screen updates only while it shows this instrument. An open fMWDetails alone
					// passes the outer test but updates nothing here.
					if (str.StartsWith(m_nSegId+"*"+ m_nInstId+"*"+m_strKeyOfData)
						&& AppConstants.fBestFiveDetails != null)
					{
						

						// Branches on the constructor's array length, not on which Update method
						// ran. With one level, the summary overload gets empty strings for values
						// this path does not pass. Longer arrays send the whole depth plus the
						// TempTBQ and TempTSQ quantities.
						if (m_nBuyQty.Length == 1)
						{
							AppConstants.fBestFiveDetails.SetData(l_mwData,
									Utilities.GetNetChangeValue(m_nMCXSECloseRate, m_nMCXSEPreviousCloseRate, l_mwData.PriceMultiplier, true),
									Utilities.GetPercentChangeValue(m_nMCXSECloseRate, m_nMCXSEPreviousCloseRate,true), "", "",
									Utilities.GetPrice(m_nMCXSEAverageTradedRate, l_mwData.PriceMultiplier, true), "");
						}
						else
						{
							AppConstants.fBestFiveDetails.SetData(l_mwData, m_nBuyQty, m_nSellQty, m_nBuyPrice, m_nSellPrice, l_mwData.PriceMultiplier, 
				Utilities.GetNetChangeValue(m_nMCXSECloseRate, m_nMCXSEPreviousCloseRate, l_mwData.PriceMultiplier, true),
				Utilities.GetPercentChangeValue(m_nMCXSECloseRate, m_nMCXSEPreviousCloseRate,true),
				Utilities.GetQtyValue(m_nMCXSETempTBQ),
				Utilities.GetQtyValue(m_nMCXSETempTSQ),
					Utilities.GetPrice(m_nMCXSEAverageTradedRate, l_mwData.PriceMultiplier, true),"", true);
						}

						AppConstants.fBestFiveDetails.SetOpenInterest(Utilities.GetQtyValue(m_nMCXSEOpenInterest));
					}
				}
			}

			// Alerts are checked against the raw, unscaled close rate and the message timestamp
			// whenever an alert exists for the key, whether or not a row was found.
			if (ProcessMessage.m_profilelist.ifAlertExists(m_strKeyOfData))
				ProcessMessage.m_profilelist.checkAlerts(m_strKeyOfData,m_nMCXSECloseRate,f_nMsgTimeStamp);
		}

		/// <summary>
		/// Appends a colon after each of the six values, trailing one included. For example, (1, 2,
		/// 3, "X", 100, "CE") gives "1:2:3:X:100:CE:". The row lookup and the alert check both use
		/// this exact string.
		/// </summary>
		private string createkey(int f_nFTCode, int f_nIdentifierOfTheUnderlying, int f_nExpiryDate, string f_strInstName, int f_nStrikePrice, string f_strOptionType)
		{
			StringBuilder l_strbldKey = new StringBuilder();
			return l_strbldKey.Append(f_nFTCode).Append(":").Append(f_nIdentifierOfTheUnderlying).Append(":").Append(f_nExpiryDate).Append(":").Append(f_strInstName).Append(":").Append(f_nStrikePrice).Append(":").Append(f_strOptionType).Append(":").ToString();
		}
	}

}
