using System;

namespace SOLRILIN
{
	/// <summary>
	/// The user's settings, read from the [main] section of AppSettings.dat by Utilities.ReadSettings.
	/// </summary>
	public class AppSettings
	{
		/// <summary>
		/// Every field starts empty or 0, and callers see these defaults until the settings file is
		/// read.
		/// </summary>
		public string m_strWebServerName	= string.Empty;
		public string m_strVirtualDirectory	= string.Empty;
		public string m_strUserId			= string.Empty;
		public string m_strPassword			= string.Empty;
		public int m_nSavePassword			= 0;
		public int m_nMWOrientation			= 0;
	}
}
