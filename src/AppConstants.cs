/*
 * Holds the client's process-wide settings and shared state in one static class. It has
 * compile-time constants for wire tags, message codes, delimiters, segment and instrument ids,
 * form and menu captions, page paths and number formats. It also has mutable static fields for
 * login data, feature flags, open form instances, parsed data and GDI+ drawing objects. Other code
 * reads and writes these fields directly, and the class does no locking, so any ordering or
 * exclusion is up to the callers. The non-const fields are initialized in textual order the first
 * time a non-const static member is touched. Two helpers write and flush a line to a writer or
 * show a modal message box.
 */
using System;
using System.Drawing;
using System.Net.Sockets; 
using System.Reflection; 
using System.Windows.Forms; 
using System.Security.Cryptography.X509Certificates;
using System.Collections; 
using System.IO;

namespace SOLRILIN
{	
	/// <summary>
	/// Const members are copied into each call site at compile time, so changing one means
	/// rebuilding every assembly that uses it. Static fields are read at run time and are shared by
	/// all threads of the process.
	/// </summary>
	public class AppConstants	{
        //Constant Declaration
        public const string CONST_VERSION = "3.5";
		
		/// <summary>
		/// Credential strings start empty and belong to the whole process. Any code can overwrite
		/// them, so a reader sees whatever was last assigned, from any thread.
		/// </summary>
		public static string m_strUserId			= string.Empty;
		/// <summary>
		/// This is declared const despite the m_ prefix, so unlike the neighbouring credential
		/// fields it cannot be assigned at run time.
		/// </summary>
		public const string m_strUnifiedId          = "1";
		public static string m_strPassword			= string.Empty;
		public static string m_strNewPassword		= string.Empty;

		/// <summary>
		/// Connection types are strings, so they compare as text: "1" and "01" are different
		/// values.
		/// </summary>
		public const string CONST_CONNECTIONTYPE_REFRESH	= "1";
		public const string CONST_CONNECTIONTYPE_REALTIME	= "2";
       
		
		/// <summary>
		/// Each endpoint is a pair of strings. The port must be parsed to an int before a socket
		/// API can take it. The second pair starts empty and holds nothing usable until assigned.
		/// </summary>
		public static string m_strLBSDNSAddress	= @"lbs.quotesrv.example";
        public static string m_strLBSPort = @"7778";
		public static string m_strSBSDNSAddress	= string.Empty;
		public static string m_strSBSPort			= string.Empty;
		
		public const int VAL_REQUEST_NEW = 1;
		public const string STR_STAR = "*";
		public const string STR_MINUS_ONE = "-1";
		public const int INT_ZERO = 0;
		/// <summary>
		/// Each initializer boxes the value 1 separately, so the two fields point to two distinct
		/// objects. Code that locks one of them does not exclude code that locks the other.
		/// Reassigning either field while it is held would leave threads locking different objects.
		/// </summary>
		public static object m_objForDataQLock		= 1;
		public static object m_objForMsgQLock		= 1;

		//Form Names
        public const string STR_FORMNM_LOGIN            = "Login";
		/// <summary>
		/// Form captions are compared as text. Most menu names below carry the same words, but the
		/// login pair differs in case: "Login" here, "LOGIN" for the menu. An ordinal comparison
		/// between those two fails.
		/// </summary>
		public const string STR_FORMNM_LOGOFF           = "Exit";
		public const string STR_FORMNM_MARKETWATCH      = "Market Watch";
		public const string STR_FORMNM_PREFERENCE       = "Settings";
		public const string STR_FORMNM_SYMBOLLOOKUP     = "Symbol Lookup";
		public const string STR_FORMNM_ABOUT            = "About";
		public const string STR_FORMNM_INDEXINFO        = "Index Info";
        public const string STR_FORMNM_NEWS             = "TickerNews";
        public const string STR_FORMNM_SCRIPWISENEWS    = "Scripwise News";
		public const string STR_FORMNM_BSE30            = "BSE 30";
		public const string STR_FORMNM_NIFTY50          = "Nifty 50";
		public const string STR_FORMNM_GETQUOTES        = "Select Scrip";
		public const string STR_FORMNM_IPO              = "IPO";
		public const string STR_FORMNM_MUTUALFUND       = "Mutual Fund";
		public const string STR_FORMNM_NEWPRICEALERTS   = "Add/Modify Alerts";
		public const string STR_FORMNM_PRICEALERTS      = "Alerts";
		public const string STR_FORMNM_PRICEALERTLOG    = "Alerts History";
		public const string STR_FORMNM_PROFILE          = "Profile";
		public const string STR_FORMNM_ADMINMESSAGES    = "Admin Messages";
		public const string STR_FORMNM_TOPGAINERSLOSERS = "Top Gainers Losers";
        public const string STR_FORMNM_VOLUMEINFO       = "Volume Info";
		public const string STR_FORMNM_SCRIPDETAILS     = "Scrip Details";
		public const string STR_FORMNM_WORLDINDICES     = "World Indices";
		public const string STR_FORMNM_PARITY_CALC      = "Parity Calc";
		public const string STR_FORMNM_VIEWPMS          = "Portfolio";
		public const string STR_FORMNM_ADDPMS           = "Add PMS";
		public const string STR_FORMNM_PMS_ENTRY        = "PMS";
		public const string STR_FORMNM_INSURANCE        = "Insurance";
		public const string STR_FORMNM_PREFERENCES      = "Preferences";
		public const string STR_FORMNM_STATICCHART      = "StaticChart";
		public const string STR_FORMNM_INTERACTIVECHART = "InteractiveChart";
		//Menu Names
		public const string STR_MENUNM_MARKETWATCH      = "Market Watch";
		/// <summary>
		/// Menu names repeat the form caption text as separate literals, not as references to the
		/// form constants. Editing a form caption therefore leaves its menu twin unchanged.
		/// </summary>
		public const string STR_MENUNM_SYMBOLLOOKUP     = "Symbol Lookup";
		public const string STR_MENUNM_NEWS             = "TickerNews";
		public const string STR_MENUNM_BSE30            = "BSE 30";
		public const string STR_MENUNM_NIFTY50          = "Nifty 50";
		public const string STR_MENUNM_WORLDINDICES     = "World Indices";
		public const string STR_MENUNM_ADMINMESSAGES    = "Admin Messages";
		public const string STR_MENUNM_GETQUOTES        = "Select Scrip";
		public const string STR_MENUNM_PREFERENCE       = "Settings";
		public const string STR_MENUNM_ABOUT            = "About";
		public const string STR_MENUNM_HELP				= "Help";
		public const string STR_MENUNM_LOGOFF           = "Exit";
		public const string STR_MENUNM_LOGIN            = "LOGIN";
		public const string STR_MENUNM_INDEXINFO        = "Index Info";
		public const string STR_MENUNM_IPO              = "IPO";
		public const string STR_MENUNM_MUTUALFUND       = "Mutual Fund";
		public const string STR_MENUNM_PRICEALERTS      = "Alerts";
		public const string STR_MENUNM_PRICEALERTLOG    = "Alerts History";
		public const string STR_MENUNM_PROFILE          = "Profile";
		public const string STR_MENUNM_TOPGAINERSLOSERS = "Top Gainers Losers";
		public const string STR_MENUNM_VOLUMEINFO       = "Volume Info";
		public const string STR_MENUNM_PARITY_CALC      = "Parity Calc";
		public const string STR_MENUNM_VIEWPMS          = "Portfolio";
		public const string STR_MENUNM_ADDPMS           = "Add PMS";
		public const string STR_MENUNM_PMS_ENTRY        = "PMS";
		public const string STR_MENUNM_INSURANCE        = "Insurance";
		public const string STR_MENUNM_PREFERENCES      = "Preferences";


