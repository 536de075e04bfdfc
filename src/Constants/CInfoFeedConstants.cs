/*
 * Holds the fixed values of a binary info-feed protocol: text field widths, segment ids, message
 * codes for each segment, session request codes, subscription add/delete request codes, block
 * lengths, logon error codes, timeouts, status codes, user-facing error texts and the text
 * fragments of HTTP and proxy requests. Nothing here runs; other code reads these values by name.
 * Most members are const, so the compiler copies each value into every place that uses it, and
 * another assembly sees a changed value only after it is rebuilt. The members in the last region
 * are static fields instead, read at run time. Several names share one numeric value, which
 * matters wherever codes are compared or switched on.
 */
namespace SOLRILIN.Constants
{
    /// <summary>
    /// Members are reached through the class name; const members are implicitly static, so reading
    /// them needs no instance.
    /// </summary>
    public class CInfoFeedConstants    {
        #region CONSTANTS
        /// <summary>
        /// Widths of fixed-size text fields, each named after its field. INFOFEED_VERSION_LEN and
        /// INFOFEED_MESSAGE_VERSION_LEN are both 11, and the user id and password widths are both
        /// 15. Each is still a separate constant, so one can change without moving its twin.
        /// </summary>
        public const int INFOFEED_VERSION_LEN = 11;
        public const int INFOFEED_USER_ID_LEN = 15;
        public const int INFOFEED_USER_PASSWORD_LEN = 15;
        public const int INFOFEED_PRODUCT_VERSION_LEN = 20;
        public const int INFOFEED_IPADDRESS_LEN = 50;
        public const int INFOFEED_RESERVED_LEN = 50;
        public const int INFOFEED_INSTRUMENT_ALLOWED_LEN = 2000;
        public const int INFOFEED_MESSAGE_VERSION_LEN = 11;
        public const int INFOFEED_INSTRUMENT_LEN = 6;

        /// <summary>
        /// INFOFEED_GLOBAL_INST and INFOFEED_GLOBAL_SEGMENT_ID are both 1 but are different names;
        /// use the one whose meaning matches the field being set.
        /// </summary>
        public const int INFOFEED_GLOBAL_INST = 1;
        public const int INFOFEED_MOBILE_CLIENT = 4;

        /// <summary>
        /// Typed short, unlike most codes here, and numbered 1 to 6 with no gaps. They widen to int
        /// implicitly, so comparing one with an int compares as int.
        /// </summary>
        public const short INFOFEED_SERVER_CATEGORY = 1;
        public const short EXCHANGE_TICKER = 2;
        public const short EXCHANGE_NEWS = 3;
        public const short COMPANY_INFO = 4;
        public const short PRESS_NEWS = 5;
        public const short COUNTRY_NEWS =6;

        /// <summary>
        /// Segment ids 1 through 17 have no gaps, then the list jumps to 23 and 24. No segment id
        /// here uses 18 to 22. Check a new id against every existing one, because nothing in the
        /// language stops two constants from sharing a value.
        /// </summary>
        public const int INFOFEED_GLOBAL_SEGMENT_ID = 1;
        public const int INFOFEED_MCX_SEGMENT_ID = 2;
        public const int INFOFEED_BSE_SEGMENT_ID = 3;
        public const int INFOFEED_NSE_SEGMENT_ID = 4;
        public const int INFOFEED_COMEX_SEGMENT_ID = 5;
        public const int INFOFEED_DOWJONES_SEGMENT_ID = 6;
        public const int INFOFEED_LME_SEGMENT_ID = 7;
        public const int INFOFEED_NYMEX_SEGMENT_ID = 8;
        public const int INFOFEED_NCDEX_SEGMENT_ID = 9;
        public const int INFOFEED_DGCX_SEGMENT_ID = 10;
        public const int INFOFEED_TICKERWIRE_SEGMENT_ID = 11;
        public const int INFOFEED_INTL_FOREX_SEGMENT_ID = 12;
        public const int INFOFEED_PRECIOUSMETAL_SEGMENT_ID = 13;
        public const int INFOFEED_CORPORATEDATABASE_SEGMENT_ID = 14;
        public const int INFOFEED_NMCE_SEGMENT_ID = 15;
        public const int INFOFEED_DFM_SEGMENT_ID = 16;
        public const int INFOFEED_DOMESTICFOREX_SEGMENT_ID = 17;
        public const int INFOFEED_ADSM_SEGMENT_ID = 23;
        public const int INFOFEED_CCIL_SEGMENT_ID = 24;
		
		
        /// <summary>
        /// Message codes are numbered per segment. The value 1 appears for BSEEQ_TOUCHLINE_MSGCODE,
        /// MCX_TOUCHLINE_MSGCODE, INFOFEED_SGX_TOUCHLINE_MSG_CODE, INFOFEED_LME_BESTFIVE_MSG_CODE,
        /// the precious-metal, domestic-forex, DGCX, NMCE and ADSM touchline codes and others. A
        /// message code therefore names one message only when it is read together with its segment
        /// id.
        /// </summary>
        public const int BSEEQ_TOUCHLINE_MSGCODE = 1;
        public const int INFOFEED_BSEEQ_BESTFIVE_MSGCODE = 5000;
		public const int INFOFEED_BSEEQ_MULTIPLEINDICES_MSGCODE = 1907;
        public const int INFOFEED_BSE_EQ_INDICES_INFO_MSG_CODE = 5002;
		

        public const int MCX_TOUCHLINE_MSGCODE = 1;
        /// <summary>
        /// 209 is also the value of USER_MCX_TOUCHLINEINFO further down, so both names give the
        /// same number.
        /// </summary>
        public const int INFOFEED_MCX_BESTFIVE_MSGCODE = 209;
        public const int INFOFEED_MCX_MULTIPLEINDICES_MSGCODE = 210;

        public const int INFOFEED_NSEEQ_TOUCHLINEINFO_MSGCODE = 102;
        public const int INFOFEED_NSEEQ_MULTIPLEINDICES_MSGCODE = 104;
        public const int INFOFEED_NSEFAO_TOUCHLINEINFO_MSGCODE = 202;
        public const int INFOFEED_NSEFAO_OPEN_INTEREST_INFO_MSGCODE = 204;

        /// <summary>
        /// These two values reappear as COMEX_TOUCHLINE_MSGCODE (2000) and COMEX_INDEX_MSGCODE
        /// (2010) below. The pairs are separate constants, so keeping them equal means editing
        /// both.
        /// </summary>
        public const int INFOFEED_COMEX_TOUCHLINE_MSG_CODE = 2000;
        public const int INFOFEED_SGX_TOUCHLINE_MSG_CODE = 1;
        public const int INFOFEED_COMEX_INDEX_MSG_CODE = 2010;

