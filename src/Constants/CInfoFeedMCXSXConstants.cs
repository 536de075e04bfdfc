/*
 * Integer constants used when parsing the MCX-SX feed. They cover field lengths for the general
 * records, instrument type codes, depth-level counts, and two separate sets of lengths for equity
 * and derivative records. The two sets reuse some widths, such as 12 for the symbol and 30 for the
 * last-traded time.
 */
using System;
namespace SOLRILIN.Constants
{
    public class CInfoFeedMCXSXConstants
    {
        public const Int32 INFOFEED_MCXSX_SYMBOL_LEN = 20;
        public const Int32 INFOFEED_MCXSX_LAST_TRADED_TIME_LEN = 25;
        public const Int32 INFOFEED_MCXSX_RATE_UNIT_LEN = 20;
        public const Int32 INFOFEED_MCXSX_OPTION_TYPE_LEN = 2;
        public const Int32 INFOFEED_MCXSX_INDEX_NAME_LEN = 20;       
        

        /// <summary>
        /// Instrument type codes: futures is 1 and spot is 2.
        /// </summary>
        public const Int32 INFOFEED_MCXSX_FUTURES_INSTRUMENTTYPE = 1;
        public const Int32 INFOFEED_MCXSX_SPOT_INSTRUMENTTYPE = 2;
        

        /// <summary>
        /// Depth-level counts of 1 for touchline and 5 for best five. These suit the
        /// iNoOfBestBuySell argument of tagInfoFeedACEFAOTouchline, where UpdateBestFiveLLF needs
        /// at least 5.
        /// </summary>
        public const Int32 INFOFEED_MCXSX_TOUCHLINE_BESTBUYSELL = 1;
        public const Int32 INFOFEED_MCXSX_BESTFIVE_BESTBUYSELL = 5;

        //EQ
        public const Int32 INFOFEED_MCXSE_EQ_SYMBOL_LEN = 12;
        /// <summary>
        /// Equity record lengths start here. The equity symbol length just above is 12, not the 20
        /// used for the general MCX-SX symbol.
        /// </summary>
        public const Int32 INFOFEED_MCXSE_EQ_SERIES_LEN = 2;
        public const Int32 INFOFEED_MCXSE_EQ_RESERVE_TL3_LEN = 2;
        public const Int32 INFOFEED_MCXSE_EQ_PRICE_QUOTATION_UNIT_LEN = 20;
        public const Int32 INFOFEED_MCXSE_EQ_INSTRUMENT_NAME_LEN = 10;
        public const Int32 INFOFEED_MCXSE_EQ_RESERVE_TL6_LEN = 10;
        public const Int32 INFOFEED_MCXSE_EQ_LAST_TRADED_TIME_LEN = 30;
        public const Int32 INFOFEED_MCXSE_EQ_INDEX_NAME_LEN = 12;

        //Derivative
        public const Int32 INFOFEED_MCXSE_DERIVATIVE_SYMBOL_LEN = 12; 
        /// <summary>
        /// Derivative record lengths share the equity widths for symbol (12), last-traded time
        /// (30), price quotation unit (20) and instrument name (10).
        /// </summary>
        public const Int32 INFOFEED_MCXSE_DERIVATIVE_OPTION_TYPE_LEN = 2;
        public const Int32 INFOFEED_MCXSE_DERIVATIVE_LAST_TRADED_TIME_LEN = 30;
        public const Int32 INFOFEED_MCXSE_DERIVATIVE_PRICE_QUOTATION_UNIT_LEN = 20; 
        public const Int32 INFOFEED_MCXSE_DERIVATIVE_INSTRUMENT_NAME_LEN = 10;
        public const Int32 INFOFEED_MCXSE_DERIVATIVE_RESERVED2_LEN = 2;
        public const Int32 INFOFEED_MCXSE_DERIVATIVE_PRODUCT_MONTH_LEN = 10;
        public const Int32 INFOFEED_MCXSE_DERIVATIVE_SERIES_LEN = 2;
    }
}
