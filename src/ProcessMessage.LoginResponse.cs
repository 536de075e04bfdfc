/*
 * Handles the server's reply to a login and sends follow-up HTTP requests that depend on that
 * session. ProcessLoginResponse splits a pipe-delimited reply into tag=value pairs and copies the
 * status, user, session and broker fields into shared AppConstants state. It turns the "401"
 * entitlement list into named Exchange entries in m_exchangelist, index entries in m_Indexlist and
 * feature flags. On a status of zero it marks the session logged in, requests the profile, settles
 * the broker logo, starts alerts and opens the default page; on any other status it closes the
 * socket. Each Send method builds a post body from AppendUserIdSessionId plus its own tag=value
 * fields and hands it to a new DownloadHTTP kept in AppConstants.m_objDownloadHTTP.
 */
using System;
using System.Threading;
using System.Text;


namespace SOLRILIN 
{
	public partial class ProcessMessage
	{
		/// <summary>
		/// Parses the login reply and applies it to global state. For example,
		/// "70=0|67=u1|4=s9|19=Welcome" sets status 0, user id u1 and session s9, then takes the
		/// success path and shows "Welcome". Returns true once the reply has been handled, whether
		/// or not the login succeeded. Returns false only when an exception is caught, such as a
		/// non-numeric status or a short "401" entry. Fields already written to AppConstants before
		/// the exception keep their new values.
		/// </summary>
		public bool ProcessLoginResponse( string f_strReceivedMsgData)
		{
			try
			{
				string [] strArr;
				// Top-level fields are separated by '|', and each field has the form tag=value.
				string [] strArr1 = f_strReceivedMsgData.Split('|');
				string [] tokenarray;
			

				string strMsg = string.Empty;
				string strBroadcastMsg= string.Empty;

				string strCTCLId= string.Empty;

				string strPlazaKeys= string.Empty;
				string strTimeStamp = string.Empty;

				// The status is preset to 99 so that a reply without tag 70 goes down the failure
				// path, because only exactly 0 counts as success.
				AppConstants.m_nLoginStatus=99;

				for (int i=0;i<strArr1.Length;i++)
				{
					// Splitting on '=' gives exactly two parts only for a plain pair. "abc" gives
					// one part, and "19=a=b" gives three, so both are skipped by the check below.
					// A value that itself contains '=' is therefore dropped entirely.
					strArr = strArr1[i].Split('=');

					if (strArr.Length != 2)
						continue;

					// Tags are matched as strings. If a scalar tag appears twice, the later value
					// wins. Every "401" occurrence adds further exchanges.
					switch (strArr[0])

					{
						case "70":		// login status
							// Convert.ToInt32 throws on a non-numeric status, which sends control
							// to the catch block and makes the method return false.
							AppConstants.m_nLoginStatus=Convert.ToInt32(strArr[1]);
							break;
						case "67":		// user id
							// The user id, broker IP and session id are written straight into
							// shared state as they are read, before the status is known. A failed
							// login therefore overwrites them as well.
							AppConstants.m_strUserId = strArr[1];
							break;
						case "313":		// Broker Id
							// The tag 313 value is held here and used only on the success path,
							// where it is compared with the stored broker id.
							strBroadcastMsg = strArr[1];
							break;
						case "314":		// Broker IP
							AppConstants.m_strBrokerIP = strArr[1];
							break;
						case "4":		// session id
							AppConstants.m_strSessionId = strArr[1];
							break;
						case "97":	
							strCTCLId = strArr[1];
							break;
						case "19":	// Message

							// The tag 19 text is what the status bar shows on both the success
							// path and the failure path.
							strMsg = strArr[1];
							break;

						case "997":	
							strTimeStamp = strArr[1];
							break;

						case "401":	
							// Format of the value: entries separated by '$', each made of
							// colon-separated parts. Part 0 is the exchange code, part 1 the
							// segment, and parts 2 and 3 are passed through to the Exchange
							// constructor. For example, "4:1:a:b$4:2:c:d" adds NSE EQUITY, NSE
							// INDEX and the NIFTY index from the first entry, then the four NSE
							// derivative entries from the second.
							strPlazaKeys= strArr[1];

							if (!strPlazaKeys.Equals(string.Empty))
							{
								// An empty entry, as produced by "$$" or a trailing '$', yields an
								// empty code. Convert.ToInt32("") then throws FormatException, and
								// the whole method returns false.
								foreach (string exchange in strPlazaKeys.Split('$'))
								{
									tokenarray = exchange.Split(':');

									// Codes with no matching case fall out of the switch and add
									// nothing. Most cases read parts 1 to 3, so an entry with
									// fewer parts throws once its branch runs.
									switch (Convert.ToInt32(tokenarray[0]))
									{
										case 3:		// BSE
											if (Convert.ToInt32(tokenarray[1])  == 1)
											{
												// Exchange arguments are the code, the segment, a
												// display name, parts 2 and 3, and the same name
												// again. The list key is that same name, so each
												// name holds at most one entry per key.
												Exchange exch = new Exchange(tokenarray[0],tokenarray[1],"BSE EQUITY", tokenarray[2], tokenarray[3],"BSE EQUITY");
												m_exchangelist.addExchange("BSE EQUITY" ,exch);

												// The companion index entry uses the same code but a
												// segment of "-1" in place of the received one. This
												// keeps the two BSE entries apart by segment.
												Exchange exch2 = new Exchange(tokenarray[0],"-1","BSE INDEX", tokenarray[2], tokenarray[3],"BSE INDEX");
												m_exchangelist.addExchange("BSE INDEX" ,exch2);

												// The same key string is stored in AppConstants,
												// passed to the Index constructor and used as the
												// PutData key. All three literals must stay
												// identical.
												AppConstants.m_strBSEINDEX = "658:0^0^SENSEX";
												SOLRILIN.Index objindex = new SOLRILIN.Index("658:0^0^SENSEX","SENSEX",string.Empty,0);
												m_Indexlist.PutData(objindex,"658:0^0^SENSEX");
											}
											break;
										case 4:		// NSE
											// NSE segments 1, 2 and 4 each add their own entries.
											// Any other segment, such as 3, adds nothing.
											if (Convert.ToInt32(tokenarray[1])  == 1)
											{
												Exchange exch = new Exchange(tokenarray[0],tokenarray[1],"NSE EQUITY", tokenarray[2], tokenarray[3],"NSE EQUITY");
												m_exchangelist.addExchange("NSE EQUITY" ,exch);

												Exchange exch2 = new Exchange(tokenarray[0],"-1","NSE INDEX", tokenarray[2], tokenarray[3],"NSE INDEX");
												m_exchangelist.addExchange("NSE INDEX" ,exch2);

												AppConstants.m_strNSEINDEX = "3556:0^0^NIFTY";
												SOLRILIN.Index objindex = new SOLRILIN.Index("3556:0^0^NIFTY","NIFTY",string.Empty,0);
												m_Indexlist.PutData(objindex,"3556:0^0^NIFTY");
											}
											else if (Convert.ToInt32(tokenarray[1])  == 2)
											{
												Exchange exchfutidx = new Exchange(tokenarray[0],tokenarray[1],"NSE FUTIDX", tokenarray[2], tokenarray[3],"NSE FUTIDX");
												m_exchangelist.addExchange("NSE FUTIDX" ,exchfutidx);

												Exchange exchfutstk = new Exchange(tokenarray[0],tokenarray[1],"NSE FUTSTK", tokenarray[2], tokenarray[3],"NSE FUTSTK");
												m_exchangelist.addExchange("NSE FUTSTK" ,exchfutstk);
	
												Exchange exchoptidx = new Exchange(tokenarray[0],tokenarray[1],"NSE OPTIDX", tokenarray[2], tokenarray[3],"NSE OPTIDX");
												m_exchangelist.addExchange("NSE OPTIDX" ,exchoptidx);
												
												Exchange exchoptstk = new Exchange(tokenarray[0],tokenarray[1],"NSE OPTSTK", tokenarray[2], tokenarray[3],"NSE OPTSTK");
												m_exchangelist.addExchange("NSE OPTSTK" ,exchoptstk);
											}
											else if (Convert.ToInt32(tokenarray[1])  == 4)
											{
												Exchange exch = new Exchange(tokenarray[0],tokenarray[1],"NSE WDM", tokenarray[2], tokenarray[3],"NSE WDM");
												m_exchangelist.addExchange("NSE WDM" ,exch);
											}
											break;
										case 2:		// MCX
											if (Convert.ToInt32(tokenarray[1])  == 1)
											{
												// The MCX flag is set only for segment 1. Segment 2
												// adds MCX COM without setting it.
												AppConstants.m_bMCX = true;
												Exchange exchfutidx = new Exchange(tokenarray[0],tokenarray[1],"MCX FUTCOM", tokenarray[2], tokenarray[3],"MCX FUTCOM");
												m_exchangelist.addExchange("MCX FUTCOM" ,exchfutidx);
												Exchange exch2 = new Exchange(tokenarray[0],"-1","MCX INDEX", tokenarray[2], tokenarray[3],"MCX INDEX");
												m_exchangelist.addExchange("MCX INDEX" ,exch2);
												AppConstants.m_strMCXINDEX = "4944:0^0^MCXCOMDEX";
												SOLRILIN.Index objindex = new SOLRILIN.Index("4944:0^0^MCXCOMDEX","MCX COMDEX",string.Empty,0);
												m_Indexlist.PutData(objindex,"4944:0^0^MCXCOMDEX");
											}
											else if (Convert.ToInt32(tokenarray[1])  == 2)
											{
												Exchange exch = new Exchange(tokenarray[0],tokenarray[1],"MCX COM", tokenarray[2], tokenarray[3],"MCX COM");
												m_exchangelist.addExchange("MCX COM" ,exch);
											}
											break;
										case 9:		// NCDEX
											if (Convert.ToInt32(tokenarray[1])  == 1)
											{
												// As with MCX, only segment 1 sets the NCDEX flag.
												AppConstants.m_bNCDEX = true;
												Exchange exchfutidx = new Exchange(tokenarray[0],tokenarray[1],"NCDEX FUTCOM", tokenarray[2], tokenarray[3],"NCDEX FUTCOM");
												m_exchangelist.addExchange("NCDEX FUTCOM" ,exchfutidx);
											}
											else if (Convert.ToInt32(tokenarray[1])  == 2)
											{
												Exchange exch = new Exchange(tokenarray[0],tokenarray[1],"NCDEX COMDTY", tokenarray[2], tokenarray[3],"NCDEX COMDTY");
												m_exchangelist.addExchange("NCDEX COMDTY" ,exch);
											}
											break;
										case 10:	// DGCX
											if (Convert.ToInt32(tokenarray[1])  == 1)
											{
												// DGCX, SMX, BFX, GBOT and LIFFE act only on segment
												// 1. Each adds a fixed set of named entries that
												// share the received segment and parts 2 and 3.
												Exchange exchfutcom = new Exchange(tokenarray[0],tokenarray[1],"DGCX FUTCOM", tokenarray[2], tokenarray[3],"DGCX FUTCOM");
												m_exchangelist.addExchange("DGCX FUTCOM" ,exchfutcom);

												Exchange exchoptcom = new Exchange(tokenarray[0],tokenarray[1],"DGCX OPTCOM", tokenarray[2], tokenarray[3],"DGCX OPTCOM");
												m_exchangelist.addExchange("DGCX OPTCOM" ,exchoptcom);
											}
											break;
										case 52:	// SMX
											if (Convert.ToInt32(tokenarray[1])  == 1)
											{
												Exchange exchfutcom = new Exchange(tokenarray[0],tokenarray[1],"SMX FUTCOM", tokenarray[2], tokenarray[3],"SMX FUTCOM");
												m_exchangelist.addExchange("SMX FUTCOM" ,exchfutcom);

												Exchange exchoptcom = new Exchange(tokenarray[0],tokenarray[1],"SMX OPTCOM", tokenarray[2], tokenarray[3],"SMX OPTCOM");
												m_exchangelist.addExchange("SMX OPTCOM" ,exchoptcom);

												Exchange exchcom = new Exchange(tokenarray[0],tokenarray[1],"SMX COM", tokenarray[2], tokenarray[3],"SMX COM");
												m_exchangelist.addExchange("SMX COM" ,exchcom);

												Exchange exchfutcur = new Exchange(tokenarray[0],tokenarray[1],"SMX FUTCUR", tokenarray[2], tokenarray[3],"SMX FUTCUR");
												m_exchangelist.addExchange("SMX FUTCUR" ,exchfutcur);

												Exchange exchoptcur = new Exchange(tokenarray[0],tokenarray[1],"SMX OPTCUR", tokenarray[2], tokenarray[3],"SMX OPTCUR");
												m_exchangelist.addExchange("SMX OPTCUR" ,exchoptcur);
											}
											break;
										case 56:	// BFX
											if (Convert.ToInt32(tokenarray[1])  == 1)
											{
												Exchange exchfutcom = new Exchange(tokenarray[0],tokenarray[1],"BFX FUTCOM", tokenarray[2], tokenarray[3],"BFX FUTCOM");
												m_exchangelist.addExchange("BFX FUTCOM" ,exchfutcom);

												Exchange exchoptcom = new Exchange(tokenarray[0],tokenarray[1],"BFX OPTCOM", tokenarray[2], tokenarray[3],"BFX OPTCOM");
												m_exchangelist.addExchange("BFX OPTCOM" ,exchoptcom);

												Exchange exchcom = new Exchange(tokenarray[0],tokenarray[1],"BFX COM", tokenarray[2], tokenarray[3],"BFX COM");
												m_exchangelist.addExchange("BFX COM" ,exchcom);

												Exchange exchfutcur = new Exchange(tokenarray[0],tokenarray[1],"BFX FUTCUR", tokenarray[2], tokenarray[3],"BFX FUTCUR");
												m_exchangelist.addExchange("BFX FUTCUR" ,exchfutcur);

												Exchange exchoptcur = new Exchange(tokenarray[0],tokenarray[1],"BFX OPTCUR", tokenarray[2], tokenarray[3],"BFX OPTCUR");
												m_exchangelist.addExchange("BFX OPTCUR" ,exchoptcur);
											}
											break;
										case 55:	// GBOT
											if (Convert.ToInt32(tokenarray[1])  == 1)
											{
												Exchange exchfutcom = new Exchange(tokenarray[0],tokenarray[1],"GBOT FUTCOM", tokenarray[2], tokenarray[3],"GBOT FUTCOM");
												m_exchangelist.addExchange("GBOT FUTCOM" ,exchfutcom);

												Exchange exchoptcom = new Exchange(tokenarray[0],tokenarray[1],"GBOT OPTCOM", tokenarray[2], tokenarray[3],"GBOT OPTCOM");
												m_exchangelist.addExchange("GBOT OPTCOM" ,exchoptcom);

												Exchange exchcom = new Exchange(tokenarray[0],tokenarray[1],"GBOT COM", tokenarray[2], tokenarray[3],"GBOT COM");
												m_exchangelist.addExchange("GBOT COM" ,exchcom);

												Exchange exchfutcur = new Exchange(tokenarray[0],tokenarray[1],"GBOT FUTCUR", tokenarray[2], tokenarray[3],"GBOT FUTCUR");
												m_exchangelist.addExchange("GBOT FUTCUR" ,exchfutcur);

												Exchange exchoptcur = new Exchange(tokenarray[0],tokenarray[1],"GBOT OPTCUR", tokenarray[2], tokenarray[3],"GBOT OPTCUR");
												m_exchangelist.addExchange("GBOT OPTCUR" ,exchoptcur);
											}
											break;
										case 48:	// CBOT
											if (Convert.ToInt32(tokenarray[1])  == 1)
											{
												// CBOT segment 1 adds the FX/index pair and segment
												// 2 adds the commodity pair. Each pair is a future
												// and an option entry.
												Exchange exchfut = new Exchange(tokenarray[0],tokenarray[1],"CBOT_FX_IDX FUTURE", tokenarray[2], tokenarray[3],"CBOT_FX_IDX FUTURE");
												m_exchangelist.addExchange("CBOT_FX_IDX FUTURE" ,exchfut);

												Exchange exchopt = new Exchange(tokenarray[0],tokenarray[1],"CBOT_FX_IDX OPTION", tokenarray[2], tokenarray[3],"CBOT_FX_IDX OPTION");
												m_exchangelist.addExchange("CBOT_FX_IDX OPTION" ,exchopt);
											}
											else if (Convert.ToInt32(tokenarray[1])  == 2)
											{
												Exchange exchfut = new Exchange(tokenarray[0],tokenarray[1],"CBOT_COMDTY FUTURE", tokenarray[2], tokenarray[3],"CBOT_COMDTY FUTURE");
												m_exchangelist.addExchange("CBOT_COMDTY FUTURE" ,exchfut);

												Exchange exchopt = new Exchange(tokenarray[0],tokenarray[1],"CBOT_COMDTY OPTION", tokenarray[2], tokenarray[3],"CBOT_COMDTY OPTION");
												m_exchangelist.addExchange("CBOT_COMDTY OPTION" ,exchopt);
											}
											break;
										case 54:	// LIFFE
											if (Convert.ToInt32(tokenarray[1])  == 1)
											{
												Exchange exchfutcom = new Exchange(tokenarray[0],tokenarray[1],"LIFFE FUTCOM", tokenarray[2], tokenarray[3],"LIFFE FUTCOM");
												m_exchangelist.addExchange("LIFFE FUTCOM" ,exchfutcom);

												Exchange exchoptcom = new Exchange(tokenarray[0],tokenarray[1],"LIFFE OPTCOM", tokenarray[2], tokenarray[3],"LIFFE OPTCOM");
												m_exchangelist.addExchange("LIFFE OPTCOM" ,exchoptcom);
											}
											break;
										// These four feature codes read only part 0, so an entry
										// with no colon at all, such as "11", still sets its flag
										// without throwing.
										case 19:	// interactive chart
											AppConstants.m_bINTERACTIVE_CHART = true;
											break;
										case 11:	// news
											AppConstants.m_bEnableNews = true;
											break;
										case 28:	// mutual fund
											AppConstants.m_bEnableMutualFund = true;
											break;
										case 43:	// insurance
											AppConstants.m_bEnableInsurance = true;
											break;

										case 34:	// MCX-SX
											if (Convert.ToInt32(tokenarray[1])  == 1)
											{
												Exchange exchfutidx = new Exchange(tokenarray[0],tokenarray[1],"MCX-SX FUTCUR", tokenarray[2], tokenarray[3],"MCX-SX FUTCUR");
												m_exchangelist.addExchange("MCX-SX FUTCUR" ,exchfutidx);

												Exchange exchoptidx = new Exchange(tokenarray[0],tokenarray[1],"MCX-SX OPTCUR", tokenarray[2], tokenarray[3],"MCX-SX OPTCUR");
												m_exchangelist.addExchange("MCX-SX OPTCUR" ,exchoptidx);
											}
											else if(Convert.ToInt32(tokenarray[1])  == 2)
											{
												Exchange exchfutidx = new Exchange(tokenarray[0],tokenarray[1],"MCX-SX FUTINT", tokenarray[2], tokenarray[3],"MCX-SX FUTIRD");
												m_exchangelist.addExchange("MCX-SX FUTIRD" ,exchfutidx);
											}

												// Equity 
											else if (Convert.ToInt32(tokenarray[1])  == 3)
											{
												Exchange exch = new Exchange(tokenarray[0],tokenarray[1],"MCX-SX EQUITY",tokenarray[2] ,tokenarray[3],"MCX-SX EQUITY");
												m_exchangelist.addExchange("MCX-SX EQUITY" ,exch);

												// The MCX-SX index companion is stored with a
												// segment of "-3", while the equity entry keeps the
												// received segment 3.
												Exchange exch2 = new Exchange(tokenarray[0],"-3","MCX-SX INDEX", tokenarray[2], tokenarray[3],"MCX-SX INDEX");
												m_exchangelist.addExchange("MCX-SX INDEX" ,exch2);

												AppConstants.m_strMCXSXEQINDEX = "12674:0^0^SX40";
												Index objindex = new Index("12674:0^0^SX40","SX40",string.Empty,0);
												m_Indexlist.PutData(objindex,"12674:0^0^SX40");
											}
											else if (Convert.ToInt32(tokenarray[1])  == 4)
											{
												Exchange exchfutstk = new Exchange(tokenarray[0],tokenarray[1],"MCX-SX FUTSTK", tokenarray[2], tokenarray[3],"MCX-SX FUTSTK");
												m_exchangelist.addExchange("MCX-SX FUTSTK" ,exchfutstk);

												Exchange exchoptstk = new Exchange(tokenarray[0],tokenarray[1],"MCX-SX OPTSTK", tokenarray[2], tokenarray[3],"MCX-SX OPTSTK");
												m_exchangelist.addExchange("MCX-SX OPTSTK" ,exchoptstk);

												Exchange exchfutidx = new Exchange(tokenarray[0],tokenarray[1],"MCX-SX FUTIDX", tokenarray[2], tokenarray[3],"MCX-SX FUTIDX");
												m_exchangelist.addExchange("MCX-SX FUTIDX",exchfutidx);

												Exchange exchoptidx = new Exchange(tokenarray[0],tokenarray[1],"MCX-SX OPTIDX", tokenarray[2], tokenarray[3],"MCX-SX OPTIDX");
												m_exchangelist.addExchange("MCX-SX OPTIDX" ,exchoptidx);
											}

											break;

										case 35:	// NSE currency

											// NSE currency segment 1 adds a future/option pair,
											// and segment 2 adds a single entry.
											if (Convert.ToInt32(tokenarray[1])  == 1)
											{
												Exchange exchfutidx = new Exchange(tokenarray[0],tokenarray[1],"NSE-CUR FUTCUR", tokenarray[2], tokenarray[3],"NSE-CUR FUTCUR");
												m_exchangelist.addExchange("NSE-CUR FUTCUR" ,exchfutidx);

												Exchange exchoptidx = new Exchange(tokenarray[0],tokenarray[1],"NSE-CUR OPTCUR", tokenarray[2], tokenarray[3],"NSE-CUR OPTCUR");
												m_exchangelist.addExchange("NSE-CUR OPTCUR" ,exchoptidx);
											}
											else if (Convert.ToInt32(tokenarray[1])  == 2)
											{
												Exchange exchfutidx = new Exchange(tokenarray[0],tokenarray[1],"NSE-CUR FUTIRD", tokenarray[2], tokenarray[3],"NSE-CUR FUTIRD");
												m_exchangelist.addExchange("NSE-CUR FUTIRD" ,exchfutidx);
											}

											break;

										case 17:	// USD INR composite
											if (Convert.ToInt32(tokenarray[1])  == 1)
											{
												AppConstants.m_bUSDINRCOMP = true;
												// Both FOREX segments, 1 and 3, set the same USD INR
												// composite flag.
												Exchange exchspot = new Exchange(tokenarray[0],tokenarray[1],"FOREX SPOT", tokenarray[2], tokenarray[3],"FOREX SPOT");
												m_exchangelist.addExchange("FOREX SPOT" ,exchspot);
											}
											else if (Convert.ToInt32(tokenarray[1])  == 3)
											{
												AppConstants.m_bUSDINRCOMP = true;
												Exchange exchcross = new Exchange(tokenarray[0],tokenarray[1],"FOREX SPOTCROSS", tokenarray[2], tokenarray[3],"FOREX SPOTCROSS");
												m_exchangelist.addExchange("FOREX SPOTCROSS" ,exchcross);
											}
											break;
										case 5:		// COMEX
											if (Convert.ToInt32(tokenarray[1])  == 1)
											{
												AppConstants.m_bCOMEX = true;
												Exchange exch = new Exchange(tokenarray[0],tokenarray[1],"COMEX FUTCOM", tokenarray[2], tokenarray[3],"COMEX FUTCOM");
												m_exchangelist.addExchange("COMEX FUTCOM" ,exch);
											}
											break;
										case 12:	// international forex
											// Code 12 acts only on segment 2. A segment 1 entry is
											// ignored.
											if (Convert.ToInt32(tokenarray[1])  == 2)
											{
												AppConstants.m_bINTLFOREX = true;
												Exchange exch = new Exchange(tokenarray[0],tokenarray[1],"INTLFOREX SPOT", tokenarray[2], tokenarray[3],"INTLFOREX SPOT");
												m_exchangelist.addExchange("INTLFOREX SPOT" ,exch);
											}

											break;
										case 45:	// SGX
											if (Convert.ToInt32(tokenarray[1])  == 1)
											{
												AppConstants.m_bSGX = true;
												Exchange exchfutidx = new Exchange(tokenarray[0],tokenarray[1],"SGX FUTURE", tokenarray[2], tokenarray[3],"SGX FUTURE");
												m_exchangelist.addExchange("SGX FUTURE" ,exchfutidx);

												Exchange exchoptidx = new Exchange(tokenarray[0],tokenarray[1],"SGX OPTION", tokenarray[2], tokenarray[3],"SGX OPTION");
												m_exchangelist.addExchange("SGX OPTION" ,exchoptidx);
											}
											break;
										case 57:	// DCE
											if (Convert.ToInt32(tokenarray[1])  == 1)
											{
												AppConstants.m_bDCE = true;
												Exchange exchfutidx = new Exchange(tokenarray[0],tokenarray[1],"DCE FUTURE", tokenarray[2], tokenarray[3],"DCE FUTURE");
												m_exchangelist.addExchange("DCE FUTURE" ,exchfutidx);

												Exchange exchoptidx = new Exchange(tokenarray[0],tokenarray[1],"DCE OPTION", tokenarray[2], tokenarray[3],"DCE OPTION");
												m_exchangelist.addExchange("DCE OPTION" ,exchoptidx);
											}
											break;
										case 49:	// CME

											// CME segments 1 and 2 each set the CME flag and add a
											// future/option pair.
											if (Convert.ToInt32(tokenarray[1])  == 1)
											{
												AppConstants.m_bCME = true;
												Exchange exchfutidx = new Exchange(tokenarray[0],tokenarray[1],"CME-CUR FUTURE", tokenarray[2], tokenarray[3],"CME-CUR FUTURE");
												m_exchangelist.addExchange("CME-CUR FUTURE" ,exchfutidx);

												Exchange exchoptidx = new Exchange(tokenarray[0],tokenarray[1],"CME-CUR OPTION", tokenarray[2], tokenarray[3],"CME-CUR OPTION");
												m_exchangelist.addExchange("CME-CUR OPTION" ,exchoptidx);
											}
											else if (Convert.ToInt32(tokenarray[1])  == 2)
											{
												AppConstants.m_bCME = true;
												Exchange exchfutidx = new Exchange(tokenarray[0],tokenarray[1],"CME-IRD FUTURE", tokenarray[2], tokenarray[3],"CME-IRD FUTURE");
												m_exchangelist.addExchange("CME-IRD FUTURE" ,exchfutidx);

												Exchange exchoptidx = new Exchange(tokenarray[0],tokenarray[1],"CME-IRD OPTION", tokenarray[2], tokenarray[3],"CME-IRD OPTION");
												m_exchangelist.addExchange("CME-IRD OPTION" ,exchoptidx);
											}
											break;
										case 50:	// Bursa Malaysia
											// Bursa Malaysia, ICE and LME use separate if
											// statements instead of else-if. A segment can equal
											// only one of the values, so at most one block runs
											// per entry.
											if (Convert.ToInt32(tokenarray[1])  == 1)
											{
												AppConstants.m_bCME = true;
												Exchange exchcomfob = new Exchange(tokenarray[0],tokenarray[1],"BURSA_MALAYSIA COM-FAO", tokenarray[2], tokenarray[3],"BURSA_MALAYSIA COM-FAO");
												m_exchangelist.addExchange("BURSA_MALAYSIA COM-FAO" ,exchcomfob);
											}
											if (Convert.ToInt32(tokenarray[1])  == 2)
											{
												AppConstants.m_bCME = true;
												Exchange exchcomspread = new Exchange(tokenarray[0],tokenarray[1],"BURSA_MALAYSIA COM-SPREAD", tokenarray[2], tokenarray[3],"BURSA_MALAYSIA COM-SPREAD");
												m_exchangelist.addExchange("BURSA_MALAYSIA COM-SPREAD" ,exchcomspread);
											}
											if (Convert.ToInt32(tokenarray[1])  == 3)
											{
												AppConstants.m_bCME = true;
												Exchange exchfinfob = new Exchange(tokenarray[0],tokenarray[1],"BURSA_MALAYSIA FIN-FAO", tokenarray[2], tokenarray[3],"BURSA_MALAYSIA FIN-FAO");
												m_exchangelist.addExchange("BURSA_MALAYSIA FIN-FAO" ,exchfinfob);
											}
											if (Convert.ToInt32(tokenarray[1])  == 4)
											{
												AppConstants.m_bCME = true;
												Exchange exchfinspread = new Exchange(tokenarray[0],tokenarray[1],"BURSA_MALAYSIA FIN-SPREAD", tokenarray[2], tokenarray[3],"BURSA_MALAYSIA FIN-SPREAD");
												m_exchangelist.addExchange("BURSA_MALAYSIA FIN-SPREAD" ,exchfinspread);
											}
											break;
										case 46:	// ICE
											if (Convert.ToInt32(tokenarray[1])  == 1)
											{
												AppConstants.m_bICE = true;
												Exchange exchusfxfut = new Exchange(tokenarray[0],tokenarray[1],"ICE_US_FX_IDX FUTURE", tokenarray[2], tokenarray[3],"ICE_US_FX_IDX FUTURE");
												m_exchangelist.addExchange("ICE_US_FX_IDX FUTURE" ,exchusfxfut);

												Exchange exchusfxopt = new Exchange(tokenarray[0],tokenarray[1],"ICE_US_FX_IDX OPTION", tokenarray[2], tokenarray[3],"ICE_US_FX_IDX OPTION");
												m_exchangelist.addExchange("ICE_US_FX_IDX OPTION" ,exchusfxopt);
											}
											if (Convert.ToInt32(tokenarray[1])  == 2)
											{
												AppConstants.m_bICE = true;
												Exchange exchusfxfut = new Exchange(tokenarray[0],tokenarray[1],"ICE_US_COMDTY FUTURE", tokenarray[2], tokenarray[3],"ICE_US_COMDTY FUTURE");
												m_exchangelist.addExchange("ICE_US_COMDTY FUTURE" ,exchusfxfut);

												Exchange exchusfxopt = new Exchange(tokenarray[0],tokenarray[1],"ICE_US_COMDTY OPTION", tokenarray[2], tokenarray[3],"ICE_US_COMDTY OPTION");
												m_exchangelist.addExchange("ICE_US_COMDTY OPTION" ,exchusfxopt);
											}
											if (Convert.ToInt32(tokenarray[1])  == 3)
											{
												AppConstants.m_bICE = true;
												Exchange exchusfxfut = new Exchange(tokenarray[0],tokenarray[1],"ICE_EU_FX_IDX FUTURE", tokenarray[2], tokenarray[3],"ICE_EU_FX_IDX FUTURE");
												m_exchangelist.addExchange("ICE_EU_FX_IDX FUTURE" ,exchusfxfut);

												Exchange exchusfxopt = new Exchange(tokenarray[0],tokenarray[1],"ICE_EU_FX_IDX OPTION", tokenarray[2], tokenarray[3],"ICE_EU_FX_IDX OPTION");
												m_exchangelist.addExchange("ICE_EU_FX_IDX OPTION" ,exchusfxopt);
											}
											if (Convert.ToInt32(tokenarray[1])  == 4)
											{
												AppConstants.m_bICE = true;
												Exchange exchusfxfut = new Exchange(tokenarray[0],tokenarray[1],"ICE_EU_COMDTY FUTURE", tokenarray[2], tokenarray[3],"ICE_EU_COMDTY FUTURE");
												m_exchangelist.addExchange("ICE_EU_COMDTY FUTURE" ,exchusfxfut);

												Exchange exchusfxopt = new Exchange(tokenarray[0],tokenarray[1],"ICE_EU_COMDTY OPTION", tokenarray[2], tokenarray[3],"ICE_EU_COMDTY OPTION");
												m_exchangelist.addExchange("ICE_EU_COMDTY OPTION" ,exchusfxopt);
											}
											break;

										case 8:		// NYMEX
											if (Convert.ToInt32(tokenarray[1])  == 1)
											{
												Exchange exchfutidx = new Exchange(tokenarray[0],tokenarray[1],"NYMEX FUTCOM", tokenarray[2], tokenarray[3],"NYMEX FUTCOM");
												m_exchangelist.addExchange("NYMEX FUTCOM" ,exchfutidx);
											}
											break;
										case 13:	// international spot
											if (Convert.ToInt32(tokenarray[1])  == 1)
											{
												AppConstants.m_bINTLSPOT = true;
												Exchange exch = new Exchange(tokenarray[0],tokenarray[1],"INTLSPOT SPOT", tokenarray[2], tokenarray[3],"INTLSPOT SPOT");
												m_exchangelist.addExchange("INTLSPOT SPOT" ,exch);
											}

											break;
										case 7:		// LME
											if (Convert.ToInt32(tokenarray[1])  == 1)
											{
												Exchange exchfutidx = new Exchange(tokenarray[0],tokenarray[1],"LME METAL", tokenarray[2], tokenarray[3],"LME METAL");
												m_exchangelist.addExchange("LME METAL" ,exchfutidx);
	
											}
											if (Convert.ToInt32(tokenarray[1])  == 2)
											{
												Exchange exchfutidx = new Exchange(tokenarray[0],tokenarray[1],"LME PLASTIC", tokenarray[2], tokenarray[3],"LME PLASTIC");
												m_exchangelist.addExchange("LME PLASTIC" ,exchfutidx);
	
											}
											if (Convert.ToInt32(tokenarray[1])  == 3)
											{
												Exchange exchfutidx = new Exchange(tokenarray[0],tokenarray[1],"LME STEEL" , tokenarray[2], tokenarray[3],"LME STEEL");
												m_exchangelist.addExchange("LME STEEL" ,exchfutidx);

											}
											break;
										case 24:	// CCIL
											if (Convert.ToInt32(tokenarray[1])  == 1)
											{
												// CCIL and ACE entries also set the TP contributor
												// flag, alongside adding their single exchange
												// entry.
												Exchange exchfutidx = new Exchange(tokenarray[0],tokenarray[1],"CCIL NDSOM", tokenarray[2], tokenarray[3],"CCIL NDSOM");
												m_exchangelist.addExchange("CCIL NDSOM" ,exchfutidx);
												AppConstants.m_bTPCONTRIBUTOR = true;
											}
											break;
										case 60:	// ACE
											if (Convert.ToInt32(tokenarray[1])  == 1)
											{
												Exchange exchfutidx = new Exchange(tokenarray[0],tokenarray[1],"ACE FUTURE", tokenarray[2], tokenarray[3],"ACE FUTURE");
												m_exchangelist.addExchange("ACE FUTURE" ,exchfutidx);
												AppConstants.m_bTPCONTRIBUTOR = true;
											}
											break;
									}

								}
							}
							break;					
						default :
							break;
					}

				}


				/*	 If login is success then make the status as active and send the Profile Request, else close the socket */
				if (AppConstants.m_nLoginStatus == 0)
				{
					// The four session flags are set together here, so later code sees a fresh,
					// online, non-expired login.
					AppConstants.m_bLoggedIn = true;
					AppConstants.m_bLogOff = false;
					AppConstants.m_bSessionExpired = false;
					AppConstants.m_bOnlineLogin = true;
					Utilities.DisplayStatusBar (strMsg);
					// The profile request goes through the shared AppConstants.m_objProcessMessage
					// instance rather than through this object.
					AppConstants.m_objProcessMessage.SendProfileRequest();
					// An empty or all-blank tag 313 skips the whole broker block.
					strBroadcastMsg = strBroadcastMsg.Trim();
					if (!strBroadcastMsg.Trim().Equals(string.Empty))
					{
						// If the received broker id matches the stored one, only the login form's
						// logo is set. Otherwise the new id is stored, persisted and its logo
						// requested. For example, stored "B1" and received " B2 " trim to
						// different values, so "B2" is written to the ini file under main/brokerid
						// and sent in SendBrokerLogoRequest.
						if (AppConstants.m_strBrokerId.Trim().Equals(strBroadcastMsg.Trim()))
						{
							AppConstants.fLogin.SetBrokerLogo();
						}
						else
						{
							AppConstants.m_strBrokerId = strBroadcastMsg.Trim(); 
							// The key is written and then SaveFile is called, so the new broker id
							// is on disk for later runs.
							AppConstants.m_objIniFile.WriteKey("main","brokerid",strBroadcastMsg.Trim());
							AppConstants.m_objIniFile.SaveFile();
							AppConstants.m_objProcessMessage.SendBrokerLogoRequest(strBroadcastMsg.Trim());	
						}
					}
					Utilities.DisplayStatusBar (strMsg);
					// Blocks the calling thread for 500 ms before the alert request and the
					// default page are opened.
					Thread.Sleep(500);
					StartStopAlertRequest(0); 
					Utilities.ShowForm(AppConstants.m_strPrefDefaultPage);
				}
				else
				{
					Utilities.DisplayStatusBar (strMsg);
					// On failure the pending-login flag is cleared before the socket is closed.
					AppConstants.m_bSentLoginRequest = false;
					CloseSocket();
				}
				// The flag is cleared on both paths. The true return value only means the reply
				// was processed, not that the login succeeded.
				AppConstants.m_bSentLoginRequest = false;
				return true;

			}
			catch (Exception ex)
			{
				// The log entry names the method and carries the full exception text, and the
				// caller receives false.
				AppConstants.WriteLog("ProcessMessage ProcessLoginResponse " + ex.ToString());
				return false;
			}
		}
		/// <summary>
		/// Builds the profile request body as the AppendUserIdSessionId result followed directly by
		/// "5=1". The URL is the virtual directory plus the profile path, sent to the configured
		/// web server. The new DownloadHTTP replaces the reference held in
		/// AppConstants.m_objDownloadHTTP. Exceptions are logged and not rethrown, so the caller
		/// gets no failure signal.
		/// </summary>
		public void SendProfileRequest()
		{
			try
			{
				string strPostData =string.Empty;
				strPostData = AppendUserIdSessionId(strPostData);
				StringBuilder StrPostData = new StringBuilder(strPostData);
				StrPostData.Append("5").Append('=').Append("1");
				strPostData = StrPostData.ToString(); 
				// The status bar shows "Loading..." before the download object is created.
				Utilities.DisplayStatusBar("Loading...");

				string strUrl =  AppConstants.m_objAppSettings.m_strVirtualDirectory + AppConstants.STR_URL_Profile;
			
				AppConstants.m_objDownloadHTTP = new DownloadHTTP(AppConstants.m_objAppSettings.m_strWebServerName , strUrl , strPostData );

			}
			catch(Exception ex)
			{
				AppConstants.WriteLog("Processmessage SendProfileRequest"+ ex.ToString());
			}
		}
		/// <summary>
		/// Requests one news story. The body is the AppendUserIdSessionId result followed by tag 1
		/// holding the id; for example, id "123" makes the body end in "1=123". The request goes to
		/// the news story path on the configured server, replaces the shared download reference,
		/// and logs any exception without rethrowing it.
		/// </summary>
		public void SendNewsStoryRequest(string f_strNewsId)
		{
			try
			{
				string strPostData =string.Empty;
				strPostData = AppendUserIdSessionId(strPostData);
				StringBuilder StrPostData = new StringBuilder(strPostData);
				StrPostData.Append("1").Append('=').Append(f_strNewsId);
				strPostData = StrPostData.ToString(); 

				string strUrl =  AppConstants.m_objAppSettings.m_strVirtualDirectory + AppConstants.STR_URL_NewsStory;

				AppConstants.m_objDownloadHTTP = new DownloadHTTP(AppConstants.m_objAppSettings.m_strWebServerName , strUrl , strPostData );

			}
			catch(Exception ex)
			{
				AppConstants.WriteLog("Processmessage SendNewsStoryRequest"+ ex.ToString());
			}
		}
		/// <summary>
		/// Sends a portfolio add/remove request. Unlike the two methods above, it has no try/catch,
		/// so any exception propagates to the caller. Every argument is appended as given, with no
		/// checks.
		/// </summary>
		public void SendAddRemovePMSRequest(string f_strScripKey , string f_strMktSegId , string f_strInstId , string f_strQty , string f_strPrice , short f_nAddRemove )
		{
			string strPostData =string.Empty;

			strPostData = AppendUserIdSessionId(strPostData);
			StringBuilder StrPostData = new StringBuilder(strPostData);
			// Body layout: 5=1, then segment as tag 1, instrument as 29, scrip key as 28, quantity
			// as 2, price as 3 and the add/remove flag as 45, all joined by '|'. For example,
			// ("K","4","1","10","250.5",1) appends "5=1|1=4|29=1|28=K|2=10|3=250.5|45=1".
			StrPostData.Append("5").Append('=').Append("1").Append('|');
			StrPostData.Append("1").Append('=').Append(f_strMktSegId).Append('|');
			StrPostData.Append("29").Append('=').Append(f_strInstId).Append('|');
			StrPostData.Append("28").Append('=').Append(f_strScripKey).Append('|');
			StrPostData.Append("2").Append('=').Append(f_strQty).Append('|');
			StrPostData.Append("3").Append('=').Append(f_strPrice).Append('|');
			// The short flag is appended as its decimal text, and no '|' follows this last field.
			StrPostData.Append("45").Append('=').Append(f_nAddRemove);
			strPostData = StrPostData.ToString(); 

			string strUrl =  AppConstants.m_objAppSettings.m_strVirtualDirectory + AppConstants.STR_URL_AddRemovePMS;
			
			// As with the other requests, the new DownloadHTTP replaces the reference held in
			// AppConstants.m_objDownloadHTTP.
			AppConstants.m_objDownloadHTTP = new DownloadHTTP(AppConstants.m_objAppSettings.m_strWebServerName , strUrl , strPostData );
		}
	}
}