        /// <summary>
        /// LME uses 1 for best five and 4 for touchline, the same two values as
        /// LIFFE_BESTFIVE_MSGCODE and LIFFE_TOUCHLINE_MSGCODE.
        /// </summary>
        public const int INFOFEED_LME_BESTFIVE_MSG_CODE = 1;
        public const int INFOFEED_LME_TOUCHLINE_MSG_CODE = 4;
        public const int INFOFEED_LME_INDEX_MSG_CODE = 1362;
        /// <summary>
        /// The NCDEX codes are 303, 305, 306 and 310; the touchline and open-interest codes follow
        /// the NSEFAO pattern of 202 and 204 one hundred higher.
        /// </summary>
        public const int INFOFEED_NCDEXFAO_TOUCHLINEINFO_MSGCODE = 303;
        public const int INFOFEED_NCDEXFAO_OPEN_INTEREST_INFO_MSGCODE = 305;
        public const int INFOFEED_NCDEX_SPOT_TOUCHLINE_MSG_CODE = 306;
        public const int INFOFEED_NCDEX_INDEX_MSG_CODE = 310;

        public const int INFOFEED_NYMEX_TOUCHLINE_MSG_CODE = 801;
        public const int INFOFEED_NYMEX_INDEX_MSG_CODE = 803;

        /// <summary>
        /// 1001 is also INTLFOREX_SPOT_TOUCHLINE_MSGCODE, declared with the other international
        /// forex values below.
        /// </summary>
        public const int INFOFEED_INTL_FOREX_TOUCHLINE_MSG_CODE = 1001;

        /// <summary>
        /// Both are 1, the same as PRECIOUSMETAL_TOUCHLINE_MSG_CODE further down.
        /// </summary>
        public const int INFOFEED_PRECIOUSMETAL_TOUCHLINE_MSG_CODE = 1  ;
        public const int INFOFEED_DOMESTIC_FOREX_TOUCHLINE_MSG_CODE = 1 ;

        /// <summary>
        /// DGCX codes run 1 to 4. DGCXFAO_BESTFIVE_MSG_CODE and DGCXFAO_TOUCHLINE_MSG_CODE below
        /// reuse 1 and 2 under other names, so the value alone doesn't show which of these names a
        /// received code matches.
        /// </summary>
        public const int INFOFEED_DGCX_TOUCHLINE_MSG_CODE = 1;
        public const int INFOFEED_DGCX_INDEX_MSG_CODE = 2;
        public const int INFOFEED_DGCX_MARKET_STATISTICS_MSG_CODE = 3;
        public const int INFOFEED_DGCX_SCRIP_MASTER_MSG_CODE = 4;


        public const int INFOFEED_NMCE_FAO_TOUCHLINE_MSG_CODE = 1;
        public const int INFOFEED_NMCE_SPOT_TOUCHLINE_MSG_CODE = 2;
        
        public const int INFOFEED_ADSM_TOUCHLINE_MSG_CODE = 1;
        public const int INFOFEED_ADSM_INDEX_MSG_CODE = 2;

        /// <summary>
        /// CCIL touchline codes are 2, 6, 10, 13 and 15. The value 2 is also
        /// CCIL_RBINDSOM_BESTFIVE_MSGCODE.
        /// </summary>
        public const int INFOFEED_CCIL_RBINDSOM_TOUCHLINE_MSG_CODE = 2;
        public const int INFOFEED_CCIL_RBINDSCALLMONEY_TOUCHLINE_MSG_CODE = 6;
        public const int INFOFEED_CCIL_CBLO_TOUCHLINE_MSG_CODE = 10;
        public const int INFOFEED_CCIL_REPO_TOUCHLINE_MSG_CODE = 13;
        public const int INFOFEED_CCIL_CALL_TOUCHLINE_MSG_CODE = 15;
		
		
        public const int INFOFEED_TPCONTRIBUTORSFOREXSPOT_TOUCHLINE_MSG_CODE = 1;
		
        public const int INFOFEED_NSECURFAO_OPEN_INTEREST_MSG_CODE = 5;   
        public const int INFOFEED_NSECURFAO_TOUCHLINE_MSG_CODE = 3;  
		
        public const int PRECIOUSMETAL_TOUCHLINE_MSG_CODE = 1;
        public const int NSECURFAO_TOUCHLINE_MSGCODE = 13;
        public const int COMEX_TOUCHLINE_MSGCODE = 2000;       
        public const int COMEX_INDEX_MSGCODE=2010;

        public const int DGCXFAO_BESTFIVE_MSG_CODE = 1;
        public const int DGCXFAO_TOUCHLINE_MSG_CODE = 2;

        public const int LIFFE_BESTFIVE_MSGCODE = 1;
        public const int LIFFE_TOUCHLINE_MSGCODE = 4;

        public const int CME_TOUCHLINE_MSGCODE = 1;

        public const int BURSA_MALAYSIA_TOUCHLINE_MSGCODE = 1;

        public const int NCX_IRD_BESTFIVE_MSG_CODE = 14;
        public const int NCX_IRD_OPEN_INTEREST_MSG_CODE = 15;
        public const int NCX_IRD_TOUCHLINE_MSG_CODE = 18;

        public const int MCXSX_IRF_TOUCHLINE_MSGCODE = 3;
        public const int MCXSX_IRF_BESTFIVE_MSGCODE = 2;

        /// <summary>
        /// 302 is the NSE_WDM message code. 10126 and 10127 are its add and delete request pair. In
        /// each add/delete pair in this class the delete code is the add code plus one, e.g. 10126
        /// and 10127.
        /// </summary>
        public const int NSE_WDM_TOUCHLINE_MSGCODE = 302;
        public const int NSE_WDM_TOUCHLINE_CNTRLBCAST_ADD_REQ = 10126;
        public const int NSE_WDM_TOUCHLINE_CNTRLBCAST_DEL_REQ = 10127;
        
        /// <summary>
        /// 1001 equals INFOFEED_INTL_FOREX_TOUCHLINE_MSG_CODE, and 10034/10035 equal
        /// INFOFEED_USER_INTL_FOREX_SPOT_CNTRLBCAST_ADD_REQ and DEL_REQ, so these names give the
        /// same numbers.
        /// </summary>
        public const int INTLFOREX_SPOT_TOUCHLINE_MSGCODE = 1001;
        public const int INTLFOREXSPOT_TOUCHLINE_CNTRLBCAST_ADD_REQ = 10034;
        public const int INTLFOREXSPOT_TOUCHLINE_CNTRLBCAST_DEL_REQ = 10035;
        
        public const int ICE_FUTURES_TOUCHLINE_MSGCODE = 1;
        public const int ICE_FX_IDX_TOUCHLINE_CNTRLBCAST_ADD_REQ = 10142;
        public const int ICE_FX_IDX_TOUCHLINE_CNTRLBCAST_DEL_REQ = 10143;
        public const int ICE_COMDITY_TOUCHLINE_CNTRLBCAST_ADD_REQ = 10144;
        public const int ICE_COMDITY_TOUCHLINE_CNTRLBCAST_DEL_REQ = 10145;

