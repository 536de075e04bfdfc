/*
 * Integer constant for the precious-metal feed's symbol field length.
 */
using System;

namespace SOLRILIN.Constants
{
    public class CInfoFeedPreciousMetalConstants
    {
        public const Int32 INFOFEED_PRECIOUSMETAL_SYMBOL_LEN = 20;
    }
}
