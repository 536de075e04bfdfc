/*
 * Integer constants for the NYMEX symbol and option-type field lengths.
 */
using System;
namespace SOLRILIN.Constants
{
    public class CInfoFeedNYMEXConstants
    {
        public const Int32 INFOFEED_NYMEX_SYMBOL_LEN = 20;
        public const Int32 INFOFEED_NYMEX_OPTION_TYPE_LEN = 2;
    }
}
