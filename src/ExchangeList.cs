using System;
using System.Collections;

namespace SOLRILIN
{
	/// <summary>
	/// Summary description for ExchangeList.
	/// </summary>
	public class ExchangeList
	{
		private ArrayList	m_ExchangeList					= new ArrayList();
		public ExchangeList()
		{
		}
		#region Public Methods

		/// <summary>
		/// To find the exchange for the given exchange reference
		/// </summary>
		/// <param name="f_strReference">Exchange Reference</param>
		public bool FindExchange(string f_strReference)
		{
			try	{
				IEnumerator objEnum			= m_ExchangeList.GetEnumerator();
				Exchange objExchange		= new Exchange();

				while(objEnum.MoveNext()) 
				{
					objExchange				= (Exchange)objEnum.Current;
					// Culture-sensitive, case-sensitive comparison. A null argument never matches,
					// since any string compares greater than null.
					if(objExchange.m_strReference.CompareTo(f_strReference)==0)
						return true;
				}
				return false;

			}
			catch(Exception ex)
			{
				AppConstants.WriteLog("ScripList FindScrip " + ex.ToString());
				return false;
			}
		}

		/// <summary>
		/// Adds exchange object to the list if scrip does not exists earlier in the list 
		/// </summary>
		/// <param name="f_strKey">Exchange Reference</param>
		/// <param name="f_objExchange">Exchange Object</param>
		public void addExchange(string f_strKey,Exchange f_objExchange)
		{
				// The duplicate check uses f_strKey, not the object's own reference, so the key
				// must equal f_objExchange.m_strReference.
				if(FindExchange(f_strKey)==false )
					m_ExchangeList.Add(f_objExchange);	
				
		}
		/// <summary>
		/// Gets the exchange object list
		/// </summary>
		/// <returns>returns exchange object list</returns>
		public Exchange[] getExchangeList()
		{
			try{
				
	

				int 				nIndex				= 0;
				IEnumerator 		objEnum				= m_ExchangeList.GetEnumerator();
				Exchange			objExchange			= new Exchange();
				int					nSize				= m_ExchangeList.Count;
				Exchange[]			arrExchanges		= new Exchange[nSize];
				while(objEnum.MoveNext()) 
				{                
					objExchange							= (Exchange)objEnum.Current;
					arrExchanges[nIndex]				= objExchange;
					nIndex++;

				}	

				// Bubble sort, ascending by reference. It swaps only on a strict greater-than, so
				// equal references keep insertion order. For example, "NSE","BSE" becomes
				// "BSE","NSE".
				for(int nPos = 1;nPos < arrExchanges.Length; nPos++)
				{
					for(int nCompPos=arrExchanges.Length-1;nCompPos >= nPos;nCompPos--)
					{
						if(arrExchanges[nCompPos-1].m_strReference.CompareTo(arrExchanges[nCompPos].m_strReference) > 0)
						{
							Exchange objTempExc			= arrExchanges[nCompPos-1] ;
							arrExchanges[nCompPos-1]	= arrExchanges[nCompPos] ;
							arrExchanges[nCompPos]		= objTempExc ;
						}
					}
				}
				return arrExchanges;
			}
			catch(Exception ex)
			{
				AppConstants.WriteLog("ExchangeList getExchangeList " + ex.ToString());
				// Callers receive null on any failure, such as a null reference during sorting.
				return null;
			}
		}

		/// <summary>
		/// Returns references in the same sorted order. An empty list gives an empty array.
		/// </summary>
		public string[] getExchangeDesc()
		{
			string[]	 arrExchangeDesc;
			Exchange[]	 arrExhange					= getExchangeList();
			arrExchangeDesc							= new string[arrExhange.Length];
			for(int nIndex = 0; nIndex < arrExhange.Length; nIndex++)
			{
				arrExchangeDesc[nIndex]				= arrExhange[nIndex].m_strReference;
			}
			return arrExchangeDesc;
		}
		#endregion
	}
}
