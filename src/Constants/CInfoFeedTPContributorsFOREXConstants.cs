/*
 * Integer constants for the FOREX contributor feed: exchange symbol, composite symbol and source
 * field lengths, plus instrument codes.
 */
using System;

namespace SOLRILIN.Constants
{
    public class CInfoFeedTPContributorsFOREXConstants
    {
        public const Int32 INFOFEED_TPCONTRIBUTORS_FOREX_EXCHANGE_SYMBOL_LEN= 20;
        public const Int32 INFOFEED_TPCONTRIBUTORS_FOREX_COMPOSITE_SYMBOL_LEN = 40;
        public const Int32 INFOFEED_TPCONTRIBUTORS_FOREX_SOURCE_LEN = 20;

        /// <summary>
        /// Instrument codes 1 to 3 stand for spot, forward and cross-currency spot.
        /// </summary>
        public const Int32 TPCONTRIBUTORS_FOREX_SPOT_INST= 1;
        public const Int32 TPCONTRIBUTORS_FOREX_FWD_INST = 2;
        public const Int32 TPCONTRIBUTORS_FOREX_CROSS_CURRENCY_SPOT_INST = 3;
    }
}