        public const int CBOT_FX_IDX_CNTRLBCAST_ADD_REQ = 10148;
        public const int CBOT_FX_IDX_CNTRLBCAST_DEL_REQ = 10149;
        public const int CBOT_COMMODITY_CNTRLBCAST_ADD_REQ =  10150;
        public const int CBOT_COMMODITY_CNTRLBCAST_DEL_REQ = 10151;

        /// <summary>
        /// Widths of the NSE_WDM symbol and trade-type text fields, 25 and 2.
        /// </summary>
        public const int INFOFEED_NSEWDM_SYMBOL_LEN = 25;
        public const int INFOFEED_NSEWDM_TRADE_TYPE_LEN = 2;

        public const int CCIL_RBINDSOM_BESTFIVE_MSGCODE = 2;
        public const int CCIL_RBINDSOM_TOUCHLINE_MSGCODE = 23;

        /// <summary>
        /// Session codes run with no gaps from 10000 to 10007. Logon and logoff each have a request
        /// and a response; the download request is followed by start and end markers; keep-alive
        /// stands alone.
        /// </summary>
        public const int USER_LOGON_REQUEST = 10000;
        public const int USER_LOGON_RESPONSE = 10001;

        public const int USER_LOGOFF_REQUEST = 10002;
        public const int USER_LOGOFF_RESPONSE = 10003;

        public const int USER_MSG_DOWNLOAD_REQUEST = 10004;
        public const int USER_START_MSG_DOWNLOAD = 10005;
        public const int USER_END_MSG_DOWNLOAD = 10006;

        public const int USER_KEEP_ALIVE = 10007;

        public const int INFOFEED_USER_BSEEQ_CNTRLBCAST_ADD_REQ = 10008;
        public const int INFOFEED_USER_BSEEQ_CNTRLBCAST_DEL_REQ = 10009;

        public const int INFOFEED_USER_NSEEQ_CNTRLBCAST_ADD_REQ = 10010;
        public const int INFOFEED_USER_NSEEQ_CNTRLBCAST_DEL_REQ = 10011;

        public const int INFOFEED_USER_NSEFAO_CNTRLBCAST_ADD_REQ = 10012;
        public const int INFOFEED_USER_NSEFAO_CNTRLBCAST_DEL_REQ = 10013;

        public const int INFOFEED_USER_MCXSPOT_CNTRLBCAST_ADD_REQ = 10014;
        public const int INFOFEED_USER_MCXSPOT_CNTRLBCAST_DEL_REQ = 10015;

        public const int INFOFEED_USER_MCXFAO_CNTRLBCAST_ADD_REQ = 10016;
        public const int INFOFEED_USER_MCXFAO_CNTRLBCAST_DEL_REQ = 10017;

        /// <summary>
        /// 10018 and 10019 sit between the session codes and the first COMEX pair, in the same
        /// 10000 range as the requests.
        /// </summary>
        public const int INFOFEED_USER_CNTRLBCAST_RESPONSE = 10018;
        public const int INFOFEED_DOWNLOAD_ERROR_RESPONSE = 10019;

        public const int INFOFEED_USER_WELNORIX_ACTIVITY_MSG = 10020;



        public const int INFOFEED_USER_COMEX_FAO_CNTRLBCAST_ADD_REQ = 10021;
        public const int INFOFEED_USER_COMEX_FAO_CNTRLBCAST_DEL_REQ = 10022;



        public const int INFOFEED_USER_LME_FAO_CNTRLBCAST_ADD_REQ = 10023;
        public const int INFOFEED_USER_LME_FAO_CNTRLBCAST_DEL_REQ = 10024;

        public const int INFOFEED_USER_NYMEX_FAO_CNTRLBCAST_ADD_REQ = 10025;
        public const int INFOFEED_USER_NYMEX_FAO_CNTRLBCAST_DEL_REQ = 10026;

        public const int INFOFEED_USER_NCDEXFAO_CNTRLBCAST_ADD_REQ = 10027;
        public const int INFOFEED_USER_NCDEXFAO_CNTRLBCAST_DEL_REQ = 10028;

        public const int INFOFEED_USER_NCDEXSPOT_CNTRLBCAST_ADD_REQ = 10029;
        public const int INFOFEED_USER_NCDEXSPOT_CNTRLBCAST_DEL_REQ = 10030;

        public const int INFOFEED_WELNORIX_ADMIN_REPLY_MSG = 10031;

        /// <summary>
        /// 10034 and 10035 are also INTLFOREXSPOT_TOUCHLINE_CNTRLBCAST_ADD_REQ and DEL_REQ.
        /// </summary>
        public const int INFOFEED_USER_INTL_FOREX_SPOT_CNTRLBCAST_ADD_REQ = 10034;
        public const int INFOFEED_USER_INTL_FOREX_SPOT_CNTRLBCAST_DEL_REQ = 10035;

        public const int INFOFEED_USER_PRECIOUSMETAL_CNTRLBCAST_ADD_REQ = 10036;
        public const int INFOFEED_USER_PRECIOUSMETAL_CNTRLBCAST_DEL_REQ = 10037;
        public const int INFOFEED_USER_DOMESTIC_FOREX_SPOT_CNTRLBCAST_ADD_REQ = 10038;
        public const int INFOFEED_USER_DOMESTIC_FOREX_SPOT_CNTRLBCAST_DEL_REQ = 10039;

        public const int INFOFEED_USER_LME_FWD_CNTRLBCAST_ADD_REQ = 10040;
        public const int INFOFEED_USER_LME_FWD_CNTRLBCAST_DEL_REQ = 10041;

        public const int INFOFEED_USER_DGCX_SPOT_CNTRLBCAST_ADD_REQ = 10042;
        public const int INFOFEED_USER_DGCX_SPOT_CNTRLBCAST_DEL_REQ = 10043;

        public const int INFOFEED_USER_DGCX_FAO_CNTRLBCAST_ADD_REQ = 10044;
        public const int INFOFEED_USER_DGCX_FAO_CNTRLBCAST_DEL_REQ = 10045;


        public const int INFOFEED_USER_NMCE_SPOT_CNTRLBCAST_ADD_REQ = 10046;
        public const int INFOFEED_USER_NMCE_SPOT_CNTRLBCAST_DEL_REQ = 10047;
        public const int INFOFEED_USER_NMCE_FAO_CNTRLBCAST_ADD_REQ = 10048;
        public const int INFOFEED_USER_NMCE_FAO_CNTRLBCAST_DEL_REQ = 10049;

        /// <summary>
        /// 10042 and 10043 are also the values of INFOFEED_USER_DGCX_SPOT_CNTRLBCAST_ADD_REQ and
        /// DEL_REQ. Both names cannot be case labels in one switch statement, because C# rejects
        /// two case labels with the same constant value.
        /// </summary>
        public const int USER_LBS_LOGON_REQUEST = 10042;
        public const int USER_LBS_LOGON_RESPONSE = 10043;


