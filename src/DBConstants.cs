/*
 * Defines the lowercase string keys that name stored preference values, one constant per setting,
 * so callers refer to each key through its constant rather than a literal.
 */
namespace SOLRILIN
{
	/// <summary>
	/// Summary description for DBConstants.
	/// </summary>
	public class DBConstants
	{
		#region Public variable declaration
		public const string CONST_PrefName_WebServerName  =   "webserver";
		public const string CONST_PrefName_VirtualDirectory  =   "virtualdirectory";
		public const string CONST_PrefName_USERID       =   "userid";
		public const string CONST_PrefName_PASSWORD         =   "password"; 
		public const string CONST_PrefName_SavePassword    =   "savepassword";
		public const string CONST_PrefName_BrokerId   =   "brokerid";
		public const string CONST_PrefName_MWOrientation = "mworientation";
		#endregion
	}
}
