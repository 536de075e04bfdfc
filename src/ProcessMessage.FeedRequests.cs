/*
 * Builds info-feed subscription headers and chart requests. FormatHeader takes a scrip's segment
 * and instrument, a view flag (market watch or best five) and an add/delete flag, and returns a
 * serialized info-feed header whose message code comes from a nested switch table.
 * SendGraphRequest and SendInteractiveChartRequest both encode the session prefix and scrip fields
 * as a '|'-separated tag=value string. The first posts that string over HTTP and shows the
 * returned image in the shared graph window; the second hands it to a new DownloadHTTP object. The
 * two touchline methods walk a range of scrips in the current profile and call
 * SendStartRealTimeRequest or SendStopRealTimeRequest for each one. All shared state lives in
 * static AppConstants members: the application settings, the current profile, the graph window and
 * the last DownloadHTTP object.
 */
using System;
using System.Net;
using System.IO;
using System.Drawing;
using System.Text;

namespace SOLRILIN
{
    public partial class ProcessMessage
    {
        /// <summary>
        /// This function formats the Header of Info Feed Request
        /// </summary>
        /// <param name="f_objTagData">Scrip Details</param>
        /// <param name="f_nAddDelete">
        /// 0 - Subscribe Info Feed Request (ADD_REQ)
        /// 1 - Stop Info Feed Request   (DEL_REQ)
        /// </param>
        /// <param name="f_nMarketOrBestFive">
        /// Info Feed Message Code of Market Watch or Best Five
        /// 0 : Market Watch
        /// 1 : Best Five
        /// </param>
        /// <returns>returns Byte Array representation of Info Feed Message Header</returns>
        private byte[] FormatHeader(TagData f_objTagData, int f_nAddDelete, int f_nMarketOrBestFive)
        {
            // _byData stays null when any step throws and is returned that way, so a null result
            // is the only signal that no header could be built; callers have to test for it before
            // sending anything.
            byte[] _byData = null;
            try
            {
                // The header object is filled field by field and only turned into bytes at the
                // very end, so every field, including the message code picked by the switch below,
                // has to be set before ToByteArray runs.
                ServerStructs.tagInfoFeedMsgHeader _objHdr = new ServerStructs.tagInfoFeedMsgHeader();

                // The segment id is copied as given, and the same value drives the outer switch
                // that picks the message code, so header and code always agree on segment.
                _objHdr.m_nSegmentId = f_objTagData.m_nSegmentId;

                // Instrument ids -1 and -3 are stored as positive type numbers: -1 becomes 1 and
                // -3 becomes 3. Every other id, including -2 and all positive ids, is copied
                // unchanged. The negative ids still select their own message codes below, because
                // the switches test f_objTagData.m_nInstrumentId, not this header field. For
                // example, segment 3 with instrument -1 gets type 1 and code 40000 on add.
                if (f_objTagData.m_nInstrumentId == -1 || f_objTagData.m_nInstrumentId == -3)
                    _objHdr.m_nInstrumentType = f_objTagData.m_nInstrumentId * -1;
                else
                    _objHdr.m_nInstrumentType = f_objTagData.m_nInstrumentId;

                // The length is the fixed value 34 for every code chosen below; nothing in this
                // method derives it from the header's fields or from the bytes ToByteArray
                // produces.
                _objHdr.m_nMsgLength = 34;

                // Every request built here carries a zero timestamp and category 1, whatever the
                // segment; only the message code varies with the inputs.
                _objHdr.m_nMsgTimeStamp = AppConstants.INT_ZERO;

                _objHdr.m_nMsgCategory = 1;

                // The message code is picked in up to four levels: segment, then instrument id,
                // then f_nMarketOrBestFive (0 or 1), then f_nAddDelete, where 0 selects the ADD
                // code and any other value selects the DEL code. In every pair written as literals
                // here, the DEL code is the ADD code plus one. Any combination without a matching
                // case skips all assignments. m_nMsgCode then keeps whatever the new header held,
                // and the header is still serialized and returned.
                switch (f_objTagData.m_nSegmentId)
                {
                    // Segment 3 gives instrument 1 separate codes for market watch (10086/10087)
                    // and best five (10008/10009). Instrument -1 ignores the view flag and uses
                    // 40000/40001.
                    case 3:
                        switch (f_objTagData.m_nInstrumentId)
                        {
                            case 1:
                                switch (f_nMarketOrBestFive)
                                {
                                    case 0:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = 10086;
                                        else
                                            _objHdr.m_nMsgCode = 10087;
                                        break;
                                    case 1:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = 10008;
                                        else
                                            _objHdr.m_nMsgCode = 10009;
                                        break;
                                }
                                break;
                            // Negative instrument ids, here and in segments 4, 2, 9 and 34, branch
                            // only on add or delete; f_nMarketOrBestFive plays no part for them.
                            case -1:
                                if (f_nAddDelete == 0)
                                    _objHdr.m_nMsgCode = 40000;
                                else
                                    _objHdr.m_nMsgCode = 40001;
                                break;
                        }
                        break;

                    // In segment 46, as in 48, 49, 50, 9 and the positive ids of segment 4, flags
                    // 0 and 1 fall through to the same code, so market watch and best five share
                    // one subscription. A flag outside 0 and 1 sets no code.
                    case 46:
                        switch (f_objTagData.m_nInstrumentId)
                        {
                            case 1:
                                switch (f_nMarketOrBestFive)
                                {
                                    case 0:
                                    case 1:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = 10142;
                                        else
                                            _objHdr.m_nMsgCode = 10143;
                                        break;
                                }
                                break;
                            case 2:
                                switch (f_nMarketOrBestFive)
                                {
                                    case 0:
                                    case 1:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = 10144;
                                        else
                                            _objHdr.m_nMsgCode = 10145;
                                        break;
                                }
                                break;
                            case 3:
                                switch (f_nMarketOrBestFive)
                                {
                                    case 0:
                                    case 1:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = 10214;
                                        else
                                            _objHdr.m_nMsgCode = 10215;
                                        break;
                                }
                                break;
                            case 4:
                                switch (f_nMarketOrBestFive)
                                {
                                    case 0:
                                    case 1:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = 10216;
                                        else
                                            _objHdr.m_nMsgCode = 10217;
                                        break;
                                }
                                break;
                        }
                        break;

                    // Segment 48 has cases only for instruments 1 and 2, with 10148/10149 and
                    // 10150/10151; any other instrument leaves the code unset.
                    case 48:
                        switch (f_objTagData.m_nInstrumentId)
                        {
                            case 1:
                                switch (f_nMarketOrBestFive)
                                {
                                    case 0:
                                    case 1:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = 10148;
                                        else
                                            _objHdr.m_nMsgCode = 10149;
                                        break;
                                }
                                break;
                            case 2:
                                switch (f_nMarketOrBestFive)
                                {
                                    case 0:
                                    case 1:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = 10150;
                                        else
                                            _objHdr.m_nMsgCode = 10151;
                                        break;
                                }
                                break;
                        }
                        break;

                    // Segment 12 is the only segment that never looks at the instrument id: any
                    // instrument, positive or negative, gets 10034 to add or 10035 to delete, as
                    // long as the flag is 0 or 1.
                    case 12:
                        switch (f_nMarketOrBestFive)
                        {
                            case 0:
                            case 1:
                                if (f_nAddDelete == 0)
                                    _objHdr.m_nMsgCode = 10034;
                                else
                                    _objHdr.m_nMsgCode = 10035;
                                break;
                        }
                        break;

                    // Segment 7 takes every code from named constants in
                    // Constants.CInfoFeedConstants rather than from literals. Each of instruments
                    // 1, 2 and 3 has a TOUCHLINE pair for flag 0 and a BESTFIVE pair for flag 1;
                    // the numeric values live in that class.
                    case 7:
                        switch (f_objTagData.m_nInstrumentId)
                        {
                            case 1:
                                switch (f_nMarketOrBestFive)
                                {
                                    case 0:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = Constants.CInfoFeedConstants.LME_METAL_TOUCHLINE_CNTRLBCAST_ADD_REQ;
                                        else
                                            _objHdr.m_nMsgCode = Constants.CInfoFeedConstants.LME_METAL_TOUCHLINE_CNTRLBCAST_DEL_REQ;
                                        break;
                                    case 1:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = Constants.CInfoFeedConstants.LME_METAL_BESTFIVE_CNTRLBCAST_ADD_REQ;
                                        else
                                            _objHdr.m_nMsgCode = Constants.CInfoFeedConstants.LME_METAL_BESTFIVE_CNTRLBCAST_DEL_REQ;
                                        break;
                                }
                                break;
                            case 2:
                                switch (f_nMarketOrBestFive)
                                {
                                    case 0:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = Constants.CInfoFeedConstants.LME_PLASTIC_TOUCHLINE_CNTRLBCAST_ADD_REQ;
                                        else
                                            _objHdr.m_nMsgCode = Constants.CInfoFeedConstants.LME_PLASTIC_TOUCHLINE_CNTRLBCAST_DEL_REQ;
                                        break;
                                    case 1:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = Constants.CInfoFeedConstants.LME_PLASTIC_BESTFIVE_CNTRLBCAST_ADD_REQ;
                                        else
                                            _objHdr.m_nMsgCode = Constants.CInfoFeedConstants.LME_PLASTIC_BESTFIVE_CNTRLBCAST_DEL_REQ;
                                        break;
                                }
                                break;
                            case 3:
                                switch (f_nMarketOrBestFive)
                                {
                                    case 0:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = Constants.CInfoFeedConstants.LME_STEEL_TOUCHLINE_CNTRLBCAST_ADD_REQ;
                                        else
                                            _objHdr.m_nMsgCode = Constants.CInfoFeedConstants.LME_STEEL_TOUCHLINE_CNTRLBCAST_DEL_REQ;
                                        break;
                                    case 1:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = Constants.CInfoFeedConstants.LME_STEEL_BESTFIVE_CNTRLBCAST_ADD_REQ;
                                        else
                                            _objHdr.m_nMsgCode = Constants.CInfoFeedConstants.LME_STEEL_BESTFIVE_CNTRLBCAST_DEL_REQ;
                                        break;
                                }
                                break;
                        }
                        break;

                    // Segment 49 has cases only for instruments 1 and 2, using 10152/10153 and
                    // 10154/10155, one pair per instrument shared by both views.
                    case 49:
                        switch (f_objTagData.m_nInstrumentId)
                        {
                            case 1:
                                switch (f_nMarketOrBestFive)
                                {
                                    case 0:
                                    case 1:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = 10152;
                                        else
                                            _objHdr.m_nMsgCode = 10153;
                                        break;
                                }
                                break;
                            case 2:
                                switch (f_nMarketOrBestFive)
                                {
                                    case 0:
                                    case 1:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = 10154;
                                        else
                                            _objHdr.m_nMsgCode = 10155;
                                        break;
                                }
                                break;
                        }
                        break;

                    // Segment 50 gives instruments 1 to 4 consecutive pairs, from 10156/10157 for
                    // instrument 1 up to 10162/10163 for instrument 4, each shared by both views.
                    case 50:
                        switch (f_objTagData.m_nInstrumentId)
                        {
                            case 1:
                                switch (f_nMarketOrBestFive)
                                {
                                    case 0:
                                    case 1:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = 10156;
                                        else
                                            _objHdr.m_nMsgCode = 10157;
                                        break;
                                }
                                break;
                            case 2:
                                switch (f_nMarketOrBestFive)
                                {
                                    case 0:
                                    case 1:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = 10158;
                                        else
                                            _objHdr.m_nMsgCode = 10159;
                                        break;
                                }
                                break;
                            case 3:
                                switch (f_nMarketOrBestFive)
                                {
                                    case 0:
                                    case 1:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = 10160;
                                        else
                                            _objHdr.m_nMsgCode = 10161;
                                        break;
                                }
                                break;
                            case 4:
                                switch (f_nMarketOrBestFive)
                                {
                                    case 0:
                                    case 1:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = 10162;
                                        else
                                            _objHdr.m_nMsgCode = 10163;
                                        break;
                                }
                                break;
                        }
                        break;

                    // Segment 4 shares one code pair between both views for instruments 1, 2 and
                    // 4. Instrument -1 uses the flag-independent pair 40002/40003, and instrument
                    // 3 has no case, so its code is left unset.
                    case 4:
                        switch (f_objTagData.m_nInstrumentId)
                        {
                            case 1:
                                switch (f_nMarketOrBestFive)
                                {
                                    case 0:
                                    case 1:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = 10010;
                                        else
                                            _objHdr.m_nMsgCode = 10011;
                                        break;
                                }
                                break;
                            case 2:
                                switch (f_nMarketOrBestFive)
                                {
                                    case 0:
                                    case 1:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = 10012;
                                        else
                                            _objHdr.m_nMsgCode = 10013;
                                        break;
                                }
                                break;
                            case -1:
                                if (f_nAddDelete == 0)
                                    _objHdr.m_nMsgCode = 40002;
                                else
                                    _objHdr.m_nMsgCode = 40003;
                                break;
                            case 4:
                                switch (f_nMarketOrBestFive)
                                {
                                    case 0:
                                    case 1:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = 10126;
                                        else
                                            _objHdr.m_nMsgCode = 10127;
                                        break;
                                }
                                break;
                        }
                        break;

                    // Segment 2 splits instrument 1 by view: flag 0 gives 10102/10103 and flag 1
                    // gives 10016/10017. Instrument 2 shares 10014/10015 for both views.
                    case 2:
                        switch (f_objTagData.m_nInstrumentId)
                        {
                            case 1:
                                switch (f_nMarketOrBestFive)
                                {
                                    case 0:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = 10102;
                                        else
                                            _objHdr.m_nMsgCode = 10103;
                                        break;
                                    case 1:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = 10016;
                                        else
                                            _objHdr.m_nMsgCode = 10017;
                                        break;
                                }
                                break;
                            case 2:
                                switch (f_nMarketOrBestFive)
                                {
                                    case 0:
                                    case 1:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = 10014;
                                        else
                                            _objHdr.m_nMsgCode = 10015;
                                        break;
                                }
                                break;
                            case -1:
                                if (f_nAddDelete == 0)
                                    _objHdr.m_nMsgCode = 40006;
                                else
                                    _objHdr.m_nMsgCode = 40007;
                                break;
                            // Instrument -2 reaches this case with its sign kept, since only -1
                            // and -3 were negated for the header's instrument type; the switch
                            // still sees -2 and picks 40004/40005.
                            case -2:
                                if (f_nAddDelete == 0)
                                    _objHdr.m_nMsgCode = 40004;
                                else
                                    _objHdr.m_nMsgCode = 40005;
                                break;
                        }
                        break;

                    // Segments 10, 56, 55, 52, 54, 5, 8, 45, 57, 13 and 60 handle only instrument
                    // 1, through an if rather than a switch; any other instrument leaves the code
                    // unset. Segment 10 splits by view, using 10188/10189 for market watch and
                    // 10062/10063 for best five.
                    case 10:
                        if (f_objTagData.m_nInstrumentId == 1)
                        {
                            switch (f_nMarketOrBestFive)
                            {
                                case 0:
                                    if (f_nAddDelete == 0)
                                        _objHdr.m_nMsgCode = 10188;
                                    else
                                        _objHdr.m_nMsgCode = 10189;
                                    break;
                                case 1:
                                    if (f_nAddDelete == 0)
                                        _objHdr.m_nMsgCode = 10062;
                                    else
                                        _objHdr.m_nMsgCode = 10063;
                                    break;
                            }
                        }
                        break;

                    // In segments 56, 55, 52, 54 and 60, the best-five pair sits two below the
                    // market-watch pair. For example, segment 56 subscribes market watch with
                    // 10212 and best five with 10210.
                    case 56:
                        if (f_objTagData.m_nInstrumentId == 1)
                        {
                            switch (f_nMarketOrBestFive)
                            {
                                case 0:
                                    if (f_nAddDelete == 0)
                                        _objHdr.m_nMsgCode = 10212;
                                    else
                                        _objHdr.m_nMsgCode = 10213;
                                    break;
                                case 1:
                                    if (f_nAddDelete == 0)
                                        _objHdr.m_nMsgCode = 10210;
                                    else
                                        _objHdr.m_nMsgCode = 10211;
                                    break;
                            }
                        }
                        break;

                    case 55:
                        if (f_objTagData.m_nInstrumentId == 1)
                        {
                            switch (f_nMarketOrBestFive)
                            {
                                case 0:
                                    if (f_nAddDelete == 0)
                                        _objHdr.m_nMsgCode = 10208;
                                    else
                                        _objHdr.m_nMsgCode = 10209;
                                    break;
                                case 1:
                                    if (f_nAddDelete == 0)
                                        _objHdr.m_nMsgCode = 10206;
                                    else
                                        _objHdr.m_nMsgCode = 10207;
                                    break;
                            }
                        }
                        break;

                    case 52:
                        if (f_objTagData.m_nInstrumentId == 1)
                        {
                            switch (f_nMarketOrBestFive)
                            {
                                case 0:
                                    if (f_nAddDelete == 0)
                                        _objHdr.m_nMsgCode = 10204;
                                    else
                                        _objHdr.m_nMsgCode = 10205;
                                    break;
                                case 1:
                                    if (f_nAddDelete == 0)
                                        _objHdr.m_nMsgCode = 10202;
                                    else
                                        _objHdr.m_nMsgCode = 10203;
                                    break;
                            }
                        }
                        break;

                    case 54:
                        if (f_objTagData.m_nInstrumentId == 1)
                        {
                            switch (f_nMarketOrBestFive)
                            {
                                case 0:
                                    if (f_nAddDelete == 0)
                                        _objHdr.m_nMsgCode = 10196;
                                    else
                                        _objHdr.m_nMsgCode = 10197;
                                    break;
                                case 1:
                                    if (f_nAddDelete == 0)
                                        _objHdr.m_nMsgCode = 10194;
                                    else
                                        _objHdr.m_nMsgCode = 10195;
                                    break;
                            }
                        }
                        break;

                    // Segment 9 handles negative instruments the same way segment 2 does: -1 and
                    // -2 each have their own pair (40010/40011 and 40008/40009), chosen by add or
                    // delete only.
                    case 9:
                        switch (f_objTagData.m_nInstrumentId)
                        {
                            case 1:
                                switch (f_nMarketOrBestFive)
                                {
                                    case 0:
                                    case 1:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = 10027;
                                        else
                                            _objHdr.m_nMsgCode = 10028;
                                        break;
                                }
                                break;
                            case 2:
                                switch (f_nMarketOrBestFive)
                                {
                                    case 0:
                                    case 1:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = 10029;
                                        else
                                            _objHdr.m_nMsgCode = 10030;
                                        break;
                                }
                                break;
                            case -1:
                                if (f_nAddDelete == 0)
                                    _objHdr.m_nMsgCode = 40010;
                                else
                                    _objHdr.m_nMsgCode = 40011;
                                break;
                            case -2:
                                if (f_nAddDelete == 0)
                                    _objHdr.m_nMsgCode = 40008;
                                else
                                    _objHdr.m_nMsgCode = 40009;
                                break;
                        }
                        break;

                    // Segment 34 has the most branches. Instruments 1, 2, 3 and 4 each pick
                    // different codes for market watch and best five, some as literals and some as
                    // named constants. Instrument -3 uses 40026/40027 regardless of the flag; -3
                    // is negated only in the header's type field, so the switch here still needs
                    // the negative case label.
                    case 34:
                        switch (f_objTagData.m_nInstrumentId)
                        {
                            case 1:
                                switch (f_nMarketOrBestFive)
                                {
                                    case 0:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = 10090;
                                        else
                                            _objHdr.m_nMsgCode = 10091;
                                        break;
                                    case 1:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = Constants.CInfoFeedConstants.INFOFEED_USER_MCXSXFAO_CNTRLBCAST_ADD_REQ;
                                        else
                                            _objHdr.m_nMsgCode = Constants.CInfoFeedConstants.INFOFEED_USER_MCXSXFAO_CNTRLBCAST_DEL_REQ;
                                        break;
                                }
                                break;
                            case 2:
                                switch (f_nMarketOrBestFive)
                                {
                                    case 0:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = Constants.CInfoFeedConstants.MCXSX_IRF_TOUCHLINE_CNTRLBCAST_ADD_REQ;
                                        else
                                            _objHdr.m_nMsgCode = Constants.CInfoFeedConstants.MCXSX_IRF_TOUCHLINE_CNTRLBCAST_DEL_REQ;
                                        break;
                                    case 1:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = Constants.CInfoFeedConstants.MCXSX_IRF_BESTFIVE_CNTRLBCAST_ADD_REQ;
                                        else
                                            _objHdr.m_nMsgCode = Constants.CInfoFeedConstants.MCXSX_IRF_BESTFIVE_CNTRLBCAST_DEL_REQ;
                                        break;
                                }
                                break;
                            case 3:
                                switch (f_nMarketOrBestFive)
                                {
                                    case 0:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = 10274;
                                        else
                                            _objHdr.m_nMsgCode = 10275;
                                        break;
                                    case 1:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = 10272;
                                        else
                                            _objHdr.m_nMsgCode = 10273;
                                        break;
                                }
                                break;
                            case -3:
                                if (f_nAddDelete == 0)
                                    _objHdr.m_nMsgCode = 40026;
                                else
                                    _objHdr.m_nMsgCode = 40027;
                                break;
                            case 4:
                                switch (f_nMarketOrBestFive)
                                {
                                    case 0:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = 10278;
                                        else
                                            _objHdr.m_nMsgCode = 10279;
                                        break;
                                    case 1:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = 10276;
                                        else
                                            _objHdr.m_nMsgCode = 10277;
                                        break;
                                }
                                break;
                        }
                        break;

                    // Segment 35 handles only instruments 1 and 2, and both split by view. The
                    // best-five codes and instrument 2's touchline codes come from named
                    // constants.
                    case 35:
                        switch (f_objTagData.m_nInstrumentId)
                        {
                            case 1:
                                switch (f_nMarketOrBestFive)
                                {
                                    case 0:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = 10092;
                                        else
                                            _objHdr.m_nMsgCode = 10093;
                                        break;
                                    case 1:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = Constants.CInfoFeedConstants.INFOFEED_USER_NSECURFAO_CNTRLBCAST_ADD_REQ;
                                        else
                                            _objHdr.m_nMsgCode = Constants.CInfoFeedConstants.INFOFEED_USER_NSECURFAO_CNTRLBCAST_DEL_REQ;
                                        break;
                                }
                                break;
                            case 2:
                                switch (f_nMarketOrBestFive)
                                {
                                    case 0:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = Constants.CInfoFeedConstants.NCXIRD_TOUCHLINE_CNTRLBCAST_ADD_REQ;
                                        else
                                            _objHdr.m_nMsgCode = Constants.CInfoFeedConstants.NCXIRD_TOUCHLINE_CNTRLBCAST_DEL_REQ;
                                        break;
                                    case 1:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = Constants.CInfoFeedConstants.NCXIRD_BESTFIVE_ADD_REQ;
                                        else
                                            _objHdr.m_nMsgCode = Constants.CInfoFeedConstants.NCXIRD_BESTFIVE_DEL_REQ;
                                        break;
                                }
                                break;
                        }
                        break;

                    // Segments 5, 8, 45 and 57 share one code pair between both views. For
                    // example, segment 5 subscribes with 10021 and stops with 10022.
                    case 5:
                        if (f_objTagData.m_nInstrumentId == 1)
                        {
                            switch (f_nMarketOrBestFive)
                            {
                                case 0:
                                case 1:
                                    if (f_nAddDelete == 0)
                                        _objHdr.m_nMsgCode = 10021;
                                    else
                                        _objHdr.m_nMsgCode = 10022;
                                    break;
                            }
                        }
                        break;

                    case 8:
                        if (f_objTagData.m_nInstrumentId == 1)
                        {
                            switch (f_nMarketOrBestFive)
                            {
                                case 0:
                                case 1:
                                    if (f_nAddDelete == 0)
                                        _objHdr.m_nMsgCode = 10025;
                                    else
                                        _objHdr.m_nMsgCode = 10026;
                                    break;
                            }
                        }
                        break;

                    case 45:
                        if (f_objTagData.m_nInstrumentId == 1)
                        {
                            switch (f_nMarketOrBestFive)
                            {
                                case 0:
                                case 1:
                                    if (f_nAddDelete == 0)
                                        _objHdr.m_nMsgCode = 10140;
                                    else
                                        _objHdr.m_nMsgCode = 10141;
                                    break;
                            }
                        }
                        break;

                    case 57:
                        if (f_objTagData.m_nInstrumentId == 1)
                        {
                            switch (f_nMarketOrBestFive)
                            {
                                case 0:
                                case 1:
                                    if (f_nAddDelete == 0)
                                        _objHdr.m_nMsgCode = 10254;
                                    else
                                        _objHdr.m_nMsgCode = 10255;
                                    break;
                            }
                        }
                        break;

                    // Segment 13 uses the PRECIOUSMETAL touchline constants for both flag 0 and
                    // flag 1, so a best-five request here goes out with the touchline code.
                    case 13:
                        if (f_objTagData.m_nInstrumentId == 1)
                        {
                            switch (f_nMarketOrBestFive)
                            {
                                case 0:
                                case 1:
                                    if (f_nAddDelete == 0)
                                        _objHdr.m_nMsgCode = Constants.CInfoFeedConstants.PRECIOUSMETAL_TOUCHLINE_CNTRLBCAST_ADD_REQ;
                                    else
                                        _objHdr.m_nMsgCode = Constants.CInfoFeedConstants.PRECIOUSMETAL_TOUCHLINE_CNTRLBCAST_DEL_REQ;
                                    break;
                            }
                        }
                        break;

                    // Segment 17 splits instrument 1 by view, taking a named constant for best
                    // five. Instrument 3 shares 10074/10075 for both views, and instrument 2 has
                    // no case.
                    case 17:
                        switch (f_objTagData.m_nInstrumentId)
                        {
                            case 1:
                                switch (f_nMarketOrBestFive)
                                {
                                    case 0:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = 10038;
                                        else
                                            _objHdr.m_nMsgCode = 10039;
                                        break;
                                    case 1:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = Constants.CInfoFeedConstants.INFOFEED_USER_TPCONTRIBUTORSFOREXSPOT_CNTRLBCAST_ADD_REQ;
                                        else
                                            _objHdr.m_nMsgCode = Constants.CInfoFeedConstants.INFOFEED_USER_TPCONTRIBUTORSFOREXSPOT_CNTRLBCAST_DEL_REQ;
                                        break;
                                }
                                break;
                            case 3:
                                switch (f_nMarketOrBestFive)
                                {
                                    case 0:
                                    case 1:
                                        if (f_nAddDelete == 0)
                                            _objHdr.m_nMsgCode = 10074;
                                        else
                                            _objHdr.m_nMsgCode = 10075;
                                        break;
                                }
                                break;
                        }
                        break;

                    case 60:
                        if (f_objTagData.m_nInstrumentId == 1)
                        {
                            switch (f_nMarketOrBestFive)
                            {
                                case 0:
                                    if (f_nAddDelete == 0)
                                        _objHdr.m_nMsgCode = 10270;
                                    else
                                        _objHdr.m_nMsgCode = 10271;
                                    break;
                                case 1:
                                    if (f_nAddDelete == 0)
                                        _objHdr.m_nMsgCode = 10268;
                                    else
                                        _objHdr.m_nMsgCode = 10269;
                                    break;
                            }
                        }
                        break;
                }

                // Serialization runs even when no case matched, so an unmatched combination still
                // returns a full header rather than null; only an exception yields null.
                _byData = _objHdr.ToByteArray();
            }
            catch (Exception ex)
            {
                // Any failure while building or serializing is logged with the full exception text
                // and turned into a null result instead of being rethrown, so callers never
                // receive the exception itself.
                AppConstants.PrintLog("FormatHeader " + ex.ToString());
                _byData = null;
            }

            return _byData;
        }