        /// <summary>
        /// 10048 and 10049 are also INFOFEED_USER_NMCE_FAO_CNTRLBCAST_ADD_REQ and DEL_REQ. The same
        /// switch restriction applies.
        /// </summary>
        public const int INFOFEED_USER_ADSM_CNTRLBCAST_ADD_REQ = 10048;
        public const int INFOFEED_USER_ADSM_CNTRLBCAST_DEL_REQ = 10049;

        /// <summary>
        /// CCIL pairs run from 10050 to 10059, five consecutive add/delete pairs.
        /// </summary>
        public const int INFOFEED_USER_CCIL_RBINDSOM_CNTRLBCAST_ADD_REQ = 10050;
        public const int INFOFEED_USER_CCIL_RBINDSOM_CNTRLBCAST_DEL_REQ = 10051;

        public const int INFOFEED_USER_CCIL_RBINDSCALLMONEY_CNTRLBCAST_ADD_REQ = 10052;
        public const int INFOFEED_USER_CCIL_RBINDSCALLMONEY_CNTRLBCAST_DEL_REQ = 10053;

        public const int INFOFEED_USER_CCIL_CBLO_CNTRLBCAST_ADD_REQ = 10054;
        public const int INFOFEED_USER_CCIL_CBLO_CNTRLBCAST_DEL_REQ = 10055;

        public const int INFOFEED_USER_CCIL_REPO_CNTRLBCAST_ADD_REQ = 10056;
        public const int INFOFEED_USER_CCIL_REPO_CNTRLBCAST_DEL_REQ = 10057;

        public const int INFOFEED_USER_CCIL_CALL_CNTRLBCAST_ADD_REQ = 10058;
        public const int INFOFEED_USER_CCIL_CALL_CNTRLBCAST_DEL_REQ = 10059;
        
        public const int INFOFEED_USER_LME_WAREHOUSE_CNTRLBCAST_ADD_REQ = 10064;
        public const int INFOFEED_USER_LME_WAREHOUSE_CNTRLBCAST_DEL_REQ = 10065;

        public const int INFOFEED_USER_SGX_FAO_CNTRLBCAST_ADD_REQ = 10140;
        public const int INFOFEED_USER_SGX_FAO_CNTRLBCAST_DEL_REQ = 10141;
        
        public const int SMX_FAO_BESTFIVE_CNTRLBCAST_ADD_REQ = 10202;
        public const int SMX_FAO_BESTFIVE_CNTRLBCAST_DEL_REQ = 10203;
        public const int SMX_FAO_TOUCHLINE_CNTRLBCAST_ADD_REQ = 10204;
        public const int SMX_FAO_TOUCHLINE_CNTRLBCAST_DEL_REQ = 10205;

        public const int ICE_EUROPE_TOUCHLINE_FX_IDX_CNTRLBCAST_ADD_REQ = 10214;
        public const int ICE_EUROPE_TOUCHLINE_FX_IDX_CNTRLBCAST_DEL_REQ = 10215;
        public const int ICE_EUROPE_TOUCHLINE_COMMODITY_CNTRLBCAST_ADD_REQ = 10216;
        public const int ICE_EUROPE_TOUCHLINE_COMMODITY_CNTRLBCAST_DEL_REQ = 10217;
        
        public const int DCE_FAO_TOUCHLINE_CNTRLBCAST_ADD_REQ = 10254;
        public const int DCE_FAO_TOUCHLINE_CNTRLBCAST_DEL_REQ = 10255;


        public const int LIFFE_FAO_BESTFIVE_CNTRLBCAST_ADD_REQ = 10194;
        public const int LIFFE_FAO_BESTFIVE_CNTRLBCAST_DEL_REQ = 10195;

        public const int LIFFE_FAO_TOUCHLINE_CNTRLBCAST_ADD_REQ = 10196;
        public const int LIFFE_FAO_TOUCHLINE_CNTRLBCAST_DEL_REQ = 10197;

        public const int DGCX_FAO_TOUCHLINE_CNTRLBCAST_ADD_REQ = 10188;
        public const int DGCX_FAO_TOUCHLINE_CNTRLBCAST_DEL_REQ = 10189;

        public const int DGCX_FAO_BESTFIVE_CNTRLBCAST_ADD_REQ =  10062;
        public const int DGCX_FAO_BESTFIVE_CNTRLBCAST_DEL_REQ = 10063;

        public const int CME_CURRENCY_FAO_CNTRLBCAST_ADD_REQ = 10152;
        public const int CME_CURRENCY_FAO_CNTRLBCAST_DEL_REQ = 10153;
        public const int CME_CURRENCY_IRD_CNTRLBCAST_ADD_REQ = 10154;
        public const int CME_CURRENCY_IRD_CNTRLBCAST_DEL_REQ = 10155;


        public const int BURSA_MALAYSIA_COMMODITY_FAO_CNTRLBCAST_ADD_REQ = 10156;
        public const int BURSA_MALAYSIA_COMMODITY_FAO_CNTRLBCAST_DEL_REQ = 10157;
        public const int BURSA_MALAYSIA_COMMODITY_SPREAD_CNTRLBCAST_ADD_REQ = 10158;
        public const int BURSA_MALAYSIA_COMMODITY_SPREAD_CNTRLBCAST_DEL_REQ = 10159;
        public const int BURSA_MALAYSIA_FINANCIAL_FAO_CNTRLBCAST_ADD_REQ = 10160;
        public const int BURSA_MALAYSIA_FINANCIAL_FAO_CNTRLBCAST_DEL_REQ = 10161;
        public const int BURSA_MALAYSIA_FINANCIAL_SPREAD_CNTRLBCAST_ADD_REQ = 10162;
        public const int BURSA_MALAYSIA_FINANCIAL_SPREAD_CNTRLBCAST_DEL_REQ = 10163;

        /// <summary>
        /// BSEEQ_TOUCHLINE_CNTRLBCAST_ADD_REQ (10086) differs from
        /// INFOFEED_USER_BSEEQ_CNTRLBCAST_ADD_REQ (10008), so the two BSE names are not
        /// interchangeable.
        /// </summary>
        public const int BSEEQ_TOUCHLINE_CNTRLBCAST_ADD_REQ = 10086;
        public const int BSEEQ_TOUCHLINE_CNTRLBCAST_DEL_REQ = 10087;

        /// <summary>
        /// This block repeats values already defined under INFOFEED_USER_ names: 10010 (NSEEQ),
        /// 10012 (NSEFAO), 10027 (NCDEXFAO), 10029 (NCDEXSPOT), 10038 (TPCONTRIBUTORSFOREXSPOT,
        /// also domestic forex), 10021 (COMEX) and 10025 (NYMEX). Either name yields the same
        /// request code.
        /// </summary>
        public const int NSEEQ_TOUCHLINE_CNTRLBCAST_ADD_REQ = 10010;
        public const int NSEEQ_TOUCHLINE_CNTRLBCAST_DEL_REQ = 10011;