		//Main-Instrument and Instrument

		public const int INSTRUMENT_FAO				= 1;		
		/// <summary>
		/// Instrument ids are reused across groups. The value 2 stands for spot, IRF and IRD here
		/// and for NSEFAO below. The value 1 is used for FAO, metal, CCIL, equity and forex spot.
		/// An instrument id therefore has meaning only when paired with a segment id.
		/// </summary>
		public const int INSTRUMENT_SPOT			= 2;
        public const int INSTRUMENT_IRF = 2;
        public const int INSTRUMENT_IRD = 2;
		public const int INSTRUMENT_EUROPE_FOREX = 3;
		public const int INSTRUMENT_EUROPE_COMDTY = 4;
		/// <summary>
		/// Index variants use negative ids (-1 here, -2 and -3 further down) so they stay apart
		/// from every positive instrument id. The value -1 is shared with INSTRUMENT_INDEX.
		/// </summary>
		public const int INSTRUMENT_INDEX_FAO	= -1;

		public const int INSTRUMENT_METAL			= 1;//LME
		public const int INSTRUMENT_PLASTIC			= 2;//LME
		public const int INSTRUMENT_STEEL			= 3;//LME

		public const int INSTRUMENT_CCIL_NDSOM		= 1;

		public const int INSTRUMENT_MCXSX_EQ		= 3;//MCX-SX	
		public const int INSTRUMENT_MCXSX_DERV		= 4;//MCX-SX
		public const int INSTRUMENT_MCXSX_EQ_INDEX	= -3;//MCX-SX

		public const int INFOFEED_GT_OPERATOR		= 900;
		public const int INFOFEED_LT_OPERATOR		= 901;
		public const int INFOFEED_EQ_OPERATOR		= 904;
		public const int INFOFEED_LTP_TAGNO			= 2520;
		public const int INFOFEED_ALERT_ACTIVE		= 1;
		public const int INFOFEED_Alert_CONTINUOUS	= 0;
		public const int INFOFEED_ALERT_CONDITIONS	= 1;

		/// <summary>
		/// Equity and index ids mirror each other in sign: 1 and -1, with -2 for the spot index.
		/// </summary>
		public const int INSTRUMENT_EQUITY			= 1 ;      
		public const int INSTRUMENT_INDEX_SPOT		= -2;
		public const int INSTRUMENT_NSEFAO			= 2 ;   
        public const int INSTRUMENT_FOREX_SPOT      = 1;
		public const int INSTRUMENT_NSE_WDM			= 4; 
		public const int INSTRUMENT_INDEX			= -1 ; 

		/// <summary>
		/// The commodity and financial groups each take a pair of ids, 1–2 and 3–4, so all four
		/// values stay distinct within this group.
		/// </summary>
		public const int INST_BURSA_MALAYSIA_COMMODITY_FAO_INST = 1;
		public const int INST_BURSA_MALAYSIA_COMMODITY_SPREAD_INST = 2;

		public const int INST_BURSA_MALAYSIA_FINANCIAL_FAO_INST = 3;
		public const int INST_BURSA_MALAYSIA_FINANCIAL_SPREAD_INST = 4;

