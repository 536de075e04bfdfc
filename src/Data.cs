namespace SOLRILIN
{
	/// <summary>
	/// Summary description for Data.
	/// </summary>
	public class Data
	{
		/// <summary>
		/// Public field, null until a caller assigns it.
		/// </summary>
		public string			m_strKey;
		public Data()
		{
		}
	}
}
