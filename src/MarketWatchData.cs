/*
 * Holds one market-watch row as plain strings, with a row index, a price multiplier and a key
 * inherited from Data. Each value is both a public field and a property, so a write through either
 * is seen by the other.
 */
namespace SOLRILIN
{
    #region MarketWatchData
    /// <summary>
    /// Quote values are kept as text exactly as assigned; nothing here parses them, so number
    /// conversion and formatting happen in the code that fills or displays the row.
    /// </summary>
    public class MarketWatchData : Data
	{
		#region fields
		public int m_nRowIndex = 0;
		/// <summary>
		/// Stored only; no member of this class applies it to the price strings.
		/// </summary>
		public int m_nPriceMultiplier = 0;
		/// <summary>
		/// Has no matching property, so it can only be set through the field.
		/// </summary>
		public bool m_bShowNegativeValue = false;

		/// <summary>
		/// Strings start as String.Empty rather than null, so a row that was never filled yields
		/// empty strings.
		/// </summary>
		public string m_strScripDesc = System.String.Empty;
		public string m_strBuyQty = System.String.Empty;
		public string m_strBuyPrice = System.String.Empty;
		public string m_strSellQty = System.String.Empty;
		public string m_strSellPrice = System.String.Empty;
		public string m_strLTP = System.String.Empty;
		public string m_strLUT = System.String.Empty;
		public string m_strVolume = System.String.Empty;
		public string m_strOpen = System.String.Empty;
		public string m_strHigh = System.String.Empty;
		public string m_strLow = System.String.Empty;
		public string m_strClose = System.String.Empty;
		public string m_str52WeekHigh = System.String.Empty;
		public string m_str52WeekLow = System.String.Empty;
		public string m_strOpenInterest = System.String.Empty;
		#endregion

		public MarketWatchData()
		{ 

		}

		
		/// <summary>
		/// Reads and writes m_strKey, a field that comes from the Data base class rather than from
		/// this class.
		/// </summary>
		public string Key
		{
			get{ return m_strKey;}
			set{ m_strKey = value;}
		}
		/// <summary>
		/// Wraps m_nRowIndex, which starts at 0.
		/// </summary>
		public int RowIndex
		{
			get{ return m_nRowIndex;}
			set{ m_nRowIndex = value;}
		}
		public int PriceMultiplier
		{ 
			get{ return m_nPriceMultiplier;}
			set{ m_nPriceMultiplier = value;}
		}
		
		public string ScripDesc
		{ 
			get{ return m_strScripDesc;}
			set{ m_strScripDesc = value;}
		}
		public string BuyQty
		{ 
			get{ return m_strBuyQty;}
			set{ m_strBuyQty = value;}
		}
		public string BuyPrice
		{ 
			get{ return m_strBuyPrice;}
			set{ m_strBuyPrice = value;}
		}
		public string SellQty
		{ 
			get{ return m_strSellQty;}
			set{ m_strSellQty = value;}
		}
		public string SellPrice
		{ 
			get{ return m_strSellPrice;}
			set{ m_strSellPrice = value;}
		}
		public string LTP
		{ 
			get{ return m_strLTP;}
			set{ m_strLTP = value;}
		}
		public string LUT
		{ 
			get{ return m_strLUT;}
			set{ m_strLUT = value;}
		}
		public string Volume
		{ 
			get{ return m_strVolume;}
			set{ m_strVolume = value;}
		}
		public string Open
		{ 
			get{ return m_strOpen;}
			set{ m_strOpen = value;}
		}
		public string High
		{ 
			get{ return m_strHigh;}
			set{ m_strHigh = value;}
		}

		public string Low
		{ 
			get{ return m_strLow;}
			set{ m_strLow = value;}
		}
		public string Close
		{ 
			get{ return m_strClose;}
			set{ m_strClose = value;}
		}
		public string FiftyTwoWeekHigh
		{ 
			get{ return m_str52WeekHigh;}
			set{ m_str52WeekHigh = value;}
		}
		public string FiftyTwoWeekLow
		{ 
			get{ return m_str52WeekLow;}
			set{ m_str52WeekLow = value;}
		}
		public string OpenInterest
		{ 
			get{ return m_strOpenInterest;}
			set{ m_strOpenInterest = value;}
		}
	}
    #endregion
}
