/*
 * Integer constants for currency futures-and-options feed parsing, under NSECUR-prefixed names:
 * instrument, symbol and option-type lengths, depth-level counts and instrument type codes.
 */
using System;

namespace SOLRILIN.Constants
{
    public class CInfoFeedNCXFAOConstants
    {
        public const Int32 INFOFEED_NSECURFAO_INSTRUMENT_LENGTH = 6;
        public const Int32 INFOFEED_NSECURFAO_SYMBOL_LENGTH = 10;        
        public const Int32 INFOFEED_NSECURFAO_OPTION_TYPE = 2;
        public const Int32 INFOFEED_NSECURFAO_BESTFIVE_BESTBUY = 5;
        public const Int32 INFOFEED_NSECURFAO_TOUCHLINE_BESTSELL= 1;

        public const Int32 INFOFEED_NSECUR_FUTURES_INSTRUMENTTYPE = 1;
        public const Int32 INFOFEED_NSECUR_IRD_INSTRUMENTTYPE= 2;
        
    }
}
