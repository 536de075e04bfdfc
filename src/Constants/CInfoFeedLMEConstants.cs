/*
 * Integer constants for the LME symbol and option-type field lengths.
 */
using System;

namespace SOLRILIN.Constants
{
    public class CInfoFeedLMEConstants
    {
        public const Int32 INFOFEED_LME_SYMBOL_LEN = 20;
        public const Int32 INFOFEED_LME_OPTION_TYPE_LEN = 2;
    }
}
