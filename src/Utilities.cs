/*
 * Static helpers for a WinForms market-data client. They turn scaled integer or double prices into
 * display strings, map exchange and instrument names to numeric ids, and read big-endian fields
 * from a BinaryReader. They also split and search delimited text and drive navigation between the
 * application's forms. Shared state lives in AppConstants: the form instances, the current
 * status-bar message, the login and session flags, and the message processor that ShowForm and
 * Logoff call. ShowMenu routes menu names to ShowForm, which stops a running Market Watch feed,
 * opens or reuses the target form, then resets the status bar that DisplayStatusBar copies onto
 * every open form. Many methods catch errors themselves and return an empty string, zero, false or
 * null, or write a log line, instead of throwing.
 */
using System;
using System.IO;
using System.Collections;
using System.Net;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Reflection;

namespace SOLRILIN
{
    /// <summary>
    /// Only static members are declared here, so the constructor creates an object with no state of
    /// its own; the two ArrayList fields at the end are shared by every caller of GetExchanges and
    /// GetInstruments.
    /// </summary>
    public class Utilities
    {
        public Utilities()
        {
        }

        /// <summary>
        /// Function to close the Session.
        /// </summary>
        public static void Logoff()
        {
            // Logoff ends the session and then the whole application, so it is the last step of
            // the Exit branch in ShowForm.
            try
            {
                // The online flag is cleared before the socket is closed, so it already reads
                // false while the connection is being torn down and the application exits.
                AppConstants.m_bOnlineLogin = false;
                AppConstants.m_objProcessMessage.CloseSocket();

                // After an abnormal shutdown the pending Windows messages are pumped once before
                // exiting, letting queued UI work run first.
                if (AppConstants.m_bAbnormalShutdown)
                {
                    Application.DoEvents();
                }

                // Application.Exit tells the message loops to end and the forms to close; it
                // returns to the caller instead of stopping the process at once.
                Application.Exit();
            }
            catch (System.Exception ex)
            {
                // Even when closing the socket throws, the error is logged and the application
                // still exits, so a failed logoff cannot leave the client running.
                AppConstants.PrintLog("Logoff " + ex.ToString());
                Application.Exit();
            }
        }

        /// <summary>
        /// Function to write the input string to the TextWriter.
        /// </summary>
        /// <param name="strData">Input string.</param>
        /// <param name="objTextWriter">The TextWriter to output to.</param>
        public static void Log(string f_strData, TextWriter f_objTextWriter)
        {
            // Writes one line per call and flushes straight away, so each entry reaches the
            // writer's target even if the writer is never closed.
            f_objTextWriter.WriteLine(f_strData);
            f_objTextWriter.Flush();
        }

        /// <summary>
        /// Function to Save the Stream to a file
        /// </summary>
        public static bool SaveFile(string f_strfilename, string f_strData)
        {
            // The file is looked up in the folder of the executing assembly, not the current
            // working directory, so the result does not depend on where the process was started.
            string strLocation = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), f_strfilename);

