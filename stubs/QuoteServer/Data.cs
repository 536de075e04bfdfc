// The data of data/: the scrips, the users and their seeded profiles, and what the server keeps for each user while it runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace QuoteServer
{
	// A scrip of data/scrips*.txt and its live quote (kept by Market).
	public class Scrip
	{
		public int Seg, Inst, Dec;
		public string Key, Symbol, Description, InstName, Series, Expiry, Strike, OptType;
		public double BasePrice;
		public double Ltp, Open, High, Low, PrevClose;
		public long Volume, LastQty, OpenInterest;
		public int LastTime;
		// Quantities of the five best bids and offers (their prices are ticks below and above the last price).
		public int[] BidQty = new int[5], AskQty = new int[5];

		// Price as the integer the client reads: scaled by 10^Dec.
		public int Scaled(double f_dPrice) { return (int)Math.Round(f_dPrice * Math.Pow(10, Dec)); }
		// The profile/alert form of the scrip: KEY^DEC^DESC.
		public string KeyData { get { return Key + "^" + Dec + "^" + Description; } }
	}

	public class User
	{
		public string Id, Password, Broker, Privileges;
		// The new password given at the SBS logon; the web login with the old one that follows makes it the password.
		public string NewPassword = "";
		public bool Has(string f_strSegInst) { return ("$" + Privileges).Contains("$" + f_strSegInst); }
	}

	public class Profile
	{
		public int Id;
		public string Name;
		public List<Scrip> Scrips = new List<Scrip>();
	}

	// What the server keeps for a user while it runs: profiles (seeded from data/profiles.txt), alerts and holdings.
	public class UserState
	{
		public List<Profile> Profiles = new List<Profile>();
		public int DefaultProfile = 1;
		public List<Alert> Alerts = new List<Alert>();
		public List<Holding> Holdings = new List<Holding>();
	}

	public static class Data
	{
		public static List<Scrip> Scrips = new List<Scrip>();
		public static List<User> Users = new List<User>();
		public static string Dir;
		public static Dictionary<string, UserState> States = new Dictionary<string, UserState>();

		// Lines of a data file, split on '|'; blank lines and lines starting with '#' are skipped.
		public static List<string[]> Rows(string f_strFile)
		{
			return File.ReadAllLines(Path.Combine(Dir, f_strFile)).Where(l => l.Trim().Length > 0 && !l.StartsWith("#"))
				.Select(l => l.Split('|')).ToList();
		}

		public static void Load(string f_strDir)
		{
			Dir = f_strDir;
			Scrips = Directory.GetFiles(f_strDir, "scrips*.txt").OrderBy(f => f).SelectMany(f => Rows(Path.GetFileName(f))).Select(r => new Scrip {
				Seg = int.Parse(r[0]), Inst = int.Parse(r[1]), Key = r[2], Dec = int.Parse(r[3]), Symbol = r[4], Description = r[5],
				InstName = r[6], Series = r[7], Expiry = r[8], Strike = r[9], OptType = r[10], BasePrice = double.Parse(r[11]) }).ToList();
			Users = Rows("users.txt").Select(r => new User { Id = r[0], Password = r[1], Broker = r[2], Privileges = r[3] }).ToList();
			foreach (User objUser in Users)
				States[objUser.Id.ToUpperInvariant()] = new UserState();
			foreach (string[] r in Rows("profiles.txt"))
			{
				UserState objState = States[r[0].ToUpperInvariant()];
				Profile objProfile = new Profile { Id = int.Parse(r[1]), Name = r[2] };
				foreach (string strScrip in r[4].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
				{
					string[] strParts = strScrip.Split('$');
					objProfile.Scrips.Add(FindScrip(int.Parse(strParts[0]), int.Parse(strParts[1]), strParts[2]));
				}
				objState.Profiles.Add(objProfile);
				if (r[3] == "1")
					objState.DefaultProfile = objProfile.Id;
			}
		}

		public static UserState State(string f_strUserId)
		{
			return States[f_strUserId.Trim().ToUpperInvariant()];
		}

		public static User FindUser(string f_strId)
		{
			return Users.FirstOrDefault(u => string.Equals(u.Id, (f_strId ?? "").Trim(), StringComparison.OrdinalIgnoreCase));
		}

		// The scrip of a segment and instrument whose key starts with the given key (the client drops the key's last
		// field in some requests).
		public static Scrip FindScrip(int f_nSeg, int f_nInst, string f_strKey)
		{
			return Scrips.FirstOrDefault(s => s.Seg == f_nSeg && s.Inst == f_nInst && s.Key == f_strKey)
				?? Scrips.FirstOrDefault(s => s.Seg == f_nSeg && s.Inst == f_nInst && f_strKey.Length > 0 && s.Key.StartsWith(f_strKey));
		}
	}
}