		#region Segment
		/// <summary>
		/// This segment id is the only one typed as byte. It widens to int implicitly, so
		/// comparisons with the int segment ids still work, but it cannot hold a value above 255.
		/// </summary>
		public const byte SEGMENT_GLOBAL			= 1;
		public const int SEGMENT_BSE				= 3;        
		public const int SEGMENT_NSE				= 4;        
		public const int SEGMENT_MCX				= 2;        
		public const int SEGMENT_NCDEX				= 9;        
		public const int SEGMENT_CBOT				= 48;       
		public const int SEGMENT_CME				= 49;        
        public const int SEGMENT_BURSA_MALAYSIA     = 50;      
		public const int SEGMENT_TICKERWIRE			= 11;      
		public const int SEGMENT_MUTUALFUND			= 28;       
		public const int SEGMENT_MCXSX				= 34;       
		public const int SEGMENT_NCX				= 35;        
		public const int SEGMENT_INSURANCE			= 43;       
		public const int SEGMENT_TPCONTRIBUTOR		= 17;       
		public const int SEGMENT_COMEX				= 5;        
		public const int SEGMENT_LME				= 7;        
		public const int SEGMENT_NYMEX				= 8;        
		public const int SEGMENT_PRECIOUSMETAL		= 13;       
		public const int SEGMENT_CCIL				= 24;       
		public const int SEGMENT_SGX				= 45;        
		public const int SEGMENT_ICE				= 46;        
		public const int SEGMENT_DGCX				= 10;       
		public const int SEGMENT_SMX				= 52;       
		public const int SEGMENT_LIFFE				= 54;       
		public const int SEGMENT_INTERACTIVE_CHART	= 19;
		public const int SEGMENT_GBOT				= 55;
		public const int SEGMENT_BFX				= 56;
		public const int SEGMENT_DCE				= 57;
		public const int SEGMENT_ACE_FAO			= 60;
		public const int INFOFEED_ACE_FAO_INST		= 1;
		public const int SEGMENT_INTL_FOREX			= 12;
		public const int INSTRUMENT_ICE_FX			= 1;
		public const int INSTRUMENT_ICE_COMDTY		= 2;

		/// <summary>
		/// These hold the same values as INSTRUMENT_METAL, PLASTIC and STEEL above. The two sets
		/// are separate constants, so editing one set does not move the other.
		/// </summary>
		public const int INSTRUMENT_LME_METAL		= 1;
		public const int INSTRUMENT_LME_PLASTIC		= 2;
		public const int INSTRUMENT_LME_STEEL		= 3;

		public const int INSTRUMENT_PRECIOUSMETAL	= 1;

		public const int INSTRUMENT_SGX				= 1;//1=SGXFAO
		#endregion
		
		#region Exchange
		/// <summary>
		/// Exchange names are case-sensitive literals, and several differ from the identifier that
		/// holds them (CONST_EXCHANGE_NCX and CONST_EXCHANGE_CME_FAO hold hyphenated currency
		/// names). A name therefore cannot be built from its constant's identifier.
		/// </summary>
		public const string CONST_EXCHANGE_NSE          = "NSE";
		public const string CONST_EXCHANGE_BSE          = "BSE";	
		public const string CONST_EXCHANGE_MCX          = "MCX";	
		public const string CONST_EXCHANGE_NCDEX        = "NCDEX";
		public const string CONST_EXCHANGE_NCX          = "NSE-CUR";
		public const string CONST_EXCHANGE_MCXSX        = "MCX-SX";
		public const string CONST_EXCHANGE_FOREX        = "FOREX";
		public const string CONST_EXCHANGE_COMEX        = "COMEX";
		public const string CONST_EXCHANGE_NYMEX        = "NYMEX";
		public const string CONST_EXCHANGE_LME          = "LME";
		public const string CONST_EXCHANGE_INTLSPOT     = "INTLSPOT";
		public const string CONST_EXCHANGE_CCIL         = "CCIL";
		public const string CONST_EXCHANGE_SGX          = "SGX";
		public const string CONST_EXCHANGE_ICE_FX_IDX   = "ICE_US_FX_IDX";
		public const string CONST_EXCHANGE_ICE_COMDTY   = "ICE_US_COMDTY";
        public const string CONST_EXCHANGE_ICE_EU_FX_IDX    = "ICE_EU_FX_IDX";
        public const string CONST_EXCHANGE_ICE_EU_COMDTY    = "ICE_EU_COMDTY";

		public const string CONST_EXCHANGE_CBOT_FX_IDX  = "CBOT_FX_IDX";
		public const string CONST_EXCHANGE_CBOT_COMDTY  = "CBOT_COMDTY";
		public const string CONST_EXCHANGE_INTLFOREX    = "INTLFOREX";
		public const string CONST_EXCHANGE_CME_FAO       = "CME-CUR";
		public const string CONST_EXCHANGE_CME_IRD       = "CME-IRD";
		public const string CONST_EXCHANGE_BURSA_MALAYSIA = "BURSA_MALAYSIA";
		public const string CONST_EXCHANGE_DGCX         = "DGCX";
		public const string CONST_EXCHANGE_SMX          = "SMX";
		public const string CONST_EXCHANGE_LIFFE        = "LIFFE";
		public const string CONST_EXCHANGE_BFX          = "BFX";
		public const string CONST_EXCHANGE_GBOT         = "GBOT";
		public const string CONST_EXCHANGE_DCE          = "DCE";
		public const string CONST_EXCHANGE_ACE          = "ACE";
		#endregion

