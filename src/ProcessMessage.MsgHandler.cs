/*
 * Builds tag=value request strings for the PMS view and for adding or removing alerts, and posts
 * them by constructing a DownloadHTTP. It also parses the server's replies into the shared lists
 * and open forms reachable through AppConstants and the class's static fields. Replies are split
 * on '|' into fields, and each field is read as tag=value: tag 36 is usually a status code or
 * record count and tag 19 usually a status-bar message. Record fields nest further delimiters such
 * as '$', '_', '`', '!', '#', '~' and '^'. The Process methods wrap their parsing in try/catch and
 * log failures through AppConstants.WriteLog, and the bool-returning ones then return false.
 * ProcessProfileNames drives ProcessProfileResponse and then ProcessAlertResponse on fixed fields
 * of one reply.
 */
using System;
using System.Text;
using System.Windows.Forms;
using SOLRILIN;

namespace SOLRILIN
{
    //Provides Message Handling functions i.e. Sending and Processing 
    public partial class ProcessMessage
    {
		/// <summary>
		/// Produces the body returned by AppendUserIdSessionId followed by the single field 5=1
		/// with its closing '|', and posts it to the configured virtual directory plus
		/// STR_URL_ViewPMS. The new DownloadHTTP replaces whatever AppConstants.m_objDownloadHTTP
		/// held before.
		/// </summary>
		public void SendViewPMSRequest()
		{
			string strData = string.Empty;		

			// Append SID & UID to Request String
			strData = AppendUserIdSessionId(strData);

			StringBuilder sb = new StringBuilder(strData);
			sb.Append ("5").Append ('=').Append ("1").Append ('|');
			strData = sb.ToString();

			// Build URL
			string strURL = AppConstants.m_objAppSettings.m_strVirtualDirectory + AppConstants.STR_URL_ViewPMS;
		
			// Send POST request 
			AppConstants.m_objDownloadHTTP = new DownloadHTTP(AppConstants.m_objAppSettings.m_strWebServerName,strURL,strData);
		}

		/// <summary>
		/// Encodes each argument under its numeric tag, with integers written by
		/// StringBuilder.Append. For segment 1, instrument 2, profile data "abc", entity 3, price
		/// 100 and page 4, the tail becomes 5=1|1=1|29=2|28=abc|2=3|3=100|45=4, and the last field
		/// has no closing '|'. The profile data lands in the body unchanged, so any '|' inside it
		/// becomes a field separator in the body.
		/// </summary>
		public void SendAddOrRemoveAlertRequest (int f_nMktSegId, int f_nInstId,  string f_strProfileData, int f_nEntity, int f_nPrice, int f_nPageName)
		{
			string strData = string.Empty;		

			// Append SID & UID to Request String
			strData = AppendUserIdSessionId(strData);

			StringBuilder sb = new StringBuilder(strData);
			sb.Append ("5").Append ('=').Append ("1").Append ('|');
			sb.Append ("1").Append ('=').Append (f_nMktSegId).Append ('|');
			sb.Append ("29").Append ('=').Append (f_nInstId).Append ('|');
			sb.Append ("28").Append ('=').Append (f_strProfileData).Append ('|');
			sb.Append ("2").Append ('=').Append (f_nEntity).Append ('|');
			sb.Append ("3").Append ('=').Append (f_nPrice).Append ('|');
			sb.Append ("45").Append ('=').Append (f_nPageName);
			strData = sb.ToString();

			// Build URL
			string strURL = AppConstants.m_objAppSettings.m_strVirtualDirectory + AppConstants.STR_URL_AddAlert;
		
			// Send POST request 
			AppConstants.m_objDownloadHTTP = new DownloadHTTP(AppConstants.m_objAppSettings.m_strWebServerName,strURL,strData);
		}

		/// <summary>
		/// Needs at least three '|' fields, otherwise it returns without touching the form. The
		/// last field holds the records joined by '_'. "x|y|r1_r2" yields two pieces and goes to
		/// FillRowData, while "x|y|" or a single record yields one piece and sets the record count
		/// to 0. The form is cleared first so rows from an earlier reply never mix with new ones.
		/// </summary>
		private void ProcessViewPMSResponse(string f_strReceivedMsgData)
		{
			try
			{
				string [] arrTotRecord;
				string [] arrRecord;
				string strData = f_strReceivedMsgData;
				arrTotRecord = strData.Split ('|'); 
				if(arrTotRecord.Length <3)
				{
					return;
				}
				else
				{
					string strRecords = arrTotRecord[arrTotRecord.Length-1];
					arrRecord = strRecords.Split ('_');   
					if(AppConstants.fPMS != null)
					{
						AppConstants.fPMS.ClearPMS();
					}
					if(arrRecord.Length > 1)
					{
						AppConstants.fPMS.FillRowData(arrRecord);
					}
					else
					{
						AppConstants.fPMS.SetRecordCount (0);
					}
				}
			}
			catch(Exception ex)
			{
				//// Log the error
				AppConstants.WriteLog("ProcessMessage ProcessViewPMSResponse " + ex.ToString());
			}
		}
		