        public const int NSEFAO_TOUCHLINE_CNTRLBCAST_ADD_REQ = 10012;
        public const int NSEFAO_TOUCHLINE_CNTRLBCAST_DEL_REQ = 10013;

        public const int MCXSXFAO_TOUCHLINE_CNTRLBCAST_ADD_REQ = 10090;
        public const int MCXSXFAO_TOUCHLINE_CNTRLBCAST_DEL_REQ = 10091;

        public const int NSECURFAO_TOUCHLINE_CNTRLBCAST_ADD_REQ = 10092;
        public const int NSECURFAO_TOUCHLINE_CNTRLBCAST_DEL_REQ = 10093;


        public const int MCXFAO_TOUCHLINE_CNTRLBCAST_ADD_REQ = 10102;
        public const int MCXFAO_TOUCHLINE_CNTRLBCAST_DEL_REQ = 10103;

        public const int NCDEXFAO_TOUCHLINE_CNTRLBCAST_ADD_REQ = 10027;
        public const int NCDEXFAO_TOUCHLINE_CNTRLBCAST_DEL_REQ = 10028;

        public const int NCDEXSPOT_TOUCHLINE_CNTRLBCAST_ADD_REQ = 10029;
        public const int NCDEXSPOT_TOUCHLINE_CNTRLBCAST_DEL_REQ = 10030;

        public const int TPCONTRIBUTORSFOREXSPOT_TOUCHLINE_CNTRLBCAST_ADD_REQ = 10038;
        public const int TPCONTRIBUTORSFOREXSPOT_TOUCHLINE_CNTRLBCAST_DEL_REQ = 10039;
        public const int TPCONTRIBUTORSFOREX_CROSS_CURRENCY_SPOT_TOUCHLINE_CNTRLBCAST_ADD_REQ = 10074;
        public const int TPCONTRIBUTORSFOREX_CROSS_CURRENCY_SPOT_TOUCHLINE_CNTRLBCAST_DEL_REQ = 10075;

        public const int COMEX_TOUCHLINE_CNTRLBCAST_ADD_REQ = 10021;
        public const int COMEX_TOUCHLINE_CNTRLBCAST_DEL_REQ = 10022;

        public const int NYMEX_FAO_CNTRLBCAST_ADD_REQ = 10025;
        public const int NYMEX_FAO_CNTRLBCAST_DEL_REQ = 10026;


        /// <summary>
        /// These two pairs are below 100, unlike the other add/delete codes, which start at 10000
        /// or 40000. A range test for 10000 and up would not catch them.
        /// </summary>
        public const int CCIL_RBINDSOM_BESTFIVE_CNTRLBCAST_ADD_REQ = 50;
        public const int CCIL_RBINDSOM_BESTFIVE_CNTRLBCAST_DEL_REQ = 51;

        public const int CCIL_RBINDSOM_TOUCHLINE_CNTRLBCAST_ADD_REQ = 88;
        public const int CCIL_RBINDSOM_TOUCHLINE_CNTRLBCAST_DEL_REQ = 89;
        
        public const int GBOT_FAO_BESTFIVE_CNTRLBCAST_ADD_REQ = 10206;
        public const int GBOT_FAO_BESTFIVE_CNTRLBCAST_DEL_REQ = 10207;
        public const int GBOT_FAO_TOUCHLINE_CNTRLBCAST_ADD_REQ = 10208;
        public const int GBOT_FAO_TOUCHLINE_CNTRLBCAST_DEL_REQ = 10209;

        public const int BFX_FAO_BESTFIVE_CNTRLBCAST_ADD_REQ = 10210;
        public const int BFX_FAO_BESTFIVE_CNTRLBCAST_DEL_REQ = 10211;

        public const int BFX_FAO_TOUCHLINE_CNTRLBCAST_ADD_REQ = 10212;
        public const int BFX_FAO_TOUCHLINE_CNTRLBCAST_DEL_REQ = 10213;


        /// <summary>
        /// Index subscription pairs use the 40000 range.
        /// INFOFEED_USER_DGCX_SPOT_INDICES_CNTRLBCAST_ADD_REQ and DEL_REQ repeat the ADSM index
        /// values 40012 and 40013.
        /// </summary>
        public const int INFOFEED_USER_BSEEQ_INDICES_CNTRLBCAST_ADD_REQ = 40000;
        public const int INFOFEED_USER_BSEEQ_INDICES_CNTRLBCAST_DEL_REQ = 40001;

        public const int INFOFEED_USER_NSEEQ_INDICES_CNTRLBCAST_ADD_REQ = 40002;
        public const int INFOFEED_USER_NSEEQ_INDICES_CNTRLBCAST_DEL_REQ = 40003;

        public const int INFOFEED_USER_MCXSPOT_INDICES_CNTRLBCAST_ADD_REQ = 40004;
        public const int INFOFEED_USER_MCXSPOT_INDICES_CNTRLBCAST_DEL_REQ = 40005;

        public const int INFOFEED_USER_MCXFAO_INDICES_CNTRLBCAST_ADD_REQ = 40006;
        public const int INFOFEED_USER_MCXFAO_INDICES_CNTRLBCAST_DEL_REQ = 40007;

        public const int INFOFEED_USER_NCDEX_SPOT_INDICES_CNTRLBCAST_ADD_REQ = 40008;
        public const int INFOFEED_USER_NCDEX_SPOT_INDICES_CNTRLBCAST_DEL_REQ = 40009;

        public const int INFOFEED_USER_NCDEX_FAO_INDICES_CNTRLBCAST_ADD_REQ = 40010;
        public const int INFOFEED_USER_NCDEX_FAO_INDICES_CNTRLBCAST_DEL_REQ = 40011;

        public const int INFOFEED_USER_ADSM_INDICES_CNTRLBCAST_ADD_REQ = 40012;
        public const int INFOFEED_USER_ADSM_INDICES_CNTRLBCAST_DEL_REQ = 40013;

        public const int INFOFEED_USER_DGCX_SPOT_INDICES_CNTRLBCAST_ADD_REQ = 40012;
        public const int INFOFEED_USER_DGCX_SPOT_INDICES_CNTRLBCAST_DEL_REQ = 40013;

        public const int INFOFEED_USER_DGCX_FAO_INDICES_CNTRLBCAST_ADD_REQ = 40014;
        public const int INFOFEED_USER_DGCX_FAO_INDICES_CNTRLBCAST_DEL_REQ = 40015;
       
