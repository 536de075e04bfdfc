/*
 * Holds integer constants for the BSE EQ info feed: field type values, a maximum index, an
 * instrument type and fixed field lengths.
 */
using System;

namespace SOLRILIN.Constants
{
    public class CInfoFeedBSEEQConstants
    {
        // Field Types
        public const Int32 INFOFEED_BSE_EQ_BESTFIVE_BESTBUYSELL = 5;
        public const Int32 INFOFEED_BSE_EQ_TOUCHLINE_BESTBUYSELL = 1;

        public const Int32 INFOFEED_BSE_EQ_MAX_INDEX = 50;

        public const Int32 INFOFEED_BSE_EQ_INSTRUMENTTYPE = 1;

        public const Int32 INFOFEED_BSE_EQ_INDEX_TIME_LEN = 8;

        public const Int32	INFOFEED_BSE_EQ_SCRIPID_LEN	= 12;
        public const Int32	INFOFEED_BSE_EQ_GROUPNAME_LEN = 2;
        public const Int32	INFOFEED_BSE_EQ_INDEX_NAME_LEN = 20;
    }
}