		/// <summary>
		/// Scans the fields for tag 36 and tag 19, brings the Portfolio form forward and shows the
		/// tag 19 text on the status bar; if tag 19 is absent, the status bar gets an empty string.
		/// A field with no '=' or more than one is skipped, and a repeated tag keeps its last
		/// value.
		/// </summary>
		private void ProcessAddRemovePMSResponse(string f_strReceivedMsgData)
		{
			try
			{
				string strErrMsg = string.Empty;
				string strData = f_strReceivedMsgData;
				string[] totalresponse;
				string[] tagvalue;
				string message;
				int i;
				totalresponse = strData.Split ('|'); 
				message = string.Empty; 
				// Starts at index 1, so the first field is never read as a tag even when it has
				// tag=value form.
				for(i = 1; i < totalresponse.Length; i++)
				{
					string temp = totalresponse[i];
					tagvalue = temp.Split ('=');
					if(tagvalue.Length == 2)
					{
						switch (tagvalue[0])
						{
							case "36":
								strErrMsg = tagvalue[1];
								break;
							case "19":
								message = tagvalue[1];
								break;
						}
					}
				}
					
				Utilities.ShowForm ("Portfolio");
				Utilities.DisplayStatusBar (message);
			}
			catch(Exception ex)
			{
				//// Log the error
				AppConstants.WriteLog("ProcessMessage ProcessAddPMSResponse " + ex.ToString());
			}
		}

		/// <summary>
		/// Tag 36 selects the action after the tag 19 message is shown. A value of 1 adds the alert
		/// carried in the fourth field, 2 removes the alert whose key is the whole fourth field,
		/// and any other number does nothing. A missing or empty tag 36 makes Convert.ToInt32 throw
		/// a FormatException, which ends in the catch after the message has already been displayed.
		/// </summary>
		private void ProcessAddAlertResponse(string f_strReceivedMsgData)
		{
			try
			{
				string strErrCode = string.Empty;

				string strData = f_strReceivedMsgData;
				string[] totalresponse;
				string[] tagvalue;

				string message;
				int i;
				totalresponse = strData.Split ('|'); 
				message = string.Empty; 
				for(i = 0; i < totalresponse.Length; i++)
				{
					string temp = totalresponse[i];
					tagvalue = temp.Split ('=');
					if(tagvalue.Length == 2)
					{
						switch (tagvalue[0])
						{
							case "36":
								strErrCode = tagvalue[1];	
								break;
							case "19":
								message = tagvalue[1];
								break;
						}
					}
				}


				Utilities.DisplayStatusBar(message);

				if(Convert.ToInt32(strErrCode) == 1)	// Success
				{
					// The fourth field is read by position, not by tag, and must split on '$' into
					// exactly six parts: three for ExtractData, then reserved value, price and
					// timestamp. Any other count skips the add silently. For
					// "NSE$ABC$1~4$0$450$99" the price becomes 450 and the profile list timestamp
					// 99.
					string strProfileTagData = totalresponse[3];
					string[] alertResponse;
					char[] cDel = {'$'};

					alertResponse = strProfileTagData.Split (cDel);
					if(alertResponse.Length == 6)
					{
						TagData objProfileTagData = new TagData();
						objProfileTagData.ExtractData(alertResponse[0].ToString (), alertResponse[1].ToString (), alertResponse[2].ToString ());
						objProfileTagData.m_nReserved = Convert.ToInt32(alertResponse[3].ToString());
						objProfileTagData.m_nPrice = Convert.ToInt32(alertResponse[4].ToString());

						// The timestamp is stored on m_profilelist before the alert is added,
						// whether or not the alert is new.
						int nTimeStamp = Convert.ToInt32(alertResponse[5].ToString());
						m_profilelist.setTimeStamp (nTimeStamp);						
                        
						// The existence check must run before addAlert so it reflects only alerts
						// known before this reply. Only a key not already present triggers
						// SendStartRealTimeRequest, with 0 as the second argument.
						if(!m_profilelist.ifAlertExists(objProfileTagData.m_strKeyOfData))
						{
							// Send Start realtime request
							SendStartRealTimeRequest (objProfileTagData, 0);
						}

						// Add this profile tag as alert
						m_profilelist.addAlert(objProfileTagData);
					}
				}
				else if(Convert.ToInt32(strErrCode) == 2)	// Remove
				{
					// Remove profile tag from alert list
					m_profilelist.removeAlert(totalresponse[3]);
				}
			}
			catch(Exception ex)
			{
				//// Log the error
				AppConstants.WriteLog("ProcessMessage ProcessAddAlertResponse " + ex.ToString());
			}
		}
		
		/// <summary>
		/// Any tag 36 value other than "0" or empty counts as a deletion and removes the current
		/// profile from the open profile form. Then the tag 19 text, or an empty string, goes to
		/// the status bar. Returns true on every parsed reply and false only when an exception was
		/// caught.
		/// </summary>
		private static bool ProcessDeleteProfileResponse(string f_strReceivedMsgData)
		{
			try
			{
				string strErrMsg = string.Empty;
				string strData = f_strReceivedMsgData;
				string[] totalresponse;
				string[] tagvalue;
				string message;
				int i;
				totalresponse = strData.Split ('|'); 
				message = string.Empty; 
				for(i = 0; i < totalresponse.Length; i++)
				{
					string temp = totalresponse[i];
					tagvalue = temp.Split ('=');
					if(tagvalue.Length == 2)
					{
						switch (tagvalue[0])
						{
							case "36":
								strErrMsg = tagvalue[1];
								break;
							case "19":
								message = tagvalue[1];
								break;
						}
					}
				}


				// For "36=5" the profile is removed; for "36=0", or when tag 36 never appears, it
				// stays.
				if(!strErrMsg.Equals ("0") && !strErrMsg.Equals (string.Empty))		// profile deleted
				{
					AppConstants.fProfile.RemoveProfile();
				}
				Utilities.DisplayStatusBar (message);

				return true;
			}
			catch(Exception ex)
			{
				//// Log the error
				AppConstants.WriteLog("ProcessMessage ProcessAddRemoveScripResponse " + ex.ToString());
				return false;
			}
		}

