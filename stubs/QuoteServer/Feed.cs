using System;

namespace QuoteServer
{
	// Subscriptions of each SBS connection and the live messages streamed for them.
	public static class Feed
	{
		public static void OnRequest(SbsConnection f_objConnection, byte[] f_baRequest)
		{
		}

		public static void OnClosed(SbsConnection f_objConnection)
		{
		}
	}
}