        /// <summary>
        /// This functions prepares chart request string, sends it to server and decodes graph from server response
        /// </summary>
        public void SendGraphRequest(int f_nHeight, int f_nWidth, int f_nInstrumentID, int f_nSegmentID, string f_strKey, int f_nChartType, int f_nChartDuration)
        {
            // The request, the reply and the image decoding all run synchronously on the calling
            // thread. Network errors, error status codes and unreadable images all end in the
            // catch below, where they are only logged; in those cases no new image reaches the
            // graph window.
            try
            {
                string _strData = string.Empty;
                // The request string starts with whatever AppendUserIdSessionId returns for an
                // empty input. The chart fields are appended straight after it, so any separator
                // between that prefix and the first field has to come from that method.
                _strData = AppendUserIdSessionId(_strData);

                // Fields are written as numeric-tag=value pairs separated by '|'. For segment 2,
                // instrument 1, key ABC, width 400, height 300, chart type 1 and duration 5, the
                // tail becomes 1=2|29=1|45=ABC|2=400|3=300|4=1|5=5, with no '|' after the last
                // field. The key is inserted exactly as passed.
                System.Text.StringBuilder _strbldr = new System.Text.StringBuilder(_strData);

                //segment id
                _strbldr.Append("1").Append('=').Append(f_nSegmentID).Append('|');

                //instrument id
                _strbldr.Append("29").Append('=').Append(f_nInstrumentID).Append('|');

                //key
                _strbldr.Append("45").Append('=').Append(f_strKey).Append('|');

                //width
                _strbldr.Append("2").Append('=').Append(f_nWidth).Append('|');

                //height
                _strbldr.Append("3").Append('=').Append(f_nHeight).Append('|');

                //chart type
                _strbldr.Append("4").Append('=').Append(f_nChartType).Append('|');

                //chart duration
                _strbldr.Append("5").Append('=').Append(f_nChartDuration);


                _strData = _strbldr.ToString();

                // The path is the configured virtual directory followed by the graph page
                // constant. The next line joins it directly to the server name with no separator,
                // so one of the two settings has to supply the '/' between host and path.
                string _strGraphRequestURL = AppConstants.m_objAppSettings.m_strVirtualDirectory + AppConstants.STR_URL_Graph;

                // The scheme is fixed to plain http here, whatever the server name setting holds.
                HttpWebRequest _objHttpRequest = (HttpWebRequest)WebRequest.Create("http://" + AppConstants.m_objAppSettings.m_strWebServerName + _strGraphRequestURL);

                _objHttpRequest.Method = "POST";
                // The body is the UTF-8 encoding of the request string, sent as raw octets rather
                // than as form data.
                byte[] _byData = Encoding.UTF8.GetBytes(_strData);
                _objHttpRequest.ContentType = "application/octet-stream";
                // ContentLength is the byte count of the encoded body, not the string length, so
                // multi-byte characters in the key are counted correctly. HttpWebRequest requires
                // it to be set before GetRequestStream is opened.
                _objHttpRequest.ContentLength = _byData.Length;
                Stream _objReqInStrm = _objHttpRequest.GetRequestStream();
                _objReqInStrm.Write(_byData, 0, _byData.Length);
                // Closing the request stream completes the body; GetResponse is only called after
                // that.
                _objReqInStrm.Close();

                // HttpWebRequest throws a WebException for error status codes, so those go
                // straight to the catch block and get logged.
                HttpWebResponse _objHttpWebResponse = (HttpWebResponse)_objHttpRequest.GetResponse();

                // Any response whose status description, trimmed, is not exactly OK is dropped,
                // and the method returns without telling the user.
                if ((_objHttpWebResponse.StatusDescription.ToString().Trim().Equals("OK")) == false)
                    return;

                Stream _objRespStrm = _objHttpWebResponse.GetResponseStream();

                {
                    // A zero Content-Length is read as "no image for this scrip": the user is told
                    // through the graph window and nothing is decoded. When the header is absent,
                    // HttpWebResponse reports -1, which does not match this test, so decoding is
                    // attempted.
                    if (_objHttpWebResponse.ContentLength == 0)
                    {
                        AppConstants.fGraph.SetStatusMsg("Graph is not available for this scrip");
                        _objRespStrm.Close();
                        return;
                    }
                }

                // GDI+ needs the source stream to stay open for the life of a Bitmap built from
                // it. The image is therefore decoded into a temporary Bitmap and copied into an
                // independent one. The temporary is disposed by the using block, and the copy no
                // longer depends on the stream. A body that is not a valid image makes the Bitmap
                // constructor throw, which lands in the catch.
                Bitmap _objBmp;
                using (Bitmap _objTmpBmp = new Bitmap(_objRespStrm))
                    _objBmp = new Bitmap(_objTmpBmp);

                // The response stream is closed only after the copy exists, because the temporary
                // bitmap reads from it until then.
                _objRespStrm.Close();

                // The finished bitmap is passed to the graph window only if one exists; nothing in
                // this method disposes _objBmp after the hand-off.
                if (AppConstants.fGraph != null)
                    AppConstants.fGraph.SetGraph(_objBmp);
            }
            catch (Exception ex)
            {
                // Logs through WriteLog, unlike FormatHeader, which uses PrintLog.
                AppConstants.WriteLog("ProcessMessage SendGraphRequest " + ex.ToString());
            }
        }