		/// <summary>
		/// Here tag 36 carries the new default profile index rather than a status. It is converted
		/// to an int and stored in AppConstants.DEFUALT_PROFILE_INDEX, and the profile combos are
		/// refilled on whichever of the market watch and profile forms are open. A non-numeric tag
		/// 36 throws before the status bar is updated, so the method returns false and the message
		/// is not shown.
		/// </summary>
		private static bool ProcessDefaultProfileResponse(string f_strReceivedMsgData)
		{
			try
			{
				string strErrMsg = string.Empty;
				string strData = f_strReceivedMsgData;
				string[] totalresponse;
				string[] tagvalue;
				string message;
				int i;
				totalresponse = strData.Split ('|'); 
				message = string.Empty; 
				for(i = 0; i < totalresponse.Length; i++)
				{
					string temp = totalresponse[i];
					tagvalue = temp.Split ('=');
					if(tagvalue.Length == 2)
					{
						switch (tagvalue[0])
						{
							case "36":
								strErrMsg = tagvalue[1];
								break;
							case "19":
								message = tagvalue[1];
								break;
						}
					}
				}


				if(!strErrMsg.Equals (string.Empty))
				{
					AppConstants.DEFUALT_PROFILE_INDEX = Convert.ToInt32(strErrMsg);

					if(AppConstants.fMarketWatch != null)
					{
						AppConstants.fMarketWatch.FillProfileCombo();
					}
					if(AppConstants.fProfile != null)
					{
						AppConstants.fProfile.FillProfileCombo();
					}
				}

				Utilities.DisplayStatusBar (message);

				return true;
			}
			catch(Exception ex)
			{
				//// Log the error
				AppConstants.WriteLog("ProcessMessage ProcessAddRemoveScripResponse " + ex.ToString());
				return false;
			}
		}
		
		/// <summary>
		/// Reads the default profile index from tag 19, then parses fields 2 and 3 of the same
		/// reply as profile data and alert data. The global profile list is cleared first, so
		/// profiles from earlier replies are replaced rather than merged. The merging inside
		/// ProcessProfileResponse only combines groups that share an id within this one reply.
		/// </summary>
		private void ProcessProfileNames(string f_strResponse)
		{
			// decode the data
			string [] arrResponse;
			string strDefaultprofile;
			int nPROFILES = 2;
			int nALERTS = 3;
			try
			{
				arrResponse = Utilities.Split(f_strResponse,"|");
				strDefaultprofile = Utilities.FindValue(arrResponse,"19");
				// The default index is stored before the length check, so it changes even for a
				// short reply. A non-numeric value throws and skips the profile and alert parsing.
				AppConstants.DEFUALT_PROFILE_INDEX = ( Convert.ToInt32(strDefaultprofile.Trim ())) ;
                
				// We will get the profiles & alert data only if the message length is enough
				// otherwise this message is general message of Invalid User OR Invalid Session
				if(arrResponse.Length >= 2)
				{
					// process profiles & generate request
					AppConstants.m_objProfileList.m_ProfileList.Clear();
					ProcessProfileResponse(arrResponse[nPROFILES]);
					// Process Alerts
					ProcessAlertResponse(arrResponse[nALERTS]);
				}
			}
			catch(Exception ex)
			{
				//// Log the error
				AppConstants.WriteLog("ProcessMessage ProfileNamesResponse " + ex.ToString());
			}
		}
		
		/// <summary>
		/// Splits on '_' into a timestamp followed by alert records, each split on '$' into exactly
		/// five parts: three for ExtractData, then reserved value and price. For
		/// "123_NSE$ABC$1~4$0$450" the timestamp becomes 123 and one alert with price 450 is added.
		/// A record with any other part count is skipped, and a string without a second '_' piece
		/// leaves the timestamp untouched.
		/// </summary>
		private void ProcessAlertResponse(string strResponseString)
		{
			try
			{
				int nTimestamp_INDEX = 0;
				int nCOMPLETE_DATA_INDEX = 1;

				string [] arrResponse = Utilities.Split(strResponseString,"_");
				if(arrResponse.Length > nCOMPLETE_DATA_INDEX)
				{
					int nTimeStamp = Convert.ToInt32 (arrResponse[nTimestamp_INDEX]);
					m_profilelist.setTimeStamp (nTimeStamp);
					for(int i = nCOMPLETE_DATA_INDEX; i < arrResponse.Length; i++)
					{
						string[] arrAlertAttributes = Utilities.Split(arrResponse[i],"$");
						if(arrAlertAttributes.Length == 5)
						{
							TagData objProfileTagData = new TagData();
							// Set Tag Data
							objProfileTagData.ExtractData(arrAlertAttributes[0], arrAlertAttributes[1], arrAlertAttributes[2]);
							objProfileTagData.m_nReserved = Convert.ToInt32 (arrAlertAttributes[3]);
							objProfileTagData.m_nPrice = Convert.ToInt32 (arrAlertAttributes[4]);
							// Add this profile tag as alert
							m_profilelist.addAlert(objProfileTagData);
						}
					}
				}
			}
			catch(Exception ex)
			{
				//// Log the error
				AppConstants.WriteLog("ProcessMessage ProcessAlertResponse " + ex.ToString());
			}
		}