		#region Instrument
		/// <summary>
		/// STR_INSTR_FUTURES holds "FUTURE" and STR_INSTR_OPTIONS holds "OPTION", singular unlike
		/// their identifiers. Compare against the constant rather than a spelled-out word.
		/// </summary>
		public const string STR_INSTR_EQUITY		= "EQUITY";
		public const string STR_INSTR_FUTURES		= "FUTURE";
		public const string STR_INSTR_OPTIONS		= "OPTION";
		public const string STR_INSTR_FUTIDX		= "FUTIDX";
		public const string STR_INSTR_FUTSTK		= "FUTSTK";
		public const string STR_INSTR_OPTIDX		= "OPTIDX";
		public const string STR_INSTR_OPTSTK		= "OPTSTK";
		public const string STR_INSTR_FUTCOM		= "FUTCOM";
		public const string STR_INSTR_OPTCOM		= "OPTCOM";
		public const string STR_INSTR_FUTCUR		= "FUTCUR";
		public const string STR_INSTR_FUTIRD		= "FUTIRD";
		public const string STR_INSTR_OPTCUR		= "OPTCUR";
		public const string STR_INSTR_FUTSPT		= "FUTSPT";
		public const string STR_INSTR_COM			= "COM";
		public const string STR_INSTR_COMDTY		= "COMDTY";
		public const string STR_INSTR_METAL			= "METAL";
		public const string STR_INSTR_PLASTIC		= "PLASTIC";
		public const string STR_INSTR_STEEL			= "STEEL";
		public const string STR_INSTR_SPOT			= "SPOT";
		public const string STR_INSTR_SPOT_CROSS	= "SPOTCROSS";
		public const string STR_INSTR_WDM			= "WDM";
		public const string STR_INSTR_INDEX			= "INDEX";
		/// <summary>
		/// These four use hyphenated names, unlike the plain uppercase codes above. A check for
		/// letters only would reject them.
		/// </summary>
		public const string STR_INSTR_COM_FAO		= "COM-FAO";
		public const string STR_INSTR_COM_SPREAD	= "COM-SPREAD";
		public const string STR_INSTR_FIN_FAO		= "FIN-FAO";
		public const string STR_INSTR_FIN_SPREAD	= "FIN-SPREAD";

		#endregion

		public const string CONST_TORRORIA_Msg_Title = "TORRORIA";
		/// <summary>
		/// Fixed placement for the connection status image: a 20 by 20 box with its corner at x
		/// 220, y 253.
		/// </summary>
		public const int CONST_ConnectStat_Img_Xpos = 220;
		public const int CONST_ConnectStat_Img_Ypos = 253;
		public const int CONST_ConnectStat_Img_Width = 20;
		public const int CONST_ConnectStat_Img_Height = 20;

		/// <summary>
		/// Splitting "1=4|7=500" on STR_RECORD_DLMTER and then each piece on STR_FIELD_DLMTER gives
		/// two records of two parts each: "1","4" and "7","500". A value containing any of these
		/// characters would split in the wrong place.
		/// </summary>
		public const char STR_RECORD_DLMTER			='|';
		public const char STR_FIELD_DLMTER			='=';	
		public const char STR_GROUP_DLMTER			='~';
		public const char STR_JOIN_DLMTER			='$';
		public const char STR_ARROW_DLMTER			='^';
		public const char STR_PROFILE_START_DLMTER	='`';	
		public const char STR_PROFILE_EXCLAMATION	='!';
		public const char STR_PROFILE_UNDERSCORE	='_';
		public const char STR_PROFILE_STAR			='*';
		public const char STR_HASH_DLMTER			='#';

		/// <summary>
		/// Message codes are strings and compare as text, so "43" and "043" do not match. Their
		/// values follow no single numbering order.
		/// </summary>
		public const string CONST_MSGCODE_Login_Response								= "102";
		public const string CONST_MSGCODE_Save_Profile_Order_Response					= "43";
		public const string CONST_MSGCODE_AlertAddRemove_Response						= "41";
		public const string CONST_MSGCODE_PMSAddRemove_Response							= "42";
		public const string CONST_MSGCODE_ViewPMS_Response								= "40";
		public const string CONST_MSGCODE_Profile_Response								= "44";
		public const string CONST_MSGCODE_Delete_Profile_Response						= "45";
		public const string CONST_MSGCODE_Default_Profile_Response						= "46";
		public const string CONST_MSGCODE_Insurance_Response							= "48";
		public const string CONST_MSGCODE_News_Response									= "104";
		public const string CONST_MSGCODE_Research_Response								= "105";
		public const string CONST_MSGCODE_Msg_Response									= "130";		
		public const string CONST_MSGCODE_Top10GainersLosers_Response					= "132";  
		public const string CONST_MSGCODE_VolumeToppersShockers_Response				= "133";  
		public const string CONST_MSGCODE_SymbolLookup_Response							= "126";  
		public const string CONST_MSGCODE_LoadProfile_Response							= "128";  
		public const string CONST_MSGCODE_RetrieveMsg_Response							= "129"; 
		public const string CONST_MSGCODE_Broadcast_Pagewise_Response					= "208";
		public const string CONST_MSGCODE_Broadcast_Response							= "209";
		public const string CONST_MSGCODE_BullionWatchFutures_Response					= "210";
		public const string CONST_MSGCODE_BullionWatchSpot_Response						= "211";
		public const string CONST_MSGCODE_BullionWatch_Pagewise_Response				= "212";
		public const string CONST_MSGCODE_BullionWatch_LandedCost_Response				= "213";
		public const string CONST_MSGCODE_BSE30_Response								= "218";
		public const string CONST_MSGCODE_Nifty50_Response								= "219";
		public const string CONST_MSGCODE_WorldIndices_Response							= "49";
		public const string CONST_MSGCODE_INDEXINFO_RESPONSE							= "225";
		public const string CONST_MSGCODE_GETQUOTES_RESPONSE							= "106";
		public const string CONST_MSGCODE_IPO_RESPONSE									= "112";
		public const string CONST_MSGCODE_PARITYPAGE_RESPONSE							= "103";
		public const string CONST_MSGCODE_MUTUALFUND_RESPONSE							= "114";
		public const string CONST_MSGCODE_REMOVE_SCRIP_RESPONSE							= "300";
        public const string CONST_MSGCODE_ADD_SCRIP_RESPONSE = "301";
        public const string CONST_MSGCODE_ERROR_RESPONSE = "304";
        public const string CONST_MSGCODE_SessionExpired_Response = "305";
		/// <summary>
		/// This shares "106" with CONST_MSGCODE_GETQUOTES_RESPONSE, and NewsStory below shares
		/// "105" with Research. A switch cannot list both members of a pair as case labels, so a
		/// handler has to tell them apart by other context.
		/// </summary>
		public const string CONST_MSGCODE_InteractiveChart_Response						= "106";
		public const string CONST_MSGCODE_NewsStory_Response							= "105";

