/*
 * Parses one caret-delimited key-data string into a flat record of instrument attributes, and
 * keeps per-scrip alert prices. ExtractData first takes the segment and instrument ids as
 * integers. It then splits the key data into a key, an LTP and a description. Next it splits the
 * key on colons, using a layout chosen by the segment and instrument pair. Every layout starts
 * with the FT code and ends with the reserved number. setAlerts can be called at any time and
 * keeps its own table, separate from the parsed fields.
 */
using System;
using System.Collections;
namespace SOLRILIN
{
	//Structure Representing Tag Data 

	public class TagData:Data
	{
		
		public int m_nSegmentId;
		public int m_nInstrumentId;
		public int m_nFTCode;
		public string m_strSymbol;
		public string m_strSeries;
		public string m_strInstrumentName;
		public string m_strMarketType;
		public int m_nIdentifierOfUnderlying;
		public int m_nExpiryDate;
		public int m_nStrikePrice;
		public string m_strOptionType;
		public int m_nReserved;
		public string m_strLTP;
		public string m_strScripDesc;
		public string m_strKeyOfData;
		public int m_nPrice;
		public string m_strUniqueIdentifier;
		/// <summary>
		/// Stays null until the first setAlerts call. Keys and values are both stored as strings,
		/// not ints.
		/// </summary>
		public Hashtable htAlerts;

		public TagData()
		{
			// The constructor sets every field except m_nPrice and htAlerts, which keep their
			// defaults of 0 and null.
			m_nSegmentId=0;
			m_nInstrumentId=0;
			m_nFTCode=0;
			m_strSymbol =string.Empty;
			m_strSeries =string.Empty;
			m_strInstrumentName=string.Empty;
			m_strMarketType=string.Empty;
			m_nIdentifierOfUnderlying=0;
			m_nExpiryDate = 0;
			m_nStrikePrice=0;
			m_strOptionType=string.Empty;
			m_nReserved = 0;
			m_strLTP=string.Empty;
			m_strScripDesc=string.Empty;
			m_strKeyOfData=string.Empty;
			m_strUniqueIdentifier=string.Empty;

			// m_strKeyOfData is still empty at this point, so m_strKey starts empty. ExtractData
			// assigns only m_strKeyOfData, so it does not change m_strKey.
			m_strKey = m_strKeyOfData;
		}

		/*
		Description :- Function will extract the string into extracted tag data
		 Params		:- f_strSegmentId, f_strInstrumentId, f_strKeyData
		Returns		:- None
		*/