		/// <summary>
		/// The first '`' piece carries no profile and is skipped; every other piece splits on '!'
		/// into name, numeric id and an exchange part. An exchange part longer than three
		/// characters is split on '_' with its first piece skipped. Each remaining group is split
		/// on '$' into exchange, symbol and a '|'-joined value list, giving one TagData per value.
		/// For "P1!7!x_NSE$ABC$1~4|2~6", profile 7 named P1 gets two tags, and a second group in
		/// the same piece would append to profile 7 through the merge branch.
		/// </summary>
		private void ProcessProfileResponse(string f_strResponse)
		{
			// decode the data
			int nCOMPLETE_PROFILEDATA_INDEX = 1;
			int nCOMPLETE_PROFILEDATA_INDEX_WITHOUTID = 2;
			TagData[] arrProfileTagData = new TagData[1];

			try
			{
				string [] arrResponse = Utilities.Split(f_strResponse,"`");
				// We want to ignore 1st element of array as it contains no data
				// following should be true if we received profile data
				if(arrResponse.Length > nCOMPLETE_PROFILEDATA_INDEX)
				{
					// to repond to all profiles we need to create a loop
					for(int i = nCOMPLETE_PROFILEDATA_INDEX; i < arrResponse.Length; i++)
					{
						string[] arrProfileNArguments;
						// create temporary variable to store data
						string strProfileName;
						int nProfileId;
						string strForExchances;
						string	strExchange;
						string strArguments;
						string [] arrAllArguments;
						int nJMAX;
                        
						arrProfileNArguments = Utilities.Split(arrResponse[i],"!");
						strProfileName = arrProfileNArguments[0];
						nProfileId = Convert.ToInt32(arrProfileNArguments[1]);
						strForExchances = arrProfileNArguments[nCOMPLETE_PROFILEDATA_INDEX_WITHOUTID];
						// An exchange part of three characters or fewer means the profile has no
						// tags, so a Profile with null tag data is stored, replacing any entry
						// with that id.
						if(strForExchances.Length>3)
						{
							arrAllArguments = Utilities.Split(strForExchances,"_");
							for(nJMAX=1;nJMAX<arrAllArguments.Length;nJMAX++)
							{
								string [] strArgumentsArray = Utilities.Split (arrAllArguments[nJMAX], "$");

								strExchange = strArgumentsArray[0];
								string strSymbol = strArgumentsArray[1];
								strArguments = strArgumentsArray[2];
								// our string will have following structure 1~4|2~6|5~8|4~9
								// we will use the pipe as delemiter for the same and get an array from the same
								string [] arrValueArray = Utilities.Split(strArguments,"|");
								int nTagCounter;
								// loop through the values
								arrProfileTagData = new TagData[arrValueArray.Length];
								for(nTagCounter=0;nTagCounter<arrValueArray.Length;nTagCounter++)
								{
									arrProfileTagData[nTagCounter] = new TagData();
									// extract and set the values into a variable
									arrProfileTagData[nTagCounter].ExtractData(strExchange, strSymbol, arrValueArray[nTagCounter]);
								}
								// Merge Market watch & alert profile Tags
								Profile objTemp = AppConstants.m_objProfileList.getProfile (nProfileId);
								// When the id is already stored, its existing tags are copied
								// first and the new group's tags after them. The combined array is
								// then stored under the same id with this piece's name.
								if(objTemp != null)
								{
									TagData[] arrTagDataList = objTemp.getTagData();
									TagData[] arrTempTagData = new TagData[arrTagDataList.Length + arrProfileTagData.Length];
									int nCounter = 0;
									for(int j = 0;j < arrTagDataList.Length;j ++)
									{
										arrTempTagData[nCounter] = new TagData();
										arrTempTagData[nCounter] = arrTagDataList[j];
										nCounter ++;
									}
									for(int j = 0;j < arrProfileTagData.Length;j ++)
									{
										arrTempTagData[nCounter] = new TagData();
										arrTempTagData[nCounter] = arrProfileTagData [j];
										nCounter ++;
									}
									// Create a new profile data with the details of the profile.
									Profile objProfile = new Profile (nProfileId, strProfileName,"MARKETWATCH", arrTempTagData);
									AppConstants.m_objProfileList.putProfile(nProfileId,objProfile);
								}
								else
								{
									// create a class containing the information collected
									Profile objProfile = new Profile (nProfileId, strProfileName,"MARKETWATCH", arrProfileTagData);
									// store the data into hashtable with the profileid as the key
									AppConstants.m_objProfileList.putProfile(nProfileId,objProfile);
								}
							}
						}
						else
						{
							// We can directly create the profile data as there are no tags for the profile
							// create a class containing the information collected
							Profile objProfile = new Profile (nProfileId, strProfileName,"MARKETWATCH",null);
							// store the data into hashtable with the profileid as the key
							AppConstants.m_objProfileList.putProfile(nProfileId,objProfile );
						}
					}
				}
			}
			catch(Exception ex)
			{
				//// Log the error
				AppConstants.WriteLog("ProcessProfileResponse " + ex.ToString());
			}
		}		
		
