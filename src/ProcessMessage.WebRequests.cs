/*
 * Builds pipe-delimited "tag=value" request strings for the server and turns server replies back
 * into form updates. Most Send methods call AppendUserIdSessionId first, so the request starts
 * "67=<user id>|4=<session id>|", then add their own fields. They then build a DownloadHTTP from
 * the web server name, the virtual directory plus a page constant, and that string, and store it
 * in the shared AppConstants.m_objDownloadHTTP, replacing the previous one. Reply text goes to
 * ProcessData, which reads the leading message token and dispatches through the MsgConstants.al
 * table to one Process method. The Send methods catch any exception, log it through
 * AppConstants.WriteLog and return false; sendScripWiseNewsRequest and ProcessData differ from
 * this pattern.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Text;

namespace SOLRILIN
{
	public partial class ProcessMessage
	{
		/// <summary>
		/// The request string is built in a fixed order: session prefix, then tags 1, 45, 83,
		/// optional 29, 28, and finally a fixed 5=1. For example, with user "u" and session "s",
		/// the call ("1", "", "X", "1", "2", "P") produces "67=u|4=s|1=1|45=2|83=P|28=X|5=1".
		/// </summary>
		public bool SendAddRemoveScripRequest(string f_strMktSegId, string f_strInstId,string f_strScripData,string f_strReqStartStop,string f_strProfileId,string f_strProfileName)
		{
			try
			{
				string strReqData =String.Empty;
				//Parse the Message & form the request data
				strReqData = AppendUserIdSessionId(strReqData);
				System.Text.StringBuilder sbReqData=new StringBuilder(strReqData);
				// Trim is called on each argument, so a null argument throws here; the catch logs
				// it and the method returns false.
				sbReqData.Append("1").Append('=').Append(f_strMktSegId.Trim()).Append('|');
				sbReqData.Append("45").Append('=').Append(f_strProfileId.Trim()).Append('|');
				sbReqData.Append("83").Append('=').Append(f_strProfileName.Trim()).Append('|');
				// A null f_strInstId also passes this test, and its Trim then throws into the
				// catch. An empty one leaves out the whole "29=" field.
				if(f_strInstId!=string.Empty)
					sbReqData.Append("29").Append('=').Append(f_strInstId.Trim()).Append('|');
				sbReqData.Append("28").Append('=').Append(f_strScripData.Trim()).Append('|');
				sbReqData.Append("5").Append('=').Append("1");
				strReqData =sbReqData.ToString() ;
				// Post the request
				string strFileName = string.Empty;

				// Only the exact string "1" selects the AddScrip page. Any other value, including
				// "0" or an empty string, selects the RemoveScrip page.
				if(f_strReqStartStop=="1")
					strFileName = AppConstants.m_objAppSettings.m_strVirtualDirectory + AppConstants.STR_URL_AddScrip;
				else
					strFileName = AppConstants.m_objAppSettings.m_strVirtualDirectory + AppConstants.STR_URL_RemoveScrip;

				// The request string becomes the third argument to DownloadHTTP. Assigning the new
				// object replaces whatever AppConstants.m_objDownloadHTTP held before.
				AppConstants.m_objDownloadHTTP = new DownloadHTTP(AppConstants.m_objAppSettings.m_strWebServerName, strFileName, strReqData);

				return true;
			}
			catch(Exception eX)
			{
				AppConstants.WriteLog("ProcessMessage SendAddRemoveScripRequest " + eX.ToString());
				return false;
			}
		}


		/// <summary>
		/// Unlike most builders in this class, it does not trim the values. Tag 5=1 comes right
		/// after the session prefix, and f_strProfileData is the last field, with no trailing '|'.
		/// </summary>
		public bool SendSaveProfileRequest(string f_strProfileData,string f_strProfileName, string f_strViewType)
		{
			try
			{
				// Formate The Data.
				string strReqData =String.Empty;
				string strFileName = string.Empty;
				//Parse the Message & form the request data
				strReqData = AppendUserIdSessionId(strReqData);

				System.Text.StringBuilder sbReqData=new StringBuilder(strReqData);
				sbReqData.Append("5").Append('=').Append("1").Append('|');
				sbReqData.Append("45").Append('=').Append(f_strViewType).Append('|');
				sbReqData.Append("83").Append('=').Append(f_strProfileName).Append('|');
				sbReqData.Append("28").Append('=').Append(f_strProfileData);
				strReqData =sbReqData.ToString() ;

				// Post the request
				strFileName = AppConstants.m_objAppSettings.m_strVirtualDirectory + AppConstants.STR_URL_SAVEPROFILE;
				AppConstants.m_objDownloadHTTP = new DownloadHTTP(AppConstants.m_objAppSettings.m_strWebServerName, strFileName, strReqData);
				return true;
			}
			catch(Exception eX)
			{
				AppConstants.WriteLog("ProcessMessage SendBSE30Request " + eX.ToString());
				return false;
			}
		}

		/// <summary>
		/// Splits the reply on '|' and then each field on '='. A field counts only when the split
		/// gives exactly two parts, so a value that contains '=' is ignored. If a tag repeats, the
		/// last value wins.
		/// </summary>
		private static bool ProcessSaveProfileOrderResponse(string f_strReceivedMsgData)
		{
			try
			{
				string[] strMessage,strRecordFld;
				string strToken, strRetvalue;
				int i;
				strMessage = f_strReceivedMsgData.Split('|');
				strToken = string.Empty;
				strRetvalue = string.Empty;
				for (i=0;i<strMessage.Length;i++)
				{
					strRecordFld=strMessage[i].Split('=');
					// Fields whose tags are neither 19 nor 36 fall through the switch unused.
					if(strRecordFld.Length == 2)
					{
						switch (strRecordFld[0])
						{
							case "19":
								strToken = strRecordFld[1];
								break;
							case "36":
								strRetvalue = strRecordFld[1];
								break;
						}
					}
				}
				// if Process succeeded then add the scrip to the profile
				if (strRetvalue.Equals("1"))
				{
					// The scrip is added to the profile form only when the tag 36 value is exactly
					// "1". A missing tag 36 leaves strRetvalue empty, so nothing is added.
					AppConstants.fProfile.AddScrip();
				}
				// The tag 19 text is shown in the status bar whatever the tag 36 result. An
				// exception returns false without writing a log entry.
				Utilities.DisplayStatusBar(strToken);
				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}
		// Sets the Request to Server And Show Form Accordingly

		public bool SendBSE30Request()
		{
			// Append UserId and SessionId to Request
			try
			{
				// The request carries only the user id and session id, so it ends with the '|'
				// left by AppendUserIdSessionId.
				string strReqData= String.Empty;
				string strFileName=String.Empty;
				//Parse the Message & form the request data
				strReqData = AppendUserIdSessionId(strReqData);

				// Post the request
				strFileName = AppConstants.m_objAppSettings.m_strVirtualDirectory + AppConstants.STR_URL_BSE30;
				AppConstants.m_objDownloadHTTP = new DownloadHTTP(AppConstants.m_objAppSettings.m_strWebServerName, strFileName, strReqData);
				return true;
			}
			catch (Exception eX)
			{
				AppConstants.WriteLog("ProcessMessage SendBSE30Request " + eX.ToString());
				return false;
			}
		}

		public bool SendBrokerLogoRequest(string f_strBrokerId)
		{
			HttpWebResponse HttpWResp = null;

			try
			{
				//Delete the Old Logo File
				if (File.Exists(AppConstants.m_strBrokerLogoFilePath))
					File.Delete(AppConstants.m_strBrokerLogoFilePath);

				string strServerName = AppConstants.m_objAppSettings.m_strWebServerName 
									+ AppConstants.m_objAppSettings.m_strVirtualDirectory 
									+ "/" + f_strBrokerId + "/logo.png" ;

				HttpWebRequest HttpWReq = (HttpWebRequest)WebRequest.Create("http://" + strServerName);
				HttpWResp = (HttpWebResponse)HttpWReq.GetResponse();			
				// Success requires the trimmed status description to equal "OK". Any other value
				// returns false before the response body is read.
				if (!HttpWResp.StatusDescription.ToString ().Trim ().Equals("OK"))
				{
					return false;
				}

				//Get the stream associated with the response.
				Stream receiveStream = HttpWResp.GetResponseStream ();

				//Get the data into the file
				Int64 m_lnContentLength = HttpWResp.ContentLength;
				// A ContentLength of zero returns false. So does -1, which HttpWebResponse reports
				// when the length is not known, so the body is only read when its size is known.
				if (m_lnContentLength<=0)
				{
					return false;
				}

				FileStream fsBrokerLogo = new FileStream(AppConstants.m_strBrokerLogoFilePath,FileMode.Create);
				// The copy loop reads at most 8192 bytes at a time and never more than is still
				// owed. For example, a 20000-byte logo is read as 8192, 8192 and then 3616 bytes.
				byte[] btDataBuffer =new byte[8192]; 
				Int64 lnRemaining = m_lnContentLength;
				while (lnRemaining > 0)
				{
					int nRead = receiveStream.Read(btDataBuffer, 0, (int)Math.Min(btDataBuffer.Length, lnRemaining));
					// A read that returns zero bytes before ContentLength bytes have arrived means
					// the body was cut short. The resulting EndOfStreamException is caught below,
					// and the method returns false.
					if (nRead <= 0)
						throw new EndOfStreamException();
					fsBrokerLogo.Write(btDataBuffer,0,nRead);
					lnRemaining -= nRead;
				}
				// The file is closed before SetBrokerLogo, so the login form reads a complete
				// file.
				fsBrokerLogo.Close();
				AppConstants.fLogin.SetBrokerLogo();
				return true;
			}
			catch(Exception)
			{
				return false;
			}
			finally
			{
				// The finally block closes the response on every path, including early returns and
				// exceptions.
				if (HttpWResp != null)
					HttpWResp.Close();
			}
		}

		public bool SendParityPageRequest()
		{
			try
			{
				// form the Request String
				string strReqData = String.Empty;
				//Parse the Message & form the request data
				strReqData = AppendUserIdSessionId(strReqData);
				// Like SendBSE30Request, this sends only the session prefix and differs only in
				// the page constant.
				string strFileName = AppConstants.m_objAppSettings.m_strVirtualDirectory + AppConstants.STR_URL_Parity;
				AppConstants.m_objDownloadHTTP = new DownloadHTTP(AppConstants.m_objAppSettings.m_strWebServerName, strFileName, strReqData);
				return true;
			}
			catch (Exception Ex)
			{
				AppConstants.WriteLog("ProcessMessage SendIndexInfoOHLCRequest " + Ex.ToString());
				return false;
			}

		}


		public bool SendIPORequest(string f_strSelectedIPO, string f_strPageNo)
		{
			try
			{
				// form the Request String
				string strReqData= String.Empty;
				//Parse the Message & form the request data
				strReqData = AppendUserIdSessionId(strReqData);
				System.Text.StringBuilder sbReqData=new StringBuilder(strReqData);
				sbReqData.Append("1").Append('=').Append(f_strSelectedIPO.Trim()).Append('|');
				// Tag 1 holds the trimmed IPO selection. Tag 39 holds the page number untrimmed,
				// and it is the last field, with no trailing '|'.
				sbReqData.Append("39").Append('=').Append(f_strPageNo.ToString());
				strReqData = sbReqData.ToString();
				string strFileName = AppConstants.m_objAppSettings.m_strVirtualDirectory + AppConstants.STR_URL_IPO;

				AppConstants.m_objDownloadHTTP = new DownloadHTTP(AppConstants.m_objAppSettings.m_strWebServerName, strFileName, strReqData);
				return true;
			}
			catch (Exception Ex)
			{
				AppConstants.WriteLog("ProcessMessage SendIndexInfoOHLCRequest " + Ex.ToString());
				return false;
			}

		}

		public bool SendIndexInfoOHLCRequest(string f_strSegmentId)
		{
			try
			{
				// form the Request String
				string strReqData= String.Empty;
				//Parse the Message & form the request data
				strReqData = AppendUserIdSessionId(strReqData);
				System.Text.StringBuilder sbReqData=new StringBuilder(strReqData);
				// A single field follows the prefix: tag 1 with the trimmed segment id. For
				// example, " 2 " becomes "67=u|4=s|1=2".
				sbReqData.Append("1").Append('=').Append(f_strSegmentId.Trim()) ;
				strReqData = sbReqData.ToString();
				string strFileName = AppConstants.m_objAppSettings.m_strVirtualDirectory + AppConstants.STR_URL_IndexPage;
				AppConstants.m_objDownloadHTTP = new DownloadHTTP(AppConstants.m_objAppSettings.m_strWebServerName, strFileName, strReqData);
				return true;
			}
			catch (Exception Ex)
			{
				AppConstants.WriteLog("ProcessMessage SendIndexInfoOHLCRequest " + Ex.ToString());
				return false;
			}

		}
		// Sends the HTTP REquest for Load Profile 
		public bool SendLoadProfileRequest(string f_strProfile)
		{
			try
			{
				// form the Request String
				string strReqData= String.Empty;
				//Parse the Message & form the request data
				strReqData = AppendUserIdSessionId(strReqData);
				// Tag 83 holds the trimmed profile text. The same tag holds the profile name in
				// the save and add/remove requests.
				System.Text.StringBuilder sbReqData=new StringBuilder(strReqData);
				sbReqData.Append("83").Append('=').Append(f_strProfile.Trim()) ; 			
				strReqData = sbReqData.ToString();
				string strFileName = AppConstants.m_objAppSettings.m_strVirtualDirectory + AppConstants.STR_URL_LoadProfile;
				AppConstants.m_objDownloadHTTP = new DownloadHTTP(AppConstants.m_objAppSettings.m_strWebServerName, strFileName, strReqData);
				return true;
			}
			catch (Exception Ex)
			{
				AppConstants.WriteLog("ProcessMessage SendIndexInfoOHLCRequest " + Ex.ToString());
				return false;
			}

		}
		// Sends the HTTP Request to Logoff form the Server
		public bool SendLogOffRequest(string f_strSegID)
		{
			try
			{
				string strReqData =String.Empty;
				//Parse the Message & form the request data
				strReqData = AppendUserIdSessionId(strReqData);
				System.Text.StringBuilder sbReqData=new StringBuilder(strReqData);
				// f_strSegID is not trimmed. The request ends with the fixed field 5=1.
				sbReqData.Append("1").Append('=').Append(f_strSegID).Append('|');
				sbReqData.Append("5").Append('=').Append("1"); 
				strReqData =sbReqData.ToString() ;
				// Post the request
				string strFileName = AppConstants.m_objAppSettings.m_strVirtualDirectory + AppConstants.STR_URL_LogoffPage;
				AppConstants.m_objDownloadHTTP = new DownloadHTTP(AppConstants.m_objAppSettings.m_strWebServerName, strFileName, strReqData);
				return true;
			}
			catch(Exception eX)
			{
				AppConstants.WriteLog("ProcessMessage SendLogoffRequest " + eX.ToString());
				return false;
			}
		}

		/// <summary>
		/// This is the only builder here that skips AppendUserIdSessionId. It writes tag 67 (the
		/// user id) and tag 68 (the password) directly, followed by the fixed fields 1=2, 45=3.5
		/// and 5=1.
		/// </summary>
		public bool SendLoginRequest(string f_strUserId, string f_strPWD, string f_strNewPWD, string f_strKeyValue)
		{
			try
			{
				// The status text is set before anything that can throw, so it still shows when
				// the request build fails.
				Utilities.DisplayStatusBar("Sending login request");

				string strReqData = string.Empty;
				System.Text.StringBuilder sbReqData=new StringBuilder(strReqData);
				sbReqData.Append("67").Append('=').Append(f_strUserId.Trim()).Append('|');
				sbReqData.Append("68").Append('=').Append(f_strPWD.Trim()).Append('|');

				sbReqData.Append("1").Append('=').Append("2").Append('|');
				sbReqData.Append("45").Append('=').Append("3.5").Append('|');
				sbReqData.Append("5").Append('=').Append("1");
				strReqData =sbReqData.ToString() ;
				string strFileName = AppConstants.m_objAppSettings.m_strVirtualDirectory + AppConstants.STR_URL_LoginPage;

				AppConstants.m_objDownloadHTTP = new DownloadHTTP(AppConstants.m_objAppSettings.m_strWebServerName, strFileName, strReqData);
				return true;
			}
			catch(Exception eX)
			{
				AppConstants.WriteLog("ProcessMessage SendLoginRequest " + eX.ToString());
				return false;
			}
		}

		public bool SendMarketWatchPagewiseRequest(string f_strPagewiseData)
		{
			try
			{
				string strReqData =String.Empty;
				//Parse the Message & form the request data
				strReqData = AppendUserIdSessionId(strReqData);
				System.Text.StringBuilder sbReqData=new StringBuilder(strReqData);
				// The trimmed page data is sent as tag 45, the only field after the prefix.
				sbReqData.Append("45").Append('=').Append(f_strPagewiseData.Trim()); 
				strReqData =sbReqData.ToString() ;
				// Post the request
				string strFileName = AppConstants.m_objAppSettings.m_strVirtualDirectory + AppConstants.STR_URL_MarketWatchPagewise;
				AppConstants.m_objDownloadHTTP = new DownloadHTTP(AppConstants.m_objAppSettings.m_strWebServerName, strFileName, strReqData);
				return true;
			}
			catch(Exception eX)
			{
				AppConstants.WriteLog("ProcessMessage SendIndexInfoOHLCRequest " + eX.ToString());
				return false;
			}
		}

		public bool SendMarketWatchRequest(string f_strReqStartStop, int f_nProfileNo)
		{
			try
			{
				// The flag is set before the request is built, so it stays true even if building
				// the request throws.
				AppConstants.m_bmarketwatchsent = true;
				string strReqData =String.Empty;
				//Parse the Message & form the request data
				strReqData = AppendUserIdSessionId(strReqData);
				System.Text.StringBuilder sbReqData=new StringBuilder(strReqData);
				// Append(int) writes the profile number as decimal text. f_strReqStartStop follows
				// it untrimmed as tag 230.
				sbReqData.Append("83").Append('=').Append(f_nProfileNo).Append('|');
				sbReqData.Append("230").Append('=').Append(f_strReqStartStop);
				strReqData =sbReqData.ToString() ;
				// Post the request
				string strFileName = AppConstants.m_objAppSettings.m_strVirtualDirectory + AppConstants.STR_URL_MarketWatchPage;
				AppConstants.m_objDownloadHTTP = new DownloadHTTP(AppConstants.m_objAppSettings.m_strWebServerName, strFileName, strReqData);
				return true;
			}
			catch(Exception eX)
			{
				AppConstants.WriteLog("ProcessMessage SendMarketWatchRequest " + eX.ToString());
				return false;
			}
		}

		/// <summary>
		/// An empty f_strMsgReqFor sends only the prefix to the News page. "84" or "85" sends
		/// "1=84|" or "1=85|" to the admin message history page. Any other non-empty value adds tag
		/// 1 but leaves strFileName empty when DownloadHTTP is built.
		/// </summary>
		public bool SendMsgRequest(string f_strMsgReqFor)
		{
			try
			{
				string strReqData =String.Empty, strFileName=String.Empty;
				//Parse the Message & form the request data
				strReqData = AppendUserIdSessionId(strReqData);

				System.Text.StringBuilder sbReqData=new StringBuilder(strReqData);
				// Calling Equals on a null argument throws here, and the catch returns false.
				if (!f_strMsgReqFor.Equals(String.Empty))
					{
						sbReqData.Append("1").Append('=').Append(f_strMsgReqFor).Append('|');
					}
				
				strReqData =sbReqData.ToString() ;
				// Post the request
				if (f_strMsgReqFor.Equals(String.Empty))
				{
					strFileName = AppConstants.m_objAppSettings.m_strVirtualDirectory + AppConstants.STR_URL_News;
				} 
				else if (f_strMsgReqFor.Equals("84") || f_strMsgReqFor.Equals("85"))
				{
					strFileName = AppConstants.m_objAppSettings.m_strVirtualDirectory  + AppConstants.STR_URL_AdminMsgHistory;
				}
				AppConstants.m_objDownloadHTTP = new DownloadHTTP(AppConstants.m_objAppSettings.m_strWebServerName, strFileName, strReqData);
				return true;
			}
			catch(Exception eX)
			{
				AppConstants.WriteLog("ProcessMessage SendLogoffRequest " + eX.ToString());
				return false;
			}
		}


		/// <summary>
		/// Fields are sent in the order 1 (fund selection), 13 (name), 14 (scheme), 39 (page), each
		/// trimmed, with the page last and no trailing '|'.
		/// </summary>
		public bool SendMutualFundRequest(string f_strSelectedMutualFund, string f_strPageNo, string f_strName, string f_strScheme)
		{
			try
			{
				// form the Request String
				string strReqData= String.Empty;
				//Parse the Message & form the request data
				strReqData = AppendUserIdSessionId(strReqData);
				System.Text.StringBuilder sbReqData=new StringBuilder(strReqData);
				sbReqData.Append("1").Append('=').Append(f_strSelectedMutualFund.Trim()).Append('|');
				sbReqData.Append("13").Append('=').Append(f_strName.Trim()).Append('|');
				sbReqData.Append("14").Append('=').Append(f_strScheme.Trim()).Append('|');
				sbReqData.Append("39").Append('=').Append(f_strPageNo.Trim());
				strReqData = sbReqData.ToString();
				string strFileName = AppConstants.m_objAppSettings.m_strVirtualDirectory + AppConstants.STR_URL_MUTUALFUND;

				AppConstants.m_objDownloadHTTP = new DownloadHTTP(AppConstants.m_objAppSettings.m_strWebServerName, strFileName, strReqData);
				return true;
			}
			catch (Exception Ex)
			{
				AppConstants.WriteLog("ProcessMessage SendIndexInfoOHLCRequest " + Ex.ToString());
				return false;
			}

		}

		/// <summary>
		/// There is no try/catch, so any exception, for example from AppendUserIdSessionId, reaches
		/// the caller. Nothing is returned to report the outcome.
		/// </summary>
		public void sendScripWiseNewsRequest(string f_strkeyOfData)
		{
			//Parse the Message & form the request data
			string strReqData = string.Empty;
			strReqData = AppendUserIdSessionId(strReqData);

			System.Text.StringBuilder sbReqData=new StringBuilder(strReqData);
			// Tags 13 and 14 always carry the fixed values 1 and 10, and f_strkeyOfData sits
			// between them as tag 28.
			sbReqData.Append("13").Append('=').Append("1").Append('|');
			sbReqData.Append("28").Append('=').Append(f_strkeyOfData).Append('|');
			sbReqData.Append("14").Append('=').Append("10");
			strReqData =sbReqData.ToString() ;

			// Post the request
			string strFileName = AppConstants.m_objAppSettings.m_strVirtualDirectory + AppConstants.STR_SCRIPWISE_NEWS;
			AppConstants.m_objDownloadHTTP = new DownloadHTTP(AppConstants.m_objAppSettings.m_strWebServerName, strFileName, strReqData);

		}


		/// <summary>
		/// Same pattern as SendMutualFundRequest, but without tag 1. Tags 13, 14 and 39 carry the
		/// trimmed policy, plan and page values.
		/// </summary>
		public bool SendInsuranceRequest(string f_strPolicyName, string f_strPlanName, string f_strPgNo)
		{
			try
			{
				// form the Request String
				string strReqData= String.Empty;
				//Parse the Message & form the request data
				strReqData = AppendUserIdSessionId(strReqData);
				System.Text.StringBuilder sbReqData=new StringBuilder(strReqData);
				sbReqData.Append("13").Append('=').Append(f_strPolicyName.Trim()).Append('|');
				sbReqData.Append("14").Append('=').Append(f_strPlanName.Trim()).Append('|');
				sbReqData.Append("39").Append('=').Append(f_strPgNo.Trim());
				strReqData = sbReqData.ToString();
				string strFileName = AppConstants.m_objAppSettings.m_strVirtualDirectory + AppConstants.STR_URL_INSURANCE;

				AppConstants.m_objDownloadHTTP = new DownloadHTTP(AppConstants.m_objAppSettings.m_strWebServerName, strFileName, strReqData);
				return true;
			}
			catch (Exception Ex)
			{
				AppConstants.WriteLog("ProcessMessage SendIndexInfoOHLCRequest " + Ex.ToString());
				return false;
			}

		}

		/// <summary>
		/// Rebuilds m_insurancelist from the reply and then refreshes the insurance form if it is
		/// open. Tags 40, 39 and 36 set nNp, nCp and nItems. After nItems becomes positive, every
		/// later field is also tried as a '$'-separated insurance row.
		/// </summary>
		private static bool ProcessInsuranceResponse(string f_strReceivedMsgData)
		{
			try
			{
				string[] strMessage,strRecordFld,strDummies;
				string strTp="", sCs="",  sNp="",  sCp="", sdate="", sKey=string.Empty;
				int i;
				int nItems=-1; int nNp=-1; int nCp=-1;
				strMessage = f_strReceivedMsgData.Split('|');
				// The list is cleared before parsing, so it only ever holds the rows of the latest
				// reply, even when parsing fails partway.
				m_insurancelist.ClearData();

				for (i=0;i<strMessage.Length;i++)
				{
					strRecordFld=strMessage[i].Split('=');
					if(strRecordFld.Length == 2)
					{
						// Convert.ToInt32 throws on non-numeric values. Such a reply is logged and
						// returns false, leaving the list with whatever rows came before the bad
						// field.
						switch (strRecordFld[0])
						{
							case "40":
								nNp=System.Convert.ToInt32(strRecordFld[1].Trim());
								break;
							case "39":
								nCp = System.Convert.ToInt32(strRecordFld[1].Trim());
								break;
							case "36":
								nItems= System.Convert.ToInt32(strRecordFld[1].Trim());
								break;
						}
					}
					// nItems starts at -1 and is only set by tag 36, so fields before that tag are
					// never treated as rows. A zero count never turns row parsing on.
					if(nItems>0)
					{
						// A field with no '$' splits into one part and is skipped. This is why
						// plain "tag=value" fields, including the one that sets nItems, do not
						// become rows.
						strDummies = strMessage[i].Split('$');
						if(strDummies.Length > 1)
						{
							strTp = strDummies[0];
							sCs = strDummies[1];
							sNp = strDummies[2];
							sCp = strDummies[3];
							sdate = strDummies[4];
							// Part 5 is split on '^', and its third piece becomes the list key.
							// For example, "a$b$c$d$e$x^y^K" stores a row keyed by "K".
							string[] tmp =strDummies[5].Split('^');
							sKey = tmp[2];
							Insurance insobj = new Insurance(strTp,sCs,sNp, sCp, sdate,sKey);
							m_insurancelist.PutData(insobj,sKey);
						}
					}
				}
				// Parsing runs even when the form is not open. Only the display steps depend on
				// AppConstants.fInsurance.
				if (AppConstants.fInsurance!=null)
				{
					AppConstants.fInsurance.DisplayInsurance();
					// m_bDownloadingData is true while FillPageList runs and chPage.Text is set,
					// and both branches below set it back to false.
					AppConstants.fInsurance.m_bDownloadingData = true;
					AppConstants.fInsurance.FillPageList(nNp);
					// The current page is written to chPage only when the reply gave a positive
					// nNp and an nCp of 0 or more.
					if(nNp >0 && nCp >-1)
					{
						AppConstants.fInsurance.chPage.Text =System.Convert.ToString(nCp);
						AppConstants.fInsurance.m_bDownloadingData = false;
					}
					else
						AppConstants.fInsurance.m_bDownloadingData = false;
					// With nCp 2 and nNp 5, the status reads "Pages 2/5". It is shown only when
					// the reply had at least one item.
					if (nItems>0)
					{
						AppConstants.fInsurance.SetErrorStatus("Pages "+nCp+"/"+nNp);
					}
				}
				return true;
			}
			catch(Exception Ex)
			{
				AppConstants.WriteLog("ProcessMessage ProcessInsuranceResponse " +Ex.ToString());
				return false;
			}
		}
		// Search the Symbol in the Symbol Lookup
		public bool SendSymbolLookupRequest(string f_strMktSegId, string f_strInstId, int f_nNearNextFar, int f_nPageNo,
												string f_strSymbol, string f_strSeries, string f_strCode,
												string f_strExpiryDate, string f_strStrikePrice, string f_strOptionType, string f_strInstName, string f_strInstType)
		{
			// Required fields are 1, 43, 45, 33, 34, 35 and 39. Tags 29, 32 and 31 are added only
			// when their sources are non-empty, and the request ends with the page number and no
			// trailing '|'.
			try
			{
				//Parse the Message & form the request data
				string strReqData = string.Empty;
				strReqData = AppendUserIdSessionId(strReqData);
				System.Text.StringBuilder sbReqData=new StringBuilder(strReqData);
				// Trim on null market segment, instrument name, expiry, strike or option type
				// throws. The catch logs it and returns false.
				sbReqData.Append("1").Append('=').Append(f_strMktSegId.Trim()).Append('|');
				sbReqData.Append("43").Append('=').Append(f_strInstName.Trim()).Append('|');
				sbReqData.Append("45").Append('=').Append(f_nNearNextFar).Append('|');
				// Either of the two checks below can add tag 32, so a request can carry it twice:
				// first with f_strCode, then with f_strInstType.
				if(f_strInstId!=string.Empty)
					sbReqData.Append("29").Append('=').Append(f_strInstId.Trim()).Append('|');
				if (!f_strCode.Equals(string.Empty))
				{
					sbReqData.Append("32").Append('=').Append(f_strCode.Trim()).Append('|');
				}
				if (!f_strInstType.Equals(string.Empty))
				{
					sbReqData.Append("32").Append('=').Append(f_strInstType.Trim()).Append('|');
				}
				// CompareTo(String.Empty) is nonzero for any non-empty symbol, so tag 31 is left
				// out only when the symbol is empty.
				if(f_strSymbol.CompareTo(String.Empty)!=0)
					sbReqData.Append("31").Append('=').Append(f_strSymbol.Trim()).Append('|');
				sbReqData.Append("33").Append('=').Append(f_strExpiryDate.Trim()).Append('|');
				sbReqData.Append("34").Append('=').Append(f_strStrikePrice.Trim()).Append('|');
				sbReqData.Append("35").Append('=').Append(f_strOptionType.Trim()).Append('|');
				sbReqData.Append("39").Append('=').Append(f_nPageNo);
				strReqData =sbReqData.ToString() ;

				// Post the request
				string strFileName = AppConstants.m_objAppSettings.m_strVirtualDirectory + AppConstants.STR_URL_SymbolLookupPage;
				AppConstants.m_objDownloadHTTP = new DownloadHTTP(AppConstants.m_objAppSettings.m_strWebServerName, strFileName, strReqData);
				return true;
			}
			catch(Exception eX)
			{
				AppConstants.WriteLog("ProcessMessage SendSymbolLookupRequest " + eX.ToString());
				return false;
			}
		}

		/// <summary>
		/// The integer arguments are appended as decimal text, and f_strInstName goes into tag 43
		/// as given. Tag 45 closes the request.
		/// </summary>
		public bool SendTop10GainersLoserRequest(int f_nMktId, int f_nInstId, string f_strInstName, int f_nGainersLosers)
		{
			try
			{
				string strReqData =String.Empty;
				//Parse the Message & form the request data
				strReqData = AppendUserIdSessionId(strReqData);
				System.Text.StringBuilder sbReqData=new StringBuilder(strReqData);
				sbReqData.Append("1").Append('=').Append(f_nMktId).Append('|');
				sbReqData.Append("29").Append('=').Append(f_nInstId).Append('|');
				sbReqData.Append("43").Append('=').Append(f_strInstName).Append('|');
				sbReqData.Append("45").Append('=').Append(f_nGainersLosers); 
				strReqData =sbReqData.ToString() ;
				// Post the request
				string strFileName = AppConstants.m_objAppSettings.m_strVirtualDirectory + AppConstants.STR_URL_Top10GainersLosers;
				AppConstants.m_objDownloadHTTP = new DownloadHTTP(AppConstants.m_objAppSettings.m_strWebServerName, strFileName, strReqData);
				return true;
			}
			catch(Exception eX)
			{
				AppConstants.WriteLog("ProcessMessage SendTop10GainersLosersRequest " + eX.ToString());
				return false;
			}
		}

		/// <summary>
		/// Uses the same page constant as SendTop10GainersLoserRequest. The two requests differ
		/// only in tag 43.
		/// </summary>
		public bool SendVolumeToppersShockersRequest(int f_nMktId, int f_nInstId, string f_strInstName, int f_nGainersLosers)
		{
			try
			{
				string strReqData =String.Empty;
				//Parse the Message & form the request data
				strReqData = AppendUserIdSessionId(strReqData);
				System.Text.StringBuilder sbReqData=new StringBuilder(strReqData);
				sbReqData.Append("1").Append('=').Append(f_nMktId).Append('|');
				sbReqData.Append("29").Append('=').Append(f_nInstId).Append('|');
				// Tag 43 always carries the literal "FUTURE", whatever instrument name the caller
				// passes.
				sbReqData.Append("43").Append('=').Append("FUTURE").Append('|');
				sbReqData.Append("45").Append('=').Append(f_nGainersLosers); 
				strReqData =sbReqData.ToString() ;
				// Post the request
				string strFileName = AppConstants.m_objAppSettings.m_strVirtualDirectory + AppConstants.STR_URL_Top10GainersLosers;
				AppConstants.m_objDownloadHTTP = new DownloadHTTP(AppConstants.m_objAppSettings.m_strWebServerName, strFileName, strReqData);
				return true;
			}
			catch(Exception eX)
			{
				AppConstants.WriteLog("ProcessMessage SendTop10GainersLosersRequest " + eX.ToString());
				return false;
			}
		}

		/// <summary>
		/// f_strIndex and f_strPageNo are sent untrimmed as tags 1 and 39.
		/// </summary>
		public bool SendWorldIndicesRequest(string f_strIndex, string f_strPageNo)
		{
			try
			{
				// form the Request String
				string strReqData= String.Empty;
				//Parse the Message & form the request data
				strReqData = AppendUserIdSessionId(strReqData);
				System.Text.StringBuilder sbReqData=new StringBuilder(strReqData);
				sbReqData.Append("1").Append('=').Append(f_strIndex).Append('|');
				sbReqData.Append("39").Append('=').Append(f_strPageNo);
				strReqData = sbReqData.ToString();
				string strFileName = AppConstants.m_objAppSettings.m_strVirtualDirectory + AppConstants.STR_URL_WorldIndices;

				AppConstants.m_objDownloadHTTP = new DownloadHTTP(AppConstants.m_objAppSettings.m_strWebServerName, strFileName, strReqData);
				return true;
			}
			catch (Exception Ex)
			{
				AppConstants.WriteLog("ProcessMessage SendIndexInfoOHLCRequest " + Ex.ToString());
				return false;
			}

		}




		/// <summary>
		/// Appends "67=&lt;user id&gt;|4=&lt;session id&gt;|" to the text it is given. Callers pass
		/// String.Empty, so these two fields always open the request, and the trailing '|' lets the
		/// caller's fields follow directly.
		/// </summary>
		private string AppendUserIdSessionId(string f_strRequestData)
		{
			System.Text.StringBuilder sbReqData=new StringBuilder(f_strRequestData);
			// Both values come from shared AppConstants fields and are trimmed. If either is null,
			// Trim throws, and each caller handles that through its own catch.
			sbReqData.Append("67").Append('=').Append(AppConstants.m_strUserId.Trim()).Append('|');
			sbReqData.Append("4").Append('=').Append(AppConstants.m_strSessionId.Trim()).Append('|');
			return sbReqData.ToString();
		}

		// Call Methods To Process Receieved Data
		public  void ProcessData(string f_strReceivedMsgData)
		{
			// Hash Table for making a Switch Statement with Strings
			if (MsgConstants.al==null)
			{
				// The token-to-case table is built on the first call and kept in MsgConstants.al,
				// so later calls reuse it. Keys are token strings and values are the case numbers
				// of the switch below. For example, "41" maps to 5, which handles an add-alert
				// reply.
				Hashtable switchStr= new Hashtable(54,.5f);
				switchStr.Add("102", 0);
				switchStr.Add("126", 1);
				switchStr.Add("225", 2);
				switchStr.Add("300", 3);
				switchStr.Add("301", 4);
				switchStr.Add("41", 5);
				switchStr.Add("305", 6);
				switchStr.Add("104", 7);
				switchStr.Add("130", 8);
				switchStr.Add("112", 9);
				switchStr.Add("106", 10);
				switchStr.Add("105", 11);
				switchStr.Add("103", 12);
				switchStr.Add("218", 13);
				switchStr.Add("219", 14);
				switchStr.Add("48", 15);
				switchStr.Add("42", 16);
				switchStr.Add("40", 17);
				switchStr.Add("114", 18);
				switchStr.Add("132", 19);
				switchStr.Add("44", 20);
				switchStr.Add("46", 21);
				switchStr.Add("45", 22);
				switchStr.Add("43", 23);
				switchStr.Add("133", 24);
				switchStr.Add("49", 25);
				switchStr.Add("304", 26);
				MsgConstants.al = switchStr;
			}

			// This check is outside the try block, so a null message throws to the caller instead
			// of being logged.
			if (f_strReceivedMsgData.Trim() == string.Empty)
				return;

			string[] strMessage;
			int nMessageToken = 0;

			try
			{
				// Get the message type and ref no
				strMessage = Utilities.Split(f_strReceivedMsgData, "|");

				// A token that is not an integer leaves nMessageToken at 0, which the next check
				// treats as "ignore this message".
				string strToken = Utilities.GetHeaderValue(strMessage, 0);
				if (Utilities.IsInteger(strToken))
				{
					nMessageToken = Convert.ToInt32(strToken);
				}

				if (nMessageToken == 0)
					return;

				// During an abnormal shutdown, every reply is dropped before dispatch.
				if(AppConstants.m_bAbnormalShutdown)
					return;

				// The lookup uses the parsed integer's text, so a token such as "0102" still finds
				// the "102" entry. Tokens missing from the table are ignored.
				object objCaseIndex = MsgConstants.al[nMessageToken.ToString()];
				if (objCaseIndex == null)
					return;

				// Each case passes the whole raw message to its handler, which splits it again
				// itself.
				switch((int)objCaseIndex)
				{
					case 0: // Login
						AppConstants.m_objProcessMessage.ProcessLoginResponse(f_strReceivedMsgData);
						break;
					case 1: // Symbol Lookup
						ProcessSymbolLookupResponse(f_strReceivedMsgData);
						break;
					case 2: // Index Page
						ProcessIndexInfoOHLCResponse(f_strReceivedMsgData);
						break;
					case 3: // Remove Scrip
						ProcessRemoveScripResponse(f_strReceivedMsgData);
						break;
					case 4: // Add Scrip
						ProcessAddScripResponse(f_strReceivedMsgData);
						break;
					case 5: // Add Alert
						AppConstants.m_objProcessMessage.ProcessAddAlertResponse(f_strReceivedMsgData);
						break;
					case 6: // Session expired
						ProcessSessionExpiredResponse(f_strReceivedMsgData);
						break;
					case 7: // News all
					case 8: // News stories page
						ProcessNewsResponse(f_strReceivedMsgData);
						break;

					case 9: // IPO
						ProcessIPOResponse(f_strReceivedMsgData);
						break;

					case 10: // Interactive Chart
						ProcessInteractiveChartResponse(f_strReceivedMsgData);
						break;

					case 11: // News Stories
						ProcessNewsStoryResponse(f_strReceivedMsgData);
						break;
					case 12:
						ProcessParityFillPageResponse(f_strReceivedMsgData);
						break;
					// Tokens "218" and "219" (cases 13 and 14) go to the same BSE30 handler.
					// Tokens "104" and "130" (cases 7 and 8) share the news handler.
					case 13:
						ProcessBSE30Response(f_strReceivedMsgData);
						break;
					case 14:
						ProcessBSE30Response(f_strReceivedMsgData);
						break;
					case 15:// Insurance
						ProcessInsuranceResponse(f_strReceivedMsgData);
						break;
					case 16:
						ProcessAddRemovePMSResponse(f_strReceivedMsgData);
						break;
					case 17:
						ProcessViewPMSResponse(f_strReceivedMsgData);
						break;
					case 18:
						ProcessMutualFundResponse(f_strReceivedMsgData);
						break;
					case 19:
						ProcessTop10GainersLosersResponse(f_strReceivedMsgData);
						break;
						
					case 20:
						ProcessProfileNames(f_strReceivedMsgData);						
						break;

					case 21://Set/GetDefault Profile
						ProcessDefaultProfileResponse( f_strReceivedMsgData);
						break;

					case 22://Delete Profile
						ProcessDeleteProfileResponse( f_strReceivedMsgData);
						break;

					case 23://Save Profile
						ProcessSaveProfileOrderResponse(f_strReceivedMsgData);
						break;
					
					case 24:
						ProcessVolumeToppersShockersResponse(f_strReceivedMsgData);
						break;

					case 25:
						ProcessWorldIndicesResponse(f_strReceivedMsgData);
						break;

					// Token "304" calls no parser. It shows the login form and a status message,
					// sets m_bLogOff, and clears m_bSentLoginRequest so a new login request can be
					// sent.
					case 26:
						Utilities.ShowForm("Login");							
						Utilities.DisplayStatusBar("No response from server. Please relogin.");
						AppConstants.m_bLogOff = true;
						AppConstants.m_bSentLoginRequest = false;
						break;
				}
			}
			catch(Exception eX)
			{
				AppConstants.WriteLog("ProcessMessage ProcessReceivedData " + eX.ToString());
			}
		}

	

		
		/// <summary>
		/// Adds one Parity to m_Paritylist for each '|' field shaped as "a,b,c,d`x!y`p!q". Fields
		/// with no backtick, a backtick count that does not split into exactly three parts, or a
		/// head that does not split into exactly four comma parts are skipped. This method does not
		/// clear m_Paritylist first.
		/// </summary>
		private static bool ProcessParityFillPageResponse(string f_strReceivedMsgData)
		{
			try
			{
				string[] strMessage,strRecordFld1,strRecordFld2,strRecordFld3,strRecordFld4;
				int i,j;

				strMessage = f_strReceivedMsgData.Split('|');
				// i holds the field count, and j walks the fields from the first to the last.
				for(i=strMessage.Length,j=0;j<i;j++)
				{
					if(strMessage[j].IndexOf('`')!=-1)
					{
						strRecordFld1=strMessage[j].Split('`');
						if(strRecordFld1.Length==3)
						{
							strRecordFld2=strRecordFld1[0].Split(',');
							if(strRecordFld2.Length==4)
							{
								strRecordFld3=strRecordFld1[1].Split('!');
								strRecordFld4=strRecordFld1[2].Split('!');
							
								// For example, "A,B,C,D`1!2`3!4" gives Parity("A","B","C","D",
								// ["1","2"], ["3","4"]). An empty middle part still gives a
								// one-element array holding "".
								Parity prObj =new Parity(strRecordFld2[0],strRecordFld2[1],strRecordFld2[2],strRecordFld2[3],strRecordFld3,strRecordFld4);
								m_Paritylist.addParity(prObj);
							}
						}
					}
				}
				return true;
			}
			catch (Exception eX)
			{
				AppConstants.WriteLog("ProcessMessage ProcessParityFillPageResponse " + eX.ToString());
				return false;
			}
		}

	}
}
