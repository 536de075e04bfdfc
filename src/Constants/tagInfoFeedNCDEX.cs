/*
 * Decodes four kinds of feed messages (open interest, touchline, index and spot price) and pushes
 * the decoded values into the market watch screens held in AppConstants. Most classes have two
 * entry points: Update reads a fixed layout of big-endian ints and fixed-size byte fields straight
 * from a Stream, and UpdateLLF reads through Utilities.processDataType, with each field's encoding
 * chosen by an entry of a header data-type array. After reading, each class builds a text key for
 * the contract with its createKey and prefixes it with "segId*instId*". That key finds the
 * contract's MarketWatchData in AppConstants.m_objCurrentPgMWDatalist, which has it only when the
 * contract is on the current page. The fields must be read in wire order, and the key must be
 * built before any lookup.
 */
using System;
using System.Net;
using System.IO;
using System.Windows.Forms;
using System.Text;

namespace SOLRILIN.Constants
{
	/// <summary>
	/// Holds the last open interest message decoded. The value goes to the best-five form only, and
	/// only when the contract is on the current page and is the selected scrip.
	/// </summary>
	public class tagInfoFeedNCDEXFAOOpenInterest 
	{		
		public int				m_nFTCode;
		/// <summary>
		/// Update fills the constructor's fixed-size buffers in place, while UpdateLLF replaces
		/// them with whatever array processDataTypeString returns.
		/// </summary>
		public byte[]			m_btInstrument;		
		public byte[]			m_btSymbol;
		public int				m_nExpiryDate;
		public int				m_nStrikePrice;
		public byte[]			m_btOptionType;
		public int				m_nOpenInterest;
		public byte[]			m_btMarketType;
		/// <summary>
		/// Contract key from createKey. Lookups prefix it with segment and instrument ids to get
		/// "segId*instId*key".
		/// </summary>
		public string			m_strKeyOfData;
		private int				m_nSegId;
		private int				m_nInstId;
				
		public tagInfoFeedNCDEXFAOOpenInterest()
		{
			m_nFTCode				= 0;
			m_btInstrument			= new byte[7];
			m_btSymbol				= new byte[11];
			m_nExpiryDate			= 0;
			m_nStrikePrice			= 0;
			m_btOptionType			= new byte[3];
			// Starts at -1 rather than 0 and keeps that value until the first successful read
			// overwrites it.
			m_nOpenInterest			= -1;
			m_btMarketType			= new byte[1];
			m_strKeyOfData			= "";
			m_nSegId				= 0;
			m_nInstId				= 0;
		}

		/// <summary>
		/// Returns 0 on success and -1 on any exception, such as a stream that ends early. Fields
		/// read before the failure keep their new values.
		/// </summary>
		public short Update(int f_nSegId,int f_nInstId,int f_nMsgTimeStamp,Stream f_objStream)
		{
			try
			{
				m_nSegId = f_nSegId;
				m_nInstId = f_nInstId;
				// The reader wraps the same stream that the direct Read calls use, so both share
				// one position and every field must be read in exact wire order.
				BinaryReader		objBinaryReader	=	new BinaryReader(f_objStream);
				// Ints arrive in network (big-endian) byte order. On a little-endian host the wire
				// bytes 00 00 01 00 become 256 after the swap.
				m_nFTCode			= IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
				// Raw byte fields are copied without conversion: 7 bytes of instrument, then 11 of
				// symbol, filling each buffer exactly.
				f_objStream.Read(m_btInstrument,0,7);	
				f_objStream.Read(m_btSymbol,0,11);
				m_nExpiryDate		= IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
				m_nStrikePrice		= IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());				
				f_objStream.Read(m_btOptionType,0,3);
				m_nOpenInterest		= IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
				f_objStream.Read(m_btMarketType,0,1);				
				// The byte fields are turned into strings through GetString and RemoveNull before
				// the key is built, so it holds text rather than raw buffers.
				m_strKeyOfData		= createKey(m_nFTCode,Utilities.RemoveNull(Utilities.GetString(m_btInstrument)),m_nExpiryDate,m_nStrikePrice,
						Utilities.RemoveNull(Utilities.GetString(m_btOptionType)),Utilities.RemoveNull(Utilities.GetString(m_btSymbol)));
				// The cast result is null when the contract is not on the current market watch
				// page, and in that case nothing is pushed anywhere.
				MarketWatchData  objMarketWatchData	= (MarketWatchData)AppConstants.m_objCurrentPgMWDatalist.GetData(m_nSegId + "*" + m_nInstId  + "*" + m_strKeyOfData);
				if ((objMarketWatchData != null) && (AppConstants.fBestFiveDetails != null))
				{
					//Data is updated Here as BestFive Page Already Refreshed
					if (AppConstants.fMarketWatch.m_strSelectedScripToken.StartsWith(m_nSegId + "*" + m_nInstId + "*" + m_strKeyOfData))
					{
						AppConstants.fBestFiveDetails.SetOpenInterest(Utilities.GetQtyValue(m_nOpenInterest));							
					}
				}
				return 0;
			}
			catch(Exception)
			{
				return -1;
			}
		}

