/*
 * Holds one INI section as a name plus a Hashtable of key/value strings, which IniFile queries and
 * updates and turns back into 'key=value' lines when saving.
 */
using System;
using System.Collections;
namespace SOLRILIN
{
	public class IniFileSection
	{
		public string m_strSectionName=string.Empty;
		private Hashtable entriesMap = new Hashtable();
		public IniFileSection()
		{
		}
		public IniFileSection(string f_strSectionName)
		{
			m_strSectionName=f_strSectionName;
		}
		/// <summary>
		/// Hashtable.Add throws on a key that is already present; existing keys go through
		/// FindEntry and UpdateEntry.
		/// </summary>
		public void AddEntry(string f_strKey,string f_strValue) 
		{
			entriesMap.Add(f_strKey , f_strValue );
		}

		public void RemoveEntry(string f_strKey) 
		{
			entriesMap.Remove(f_strKey );
		}

		/// <summary>
		/// Returns null for a missing key.
		/// </summary>
		public string GetValue(string f_strKey) 
		{
			return (string)entriesMap[f_strKey];
		}

		public  bool FindEntry(string f_strKey)
		{
			return entriesMap.Contains(f_strKey);
		}

		public void UpdateEntry(string f_strKey , string f_strKeyValue )
		{
			entriesMap[f_strKey]=f_strKeyValue;
		}

		/// <summary>
		/// Each entry becomes 'key=value' plus CRLF, in Hashtable enumeration order rather than
		/// insertion order. An empty section gives an empty string.
		/// </summary>
		public string GetDescription()
		{
			ICollection keysColl = entriesMap.Keys;
			IEnumerator enumerator = keysColl.GetEnumerator();
			string strSectionKeyName= string.Empty;
			string strSectionKeyValue= string.Empty;
			string strDescription=string.Empty;
			while(enumerator.MoveNext()) 
			{
				strSectionKeyName=(string)enumerator.Current;
				strSectionKeyValue= (string)entriesMap[strSectionKeyName];
				strDescription=strDescription+strSectionKeyName+"="+strSectionKeyValue+"\r\n";
			}
			return strDescription;
		}
	}
}
