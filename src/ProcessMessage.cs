/*
 * Turns '|'-separated reply strings into in-memory lists and screen updates. Each handler splits
 * the message on '|', then splits each segment on '=' for numbered tag/value pairs or on '$' for
 * record fields. It writes the results into shared static state (m_ipolist, m_indexinfolist and
 * AppConstants fields) and then tells the open form to redraw. Every handler catches any
 * exception, writes it to the log and returns false; otherwise it returns true.
 */
namespace SOLRILIN
{
    using System;

    public partial class ProcessMessage
    {
        /// <summary>
        /// Rebuilds m_ipolist from the reply and then updates the page controls on fIPO if that
        /// form is open. Tags 40, 39 and 36 are read into nPages, nRecordCount and nTotalRecords.
        /// </summary>
        private static bool ProcessIPOResponse(string f_strReceivedMsgData)
        {
            try
            {
                string[] strArray = f_strReceivedMsgData.Split(new char[] { '|' });
                string strData = string.Empty;
                string strScripCode = string.Empty;
                string strLow = string.Empty;
                string strRiskGrade = string.Empty;
                string strCompanyDesc = string.Empty;
                string strReportDate = string.Empty;
                // The value -1 means the tag did not appear in the message, and the checks below
                // rely on that.
                int nTotalRecords = -1;
                int nPages = -1;
                int nRecordCount = -1;

                // The list is cleared first, so each reply replaces the earlier contents rather
                // than adding to them.
                m_ipolist.ClearData();
                for (int i = 0; i < strArray.Length; i++)
                {
                    string[] strArrayH = strArray[i].Split(new char[] { '=' });
                    if (strArrayH.Length == 2)
                    {
                        switch (strArrayH[0])
                        {
                            case "40":
                                nPages = Convert.ToInt32(strArrayH[1].Trim());
                                break;
                            case "39":
                                nRecordCount = Convert.ToInt32(strArrayH[1].Trim());
                                break;
                            case "36":
                                nTotalRecords = Convert.ToInt32(strArrayH[1].Trim());
                                break;
                        }
                    }
                    // This test runs for each segment as it is reached. Only segments that come
                    // after a positive tag 36 are read as records. The "36=n" segment itself
                    // contains no '$', so it splits into one field and is skipped.
                    if (nTotalRecords > 0)
                    {
                        string[] strArrayData = strArray[i].Split(new char[] { '$' });

                        // A record needs six '$' fields. A segment with two to five fields throws
                        // on the indexing below, and the catch block turns that into a false
                        // return.
                        if (strArrayData.Length > 1)
                        {
                            strData = strArrayData[0];
                            strScripCode = strArrayData[1];
                            strLow = strArrayData[2];
                            strRiskGrade = strArrayData[3];
                            strReportDate = strArrayData[4];
                            strCompanyDesc = strArrayData[5];

                            IPO obj = new IPO(strData, strScripCode, strLow, strRiskGrade, strReportDate, strCompanyDesc);
                            // The entry is stored under its first field.
                            m_ipolist.PutData(obj, strData);

                        }
                    }

                }
                if (AppConstants.fIPO != null)
                {
                    AppConstants.fIPO.DisplayIPO();
                    // The flag is set around FillPageList, and both branches below clear it again.
                    AppConstants.fIPO.m_bDownloadingData = true;
                    AppConstants.fIPO.FillPageList(nPages);
                    // The page box shows the record count only when tag 40 was positive and tag 39
                    // was present. For example, with 39=2 and 40=5 the box shows "2" and the
                    // status reads "Pages 2/5".
                    if ((nPages > 0) && (nRecordCount > -1))
                    {
                        AppConstants.fIPO.chPage.Text = Convert.ToString(nRecordCount);
                        AppConstants.fIPO.m_bDownloadingData = false;
                    }
                    else {
                        AppConstants.fIPO.m_bDownloadingData = false;
                    }
                    if (nTotalRecords > 0)
                    {
                        AppConstants.fIPO.SetErrorStatus("Pages " + nRecordCount + "/" + nPages);
                    }
                }
                return true;
            }
            catch (Exception objException)
            {
                AppConstants.WriteLog("ProcessMessage ProcessIPOResponse " + objException.ToString());
                return false;
            }
        }