        /// <summary>
        /// MCXSE subscription pairs run from 10272 to 10279, and the index pair continues the 40000
        /// range at 40026 and 40027.
        /// </summary>
        public const int MCXSE_EQ_CNTRLBCAST_ADD_REQ = 10272;
        public const int MCXSE_EQ_CNTRLBCAST_DEL_REQ = 10273;
        public const int MCXSE_EQ_NOMD_CNTRLBCAST_ADD_REQ = 10274;
        public const int MCXSE_EQ_NOMD_CNTRLBCAST_DEL_REQ = 10275;
        public const int MCXSE_DERIVATIVE_CNTRLBCAST_ADD_REQ = 10276;
        public const int MCXSE_DERIVATIVE_CNTRLBCAST_DEL_REQ = 10277;
        public const int MCXSE_DERIVATIVE_NOMD_CNTRLBCAST_ADD_REQ = 10278;
        public const int MCXSE_DERIVATIVE_NOMD_CNTRLBCAST_DEL_REQ = 10279;
        public const int MCXSEEQ_INDICES_CNTRLBCAST_ADD_REQ = 40026;
        public const int MCXSEEQ_INDICES_CNTRLBCAST_DEL_REQ = 40027;

        /// <summary>
        /// MCXSE message codes 7, 8, 12, 13 and 16 again overlap values used by other segments, so
        /// they are read together with a segment id.
        /// </summary>
        public const int MCXSE_EQ_BESTFIVE_MSG_CODE = 7;
        public const int MCXSE_EQ_TOUCHLINE_MSG_CODE = 8;
        public const int MCXSE_DERV_BESTFIVE_MSG_CODE = 12;
        public const int MCXSE_DERV_TOUCHLINE_MSG_CODE = 13;
        public const int MCXSE_EQ_INDEX_MSG_CODE = 16;

        /// <summary>
        /// Each value equals an existing message code: 5000 is INFOFEED_BSEEQ_BESTFIVE_MSGCODE, 209
        /// is INFOFEED_MCX_BESTFIVE_MSGCODE and 102 is INFOFEED_NSEEQ_TOUCHLINEINFO_MSGCODE.
        /// </summary>
        public const int USER_BSE_TOUCHLINEINFO = 5000;
        public const int USER_MCX_TOUCHLINEINFO = 209;
        public const int USER_NSE_TOUCHLINEINFO = 102;

        #endregion

        #region INPUT OUTPUT STRUCTURE DEFINITION
        /// <summary>
        /// Fixed lengths of message blocks. They are compile-time constants, so buffers sized with
        /// them get their size when the using code is built.
        /// </summary>
        public const int INFOFEED_MSGHEADER_LENGTH = 34;
        public const int INFOFEED_LOGONREQ_LENGTH = 209;
        public const int INFOFEED_LBS_LOGONREQ_LENGTH = 91;
        public const int INFOFEED_LOGON_RESPONSE_LENGTH = 8328;
        public const int INFOFEED_SEGMENT_ALLOWED_LENGTH = 16;
        /// <summary>
        /// By name these two are skip counts inside the logon response (8328) and control-broadcast
        /// response (300). Each value, 324 and 40, is smaller than its response length.
        /// </summary>
        public const int INFOFEED_BYTES_SKIP_IN_LOGON_RESPONSE_LENGTH = 324;
        public const int INFOFEED_USER_CNTRLBCAST_RESPONSE_LENGTH = 300;
        public const int INFOFEED_BYTES_SKIP_IN_USER_CNTRLBCAST_RESPONSE_LENGTH = 40;
        public const int INFOFEED_REPLY_TEXT_LEN = 255;
        public const int INFOFEED_MAX_NO_OF_RECORD = 500;
        public const int INFOFEED_MAX_NO_OF_SCRIP = 50;
        public const int INFOFEED_MAX_TRANSMISSION_SCRIP = 10;
       #endregion

       #region LOGON RESPONSE ERROR CODES
        /// <summary>
        /// Logon error codes run with no gaps from 1000 to 1005. They stay clear of the status
        /// codes 0, 1, -1 and -101 below.
        /// </summary>
        public const int LOGON_USER_ID_NOT_FOUND = 1000;
        public const int LOGON_USER_ID_SUSPENDED = 1001;
        public const int LOGON_USER_CATEGORY_NOT_ALLOWED = 1002;
        public const int LOGON_USER_ID_ALREADY_CONNECTED = 1003;
        public const int LOGON_USER_ID_IP_ADDRESS_NOT_VALID = 1004;
        public const int LOGON_USER_ID_PASSWORD_INCORRECT = 1005;
        #endregion
         
       #region INFOFEED CONNECTION CONSTANTS
        /// <summary>
        /// Timeout and interval values share one unit with each other. INFOFEED_KEEPALIVE_TIMEOUT
        /// (90000) is below INFOFEED_RECEIVE_TIMEOUT (300000); 300000 / 90000 is about 3.3, so
        /// three keep-alive periods fit inside one receive timeout.
        /// </summary>
        public const int INFOFEED_CONNECTION_TIMEOUT = 120000;   
        public const int INFOFEED_RECEIVE_TIMEOUT = 300000;
        public const int INFOFEED_KEEPALIVE_TIMEOUT = 90000;
        public const int INFOFEED_LOGON_TIMEOUT = 120000;
        /// <summary>
        /// INFOFEED_DIFF_TIME (5000) divided by INFOFEED_TIME_CHECK_WAIT_TIME (100) gives 50 wait
        /// steps of that size.
        /// </summary>
        public const int INFOFEED_TIME_CHECK_WAIT_TIME = 100;
        public const int INFOFEED_DIFF_TIME = 5000;
       #endregion

       #region COMMON CONSTANTS
        /// <summary>
        /// SUCCESS is 0, FAILURE is -1, and SUCCESS_WITH_NO_COMPLETION is 1. A test of "result
        /// &gt;= 0" therefore counts the partial result as a success, while "result ==
        /// INFOFEED_SUCCESS" does not.
        /// </summary>
        public const short INFOFEED_SUCCESS = 0;
        public const short INFOFEED_FAILURE = -1;
        public const short INFOFEED_SUCCESS_WITH_NO_COMPLETION = 1;
        /// <summary>
        /// INFOFEED_TRUE equals INFOFEED_SUCCESS (0), and INFOFEED_FALSE equals INFOFEED_FAILURE
        /// (-1). A C-style test of "value != 0" would read INFOFEED_TRUE as false, so compare
        /// against these names.
        /// </summary>
        public const short INFOFEED_TRUE = 0;
        public const short INFOFEED_FALSE = -1;
        /// <summary>
        /// -101 differs from every other status value here, so it can mark a field that has no
        /// meaning without being taken for success or failure.
        /// </summary>
        public const int INFOFEED_NOT_APPLICABLE = -101;
       #endregion
      