		/// <summary>
		/// Header data-type entries 5 to 11 pick how each field is decoded, and f_nBaseValue goes
		/// to every numeric field. An array shorter than 12 entries throws, and the method returns
		/// -1.
		/// </summary>
		public short UpdateLLF(int f_nSegId,int f_nInstId,int f_nMsgTimeStamp,BinaryReader f_objBinaryReader,int f_nBaseValue,int[] f_nHeaderDataType)
		{
			try
			{
				m_nSegId = f_nSegId;
				m_nInstId = f_nInstId;
				m_nFTCode			= Utilities.processDataType(f_objBinaryReader,f_nHeaderDataType[5],f_nBaseValue);
				// The lengths passed here (6, 10 and 2 below) are one less than the 7, 11 and 3
				// byte buffers the constructor allocates.
				m_btInstrument		= Utilities.processDataTypeString(f_objBinaryReader,f_nHeaderDataType[6],6);
				m_btSymbol			= Utilities.processDataTypeString(f_objBinaryReader,f_nHeaderDataType[7],10);
				m_nExpiryDate		= Utilities.processDataType(f_objBinaryReader,f_nHeaderDataType[8],f_nBaseValue);
				m_nStrikePrice		= Utilities.processDataType(f_objBinaryReader,f_nHeaderDataType[9],f_nBaseValue);				
				m_btOptionType		= Utilities.processDataTypeString(f_objBinaryReader,f_nHeaderDataType[10],2);
				m_nOpenInterest		= Utilities.processDataType(f_objBinaryReader,f_nHeaderDataType[11],f_nBaseValue);
				m_btMarketType		= Utilities.processDataTypeString(f_objBinaryReader,0,1);				
				m_strKeyOfData		= createKey(m_nFTCode,Utilities.RemoveNull(Utilities.GetString(m_btInstrument)),m_nExpiryDate,m_nStrikePrice,
						Utilities.RemoveNull(Utilities.GetString(m_btOptionType)),Utilities.RemoveNull(Utilities.GetString(m_btSymbol)));
				MarketWatchData  objMarketWatchData	= (MarketWatchData)AppConstants.m_objCurrentPgMWDatalist.GetData(m_nSegId + "*" + m_nInstId  + "*" + m_strKeyOfData);
				if ((objMarketWatchData != null) && (AppConstants.fBestFiveDetails != null))
				{
					//Data is updated Here as BestFive Page Already Refreshed
					if (AppConstants.fMarketWatch.m_strSelectedScripToken.Equals(m_nSegId + "*" + m_nInstId + "*" + m_strKeyOfData))
					{
						AppConstants.fBestFiveDetails.SetOpenInterest(Utilities.GetQtyValue(m_nOpenInterest));							
					}
				}
				return 0;
			}
			catch(Exception)
			{
				return -1;
			}
		}