		/// <summary>
		/// Indicator and study ids are bytes counting up from 0 within their own sets. Equal
		/// numbers in different sets are unrelated.
		/// </summary>
		public const byte INDICATOR_MOVING_AVERAGE			= 0;
		public const byte INDICATOR_PIVOT_POINT				= 1;
		public const byte INDICATOR_SUPER_TREND				= 2;
		public const int NO_OF_UNITS						= 4;
		/// <summary>
		/// Chart style ids use 0 to 4 and then 6. LTP_CHART and VOLUME_CHART reuse 1 and 2 in a
		/// separate numbering, so a style value and a series value must not share one variable.
		/// </summary>
		public const int LINE_CHART							= 3;
		public const int HISTOGRAM_CHART					= 4;
		public const int BAR_CHART							= 2;
		public const int CANDLE_STICK_CHART					= 1;
		public const int MOUNTAIN_CHART						= 0;
		public const int POINT_CHART						= 6;
		public const int LTP_CHART							= 1;
		public const int VOLUME_CHART						= 2;
		public const int EXTRA_YAXIS_LENGTH					= 20;
		public const int EXTRA_XAXIS_LENGTH					= 30;
		public const int LEFT_EXTRA_XAXIS_LENGTH			= 5;
		public const int RIGHT_EXTRA_XAXIS_LENGTH			= 30;
		public const byte STUDIES_MACD						= 0;
		public const byte STUDIES_ELLIOT_OSC				= 1;
		public const byte STUDIES_ABSOLUTE_DEVIATION		= 2;
		public const byte STUDIES_RELATIVE_STRENGTH_INDEX	= 3;
		public const byte STUDIES_VOLUME					= 10;

		// Study ids of Studies.prepareData, in the order of frmStudies' list
		public const int ST_MACD_LY						= STUDIES_MACD;
		/// <summary>
		/// Each ST_ id copies a byte STUDIES_ constant into an int, so the two sets change
		/// together. The values run 0 to 3 and then jump to 10 for volume, so an array indexed by
		/// these ids needs 11 slots.
		/// </summary>
		public const int ST_ELLIOT_OSCILLATOR				= STUDIES_ELLIOT_OSC;
		public const int ST_DEVIATION_X100				= STUDIES_ABSOLUTE_DEVIATION;
		public const int ST_RSI							= STUDIES_RELATIVE_STRENGTH_INDEX;
		public const int ST_VOLUME						= STUDIES_VOLUME;

		public const string CONST_MSGVAL_START				="1";
		public const string CONST_MSGVAL_STOP				="2";
				
		/// <summary>
		/// Tag numbers repeat across fields. "2" is both width and buy quantity, "3" is height and
		/// buy price, "4" is session id and chart type, and "5" is chart duration, sell quantity
		/// and unified id. A tag number alone does not identify a field; its meaning depends on the
		/// message being read.
		/// </summary>
		public const string CONST_TAGNO_WIDTH				="2";
		public const string CONST_TAGNO_HEIGHT				="3";
		public const string CONST_TAGNO_MKTSEGID			="1";
		public const string CONST_TAGNO_MESSAGE				="19";
		public const string CONST_TAGNO_SENDING_TIME		="324";
		public const string CONST_TAGNO_SUBJECT				="325"; 
		public const string CONST_TAGNO_BuyQty				="2";
		public const string CONST_TAGNO_BuyPrice			="3";
		public const string CONST_TAGNO_SESSIONID			="4";
		public const string CONST_TAGNO_CHART_TYPE			= "4";
		public const string CONST_TAGNO_CHART_DURATION		= "5";
		public const string CONST_TAGNO_SellQty				="5";
		public const string CONST_TAGNO_SellPrice			="6";
		public const string CONST_TAGNO_ScripToken			="7";
		public const string CONST_TAGNO_LTP					="8";
		public const string CONST_TAGNO_LTQ					="9";
		public const string CONST_TAGNO_UNIFIEDID			="5";
		public const string CONST_TAGNO_LOGONMESSAGE		="19";
		public const string CONST_TAGNO_InstrumentName		="43";
		public const string CONST_TAGNO_ScripIdentifier		="45";
		public const string CONST_TAGNO_GainersLosers		="45";
		public const string CONST_TAGNO_MF_Name				="13";
		public const string CONST_TAGNO_MF_SCHEME			="14";
		public const string CONST_TAGNO_PROFILE_DATA		="28";
		public const string CONST_TAGNO_InstrumentId		="29";
		public const string CONST_TAGNO_Symbol				="31";
		public const string CONST_TAGNO_Series				="32";
		/// <summary>
		/// This shares "32" with CONST_TAGNO_Series, and CONST_TAGNO_GainersLosers shares "45" with
		/// CONST_TAGNO_ScripIdentifier.
		/// </summary>
		public const string CONST_TAGNO_InstrumentType		="32";
		public const string CONST_TAGNO_ExpiryDate			="33";
		public const string CONST_TAGNO_StrikePrice			="34";
		public const string CONST_TAGNO_OptionType			="35";
		public const string CONST_TAGNO_NoOfRecords			="36";
		public const string CONST_TAGNO_Best5_NoOfOrders	="37";
		public const string CONST_TAGNO_MarketType			="38";
		public const string CONST_TAGNO_SYMBOL_LOOKUP_PAGENO="39";
		public const string CONST_TAGNO_SYMBOL_LOOKUP_TOTAL_PAGES="40";
		/// <summary>
		/// This shares "1" with CONST_TAGNO_MKTSEGID.
		/// </summary>
		public const string CONST_TAGNO_CONNECTIONTYPE		="1";
		public const string CONST_TAGNO_NETCHANGE			="54";
		public const string CONST_TAGNO_USERID				="67";
		public const string CONST_TAGNO_PWD					="68"; 
		public const string CONST_TAGNO_NEWPWD				="69"; 
		public const string CONST_TAGNO_LOGONSTATUS			="70";
		public const string CONST_TAGNO_BROKERID			="313";
		public const string CONST_TAGNO_BROKERIP			="314";
		public const string CONST_TAGNO_NEWSDATA			= "327";
		public const string CONST_TAGNO_INSTRUMENT_ALLOWED	="401";
		public const string CONST_TAGNO_PROFILENAME         = "83";
		public const string CONST_TAGNO_ScripDescription	="96";
		public const string CONST_TAGNO_DAYSTOEXPIRE		="97";
		public const string CONST_TAGNO_ACCDAYSTOEXPIRE		="997";
		public const string CONST_TAGNO_SETTLEMENT_PRICE	="229";
		public const string CONST_TAGNO_OPERATION_TYPE		="230";

