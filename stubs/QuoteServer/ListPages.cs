// The pages of IPOs, mutual funds, insurance plans, news and administrator messages, from their data files.
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuoteServer
{
	public static partial class Pages
	{
		static readonly DateTime NAV_START = new DateTime(2015, 1, 1);

		#region Pages

		// 112: the IPOs of data/ipos.txt that are open (tag 1 = 0), upcoming (1) or closed (2) today, by page.
		public static string IPO(Request f_objRequest)
		{
			int nType = Int(f_objRequest["1"]);
			DateTime dtToday = DateTime.Today;
			return Paged("112", f_objRequest, Data.Rows("ipos.txt").Select(r => new { Row = r, Open = dtToday.AddDays(int.Parse(r[1])), Close = dtToday.AddDays(int.Parse(r[2])) })
				.Where(i => (i.Open > dtToday ? 1 : i.Close < dtToday ? 2 : 0) == nType)
				.Select(i => string.Join("$", new[] { i.Row[0], Date(i.Open), Date(i.Close) }.Concat(i.Row.Skip(3)))));
		}

		// 114, by page: tag 1 = 1 the new fund offers not yet closed (7 fields); 0 the NAV of the schemes whose house or name
		// holds tag 13 and whose name holds tag 14 (6 fields); 2 the average assets of each fund house whose name holds tag 13
		// for the month of tag 14 (MMM-yyyy), without and with its funds of funds (4 fields).
		public static string MutualFund(Request f_objRequest)
		{
			string strName = f_objRequest["13"].Trim().ToUpperInvariant(), strScheme = f_objRequest["14"].Trim().ToUpperInvariant();
			DateTime dtToday = DateTime.Today, dtMonth;
			switch (Int(f_objRequest["1"]))
			{
				case 1:
					return Paged("114", f_objRequest, Data.Rows("newfunds.txt").Where(r => int.Parse(r[4]) >= 0).Select(r =>
						string.Join("$", r.Take(3).Concat(new[] { Date(dtToday.AddDays(int.Parse(r[3]))), Date(dtToday.AddDays(int.Parse(r[4]))) }).Concat(r.Skip(5)))));
				case 0:
					return Paged("114", f_objRequest, Data.Rows("mutualfunds.txt").Where(r => (r[0] + " " + r[1]).Contains(strName) && r[1].Contains(strScheme))
						.Select(r => r[1] + "$" + r[2] + "$" + r[3] + "$" + Num(Nav(r[6], r[4], NavDate()), 4) + "$" + Date(NavDate()) + "$28^1^" + r[6]));
				default:
					bool bMonth = DateTime.TryParseExact(strScheme, "MMM-yyyy", INV, System.Globalization.DateTimeStyles.None, out dtMonth) && dtMonth >= NAV_START && dtMonth <= NavDate();
					DateTime dtEnd = bMonth && dtMonth.AddMonths(1) <= NavDate() ? dtMonth.AddMonths(1).AddDays(-1) : NavDate();
					return Paged("114", f_objRequest, Data.Rows("mutualfunds.txt").Where(r => bMonth && r[0].Contains(strName)).GroupBy(r => r[0]).Select(g => g.Key + "$" +
						strScheme + "$" + Num(Assets(g.Where(r => r[3] != "FOF"), dtMonth, dtEnd), 2) + "$" + Num(Assets(g.Where(r => r[3] == "FOF"), dtMonth, dtEnd), 2)));
			}
		}

		// 48: the funds of the insurance plans of data/insurance.txt whose policy holds tag 13 and plan holds tag 14, with
		// their NAV, by page.
		public static string Insurance(Request f_objRequest)
		{
			string strPolicy = f_objRequest["13"].Trim().ToUpperInvariant(), strPlan = f_objRequest["14"].Trim().ToUpperInvariant();
			return Paged("48", f_objRequest, Data.Rows("insurance.txt").Where(r => r[0].Contains(strPolicy) && r[1].Contains(strPlan))
				.Select(r => r[0] + "$" + r[1] + "$" + r[2] + "$" + Num(Nav(r[4], r[3], NavDate()), 4) + "$" + Date(NavDate()) + "$43^1^" + r[4]));
		}

		// 104: the ten latest headlines of data/news.txt.
		public static string Top10News(Request f_objRequest)
		{
			return News(Data.Rows("news.txt").Take(10));
		}

		// 104: the headlines about the scrip of key tag 28, ten a page (tag 13 = page, 14 = page size).
		public static string ScripWiseNews(Request f_objRequest)
		{
			Scrip objScrip = Data.Scrips.FirstOrDefault(s => s.Key == f_objRequest["28"].Trim());
			int nSize = Math.Max(1, Math.Min(10, Int(f_objRequest["14"])));
			return News(Data.Rows("news.txt").Where(r => objScrip != null && r[1] == objScrip.Symbol).Skip((Math.Max(1, Int(f_objRequest["13"])) - 1) * nSize).Take(nSize));
		}

		// 105: the story of news id tag 1 (` breaks a line).
		public static string NewsStory(Request f_objRequest)
		{
			string[] strNews = Data.Rows("news.txt").FirstOrDefault(r => r[0] == f_objRequest["1"].Trim());
			return "105|" + (strNews == null ? "This story is no longer available." : strNews[3]);
		}

		// 130: the administrator's messages of data/messages.txt with the date and time they were sent.
		public static string MsgHistory(Request f_objRequest)
		{
			return "130|327=" + string.Join("~", Data.Rows("messages.txt").Select(r => Date(DateTime.Today.AddDays(int.Parse(r[0]))) + " " + r[1] + "  " + r[2]));
		}

		#endregion

		#region Helpers

		static string News(IEnumerable<string[]> f_objNews)
		{
			List<string> objItems = f_objNews.Select(r => (r[3].Length > 0 ? "1" : "0") + "#" + r[0] + "#" + r[2]).ToList();
			return objItems.Count == 0 ? "104|19=No news available" : "104|327=" + string.Join("~", objItems);
		}

		static string Date(DateTime f_dtDate) { return f_dtDate.ToString("dd-MMM-yyyy", INV); }

		// The business day whose NAVs are out: the last weekday before today.
		static DateTime NavDate()
		{
			DateTime dt = DateTime.Today.AddDays(-1);
			while (dt.DayOfWeek == DayOfWeek.Saturday || dt.DayOfWeek == DayOfWeek.Sunday)
				dt = dt.AddDays(-1);
			return dt;
		}

		// The NAVs of a fund from NAV_START to a day: a walk seeded by its key from its NAV on NAV_START.
		static double[] Navs(string f_strKey, string f_strStartNav, DateTime f_dtDay)
		{
			return Walk(Seed(f_strKey), double.Parse(f_strStartNav, INV), (int)(f_dtDay - NAV_START).TotalDays, 0.0002, 0.012);
		}

		static double Nav(string f_strKey, string f_strStartNav, DateTime f_dtDay)
		{
			return Navs(f_strKey, f_strStartNav, f_dtDay).Last();
		}

		// The average assets (Rs lakhs) of schemes of data/mutualfunds.txt over the days from f_dtFrom to f_dtTo: their
		// assets on NAV_START grown with their NAV.
		static double Assets(IEnumerable<string[]> f_objSchemes, DateTime f_dtFrom, DateTime f_dtTo)
		{
			return f_objSchemes.Sum(r => double.Parse(r[5], INV) / double.Parse(r[4], INV) * Navs(r[6], r[4], f_dtTo).Skip((int)(f_dtFrom - NAV_START).TotalDays).Average());
		}

		#endregion
	}
}