        /// <summary>
        /// No tag pairs are read here. Any segment with at least three '$' fields and a non-empty
        /// first field becomes an IndexInfo built from the whole field array and keyed by that
        /// first field. The split and ClearData run before the try block, so an exception there
        /// goes to the caller and is not logged.
        /// </summary>
        private static bool ProcessIndexInfoOHLCResponse(string f_strReceivedMsgData)
        {
            string s1 = f_strReceivedMsgData;
            char[] cArrSepator1 = new char[1];
            cArrSepator1[0] = '|';
            string[] strArray = s1.Split(cArrSepator1);
            string strData = string.Empty;
            m_indexinfolist.ClearData();
            try
            {
                for (int i = 0; i < strArray.Length; i++)
                {
                    cArrSepator1 = new char[1];
                    cArrSepator1[0] = '$';
                    string[] strArrayData = strArray[i].Split(cArrSepator1);
                    if (strArrayData.Length > 2)
                    {
                        strData = strArrayData[0];
                        if (strData != string.Empty)
                        {
                            IndexInfo obj = new IndexInfo(strArrayData);
                            m_indexinfolist.PutData(obj, strData);
                        }
                    }
                }

                if (AppConstants.fIndexInfo != null)
                {
                    AppConstants.fIndexInfo.DisplayIndexInfo();
                }
                return true;
            }
            catch (Exception objException)
            {
                AppConstants.WriteLog("ProcessMessage ProcessIndexInfoOHLCResponse " + objException.ToString());
                // When parsing fails, the raw message is also saved with an "@1" prefix.
                Utilities.SaveFile("LogFile.txt", "@1"+f_strReceivedMsgData);
                return false;
            }

        }
        /// <summary>
        /// Tag 19 is the text shown in the status bar and tag 36 is the id that is checked.
        /// RemoveScrip runs only when tag 36 is present and is not "0". The status text is shown in
        /// every case, even when it is empty.
        /// </summary>
        private static bool ProcessRemoveScripResponse(string f_strReceivedMsgData)
        {
            try
            {
                string[] strArray = f_strReceivedMsgData.Split(new char[] { '|' });
                string strStatus = string.Empty;
                string strErrorId = string.Empty;
                for (int i = 0; i < strArray.Length; i++)
                {
                    string[] strTagValuePair = strArray[i].Split(new char[] { '=' });
                    if (strTagValuePair.Length == 2)
                    {
                        switch (strTagValuePair[0])
                        {
                            case "19":
                                strStatus = strTagValuePair[1];
                                break;
                            case "36":
                                strErrorId = strTagValuePair[1];
                                break;
                        }
                    }
                }
                if (( !strErrorId.Equals("0")) && ( !strErrorId.Equals(string.Empty))){
                    AppConstants.fProfile.RemoveScrip();
                }
                Utilities.DisplayStatusBar(strStatus);
                return true;
            }
            catch (Exception objException)
            {
                AppConstants.WriteLog("ProcessMessage ProcessAddRemoveScripResponse " + objException.ToString());
                return false;
            }
        }
        /// <summary>
        /// Tag 19 and tag 36 are read as in the remove handler. A tag 36 value that is neither "0"
        /// nor empty updates the profile text, passes it on to ProcessProfileResponse and then
        /// calls AddScrip.
        /// </summary>
        private static bool ProcessAddScripResponse(string f_strReceivedMsgData)
        {
            try
            {
                // This is the index of the '|' segment that holds the profile body. A message with
                // fewer than four segments throws when that segment is read.
                int iProfileId = 3;
                string[] strReceivedHeader = f_strReceivedMsgData.Split(new char[] { '|' });
                string strStatus = string.Empty;
                string strErrorId = string.Empty;
                for (int i = 0; i < strReceivedHeader.Length; i++)
                {
                    string[] strTagValuePair = strReceivedHeader[i].Split(new char[] { '=' });
                    if (strTagValuePair.Length == 2)
                    {
                        switch (strTagValuePair[0])
                        {
                            case "19":
                                strStatus = strTagValuePair[1];
                                break;
                            case "36":
                                strErrorId = strTagValuePair[1];
                                break;
                        }
                    }
                }
                if (( !strErrorId.Equals("0")) && ( !strErrorId.Equals(string.Empty))){
                    // The character made from m_btNewProfileName is replaced by the id, and only
                    // the first two pieces of the split are kept. For example, with '#' and id 7,
                    // "A#B" becomes "A7B".
                    if (AppConstants.STR_ADD_PROFILE.IndexOf(Convert.ToChar(AppConstants.m_btNewProfileName)) != -1){
                        string[] list = AppConstants.STR_ADD_PROFILE.Split(new char[] { Convert.ToChar(AppConstants.m_btNewProfileName) });
                        AppConstants.STR_ADD_PROFILE = list[0] + strErrorId + list[1];
                    }
                    string strRet = string.Empty;
                    // A tag 36 value that is not numeric throws here. A zero or negative value
                    // leaves strRet empty, so ProcessProfileResponse receives an empty string.
                    if (Convert.ToInt32(strErrorId) > 0){
                        // Backquotes in the segment become '|'. The text then takes the form "`" +
                        // profile name + "!" + id + "!" + body.
                        strRet = strReceivedHeader[iProfileId].Replace('`', '|');
                        strRet = "`" + AppConstants.STR_PROFILE_NAME + "!" + strErrorId + "!" + strRet;
                    }
                    AppConstants.m_objProcessMessage.ProcessProfileResponse(strRet);
                    AppConstants.fProfile.AddScrip();
                }
                Utilities.DisplayStatusBar(strStatus);
                return true;
            }
            catch (Exception objException)
            {
                AppConstants.WriteLog("ProcessMessage ProcessAddRemoveScripResponse " + objException.ToString());
                return false;
            }
        }