		/// <summary>
		/// Clears the shared fund list, then reads tags 40 (total pages), 39 (page) and 36 (status)
		/// in field order. Once a positive tag 36 has been seen, that field and every later one is
		/// also split on '$' and classified by part count; fields before tag 36 are never read as
		/// records. Four parts give a scheme entry, six a priced entry keyed by valuation date, and
		/// seven a priced entry with sales price and scheme code; other counts are ignored.
		/// </summary>
		private static bool ProcessMutualFundResponse(string f_strReceivedMsgData)
		{
			try
			{
				string [] totalrecord;
				string [] arrRecord;
				string strData = f_strReceivedMsgData;
				totalrecord = strData.Split ('|'); 
				string symbol = string.Empty;
				string schemecode = string.Empty;
				string schemename = string.Empty;
				string schemetype = string.Empty;
				string date = string.Empty;
				string repurprice = string.Empty;
				string salesprice = string.Empty;
				string valuationdate = string.Empty;

				int errorcode = -1;
				int page = -1;
				int totalpages = -1;
				MutualFund mutualfundlist;

					int i;
					m_mutualfundlist.ClearData();
					for (i = 0; i < totalrecord.Length; i++)
					{
						string temp = totalrecord[i];
						arrRecord = temp.Split ('=');
						if(arrRecord.Length == 2)
						{
							switch (arrRecord[0])
							{
								case "40":
									totalpages = Convert.ToInt32 (arrRecord[1].Trim());
									break;
								case "39":
									page = Convert.ToInt32 (arrRecord[1].Trim ());
									break;
								case "36":
									errorcode = Convert.ToInt32 (arrRecord[1].Trim ());
									break;
							}
						}
						if(errorcode > 0)
						{
							string temp1 = totalrecord[i];
							arrRecord = temp1.Split ('$');
								// Four parts hold name, type, symbol and scheme code, stored under
								// the scheme name, so a later entry with the same name reaches
								// PutData with the same key.
								if(arrRecord.Length == 4)
								{
									schemename = arrRecord[0];
									schemetype = arrRecord[1];		
									symbol = arrRecord[2];
									schemecode = arrRecord[3];
									mutualfundlist = new MutualFund(schemename, schemetype,
										symbol, schemecode);
									m_mutualfundlist.PutData (mutualfundlist, schemename);

							}
							if(arrRecord.Length == 6)
							{
								schemename = arrRecord[0];
								schemetype = arrRecord[1];
								date = arrRecord[2]; 
								repurprice = arrRecord[3];
								symbol = arrRecord[4];
								string[] Schemecode= arrRecord[5].Split ('^');
								// The sixth part must hold at least three '^' pieces; the third
								// becomes both the valuation date and the key for PutData.
								valuationdate = Schemecode[2];
								mutualfundlist = new MutualFund(schemename, schemetype, 
									date, repurprice, symbol,valuationdate);
								m_mutualfundlist.PutData (mutualfundlist, valuationdate);
							}
							if(arrRecord.Length == 7)
							{
								schemename = arrRecord[0];
								schemetype = arrRecord[1];
								date = arrRecord[2];
								repurprice = arrRecord[3];
								salesprice = arrRecord[4];
								symbol = arrRecord[5];
								schemecode = arrRecord[6];
								mutualfundlist = new MutualFund(schemename, schemetype, date, 
									repurprice, salesprice, symbol, schemecode);
								m_mutualfundlist.PutData (mutualfundlist, schemename);
							}
						}
					}

					// The form is refreshed only when it is open. The list is displayed, the page
					// list is filled for totalpages while m_bDownloadingData is true, and the flag
					// is lowered on both branches. The page box is set only when totalpages is
					// above 0 and page is above -1. The status reads, for example, "Page 2/5" when
					// tag 36 is positive, and "No records found" otherwise, including when tag 36
					// never appears and the code stays -1.
					if(AppConstants.fMutualFund != null)
					{
						AppConstants.fMutualFund.DisplayMutualFund();
						AppConstants.fMutualFund.m_bDownloadingData = true;
						AppConstants.fMutualFund.FillPageList(totalpages);
						if(totalpages > 0 && page > -1)
						{
							AppConstants.fMutualFund.chPage.Text =  Convert.ToString(page);
							AppConstants.fMutualFund.m_bDownloadingData = false;
						}
						else
						{
							AppConstants.fMutualFund.m_bDownloadingData = false;
						}
						if(errorcode > 0)
						{
							AppConstants.fMutualFund.SetErrorStatus ("Page "+page+"/"+totalpages);
						}
						else
						{
							AppConstants.fMutualFund.SetErrorStatus ("No records found");
						}
						Utilities.DisplayStatusBar (string.Empty); 
					}
				return true;
			}
			catch(Exception ex)
			{
				//// Log the error
				AppConstants.WriteLog("ProcessMessage ProcessMutualFundResponse " + ex.ToString());
				return false;
			}
		}

		/// <summary>
		/// Tag 327 carries the news text and tag 19 a message, both trimmed. When the header value
		/// at position 0 is "130", each '~' becomes two line breaks, so "a~b" turns into "a", a
		/// blank line and "b". That text goes only to the text-box form, if it is open. Otherwise
		/// an empty news text shows the message on the status bar and returns, and a non-empty one
		/// goes to the news form with the status bar cleared.
		/// </summary>
		private static bool ProcessNewsResponse(string f_strReceivedMsgData)
		{
			try
			{
				string [] totalresponse;
				string [] tagvalue;

				string strNews = string.Empty;
				string strErrMsg = string.Empty;
				string strHeaderValue;

				string[] header;
				
				string strData = f_strReceivedMsgData;
				totalresponse = strData.Split ('|'); 

				header = Utilities.Split (f_strReceivedMsgData, "|");

				strHeaderValue = Utilities.GetHeaderValue (header, 0);
				for(int i = 0; i < totalresponse.Length; i++)
				{
					string temp = totalresponse[i];
					tagvalue = temp.Split ('=');
					if(tagvalue.Length == 2)
					{
						switch (tagvalue[0])
						{
							case "327":
								strNews = tagvalue[1].Trim();
								break;
							case "19":
								strErrMsg = tagvalue[1].Trim();
								break;
						}
					}
				}


				if(strHeaderValue.Equals ("130"))
				{
					strNews = strNews.Replace ("~", "\r\n\r\n");
				}
				else if(strNews.Equals(string.Empty))
				{
					Utilities.DisplayStatusBar (strErrMsg);
					return true;
				}
				else
				{
					AppConstants.fNews.DisplayNews(strNews);
					Utilities.DisplayStatusBar (string.Empty);
				}

				// The header is checked again because the non-"130" path with news text also
				// reaches this line.
				if(AppConstants.fTextBoxForm != null && strHeaderValue.Equals ("130"))
				{
					AppConstants.fTextBoxForm.ShowData (strNews);
				}

				return true;
			}
			catch(Exception ex)
			{
				//// Log the error
				AppConstants.WriteLog("ProcessMessage ProcessNewsResponse " + ex.ToString());
				return false;
			}
		}

