/*
 * Integer constants for NSE equity feed parsing: field lengths, the equity instrument type code,
 * and total lengths for touchline, index and request messages.
 */
using System;

namespace SOLRILIN.Constants
{
    public class CInfoFeedNSEEQConstants
    {
        public const Int32 INFOFEED_NSEEQ_SYMBOL_LEN = 10;
        public const Int32 INFOFEED_NSEEQ_SERIES_LEN = 2;
        public const Int32 INFOFEED_NSEEQ_INDEX_NAME_LEN = 17;
        public const Int32 INFOFEED_NSEEQ_MARKETTYPE_LEN = 1;
        public const Int32 INFOFEED_NSEEQ_SECURITY_STATUS_LEN = 1;

        public const Int32 INFOFEED_NSE_EQ_INSTRUMENTTYPE = 1;

        /// <summary>
        /// Whole-message lengths, as distinct from the per-field lengths above.
        /// </summary>
        public const Int32 INFOFEED_NSE_EQ_TOUCHLINE_MESSAGE_LENGTH = 102;            
        public const Int32 INFOFEED_NSE_EQ_INDEX_MESSAGE_LENGTH = 92;

        /// <summary>
        /// Request message lengths: control-broadcast and profile requests each have one size for
        /// equities and one for indices.
        /// </summary>
        public const Int32 INFOFEED_NSEEQ_CNTRLBCAST_REQUEST_MESSAGE_LENGTH = 440;
        public const Int32 INFOFEED_NSEEQ_PROFILE_REQUEST_MESSAGE_LENGTH = 8;
        public const Int32 INFOFEED_NSEEQ_INDICES_CNTRLBCAST_REQUEST_MESSAGE_LENGTH = 240;
        public const Int32 INFOFEED_NSEEQ_INDICES_PROFILE_REQUEST_MESSAGE_LENGTH = 4;
    }
}