        /// <summary>
        /// Builds a plain-text table from the reply, shows it in fTextBoxForm, and raises an alert
        /// when tag 19 is not blank. Tag 36 holds the record count.
        /// </summary>
        private static bool ProcessBSE30Response(string f_strReceivedMsgData)
        {
            try
            {
                string[] strArray = f_strReceivedMsgData.Split(new char[] { '|' });
                // Each PadRight width is 30 minus the text length, not a fixed 30. For example,
                // "LTP" (3 characters) is padded to 27 and "% Change" (8 characters) to 22.
                string strFormattedString = "LTP".PadRight(30 - "LTP".Length, ' ') + "% Change".PadRight(30 - "% Change".Length, ' ') + "\r\n\r\n";

                int records = 0;
                string strError = string.Empty;

                string[] strReceivedHeader = Utilities.Split(f_strReceivedMsgData, "|");
                Utilities.GetHeaderValue(strReceivedHeader, 0);
                for (int i = 0; i < strArray.Length; i++)
                {
                    string[] strTagValuePair = strArray[i].Split(new char[] { '=' });
                    if (strTagValuePair.Length == 2)
                    {
                        switch (strTagValuePair[0])
                        {
                            case "36":
                                records = Convert.ToInt32(strTagValuePair[1]);
                                break;
                            case "19":
                                strError = strTagValuePair[1];
                                break;
                        }
                    }

                }
                for (int i = 0; i < strArray.Length; i++)
                {
                    // A zero record count replaces the text with "No records found" on each pass,
                    // so a message with no records shows only that line.
                    if (records > 0)
                    {
                        // Segments 0 and 1 are skipped. Every later segment must have three '$'
                        // fields: a name line, then two padded columns. A field longer than 15
                        // characters gives a padding width smaller than its own length, so
                        // PadRight adds nothing. A field longer than 30 characters gives a
                        // negative width, which throws.
                        if (i > 1)
                        {
                            string[] Values = strArray[i].Split(new char[] { '$' });
                            strFormattedString = strFormattedString + Values[0] + "\r\n" + Values[1].PadRight(30 - Values[1].Length, ' ') + Values[2].PadRight(30 - Values[2].Length, ' ') + "\r\n\r\n";
                        }
                    }
                    else
                    {
                        strFormattedString = "No records found";
                    }
                }
                AppConstants.fTextBoxForm.ShowData(strFormattedString);
                // The text is shown before the alert check, so the table appears even when an
                // alert follows.
                if (!strError.Trim().Equals(string.Empty))
                {
                    AppConstants.ShowAlert(strError, "MVMP");
                }

                return true;
            }
            catch (Exception objException)
            {
                AppConstants.WriteLog("ProcessMessage ProcessTop10GainersLosersResponse " + objException.ToString());
                return false;
            }
        }

        /// <summary>
        /// Stores the value of tag 4 in m_strSessionId. If the tag appears more than once, the last
        /// value is kept. The status bar then shows a fixed message.
        /// </summary>
        private static bool ProcessLogOffResponse(string f_strReceivedMsgData)
        {
            try
            {
                string[] strReceivedHeader = f_strReceivedMsgData.Split(new char[] { '|' });

                for (int i = 0; i < strReceivedHeader.Length; i++)
                {
                    string[] strTagValuePair = strReceivedHeader[i].Split(new char[] { '=' });
                    if (strTagValuePair.Length == 2)
                    {
                        switch (strTagValuePair[0])
                        {
                            case "4":
                                    AppConstants.m_strSessionId = strTagValuePair[1];

                                    break;
                        }
                    }
                }

                Utilities.DisplayStatusBar("Log off done");
                return true;
            }
            catch (Exception objException)
            {
              AppConstants.WriteLog("ProcessMessage ProcessLogoffResponse " + objException.ToString());
                return false;
            }
        }
    }


}
