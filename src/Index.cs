/*
 * Holds one market index entry as display strings plus a short color code, keyed by a
 * caller-supplied key rather than by the name.
 */
using System;

namespace SOLRILIN
{
	public class Index:Data
	{
		#region PUBLIC VARIABLE

		public string m_strIndexName		= string.Empty;
		public string m_strIndexValue		= string.Empty;
		public short m_nColor				= 0;

		#endregion

		#region CONSTRUCTOR

		public Index(){}
		public Index(string f_strIndexKey,string f_strIndexName,string f_strIndexValue,short f_nColor)
		{
			m_strKey=f_strIndexKey;
			m_strIndexName=f_strIndexName;
			m_strIndexValue=f_strIndexValue;
			m_nColor=f_nColor;
		}

		#endregion

	}
}
