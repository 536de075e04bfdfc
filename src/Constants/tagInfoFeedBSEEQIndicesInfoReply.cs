/*
 * Decodes the full index information reply, either from a fixed-layout big-endian stream (Update)
 * or from a variable layout driven by header data types (UpdateLLF). Both paths fill the same
 * fields, build the key "FTcode:0" and derive a signed change from the close against the previous
 * close. For FT code 658, both also refresh the shared BSE index header. Only UpdateLLF then calls
 * SetValues, which copies prices into the matching market watch row, refreshes open detail windows
 * when that row is selected and runs any price alerts for the key. Failures in either path return
 * -1 instead of throwing.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace SOLRILIN.Constants
{
	public class tagInfoFeedBSEEQIndicesInfoReply
	{
		#region Member Variables
		public int 	  m_nFTCode;
		public short  m_nIndexCode;
		public byte [] m_btIndexName;
		public short  m_nNumberOfScrips;
		public int    m_nIndexValue;
		public int    m_nOpenIndexValue;
		public int    m_nCloseIndexValue;
		public int    m_nWeeklyHigh;
		public int    m_nWeeklyLow;
		public int    m_nTodayHigh;
		public int    m_nTodayLow;
		public int    m_nPreviousCloseIndexValue;
		public string    m_strKeyOfData;
		#endregion

		#region Constructor
		public tagInfoFeedBSEEQIndicesInfoReply(){
			m_nFTCode 					= 0;
			m_nIndexCode 				= 0;
			// Holds 21 bytes for the fixed layout; UpdateLLF replaces this array with whatever
			// processDataTypeString returns.
			m_btIndexName 				= new byte[21];
			m_nNumberOfScrips			= 0;
			m_nIndexValue				= 0;
			m_nOpenIndexValue			= 0;
			m_nCloseIndexValue			= 0;
			m_nWeeklyHigh				= 0;
			m_nWeeklyLow				= 0;
			m_nTodayHigh				= 0;
			m_nTodayLow					= 0;
			m_nPreviousCloseIndexValue	= 0;
			m_strKeyOfData				= "";
		}
		#endregion

		/// <summary>
		/// Proccesses fixed length fields.
		/// </summary>
		public short Update(int f_nMsgTimeStamp,Stream f_objStream)
		{
			try
			{
				
				BinaryReader objReader = new BinaryReader(f_objStream);

				// Fixed layout, read in wire order: 4-byte FT code, 2-byte index code, 21 name
				// bytes, 2-byte scrip count, then eight 4-byte values. That is 61 bytes in all,
				// with each integer converted from network order.
				m_nFTCode = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nIndexCode = IPAddress.NetworkToHostOrder(objReader.ReadInt16());
				f_objStream.Read(m_btIndexName,0,21);
				m_nNumberOfScrips = IPAddress.NetworkToHostOrder(objReader.ReadInt16());
				m_nIndexValue = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nOpenIndexValue = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nCloseIndexValue = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nWeeklyHigh = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nWeeklyLow = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nTodayHigh = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nTodayLow = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nPreviousCloseIndexValue = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_strKeyOfData=createKey(m_nFTCode);

				short nColor = 0;
				string strIndexChange="";
				// Unlike the index packet, the change here uses the close value rather than the
				// current index value. For example, close 105000 and previous 104000 give a
				// difference of 1000, so the string becomes "+" followed by GetPrice(1000, 2,
				// false) and the colour is 1.
				if((m_nCloseIndexValue - m_nPreviousCloseIndexValue) > 0)
				{
					strIndexChange = "+" +Utilities.GetPrice((m_nCloseIndexValue-m_nPreviousCloseIndexValue),2,false);
					nColor = 1;
				}
				else if((m_nCloseIndexValue - m_nPreviousCloseIndexValue) < 0)
				{
					strIndexChange = "-" +Utilities.GetPrice((m_nPreviousCloseIndexValue-m_nCloseIndexValue),2,false);
					nColor = 2;
				}
				else
				{
					strIndexChange="0.00";
					nColor = 3;
				}

				//if dijit is 658 i.e SENSEX is updated. Since we dont wanna show index scrip in all market watch.
				if (m_nFTCode == 658)
				{
					Index objIndex = (Index) ProcessMessage.m_Indexlist.GetData(AppConstants.m_strBSEINDEX);
					if (objIndex != null)
					{
						objIndex.m_strIndexValue = new StringBuilder().Append(Utilities.GetPrice(m_nCloseIndexValue, 2, false)).Append("(").Append(strIndexChange).Append(")").ToString();
						objIndex.m_nColor = nColor;
						AppConstants.fMarketWatch.DisplayIndexWatch();
					}
				}

				return 0;
			}
			catch (Exception )
			{
				return -1;
			}
		}

		public short UpdateLLF(int f_nMsgTimeStamp, BinaryReader f_objBinaryReader,int f_nBaseValue, int[] f_nHeaderDataType)
		{
			try
			{
				// Each processDataType call consumes one field whose encoding is given by its
				// header entry. Entries 5 through 16 describe these twelve fields in order, so the
				// header array must have at least 17 entries.
				m_nFTCode = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[5], f_nBaseValue);
				m_nIndexCode= (short)Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[6], f_nBaseValue);
				m_btIndexName = Utilities.processDataTypeString(f_objBinaryReader, f_nHeaderDataType[7], 20);
				m_nNumberOfScrips = (short) Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[8], f_nBaseValue);
				m_nIndexValue= Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[9], f_nBaseValue);
				m_nOpenIndexValue = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[10], f_nBaseValue);
				m_nCloseIndexValue = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[11], f_nBaseValue);
				m_nWeeklyHigh = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[12], f_nBaseValue);
				m_nWeeklyLow = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[13], f_nBaseValue);
				m_nTodayHigh = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[14], f_nBaseValue);
				m_nTodayLow = Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[15], f_nBaseValue);
				m_nPreviousCloseIndexValue= Utilities.processDataType(f_objBinaryReader, f_nHeaderDataType[16], f_nBaseValue);

				m_strKeyOfData=createKey(m_nFTCode);
				short nColor = 0;
				string strIndexChange="";
				if((m_nCloseIndexValue - m_nPreviousCloseIndexValue) > 0)
				{
					strIndexChange = "+" +Utilities.GetPrice((m_nCloseIndexValue-m_nPreviousCloseIndexValue),2,false);
					nColor = 1;
				}
				else if((m_nCloseIndexValue - m_nPreviousCloseIndexValue) < 0)
				{
					strIndexChange = "-" +Utilities.GetPrice((m_nPreviousCloseIndexValue-m_nCloseIndexValue),2,false);
					nColor = 2;
				}
				else
				{
					strIndexChange="0.00";
					nColor = 3;
				}
				//if dijit is 658 i.e SENSEX is updated. Since we dont wanna show index scrip in all market watch.
				if (m_nFTCode == 658)
				{																		   
					Index objIndex = (Index) ProcessMessage.m_Indexlist.GetData(AppConstants.m_strBSEINDEX);
					if (objIndex != null)
					{
						objIndex.m_strIndexValue = new StringBuilder().Append(Utilities.GetPrice(m_nCloseIndexValue, 2, false)).Append("(").Append(strIndexChange).Append(")").ToString();
						objIndex.m_nColor = nColor;
						AppConstants.fMarketWatch.DisplayIndexWatch();
					}
				}

				// Only this variable-layout path pushes values into the market watch row and
				// alerts; the fixed-layout Update stops after the index header.
				SetValues(f_nMsgTimeStamp);
				return 0;
			}
			catch (Exception )
			{
				return -1;
			}
		}
		
		/// <summary>
		/// Looks up the row by "3*-1*" plus the key. This fixed prefix sits where the market
		/// picture class puts the segment and instrument ids, so FT code 42 gives "3*-1*42:0". A
		/// missing row skips all display work.
		/// </summary>
		private void SetValues(int f_nMsgTimeStamp)
		{
			string strKey = "3*-1*" + m_strKeyOfData;
			MarketWatchData objMWData = (MarketWatchData) AppConstants.m_objCurrentPgMWDatalist.GetData(strKey);
			if (objMWData != null)
			{
				// Each price is scaled by the row's own PriceMultiplier, not the fixed 2 used for
				// the index header text.
				objMWData.m_bShowNegativeValue = false;
				objMWData.LTP = Utilities.GetPrice(m_nCloseIndexValue, objMWData.PriceMultiplier, false);
				objMWData.LUT = Utilities.ConvertToTime(f_nMsgTimeStamp);
				objMWData.Open = Utilities.GetPrice(m_nOpenIndexValue, objMWData.PriceMultiplier, false);
				objMWData.High = Utilities.GetPrice(m_nTodayHigh, objMWData.PriceMultiplier, false);
				objMWData.Low = Utilities.GetPrice(m_nTodayLow, objMWData.PriceMultiplier, false);
				objMWData.Close = Utilities.GetPrice(m_nPreviousCloseIndexValue, objMWData.PriceMultiplier, false);
				AppConstants.fMarketWatch.paMarketWatchRows[objMWData.RowIndex].DisplayMarketWatchData(objMWData);

				// Detail windows are refreshed only when at least one is open and the selected
				// scrip token begins with this row's key.
				if (AppConstants.fMWDetails != null || AppConstants.fBestFiveDetails != null)
				{
					if (AppConstants.fMarketWatch.m_strSelectedScripToken.StartsWith(strKey))
					{
						if (AppConstants.fMWDetails != null)
						{
							AppConstants.fMWDetails.SetData(objMWData);
						}
						if (AppConstants.fBestFiveDetails != null)
						{
							// The index reply carries no depth, so the trailing text fields are
							// passed empty.
							AppConstants.fBestFiveDetails.SetData(
								objMWData,
								Utilities.GetNetChangeValue(m_nCloseIndexValue, m_nPreviousCloseIndexValue, objMWData.PriceMultiplier, false),
								Utilities.GetPercentChangeValue(m_nCloseIndexValue, m_nPreviousCloseIndexValue, false),
								"",
								"",
								"",
								"");
						}
					}
				}
			}

			// Alerts are checked on the raw close value and message time even when no market watch
			// row was found.
			if (ProcessMessage.m_profilelist.ifAlertExists(m_strKeyOfData)==true)
			{
				ProcessMessage.m_profilelist.checkAlerts(m_strKeyOfData,m_nCloseIndexValue,f_nMsgTimeStamp);
			}
		}

		/// <summary>
		/// Creates Key 
		/// </summary>
		/// <param name="f_nFTCode">FT Code</param>
		private string createKey(int f_nFTCode)
		{
			StringBuilder sbKey = new StringBuilder();
			return sbKey.Append(f_nFTCode).Append(":0").ToString() ;
		}
	} //class
} //namespace