		public void ExtractData(string f_strSegmentId ,string f_strInstrumentId ,string f_strKeyData)
		{
			// Any exception ends parsing silently, so fields keep whatever was assigned before the
			// failure. Example: for a segment 17, instrument 1 key of "7:ABC:x", FT code 7 and
			// symbol "ABC" are set, but m_nReserved keeps its old value because "x" fails to
			// convert.
			try
			{
				// Convert.ToInt32 returns 0 for a null string and throws on non-numeric text.
				// After such a throw, none of the later fields are touched.
				m_nSegmentId = Convert.ToInt32(f_strSegmentId);

				m_nInstrumentId = Convert.ToInt32(f_strInstrumentId);

				// Pieces 0, 1 and 2 are read as key, LTP and description. If fewer than three
				// pieces come back, the indexing throws and only the two ids stay set.
				string [] strArr = Utilities.Split(f_strKeyData,'^'.ToString());

				m_strKeyOfData = strArr[0].Trim();

				// Unlike the key and the description, the LTP is kept untrimmed.
				m_strLTP = strArr[1];

				m_strScripDesc = strArr[2].Trim();

				// The '+' to '_' replacement runs before the colon split and before the switch. So
				// both the stored key and every parsed string field carry '_' for this segment.
				if(m_nSegmentId == AppConstants.SEGMENT_ICE)
				{
					m_strKeyOfData = m_strKeyOfData.Replace('+','_');
				}

				// A segment and instrument pair with no matching case leaves only the ids, key,
				// LTP and description set. No error is raised. In every branch, piece 0 is the FT
				// code and the last piece is m_nReserved.
				switch(m_nSegmentId)
				{
					#region Segment ID : 3
					case 3 : 

						//Depending upon the instrument type extract the message.
						switch(m_nInstrumentId)
						{
							case 1  :
								
								//Splitt the key data string.
								strArr = Utilities.Split(m_strKeyOfData,":");

								m_nFTCode = Convert.ToInt32(strArr[0]);

								m_nReserved = Convert.ToInt32(strArr[1]);

								break;

							// Same two-field layout as instrument 1 above: FT code, then reserved.
							case -1 :
								
								strArr = Utilities.Split(m_strKeyOfData,":");

								m_nFTCode = Convert.ToInt32(strArr[0]);

								m_nReserved = Convert.ToInt32(strArr[1]);

								break;
						}
						break;
					#endregion

					#region Segment ID : 4
					// Segment 4 has four layouts. Instrument 2 has seven fields, with expiry
					// before instrument name, and matches segment 35 below.
					case 4 : 
						switch(m_nInstrumentId)
						{
							case 1 :

								strArr = Utilities.Split(m_strKeyOfData,":");

								m_nFTCode = Convert.ToInt32(strArr[0]);

								m_strSeries = strArr[1];

								m_strMarketType = strArr[2];

								m_nReserved = Convert.ToInt32(strArr[3]);
								
								break;

							// Fields in order: FT code, expiry, instrument name, strike, option
							// type, market type, reserved. With fewer than seven pieces, the
							// missing index throws and the catch stops parsing.
							case 2 : 

								strArr = Utilities.Split(m_strKeyOfData,":");
								
								m_nFTCode = Convert.ToInt32(strArr[0]);

								m_nExpiryDate = Convert.ToInt32(strArr[1]);

								m_strInstrumentName = strArr[2];

								m_nStrikePrice = Convert.ToInt32(strArr[3]);

								m_strOptionType = strArr[4];

								m_strMarketType = strArr[5];

								m_nReserved = Convert.ToInt32(strArr[6]);

								break;

							case -1:

								strArr = Utilities.Split(m_strKeyOfData,":");

								m_nFTCode = Convert.ToInt32(strArr[0]);

								m_nReserved = Convert.ToInt32(strArr[1]);

								break;

							case 4: 

								strArr = Utilities.Split(m_strKeyOfData,":");

								m_nFTCode = Convert.ToInt32(strArr[0]);

								m_strSymbol = strArr[1];

								m_nReserved = Convert.ToInt32(strArr[2]);

								break;

						}
						break;
					#endregion

					#region Segment ID : 2
					// Instrument 1 here has the same seven-field order as segment 34, instruments
					// 1 and 2: FT code, underlying id, expiry, instrument name, strike, option
					// type, reserved.
					case 2: 
						//Depending upon the instrument type extract the message.
						switch(m_nInstrumentId)
						{
							case 1  :
								
								//Splitt the key data string.
								strArr = Utilities.Split(m_strKeyOfData,":");

								m_nFTCode = Convert.ToInt32(strArr[0]);

								m_nIdentifierOfUnderlying = Convert.ToInt32(strArr[1]);

								m_nExpiryDate = Convert.ToInt32(strArr[2]);

								m_strInstrumentName = strArr[3];

								m_nStrikePrice = Convert.ToInt32(strArr[4]);

								m_strOptionType = strArr[5];

								m_nReserved = Convert.ToInt32(strArr[6]);


								break;

							// Three fields: FT code, underlying id and reserved. No expiry or
							// strike is read.
							case 2 : 
								
								//Splitt the key data string.
								strArr = Utilities.Split(m_strKeyOfData,":");

								m_nFTCode = Convert.ToInt32(strArr[0]);

								m_nIdentifierOfUnderlying = Convert.ToInt32(strArr[1]);

								m_nReserved = Convert.ToInt32(strArr[2]);

								break;

							case -1:

								strArr = Utilities.Split(m_strKeyOfData,":");

								m_nFTCode = Convert.ToInt32(strArr[0]);

								m_nReserved = Convert.ToInt32(strArr[1]);

								break;
						}
						break;
					#endregion
				
					#region Segment ID : 9
					// Instrument 1 is the longest layout, with eight fields. A symbol appears at
					// index 6, after market type and before reserved.
					case 9: 
						//Depending upon the instrument type extract the message.
						switch(m_nInstrumentId)
						{
							case 1  :
								
								//Splitt the key data string.
								strArr = Utilities.Split(m_strKeyOfData,":");

								m_nFTCode = Convert.ToInt32(strArr[0]);

								m_strInstrumentName = strArr[1];

								m_nExpiryDate = Convert.ToInt32(strArr[2]);

								m_nStrikePrice = Convert.ToInt32(strArr[3]);

								m_strOptionType = strArr[4];

								m_strMarketType = strArr[5];

								m_strSymbol = strArr[6];

								m_nReserved = Convert.ToInt32(strArr[7]);

								break;

							case 2 : 
								
								//Splitt the key data string.
								strArr = Utilities.Split(m_strKeyOfData,":");

								m_nFTCode = Convert.ToInt32(strArr[0]);

								m_strSymbol = strArr[1];

								m_nReserved = Convert.ToInt32(strArr[2]);

								break;

							case -1 : 
								
								//Splitt the key data string.
								strArr = Utilities.Split(m_strKeyOfData,":");

								m_nFTCode = Convert.ToInt32(strArr[0]);

								m_nReserved = Convert.ToInt32(strArr[1]);

								break;
						}
						break;

					#endregion
				
					#region Segment ID : 34
					// Instruments 1 and 2 share one layout. The ids tested here also include -3.
					case 34 : 
						//Depending upon the instrument type extract the message.
						switch(m_nInstrumentId)
						{
							case 1  :
							case 2 :
								//Splitt the key data string.
								strArr = Utilities.Split(m_strKeyOfData,":");

								m_nFTCode = Convert.ToInt32(strArr[0]);

								m_nIdentifierOfUnderlying = Convert.ToInt32(strArr[1]);

								m_nExpiryDate = Convert.ToInt32(strArr[2]);

								m_strInstrumentName = strArr[3];

								m_nStrikePrice = Convert.ToInt32(strArr[4]);

								m_strOptionType = strArr[5];

								m_nReserved = Convert.ToInt32(strArr[6]);

							
								break;

							// Market type comes before series here. Segment 4, instrument 1 reads
							// series first.
							case 3:
								//Splitt the key data string.
								strArr = Utilities.Split(m_strKeyOfData,":");

								m_nFTCode = Convert.ToInt32(strArr[0]);

								m_strMarketType = strArr[1];

								m_strSeries = strArr[2];

								m_nReserved = Convert.ToInt32(strArr[3]);

							
								break;

							// A two-field layout, reached by instrument id -3 rather than -1 as in
							// other segments.
							case -3:
								
								//Splitt the key data string.
								strArr = Utilities.Split(m_strKeyOfData,":");

								m_nFTCode = Convert.ToInt32(strArr[0]);

								m_nReserved = Convert.ToInt32(strArr[1]);

								break;
							
							// Option type sits at index 2, ahead of expiry and strike. This order
							// is unlike the other option layouts. A string such as
							// "9:1:CE:5:100:0" gives underlying 1, option type "CE", expiry 5 and
							// strike 100.
							case 4:
								//Splitt the key data string.
								strArr = Utilities.Split(m_strKeyOfData,":");

								m_nFTCode = Convert.ToInt32(strArr[0]);

								m_nIdentifierOfUnderlying = Convert.ToInt32(strArr[1]);

								m_strOptionType = strArr[2];

								m_nExpiryDate = Convert.ToInt32(strArr[3]);

								m_nStrikePrice = Convert.ToInt32(strArr[4]);

								m_nReserved = Convert.ToInt32(strArr[5]);

								break;
						}
						break;
					#endregion
					
					#region Segment ID: 35
					// Instruments 1 and 2 use the seven-field order of segment 4, instrument 2.
					case 35 :
						//Depending upon the instrument type extract the message.
						switch(m_nInstrumentId)
						{
							case 1 :
                            case 2:
								//Splitt the key data string.
								strArr = Utilities.Split(m_strKeyOfData,":");

								m_nFTCode = Convert.ToInt32(strArr[0]);

								m_nExpiryDate = Convert.ToInt32(strArr[1]);

								m_strInstrumentName = strArr[2];

								m_nStrikePrice = Convert.ToInt32(strArr[3]);

								m_strOptionType = strArr[4];

								m_strMarketType = strArr[5];

								m_nReserved = Convert.ToInt32(strArr[6]);

							
								break;
						}
						break;
					#endregion

					#region Segment ID : 17
					// The three-field layout of FT code, symbol and reserved is shared by many
					// cases: here, in segments 12, 13, 8, 49, 5, 45, 54, 57, 50, 46, 48 and 7, and
					// in segment 4 instrument 4 and segment 9 instrument 2. Example: "7:ABC:0"
					// gives FT code 7, symbol "ABC" and reserved 0.
					case 17:
						switch(m_nInstrumentId)
						{
							case 1  :
							case 3:
								//Splitt the key data string.
								strArr = Utilities.Split(m_strKeyOfData,":");

								m_nFTCode = Convert.ToInt32(strArr[0]);

								m_strSymbol = strArr[1];

								m_nReserved = Convert.ToInt32(strArr[2]);

								break;
						}
						break;
					#endregion

					#region Segemnt ID : 12
					case 12 :
						switch(m_nInstrumentId)
						{
							// Only instrument 2 is parsed for this segment. Instrument 1 falls
							// through with no field split.
							case 2  :
								strArr = Utilities.Split(m_strKeyOfData,":");

								m_nFTCode = Convert.ToInt32(strArr[0]);

								m_strSymbol = strArr[1];

								m_nReserved = Convert.ToInt32(strArr[2]);

								break;
						}
						break;
					#endregion

					#region Segement ID : 13
					case 13 :
						switch(m_nInstrumentId)
						{
							case 1  :
								strArr = Utilities.Split(m_strKeyOfData,":");

								m_nFTCode = Convert.ToInt32(strArr[0]);

								m_strSymbol = strArr[1];

								m_nReserved = Convert.ToInt32(strArr[2]);

								break;
						}
						break;
					#endregion
					#region Segment ID : 8
					case 8 :
						switch(m_nInstrumentId)
						{
							case 1  :
								strArr = Utilities.Split(m_strKeyOfData,":");

								m_nFTCode = Convert.ToInt32(strArr[0]);

								m_strSymbol = strArr[1];

								m_nReserved = Convert.ToInt32(strArr[2]);

								break;
						}
						break;
					#endregion

					#region Segment ID: 49
					case 49  :
						switch(m_nInstrumentId)
						{
							case 1  :
							case 2  :
								strArr = Utilities.Split(m_strKeyOfData,":");

								m_nFTCode = Convert.ToInt32(strArr[0]);

								m_strSymbol = strArr[1];

								m_nReserved = Convert.ToInt32(strArr[2]);

								break;
						}
						break;
					#endregion

					#region Segment ID : 5, 45, 54, 57
					// Four segment ids share one branch and one layout.
					case 5 :
					case 45 :
					case 54 :
					case 57 :
						switch(m_nInstrumentId)
						{
							case 1  :
								strArr = Utilities.Split(m_strKeyOfData,":");

								m_nFTCode = Convert.ToInt32(strArr[0]);

								m_strSymbol = strArr[1];

								m_nReserved = Convert.ToInt32(strArr[2]);

								break;
						}
						break;
					#endregion

					#region Segment ID : 10, 52, 55, 56
					// Six fields, with no instrument name: FT code, underlying id, expiry, strike,
					// option type, reserved.
					case 10 :
					case 52 :
					case 55 :
					case 56 :
						switch(m_nInstrumentId)
						{
							case 1  :
								strArr = Utilities.Split(m_strKeyOfData,":");

								m_nFTCode = Convert.ToInt32(strArr[0]);

								m_nIdentifierOfUnderlying = Convert.ToInt32(strArr[1]);

								m_nExpiryDate = Convert.ToInt32(strArr[2]);

								m_nStrikePrice = Convert.ToInt32(strArr[3]);

								m_strOptionType = strArr[4];

								m_nReserved = Convert.ToInt32(strArr[5]);

								break;
						}
						break;
					#endregion

					#region Segment ID : 50
					// Instruments 1 to 4 all use the same three-field symbol layout.
					case 50 :
						switch(m_nInstrumentId)
						{
							case 1 :
                            case 2 :
                            case 3 :
                            case 4 :
								strArr = Utilities.Split(m_strKeyOfData,":");

								m_nFTCode = Convert.ToInt32(strArr[0]);

								m_strSymbol = strArr[1];

								m_nReserved = Convert.ToInt32(strArr[2]);

								break;
						}
						break;
					#endregion

			
					#region Segment ID : 46
					case 46 :
						switch(m_nInstrumentId)
						{
                            case 1 :
							case 2   :
                            case 3:
                            case 4:
								strArr = Utilities.Split(m_strKeyOfData,":");

								m_nFTCode = Convert.ToInt32(strArr[0]);

								m_strSymbol = strArr[1];

								m_nReserved = Convert.ToInt32(strArr[2]);

								break;
						}
						break;
					#endregion

					#region Segment ID : 48
					case 48 :
						switch(m_nInstrumentId)
						{
							case 1 :
							case 2   :
							case 3 :
							case 4 :
								strArr = Utilities.Split(m_strKeyOfData,":");

								m_nFTCode = Convert.ToInt32(strArr[0]);

								m_strSymbol = strArr[1];

								m_nReserved = Convert.ToInt32(strArr[2]);

								break;
						}
						break;
					#endregion

					#region Segment ID : 7
					case 7 :
						switch(m_nInstrumentId)
						{
							case 1:
							case 2 :
							case 3 :
								strArr = Utilities.Split(m_strKeyOfData,":");

								m_nFTCode = Convert.ToInt32(strArr[0]);

								m_strSymbol = strArr[1];

								m_nReserved = Convert.ToInt32(strArr[2]);

								break;
						}
						break;
					#endregion
					#region Segment ID:60
					// Eight fields, with a unique identifier at index 1 and symbol at index 2,
					// before expiry and instrument name. This is the only branch that sets
					// m_strUniqueIdentifier.
					case 60 :
						switch(m_nInstrumentId)
						{
							case 1 :
								strArr = Utilities.Split(m_strKeyOfData,":");

								m_nFTCode = Convert.ToInt32(strArr[0]);
								m_strUniqueIdentifier = strArr[1];
								m_strSymbol = strArr[2];
                                m_nExpiryDate = Convert.ToInt32(strArr[3]);
                                m_strInstrumentName = strArr[4];
								m_nStrikePrice = Convert.ToInt32(strArr[5]);
								m_strOptionType = strArr[6];
								m_nReserved = Convert.ToInt32(strArr[7]);

								break;
						}
						break;
					#endregion

				}


			}
			catch(Exception)
			{
			}
		}

		/*
		Description :- Function will set the Alert Price for that particular scrip.
		 Params		:- iKey
		 Params		:- iPrice
		Returns		:- None
		*/		
		public void setAlerts(int iKey,int iPrice)
		{
			try
			{
				// The table is created on first use with an initial capacity of 3, so a new
				// TagData costs no table until an alert is set.
				if(htAlerts==null)
				{
					htAlerts = new Hashtable(3);
				}
				// Hashtable.Add throws on an existing key, so the old entry is removed first. The
				// pair then acts as an overwrite. Example: setAlerts(1, 500) followed by
				// setAlerts(1, 550) leaves "1" mapped to "550".
				if(htAlerts.ContainsKey(iKey.ToString()))
				{
					htAlerts.Remove(iKey.ToString());
				}
				htAlerts.Add(iKey.ToString(),iPrice.ToString());
			}
			catch(Exception objException)
			{
				// The exception text is built and then discarded, so a failure here is silent.
				objException.ToString();				
			}		
		}
	}
}
