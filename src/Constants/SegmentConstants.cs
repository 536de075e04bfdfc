/*
 * Holds fixed lengths for COMEX symbol and option type fields.
 */
using System;

namespace SOLRILIN.Constants
{
    public class SegmentConstants
    {
        public const Int32 INFOFEED_COMEX_SYMBOL_LEN = 20;
        public const Int32 INFOFEED_COMEX_OPTION_TYPE_LEN = 2;
    }
}