		/// <summary>
		/// Login status sentinel. m_nLoginStatus starts at 0, not at this value, so a check against
		/// this sentinel is false until something assigns it.
		/// </summary>
		public const int CONST_ONLINE_LOGIN_STATUS_NOT_RECV = 99 ;	
		
		public const string STR_PROFILENAME_MARKETWATCH     = "MARKETWATCH";
		public const string STR_PROFILENAME_ALERTS			= "ALERTS";
		
		/// <summary>
		/// These are custom numeric formats. With CONST_two_DecFormat, 3.14159 prints as "3.14" and
		/// 0.5 as "0.50". The 0 before the point forces a leading digit, and each 0 after it fixes
		/// one decimal place.
		/// </summary>
		public const string CONST_one_DecFormat             = "#0.0";
		public const string CONST_two_DecFormat             = "#0.00";
		public const string CONST_three_DecFormat           = "#0.000";
		public const string CONST_four_DecFormat            = "#0.0000";
		public const string CONST_five_DecFormat            = "#0.00000";
		public const string CONST_six_DecFormat             = "#0.000000";
		public const string CONST_seven_DecFormat           = "#0.0000000";
		public const string CONST_eight_DecFormat           = "#0.00000000";

		public const string m_strExpressionValidIPAddressFormat			= @"^\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}$";  
		/// <summary>
		/// These string delimiters sit beside the char ones. MSG_FIELD_DLMTER is "$", which equals
		/// STR_JOIN_DLMTER, not STR_FIELD_DLMTER. Both "|" and "$" are regex metacharacters and
		/// must be escaped if passed to Regex.
		/// </summary>
		public const string MSG_RECORD_DLMTER		= @"|";
		public const string MSG_FIELD_DLMTER		= @"$";

		public const int VAL_MSGCODE_INDEX = 0;
			
		public static byte m_btNewProfileName			= 5;
		public static bool m_bEnableInsurance			= false;

		/// <summary>
		/// This object is constructed during type initialization. If its constructor throws, the
		/// class fails with a TypeInitializationException and every later access to a non-const
		/// member throws as well.
		/// </summary>
		public static AppSettings m_objAppSettings      = new AppSettings();
		public static DataList m_objCurrentPgMWDatalist = new DataList();
		public static bool m_bEnableNews				= false;
		public static bool m_bEnableMutualFund			= false;
		/// <summary>
		/// Feature flags all start false and change only when code assigns them. Anything that
		/// reads them before then treats every feature as off.
		/// </summary>
		public static bool m_bMCX = false;
		public static bool m_bNCDEX = false;
		public static bool m_bCOMEX = false;
		public static bool m_bUSDINRCOMP = false;
		public static bool m_bINTLSPOT = false;
		public static bool m_bTPCONTRIBUTOR = false;
		public static bool m_bSGX = false;
		public static bool m_bDCE = false;
		public static bool m_bICE = false;
		public static bool m_bINTLFOREX = false;
		public static bool m_bCME = false;
		public static bool m_bBURSA_MALAYSIA = false;

		public static bool m_bINTERACTIVE_CHART = false;

		public static int DEFUALT_PROFILE_INDEX = 0;

		/// <summary>
		/// Shared text buffers start empty rather than null, so string methods on them are usable
		/// before the first assignment.
		/// </summary>
		public static string m_strTickerData		= string.Empty;
		public static string m_strBSEINDEX			= string.Empty;
		public static string m_strNSEINDEX			= string.Empty;
		public static string m_strNCDEXINDEX		= string.Empty;
		public static string m_strMCXINDEX			= string.Empty;
		public static string STR_PROFILE_NAME		= string.Empty;
		public static string m_strUSDINRCOMP		= string.Empty;
		public static string m_strMCXSXEQINDEX		= string.Empty;
		public static string m_strRequestString		= string.Empty;

		/// <summary>
		/// This stays null until assigned. Calls on it before then throw a NullReferenceException.
		/// </summary>
		public static IniFile m_objIniFile			= null;
		public static int m_nReceiveBufferLength	= 128;