        /// <summary>
        /// Reads the tag 19 message, then acts in order: stops the alert stream through
        /// StartStopAlertRequest(1), marks the session expired and shows the message. It then marks
        /// the user logged off and offline, updates the connection indicator and closes the socket.
        /// Being static, it reaches the instance through AppConstants.m_objProcessMessage.
        /// </summary>
        private static bool ProcessSessionExpiredResponse(string f_strReceivedMsgData)
		{
			try
			{
				string [] totalresponse;
				string [] tagvalue;
				string message;
				int i;
				string strData = f_strReceivedMsgData;
				totalresponse = strData.Split ('|'); 
				message = string.Empty; 
				for(i = 0; i < totalresponse.Length; i++)
				{
					string temp = totalresponse[i];
					tagvalue = temp.Split ('=');
					if(tagvalue.Length == 2)
					{
						switch (tagvalue[0])
						{
							case "19":
								message = tagvalue[1];
								break;
						}
					}
				}
				
				AppConstants.m_objProcessMessage.StartStopAlertRequest (1);
				AppConstants.m_bSessionExpired = true;
				Utilities.DisplayStatusBar (message); 

				AppConstants.m_bLogOff = true;
				AppConstants.m_bOnlineLogin = false;
				Utilities.ConnectionStatusUpdate (AppConstants.m_bOnlineLogin);
				AppConstants.m_objProcessMessage.CloseSocket();

				return true;
			}
			catch(Exception ex)
			{
				//// Log the error
				AppConstants.WriteLog("ProcessMessage ProcessSessionExpiredResponse " + ex.ToString());
				return false;
			}
		}

		/// <summary>
		/// Tag 36 holds the number of scrips on this page (empty means 0), tag 39 the current page
		/// and tag 40 the total pages (empty means -1). Tags 1 and 29 give the segment and
		/// instrument shared by all scrips. The status bar is cleared before the try block, and on
		/// failure the raw reply is written to LogFile.txt.
		/// </summary>
		private static bool ProcessSymbolLookupResponse(string f_strReceivedMsgData)
		{
			string strData = f_strReceivedMsgData;
			string [] totalresponse;
			string [] tagvalue;
			string marketseg;
			string inst;
			string strScriplist;
			string[] arrScrip;

			int j;
			int i;
			int myscripcount;
			int lengthofarray;
			int pagecounter;
			int totalpage;
			int errorcode;
			int currentpage;
			totalresponse = strData.Split ('|'); 
			marketseg = string.Empty;
			inst = string.Empty;
			strScriplist = string.Empty;
			errorcode = 0;
			currentpage = 0;
			totalpage = 0;
			lengthofarray = totalresponse.Length;

			Utilities.DisplayStatusBar (string.Empty); 

			try
			{

				for(i = 0; i < lengthofarray; i++)
				{
					string temp = totalresponse[i];
					tagvalue = temp.Split ('=');
					if(tagvalue.Length == 2)
					{
						switch (tagvalue[0])
						{
							case "36":
								if(tagvalue[1].ToString () == string.Empty)
								{
									// No records found error received
									errorcode = 0; 
								}
								else
								{
									errorcode = Convert.ToInt32 (tagvalue[1]);
								}
						
								// Column headers are reset each time tag 36 is read, before any
								// rows are filled.
								if(AppConstants.fSymbolLookup != null)
								{
									AppConstants.fSymbolLookup.SetSymbolLookUpColumnHeaders ();
								}
								break;
							case "39":
								if(tagvalue[1].ToString () == string.Empty)
								{
									// No records found error received
									currentpage = -1; 
								}
								else
								{
									currentpage = Convert.ToInt32 (tagvalue[1]);
								}
								break;
							case "40":
								if(tagvalue[1].ToString () == string.Empty)
								{
									totalpage = -1; 
								}
								else
								{
									totalpage = Convert.ToInt32 (tagvalue[1]);
								}
								break;
							case "1":
								marketseg = tagvalue[1];
								break;
							case "29":
								inst = tagvalue[1];
								break;
						}
					}
				}
				// The scrips are taken to be the last count fields of the reply. With 8 fields and
				// 36=3, records are read from indices 5, 6 and 7 into a three-slot array. A
				// negative count makes the array allocation throw, which ends in the catch.
				myscripcount = lengthofarray - errorcode;
				pagecounter = 0;
				AppConstants.m_objProcessMessage.m_objScripDetails = new tagSymbolLookup [errorcode];
				for(j = myscripcount; j < lengthofarray; j++)
				{
					if(errorcode > 0)
					{
						// Each record splits on '$' into description and identifier. The shared
						// m_objtagSymbolLookup is reset and refilled with the segment, instrument
						// and these two parts, then assigned to the next slot.
						strScriplist = totalresponse[j];	
						arrScrip = strScriplist.Split ('$');						

						// Symbol lookup response doesn't contains the exchange id so separately update
						// the information
						AppConstants.m_objProcessMessage.m_objtagSymbolLookup.m_strInstId = string.Empty;
						AppConstants.m_objProcessMessage.m_objtagSymbolLookup.m_strMktSegId = string.Empty;
						AppConstants.m_objProcessMessage.m_objtagSymbolLookup.m_strScripIdentifier = string.Empty;
						AppConstants.m_objProcessMessage.m_objtagSymbolLookup.m_strScripDescription= string.Empty;

						AppConstants.m_objProcessMessage.m_objtagSymbolLookup.m_strMktSegId = marketseg;
						AppConstants.m_objProcessMessage.m_objtagSymbolLookup.m_strInstId = inst;
						AppConstants.m_objProcessMessage.m_objtagSymbolLookup.m_strScripDescription= arrScrip[0];
						AppConstants.m_objProcessMessage.m_objtagSymbolLookup.m_strScripIdentifier = arrScrip[1];

						AppConstants.m_objProcessMessage.m_objScripDetails [pagecounter] = AppConstants.m_objProcessMessage.m_objtagSymbolLookup;
						pagecounter ++;
					}
				}
				// Uses the same page-list pattern as the fund and index forms, and the status
				// shows the count, such as "3 items".
				if(AppConstants.fSymbolLookup != null)
				{
					AppConstants.fSymbolLookup.FillRowData ();
					AppConstants.fSymbolLookup.m_bDownloadingData = true;
					AppConstants.fSymbolLookup.FillPageList (totalpage);
					if(totalpage > 0 && currentpage > -1)
					{
						AppConstants.fSymbolLookup.chPage.Text =  Convert.ToString(currentpage);
						AppConstants.fSymbolLookup.m_bDownloadingData = false;
					}
					else
					{
						AppConstants.fSymbolLookup.m_bDownloadingData = false;
					}
					AppConstants.fSymbolLookup.SetErrorStatus (errorcode + " items");
				}
				return true;
			}
			catch(Exception ex)
			{
				//// Log the error
				AppConstants.WriteLog("ProcessMessage ProcessSymbolLookupResponse " + ex.ToString());
				Utilities.SaveFile ("LogFile.txt", f_strReceivedMsgData);
				return false;
			}
		}

