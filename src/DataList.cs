using System;
using System.Collections;

namespace SOLRILIN
{
	/// <summary>
	/// Summary description for DataList.
	/// </summary>
	public class DataList
	{
		/// <summary>
		/// Entries stay in insertion order, and every lookup is a linear scan.
		/// </summary>
		private ArrayList m_objArrayList;
		public DataList()
		{
			m_objArrayList = new ArrayList();
		}

		#region Public Methods
		/// <summary>
		/// Gets the last data in the list whose key starts with the given key
		/// </summary>
		/// <param name="f_strKey"></param>
		/// <returns></returns>
		public Data GetData(string f_strKey)
		{
			// This is a prefix match. If several keys start with f_strKey, the last one in list
			// order wins; null is returned when none match.
			IEnumerator objEnumDataList	= m_objArrayList.GetEnumerator();
			Data objDataForGetData			= null ;
			Data objReturnData				= null ;

			while(objEnumDataList.MoveNext()) 
			{                
				objDataForGetData = (Data)objEnumDataList.Current;

				if(objDataForGetData.m_strKey.StartsWith(f_strKey))
					objReturnData		= objDataForGetData;
			}
			return objReturnData;
		}
		
		/// <summary>
		/// Finds whether a data object with the given key exists in the list
		/// </summary>
		/// <param name="f_strKey">strKey</param>
		/// <returns>True, if found, else false</returns>
		public bool FindData(string f_strKey)
		{
			// This is an exact, case-sensitive match. Any exception during the scan is logged and
			// reported as not found.
			try	{
				IEnumerator objEnumDataList	= m_objArrayList.GetEnumerator();
				Data objData					= null;
				
				while(objEnumDataList.MoveNext()) 
				{                
					objData						= (Data)objEnumDataList.Current;
					
					if(objData.m_strKey.Equals(f_strKey)) 
					{
						return true;
					}
				}
				return false;
			}
			catch(Exception ex) 
			{
				AppConstants.WriteLog("DataList FindData\t"+ex.ToString());
				return false;
			}
		}

		/// <summary>
		/// Put the classData object to the list, before put it checks weither exists or not
		/// If exists replace it with give classdata reference else tag the given classData
		/// references to list
		/// </summary>
		/// <param name="f_objData">classData</param>
		/// <param name="f_strKey">strKey</param>
		public bool PutData(Data  f_objData, string f_strKey) 
		{
			// Replacing removes the old entry and appends the new one, so a replaced item moves to
			// the end of the list. That changes which entry the prefix search in GetData returns
			// last.
			if(FindData(f_strKey)) 
			{
				Data objOldData		= GetExactData(f_strKey);
				m_objArrayList.Remove(objOldData);
				// The key passed here overwrites any key already on the object.
				f_objData.m_strKey		= f_strKey;
				m_objArrayList.Add(f_objData);
			}
			else {
				
				f_objData.m_strKey		= f_strKey;
				m_objArrayList.Add(f_objData);
			}
			// Always returns true, whether the key was new or replaced.
			return true;
		}

		/// <summary>
		/// Remove the classData from the list, before remove it checks for its existence
		/// </summary>
		/// <param name="f_strKey">strKey</param>
		public bool RemoveData(string f_strKey) 
		{
			if(FindData(f_strKey)) 
			{
				Data objOldData = GetExactData(f_strKey);
				m_objArrayList.Remove(objOldData);
			}
			// Returns true even when nothing matched.
			return true;
		}

		private Data GetExactData(string f_strKey)
		{
			Data objReturnData = null;
			// Scans the whole list and returns the last exact match.
			foreach(Data objData in m_objArrayList)
			{
				if(objData.m_strKey.Equals(f_strKey))
					objReturnData = objData;
			}
			return objReturnData;
		}
		/// <summary>
		/// Removes all the items in the list
		/// </summary>
		public bool ClearData() 
		{
			m_objArrayList.Clear();
			return true;
		}

		/// <summary>
		/// Returns the complete list of classData elements
		/// </summary>
		/// <returns>ClassData[]</returns>
		public Data[] GetDataList() 
		{
			// Only references are copied, so the returned array shares its Data objects with the
			// list.
			Data[]				objDataList	= new Data[m_objArrayList.Count];
			int					index			= 0;

			try							{
				IEnumerator  objEnumDataList	= m_objArrayList.GetEnumerator();

				Data objData					= new Data();
				
				while(objEnumDataList.MoveNext()) 
				{                
					objData					= (Data)objEnumDataList.Current;
					objDataList[index]		= objData;
					index++;
				}
				return objDataList;
			}
			catch(Exception ex) 
			{
				AppConstants.WriteLog("Data getDataList\t"+ex.ToString());
				return null;
			}
		}

		public Data[] GetDataList(string f_strKey) 
		{
			// The first pass counts exact matches to size the array, and the second pass fills it.
			// No match gives an empty array; an exception gives null.
			int					nCount			= 0 ;
			
			try {
				IEnumerator  objEnumDataList	= m_objArrayList.GetEnumerator();

				Data objData					= new Data();
				
				while(objEnumDataList.MoveNext()) 
				{                
					objData						= (Data)objEnumDataList.Current;

					if(objData.m_strKey == (f_strKey))
						nCount++;
				}
			}
			catch(Exception ex)	{
				AppConstants.WriteLog("DataList getDataList\t"+ex.ToString());
				return null;
			}

			Data[]    objDataList		= new Data[nCount];
			nCount						= 0;

			try	{
				IEnumerator  objEnumDataList	= m_objArrayList.GetEnumerator();

				Data objData					= new Data();
				
				while(objEnumDataList.MoveNext()) 
				{                
					objData						= (Data)objEnumDataList.Current;
					if(objData.m_strKey == (f_strKey))
					{
						objDataList[nCount]		= objData;
						nCount++;
					}
				}
				return objDataList;
			}
			catch(Exception ex) {
				AppConstants.WriteLog("DataList getDataList\t"+ex.ToString());
				return null;
			}
		}
		#endregion
		#region Public Properties
		/// <summary>
		/// Returns the total no of elements stored in the arraylist
		/// </summary>
		/// <returns>int</returns>
		public int Size(){
			
			if(m_objArrayList != null)
				return m_objArrayList.Count;
			return 0;
		}

		public int[] GetDataNoList() 
		{
			int[]		 objDataNoList	= new int[m_objArrayList.Count];
			int			nIndex			= 0;

			try	{
				IEnumerator  objEnumDataList	= m_objArrayList.GetEnumerator();
				Data objData					= new Data();
				
				while(objEnumDataList.MoveNext()) 
				{                
					objData						= (Data)objEnumDataList.Current;
					// Every key must parse as an integer. One that does not throws, and the whole
					// call returns null rather than a partial array.
					objDataNoList[nIndex]		= System.Convert.ToInt32(objData.m_strKey);
					nIndex++;
				}
				return objDataNoList;
			}
			catch(Exception e) {
				AppConstants.WriteLog("MarketWatchList getMarketWatchNoList\t"+e.ToString());
				return null;
			}
		}
		#endregion
	}
}
