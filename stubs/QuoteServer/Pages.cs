// The dispatch of the .aspx pages: a request to its page, or the unknown page (304) and expired session (305) replies.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace QuoteServer
{
	// The .aspx pages. Each page is a static method of this class named as the page without ".aspx", taking the
	// Request and returning the reply text; the other files of this partial class hold them.
	public static partial class Pages
	{
		// The session id that login gave to each user (upper-case user id → session).
		public static Dictionary<string, string> Sessions = new Dictionary<string, string>();

		public static byte[] Answer(Request f_objRequest, out string f_strType)
		{
			f_strType = "text/plain";
			if (f_objRequest.Page.EndsWith(".png"))
			{
				f_strType = "image/png";
				return Logo(f_objRequest);
			}
			string strName = f_objRequest.Page.EndsWith(".aspx") ? f_objRequest.Page.Substring(0, f_objRequest.Page.Length - 5) : f_objRequest.Page;
			MethodInfo objPage = typeof(Pages).GetMethod(strName, BindingFlags.Static | BindingFlags.Public | BindingFlags.IgnoreCase,
				null, new Type[] { typeof(Request) }, null);
			if (objPage == null)
				return Encoding.UTF8.GetBytes("304|19=Page not found");
			if (objPage.GetCustomAttribute(typeof(NoSessionAttribute)) == null && !HasSession(f_objRequest))
				return Encoding.UTF8.GetBytes("305|19=Session expired");
			lock (Market.Lock)
				return Encoding.UTF8.GetBytes((string)objPage.Invoke(null, new object[] { f_objRequest }));
		}

		static bool HasSession(Request f_objRequest)
		{
			string strSession;
			return Sessions.TryGetValue(f_objRequest["67"].Trim().ToUpperInvariant(), out strSession) && strSession == f_objRequest["4"].Trim();
		}
	}

	// Marks a page answered without a session (login).
	[AttributeUsage(AttributeTargets.Method)]
	public class NoSessionAttribute : Attribute { }
}