		/// <summary>
		/// Tag 36 is a record count. When it is positive, every field from index 2 on is taken as a
		/// record with at least three '$' parts, so tag 36 and any other tag must sit in the first
		/// two fields. Each record adds its first part, a line break, the second and third parts
		/// padded, and a blank line. When the count is 0 or less the text is "No records found";
		/// the result goes to the gainers and losers form.
		/// </summary>
		private static bool ProcessTop10GainersLosersResponse(string f_strReceivedMsgData)
		{	
			try
			{
				string [] totalresponse;
				string topresult;
				string [] tagvalue;
				string [] totalrecord;
				int errorcode;
				string [] header;

				int j;
				int i;
				int lengthofarray;
				string strData = f_strReceivedMsgData;
				totalresponse = strData.Split ('|'); 
				topresult = string.Empty; 
				errorcode = 0;
				header = Utilities.Split (f_strReceivedMsgData, "|");
				Utilities.GetHeaderValue (header, 0);
				for(i = 0; i < totalresponse.Length; i++)
				{
					string temp = totalresponse[i];
					tagvalue = temp.Split ('=');
					if(tagvalue.Length == 2)
					{
						switch (tagvalue[0])
						{
							case "36":
								errorcode = Convert.ToInt32 (tagvalue[1]);
								break;
						}
					}
				}
				lengthofarray = totalresponse.Length;
				for(j = 0; j < lengthofarray; j++)
				{
					if(errorcode > 0)
					{
						if(j > 1)
						{
							string temp = totalresponse[j];
							totalrecord = temp.Split ('$');
							// PadRight receives 30 minus the length as the total width. "ABC" is
							// padded to 27 characters with 24 spaces, a part of 15 characters or
							// more gets none, and one longer than 30 makes the width negative so
							// PadRight throws.
							topresult = topresult + totalrecord[0] + "\r\n" + totalrecord[1].PadRight (30-totalrecord[1].Length , ' ') + totalrecord[2].PadRight (30-totalrecord[2].Length ,' ')+ "\r\n\r\n";
						}
					}
					else
					{
						topresult = "No records found";
					}
				}
				AppConstants.fTopGainersLosers.ShowData (topresult);
				return true;
			}
			catch(Exception ex)
			{
				//// Log the error
				AppConstants.WriteLog("ProcessMessage ProcessTop10GainersLosersResponse " + ex.ToString());
				return false;
			}
		}

		//Request for News Story doesnt combine the response.Following function is created to address the same
		private static bool ProcessNewsStoryResponse(string f_strReceivedMsgData)
		{
			// Keeps only the second '|' field, with each '`' turned into a line break, in
			// AppConstants.m_strNewsStory. Fields after it are ignored, and a reply with a single
			// field leaves the previous story in place.
			try
			{
				string[] arrResult;
				string strData = f_strReceivedMsgData;
				arrResult = strData.Split ('|'); 
				if(arrResult!=null)
				{
					if(arrResult.Length>1)
					{
						AppConstants.m_strNewsStory =  arrResult[1].Replace ("`", "\r\n");
					}
				}
				return true;
			}
			catch(Exception ex)
			{
				//// Log the error
				AppConstants.WriteLog("ProcessMessage ProcessNewsStoryResponse" +  ex.ToString());
				return false;
			}
		}

		/// <summary>
		/// Sets the shared chart data to null first and assigns the new vector only after every
		/// tick has parsed, so a malformed tick leaves it null rather than partly filled. Tag 28
		/// holds ticks separated by '#', each split on '~' into at least eight parts: a long, five
		/// floats parsed with the current culture, another long and a trimmed string. Empty tick
		/// strings are skipped, and an empty tag 28 also leaves the data null.
		/// </summary>
		private static bool ProcessInteractiveChartResponse(string f_strReceiveMsgData)
		{
			try
			{
				AppConstants.m_ChartData = null;
				Vector tempChartdata = new Vector();

				string [] arrResponse, arrChartData, arrChartVariables;
				string  strErrMsg, strChartData;
				int nErrCode;
				Tick objTickData = null;
                
				string strData = f_strReceiveMsgData;
				arrResponse = strData.Split ('|'); 

				strErrMsg = string.Empty;
				strChartData = string.Empty;

				nErrCode = Convert.ToInt32 (Utilities.FindValue (arrResponse, "36"));
				strErrMsg = Utilities.FindValue (arrResponse, "19");
				strChartData = Utilities.FindValue (arrResponse, "28");
				
				if(!strChartData.Trim().Equals (string.Empty)) 
				{
					arrChartData = strChartData.Split ('#');
					for (int counter = 0; counter < arrChartData.Length ; counter ++)
					{
						if(!arrChartData[counter].Equals (string.Empty))
						{
							 arrChartVariables = arrChartData[counter].Split ('~');
							objTickData = new Tick (Convert.ToInt64(arrChartVariables[0]),
													Convert.ToSingle(arrChartVariables[1]),
													Convert.ToSingle(arrChartVariables[2]),
													Convert.ToSingle(arrChartVariables[3]),
													Convert.ToSingle(arrChartVariables[4]),
													Convert.ToSingle(arrChartVariables[5]),
                                                    Convert.ToInt64(arrChartVariables[6]),
                                                    arrChartVariables[7].Trim());
							// Keep only ticks with valid open, high, low and last traded price
							if(objTickData.m_nOpen > 0 && objTickData.m_nHigh > 0 && objTickData.m_nLow > 0 && objTickData.m_nLTP > 0)
							{
								tempChartdata.Add(objTickData);
							}
						}
					}
					AppConstants.m_ChartData = tempChartdata;
				}
				
				return true;
			}
			catch(Exception ex)
			{
				//// Log the error
				AppConstants.WriteLog("ProcessMessage ProcessInteractiveChartResponse " + ex.ToString());
				return false;
			}
		}

