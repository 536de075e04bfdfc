// The market information pages: gainers and losers, volume toppers, BSE 30 and Nifty 50, index OHLC, world indices and the parity page.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace QuoteServer
{
	public static partial class Pages
	{
		static readonly CultureInfo INV = CultureInfo.InvariantCulture;

		#region Pages

		// 132 (45 = 0 gainers, 1 losers by % change from the previous close) and 133 (2 toppers by volume, 3 shockers and
		// 4 crashers by today's volume against the average of the last month): ten scrips of the exchange and instrument.
		public static string GainersLosers(Request f_objRequest)
		{
			int nKind = Int(f_objRequest["45"]), nSeg = Int(f_objRequest["1"]), nInst = Int(f_objRequest["29"]);
			IEnumerable<Scrip> objScrips = Data.Scrips.Where(s => s.Seg == nSeg && s.Inst == nInst && (nKind > 1 || s.InstName == f_objRequest["43"].Trim()));
			if (nKind < 2)
				return Records("132", objScrips.Where(s => nKind == 0 ? Change(s) > 0 : Change(s) < 0).OrderBy(s => nKind == 0 ? -Change(s) : Change(s))
					.Take(10).Select(s => s.Description + "$" + Num(s.Ltp, s.Dec) + "$" + Num(Change(s), 2)));
			Func<Scrip, double> objRank = s => nKind == 2 ? s.Volume : s.Volume / History(s, 4).Average(b => b.Volume);
			return Records("133", objScrips.OrderBy(s => nKind == 4 ? objRank(s) : -objRank(s))
				.Take(10).Select(s => s.Description + "$" + Num(s.Ltp, s.Dec) + "$" + Num(s.Volume / 100000.0, 2)));
		}

		// 218 / 219: the index constituents of data/constituents.txt with their live price and % change.
		public static string BSE30(Request f_objRequest) { return Constituents("218", "BSE30"); }

		public static string NIFTY50(Request f_objRequest) { return Constituents("219", "NIFTY50"); }

		// 225: the indices of the requested exchange: points, % change, open, high, low, previous close, last update time.
		public static string Index(Request f_objRequest)
		{
			int nSeg = Int(f_objRequest["1"]);
			return Records("225", Data.Scrips.Where(s => s.Seg == nSeg && s.Inst < 0).Select(s => s.Description + "$" + Num(s.Ltp, s.Dec) + "$" +
				Num(Change(s), 2) + "$" + Num(s.Open, s.Dec) + "$" + Num(s.High, s.Dec) + "$" + Num(s.Low, s.Dec) + "$" + Num(s.PrevClose, s.Dec) + "$" +
				new DateTime(1970, 1, 1).AddSeconds(s.LastTime).ToLocalTime().ToString("HH:mm:ss", INV)));
		}

		// 49: the world indices of a region (tag 1), eight a page (tag 39), each walking through today from its previous
		// close in data/worldindices.txt: points, net and % change, open, high, low.
		public static string WorldIndices(Request f_objRequest)
		{
			DateTime dtNow = DateTime.UtcNow;
			return Paged("49", f_objRequest, Data.Rows("worldindices.txt").Where(r => r[0] == f_objRequest["1"].Trim()).Select(r =>
			{
				double dPrev = double.Parse(r[2], INV);
				double[] dDay = Walk(Seed(r[1]) + (int)(dtNow - new DateTime(1970, 1, 1)).TotalDays, dPrev, (int)dtNow.TimeOfDay.TotalMinutes + 1, 0, 0.0008)
					.Skip(1).ToArray();
				double dPoints = dDay[dDay.Length - 1];
				return r[1] + "$" + Num(dPoints, 2) + "$" + Num(dPoints - dPrev, 2) + "$" + Num((dPoints - dPrev) / dPrev * 100, 2) + "$" +
					Num(dDay[0], 2) + "$" + Num(dDay.Max(), 2) + "$" + Num(dDay.Min(), 2);
			}));
		}

		// 103: each symbol of data/parity.txt with its CIF, duty and bank cost, its base contracts (COMEX, precious metal
		// spot) and its future contracts (MCX, NCDEX) among the scrips.
		public static string Parity(Request f_objRequest)
		{
			return "103|" + string.Join("|", Data.Rows("parity.txt").Select(r => string.Join(",", r) + "`" + Contracts(r[0], 5, 13) + "`" + Contracts(r[0], 2, 9)));
		}

		#endregion

		#region Helpers

		static string Constituents(string f_strCode, string f_strIndex)
		{
			string[] strIndex = Data.Rows("constituents.txt").First(r => r[0] == f_strIndex);
			int nSeg = int.Parse(strIndex[1]);
			return Records(f_strCode, strIndex[2].Split(',').Select(strSymbol => Data.Scrips.FirstOrDefault(s => s.Seg == nSeg && s.Inst == 1 && s.Symbol == strSymbol))
				.Where(s => s != null).Select(s => s.Symbol + "$" + Num(s.Ltp, s.Dec) + "$" + Num(Change(s), 2)));
		}

		// Contracts of a parity symbol in the given segments: NAME$SEG^INST^DEC^KEY joined by '!'.
		static string Contracts(string f_strSymbol, params int[] f_nSegs)
		{
			return string.Join("!", Data.Scrips.Where(s => s.Symbol == f_strSymbol && f_nSegs.Contains(s.Seg))
				.Select(s => s.Description + "$" + s.Seg + "^" + s.Inst + "^" + s.Dec + "^" + s.Key));
		}

		// A reply of a record count (tag 36) and the records.
		static string Records(string f_strCode, IEnumerable<string> f_objRecords)
		{
			List<string> objRecords = f_objRecords.ToList();
			return f_strCode + "|36=" + objRecords.Count + string.Concat(objRecords.Select(r => "|" + r));
		}

		// A reply of one page (tag 39, eight records) of a list: pages (40), page (39), count (36), records.
		static string Paged(string f_strCode, Request f_objRequest, IEnumerable<string> f_objRecords)
		{
			List<string> objRecords = f_objRecords.ToList();
			int nPages = (objRecords.Count + 7) / 8;
			int nPage = Math.Max(1, Math.Min(nPages, Int(f_objRequest["39"])));
			List<string> objPage = objRecords.Skip((nPage - 1) * 8).Take(8).ToList();
			return f_strCode + "|40=" + nPages + "|39=" + nPage + "|36=" + objPage.Count + string.Concat(objPage.Select(r => "|" + r));
		}

		static double Change(Scrip f_objScrip) { return (f_objScrip.Ltp - f_objScrip.PrevClose) / f_objScrip.PrevClose * 100; }

		static string Num(double f_dValue, int f_nDecimals) { return f_dValue.ToString("F" + f_nDecimals, INV); }

		static int Int(string f_strValue)
		{
			int n;
			int.TryParse(f_strValue.Trim(), out n);
			return n;
		}

		// A seed that stays the same from run to run (string.GetHashCode may not).
		static int Seed(string f_strText)
		{
			int n = 17;
			foreach (char c in f_strText)
				n = n * 31 + c;
			return n;
		}

		// f_nSteps + 1 values from f_dStart, each step moving by f_dDrift plus a seeded random part of at most ±f_dMove/2.
		static double[] Walk(int f_nSeed, double f_dStart, int f_nSteps, double f_dDrift, double f_dMove)
		{
			Random objRandom = new Random(f_nSeed);
			double[] dValues = new double[f_nSteps + 1];
			dValues[0] = f_dStart;
			for (int i = 1; i <= f_nSteps; i++)
				dValues[i] = dValues[i - 1] * (1 + f_dDrift + (objRandom.NextDouble() - 0.5) * f_dMove);
			return dValues;
		}

		#endregion
	}
}
