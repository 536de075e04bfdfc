// The pages of a user's login and data: profiles, price alerts, portfolio, symbol lookup, log-off and the broker logo.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace QuoteServer
{
	// The pages that carry a user's login and data.
	public static partial class Pages
	{
		static int m_nSessionCounter = 0x5F2A9C1E;

		// 102: user and password checked against data/users.txt, then a new password left by the SBS logon made the
		// user's; a session id, the user's broker and privileges.
		[NoSession]
		public static string CfrmLoginPage(Request f_objRequest)
		{
			User objUser = Data.FindUser(f_objRequest["67"]);
			if (objUser == null || objUser.Password != f_objRequest["68"].Trim())
				return "102|70=1|19=Invalid user id or password";
			if (objUser.NewPassword.Length > 0)
			{
				objUser.Password = objUser.NewPassword;
				objUser.NewPassword = "";
			}
			string strSession = (m_nSessionCounter++).ToString("X8");
			Sessions[objUser.Id.ToUpperInvariant()] = strSession;
			return "102|70=0|67=" + objUser.Id + "|4=" + strSession + "|19=Login successful|313=" + objUser.Broker + "|401=" + objUser.Privileges;
		}

		// 44: the user's profiles (tag 19 = the default profile id) and alerts.
		public static string CfrmGetProfiles(Request f_objRequest)
		{
			UserState objState = Data.State(f_objRequest["67"]);
			StringBuilder sbProfiles = new StringBuilder();
			foreach (Profile objProfile in objState.Profiles)
			{
				sbProfiles.Append('`').Append(objProfile.Name).Append('!').Append(objProfile.Id).Append('!');
				foreach (Scrip objScrip in objProfile.Scrips)
					sbProfiles.Append('_').Append(objScrip.Seg).Append('$').Append(objScrip.Inst).Append('$').Append(objScrip.KeyData);
			}
			return "44|19=" + objState.DefaultProfile + "|" + sbProfiles + "|" + Market.Now + string.Concat(objState.Alerts.Select(a => "_" + a.Record));
		}

		// 301: the scrips of keys 28 (joined by '$') added to the profile named 83, created when there is none;
		// tag 36 = the profile id, element [3] = the scrips added.
		public static string CfrmAddScripPage(Request f_objRequest)
		{
			UserState objState = Data.State(f_objRequest["67"]);
			Profile objProfile = objState.Profiles.FirstOrDefault(p => p.Name == f_objRequest["83"].Trim());
			if (objProfile == null)
			{
				objProfile = new Profile { Id = objState.Profiles.Select(p => p.Id).DefaultIfEmpty(0).Max() + 1, Name = f_objRequest["83"].Trim() };
				objState.Profiles.Add(objProfile);
			}
			List<Scrip> lstScrips = f_objRequest["28"].Split('$').Select(k => Data.FindScrip(int.Parse(f_objRequest["1"]), int.Parse(f_objRequest["29"]), k.Trim()))
				.Where(s => s != null && !objProfile.Scrips.Contains(s)).ToList();
			objProfile.Scrips.AddRange(lstScrips);
			if (lstScrips.Count == 0)
				return "301|19=Scrip not found|36=0";
			return "301|19=Scrip added to profile|36=" + objProfile.Id + "|_" + lstScrips[0].Seg + "$" + lstScrips[0].Inst + "$" +
				string.Join("`", lstScrips.Select(s => s.KeyData));
		}

		// 300: the scrip of key 28 removed from the profile named 83.
		public static string CfrmRemoveScripPage(Request f_objRequest)
		{
			Profile objProfile = Data.State(f_objRequest["67"]).Profiles.First(p => p.Name == f_objRequest["83"].Trim());
			if (objProfile.Scrips.RemoveAll(s => s.Seg == int.Parse(f_objRequest["1"]) && s.Inst == int.Parse(f_objRequest["29"]) && s.Key == f_objRequest["28"].Trim()) == 0)
				return "300|19=Scrip not in profile|36=0";
			return "300|19=Scrip removed from profile|36=1";
		}

		// 43: the profile named 83 takes the scrips of 28 (SEG^INST^KEY joined by '$') in that order.
		public static string SaveProfile(Request f_objRequest)
		{
			Profile objProfile = Data.State(f_objRequest["67"]).Profiles.First(p => p.Name == f_objRequest["83"].Trim());
			objProfile.Scrips = f_objRequest["28"].Split('$').Select(i => i.Split('^'))
				.Select(i => Data.FindScrip(int.Parse(i[0]), int.Parse(i[1]), i[2].Trim())).Where(s => s != null).ToList();
			return "43|19=Profile order saved|36=1";
		}

		// 45: the profile of id 1 deleted.
		public static string CfrmDeleteProfile(Request f_objRequest)
		{
			Data.State(f_objRequest["67"]).Profiles.RemoveAll(p => p.Id.ToString() == f_objRequest["1"].Trim());
			return "45|19=Profile deleted|36=1";
		}

		// 46: the profile of id 1 made the default; tag 36 = its id.
		public static string CfrmDefaultProfile(Request f_objRequest)
		{
			UserState objState = Data.State(f_objRequest["67"]);
			objState.DefaultProfile = int.Parse(f_objRequest["1"]);
			return "46|19=Default profile changed|36=" + objState.DefaultProfile;
		}

		// 41: an alert on the scrip of key 28 with condition 2 (10 >, 11 <, 12 =) and price 3 (scaled) added or, for
		// that condition, changed (45=1), or removed (45=2).
		public static string AddAlert(Request f_objRequest)
		{
			UserState objState = Data.State(f_objRequest["67"]);
			Scrip objScrip = Data.FindScrip(int.Parse(f_objRequest["1"]), int.Parse(f_objRequest["29"]), f_objRequest["28"].Trim());
			objState.Alerts.RemoveAll(a => a.Scrip == objScrip && a.Cond == f_objRequest["2"].Trim());
			if (f_objRequest["45"].Trim() == "2")
				return "41|36=2|19=Alert removed|" + f_objRequest["28"].Trim();
			Alert objAlert = new Alert { Scrip = objScrip, Cond = f_objRequest["2"].Trim(), Price = f_objRequest["3"].Trim() };
			objState.Alerts.Add(objAlert);
			return "41|36=1|19=Alert added|" + objAlert.Record + "$" + Market.Now;
		}

		// 42: the holding of key 28 added or updated with quantity 2 and price 3 (45=1), or removed (45=2).
		public static string AddRemovePMS(Request f_objRequest)
		{
			List<Holding> lstHoldings = Data.State(f_objRequest["67"]).Holdings;
			string strKey = f_objRequest["28"].Trim();
			int nIndex = lstHoldings.FindIndex(h => h.Key == strKey);
			if (f_objRequest["45"].Trim() == "2")
			{
				lstHoldings.RemoveAt(nIndex);
				return "42|36=1|19=Scrip removed from portfolio";
			}
			Scrip objScrip = Data.FindScrip(int.Parse(f_objRequest["1"]), int.Parse(f_objRequest["29"]), strKey);
			Holding objHolding = new Holding { Key = strKey, Record = f_objRequest["1"].Trim() + "$" + f_objRequest["29"].Trim() + "$" +
				(objScrip != null ? objScrip.KeyData : strKey + "^2^" + HoldingName(f_objRequest["1"].Trim(), strKey)) + "$" + f_objRequest["2"].Trim() + "$" + f_objRequest["3"].Trim() };
			if (nIndex < 0)
				lstHoldings.Add(objHolding);
			else
				lstHoldings[nIndex] = objHolding;
			return "42|36=1|19=Scrip added to portfolio";
		}

		// The name of a holding that is not a scrip: the scheme of a mutual fund (segment 28) or the policy of an insurance
		// fund (segment 43), else its key.
		static string HoldingName(string f_strSeg, string f_strKey)
		{
			string[] strRow = f_strSeg == "28" ? Data.Rows("mutualfunds.txt").FirstOrDefault(r => r[6] == f_strKey)
				: f_strSeg == "43" ? Data.Rows("insurance.txt").FirstOrDefault(r => r[4] == f_strKey) : null;
			return strRow == null ? f_strKey : strRow[f_strSeg == "28" ? 1 : 0];
		}

		// 40: the holdings, in the last field after a header (the time): seg$inst$KEY^DEC^DESC$qty$price, joined by '_'.
		public static string Portfolio(Request f_objRequest)
		{
			return "40|67=" + f_objRequest["67"].Trim() + "|4=" + f_objRequest["4"].Trim() + "|" + Market.Now +
				string.Concat(Data.State(f_objRequest["67"]).Holdings.Select(h => "_" + h.Record));
		}

		const int LookupPageSize = 20;

		// 126: the scrips of segment 1 and instrument 29 whose instrument name (43), code or series (32), symbol start (31),
		// expiry (33), strike (34, held in hundredths as in the keys) and option type (35) are those given, of all expiries
		// or (45 = 1, 2, 3 near, next, far) of the first, second or third expiry among them; page 39 of them.
		public static string SymbolLookUp(Request f_objRequest)
		{
			string[] strCodes = f_objRequest.Tags.Where(t => t.Key == "32").Select(t => t.Value.Trim()).ToArray();
			List<Scrip> lstFound = Data.Scrips.Where(s => s.Seg == int.Parse(f_objRequest["1"]) && s.Inst == int.Parse(f_objRequest["29"])
				&& Matches(f_objRequest["43"], s.InstName) && s.Symbol.StartsWith(f_objRequest["31"].Trim(), StringComparison.OrdinalIgnoreCase)
				&& strCodes.All(c => c == s.Series || c == s.Key.Split(':')[0])
				&& (f_objRequest["33"].Trim() == "" || Date(f_objRequest["33"]) == Date(s.Expiry))
				&& (f_objRequest["34"].Trim() == "" || Number(f_objRequest["34"]) * 100 == Number(s.Strike))
				&& Matches(f_objRequest["35"], s.OptType)).ToList();
			int nNearNextFar = Int(f_objRequest["45"]);
			if (nNearNextFar > 0)
			{
				string strExpiry = lstFound.Select(s => s.Expiry).Distinct().OrderBy(e => e).ElementAtOrDefault(nNearNextFar - 1);
				lstFound = lstFound.Where(s => s.Expiry == strExpiry).ToList();
			}
			int nPages = (lstFound.Count + LookupPageSize - 1) / LookupPageSize;
			int nPage = Math.Max(1, Math.Min(nPages, int.Parse(f_objRequest["39"])));
			List<Scrip> lstPage = lstFound.Skip((nPage - 1) * LookupPageSize).Take(LookupPageSize).ToList();
			return "126|1=" + f_objRequest["1"].Trim() + "|29=" + f_objRequest["29"].Trim() + "|39=" + nPage + "|40=" + nPages + "|36=" + lstPage.Count +
				string.Concat(lstPage.Select(s => "|" + s.Description + "$" + s.Key));
		}

		static bool Matches(string f_strWanted, string f_strValue)
		{
			return f_strWanted.Trim() == "" || string.Equals(f_strWanted.Trim(), f_strValue, StringComparison.OrdinalIgnoreCase);
		}

		// An expiry as the client sends it (dMMMyyyy) or as the data may hold it (yyyyMMdd).
		static DateTime Date(string f_strDate)
		{
			DateTime dtDate;
			DateTime.TryParseExact(f_strDate.Trim(), new string[] { "dMMMyyyy", "yyyyMMdd" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out dtDate);
			return dtDate;
		}

		static double Number(string f_strNumber)
		{
			double dNumber;
			return double.TryParse(f_strNumber, NumberStyles.Float, CultureInfo.InvariantCulture, out dNumber) ? dNumber : double.NaN;
		}

		// Log-off (no reply code): the session ends.
		public static string LogOff(Request f_objRequest)
		{
			Sessions.Remove(f_objRequest["67"].Trim().ToUpperInvariant());
			return "";
		}

		// The broker logo (GET {vdir}/{brokerId}/logo.png): a small image with the broker id.
		static byte[] Logo(Request f_objRequest)
		{
			string[] strPath = f_objRequest.Path.Split('/');
			using (System.Drawing.Bitmap objLogo = new System.Drawing.Bitmap(216, 60))
			using (System.IO.MemoryStream objStream = new System.IO.MemoryStream())
			{
				using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(objLogo))
				{
					g.Clear(System.Drawing.Color.White);
					g.DrawString(strPath[strPath.Length - 2], new System.Drawing.Font("Tahoma", 14), System.Drawing.Brushes.Navy, 70, 18);
				}
				objLogo.Save(objStream, System.Drawing.Imaging.ImageFormat.Png);
				return objStream.ToArray();
			}
		}
	}

	// A price alert of a user: the scrip, the condition (10 >, 11 <, 12 =) and the price scaled by 10^Dec.
	public class Alert
	{
		public Scrip Scrip;
		public string Cond, Price;
		public string Record { get { return Scrip.Seg + "$" + Scrip.Inst + "$" + Scrip.KeyData + "$" + Cond + "$" + Price; } }
	}

	// A portfolio holding: its key and its record seg$inst$KEY^DEC^DESC$qty$price.
	public class Holding
	{
		public string Key, Record;
	}
}