		/// <summary>
		/// Form references start null and are not cleared by this class. A caller should check both
		/// for null and for a form that has already been closed and disposed before reusing one.
		/// </summary>
		public static frmLogin fLogin						= null;
		public static frmMarketWatch fMarketWatch			= null;
		public static frmSymbolLookup fSymbolLookup			= null;
		public static frmUserSettings fUserSettings			= null;
		public static frmPreferences fPreferences			= null;
		public static frmAbout fAbout						= null;
		public static frmIndexInfo fIndexInfo				= null;
		public static frmIPO fIPO							= null;
		public static frmMutualFund fMutualFund				= null;
		public static frmInsurance fInsurance				= null;
		public static frmTextBoxForm fTextBoxForm			= null;
		public static frmNewPriceAlert fNewPriceAlert		= null;
		public static frmProfile fProfile					= null;
		public static frmAlertProfile fAlertProfile			= null;
		public static frmMWDetails fMWDetails				= null;
		public static frmTopGainersLosers fTopGainersLosers = null;
		public static frmVolumeToppersShockers fVolumeToppersShockers = null;
		public static frmBestFiveDetails fBestFiveDetails	= null;
		public static frmGraph fGraph						= null;
		public static frmChart fChart						= null;
		public static frmParityCalc fParityCalc				= null;
		public static frmParityWatch fParityWatch			= null;
		public static frmPMS fPMS							= null;
		public static frmPMSEntry fPMSEntry					= null;
		public static frmNews fNews							= null;

		public static Profile m_objCurrentProfile			= null;
		/// <summary>
		/// This has no initializer, so it is null until assigned, unlike the string fields around
		/// it.
		/// </summary>
		public static string[] m_straScripDetails;

		//All constant declarations for HTTP Browsing

		public static string STR_URL_LoginPage			= @"/CfrmLoginPage.aspx";
		/// <summary>
		/// Page paths are relative and begin with '/'. Concatenating one to a base address that
		/// already ends in '/' gives a double slash. They are static fields, not const, so any code
		/// can replace them at run time.
		/// </summary>
		public static string STR_URL_IndexPage			= @"/Index.aspx";
		public static string STR_URL_MarketWatchPage	= @"/Market.aspx";
		public static string STR_URL_AddScripPage		= @"/AddScrip.aspx";
		public static string STR_URL_RemoveScripPage	= @"/RemoveScrip.aspx";
		public static string STR_URL_SymbolLookupPage	= @"/SymbolLookUp.aspx";
		public static string STR_URL_LogoffPage			= @"/LogOff.aspx";
		public static string STR_URL_News				= @"/Top10News.aspx";
		public static string STR_URL_NewsStory			= @"/NewsStory.aspx";
		public static string STR_URL_IPO				= @"/IPO.aspx";
		public static string STR_URL_MUTUALFUND			= @"/MutualFund.aspx";
		public static string STR_URL_INSURANCE			= @"/Insurance.aspx";
		public static string STR_URL_LoadProfile		= @"/LoadProfile.aspx";
		public static string STR_URL_AdminMsgHistory	= @"/MsgHistory.aspx";
		public static string STR_URL_Top10GainersLosers = @"/GainersLosers.aspx";
		public static string STR_URL_MarketWatchPagewise = @"/MarketPagewise.aspx";
		public static string STR_URL_BSE30					= @"/BSE30.aspx";
		public static string STR_URL_Nifty50				= @"/NIFTY50.aspx";
		public static string STR_URL_WorldIndices			= @"/WorldIndices.aspx";
		public static string STR_URL_Profile					= @"/CfrmGetProfiles.aspx";
		public static string STR_URL_SAVEPROFILE				= @"/SaveProfile.aspx";
		/// <summary>
		/// STR_URL_RemoveScrip and STR_URL_RemoveScripPage name different pages, as do
		/// STR_URL_AddScrip and STR_URL_AddScripPage. Choose by name; they are not aliases.
		/// </summary>
		public static string STR_URL_RemoveScrip				= @"/CfrmRemoveScripPage.aspx";
		public static string STR_URL_DeleteProfile				= @"/CfrmDeleteProfile.aspx";
		public static string STR_URL_DefaultProfile				= @"/CfrmDefaultProfile.aspx";
		public static string STR_URL_AddScrip					= @"/CfrmAddScripPage.aspx";
		public static string STR_URL_Graph						= @"/Charts.aspx";
		public static string STR_URL_InteractiveChart			= @"/Indicatorsnstudies.aspx";
		public static string STR_URL_Parity						= @"/Parity.aspx";
		public static string STR_URL_AddAlert					= @"/AddAlert.aspx";
		public static string STR_URL_AddRemovePMS				= @"/AddRemovePMS.aspx";
		public static string STR_URL_ViewPMS					= @"/Portfolio.aspx";
		public static string STR_SCRIPWISE_NEWS					= @"/ScripWiseNews.aspx";
		
		public static string STR_ADD_PROFILE			= string.Empty;
        
        /// <summary>
        /// This is the non-generic Queue, which does no synchronization of its own. Producers and
        /// consumers on different threads must share a lock around every Enqueue and Dequeue.
        /// </summary>
        public static Queue m_qInteractiveSocketData = new Queue();
		public static string m_strStatusBarMsg			= string.Empty;

		/// <summary>
		/// The three-argument FromArgb takes red, green and blue and sets alpha to 255, so both
		/// colours are fully opaque.
		/// </summary>
		public static Color CONST_COLOR_DOWN = Color.FromArgb(255, 157, 157);
		public static Color CONST_COLOR_UP = Color.FromArgb(129, 207, 254);

		public static Color CONST_COLOR_SELECTION       = Color.LightSteelBlue;

		/// <summary>
		/// Session flags are plain bools shared by all threads. A write on one thread is not
		/// guaranteed to be seen at once by another without a lock or memory barrier.
		/// </summary>
		public static bool m_bAppStarted				= false;
		public static bool m_bOnlineLogin				= false;
		public static bool m_bSessionExpired			= false;
		public static bool m_bAbnormalShutdown			= false;		
		public static bool m_bLogOff					= false;
		public static bool m_bLoggedIn					= false;
		public static string m_strSessionId				= string.Empty;
		public static bool m_bSentLoginRequest			= false;			
		public static bool m_bmarketwatchsent			= false;
		