       #region MESSAGE PARAMETERS
        /// <summary>
        /// Const strings compare by value, so any code that matches on this text would stop
        /// matching if the wording changes.
        /// </summary>
        public const string INFOFEED_INITIALIZE_FAIL_MSG = "Applet is not Initialized";
        public const string INFOFEED_INITIALIZE_ALREADY_MSG = "Applet is already Initialized";
        public const string INFOFEED_INITIALIZE_SUCCESS_MSG = "Applet Initialized Successfully";
        public const string INFOFEED_CONNECTION_FAIL_MSG = "Error while connecting to Server";
        public const string INFOFEED_LOGIN_FAIL_MSG = "User has not logged in";
        public const string INFOFEED_LOGIN_ALREADY_MSG = "User Already logged in";
        public const string INFOFEED_CONNECT_ALREADY_MSG = "Applet Already Connected";
        public const string INFOFEED_LOGIN_SUCCESS_MSG = "User has successfully logged in";
        public const string INFOFEED_COMMLINK_FAIL_ERROR_MSG = "Communication Link Failure...";
        public const string INFOFEED_REGISTER_MEMBER_ERROR_MSG = "Not a registered member";
        public const string INFOFEED_COMMLINK_FAIL_MESSAGE_WRITE_ERROR_MSG = ".";
        public const string INFOFEED_COMMLINK_FAIL_WAIT_TIMEOUT_ERROR_MSG = "Connection timeout";
        public const string INFOFEED_COMMLINK_FAIL_MESSAGE_INTEGRITY_ERROR_MSG = "...";
        public const string INFOFEED_COMMLINK_FAIL_NETWORK_ERROR_MSG = "....";
        public const string INFOFEED_COMMLINK_FAIL_COMPRESSION_ERROR_MSG = ".....";
        public const string INFOFEED_COMMLINK_FAIL_NETWORK_DATA_READ_ERROR_MSG = "Network Error";
        public const string INFOFEED_INVALID_SERVERIPPORT_MSG = "Invalid Server Ip and Port";
        public const string INFOFEED_INVALID_PROXYIPPORT_MSG = "Invalid Proxy IP and Port";
        public const string INFOFEED_INVALID_HEADER_MSG = "Invalid Message Header";
        public const string INFOFEED_UNKNOWN_ERROR_MSG = "Unknown Error Message";
        public const string INFOFEED_UPDATE_ERROR_MSG = "Update Hash Error";
        public const string INFOFEED_RECEIVE_FAIL_MSG = "Receive Data Time Out";
        public const string INFOFEED_RECEIVE_SUCCESS_MSG = "Data Received successfully";
        public const string INFOFEED_CONTROLBCAST_FAIL_MSG = "Control BCast Request Failed";
        public const string INFOFEED_INVALID_CONTROLBCAST_MSG = "Incorrect Control BCast Request";
        public const string INFOFEED_RECEIVE_ERROR_MSG = "Receive Data Error";
        public const string INFOFEED_SEND_KEEP_ALIVE_FAIL_MSG = "Failed to sent Keep Alive Message";
        public const string INFOFEED_LOGON_RESPONSE_RECIEVE_FAIL_MSG = "Failed to Recieve Logon Response Message";
        public const string INFOFEED_LOGON_REQUEST_SEND_FAIL_MSG = "Failed to Send Login Request Message";
        public const string INFOFEED_INVALID_LOGIN_REQUEST_MSG = "Incorrect Login Request Message";
        public const string INFOFEED_MESSAGE_INTEGRITY_FAIL_MSG = "Message Integrity Failed";
        public const string INFOFEED_UPDATE_METHOD_FAIL_MSG = "Message Update Function Failed";
        public const string INFOFEED_DECOMPRESSION_METHOD_FAIL_MSG = "Message DeCompression Function Failed";
        public const string INFOFEED_TRAILER_TAG_RECIEVE_FAIL_MSG = "Trailer Tag Not Found in Recieved Packet";
        public const string INFOFEED_RECIEVE_BUFFER_OVERFLOW_MSG = "Recieving Buffer Overflowed";
        public const string INFOFEED_SOCKET_DATA_RECIEVE_FAIL_MSG = "Recieving Data From Socket Buffer Failed";
        public const string INFOFEED_ELEMENT_NOT_FOUND_FAIL_MSG = "Element Not Found in Hash";
       #endregion

       #region INTERNAL USE
        /// <summary>
        /// 500, the same number as INFOFEED_MAX_NO_OF_RECORD but a separate constant, so the two
        /// limits can change on their own.
        /// </summary>
        public const int INFOFEED_MAX_SEGMENT_ALLOWED = 500;
        public const short INFOFEED_MESSAGE_STRUCTURE_LENGTH = 5;
        /// <summary>
        /// 8 is the length of INFOFEED_START_DATA_TAG_STRING: six characters for the opening tag
        /// plus CR and LF. 9 is the length of INFOFEED_HTTP_TRAILER_STRING: CR and LF plus the
        /// seven characters of the closing tag. Change a tag string and its length together.
        /// </summary>
        public const short INFOFEED_START_DATA_TAG_LENGTH = 8;
        public const short INFOFEED_END_DATA_TAG_LENGTH = 9;

       #endregion

       #region HTTP CONSTANTS
        /// <summary>
        /// The same text closes INFOFEED_HTTP_REQUEST_STRING_PROXY, so a request built with that
        /// fragment already carries the opening tag.
        /// </summary>
        public const string INFOFEED_START_DATA_TAG_STRING = "<DATA>\r\n";
        /// <summary>
        /// Read in the order GET, host, separator, port, then INFOFEED_HTTP_REQUEST_STRING_HTTP,
        /// these pieces form an absolute-form HTTP request line of the kind sent to an HTTP proxy.
        /// The HTTP fragment supplies the path "/", version 1.0, a fixed User-Agent header and the
        /// start of the Host header.
        /// </summary>
        public const string INFOFEED_HTTP_REQUEST_STRING_GET = "GET http://";
        public const string INFOFEED_HTTP_REQUEST_STRING_ADDRESS_SEPERATOR = ":";
        /// <summary>
        /// This fragment ends right after "Host: " with no line break. The host text placed after
        /// it needs a following fragment that begins with CRLF, as
        /// INFOFEED_HTTP_REQUEST_STRING_PROXY does.
        /// </summary>
        public const string INFOFEED_HTTP_REQUEST_STRING_HTTP = "/ HTTP/1.0\r\nUser-Agent: Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.0; .NET CLR 1.0.3705; .NET CLR 1.1.4322)\r\nHost: ";
        /// <summary>
        /// Ends the Host line, adds a Proxy-Connection header, and closes the header block with the
        /// empty line HTTP requires. It then opens the body with the same opening tag as
        /// INFOFEED_START_DATA_TAG_STRING.
        /// </summary>
        public const string INFOFEED_HTTP_REQUEST_STRING_PROXY = "\r\nProxy-Connection: Keep-Alive\r\n\r\n<DATA>\r\n";
        /// <summary>
        /// Its leading CRLF separates the closing tag from the body text before it.
        /// </summary>
        public const string INFOFEED_HTTP_TRAILER_STRING = "\r\n</DATA>";
        /// <summary>
        /// In the order CONNECT, host:port, TAG1, host, TAG2, an optional Basic authentication
        /// header and CRLF, these pieces form an HTTP/1.1 CONNECT request. TAG2 has no trailing
        /// line break, so the authentication fragment's leading CRLF or the closing CRLF pair must
        /// come after it.
        /// </summary>
        public const string INFOFEED_HTTP_REQUEST_STRING_CONNECT = "CONNECT ";
        /// <summary>
        /// Four characters, CR LF CR LF. Placed after the last header, it ends that line and adds
        /// the empty line that closes the header block.
        /// </summary>
        public const string INFOFEED_HTTP_REQUEST_STRING_CRLF = "\r\n\r\n";
        public const string INFOFEED_HTTP_REQUEST_STRING_TAG1 = " HTTP/1.1\r\nHost: ";
        public const string INFOFEED_HTTP_REQUEST_STRING_TAG2 = "\r\nUser-Agent: Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.0; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";
        /// <summary>
        /// Under the HTTP Basic scheme, the token after "Basic " is the Base64 form of
        /// "user:password". This fragment has no line ending of its own, so the token must be
        /// followed by INFOFEED_HTTP_REQUEST_STRING_CRLF.
        /// </summary>
        public const string INFOFEED_HTTP_REQUEST_STRING_BASIC_AUTHENTICATION = "\r\nProxy-Authorization: Basic ";
       #endregion