		/// <summary>
		/// Joins the fields with colons and inserts a literal N after the option type. For FTCode
		/// 7, instrument "ABC", expiry 100, strike 2500, option "XX" and symbol "DEF", the result
		/// is "7:ABC:100:2500:XX:N:DEF:".
		/// </summary>
		private string createKey(int f_nFTCode, string f_strInstrumentName, int f_nExpiryDate,int f_nStrikePrice, string f_strOptionType, string f_strSymbol)
		{
			StringBuilder	objStrBuilder	= new StringBuilder();
			return objStrBuilder.Append(f_nFTCode).Append(":")
				.Append(f_strInstrumentName).Append(":")
				.Append(f_nExpiryDate).Append(":")
				.Append(f_nStrikePrice).Append(":")
				.Append(f_strOptionType).Append(":N:")
				.Append(f_strSymbol).Append(":")
				.ToString(); 
		}
	}

	/// <summary>
	/// Holds the last touchline message: contract identity, best buy and sell, and day rates.
	/// SetValues fans these out to the market watch row, the detail forms, the parity watch and
	/// alerts.
	/// </summary>
	public class tagInfoFeedNCDEXFAOTouchline
	{
		public int						m_nFTCode;
		public byte[]					m_btInstrument;
		public byte[]					m_btSymbol;
		public int						m_nExpiryDate;
		public int						m_nStrikePrice;
		public byte[]					m_btOptionType;
		public byte[]					m_btMarketType;
		/// <summary>
		/// One nested best buy/sell object is created in the constructor and refilled by each
		/// message instead of being replaced.
		/// </summary>
		public tagInfoFeedNCDEXFAOBestBuySell	m_objInfoFeedNCDEXFAOBestBuySell;
		public int						m_nLastTradedRate;
		public int						m_nTotalTradedQty;
		public byte[]					m_btCommodityStatus;
		public int						m_nOpenRate;
		public int						m_nHighRate;
		public int						m_nLowRate;
		public int						m_nCloseRate;		
		public int						m_nPreviouseClosePrice;		
		public string					m_strKeyOfData;
		public int						m_nOpenInterest;
		private int						m_nSegId;
		private int						m_nInstId;
		
		public tagInfoFeedNCDEXFAOTouchline()
		{
			m_nSegId						= 0;
			m_nInstId						= 0;
			m_nFTCode						= 0;
			m_btInstrument					= new byte[7];
			m_btSymbol						= new byte[11];
			m_nExpiryDate					= 0;
			m_nStrikePrice					= 0;
			m_btOptionType					= new byte[3];
			m_btMarketType					= new byte[1];
			m_objInfoFeedNCDEXFAOBestBuySell	= new tagInfoFeedNCDEXFAOBestBuySell();
			m_nLastTradedRate				= 0;
			m_nTotalTradedQty				= 0;
			m_btCommodityStatus				= new byte[1];
			m_nOpenRate						= 0;
			m_nHighRate						= 0;
			m_nLowRate						= 0;
			m_nCloseRate					= 0;			
			m_nPreviouseClosePrice			= 0;			
			m_strKeyOfData					= "";
			m_nOpenInterest					= 0;
		}

		/// <summary>
		/// Reads the contract identity, then the nested best buy/sell block, then the rates, all
		/// from the same stream in that order. Returns 0 on success or -1 on failure.
		/// </summary>
		public short Update(int f_nSegId,int f_nInsId,int f_nMsgTimeStamp,Stream f_objDataInputStream)
		{
			try
			{
				m_nSegId = f_nSegId;
				m_nInstId = f_nInsId;				
				BinaryReader		objBinaryReader	=	new BinaryReader(f_objDataInputStream);
				m_nFTCode			= IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
				f_objDataInputStream.Read(m_btInstrument,0,7);	
				f_objDataInputStream.Read(m_btSymbol,0,11);
				m_nExpiryDate		= IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
				m_nStrikePrice		= IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
				f_objDataInputStream.Read(m_btOptionType,0,3);				
				f_objDataInputStream.Read(m_btMarketType,0,1);								
				m_strKeyOfData		= createKey(m_nFTCode,Utilities.RemoveNull(Utilities.GetString(m_btInstrument)),m_nExpiryDate,m_nStrikePrice,
						Utilities.RemoveNull(Utilities.GetString(m_btOptionType)),Utilities.RemoveNull(Utilities.GetString(m_btSymbol)));
				// The nested block is read from the same reader between the market type byte and
				// the last traded rate. If it fails, the method returns -1 before the rates are
				// read, and SetValues does not run.
				if (-1 == m_objInfoFeedNCDEXFAOBestBuySell.Update(objBinaryReader))
				{
					return -1;
				}				
				m_nLastTradedRate	= IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
				m_nTotalTradedQty	= IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
				f_objDataInputStream.Read(m_btCommodityStatus,0,1);
				m_nOpenRate			= IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
				m_nHighRate			= IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
				m_nLowRate			= IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
				m_nCloseRate		= IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());	
				m_nPreviouseClosePrice = IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());				
				// The screens are updated only after every field has been read, so a failed read
				// never shows a half-decoded message.
				SetValues(f_nMsgTimeStamp);
				return 0;
			}
			catch(Exception)
			{
				return -1;
			}
		}

		/// <summary>
		/// Header data-type entries 5 to 23 select field encodings, and entries 12 to 15 go to the
		/// nested best buy/sell decoder. The array therefore needs at least 24 entries.
		/// </summary>
		public short UpdateLLF(int f_nSegId,int f_nInstId,int f_nMsgTimeStamp,BinaryReader f_objBinaryReader,int f_nBaseValue,int[] f_nHeaderDataType)
		{
			try
			{
				m_nSegId			= f_nSegId;
				m_nInstId			= f_nInstId;
				m_nFTCode			= Utilities.processDataType(f_objBinaryReader,f_nHeaderDataType[5],f_nBaseValue);
				m_btInstrument		= Utilities.processDataTypeString(f_objBinaryReader,f_nHeaderDataType[6],6);
				m_btSymbol			= Utilities.processDataTypeString(f_objBinaryReader,f_nHeaderDataType[7],10);
				m_nExpiryDate		= Utilities.processDataType(f_objBinaryReader,f_nHeaderDataType[8],f_nBaseValue);
				m_nStrikePrice		= Utilities.processDataType(f_objBinaryReader,f_nHeaderDataType[9],f_nBaseValue);
				m_btOptionType		= Utilities.processDataTypeString(f_objBinaryReader,f_nHeaderDataType[10],2);
				m_btMarketType		= Utilities.processDataTypeString(f_objBinaryReader,f_nHeaderDataType[11],1);
				m_strKeyOfData		= createKey(m_nFTCode,Utilities.RemoveNull(Utilities.GetString(m_btInstrument)),m_nExpiryDate,m_nStrikePrice,
						Utilities.RemoveNull(Utilities.GetString(m_btOptionType)),Utilities.RemoveNull(Utilities.GetString(m_btSymbol)));
				if (-1 == m_objInfoFeedNCDEXFAOBestBuySell.UpdateLLF(f_objBinaryReader,f_nHeaderDataType[12],f_nHeaderDataType[13],f_nHeaderDataType[14],f_nHeaderDataType[15],f_nBaseValue))
				{
					return -1;
				}									
				m_nLastTradedRate	= Utilities.processDataType(f_objBinaryReader,f_nHeaderDataType[16],f_nBaseValue);
				m_nTotalTradedQty	= Utilities.processDataType(f_objBinaryReader,f_nHeaderDataType[17],f_nBaseValue);
				m_btCommodityStatus = Utilities.processDataTypeString(f_objBinaryReader,f_nHeaderDataType[18],1);
				m_nOpenRate			= Utilities.processDataType(f_objBinaryReader,f_nHeaderDataType[19],f_nBaseValue);
				m_nHighRate			= Utilities.processDataType(f_objBinaryReader,f_nHeaderDataType[20],f_nBaseValue);
				m_nLowRate			= Utilities.processDataType(f_objBinaryReader,f_nHeaderDataType[21],f_nBaseValue);
				m_nCloseRate		= Utilities.processDataType(f_objBinaryReader,f_nHeaderDataType[22],f_nBaseValue);	
				m_nPreviouseClosePrice	= Utilities.processDataType(f_objBinaryReader,f_nHeaderDataType[23],f_nBaseValue);				
				SetValues(f_nMsgTimeStamp);
				return 0;
			}
			catch(Exception)
			{
				return -1;
			}
		}

		/// <summary>
		/// Pushes the decoded values outward: first the current page's row, then the detail and
		/// best-five forms for the selected scrip, then the parity watch and the alert check.
		/// </summary>
		private void SetValues(int f_nMsgTimeStamp)
		{
			MarketWatchData  objMarketWatchData
				= (MarketWatchData)AppConstants.m_objCurrentPgMWDatalist.GetData(m_nSegId
					+ "*" + m_nInstId  + "*" + m_strKeyOfData);
			// A null lookup only skips the row and form updates. The parity and alert steps below
			// still run for contracts that are not on the page.
			if (objMarketWatchData != null)
			{
				// Each price is scaled by the row's own PriceMultiplier through GetPrice, while
				// quantities go through GetQtyValue with no multiplier.
				objMarketWatchData.m_bShowNegativeValue = true;
				objMarketWatchData.BuyPrice		=   Utilities.GetPrice(m_objInfoFeedNCDEXFAOBestBuySell.m_nBestBuyOrderPrice,objMarketWatchData.PriceMultiplier,true);
				objMarketWatchData.SellPrice	=	Utilities.GetPrice(m_objInfoFeedNCDEXFAOBestBuySell.m_nBestSellOrderPrice,objMarketWatchData.PriceMultiplier,true);
				objMarketWatchData.BuyQty		= Utilities.GetQtyValue(m_objInfoFeedNCDEXFAOBestBuySell.m_nBestBuyOrderQty);
				objMarketWatchData.SellQty		= Utilities.GetQtyValue(m_objInfoFeedNCDEXFAOBestBuySell.m_nBestSellOrderQty);
				// LTP here, and the net and percent change passed to the best-five form, all come
				// from m_nCloseRate. Close comes from m_nPreviouseClosePrice.
				objMarketWatchData.LTP			= Utilities.GetPrice(m_nCloseRate,objMarketWatchData.PriceMultiplier,true);
				objMarketWatchData.LUT			= Utilities.ConvertToTime(f_nMsgTimeStamp);
				objMarketWatchData.Volume		= Utilities.GetQtyValue(m_nTotalTradedQty);
				objMarketWatchData.Open			= Utilities.GetPrice(m_nOpenRate,objMarketWatchData.PriceMultiplier,true);
				
				objMarketWatchData.High			= Utilities.GetPrice(m_nHighRate,objMarketWatchData.PriceMultiplier,true);
				objMarketWatchData.Low			= Utilities.GetPrice(m_nLowRate,objMarketWatchData.PriceMultiplier,true);
				objMarketWatchData.Close		= Utilities.GetPrice(m_nPreviouseClosePrice,objMarketWatchData.PriceMultiplier,true);
				// RowIndex locates the on-screen row in paMarketWatchRows that displays this
				// MarketWatchData.
				int nRowIndex					= objMarketWatchData.RowIndex;
				AppConstants.fMarketWatch.paMarketWatchRows[nRowIndex].DisplayMarketWatchData(objMarketWatchData);
				// Each form is checked for null on its own, because either one may be open without
				// the other.
				if ((AppConstants.fMWDetails != null)||(AppConstants.fBestFiveDetails != null))
				{
					if (AppConstants.fMarketWatch.m_strSelectedScripToken.StartsWith(m_nSegId + "*" + m_nInstId + "*" + m_strKeyOfData))
					{
						if (AppConstants.fMWDetails != null)
						{
							AppConstants.fMWDetails.SetData(objMarketWatchData);
						}
						if (AppConstants.fBestFiveDetails != null)
						{
							AppConstants.fBestFiveDetails.SetData(objMarketWatchData,Utilities.GetNetChangeValue(m_nCloseRate,m_nPreviouseClosePrice,objMarketWatchData.PriceMultiplier,true),
									 Utilities.GetPercentChangeValue(m_nCloseRate,m_nPreviouseClosePrice,true),"","","","");
						}
					}
				}
			}
			// Runs only when SearchFutureContractKey accepts this contract's key, and passes the
			// raw unscaled close rate.
			if (Utilities.SearchFutureContractKey(m_strKeyOfData))
			{
				AppConstants.fParityWatch.SetFuturePrice(m_nCloseRate,m_strKeyOfData);
			}
			// Alerts receive the raw close rate and the message timestamp, keyed by the contract
			// key without the segment and instrument prefix.
			if (ProcessMessage.m_profilelist.ifAlertExists(m_strKeyOfData))
			{
				ProcessMessage.m_profilelist.checkAlerts(m_strKeyOfData,m_nCloseRate,f_nMsgTimeStamp);
			}
		}

		/// <summary>
		/// Builds the same key layout as the open interest class's createKey, so the two classes
		/// produce identical keys for the same fields.
		/// </summary>
		private string createKey(int iFTCode, string strInstrumentName, int iExpiryDate,int iStrikePrice, string strOptionType, string strSymbol)
		{
			StringBuilder	objStrBuilder	= new StringBuilder();
			return objStrBuilder.Append(iFTCode).Append(":")
				.Append(strInstrumentName).Append(":")
				.Append(iExpiryDate).Append(":")
				.Append(iStrikePrice).Append(":")
				.Append(strOptionType).Append(":N:")
				.Append(strSymbol).Append(":")
				.ToString(); 
		}
	}

	/// <summary>
	/// Holds the last index message. Only one key value leads to a screen update, through
	/// UpdateMarketWatchIndex.
	/// </summary>
	public class tagInfoFeedNCDEXIndex
	{
		public int		m_nFTCode;
		public byte[]	m_btInstrument;		
		public byte[]	m_btSymbol;
		public byte[]	m_btMarketType;
		public int		m_nIndexPrice;
		public int		m_nIndexClosePrice;
		public int		m_nIndexPreviousClosePrice;
		public int		m_nIndexPriceUpdateTimeStamp;
		public string	m_strKeyOfData;
		
		public tagInfoFeedNCDEXIndex()
		{
			m_nFTCode				= 0;
			m_btInstrument			= new byte[7];
			m_btSymbol				= new byte[11];
			m_btMarketType			= new byte[1];
			m_nIndexPrice			= 0;
			m_nIndexClosePrice		= 0;
			m_nIndexPreviousClosePrice = 0;
			m_nIndexPriceUpdateTimeStamp = 0;
			m_strKeyOfData			= "";
		}

		/// <summary>
		/// Takes no segment or instrument ids, because the index key is built from FTCode alone.
		/// Returns 0, or -1 if a read throws.
		/// </summary>
		public short Update(int f_nMsgTimeStamp,Stream f_objStream)
		{
			try
			{
				BinaryReader		objBinaryReader	=	new BinaryReader(f_objStream);
				m_nFTCode			= IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
				f_objStream.Read(m_btInstrument,0,7);	
				f_objStream.Read(m_btSymbol,0,11);
				f_objStream.Read(m_btMarketType,0,1);
				m_nIndexPrice		= IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
				m_nIndexClosePrice	= IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
				m_nIndexPreviousClosePrice	= IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
				m_nIndexPriceUpdateTimeStamp	= IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
				// The instrument, symbol and market type bytes are read only to advance the stream
				// and are not part of the key.
				m_strKeyOfData		= createKey(m_nFTCode);
				UpdateMarketWatchIndex();
				return 0;
			}
			catch(Exception)
			{
				return -1;
			}
		}
	
		/// <summary>
		/// For an FTCode of 5097 the key is "5097:0".
		/// </summary>
		private string createKey(int f_nFTCode)
		{
			return f_nFTCode + ":0";
		}
	
		/// <summary>
		/// Formats the index value and its signed net change, then refreshes the index watch. Any
		/// exception here is swallowed and does not reach Update's return code.
		/// </summary>
		private void UpdateMarketWatchIndex()
		{
			try
			{
				// Every other index key is decoded but ignored.
				if (m_strKeyOfData.Equals("5097:0"))
				{
					string strIndexValue = Utilities.GetPrice(m_nIndexClosePrice,2,false);
					string strNetChange = "";
					short nColor = 0;
					// For close 10050 and previous close 10000 the difference is 50, so the text
					// is "+" plus GetPrice(50,2,false) and the color is 1.
					if (m_nIndexClosePrice - m_nIndexPreviousClosePrice > 0)
					{
						strNetChange	= "+" + Utilities.GetPrice((m_nIndexClosePrice - m_nIndexPreviousClosePrice),2,false);
						nColor = 1;
					}
					else if (m_nIndexClosePrice - m_nIndexPreviousClosePrice < 0)
					{
						// The subtraction is reversed, so GetPrice always gets a positive amount,
						// and the minus sign is added by hand. Close 9950 against 10000 passes 50
						// and sets color 2.
						strNetChange	= "-" + Utilities.GetPrice((m_nIndexPreviousClosePrice - m_nIndexClosePrice),2,false);
						nColor = 2;
					}
					else
					{
						// An unchanged index gets the fixed text "0.00" and color 3.
						strNetChange	= "0.00";
						nColor = 3;
					}
					// The display entry is found by the fixed key AppConstants.m_strNCDEXINDEX,
					// not by m_strKeyOfData.
					Index objIndex				= (Index)ProcessMessage.m_Indexlist.GetData(AppConstants.m_strNCDEXINDEX);
					if (objIndex != null)
					{
						StringBuilder strBuilder	= new StringBuilder();
						// The value becomes "<index>(<net change>)", for example the GetPrice text
						// for the close followed by "(+...)".
						objIndex.m_strIndexValue	= strBuilder.Append(strIndexValue).Append("(").Append(strNetChange).Append(")").ToString();
						objIndex.m_nColor			= nColor;
						AppConstants.fMarketWatch.DisplayIndexWatch();
					}
				}	
			}
			catch (Exception)
			{
			}		
		}
	}			

	/// <summary>
	/// Holds the last spot price message. It updates the row's LTP, LUT and Close and the best-five
	/// form.
	/// </summary>
	public class tagInfoFeedNCDEXSpotPrice
	{
		public int				m_nFTCode;
		public byte[]			m_btInstrument;		
		public byte[]			m_btSymbol;
		public byte[]			m_btMarketType;
		public int				m_nSpotPrice;
		public int				m_nClosePrice;
		public int				m_nPreviousClosePrice;
		public int				m_nSpotPriceUpdateTimeStamp;
		public string			m_strKeyOfData;
		private int				m_nSegId;
		private int				m_nInstId;
		
		public tagInfoFeedNCDEXSpotPrice()
		{
			m_nFTCode				= 0;
			m_btInstrument			= new byte[7];
			m_btSymbol				= new byte[11];
			m_btMarketType			= new byte[1];
			m_nSpotPrice			= 0;
			m_nClosePrice			= 0;
			m_nPreviousClosePrice	= 0;
			m_nSpotPriceUpdateTimeStamp = 0;
			m_strKeyOfData			= "";
			m_nSegId				= 0;
			m_nInstId				= 0;
		}

		public short Update(int f_nSegId,int f_nInstId,int f_nMsgTimeStamp,Stream f_objDataInputStream)
		{
			try
			{
				m_nSegId = f_nSegId;
				m_nInstId = f_nInstId;
				BinaryReader		objBinaryReader	=	new BinaryReader(f_objDataInputStream);
				m_nFTCode			= IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
				f_objDataInputStream.Read(m_btInstrument,0,7);	
				f_objDataInputStream.Read(m_btSymbol,0,11);
				f_objDataInputStream.Read(m_btMarketType,0,1);
				m_nSpotPrice		= IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
				m_nClosePrice		= IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
				m_nPreviousClosePrice	= IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
				m_nSpotPriceUpdateTimeStamp	= IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
				// The spot key uses only FTCode and symbol, so it differs from the contract keys
				// used by the open interest and touchline classes.
				m_strKeyOfData		= createKey(m_nFTCode,Utilities.RemoveNull(Utilities.GetString(m_btSymbol)));

				// A null result means the contract is not on the current page, and the message is
				// decoded but not shown.
				MarketWatchData  objMarketWatchData
					= (MarketWatchData)AppConstants.m_objCurrentPgMWDatalist.GetData(m_nSegId
					+ "*" + m_nInstId + "*" + m_strKeyOfData);
				if (objMarketWatchData != null)
				{
					objMarketWatchData.m_bShowNegativeValue	= true;
					// Only LTP (from the close price), LUT and Close (from the previous close)
					// change, and the row's other columns keep their values.
					objMarketWatchData.LTP				= Utilities.GetPrice(m_nClosePrice,objMarketWatchData.PriceMultiplier,true);
					objMarketWatchData.LUT				= Utilities.ConvertToTime(f_nMsgTimeStamp);
					objMarketWatchData.Close			= Utilities.GetPrice(m_nPreviousClosePrice,objMarketWatchData.PriceMultiplier,true);
					int nRowIndex						= objMarketWatchData.RowIndex;
					AppConstants.fMarketWatch.paMarketWatchRows[nRowIndex].DisplayMarketWatchData(objMarketWatchData);
					if (AppConstants.fBestFiveDetails != null)
					{
						// A prefix match against the selected token, while UpdateLLF below
						// requires an exact match.
						if (AppConstants.fMarketWatch.m_strSelectedScripToken.StartsWith(m_nSegId + "*" + m_nInstId + "*" + m_strKeyOfData))
						{
							AppConstants.fBestFiveDetails.SetData(objMarketWatchData,Utilities.GetNetChangeValue(m_nClosePrice,m_nPreviousClosePrice,objMarketWatchData.PriceMultiplier,true),
									 Utilities.GetPercentChangeValue(m_nClosePrice,m_nPreviousClosePrice,true),"","","","");
						}
					}
				}
				return 0;
			}
			catch(Exception)
			{
				return -1;
			}
		}

		/// <summary>
		/// Header data-type entries 5 to 12 select field encodings, so the array needs at least 13
		/// entries or the call returns -1.
		/// </summary>
		public short UpdateLLF(int f_nSegId,int f_nInstId,int f_nMsgTimeStamp,BinaryReader f_objBinaryReader,int f_nBaseValue,int[] f_nHeaderDataType)
		{
			try
			{
				m_nSegId			= f_nSegId;
				m_nInstId			= f_nInstId;
				m_nFTCode			= Utilities.processDataType(f_objBinaryReader,f_nHeaderDataType[5],f_nBaseValue);
				m_btInstrument		= Utilities.processDataTypeString(f_objBinaryReader,f_nHeaderDataType[6],6);
				m_btSymbol			= Utilities.processDataTypeString(f_objBinaryReader,f_nHeaderDataType[7],10);
				m_btMarketType		= Utilities.processDataTypeString(f_objBinaryReader,f_nHeaderDataType[8],1);
				m_nSpotPrice		= Utilities.processDataType(f_objBinaryReader,f_nHeaderDataType[9],f_nBaseValue);
				m_nClosePrice		= Utilities.processDataType(f_objBinaryReader,f_nHeaderDataType[10],f_nBaseValue);
				m_nPreviousClosePrice	= Utilities.processDataType(f_objBinaryReader,f_nHeaderDataType[11],f_nBaseValue);
				m_nSpotPriceUpdateTimeStamp	= Utilities.processDataType(f_objBinaryReader,f_nHeaderDataType[12],f_nBaseValue);
				m_strKeyOfData		= createKey(m_nFTCode,Utilities.RemoveNull(Utilities.GetString(m_btSymbol)));
				MarketWatchData  objMarketWatchData
					= (MarketWatchData)AppConstants.m_objCurrentPgMWDatalist.GetData(m_nSegId
					+ "*" + m_nInstId + "*" + m_strKeyOfData);
				if (objMarketWatchData != null)
				{
					objMarketWatchData.m_bShowNegativeValue	= true;
					objMarketWatchData.LTP				= Utilities.GetPrice(m_nClosePrice,objMarketWatchData.PriceMultiplier,true);
					objMarketWatchData.LUT				= Utilities.ConvertToTime(f_nMsgTimeStamp);
					objMarketWatchData.Close			= Utilities.GetPrice(m_nPreviousClosePrice,objMarketWatchData.PriceMultiplier,true);
					int nRowIndex						= objMarketWatchData.RowIndex;
					AppConstants.fMarketWatch.paMarketWatchRows[nRowIndex].DisplayMarketWatchData(objMarketWatchData);
					if (AppConstants.fBestFiveDetails != null)
					{
						if (AppConstants.fMarketWatch.m_strSelectedScripToken.Equals(m_nSegId + "*" + m_nInstId + "*" + m_strKeyOfData))
						{
							AppConstants.fBestFiveDetails.SetData(objMarketWatchData,Utilities.GetNetChangeValue(m_nClosePrice,m_nPreviousClosePrice,objMarketWatchData.PriceMultiplier,true),
								 Utilities.GetPercentChangeValue(m_nClosePrice,m_nPreviousClosePrice,true),"","","","");
						}
					}
				}
				return 0;
			}
			catch(Exception)
			{
				return -1;
			}
		}

		/// <summary>
		/// For FTCode 7 and symbol "DEF" the key is "7:DEF:".
		/// </summary>
		private string createKey(int iFTCode, string strSymbol)
		{
			StringBuilder	objStrBuilder	= new StringBuilder();
			return objStrBuilder.Append(iFTCode).Append(":")
				.Append(strSymbol).Append(":")
				.ToString(); 
		}
	}

	/*OpenInterest Message */	
	public class tagInfoFeedNCXFAOOpenInterestInfo
	{
		/// <summary>
		/// Every field is private, so the decoded values leave this object only through the open
		/// interest push in Update.
		/// </summary>
		private int m_nFTCode;
		private byte[] m_btInstrument;		
		private byte[] m_btSymbol;
		private int m_nExpiryDate;
		private int m_nStrikePrice;
		private byte[] m_btOptionType;
		private int m_nOpenInterest;
		private byte[] m_btMarketType;
		private string m_strKeyOfData;
		private int m_nSegId;
		private int m_nInstId;

		/// <summary>
		/// Defaults match the open interest class above, including the -1 starting open interest.
		/// </summary>
		public tagInfoFeedNCXFAOOpenInterestInfo()
		{
			m_nFTCode				= 0;
			m_btInstrument			= new byte[7];
			m_btSymbol				= new byte[11];
			m_nExpiryDate			= 0;
			m_nStrikePrice			= 0;
			m_btOptionType			= new byte[3];
			m_nOpenInterest			= -1;
			m_btMarketType			= new byte[1];
			m_strKeyOfData			= "";
			m_nSegId				= 0;
			m_nInstId				= 0;
		}

		/// <summary>
		/// Takes no timestamp. It reads the same wire layout as the open interest class's Update,
		/// in the same order.
		/// </summary>
		public short Update(int f_nSegId,int f_nInstId,Stream f_objDataInputStream)
		{
			try
			{
				m_nSegId = f_nSegId;
				m_nInstId = f_nInstId;
				BinaryReader		objBinaryReader	=	new BinaryReader(f_objDataInputStream);
				m_nFTCode			= IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
				f_objDataInputStream.Read(m_btInstrument,0,7);	
				f_objDataInputStream.Read(m_btSymbol,0,11);
				m_nExpiryDate		= IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
				m_nStrikePrice		= IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());				
				f_objDataInputStream.Read(m_btOptionType,0,3);
				m_nOpenInterest		= IPAddress.NetworkToHostOrder(objBinaryReader.ReadInt32());
				f_objDataInputStream.Read(m_btMarketType,0,1);				
				// RemoveNull is given the byte arrays directly here. The key also carries market
				// type instead of symbol and has no N, so it differs in text from the other open
				// interest key for the same contract.
				m_strKeyOfData		= createKey(m_nFTCode,m_nExpiryDate,Utilities.RemoveNull(m_btInstrument),m_nStrikePrice,
						Utilities.RemoveNull(m_btOptionType),Utilities.RemoveNull(m_btMarketType));
				MarketWatchData  objMarketWatchData	= (MarketWatchData)AppConstants.m_objCurrentPgMWDatalist.GetData(m_nSegId + "*" + m_nInstId  + "*" + m_strKeyOfData);
				if ((objMarketWatchData != null) && (AppConstants.fBestFiveDetails != null))
				{
					//Data is updated Here as BestFive Page Already Refreshed
					if (AppConstants.fMarketWatch.m_strSelectedScripToken.StartsWith(m_nSegId + "*" + m_nInstId + "*" + m_strKeyOfData))
					{
						AppConstants.fBestFiveDetails.SetOpenInterest(Utilities.GetQtyValue(m_nOpenInterest));							
					}
				}
				return 0;
			}
			catch(Exception)
			{
				return -1;
			}			
		}

		/// <summary>
		/// Puts expiry before instrument. For FTCode 7, expiry 100, instrument "ABC", strike 2500,
		/// option "XX" and market type "M", the result is "7:100:ABC:2500:XX:M:".
		/// </summary>
		private string createKey(int f_nFTCode, int f_nExpiryDate, string f_strInstrumentName, int f_nStrikePrice, string f_strOptioType, string f_strMarketType)
		{
			StringBuilder	objStrBuilder	= new StringBuilder();
			return objStrBuilder.Append(f_nFTCode).Append(":")
				.Append(f_nExpiryDate).Append(":")
				.Append(f_strInstrumentName).Append(":")				
				.Append(f_nStrikePrice).Append(":")
				.Append(f_strOptioType).Append(":")
				.Append(f_strMarketType).Append(":")
				.ToString(); 
		}
	}
}