        /// <summary>
        /// Builds the same kind of request string as SendGraphRequest, but with only segment,
        /// instrument, key and duration, and passes it to a new DownloadHTTP object instead of
        /// posting it itself. Returns true when the string was built and the DownloadHTTP
        /// constructor returned, and false after logging any exception. The result says nothing
        /// about whether the download later succeeds.
        /// </summary>
        public bool SendInteractiveChartRequest(int f_nInstrumentID, int f_nSegmentID, string f_strKey, int f_nChartDuration)
        {
            try
            {
                string _strData = string.Empty;
                // Same session prefix as in SendGraphRequest; the chart fields are appended right
                // after whatever it returns.
                _strData = AppendUserIdSessionId(_strData);

                System.Text.StringBuilder _strbldr = new System.Text.StringBuilder(_strData);

                //segment id
                _strbldr.Append("1").Append('=').Append(f_nSegmentID).Append('|');

                //instrument id
                _strbldr.Append("29").Append('=').Append(f_nInstrumentID).Append('|');

                //key
                _strbldr.Append("45").Append('=').Append(f_strKey).Append('|');

                // Duration uses tag 5, as in SendGraphRequest, and is the last field, so it has no
                // trailing '|'. For segment 2, instrument 1, key ABC and duration 5, the tail is
                // 1=2|29=1|45=ABC|5=5.
                _strbldr.Append("5").Append('=').Append(f_nChartDuration);


                _strData = _strbldr.ToString();

                // Same virtual directory as the static graph, but a different page constant; the
                // same rule about the '/' between host and path applies.
                string _strGraphRequestURL = AppConstants.m_objAppSettings.m_strVirtualDirectory + AppConstants.STR_URL_InteractiveChart;

                // The server name and path go to DownloadHTTP separately, with no scheme added
                // here, whereas SendGraphRequest builds the http URL itself. The new object is
                // stored in the shared AppConstants.m_objDownloadHTTP field, replacing any
                // reference kept from an earlier call.
                AppConstants.m_objDownloadHTTP = new DownloadHTTP(AppConstants.m_objAppSettings.m_strWebServerName, _strGraphRequestURL, _strData);

                // Reaching this line only means construction finished; no reply has been checked
                // at this point.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, whether from the prefix, the settings lookup or the DownloadHTTP
                // constructor, is logged and reported to the caller as false.
                AppConstants.WriteLog("ProcessMessage SendInteractiveChartRequest " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// This function sends Real Time Touch Line Requests for given number of scrips in the current profile.
        /// </summary>
        /// <param name="f_nStart">Index of the first scrip among the touchline list</param>
        /// <param name="f_nCount">Number of scrips</param>
        /// <param name="f_nAddDelete">
        /// 0 - Subscribe the Touchline feed
        /// 1 - Unsubscribe the Touchline Feed
        /// </param>
        public void SendRealTimeTouchLineRequest(int f_nStart, int f_nCount, int f_nAddDelete)
        {
            // The profile and its tag list are read without null checks, so this method needs
            // AppConstants.m_objCurrentProfile and its m_TagDataList to be set.
            // SendRealTimeTouchLineStartStopRequest below checks both before use.
            TagData[] _objTagDataArray = AppConstants.m_objCurrentProfile.m_TagDataList;

            // _nCount only counts passes; the scrip index is f_nStart, which advances once per
            // pass. The scrips at indexes f_nStart through f_nStart + f_nCount - 1 are handled,
            // and all of them must exist in the list. For example, start 3 and count 4 touch
            // indexes 3, 4, 5 and 6. A count of zero or less sends nothing.
            for (int _nCount = 0; _nCount < f_nCount; _nCount++)
            {
                // 0 subscribes and any other value unsubscribes, and the choice holds for the
                // whole range.
                if (f_nAddDelete == 0)
                {
                    // Each scrip gets its own request, in list order, with 0 as the second
                    // argument, the same value the five-scrip method below passes.
                    SendStartRealTimeRequest(_objTagDataArray[f_nStart], 0);
                }
                else
                {
                    SendStopRealTimeRequest(_objTagDataArray[f_nStart], 0);
                }

                // f_nStart is a value parameter, so advancing it only changes this local copy; the
                // caller's start index is untouched.
                f_nStart++;
            }
        }

        /// <summary>
        /// This function sends Start / Stop Real Time Touch Line Requests for specified 5 scrips in the current profile
        /// </summary>
        /// <param name="f_nStart">Index of the first scrip among the touchline list</param>
        /// <param name="f_nAddDelete">
        /// 0 - Subscribe the Touchline feed
        /// 1 - Unsubscribe the Touchline Feed
        /// </param>
        public void SendRealTimeTouchLineStartStopRequest(int f_nStart, int f_nAddDelete)
        {
            // Returns without sending anything when there is no current profile or no tag list, so
            // this method can be called before a profile is loaded.
            if (AppConstants.m_objCurrentProfile == null)
                return;

            if (AppConstants.m_objCurrentProfile.m_TagDataList == null)
                return;

            TagData[] _objTagDataArray = AppConstants.m_objCurrentProfile.m_TagDataList;

            // _nLastIndex is the list length, one past the last valid index.
            int _nLastIndex = _objTagDataArray.Length;
            // At most five scrips are handled per call.
            int _nCount = 5;

            // Near the end of the list, the count shrinks to what is left. With 12 scrips and
            // start 10, the count becomes 2 and indexes 10 and 11 are sent; with start 12 or more,
            // it is zero or negative and the loop does not run.
            if ((_nLastIndex - f_nStart) < 5)
                _nCount = _nLastIndex - f_nStart;

            for (int _nIndex = 0; _nIndex < _nCount; _nIndex++)
            {
                // Any nonzero f_nAddDelete stops the feeds, as in SendRealTimeTouchLineRequest.
                if (f_nAddDelete == 0)
                {
                    SendStartRealTimeRequest(_objTagDataArray[f_nStart], 0);
                }
                else
                {
                    SendStopRealTimeRequest(_objTagDataArray[f_nStart], 0);
                }

                // Moves the local index to the next scrip in the block; the caller's f_nStart is
                // not changed.
                f_nStart++;
            }
        }
    }
}