            // SaveFile never creates the file: when it is missing nothing is written and false is
            // returned, so the file must exist beforehand.
            if (File.Exists(strLocation))
            {
                // AppendText keeps the existing contents and adds the new line at the end.
                StreamWriter fileWriter = File.AppendText(strLocation);

                Utilities.Log(f_strData, fileWriter);
                // Closing releases the file handle so the next SaveFile call can open the same
                // file again.
                fileWriter.Close();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Function to Get the values from the Value Key. 
        /// </summary>
        ///<param name="strSource">Contains the values from the tag as string array.</param>
        ///<param name="nIndex">Index of the Value.</param>
        /// <returns>Returns the Values for the specified Key as string.</returns>
        public static string GetHeaderValue(string[] f_strSource, int f_nIndex)
        {
            // Any failure, such as a null array or a negative index, is logged and turned into an
            // empty string.
            try
            {
                // Only indexes below the array length are read: with three values, index 2 returns
                // the third value and index 3 returns an empty string without throwing.
                if (f_strSource.Length > f_nIndex)
                {
                    return f_strSource[f_nIndex];
                }
                return string.Empty;
            }
            catch (System.Exception ex)
            {
                AppConstants.PrintLog("GetHeaderValue" + ex.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// Function to Get the Market Segment Id for a Exchange
        /// </summary>
        /// <param name="f_strExchange">Exchange for which the market segment id is required.</param>
        /// <returns>Returns the id of the Market Segment.</returns>
        public static int GetMarketSegmentId(string f_strExchange)
        {
            // Zero is the result for any exchange name that no case matches, and also when the
            // lookup throws.
            int nMarketSegmentId = 0;
            try
            {
                // The name is trimmed but compared case-sensitively, so a name padded with spaces
                // matches while the same name in lower case falls through and yields 0.
                switch(f_strExchange.Trim())
                {
                    case "NSE":
                        nMarketSegmentId = 4;
                        break;
                    case "LME":
                        nMarketSegmentId = 7;
                        break;
                    case "CCIL":
                        nMarketSegmentId = 24;
                        break;
                    case "BSE":
                        nMarketSegmentId = 3;
                        break;
                    case "NSE-CUR":
                        nMarketSegmentId = 35;
                        break;
                    case "FOREX":
                        nMarketSegmentId = 17;
                        break;
                    case "MCX-SX":
                        nMarketSegmentId = 34;
                        break;
                    case "MCX":
                        nMarketSegmentId = 2;
                        break;
                    case "COMEX":
                        nMarketSegmentId = 5;
                        break;
                    case "NYMEX":
                        nMarketSegmentId = 8;
                        break;
                    case "INTLSPOT":
                        nMarketSegmentId = 13;
                        break;
                    case "SGX":
                        nMarketSegmentId = 45;
                        break;
                    case "NCDEX":
                        nMarketSegmentId = 9;
                        break;
                    // These four exchange names all map to segment 46;
                    // GetInstrumentIdAndMarketSegmentId tells them apart by giving them instrument
                    // ids 1 to 4.
                    case "ICE_US_FX_IDX":
                    case "ICE_US_COMDTY":
                    case "ICE_EU_COMDTY":
                    case "ICE_EU_FX_IDX":
                        nMarketSegmentId =  46;
                        break;
                    case "DCE":
                        nMarketSegmentId =  57;
                        break;
                }
            }
            catch(System.Exception ex)
            {
                // A null exchange name throws a NullReferenceException at Trim, which is logged
                // here before the default 0 is returned.
                AppConstants.WriteLog("Utilities GetMarketSegmentId " + ex.ToString());
            }
            return nMarketSegmentId;
        }

        /// <summary>
        /// Function to Get the Instrument Id and Market Segment Id for a Instrument and Exchange.
        /// </summary>
        /// <param name="nInstID">Reference to Instrument Id.</param>
        /// <param name="nMktSegId">Reference to Market Segment.</param>
        /// <param name="f_strInst">Instrument.</param>
        /// <param name="f_strExchange">Exchange.</param>
        public static void GetInstrumentIdAndMarketSegmentId(ref int f_nInstID, ref int f_nMktSegId, string f_strInst, string f_strExchange)
        {
            // Both outputs are ref parameters and are written only by the branch that matches, so
            // for an unknown exchange they keep the caller's values; callers should set defaults
            // before calling.
            try
            {
            // The exchange name is trimmed and matched case-sensitively, the same rule as in
            // GetMarketSegmentId.
            switch(f_strExchange.Trim())
            {
                case "NSE":
                    f_nMktSegId = 4;

                    // In the segment-4 branch the four future and option instrument types share
                    // instrument id 2, INDEX gets -1, and any unlisted instrument leaves the
                    // instrument id as the caller passed it while the segment id is still set to
                    // 4.
                    switch(f_strInst.Trim())
                    {
                        case "EQUITY":
                            f_nInstID = 1;
                            break;
                        case "FUTIDX":
                        case "FUTSTK":
                        case "OPTIDX":
                        case "OPTSTK":
                            f_nInstID = 2;
                            break;
                        case "WDM":
                            f_nInstID = 4;
                            break;
                        case "INDEX":
                            // Negative instrument ids are only produced for INDEX: -1 in segments
                            // 4, 3 and 2, and -3 in segment 34.
                            f_nInstID = -1;
                            break;
                    }//end of switch
                    break;

                // Two exchange names share segment 49 and are told apart only by instrument id 1
                // or 2.
                case "CME-CUR":
                    f_nMktSegId = 49;
                    f_nInstID = 1;
                    break;

                case "CME-IRD":
                    f_nMktSegId = 49;
                    f_nInstID = 2;
                    break;

				case "DGCX":
					f_nMktSegId = 10;
					f_nInstID = 1;
					break;

                case "SMX":
                    f_nMktSegId = 52;
                    f_nInstID = 1;
                    break;
                    
                case "BFX":
                    f_nMktSegId = 56;
                    f_nInstID = 1;
                    break;

                case "GBOT":
                    f_nMktSegId = 55;
                    f_nInstID = 1;
                    break;

                case "LIFFE":
                    f_nMktSegId = 54;
                    f_nInstID = 1;
                    break;
                    
                // Segment 50 separates commodity and financial contracts and their spread forms
                // into instrument ids 1 to 4.
                case "BURSA_MALAYSIA":
                    f_nMktSegId = 50;

                    switch(f_strInst.Trim())
                    {
                        case "COM-FAO":
                            f_nInstID = 1;
                            break;
                        case "COM-SPREAD":
                            f_nInstID = 2;
                            break;
                        case "FIN-FAO":
                            f_nInstID = 3;
                            break;
                        case "FIN-SPREAD":
                            f_nInstID = 4;
                            break;
                    }//end of switch
                    break;

                // Segment 7 has three instrument types; an unlisted one keeps the caller's
                // instrument id.
                case "LME":
                    f_nMktSegId = 7;

                    switch(f_strInst.Trim())
                    {
                        case "METAL":
                            f_nInstID = 1;
                            break;
                        case "PLASTIC":
                            f_nInstID = 2;
                            break;
                        case "STEEL":
                            f_nInstID = 3;
                            break;
                    }//end of switch
                    break;

                case "CCIL":
                    f_nInstID = 1;
                    f_nMktSegId = 24;
                    break;
    
                case "BSE":
                    // Instrument id 1 is set first as the default for segment 3 and is replaced
                    // only when the instrument is INDEX.
                    f_nInstID = 1;

                    // Unlike the other branches, this compares the untrimmed instrument string, so
                    // only exactly INDEX, with no padding, yields -1.
                    if(f_strInst.Equals("INDEX"))
					{
                        f_nInstID = -1;
					}
					f_nMktSegId= 3;
                    break;

                case "INTLFOREX":
                    f_nInstID = 2;
                    f_nMktSegId= 12;
                    break;

                // In segment 35 both FUTCUR and OPTCUR map to instrument id 1, and only FUTIRD
                // maps to 2.
                case "NSE-CUR":
                    f_nMktSegId= 35;

                    switch(f_strInst.Trim())
                    {
                        case "FUTCUR":
                            f_nInstID = 1;
                           break;
                        case "OPTCUR":
                            f_nInstID = 1;
                            break;
                        case "FUTIRD":
                            f_nInstID = 2;
                            break;
                    }//end of switch
                    break;

                case "FOREX":
                    f_nMktSegId= 17;

                    switch(f_strInst.Trim())
                    {
                        case "SPOT":
                            f_nInstID = 1;
                            break;
                        case "SPOTCROSS":
                            f_nInstID = 3;
                            break;
                    }//end of switch
                    break;
    
                // Segment 34 covers currency, equity, index and stock/index derivatives; currency
                // futures and options share 1, and the four stock or index derivative types share
                // 4.
                case "MCX-SX":
                    f_nMktSegId = 34;

                    switch(f_strInst.Trim())
                    {
                        case "FUTCUR":
                            f_nInstID = 1;
                            break;
                        case "FUTIRD":
                            f_nInstID = 2;
                            break;
                        case "OPTCUR":
                            f_nInstID = 1;
                            break;
                        case "EQUITY":
                            f_nInstID = 3;
                            break;
                        case "INDEX":
                            f_nInstID = -3;
                            break;
                        case "FUTSTK":
                        case "OPTSTK":
                        case "FUTIDX":
                        case "OPTIDX":
                            f_nInstID = 4;
                            break;
                    }//end of switch
                    break;

                // Segment 2 maps FUTCOM to 1, COM to 2 and INDEX to -1.
                case "MCX":
                    f_nMktSegId= 2;

                    switch(f_strInst.Trim())
                    {
                        case "FUTCOM":
                            f_nInstID = 1;
                            break;
                        case "COM":
                            f_nInstID = 2;
                            break;
                        case "INDEX":
                            f_nInstID = -1;
                            break;
                    }//end of switch
                    break;

                case "COMEX":
                    f_nInstID = 1;
                    f_nMktSegId= 5;
                    break;

                case "NYMEX":
                    f_nInstID = 1;
                    f_nMktSegId= 8;
                    break;

                case "INTLSPOT":
                    f_nInstID = 1;
                    f_nMktSegId= 13;
                    break;

				// Both FUTURE and OPTION map to instrument id 1 in segment 45, so the instrument
				// string does not change the result.
				case "SGX":
					 f_nMktSegId = 45;
                     switch(f_strInst.Trim())
					 {
						case "FUTURE":
						 f_nInstID = 1;
						 break;

						case "OPTION":
						 f_nInstID = 1;
						 break;
					 }//end of switch.
					 break;

				case "DCE":
					 f_nMktSegId = 57;
					 f_nInstID = 1;
					 break;

                // The four exchange names that share segment 46 get instrument ids 1 to 4 here,
                // with no inner switch on the instrument.
                case "ICE_US_FX_IDX":
					 f_nInstID = 1;
					 f_nMktSegId = 46;
                    break;

                case "ICE_US_COMDTY":
					 f_nInstID = 2;
					 f_nMktSegId = 46;
                    break;

                case "ICE_EU_FX_IDX":
					 f_nInstID = 3;
					 f_nMktSegId = 46;
                    break;

                case "ICE_EU_COMDTY":
					 f_nInstID = 4;
					 f_nMktSegId = 46;
                    break;

                // Two more exchange names share segment 48 and differ only by instrument id 1 or
                // 2.
                case "CBOT_FX_IDX":
					 f_nInstID = 1;
					 f_nMktSegId = 48;
                    break;

                case "CBOT_COMDTY":
					 f_nInstID = 2;
					 f_nMktSegId = 48;
                    break;

                // Segment 9 maps FUTCOM to 1 and COMDTY to 2.
                case "NCDEX":
                    f_nMktSegId= 9;

                    switch(f_strInst.Trim())
                    {
                        case "FUTCOM":
                            f_nInstID = 1;
                            break;
                        case "COMDTY":
                            f_nInstID = 2;
                            break;
                    }//end of switch
                    break;

                // Segment 60 always uses instrument id 1, whatever instrument is passed.
                case "ACE":
                    f_nInstID = 1;
                    f_nMktSegId = 60;
                    break;
            }//end of Switch.	
            }
            catch(System.Exception ex)
            {
                // Outputs written before an exception keep their new values: a null instrument in
                // the segment-4 branch sets the segment id to 4, then throws at Trim, leaving the
                // instrument id unchanged.
                AppConstants.WriteLog("Utilities GetInstrumentIdAndMarketSegmentId " + ex.ToString());
            }
        }

        /// <summary>
        /// Function to convert a string to a byte array.
        /// </summary>
        /// <param name="f_strData">String to be converted.</param>
        /// <returns>Returns byte[].</returns>
        public static byte[] GetBytes(string f_strData)
        {
            // ASCII encoding writes exactly one byte per character and replaces each character
            // outside 0-127 with '?', so the byte count always equals the string length.
            return Encoding.ASCII.GetBytes(f_strData);//Don't change this to UTF8Encoding as it increases the no.of bytes.
        }

        /// <summary>
        /// Function to convert a byte array to a string.
        /// </summary>
        /// <param name="fBtData">Byte array to be converted.</param>
        /// <returns>Returns string.</returns>
        public static string GetString(byte[] f_btData)
        {
            // Bytes above 127 decode as '?'; a null array throws at Length because there is no try
            // block here.
            return Encoding.ASCII.GetString(f_btData, 0, f_btData.Length);
        }

        /// <summary>
        /// Function to Get a string value as int.
        /// </summary>
        /// <param name="strData">String value.</param>
        /// <returns>Returns the int.</returns>
        public static bool IsInteger(string f_strData)
        {
            try
            {
                // Convert.ToInt32 parses with the current culture: "12" gives true, while "12.5"
                // and "3000000000" (out of Int32 range) throw and give false.
                Convert.ToInt32(f_strData);
                return true;
            }
            catch(System.Exception ex)
            {
                // Parse failures are printed to the console rather than logged, and the method
                // still returns false.
                Console.WriteLine(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Function to Get a string value as double.
        /// </summary>
        /// <param name="strData">String value.</param>
        /// <returns>Returns the double.</returns>
        public static bool IsDouble(string f_strData)
        {
            try
            {
                Convert.ToDouble(f_strData);
                return true;
            }
            catch(System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Function to return the Qty Value formatted.
        /// </summary>
        /// <param name="strQty">Quantity</param>
        /// <returns>Returns the Quantity fomatted.</returns>
        public static string GetQtyValue(int f_nQty)
        {
            try
            {
                // Zero and negative quantities are shown as blank rather than "0": 0 returns an
                // empty string and 25 returns "25".
                if(f_nQty <= 0)
                {
                    return string.Empty;
                }

                return f_nQty.ToString();
            }
            catch(System.Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Function to return the Qty Value formatted.
        /// </summary>
        /// <param name="strQty">Quantity</param>
        /// <returns>Returns the Quantity fomatted.</returns>
		public static string GetQtyValue(long f_nQty)
		{
			try
			{
				// The long overload applies the same rule, so large volumes beyond Int32 format
				// the same way.
				if(f_nQty <= 0)
				{
					return string.Empty;
				}

				return f_nQty.ToString();
			}
			catch(System.Exception)
			{
				return string.Empty;
			}
		}

        /// <summary>
        /// Function to calculate the Net change and returns the value. 
        /// </summary>
        /// <param name="f_nClosePrice">Last traded price.</param>
        /// <param name="f_nPrevClosePrice">Previous Close Price.</param>
        /// <param name="f_nPriceMultiplier">Price Multipler.</param>
        /// <param name="f_bShowNegativeValue">Show or Hide Negative Value.</param>
        /// <returns>Returns the net change as string.</returns>
        public static string GetNetChangeValue(int f_nClosePrice, int f_nPrevClosePrice, int f_nPriceMultiplier, bool f_bShowNegativeValue)
        {
            // GetNetChangeValue works on integer prices with implied decimals and returns an empty
            // string for every case it does not format.
            try
            {
                string strNetChange = string.Empty;

                // A zero on either side means a price is missing, so no change is shown.
                if(f_nClosePrice == 0 || f_nPrevClosePrice == 0)
                {
                    return strNetChange;
                }
                
                // When negatives are hidden, a negative close or previous close blanks the result
                // even if the difference itself is positive.
                if(f_bShowNegativeValue == false)
                {
                    if(f_nClosePrice < 0 || f_nPrevClosePrice < 0)
                    {
                        return strNetChange;
                    }
                }

                // Both operands are converted to double before subtracting, so extreme int inputs
                // cannot overflow the subtraction.
                double nTemp = Convert.ToDouble(f_nClosePrice) - Convert.ToDouble(f_nPrevClosePrice);

                // An unchanged price returns an empty string rather than "0.00".
                if(nTemp == 0.0)
                {
                    return strNetChange;
                }
                    
                // The multiplier is the number of implied decimal places: close 12345 and previous
                // 12000 with multiplier 2 give 345 / 100.0 = 3.45, formatted "3.45"; a fall of 345
                // gives "-3.45", and no plus sign is added here.
                switch ((int) f_nPriceMultiplier)
                {
                    case 1:
                        return Convert.ToDouble(nTemp/10.0).ToString("#0.0");

                    case 2:
                        return Convert.ToDouble(nTemp/100.0).ToString("#0.00");
                    
                    case 3:
                        return Convert.ToDouble(nTemp/1000.0).ToString("#0.000");

                    case 4:
                        return Convert.ToDouble(nTemp/10000.0).ToString("#0.0000");

                    case 5:
						// Multipliers 5 to 8 produce long strings, so CheckAndRoundOff cuts them
						// to at most four decimals once they pass nine characters.
						return Utilities.CheckAndRoundOff(Convert.ToDouble(nTemp/100000.0).ToString("#0.00000"));

                    case 6:
                        return Utilities.CheckAndRoundOff(Convert.ToDouble(nTemp/1000000.0).ToString("#0.000000"));

					case 7:
						return Utilities.CheckAndRoundOff(Convert.ToDouble(nTemp/10000000.0).ToString("#0.0000000"));

					case 8:
						return Utilities.CheckAndRoundOff(Convert.ToDouble(nTemp/100000000.0).ToString("#0.00000000"));
                }//end of switch.
                
                // Multiplier 0 or any value above 8 falls out of the switch and returns an empty
                // string, unlike GetPrice, which handles 0.
                return string.Empty;
            }
            catch(System.Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Function to Format the Date
        /// </summary>
        /// <param name="f_nDate"></param>
        /// <returns></returns>
        public static string DateToString(string f_nDate)
        {
            // Expects a compact year-month-day string of at least eight digits; a shorter string
            // throws ArgumentOutOfRangeException to the caller, since there is no try block.
            string year = f_nDate.Substring(0, 4);
            string month = f_nDate.Substring(4, 2);
            string day = f_nDate.Substring(6, 2);

            string[] aMonths = {"JAN", "FEB", "MAR", "APR", "MAY", "JUN", "JUL", "AUG", "SEP", "OCT", "NOV", "DEC"};

            // The two month digits must be 01 to 12 to index the 12 names; "00" or "13" throws.
            // The output is the day, the three-letter month and the four-digit year run together,
            // such as day 05 of month 03 giving "05MAR" followed by the year.
            string strDate = day + aMonths[Convert.ToInt32(month)-1] + year;

            return strDate;
        }

        /// <summary>
        /// Function to Get Date
        /// </summary>
        /// <param name="f_nDate"></param>
        /// <param name="f_nChartTime"></param>
        /// <returns></returns>
        public static string GetDate(long f_nDate, int f_nChartTime)
        {
            string strResult = string.Empty;

            // Times arrive as a count of seconds after the fixed base DateTime built here, so 3600
            // means one hour after the base midnight.
            DateTime strDate = new DateTime(1980, 1, 1, 0, 0, 0, 0);
            strDate = strDate.AddSeconds(f_nDate);

            // A chart time of 0 asks for time of day, any other value asks for a date: 3600 gives
            // "01:00" in the first case and the base day in ddMMMyy form in the second.
            if(f_nChartTime == 0)
            {
                strResult = strDate.ToString("HH:mm");
            }
            else
            {
                // The MMM month name follows the current culture, so it is not fixed to English.
                strResult = strDate.ToString("ddMMMyy");
            }
            
            return strResult;
        }

        /// <summary>
        /// Function to Get Current Time
        /// </summary>
        /// <param name="f_strTime"></param>
        /// <returns></returns>
        public static string GetCurrentTime(string f_strTime)
        {
            // The input is parsed with the current culture and subtracted from the local clock, so
            // a time in the future gives a negative count.
            DateTime strCTime = System.DateTime.Parse(f_strTime);
            DateTime strTime = System.DateTime.Now;
            TimeSpan span = strTime.Subtract(strCTime);
            double aa = span.TotalSeconds;

            // The custom Split on "." drops the fraction, so 12.75 elapsed seconds returns "12";
            // where the culture writes a comma decimal separator, the number has no "." and is
            // returned whole, for example "12,75".
            string[] strAAA = Utilities.Split(aa.ToString().Trim(), ".");
            
            return strAAA[0];
        }

        /// <summary>
        /// Function to Get Time
        /// </summary>
        /// <param name="seconds"></param>
        /// <returns></returns>
        public static string ConvertToTime(double seconds)
        {
            // The base string is parsed with the current culture, and only the time of day of base
            // plus seconds is kept.
            string strIndianMarketTime = "01/01/1970 00:00:00";
            DateTime temp1 = System.DateTime.Parse(strIndianMarketTime);
            double aa = System.Convert.ToDouble(seconds);

            // TimeOfDay drops whole days, so 90061 seconds gives "01:01:01", and fractional
            // seconds appear in the text, so 1.5 gives "00:00:01.5000000".
            return temp1.AddSeconds(aa).TimeOfDay.ToString().Trim();
        }


        /// <summary>
        /// Function to Format the Net Change Price value. 
        /// </summary>
        /// <param name="f_nClosePrice">Last Traded Price.</param>
        /// <param name="f_nPrevClosePrice">Previous Close Price.</param>
        /// <param name="f_nPriceMultiplier">Price Multiplier.</param>
        /// <param name="f_bShowNegativeValue">Show/Hide Negative value.</param>
        /// <returns>Returns the value of Net Change Price as formatted string.</returns>
        public static string GetMWNetChangeValue(double f_nClosePrice, double f_nPrevClosePrice, int f_nPriceMultiplier, bool f_bShowNegativeValue)
        {
            // GetMWNetChangeValue applies the same empty-string guards as GetNetChangeValue but
            // works on double prices.
            try
            {
                string strNetChange = string.Empty;

                if(f_nClosePrice == 0 || f_nPrevClosePrice == 0)
                {
                    return strNetChange;
                }
                
                if(f_bShowNegativeValue == false)
                {
                    if(f_nClosePrice < 0 || f_nPrevClosePrice < 0)
                    {
                        return strNetChange;
                    }
                }

                // Unlike GetNetChangeValue, the difference is not divided; the multiplier only
                // chooses how many decimals to show: 101.5 and 100.25 with multiplier 2 give
                // "+1.25".
                double nTemp = f_nClosePrice - f_nPrevClosePrice;

                if(nTemp == 0.0)
                {
                    return strNetChange;
                }
                    
                switch ((int) f_nPriceMultiplier)
                {
                    case 1:
                        // AppendSign adds the plus sign for rises, so this variant shows "+" where
                        // the integer variant does not.
                        return AppendSign(nTemp, "#0.0");

                    case 2:
                        return AppendSign(nTemp, "#0.00");
                    
                    case 3:
                        return AppendSign(nTemp, "#0.000");

                    case 4:
                        return AppendSign(nTemp, "#0.0000");

                    case 5:
                        // For multipliers 5 to 8 the signed text goes through CheckAndRoundOff;
                        // the "+" or "-" counts toward its nine-character limit.
                        return CheckAndRoundOff(AppendSign(nTemp, "#0.00000"));

                    case 6:
                        return CheckAndRoundOff(AppendSign(nTemp, "#0.000000"));

					case 7:
						return CheckAndRoundOff(AppendSign(nTemp, "#0.0000000"));
                    
					case 8:
						return CheckAndRoundOff(AppendSign(nTemp, "#0.00000000"));
                }//end of switch.
                // Multiplier 0 or above 8 returns an empty string.
                return string.Empty;
            }
            catch(System.Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Function to Append Sign.
        /// </summary>
        /// <param name="nPrice">Price(double).</param>
        /// <param name="f_strFormat">Format.</param>
        /// <returns>Returns string.</returns>
        public static string AppendSign(double f_nPrice, string f_strFormat)
        {
            // Only values above zero get a "+"; negative values already carry "-" from formatting:
            // 1.25 with "#0.00" gives "+1.25" and -0.5 gives "-0.50".
            if(f_nPrice > 0)
            {
                return "+"+f_nPrice.ToString(f_strFormat);
            }
            else
            {
                return f_nPrice.ToString(f_strFormat);
            }
        }

        /// <summary>
        /// Function to Get the Percent Change Value.
        /// </summary>
        /// <param name="f_nClosePrice">Last traded price.</param>
        /// <param name="f_nPrevClose">Previous close price.</param>
        /// <param name="f_bShowNegativeValue">Show or Hide Negative Values.</param>
        /// <returns>Returns the Percent change as string.</returns>
        public static string GetPercentChangeValue(int f_nClosePrice, int f_nPrevClose, bool f_bShowNegativeValue)
        {
            // GetPercentChangeValue turns two integer prices into a signed percentage text with
            // two decimals.
            try
            {
                string strPercentChange = string.Empty;

                // A missing price (zero) blanks the result, and when negatives are hidden, so does
                // any negative price.
                if(f_nClosePrice == 0 || f_nPrevClose ==0)
                {
                    return strPercentChange;
                }

                if(f_bShowNegativeValue == false)
                {
                    if(f_nClosePrice < 0 || f_nPrevClose < 0)
                    {
                        return strPercentChange;
                    }
                }

                double nTemp = Convert.ToDouble(f_nClosePrice) - Convert.ToDouble(f_nPrevClose);
                double dbPrevClose = Convert.ToDouble(f_nPrevClose);

                if(nTemp == 0.0)
                {
                    return strPercentChange;
                }

                if(f_nPrevClose == 0)
                {
                    return strPercentChange;
                }

                // The difference is scaled by 10000, divided by the previous close and then by
                // 100, giving percent: close 10500 and previous 10000 give 500 * 10000 / 10000 =
                // 500, then 5, formatted "+5.00".
                double dbPercentChange = ( (nTemp * 10000.0) / (f_nPrevClose) );
                strPercentChange =  Convert.ToDouble(dbPercentChange/100.0).ToString("#0.00");
            
                // The sign is decided from the formatted text: text that already holds "-" is
                // returned as is, and any other text gets a leading "+".
                if(strPercentChange.IndexOf("-") != -1)
                {
                    return strPercentChange;
                }
                return "+"+strPercentChange;
            }
            catch(System.Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Function to check and set the Show negative values.
        /// </summary>
        /// <param name="f_nSegmentId">Market Segment Id.</param>
        /// <returns>Returns boolean.</returns>
        public static bool GetPriceSignIndicator(int f_nSegmentId)
        {
            // Only segment ids 3 and 4 return false; every other id, including 0 from an unmatched
            // exchange, returns true.
            switch(f_nSegmentId)
            {
                case 3:		// BSE
                case 4:		// NSE
                    {
                        return false;
                    }
            }//end of switch.
            return true;
        }

        /// <summary>
        /// Function to get the Price formatted.
        /// </summary>
        /// <param name="f_nPrice">Price(double).</param>
        /// <param name="f_nMultiplier">Price Multiplier.</param>
        /// <param name="f_bShowNegativeValue">Show/Hide negative value.</param>
        /// <returns>Returns the string.</returns>
		/// <remarks>Format changed to display 4 digit multiplier</remarks>
        public static string GetPrice(double f_nPrice, int f_nMultiplier, bool f_bShowNegativeValue)
        {
            // GetPrice formats a raw price by its multiplier and blanks prices it should not show.
            try
            {
                // A zero price is blank, and a negative price is blank unless negatives are
                // allowed.
                if(f_nPrice == 0)
                {
                    return string.Empty;
                }

                if(f_nPrice < 0 && f_bShowNegativeValue == false)
                {
                    return string.Empty;
                }
                
                switch ((int) f_nMultiplier)
                {
                    case 0:
                        // Multiplier 0 uses default formatting with no fixed decimals, so 1234.5
                        // stays "1234.5".
                        return Convert.ToDouble(f_nPrice).ToString();

                    case 1:
                        // Each multiplier divides by ten to that power and shows that many
                        // decimals: 123456 with multiplier 4 gives 12.3456.
                        return Convert.ToDouble(f_nPrice/10.0).ToString("#0.0");

                    case 2:
                        return Convert.ToDouble(f_nPrice/100.0).ToString("#0.00");
                    
                    case 3:
                        return Convert.ToDouble(f_nPrice/1000.0).ToString("#0.000");

                    case 4:
                        return Convert.ToDouble(f_nPrice/10000.0).ToString("#0.0000");

                    case 5:
						// Multipliers 5 to 8 go through CheckAndRoundOff so long values keep at
						// most four decimals.
						return Utilities.CheckAndRoundOff(Convert.ToDouble(f_nPrice/100000.0).ToString("#0.00000"));

                    case 6:
                        return Utilities.CheckAndRoundOff(Convert.ToDouble(f_nPrice/1000000.0).ToString("#0.000000"));
                    
					case 7:
						return Utilities.CheckAndRoundOff(Convert.ToDouble(f_nPrice/10000000.0).ToString("#0.0000000"));

					case 8:
						return Utilities.CheckAndRoundOff(Convert.ToDouble(f_nPrice/100000000.0).ToString("#0.00000000"));
                }//end of switch.
                // Any multiplier outside 0 to 8 gives an empty string.
                return string.Empty;
            }
            catch(System.Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Function to Trim Null
        /// </summary>
        /// <param name="f_strData"></param>
        /// <returns></returns>
        public static string RemoveNull(string f_strData)
        {
            // Text from fixed-width fields is cut at the first NUL character and trimmed:
            // "ABC\0xyz " becomes "ABC"; a null string throws to the caller.
            int fDD = f_strData.IndexOf('\0');
            if(fDD >= 0)
            {
                f_strData = f_strData.Substring(0, f_strData.IndexOf('\0'));
            }

            return f_strData.Trim();
        }

        /// <summary>
        /// Function to read a numeric value of the given data type from the reader.
        /// </summary>
        /// <param name="f_objReader"></param>
        /// <param name="f_nValue"></param>
        /// <param name="f_nBaseValue"></param>
        /// <returns></returns>
        public static int processDataType(System.IO.BinaryReader f_objReader, int f_nValue, int f_nBaseValue)
        {
            // The result starts at 0, and read errors are swallowed, so a failed read still
            // returns a number, plus the base when bit 8 is set.
            int fCD = 0;
            try
            {
                // Type codes 1 to 5 read signed fields of growing width, and codes 9 to 13 read
                // the same widths but also add the base value; any other code reads nothing.
                switch(f_nValue)
                {
                    case 1:
                    case 9:
                        // The byte is read unsigned and turned signed: 0xFE is 254, which becomes
                        // 254 - 256 = -2.
                        fCD = f_objReader.ReadByte();
                        if(fCD >= 128)
                        {
                            fCD -= 256;
                        }
                        break;

                    case 2:
                    case 10:
                        // BinaryReader reads little-endian, and NetworkToHostOrder reverses the
                        // bytes on little-endian machines, so the field is taken in big-endian
                        // order and sign-extended to int.
                        fCD = System.Net.IPAddress.NetworkToHostOrder(f_objReader.ReadInt16());
                        break;

                    case 3:
                    case 11:
                        fCD = System.Net.IPAddress.NetworkToHostOrder(f_objReader.ReadInt32());
                        break;

                    case 4:
                    case 12:
                        // Eight bytes are consumed for this type, but only the second four-byte
                        // value is kept as the result.
                        fCD = System.Net.IPAddress.NetworkToHostOrder(f_objReader.ReadInt32());
                        fCD = System.Net.IPAddress.NetworkToHostOrder(f_objReader.ReadInt32());
                        break;

                    case 5:
                    case 13:
                        // The 64-bit value is cast to int, keeping only its low 32 bits in the
                        // default unchecked context.
                        fCD = (int)System.Net.IPAddress.NetworkToHostOrder(f_objReader.ReadInt64());
                        break;
                }
            }
            catch(System.Exception)
            {
                
            }
            
            // Bit 8 marks the relative codes: code 9 reading 0xFE with base 100 returns -2 + 100 =
            // 98. Unlisted codes with that bit set, such as 8, return just the base.
            if((f_nValue & 8) == 8)
            {
                fCD += f_nBaseValue;
            }

            return fCD;
        }

        public static double processDataTypeDouble(System.IO.BinaryReader f_objReader, int f_nValue, int f_nBaseValue)
        {

            // Eight big-endian bytes are read, and after the byte swap their bits are
            // reinterpreted as an IEEE double by BitConverter rather than converted numerically;
            // the type and base arguments do not change the result.
            long fCD = System.Net.IPAddress.NetworkToHostOrder(f_objReader.ReadInt64());

            byte[] fDoubleInBytes = BitConverter.GetBytes(fCD);
                            
            double fDD = BitConverter.ToDouble(fDoubleInBytes,0);
                            
            return fDD;
        }

        /// <summary>
        /// Function to process Data type 
        /// </summary>
        /// <param name="f_objReader">Contains the BinaryReader.</param>
        /// <param name="f_nDataType">Contains the Data type.</param>
        /// <param name="f_nLength">Contains the length of the data.</param>
        /// <returns>Returns the data in byte array.</returns>
        public static byte[] processDataTypeString(System.IO.BinaryReader f_objReader, int f_nDataType, int f_nLength)
        {
            // The buffer is created before the try block, so a negative length throws to the
            // caller; for any type other than 7 nothing is read and a zero-filled array of the
            // requested length comes back.
            byte[] fCDString = new byte[f_nLength];
            try
            {
                switch(f_nDataType)
                {
                    case 7:
						// ReadBytes can return fewer bytes than asked for at the end of the
						// stream, and that shorter array replaces the preallocated one.
						fCDString = f_objReader.ReadBytes((int)f_nLength);
                        break;
                }
            }
            catch(System.Exception)
            {
                
            }
            return fCDString;
        }

        /// <summary>
        /// Function to Remove Null
        /// </summary>
        /// <param name="f_btData"></param>
        /// <returns></returns>
        public static string RemoveNull(byte[] f_btData)
        {
            // Same NUL cut and trim as the string overload, applied after ASCII decoding, so
            // non-ASCII bytes show up as '?'.
            string fDD = GetString(f_btData);

            if(fDD.IndexOf('\0') >= 0)
            {
                fDD = fDD.Substring(0, fDD.IndexOf('\0'));
            }
            return fDD.Trim();
        }

        /// <summary>
        /// Function to Get the List of Instruments associatd with an Exchange.
        /// </summary>
        /// <param name="f_strExchange">Search Criteria Exchange.</param>
        /// <returns>Returns the List as string array.</returns>
        public static string[] GetInstruments(string f_strExchange)
        {
            // Each description holds space-separated tokens: the exchange first, then the
            // instrument.
            string [] BasePrograms = ProcessMessage.m_exchangelist.getExchangeDesc();

            // The shared list is cleared on each call so the result holds only instruments of the
            // requested exchange.
            m_InstrumentList.Clear();

            string[] strRes;
            for(int j=0;j<BasePrograms.Length;j++)
            {
                if (!BasePrograms[j].Equals(string.Empty))
                {
                    // Empty entries are skipped. A matching entry with no space has no second
                    // token, so strRes[1] throws, and nothing here catches it.
                    strRes = BasePrograms[j].Split(' ');
                    if (strRes[0].Equals(f_strExchange.Trim()))
                    {
                        // Duplicates are dropped: two entries with the same exchange and
                        // instrument add that instrument once, in the order first seen.
                        if(m_InstrumentList.Contains(strRes[1])==false)
                        {
                            m_InstrumentList.Add(strRes[1]);
                        }
                    }
                }
            }
            // The ArrayList is copied into a string array so callers get a plain snapshot.
            string[] strRes1 = new string[m_InstrumentList.Count];

            for(int j=0; j<m_InstrumentList.Count;j++)
            {
                strRes1[j] = m_InstrumentList[j].ToString();
            }
            return strRes1;
        }

        /// <summary>
        /// Function to Add a TickerControl to the form.
        /// </summary>
        /// <param name="objForm">Reference to the form.</param>
        /// <param name="objTickerLabel">Reference to the TickerLabel.</param>
        public static void AddTickerControl(Form f_objForm, TickerLabel f_objTickerLabel)
        {
            // The ticker label is given a fixed 124 by 16 size at the top-left corner, one pixel
            // in from each edge.
            f_objTickerLabel.Size = new Size(124, 16);
            f_objTickerLabel.Location = new Point(1, 1);
        }

        /// <summary>
        /// Function to add a Status Bar is added to the passed form on Bottom.
        /// </summary>
        /// <param name="objForm">Reference to Form.</param>
        public static void AddStatusBarControl(Form f_objForm, GenLabel f_objGenLabel)
        {
            // Add Status Bar Control
            f_objGenLabel.Top = 253;
            // The status bar uses a fixed 218 by 20 strip starting at x 0, with Top set to 253
            // just above.
            f_objGenLabel.Left = 0;
            f_objGenLabel.Width = 218;
            f_objGenLabel.Height = 20;
            f_objGenLabel.LabelBackColor = Color.Tomato;
            f_objGenLabel.LabelForeColor = Color.White;
            // The new bar shows the message last stored by DisplayStatusBar, so a form created
            // mid-operation shows the same text as the forms already open.
            f_objGenLabel.LabelText = AppConstants.m_strStatusBarMsg;
            f_objForm.Controls.Add(f_objGenLabel);
        }

        /// <summary>
        /// Function to add Image Button to the form.
        /// </summary>
        /// <param name="objForm">Reference to Form.</param>
        /// <param name="objImgBtn">Image Button to be Added.</param>
        /// <param name="strImageName">Name of the Image to be Displayed.</param>
        /// <param name="nXPos">X Position.</param>
        /// <param name="nYPos">Y Position.</param>
        public static void AddImageButton(Form f_objForm, ImageButton f_objImgBtn, string f_strImageName, int f_nXPos, int f_nYPos)
        {
            // Sets the image name and position, then adds the button to the form's controls; size
            // is left as the button's own default.
            f_objImgBtn.ButtonImage = f_strImageName;
            f_objImgBtn.Top = f_nYPos;
            f_objImgBtn.Left = f_nXPos;
            f_objForm.Controls.Add(f_objImgBtn);
        }

        /// <summary>
        /// This overload also sets width and height before adding the button.
        /// </summary>
        public static void AddImageButton(Form f_objForm, ImageButton f_objImgBtn, string f_strImageName, int f_nXPos, int f_nYPos, int f_nWidth, int f_nHeight)
        {
            f_objImgBtn.ButtonImage = f_strImageName;
            f_objImgBtn.Top = f_nYPos;
            f_objImgBtn.Left = f_nXPos;
            f_objImgBtn.Width = f_nWidth;
            f_objImgBtn.Height = f_nHeight;
            f_objForm.Controls.Add(f_objImgBtn);
        }

        /// <summary>
        /// Function to add Image Button to the Panel.
        /// </summary>
        /// <param name="objPanel">Reference to the Panel.</param>
        /// <param name="objImgBtn">Image Button to be Added.</param>
        /// <param name="strImageName">Name of the Image to be Displayed.</param>
        /// <param name="nXPos">X Position.</param>
        /// <param name="nYPos">Y Position.</param>
        public static void AddImageButton(Panel f_objPanel, ImageButton f_objImgBtn, string f_strImageName, int f_nXPos, int f_nYPos)
        {
            // Same as the form overload, but the button is placed inside a Panel, so its position
            // is relative to the panel.
            f_objImgBtn.ButtonImage = f_strImageName;
            f_objImgBtn.Top = f_nYPos;
            f_objImgBtn.Left = f_nXPos;
            f_objPanel.Controls.Add(f_objImgBtn);
        }

        /// <summary>
        /// Function to add Image Button to the TabPage.
        /// </summary>
        /// <param name="objTabPage">Reference to the TabPage.</param>
        /// <param name="objImgBtn">Image Button to be Added.</param>
        /// <param name="strImageName">Name of the Image to be Displayed.</param>
        /// <param name="nXPos">X Position.</param>
        /// <param name="nYPos">Y Position.</param>
        public static void AddImageButton(TabPage f_objTabPage, ImageButton f_objImgBtn, string f_strImageName, int f_nXPos, int f_nYPos)
        {
            // Same again for a TabPage, with the position relative to the page.
            f_objImgBtn.ButtonImage = f_strImageName;
            f_objImgBtn.Top = f_nYPos;
            f_objImgBtn.Left = f_nXPos;
            f_objTabPage.Controls.Add(f_objImgBtn);
        }

        /// <summary>
        /// Function to manage Connection Status Icon and update it as online or offline. 
        /// </summary>
        /// <param name="f_bOnline"></param>
        public static void ConnectionStatusUpdate(bool f_bOnline)
        {
            // The bitmap name is chosen once from the flag and then applied to every form that is
            // open.
            string strOnline="ViewOnline.bmp";
            if(f_bOnline == true)
            {
                strOnline       =   "ViewOnline.bmp";
            }
            else
            {
                strOnline       =   "ViewOffline.bmp";
            }
            // Each form field is null until ShowForm creates it, so only forms created so far get
            // the new icon; the login form is not in this list.
            if(AppConstants.fMarketWatch != null)
            {
                AppConstants.fMarketWatch.ImgBtnConnectionStatus.ButtonImage = strOnline;
            }
            if(AppConstants.fIndexInfo != null)
            {
                AppConstants.fIndexInfo.ImgBtnConnectionStatus.ButtonImage = strOnline;
            }
            if(AppConstants.fProfile != null)
            {
                AppConstants.fProfile.ImgBtnConnectionStatus.ButtonImage = strOnline;
            }
            if(AppConstants.fAlertProfile != null)
            {
                AppConstants.fAlertProfile.ImgBtnConnectionStatus.ButtonImage = strOnline;
            }
            if(AppConstants.fSymbolLookup != null)
            {
                AppConstants.fSymbolLookup.ImgBtnConnectionStatus.ButtonImage = strOnline;
            }
            if(AppConstants.fUserSettings != null)
            {
                AppConstants.fUserSettings.ImgBtnConnectionStatus.ButtonImage = strOnline;
            }
            if(AppConstants.fAbout != null)
            {
                AppConstants.fAbout.ImgBtnConnectionStatus.ButtonImage = strOnline;
            }
            if(AppConstants.fTextBoxForm != null)
            {
                AppConstants.fTextBoxForm.ImgBtnConnectionStatus.ButtonImage = strOnline;
            }
            if(AppConstants.fIPO != null)
            {
                AppConstants.fIPO.ImgBtnConnectionStatus.ButtonImage = strOnline;
            }
            if(AppConstants.fMutualFund != null)
            {
                AppConstants.fMutualFund.ImgBtnConnectionStatus.ButtonImage = strOnline;
            }
            if(AppConstants.fNews != null)
            {
                AppConstants.fNews.ImgBtnConnectionStatus.ButtonImage = strOnline;
            }
            if(AppConstants.fNewPriceAlert != null)
            {
                AppConstants.fNewPriceAlert.ImgBtnConnectionStatus.ButtonImage = strOnline;
            }
            if(AppConstants.fTopGainersLosers != null)
            {
                AppConstants.fTopGainersLosers.ImgBtnConnectionStatus.ButtonImage = strOnline;
            }
            if(AppConstants.fVolumeToppersShockers != null)
            {
                AppConstants.fVolumeToppersShockers.ImgBtnConnectionStatus.ButtonImage = strOnline;
            }
            if(AppConstants.fParityCalc != null)
            {
                AppConstants.fParityCalc.ImgBtnConnectionStatus.ButtonImage = strOnline;
            }
            if(AppConstants.fPMS != null)
            {
                AppConstants.fPMS.ImgBtnConnectionStatus.ButtonImage = strOnline;
            }
            if(AppConstants.fPMSEntry != null)
            {
                AppConstants.fPMSEntry.ImgBtnConnectionStatus.ButtonImage = strOnline;
            }
            
            if(AppConstants.fInsurance != null)
            {
                AppConstants.fInsurance.ImgBtnConnectionStatus.ButtonImage = strOnline;
            }
            if(AppConstants.fPreferences != null)
            {
                AppConstants.fPreferences.ImgBtnConnectionStatus.ButtonImage = strOnline;
            }
        }

        /// <summary>
        /// Function to Read the Settings.
        /// </summary>
        public static void ReadSettings()
        {
            try
            {
                // A new IniFile object replaces the shared one on each call, so later reads
                // through AppConstants use this settings file.
                AppConstants.m_objIniFile = new IniFile("AppSettings.dat");

                if(AppConstants.m_objIniFile.FileExists() == true)
                {
                    // ReadKey writes through ref straight into the shared settings fields, so no
                    // copy step is needed after reading.
                    AppConstants.m_objIniFile.ReadKey("main", "webserver", ref AppConstants.m_objAppSettings.m_strWebServerName);
                    AppConstants.m_objIniFile.ReadKey("main", "virtualdirectory", ref AppConstants.m_objAppSettings.m_strVirtualDirectory);
                    AppConstants.m_objIniFile.ReadKey("main", "userid", ref AppConstants.m_objAppSettings.m_strUserId);
                    AppConstants.m_objIniFile.ReadKey("main", "lbsserver", ref AppConstants.m_strLBSDNSAddress);
                    AppConstants.m_objIniFile.ReadKey("main", "lbsport", ref AppConstants.m_strLBSPort);
                    string strData = string.Empty;
                    // The password is kept in the file with each character shifted, and
                    // EncryptString with false shifts it back: stored "def" becomes "abc".
                    AppConstants.m_objIniFile.ReadKey("main", "password", ref strData);
                    AppConstants.m_objAppSettings.m_strPassword = EncryptString(strData, false);
                    AppConstants.m_objIniFile.ReadKey("main", "savepassword", ref AppConstants.m_objAppSettings.m_nSavePassword);
                    AppConstants.m_objIniFile.ReadKey("main", "mworientation", ref AppConstants.m_objAppSettings.m_nMWOrientation);
                }
                else
                {
                    // When the file is missing the user only gets an alert, and all settings keep
                    // their previous values.
                    AppConstants.ShowAlert("Can not find settings file.", "MVMP");
                }
            }
            catch(System.Exception ex)
            {
                // Errors from reading the keys are logged; keys read before the error keep their
                // new values.
                AppConstants.WriteLog("ReadSettings " + ex.ToString());
            }
        }

        /// <summary>
        /// GetMonthIndex turns a three-letter month name into a two-digit month number string.
        /// </summary>
        public static string GetMonthIndex(string f_strSourceName)
        {
            string[] astrMonthsArray = {"Jan","Feb","Mar","Apr","May","Jun","Jul","Aug","Sep","Oct","Nov","Dec"};
            string strMonthIndex = string.Empty;
            int nMonthIndex = -1;

            try
            {
                // The name is upper-cased and compared with all twelve names, so "mar", "Mar" and
                // "MAR" all match the third entry.
                for(int j=0;j<12;j++)
                {
                    if(f_strSourceName.ToUpper().Equals(astrMonthsArray[j].ToUpper()))
                    {
                        nMonthIndex=j+1;
                    }
                }

                //No match found.
                if(nMonthIndex == -1)
                {
                    // "-1" is returned as text for any name that matches none of the twelve, such
                    // as "March".
                    return "-1";
                }
                strMonthIndex = nMonthIndex.ToString();

                // Single-digit months are zero-padded: index 3 becomes "03", while 11 stays "11".
                if(strMonthIndex.Length < 2)
                {
                    strMonthIndex = "0"+strMonthIndex;
                }

                return strMonthIndex;
            }
            catch(System.Exception)
            {
                // A null name throws at ToUpper before any index is set, so the catch returns the
                // empty string, not "-1".
                return strMonthIndex;
            }
        }

        /// <summary>
        /// Function to Get List of Exchanges associated. 
        /// </summary>
        /// <returns>Returns the List as string array.</returns>
        public static string[] GetExchanges()
        {
            // GetExchanges reads the same exchange descriptions as GetInstruments.
            string [] BasePrograms = ProcessMessage.m_exchangelist.getExchangeDesc();
            
            string[] strRes;
            for(int j=0; j<BasePrograms.Length; j++)
            {
                if (!BasePrograms[j].Equals(string.Empty))
                {
                    strRes = BasePrograms[j].Split(' ');
                    // The shared exchange list is not cleared here, so exchanges found in earlier
                    // calls stay in the result; the Contains check keeps each name only once.
                    if (m_ExchangeList.Contains(strRes[0])==false)
                    {
                        m_ExchangeList.Add(strRes[0]);
                    }
                }
            }
            // Copies the shared list into a new array in first-seen order.
            string[] strRes1 = new string[m_ExchangeList.Count];

            for(int j=0; j<m_ExchangeList.Count;j++)
            {
                strRes1[j] = m_ExchangeList[j].ToString();
            }
            return strRes1;
        }

        /// <summary>
        /// Function to open up a form when user select a 
        /// menu option from a MenuStrip. It habdles the 
        /// navigation between the forms.
        /// </summary>
        /// <param name="strSourceForm">Name of the form where does the request is generated.</param>
        /// <param name="strMenuName">Name of the Menu Selected.</param>
        public static void ShowMenu(string f_strSourceForm, string f_strMenuName)
        {
            try
            {
                // Picking the menu entry of the form already shown does nothing, so the current
                // form is not reloaded.
                if(f_strSourceForm.CompareTo(f_strMenuName) == 0)
                {
                    return;
                }

                // The shared output text is cleared before every real switch of form.
                AppConstants.m_strOutput = string.Empty;
                
                // Menu names must match exactly; any other name leaves the display as it is. Some
                // ShowForm names, such as Symbol Lookup, Login and the chart forms, have no case
                // here.
                switch (f_strMenuName)
                {
                    case "Market Watch":
                        ShowForm("Market Watch");
                        break;
                    case "TickerNews":
                        ShowForm("TickerNews");
                        break;
                    case "Admin Messages":
                        ShowForm("Admin Messages");
                        break;
                    case "Settings":
                        ShowForm("Settings");
                        break;
                    case "Exit":
                        ShowForm("Exit");
                        break;
                    case "About":
                        ShowForm("About");
                        break;
                    case "Index Info":
                        ShowForm("Index Info");
                        break;
                    case "Profile":
                        ShowForm("Profile");
                        break;
                    case "IPO":
                        ShowForm("IPO");
                        break;
                    case "BSE 30":
                        ShowForm("BSE 30");
                        break;
                    case "Nifty 50":
                        ShowForm("Nifty 50");
                        break;
                    case "World Indices":
                        ShowForm("World Indices");
                        break;
                    case "Mutual Fund":
                        ShowForm("Mutual Fund");
                        break;
                    case "Select Scrip":
                        ShowForm("Select Scrip");
                        break;
                    case "Alerts History":
                        ShowForm("Alerts History");
                        break;
                    case "Alerts":
                        ShowForm("Alerts");
                        break;
                    case "Top Gainers Losers":
                        ShowForm("Top Gainers Losers");
                        break;
                    case "Volume Info":
                        ShowForm("Volume Info");
                        break;
                    case "Parity Calc":
                        ShowForm("Parity Calc");
                        break;
                    case "Add PMS":
                        ShowForm("Add PMS");
                        break;
                    case "Portfolio":
                        ShowForm("Portfolio");
                        break;
                    case "Preferences":
                        ShowForm("Preferences");
                        break;
                    case "Insurance":
                        // Insurance is shown only when the insurance flag is set; otherwise the
                        // user gets an alert and the current form stays.
                        if(AppConstants.m_bEnableInsurance == true)
                        {
                        	ShowForm("Insurance");
                        }
                        else
                        {
                            AppConstants.ShowAlert("You are not authorized for this service", "MVMP");
                        }
                        break;
                }//end of switch.
            }
            catch(System.Exception ex)
            {
                // Besides the exception, the source and menu names are logged with "*" between
                // them, to show which navigation failed.
                AppConstants.PrintLog("ShowMenu " + ex.ToString());
                AppConstants.WriteLog("ShowMenu " + f_strSourceForm + "*" + f_strMenuName);
            }
        }

        /// <summary>
        /// Function to check the Privilege on USDINR, MCX or NCDEX, and COMEX or INTLSPOT and return a Boolean.
        /// </summary>
        /// <returns>Returns true when user has rights to USDINR, to MCX or NCDEX, and to COMEX or INTLSPOT, else returns false.</returns>
        public static bool CheckPrivilege()
        {
            // All three rights groups are needed: a missing first right fails at once, the second
            // group passes if either of its two flags is set, and so does the third.
            if(AppConstants.m_bUSDINRCOMP == false)
            {
                return false;
            }

            if((AppConstants.m_bMCX == false) && (AppConstants.m_bNCDEX == false))
            {
                return false;
            }

            if((AppConstants.m_bCOMEX == false) && (AppConstants.m_bINTLSPOT == false))
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Function to show the name of the current user in an alert.
        /// </summary>
        public static void GetCurrentMarketStatus()
        {
            string strData  = string.Empty;

            // Only the user id is put in the alert text.
            strData = "User Name : " + AppConstants.m_strUserId + "\n";

			AppConstants.ShowAlert(strData, "MVMP");
        }

        /// <summary>
        /// Function to Show the status bar message in the Message Box to the User. 
        /// </summary>
        /// <param name="objGenLabel">GenLabel Object from where these messages are generated.</param>
        public static void DisplayStatusBarTextInMessageBox(GenLabel f_objGenLabel)
        {
            // The alert appears only when the text is wider than the label, meaning the bar is
            // showing it cut off.
            if((f_objGenLabel.GetLabelStringWidth()) > f_objGenLabel.Width)
            {
                AppConstants.ShowAlert(f_objGenLabel.LabelText, "Status Bar");
            }
        }

        /// <summary>
        /// Function to check the input string is Alpahnumeric only.
        /// </summary>
        /// <param name="strPwd">Password in string.</param>
        /// <returns>Retruns boolean.</returns>
        public static bool IsAlphaNumeric(string f_strSource)
        {
            // ToCharArray runs before the try block, so a null string throws to the caller instead
            // of returning false.
            char[] strData = f_strSource.ToCharArray();
            bool bNumber = false;
            bool bChar = false;
            try
            {
                int len = f_strSource.Length;
                // An empty string never enters the loop and returns true.
                for(int j=0;j<len;j++)
                {
                    bChar = false;
                    bNumber = false;
                    // Only ASCII digits and letters pass; accented letters, spaces and punctuation
                    // all make the result false.
                    if((strData[j] >= '0') & (strData[j] <= '9'))//if digit
                    {
                        bNumber = true;
                    }
                    if((strData[j] >= 'A' & strData[j] <= 'Z'))//upercase 
                    {
                        bChar = true;
                    }
                    if((strData[j] >= 'a' & strData[j] <= 'z'))//lowercase
                    {
                        bChar = true;
                    }
                    // The first character that is neither a letter nor a digit ends the check with
                    // false.
                    if(!(bChar | bNumber))
                    {
                        return false;
                    }
                }
                return true;
            }
            catch(System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Function to check the string contains invalid characters.
        /// </summary>
        /// <param name="strData">string to be checked.</param>
        /// <returns>Returns boolean</returns>
        public static bool IsContainInvalidCharacter(string f_strData)
        {
            // The pattern is read from AppConstants and compiled on every call; a match anywhere
            // in the string counts as invalid. A null string is rejected by Regex.Match and is not
            // caught here.
            Regex objRegEx = new Regex(AppConstants.m_strExpressionInvalidDataString);
            Match objMatch = objRegEx.Match(f_strData);
            bool bRes = objMatch.Success;

            if(bRes == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Function to Encrypt & Decrypt a String.
        /// </summary>
        /// <param name="f_strMessage">contains the string.</param>
        /// <param name="f_bEncryptOrDecrypt">contains encrypt option or decrypt option.</param>
        /// <returns>Returns the Encrypted/Decrypted string.</returns>
        public static string EncryptString(string f_strMessage, bool f_bEncryptOrDecrypt)
        {
            string ss;

            StringBuilder sb = new StringBuilder    ();
            // The fixed offset of 3 is added to each character code to encode and subtracted to
            // decode, so a true call followed by a false call returns the original string: "abc"
            // becomes "def" and back.
            int iOffset = 3;

            foreach(char c in f_strMessage.ToCharArray())
            {
                int n = (int) c;

                if(f_bEncryptOrDecrypt)
                {
                    n += (int) iOffset;
                }
                else
                {
                    n -= (int) iOffset;
                }
                                    
                // The int is cast back to char in the default unchecked context, so codes that go
                // past either end of the char range wrap around, and the two directions still undo
                // each other.
                sb.Append((char) n);
            }

            ss = sb.ToString();
            return ss;
        }

        /// <summary>
        /// This function opens up the requested form. It handles the 
        /// navigation between the forms.
        /// </summary>
        /// <param name="f_strFormName">Name of the form to be shown.</param>
        public static void ShowForm(string f_strFormName)
        {
            // ShowForm first stops the Market Watch feed if needed, then opens or reuses the named
            // form, then resets the status bar; an error anywhere clears the status bar and is
            // logged.
            try
            {
                //Display Status Bar.
		        DisplayStatusBar("Loading " + f_strFormName + " ...");

                // The stop flag is set only when Market Watch was opened, so leaving it stops the
                // touchline and sends the index request with 1, then clears the flag so this
                // happens once. Choosing Market Watch again also passes here, and its case then
                // restarts both.
                if(AppConstants.fMarketWatch !=  null)
                {
                    if(AppConstants.fMarketWatch.m_bStopTouchline == true)
                    {
                        AppConstants.fMarketWatch.StopTouchLineRequest();
                        AppConstants.m_objProcessMessage.SendStartOrStopIndexRequest(1);
                        AppConstants.fMarketWatch.m_bStopTouchline=false;
                    }
                }

                // The form names must match exactly; an unknown name only flashes the loading
                // message.
                switch (f_strFormName)
                {
                    case "Login":
                        AppConstants.fLogin.Visible=true;
                        AppConstants.fLogin.Show();
                        AppConstants.fLogin.BringToFront();
                        AppConstants.m_strCurrentlySelectedForm = "Login";
                        break;

                    case "Exit":
                        // m_bLogOff stays true while the exit prompt is open and is reset
                        // afterward whether or not the user confirms.
                        AppConstants.m_bLogOff = true;
                        DisplayStatusBar("Loging off...");

                        // The default button is the second one, No, so pressing Enter does not
                        // exit the application.
                        if(MessageBox.Show("Are you sure you want to exit the application?", "Confirm Logoff", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            Utilities.DisplayStatusBar("Sending Logoff Request...");
							// The logoff request goes out only while logged in online; the alert
							// request and the socket shutdown in Logoff run either way.
							if(AppConstants.m_bOnlineLogin == true)
							{
                                AppConstants.m_objProcessMessage.SendLogOffRequest(AppConstants.m_strSegmentId);
							}
                            
                            AppConstants.m_bOnlineLogin=false;
                            Utilities.ConnectionStatusUpdate(AppConstants.m_bOnlineLogin);
                            // Alerts are stopped before Logoff closes the socket, because this
                            // request needs the connection to still be open.
                            AppConstants.m_objProcessMessage.StartStopAlertRequest(1);
                            // Logoff calls Application.Exit, which returns, so the flag reset
                            // after the if block still runs.
                            Logoff();
                        }
                        AppConstants.m_bLogOff = false;
                        break;

                    case "Market Watch":
                        // Market Watch is created once and reused, so its grid and state survive
                        // navigating away and back.
                        if(AppConstants.fMarketWatch == null)
                        {
                            AppConstants.fMarketWatch = new frmMarketWatch();
                        }
                        AppConstants.fMarketWatch.m_bFormOnTop = true;
                        // Setting the stop flag here is what makes the next ShowForm call stop the
                        // feed; the index request with 0 pairs with the 1 sent when leaving.
                        AppConstants.fMarketWatch.m_bStopTouchline=true;
                        AppConstants.fMarketWatch.StartTouchLineRequest();
                        AppConstants.m_objProcessMessage.SendStartOrStopIndexRequest(0);
                        AppConstants.fMarketWatch.DisplayIndexWatch();
                        AppConstants.fMarketWatch.Visible=true;
                        AppConstants.fMarketWatch.Show();
                        AppConstants.fMarketWatch.BringToFront();
                        AppConstants.m_strCurrentlySelectedForm = "Market Watch";
                        break;

                    case "StaticChart":
                        // Chart forms are created anew each time and are not updated by
                        // DisplayStatusBar or ConnectionStatusUpdate.
                        AppConstants.fGraph = new frmGraph();
                        AppConstants.fGraph.Show();
                        break;

                    case "InteractiveChart":
                        AppConstants.fChart = new frmChart();
                        AppConstants.fChart.Show();
                        break;
                        
                    case "Settings":
                        if(AppConstants.fUserSettings == null)
                        {
                            AppConstants.fUserSettings = new frmUserSettings();
                        }
                        AppConstants.fUserSettings.Visible = true;
                        AppConstants.fUserSettings.Show();
                        AppConstants.fUserSettings.BringToFront();
                        // The last-selected form is reset before LoadUserSettings runs, so the
                        // settings form loads from a clean state.
                        AppConstants.fUserSettings.m_strLastSelectedForm = string.Empty;
                        AppConstants.fUserSettings.LoadUserSettings();
                        AppConstants.m_strCurrentlySelectedForm = "Settings";
                        break;

                    case "Symbol Lookup":
                        // Symbol Lookup and Add PMS share one form field and get a new instance
                        // each time; they differ only in the load call, and the four search boxes
                        // are cleared after loading.
                        AppConstants.fSymbolLookup = new frmSymbolLookup();
                        AppConstants.fSymbolLookup.Visible = true;
                        AppConstants.fSymbolLookup.Show();
                        AppConstants.fSymbolLookup.BringToFront();
                        AppConstants.m_strCurrentlySelectedForm = "Symbol Lookup";
                        AppConstants.fSymbolLookup.LoadForSymbolLookup();
                        AppConstants.fSymbolLookup.txtSearch1.Text = string.Empty;
                        AppConstants.fSymbolLookup.txtSearch2.Text = string.Empty;
                        AppConstants.fSymbolLookup.txtSearch3.Text = string.Empty;
                        AppConstants.fSymbolLookup.txtSearch4.Text = string.Empty;

                        break;

                    case "Add PMS":
                        AppConstants.fSymbolLookup = new frmSymbolLookup();
                        AppConstants.fSymbolLookup.Visible = true;
                        AppConstants.fSymbolLookup.Show();
                        AppConstants.fSymbolLookup.BringToFront();
                        AppConstants.m_strCurrentlySelectedForm = "Add PMS";
                        AppConstants.fSymbolLookup.LoadForPMS();
                        AppConstants.fSymbolLookup.txtSearch1.Text = string.Empty;
                        AppConstants.fSymbolLookup.txtSearch2.Text = string.Empty;
                        AppConstants.fSymbolLookup.txtSearch3.Text = string.Empty;
                        AppConstants.fSymbolLookup.txtSearch4.Text = string.Empty;

                        break;

                    case "Portfolio":
                        if(AppConstants.fPMS == null)
                        {
                            AppConstants.fPMS = new frmPMS();
                        }
                        // The portfolio request is sent before the form is shown, so the reply can
                        // fill the reused form.
                        AppConstants.m_objProcessMessage.SendViewPMSRequest();
                        AppConstants.fPMS.Visible = true;
                        AppConstants.fPMS.Show();
                        AppConstants.fPMS.BringToFront();
                        AppConstants.m_strCurrentlySelectedForm = "Portfolio";
                        break;

                    case "PMS":
                        if(AppConstants.fPMSEntry == null)
                        {
                            AppConstants.fPMSEntry = new frmPMSEntry();
                        }
                        AppConstants.fPMSEntry.Visible = true;
                        AppConstants.fPMSEntry.Show();
                        AppConstants.fPMSEntry.BringToFront();
                        AppConstants.m_strCurrentlySelectedForm = "PMS";
                        break;

                    case "About":
                        if(AppConstants.fAbout == null)
                        {
                            AppConstants.fAbout = new frmAbout();
                        }
                        AppConstants.fAbout.Visible = true;
                        AppConstants.fAbout.Show();
                        AppConstants.fAbout.BringToFront();
                        AppConstants.m_strCurrentlySelectedForm = "About";
                        break;
                        
                    case "Scripwise News":
                        // Each news view gets a new form; only TickerNews also sends a message
                        // request with an empty argument.
                        AppConstants.fNews = new frmNews();
                        AppConstants.fNews.Visible = true;
                        AppConstants.fNews.SetSource("Scripwise News");
                        AppConstants.fNews.Text = "Scripwise News";
                        AppConstants.fNews.Show();
                        AppConstants.fNews.BringToFront();
                        AppConstants.m_strCurrentlySelectedForm = "Scripwise News";
                        break;

                    case "TickerNews":
                        AppConstants.fNews = new frmNews();
                        AppConstants.fNews.Visible = true;
                        AppConstants.fNews.SetSource("TickerNews");
                        AppConstants.fNews.Text = "TickerNews";
                        AppConstants.m_objProcessMessage.SendMsgRequest(string.Empty);
                        AppConstants.fNews.Show();
                        AppConstants.fNews.BringToFront();
                        AppConstants.m_strCurrentlySelectedForm = "TickerNews";
                        break;

                    case "BSE 30":
                        // One text-box form is shared by four views; SetSource and the title
                        // switch it between them, so the last view opened replaces what was shown.
                        if(AppConstants.fTextBoxForm == null)
                        {
                            AppConstants.fTextBoxForm = new frmTextBoxForm();
                        }
                        AppConstants.fTextBoxForm.Visible = true;
                        AppConstants.fTextBoxForm.SetSource("BSE 30");
                        AppConstants.fTextBoxForm.Text = "BSE 30";
                        AppConstants.m_objProcessMessage.SendBSE30Request();
                        AppConstants.fTextBoxForm.Show();
                        AppConstants.fTextBoxForm.BringToFront();
                        AppConstants.m_strCurrentlySelectedForm = "BSE 30";
                        break;

                    case "Nifty 50":
                        if(AppConstants.fTextBoxForm == null)
                        {
                            AppConstants.fTextBoxForm = new frmTextBoxForm();
                        }
                        AppConstants.fTextBoxForm.Visible = true;
                        AppConstants.fTextBoxForm.SetSource("Nifty 50");
                        AppConstants.fTextBoxForm.Text = "Nifty 50";
                        AppConstants.m_objProcessMessage.SendNifty50Request();
                        AppConstants.fTextBoxForm.Show();
                        AppConstants.fTextBoxForm.BringToFront();
                        AppConstants.m_strCurrentlySelectedForm = "Nifty 50";
                        break;

                    case "World Indices":
                        if(AppConstants.fIndexInfo == null)
                        {
                            AppConstants.fIndexInfo = new frmIndexInfo();
                        }
                        AppConstants.fIndexInfo.Visible = true;
                        // World Indices reuses the index form with one layout, while Index Info
                        // below always makes a new form with the other layout.
                        AppConstants.fIndexInfo.ChangeLayout(true);
                        AppConstants.fIndexInfo.SetSource("World Indices");
                        AppConstants.fIndexInfo.Show();
                        AppConstants.fIndexInfo.BringToFront();
                        AppConstants.m_strCurrentlySelectedForm = "World Indices";
                        break;

                    case "Admin Messages":
                        if(AppConstants.fTextBoxForm == null)
                        {
                            AppConstants.fTextBoxForm = new frmTextBoxForm();
                        }
                        AppConstants.fTextBoxForm.Visible = true;
                        AppConstants.fTextBoxForm.SetSource("Admin Messages");
                        // Admin Messages sends its message request with the code "84" before
                        // showing the shared text-box form.
                        AppConstants.m_objProcessMessage.SendMsgRequest("84");
                        AppConstants.fTextBoxForm.Text = "Admin Messages";
                        AppConstants.fTextBoxForm.Show();
                        AppConstants.fTextBoxForm.BringToFront();
                        AppConstants.m_strCurrentlySelectedForm = "Admin Messages";
                        break;

                    case "Index Info":
                        AppConstants.fIndexInfo = new frmIndexInfo();
                        AppConstants.fIndexInfo.Visible = true;
                        AppConstants.fIndexInfo.ChangeLayout(false);
                        AppConstants.fIndexInfo.SetSource("Index Info");
                        AppConstants.fIndexInfo.Show();
                        AppConstants.fIndexInfo.BringToFront();
                        AppConstants.m_strCurrentlySelectedForm = "Index Info";
                        break;

                    case "Profile":
                        if(AppConstants.fProfile == null)
                        {
                            AppConstants.fProfile = new frmProfile();
                        }
                        AppConstants.fProfile.SetSource("MARKETWATCH");
                        AppConstants.fProfile.SetCurrentPage("Profile");
                        AppConstants.fProfile.Visible = true;
                        AppConstants.fProfile.Show();
                        AppConstants.fProfile.BringToFront();
                        AppConstants.m_strCurrentlySelectedForm = "Profile";
                        if ( (AppConstants.fProfile != null))
                        {
                            AppConstants.fProfile.DisplayProfile();
                        }
                        break;

                    case "IPO":
                        if(AppConstants.fIPO == null)
                        {
                            AppConstants.fIPO = new frmIPO();
                        }
                        AppConstants.fIPO.Visible = true;
                        AppConstants.fIPO.Show();
                        AppConstants.fIPO.BringToFront();
                        AppConstants.m_strCurrentlySelectedForm = "IPO";
                        break;

                    case "Mutual Fund":
                        if(AppConstants.fMutualFund == null)
                        {
                            AppConstants.fMutualFund = new frmMutualFund();
                        }
                        AppConstants.fMutualFund.Visible = true;
                        AppConstants.fMutualFund.Show();
                        AppConstants.fMutualFund.BringToFront();
                        AppConstants.m_strCurrentlySelectedForm = "Mutual Fund";
                        break;

                    case "Alerts History":
                        if(AppConstants.fTextBoxForm == null)
                        {
                            AppConstants.fTextBoxForm = new frmTextBoxForm();
                        }
                        AppConstants.fTextBoxForm.Visible = true;
                        AppConstants.fTextBoxForm.SetSource("Alerts History");
                        AppConstants.fTextBoxForm.Text = "Alert History";
                        // Alert history is read from the profile list and displayed at once, with
                        // no server request.
                        AppConstants.fTextBoxForm.ShowData(ProcessMessage.m_profilelist.getAlertHistory());
                        AppConstants.fTextBoxForm.Show();
                        AppConstants.fTextBoxForm.BringToFront();
                        AppConstants.m_strCurrentlySelectedForm = "Alerts History";
                        break;

                    case "Alerts":
                        if(AppConstants.fAlertProfile == null)
                        {
                            AppConstants.fAlertProfile = new frmAlertProfile();
                        }
                        AppConstants.fAlertProfile.OpenFor("Alerts");
                        AppConstants.fAlertProfile.SetSource("ALERTS");
                        AppConstants.fAlertProfile.SetCurrentPage("Alerts");
                        AppConstants.fAlertProfile.Visible = true;
                        AppConstants.fAlertProfile.Show();
                        AppConstants.fAlertProfile.BringToFront();
                        AppConstants.fAlertProfile.DisplayAlertProfile();
                        AppConstants.m_strCurrentlySelectedForm = "Alerts";
                        break;

                    case "Add/Modify Alerts":
                        // Any open price-alert form is closed and the field nulled first, so each
                        // visit starts a new form with cleared fields.
                        if(AppConstants.fNewPriceAlert != null)
                        {
                            AppConstants.fNewPriceAlert.Close();
                            AppConstants.fNewPriceAlert = null;
                        }
                        AppConstants.fNewPriceAlert = new frmNewPriceAlert();
                        AppConstants.fNewPriceAlert.ClearFields();
                        AppConstants.fNewPriceAlert.Visible = true;
                        AppConstants.fNewPriceAlert.Show();
                        AppConstants.fNewPriceAlert.BringToFront();
                        AppConstants.m_strCurrentlySelectedForm = "Add/Modify Alerts";
                        break;

                    case "Top Gainers Losers":
                        AppConstants.fTopGainersLosers = new frmTopGainersLosers();
                        AppConstants.fTopGainersLosers.Visible = true;
                        AppConstants.fTopGainersLosers.Show();
                        AppConstants.fTopGainersLosers.BringToFront();
                        AppConstants.m_strCurrentlySelectedForm = "Top Gainers Losers";
                        break;

                    case "Volume Info":
                        AppConstants.fVolumeToppersShockers = new frmVolumeToppersShockers();
                        AppConstants.fVolumeToppersShockers.Visible = true;
                        AppConstants.fVolumeToppersShockers.Show();
                        AppConstants.fVolumeToppersShockers.BringToFront();
                        AppConstants.m_strCurrentlySelectedForm = "Volume Info";
                        break;

                    case "Parity Calc":
                        // The parity request is sent before the new form is built and shown.
                        AppConstants.m_objProcessMessage.SendParityPageRequest();
                        AppConstants.fParityCalc = new frmParityCalc();
                        AppConstants.fParityCalc.Visible = true;
                        AppConstants.fParityCalc.Show();
                        AppConstants.fParityCalc.BringToFront();
                        AppConstants.m_strCurrentlySelectedForm = "Parity Calc";
                        break;

                    case "Preferences":
                        if(AppConstants.fPreferences==null)
                        {
                            AppConstants.fPreferences = new frmPreferences();
                        }
                        AppConstants.fPreferences.Visible=true;
                        AppConstants.fPreferences.Show();
                        AppConstants.fPreferences.BringToFront();
                        AppConstants.m_strCurrentlySelectedForm = "Preferences";
                        break;

                    case "Insurance":
                        if(AppConstants.fInsurance == null)
                        {
                            AppConstants.fInsurance = new frmInsurance();
                        }
                        AppConstants.fInsurance.Visible=true;
                        AppConstants.fInsurance.Show();
                        AppConstants.fInsurance.BringToFront();
                        AppConstants.m_strCurrentlySelectedForm = "Insurance";
                        break;
                }//end of switch.

                // Clears the loading message once the switch is done.
                DisplayStatusBar(string.Empty);

                //This block will be executed when session is expired.
                if(AppConstants.m_bSessionExpired == true)
                {
                    // Login is brought to the front above whatever form was just opened, and its
                    // status bar reads Session Expired.
                    AppConstants.fLogin.Visible=true;
                    AppConstants.fLogin.Show();
                    AppConstants.fLogin.BringToFront();
                    AppConstants.m_strCurrentlySelectedForm = "Login";
                    DisplayStatusBar("Session Expired");
                }
            }
            catch(System.Exception ex)
            {
                // On an error the status bar is still cleared, so the loading message does not
                // stay on screen.
                DisplayStatusBar(string.Empty);
                AppConstants.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Function to set the status bar message on all the open forms.
        /// </summary>
        /// <param name="strMsgDisp">String contaning the status bar message.</param>
        public static void DisplayStatusBar(string f_strMsgDisp)
        {
            // Stored first so that status bars added later by AddStatusBarControl pick up the same
            // message.
            AppConstants.m_strStatusBarMsg      =  f_strMsgDisp;

            // Unlike ConnectionStatusUpdate, this list includes the login form, and each form is
            // skipped while its field is null.
            if(AppConstants.fLogin != null)
            {
                AppConstants.fLogin.lblGenLabelStatusBar.LabelText = f_strMsgDisp;
            }

            if(AppConstants.fMarketWatch != null)
            {
                AppConstants.fMarketWatch.lblGenLabelStatusBar.LabelText = f_strMsgDisp;
            }

            if(AppConstants.fSymbolLookup != null)
            {
                AppConstants.fSymbolLookup.lblGenLabelStatusBar .LabelText = f_strMsgDisp; 
            }
        
            if(AppConstants.fUserSettings != null)
            {
                AppConstants.fUserSettings.lblGenLabelStatusBar .LabelText = f_strMsgDisp; 
            }
        
            if(AppConstants.fAbout != null)
            {
                AppConstants.fAbout.lblGenLabelStatusBar.LabelText = f_strMsgDisp;
            }
        
            if(AppConstants.fTextBoxForm != null)
            {
                AppConstants.fTextBoxForm.lblGenLabelStatusBar .LabelText = f_strMsgDisp; 
            }
        
            if(AppConstants.fIndexInfo != null)
            {
                AppConstants.fIndexInfo.lblGenLabelStatusBar .LabelText = f_strMsgDisp; 
            }
            
            if(AppConstants.fIPO != null)
            {
                AppConstants.fIPO.lblGenLabelStatusBar .LabelText = f_strMsgDisp; 
            }
           
            if(AppConstants.fMutualFund != null)
            {
                AppConstants.fMutualFund.lblGenLabelStatusBar .LabelText = f_strMsgDisp; 
            }

            if(AppConstants.fNewPriceAlert != null)
            {
                AppConstants.fNewPriceAlert.lblGenLabelStatusBar .LabelText = f_strMsgDisp; 
            }
         
            if(AppConstants.fProfile != null)
            {
                AppConstants.fProfile.lblGenLabelStatusBar .LabelText = f_strMsgDisp; 
            }
        
            if(AppConstants.fAlertProfile != null)
            {
                AppConstants.fAlertProfile.lblGenLabelStatusBar .LabelText = f_strMsgDisp; 
            }
        
            if(AppConstants.fTopGainersLosers != null)
            {
                AppConstants.fTopGainersLosers.lblGenLabelStatusBar .LabelText = f_strMsgDisp; 
            }
            
            if(AppConstants.fVolumeToppersShockers != null)
            {
                AppConstants.fVolumeToppersShockers.lblGenLabelStatusBar .LabelText = f_strMsgDisp; 
            }
            
            if(AppConstants.fParityCalc != null)
            {
                AppConstants.fParityCalc.lblGenLabelStatusBar .LabelText = f_strMsgDisp; 
            }
            
            if(AppConstants.fNews != null)
            {
                AppConstants.fNews.lblGenLabelStatusBar .LabelText = f_strMsgDisp; 
            }
            
            if(AppConstants.fPMS != null)
            {
                AppConstants.fPMS.lblGenLabelStatusBar .LabelText = f_strMsgDisp;
            }
            
            if(AppConstants.fPMSEntry != null)
            {
                AppConstants.fPMSEntry.lblGenLabelStatusBar .LabelText = f_strMsgDisp;
            }
            
            if(AppConstants.fInsurance != null)
            {
                AppConstants.fInsurance.lblGenLabelStatusBar.LabelText = f_strMsgDisp;
            }
            
            if(AppConstants.fPreferences != null)
            {
                AppConstants.fPreferences.lblGenLabelStatusBar.LabelText = f_strMsgDisp;
            }
        }

        /// <summary>
        /// SplitBySize cuts a string into chunks of a fixed size, with a shorter last chunk when
        /// needed.
        /// </summary>
        public static string[] SplitBySize(string f_strData, int f_nSize)
        {
            try
            {
                int nLength = f_strData.Length;
                // "abcdefg" with size 3 gives 7 / 3 = 2 full chunks and remainder 1, so three
                // slots: "abc", "def", "g"; "abcdef" gives exactly two slots.
                int nMod = nLength / f_nSize;
                int nRem = nLength % f_nSize;
                int nArraySize = 0;

                if(nRem > 0)
                {
                    nArraySize = nMod + 1;
                }
                else
                {
                    nArraySize = nMod;
                }

                string[] fTemp = new string[nArraySize];
                int nPos = 0;
                // All slots but the last take exactly f_nSize characters; the last one takes
                // whatever remains.
                for(int j=0;j<nArraySize-1;j++)
                {
                    fTemp[j] = f_strData.Substring(nPos, f_nSize);
                    nPos += f_nSize;
                }
                fTemp[nArraySize-1] = f_strData.Substring(nPos);
                return fTemp;
            }
            catch(System.Exception)
            {
                // A size of 0 (division by zero) or an empty input (slot index -1) throws and
                // lands here, returning a one-element array holding the input unchanged.
                string[] fTemp = new string[1];
                fTemp[0] = f_strData;
                return fTemp;
            }
        }

        /// <summary>
        /// Function to check whether the passed string can be validated as a 
        /// Date .
        /// </summary>
        /// <param name="strDate">String contaning the Date in string format.</param>
        /// <returns>Returns boolean depending on the date validation.</returns>
        public static bool IsValidate(string f_strDate)
        {
            try
            {
                // Anything Convert.ToDateTime can parse in the current culture counts as valid; a
                // parse failure is printed to the console and gives false.
                DateTime objDate = Convert.ToDateTime(f_strDate);
                return true;
            }
            catch(System.Exception ex)
            {
                Console.WriteLine("Validate Date " + ex.ToString());
                return false;
            }
        }

        public static string FindValue(string[] f_strSource, string f_strName)
        {
            // The length is read before the try block, so a null array throws to the caller.
            int nCount = f_strSource.Length;

            try
            {
                string[] strTemp1;

                for(int j = 0; j < nCount; j++)
                {
                    // Each entry is split on '=' by the custom Split, which trims both parts, so "
                    // name = x " matches name and returns "x".
                    strTemp1 = Utilities.Split(f_strSource[j], Convert.ToString('='));
                

                    // Only entries with exactly one '=' are used: "a=b=c" is skipped, and the
                    // first matching entry wins.
                    if(strTemp1.Length == 2)
                    {
                        if(strTemp1[0].Equals(f_strName))
                        {
                            return strTemp1[1];
                        }
                    }
                }
            }
            catch(System.Exception)
            {
                // A null entry makes Split return null, the Length check then throws, and the
                // error ends here as an empty string.
                return string.Empty;
            }
        
            return string.Empty;
        }

        public static bool TagDataContainsKey(string f_strKey, string f_strMktSegId, TagData[] f_TagDataArray)
        {
            for(int j=0; j < f_TagDataArray.Length; j++)
            {
                // The stored key only has to start with the given key, and the segment id is
                // compared as text after trimming, so "4" matches 4 and "ABC" matches a stored
                // "ABC123".
                if(f_TagDataArray[j].m_strKeyOfData.Trim().StartsWith(f_strKey.Trim()) && (f_strMktSegId.Trim().Equals(f_TagDataArray[j].m_nSegmentId.ToString().Trim())))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Function to split the string contaning data with special characters
        /// passed as a string in to a string array depending on 
        /// the special character passed as an argument.
        /// </summary>
        /// <param name="strSource">String contaning the data.</param>
        /// <param name="strDlmter">String contaning the special character.</param>
        /// <returns>Returns null if the string passed contains 200 or more special characters.</returns>
        public static string[] Split(string f_strSource, string f_strDlmter)
        {
            try
            {
                // At most 200 pieces can be held; the array is not grown.
                string[] local_segmentsname = new string[200];
                string[] local_string1;
                
                string strTemp = string.Empty;
                int nArticleCnt = 0;
                int nArticlePos = 0;
                
                strTemp = f_strSource;

                do
                {
                    // The search moves on by nArticlePos + 1, skipping one character after each
                    // match, so the delimiter is treated as one character long.
                    nArticlePos = strTemp.IndexOf(f_strDlmter);
                    
                    if(nArticlePos >= 0)
                    {
                        local_segmentsname[nArticleCnt] = strTemp.Substring(0, nArticlePos);
                        strTemp = strTemp.Substring(nArticlePos+1, strTemp.Length-nArticlePos-1);
                        nArticleCnt++;
                    }
                    else
                    {
                        // The text after the last delimiter, or the whole string if there is none,
                        // becomes the final piece; an empty source gives one empty piece.
                        local_segmentsname[nArticleCnt] =   strTemp;
                        break;
                    }
                }while(nArticleCnt != 200);

                // After 200 delimiters the loop stops, and the copy below then reads slot 200 of
                // the 200-slot array, throws, and the catch returns null.
                if(nArticleCnt == 200)
                {
                    Console.WriteLine("Max 200 allowed");
                }
       
                // n delimiters give n + 1 pieces, each trimmed: "a , b,,c" split on "," gives "a",
                // "b", "" and "c".
                local_string1 = new string[nArticleCnt+1];
                for(nArticlePos = 0; nArticlePos <= nArticleCnt; nArticlePos++)
                {
                    local_string1[nArticlePos] = local_segmentsname[nArticlePos].Trim();
                }

                return local_string1;

            }
            catch(System.Exception ex)
            {
                AppConstants.WriteLog("Split" + "\t" + ex.ToString());
                // Any failure, including a null source, is logged and returns null, so callers
                // must check for null before using Length.
                return null;
            }//end of catch
        }

        /// <summary>
        /// Function to convert a time into string format.
        /// </summary>
        /// <param name="f_nMsgTimeStamp">Time in int.</param>
        /// <returns>Returns a string.</returns>
        public static string ConvertToTime(int f_nMsgTimeStamp)
        {
            // This int overload follows the double overload: a base time plus the seconds, keeping
            // only the time of day.
            string strIndianMarketTime = "01/01/1970 00:00:00";
            DateTime temp1 = System.DateTime.Parse(strIndianMarketTime);
			double aa = Convert.ToDouble(f_nMsgTimeStamp);

            return temp1.AddSeconds(aa).TimeOfDay.ToString().Trim();
        }

        /// <summary>
        /// Function to search the Future Contract for a key.
        /// </summary>
        /// <param name="f_strKey">Input key.</param>
        /// <returns>Returns a boolean.</returns>
        public static bool SearchFutureContractKey(string f_strKey)
        {
            bool bResult = false;
            // The search is passed to the parity watch form when it exists; when it is not open
            // the answer is false.
            if(AppConstants.fParityWatch != null)
            {
                bResult = AppConstants.fParityWatch.SearchFutureContractKey(f_strKey);
                return bResult;
            }
            return bResult;
        }
        
        /// <summary>
        /// Function to search the base contract key.
        /// </summary>
        /// <param name="f_strKey">Input key.</param>
        /// <returns>Returns a boolean.</returns>
        public static bool SearchBaseContractKey(string f_strKey)
        {
            bool bResult = false;
            // Same pattern for base contracts: false while the parity watch form is not open.
            if(AppConstants.fParityWatch != null)
            {
                bResult = AppConstants.fParityWatch.SearchBaseContractKey(f_strKey);
                return bResult;
            }
            return bResult;
        }

        /// <summary>
        /// Function to the format the price.
        /// </summary>
        /// <param name="strPrice">Price (string).</param>
        /// <returns>Returns string.</returns>
        public static string CheckAndRoundOff(string f_strPrice)
        {
            // Strings of nine characters or fewer are returned as they are; a longer string
            // without '.' makes pSplitTemp[1] throw IndexOutOfRangeException.
            if(f_strPrice.Length > 9)
            {
                string[] pSplitTemp = null;
                int nFirstPart = 0;
                int nSecondPart = 0;

                pSplitTemp = f_strPrice.Split('.');
                nFirstPart = pSplitTemp[0].Length;
                nSecondPart = pSplitTemp[1].Length;

                // Integer and fraction lengths are added, with a leading '-' counting on the
                // integer side; a total below 9 leaves the string as it is.
                if((nFirstPart + nSecondPart) >= 9)
                {
                    // The fraction is cut, not rounded, to at most four digits: "12345.678901"
                    // becomes "12345.6789" and "-1234.56789" becomes "-1234.5678".
                    return (pSplitTemp[0] + "." + pSplitTemp[1].Substring(0, (pSplitTemp[1].Length < 4) ? pSplitTemp[1].Length : 4)); 
                }
                else
                {
                    return f_strPrice;
                }
            }
            return f_strPrice;
        }

        /// <summary>
        /// Shared by every GetExchanges call and never cleared there, so it collects the exchanges
        /// seen so far.
        /// </summary>
        public static ArrayList m_ExchangeList = new ArrayList();
        /// <summary>
        /// Reused by GetInstruments, which clears it at the start of each call; the returned array
        /// is a copy.
        /// </summary>
        public static ArrayList m_InstrumentList = new ArrayList();
    }
}