		/// <summary>
		/// Follows the same layout and formatting as ProcessTop10GainersLosersResponse. That
		/// includes the 30-minus-length padding and the rule that fields from index 2 on are
		/// records, but the text goes to the volume toppers and shockers form.
		/// </summary>
		private static bool ProcessVolumeToppersShockersResponse(string f_strReceivedMsgData)
		{	
			try
			{
				string [] arrTotalResponse;
				string stroutput;
				string [] arrTagValue;
				string [] arrTotalRecord;
				int nErrorCode;
				string [] header;

				int j;
				int i;
				int nLengthOfArray;
				string strData = f_strReceivedMsgData;
				arrTotalResponse = strData.Split ('|'); 
				stroutput = string.Empty; 
				nErrorCode = 0;
				header = Utilities.Split (f_strReceivedMsgData,"|");
				Utilities.GetHeaderValue (header,0);
				for(i = 0; i < arrTotalResponse.Length; i++)
				{
					string temp = arrTotalResponse[i];
					arrTagValue = temp.Split ('=');
					if(arrTagValue.Length == 2)
					{
						switch (arrTagValue[0])
						{
							case "36":
								nErrorCode = Convert.ToInt32 (arrTagValue[1]);
								break;
						}
					}
				}
				nLengthOfArray = arrTotalResponse.Length;
				for(j = 0; j < nLengthOfArray; j++)
				{
					if(nErrorCode > 0)
					{
						if(j > 1)
						{
							string temp = arrTotalResponse[j];
							arrTotalRecord = temp.Split ('$');
						
                            stroutput = stroutput + arrTotalRecord[0] + "\r\n" + 
								arrTotalRecord[1].PadRight (30-arrTotalRecord[1].Length , ' ') + 
								arrTotalRecord[2].PadRight (30-arrTotalRecord[2].Length ,' ') + 
								"\r\n\r\n";
							
						}
					}
					else
					{
						stroutput = "No records found";
					}
				}
				AppConstants.fVolumeToppersShockers.ShowData (stroutput);
				return true;
			}
			catch(Exception ex)
			{
				//// Log the error
				AppConstants.WriteLog("ProcessMessage ProcessTop10GainersLosersResponse " + ex.ToString());
				return false;
			}
		}

		private static bool ProcessWorldIndicesResponse(string f_strReceivedMsgData)
		{
			string strData = f_strReceivedMsgData;
			string [] arrTotalrecord;
			string [] arrRecord;
			string [] arrScriptArray;
			string name;
			int currentpage;
			int i;
			int totalpage;
			int scriptcount;
			IndexInfo indexinfo;
			string strIndexName;
			arrTotalrecord = strData.Split ('|'); 
			name = string.Empty;
			totalpage = -1;
			currentpage = -1;
			m_indexinfolist.ClearData ();			
			try
			{

				for (i = 0; i < arrTotalrecord.Length; i++)
				{
					arrScriptArray = arrTotalrecord[i].Split ('$');
					string temp = arrTotalrecord[i];
					arrRecord =  temp.Split ('=');

					if(arrRecord.Length == 2)
					{
						switch (arrRecord[0])
						{
							case "40":
								totalpage = Convert.ToInt32 (arrRecord[1].Trim());
								break;
							case "39":
								currentpage = Convert.ToInt32 (arrRecord[1].Trim ());
								break;
							case "36":
								scriptcount = Convert.ToInt32 (arrRecord[1].Trim());
								break;
						}
					}
					if(arrScriptArray.Length > 2)
					{
						name = arrScriptArray[0];
						if(name!=string.Empty)
						{
							strIndexName = name;
							indexinfo = new IndexInfo (arrScriptArray,true);
							m_indexinfolist.PutData (indexinfo, strIndexName);
						}

					}
				}

				if(AppConstants.fIndexInfo != null)
				{
					AppConstants.fIndexInfo.DisplayIndexInfo();
					AppConstants.fIndexInfo.m_bDownloadingData = true;
					AppConstants.fIndexInfo.FillPageList (totalpage);
					if(totalpage > 0 && currentpage > -1)
					{
						AppConstants.fIndexInfo.chPage.Text =  Convert.ToString(currentpage);
						AppConstants.fIndexInfo.m_bDownloadingData = false;
					}
					else
					{
						AppConstants.fIndexInfo.m_bDownloadingData = false;
					}
				}
				return true;
			}
			catch(Exception ex)
			{
				//// Log the error
				AppConstants.WriteLog("ProcessMessage ProcessWorldIndicesResponse " + ex.ToString());
				Utilities.SaveFile ("LogFile.txt", "@1" + f_strReceivedMsgData);
				return false;
			}
		}
	}
}