       #region PROXY CONSTANTS

        /// <summary>
        /// Proxy authentication modes: 0 for none and 1 for Basic, matching the Basic header
        /// fragment above.
        /// </summary>
        public const int INFOFEED_PROXY_NO_AUTHENTICATION = 0;
        public const int INFOFEED_PROXY_BASIC_AUTHENTICATION = 1;

        public const int INFOFEED_MAX_BUFFER_FILL_LIMIT = 2048;
        /// <summary>
        /// Typed long, like INFOFEED_ATTEMPTS_DEALY. Passing either where an int is expected needs
        /// an explicit cast, whereas the int timeouts convert implicitly.
        /// </summary>
        public const long INFOFEED_SYMBOL_DELAY_INTERVAL = 10000;

      #endregion

       #region RELATED TO CONTROL BCAST

        public const string INFOFEED_SREVER_URL = "";
        /// <summary>
        /// With INFOFEED_ATTEMPTS_COUNT at 3 and INFOFEED_ATTEMPTS_DEALY at 3000, three attempts
        /// spaced by that delay span 2 × 3000 = 6000 from the first to the last.
        /// </summary>
        public const int INFOFEED_CONTROL_BCAST_DELAY_INTERVAL = 500;
        public const int INFOFEED_CONNECT_REQUEST_DELAY_INTERVAL = 1000;
        public const int INFOFEED_ATTEMPTS_COUNT = 3;
        public const long INFOFEED_ATTEMPTS_DEALY = 3000;

       #endregion

       #region OBSOLETE

        /// <summary>
        /// These two stay const while the rest of this region are static fields.
        /// </summary>
        public const int INFOFEED_TOUCHLINE_BESTBUYSELL = 1;
        public const int INFOFEED_BESTFIVE_BESTBUYSELL = 5;

        /// <summary>
        /// Declared static int rather than const, so they are read at run time and any code that
        /// can see the class can reassign them. They cannot serve as case labels or anywhere else a
        /// constant expression is required.
        /// </summary>
        public static int MCXSX_IRF_TOUCHLINE_CNTRLBCAST_ADD_REQ = 10130;
        public static int MCXSX_IRF_TOUCHLINE_CNTRLBCAST_DEL_REQ = 10131;

        /// <summary>
        /// The metal, plastic and steel best-five pairs repeat 10023/10024, 10040/10041 and
        /// 10064/10065, the values of the LME FAO, LME FWD and LME warehouse const pairs above.
        /// </summary>
        public static int LME_METAL_BESTFIVE_CNTRLBCAST_ADD_REQ = 10023;
        public static int LME_METAL_BESTFIVE_CNTRLBCAST_DEL_REQ = 10024;
        public static int LME_PLASTIC_BESTFIVE_CNTRLBCAST_ADD_REQ = 10040;
        public static int LME_PLASTIC_BESTFIVE_CNTRLBCAST_DEL_REQ = 10041;       
        public static int LME_STEEL_BESTFIVE_CNTRLBCAST_ADD_REQ = 10064;
        public static int LME_STEEL_BESTFIVE_CNTRLBCAST_DEL_REQ = 10065;

        public static int LME_METAL_TOUCHLINE_CNTRLBCAST_ADD_REQ = 10116;
        public static int LME_METAL_TOUCHLINE_CNTRLBCAST_DEL_REQ = 10117;
        public static int LME_PLASTIC_TOUCHLINE_CNTRLBCAST_ADD_REQ = 10118;
        public static int LME_PLASTIC_TOUCHLINE_CNTRLBCAST_DEL_REQ = 10119;
        public static int LME_STEEL_TOUCHLINE_CNTRLBCAST_ADD_REQ = 10120;
        public static int LME_STEEL_TOUCHLINE_CNTRLBCAST_DEL_REQ = 10121;


        public static int MCXSX_IRF_BESTFIVE_CNTRLBCAST_ADD_REQ = 10128;
        public static int MCXSX_IRF_BESTFIVE_CNTRLBCAST_DEL_REQ = 10129;

        /// <summary>
        /// 10036/10037 repeat INFOFEED_USER_PRECIOUSMETAL_CNTRLBCAST_ADD_REQ and DEL_REQ.
        /// 10038/10039 below repeat the domestic-forex and TPCONTRIBUTORSFOREXSPOT const pairs.
        /// </summary>
        public static int PRECIOUSMETAL_TOUCHLINE_CNTRLBCAST_ADD_REQ = 10036;
        public static int PRECIOUSMETAL_TOUCHLINE_CNTRLBCAST_DEL_REQ = 10037;     
       
        public static int INFOFEED_USER_TPCONTRIBUTORSFOREXSPOT_CNTRLBCAST_ADD_REQ = 10038;
        public static int INFOFEED_USER_TPCONTRIBUTORSFOREXSPOT_CNTRLBCAST_DEL_REQ = 10039;
        public static int INFOFEED_USER_MCXSXFAO_CNTRLBCAST_ADD_REQ = 10070;
        public static int INFOFEED_USER_MCXSXFAO_CNTRLBCAST_DEL_REQ = 10071;
        public static int INFOFEED_USER_NSECURFAO_CNTRLBCAST_ADD_REQ = 10076;
        public static int INFOFEED_USER_NSECURFAO_CNTRLBCAST_DEL_REQ = 10077;    
		
        /// <summary>
        /// NCXIRD_BESTFIVE_ADD_REQ and DEL_REQ lack the CNTRLBCAST part of their touchline
        /// siblings' names, but their values follow the same rule: 10132 and 10133, then 10134 and
        /// 10135.
        /// </summary>
        public static int NCXIRD_BESTFIVE_ADD_REQ = 10132;
        public static int NCXIRD_BESTFIVE_DEL_REQ = 10133;
        public static int NCXIRD_TOUCHLINE_CNTRLBCAST_ADD_REQ = 10134;
        public static int NCXIRD_TOUCHLINE_CNTRLBCAST_DEL_REQ = 10135;


       #endregion
    }
}
