using System;
using System.Collections;

namespace SOLRILIN
{
	/// <summary>
	/// Map from the message code of a server reply to its case in ProcessMessage.ProcessData, built on first use.
	/// </summary>
	public class MsgConstants
	{
		/// <summary>
		/// Stays null until built, so any lookup before then throws NullReferenceException.
		/// </summary>
		public static Hashtable al = null;
	}
}