		public static string m_strExpressionInvalidDataString			= @"@!";
		/// <summary>
		/// These arrays have no initializer, so they are null until assigned. Reading their Length
		/// before then throws.
		/// </summary>
		public static byte[] m_btSendData;
		public static byte[] m_btKeepAliveData;
		
		/// <summary>
		/// These instances are built during type initialization, after every field above them. Any
		/// earlier initializer, such as the AppSettings constructor, that reads these three fields
		/// would see null.
		/// </summary>
		public static ProfileList m_objProfileList									= new ProfileList();
		public static ProcessMessage m_objProcessMessage							= new ProcessMessage();
		public static DownloadHTTP m_objDownloadHTTP								= new DownloadHTTP();
		/// <summary>
		/// Unlike the parity strings just below, these multipliers start null rather than empty.
		/// Parsing or calling methods on them before assignment throws.
		/// </summary>
		public static string m_strBaseParityPriceMultiplier;
		public static string m_strFutureParityPriceMultiplier;
		public static string m_strParityBaseContract								= string.Empty;
		public static string m_strParityFutureContract								= string.Empty;
		public static string m_strParityCurrencyKey									= string.Empty;
		public static string m_strParityCurrencyValue								= string.Empty;
		public static string m_strParityCurrencyMultiplier;
		public static string m_strBrokerId											= string.Empty;
		public static string m_strBrokerIP											= string.Empty;
		public static string m_strNewsStory											= string.Empty;

		public static byte[] m_btInteractiveProcessData;
		public static byte[] m_btTempInteractiveProcessData;
        
		/// <summary>
		/// The value 0 here is not the CONST_ONLINE_LOGIN_STATUS_NOT_RECV sentinel.
		/// </summary>
		public static int m_nLoginStatus                                            = 0;
		public static string m_strSegmentId                                         = "13";
		/// <summary>
		/// This is a literal equal to STR_FORMNM_MARKETWATCH and STR_MENUNM_MARKETWATCH, but it
		/// does not reference them, so renaming those captions leaves this default unchanged.
		/// </summary>
		public static string m_strPrefDefaultPage                                   = "Market Watch";
        public static int m_nSettingsKey = 1234;
		/// <summary>
		/// The path is resolved next to the assembly that contains this class, not the working
		/// directory. It is computed once at type initialization, so later changes to the current
		/// directory do not affect it.
		/// </summary>
		public static string m_strBrokerLogoFilePath								= Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "IData.dat");
		public static string m_strCurrentlySelectedForm								= string.Empty;
		/// <summary>
		/// These brushes are single shared GDI+ objects. A caller must not dispose one, since every
		/// other user holds the same instance and would fail on its next draw.
		/// </summary>
		public static SolidBrush m_objBrushRed = new SolidBrush(Color.Red);
		public static SolidBrush m_objBrushGreen = new SolidBrush(Color.Green);
		public static SolidBrush m_objBrushGray = new SolidBrush(Color.Gray);
		public static SolidBrush m_objBrushSteelBlue = new SolidBrush(Color.SteelBlue);
		public static SolidBrush m_objBrushBlack = new SolidBrush(Color.Black);
		public static SolidBrush m_objBrushWhite = new SolidBrush(Color.White);
		public static SolidBrush m_objBrushBlue = new SolidBrush(Color.Blue);
		public static SolidBrush m_objBrushDarkBlue = new SolidBrush(Color.DarkBlue);

		public static Color m_objColorGreen = Color.Green;
		public static Color m_objColorRed = Color.Red;
		/// <summary>
		/// These are bare ints, not Color values. Color.FromArgb(int) reads the top byte as alpha,
		/// which is zero in each of them.
		/// </summary>
		public static int COLOR_GREEN = 65280;
		public static int COLOR_RED = 16711680;
		public static int COLOR_INCREASE_GREEN = 5308240;

		/// <summary>
		/// These pens are shared the same way as the brushes above. Changing a property such as
		/// Width or DashStyle on one affects every later user.
		/// </summary>
		public static Pen m_objPenRed = new Pen(Color.Red);
		public static Pen m_objPenGreen = new Pen(Color.Green);
		public static Pen m_objPenGray = new Pen(Color.Gray);
		public static Pen m_objPenBlack = new Pen(Color.Black);

		
		/// <summary>
		/// Chart data stays null until assigned. Code drawing a chart needs a null check before
		/// using it.
		/// </summary>
		public static Vector m_ChartData= null;
		public static string m_strOutput = string.Empty;

		/// <summary>
		/// Every member is static, so an instance carries no state of its own.
		/// </summary>
		public AppConstants()
		{
		}
		/// <summary>
		/// The flush after each line pushes the text to the writer's underlying stream at once, so
		/// it survives an abrupt exit. A null writer throws a NullReferenceException.
		/// </summary>
		public static void Log(string f_strData,TextWriter f_objTextWriter)
		{
			f_objTextWriter.WriteLine(f_strData);
			f_objTextWriter.Flush();
		}
	
		public static void WriteLog(string f_strErrorMessage)
		{
		}
		public static void PrintLog(string f_strErrorMessage)
		{
		}
		/// <summary>
		/// MessageBox.Show is modal and blocks the calling thread until the user closes the box.
		/// The message text comes first and the caption second.
		/// </summary>
		public static void ShowAlert(string f_strMessage, string f_strHeading)
		{
			MessageBox.Show(f_strMessage, f_strHeading);
		}
	}
}
