/*
 * Integer and string constants for NSE futures-and-options parsing: field lengths, instrument type
 * code, message lengths and instrument-name strings.
 */
using System;

namespace SOLRILIN.Constants
{
    public class CInfoFeedNSEFAOConstants
    {
        public const Int32 INFOFEED_NSEFAO_SYMBOL_LEN = 10;
        public const Int32 INFOFEED_NSEFAO_INSTRUMENT_LEN= 6;
        public const Int32 INFOFEED_NSEFAO_OPTION_TYPE= 2;

        public const Int32 INFOFEED_NSE_FAO_INSTRUMENTTYPE = 2;

        public const Int32 INFOFEED_NSE_FAO_TOUCHLINE_MESSAGE_LENGTH = 113;
        public const Int32 INFOFEED_NSE_FAO_OPENINTEREST_MESSAGE_LENGTH = 72;

        public const Int32 INFOFEED_NSEFAO_CNTRLBCAST_REQUEST_MESSAGE_LENGTH = 1190;
        public const Int32 INFOFEED_NSEFAO_PROFILE_REQUEST_MESSAGE_LENGTH = 23;

        /// <summary>
        /// Each instrument-name string is six characters long, which matches
        /// INFOFEED_NSEFAO_INSTRUMENT_LEN.
        /// </summary>
        public const String INFOFEED_NSEFAO_FUTSTK_MESSAGE = "FUTSTK";
        public const String INFOFEED_NSEFAO_FUTIDX_MESSAGE = "FUTIDX";
        public const String INFOFEED_NSEFAO_OPTSTK_MESSAGE = "OPTSTK";
        public const String INFOFEED_NSEFAO_OPTIDX_MESSAGE= "OPTIDX";

    }
}
