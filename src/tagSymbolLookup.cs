using System;

namespace SOLRILIN
{
	/// <summary>
	/// One scrip of a symbol lookup reply.
	/// </summary>
	public struct tagSymbolLookup
	{
		/// <summary>
		/// In a default instance every field is null until it is assigned.
		/// </summary>
		public string m_strMktSegId;
		public string m_strInstId;
		public string m_strScripDescription;
		public string m_strScripIdentifier;
	}
}
