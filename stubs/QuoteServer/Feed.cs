// The live feed of the SBS: touchline, best five and index messages of the scrips each connection has started.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;

namespace QuoteServer
{
	// Subscriptions of each SBS connection and the live messages streamed for them: touchline, best five and indices,
	// in the layout the client decodes for the scrip's segment (normal format, or LLF where the client reads only that).
	public static class Feed
	{
		// Start codes of touchline/index requests and of best-five requests; a stop code is its start code + 1.
		static readonly int[] m_nTouchlineCodes = { 10086, 40000, 10010, 10012, 40002, 10126, 10102, 10014, 40006, 40004,
			10027, 10029, 40010, 40008, 10090, 10130, 10274, 40026, 10278, 10092, 10134, 10038, 10074, 10034, 10116, 10118,
			10120, 10036, 10021, 10025, 10140, 10142, 10144, 10214, 10216, 10148, 10150, 10152, 10154, 10156, 10158, 10160,
			10162, 10254, 10188, 10204, 10196, 10208, 10212, 10270 };
		static readonly int[] m_nBestFiveCodes = { 10008, 10016, 10070, 10128, 10272, 10276, 10076, 10132, 10023, 10040,
			10064, 10062, 10202, 10194, 10206, 10210, 10268 };
		static Dictionary<SbsConnection, Subscriptions> m_objConnections = new Dictionary<SbsConnection, Subscriptions>();

		// How many starts minus stops each (scrip, touchline 0 / best five 1) has had, and those started since the last send.
		class Subscriptions
		{
			public Dictionary<Tuple<Scrip, int>, int> Count = new Dictionary<Tuple<Scrip, int>, int>();
			public List<Tuple<Scrip, int>> Started = new List<Tuple<Scrip, int>>();
			public AutoResetEvent Signal = new AutoResetEvent(false);
			public bool Closed;
		}

		#region Layouts
		// Fields of a message body: type:value, i int32, l int64, h int16, d double, sN string of N bytes; the value is a
		// name of Values or a number. LLF messages use the same types (numbers as data type 3, strings as type 7).
		static string L5(string f_strLevel)
		{
			return string.Concat(Enumerable.Range(0, 5).Select(n => f_strLevel.Replace("#", n.ToString())));
		}

		const string NSEEQ = "i:ft s11:sym s3:ser s1:mkt i:b0 i:bq0 i:s0 i:sq0 i:ltp i:ttq s1: i:open i:high i:low i:ltp i:0 i:pc i:atp i:val";
		const string NSEIDX = "i:ft s18:sym i:ltp i:open i:ltp i:high i:low i:pchg i:high i:low i:pc";
		const string NSEFO = "i:ft s7:inst s11:sym i:exp i:strike s3:opt s1:mkt i:b0 i:bq0 i:s0 i:sq0 i:ltp i:ttq s1: i:open i:high i:low i:ltp i:pc i:atp i:val";
		const string OI = "i:ft s7:inst s11:sym i:exp i:strike s3:opt i:oi s1:mkt";
		const string NSEOI = "i:ft s11:sym s7:inst i:exp i:strike s3:opt i:oi s1:mkt";
		const string WDM = "i:ft s26:sym i:0 s3: i:0 i:open i:high i:low i:ltp i:ltp i:val i:pc s1:";
		const string BSE = "i:ft s13:sym s3:ser i:ft i:open i:high i:low i:ltp i:trades i:ttq i:val i:ltq i:ltp";
		const string BSEIDX = "h:1 i:ltt i:ft h:1 i:ltp i:pc s9:tm";
		const string BSEINFO = "i:ft h:1 s21:sym h:30 i:ltp i:open i:ltp i:high i:low i:high i:low i:pc";
		const string MCX = "i:ft i:ft i:und s21:sym i:exp i:strike s3:opt i:ltp i:ltq s26:tm i:atp i:ttq i:oi i:open i:high i:low i:ltp l:val s21: i:1 i:pc";
		const string MCXIDX = "i:ft s21:sym i:ltp i:open i:high i:low i:ltp i:pc";
		const string NCDEX = "i:ft s7:inst s11:sym i:exp i:strike s3:opt s1:mkt i:b0 i:bq0 i:s0 i:sq0 i:ltp i:ttq s1: i:open i:high i:low i:ltp i:pc";
		const string SPOT = "i:ft s7:inst s11:sym s1:mkt i:ltp i:ltp i:pc i:ltt";
		const string NCX = "i:ft s7:inst s11:sym i:exp i:strike s3:opt s1:mkt";
		const string NCXTAIL = " i:ltp i:ttq s1: i:open i:high i:low i:ltp i:atp";
		const string TP = "i:ft s21: s21:sym s41:xs l:mult i:b0 i:bq0 i:s0 i:sq0 i:open i:high i:low i:ltp i:ltp i:ltq i:ttq i:ltt l:chg l:pchg i:pc i:ltt";
		const string INTL = "i:ft s21:sym s21:xs i:0 i:0 i:0 l:mult i:b0 i:s0 i:pchg i:chg i:ltp i:ltt i:pc i:open i:high i:low i:ltp";
		const string PM = "i:ft s21:sym s21:xs i:0 i:0 i:0 l:mult i:b0 i:s0 i:ltp i:chg i:pchg i:ltt s1: i:pc i:open i:high i:low i:ltp";
		const string COMEX = "i:ft s21:sym s21:xs s3:opt l:mult l:0 i:exp i:strike i:bq0 i:b0 i:sq0 i:s0 i:pchg i:atp i:chg i:ltp i:ltq i:ltt i:ttq i:lh i:ll i:oi i:pc";
		const string SGX = "i:ft s21:sym s21:xs s3:opt h:mult h:0 i:exp i:strike i:bq0 i:b0 i:sq0 i:s0 i:pchg i:atp i:chg i:ltp i:ltq i:ltt i:ttq i:lh i:ll i:oi i:pc i:open i:high i:low i:ltp h:1";
		const string LME = "i:ft s21:sym s21:xs s3:opt h:mult h:0 i:exp i:strike i:pchg i:chg i:ltp i:ltq i:ltt i:ttq i:oi s1: i:pc i:open i:high i:low i:ltp h:1";
		const string DGCX = "i:ft i:ft i:und s20:sym i:exp i:strike s2:opt i:mult";
		const string DGCXTAIL = " i:ltp i:ltq s20:tm i:atp i:ttq i:oi i:open i:high i:low i:ltp i:val s20: i:1 i:pc s20:sym i:exp i:0 s6:inst s2:";
		const string LIFFE = "i:ft s20:sym s20:xs s2:opt i:mult i:0 i:exp i:strike i:pchg i:chg i:ltq i:ltt i:ttq i:oi i:pc i:open i:high i:low i:ltp";
		const string ACE = "i:ft s30:uid s30:sym i:exp i:strike s2:opt i:mult i:0 i:ltp i:ltq s30:tm i:atp i:ttq i:oi i:open i:high i:low i:ltp";
		const string SXEQ = "i:ft i:mkt i:ft s12:sym s2:ser i:0 i:0 i:0 s2: i:dl";
		const string SXEQTAIL = " i:ltp i:ltq s30:tm i:atp i:ttq i:0 i:open i:high i:low i:ltp i:val s20: i:1 i:pc";
		const string SXDER = "i:ft i:ft i:und s12:sym i:0 i:exp i:strike s2:opt i:dl";
		const string SXDERTAIL = " i:ltq s30:tm i:atp i:ttq i:oi i:open i:high i:low i:ltp i:val s20: i:1 i:pc";
		const string LEVEL = " i:bq0 i:b0 i:sq0 i:s0";

		// The messages of a scrip's segment and instrument: "code fields" in the normal format, "L code fields" in LLF.
		// The MCX best five carries the total bid and offer quantities also in the last-traded-volume and quotation-size
		// slots, where the client's MCX and MCX-SX classes read them.
		static string[] Layouts(int f_nSeg, int f_nInst, bool f_bBestFive)
		{
			string strLevels = L5(" i:bq# i:b# i:sq# i:s#");
			switch (f_nSeg)
			{
				case 3:
					return f_nInst < 0 ? new[] { "1907 " + BSEIDX, "5002 " + BSEINFO } : new[] { f_bBestFive
						? "5000 " + BSE + " i:tbq i:tsq s1: s1: i:ll i:lh i:atp" + L5(" i:b# i:bq# i:s# i:sq#") + " i:pc"
						: "1 " + BSE + " s1: s1: i:atp i:b0 i:bq0 i:s0 i:sq0 i:pc" };
				case 4:
					return f_nInst < 0 ? new[] { "104 " + NSEIDX } : f_nInst == 1 ? new[] { "102 " + NSEEQ }
						: f_nInst == 2 ? new[] { "202 " + NSEFO, "204 " + NSEOI } : new[] { "302 " + WDM };
				case 2:
					return new[] { f_nInst < 0 ? "210 " + MCXIDX : f_bBestFive ? "209 " + MCX.Replace("i:ltq", "i:tbq").Replace("i:1 i:pc", "i:tsq i:pc") + " l:tbq l:tsq i:trades" + L5(" i:bq# i:b#") + L5(" i:sq# i:s#")
						: "1 " + MCX + LEVEL };
				case 9:
					return f_nInst < 0 ? new[] { "310 " + SPOT } : f_nInst == 1 ? new[] { "303 " + NCDEX, "305 " + OI } : new[] { "306 " + SPOT };
				case 34:
					if (f_nInst == -3)
						return new[] { "L 16 i:ft i:ft i:0 s12:sym i:dl i:open i:high i:low i:ltp i:pc s10:inst" };
					if (f_nInst == 3)
						return new[] { f_bBestFive ? "L 7 " + SXEQ + L5(" i:bq# i:b#") + L5(" i:sq# i:s#") + SXEQTAIL + " i:tbq i:tsq i:trades i:0 s10:inst s10:"
							: "L 8 " + SXEQ + LEVEL + SXEQTAIL + " i:0 s10:inst s10:" };
					if (f_nInst == 4)
						return new[] { f_bBestFive ? "L 12 " + SXDER + L5(" i:bq# i:b#") + L5(" i:sq# i:s#") + SXDERTAIL + " i:tbq i:tsq i:trades i:0 s10:inst s2: s10:"
							: "L 13 " + SXDER + LEVEL + SXDERTAIL + " i:0 s10:inst s2: s10:" };
					return Layouts(2, f_nInst, f_bBestFive).Select(s => (f_bBestFive ? (f_nInst == 1 ? "209" : "2") : (f_nInst == 1 ? "1" : "3")) + s.Substring(s.IndexOf(' '))).ToArray();
				case 35:
					return new[] { f_bBestFive ? (f_nInst == 1 ? "3 " : "14 ") + NCX + L5(" i:b# i:bq#") + L5(" i:s# i:sq#") + NCXTAIL + " i:tbq i:tsq i:val i:pc"
						: (f_nInst == 1 ? "13 " : "18 ") + NCX + " i:b0 i:bq0 i:s0 i:sq0" + NCXTAIL + " i:val i:pc", (f_nInst == 1 ? "5 " : "15 ") + OI };
				case 17:
					return new[] { "1 " + TP };
				case 12:
					return new[] { "1001 " + INTL };
				case 13:
					return new[] { "1 " + PM };
				case 5:
					return new[] { "2000 " + COMEX + " i:open i:high i:low i:ltp h:1" };
				case 8:
					return new[] { "801 " + COMEX + " i:open i:high i:low i:ltp h:1" };
				case 57:
					return new[] { "1 " + COMEX + " i:0 i:0 l:val i:open i:high i:low i:ltp h:1" };
				case 7:
					return new[] { f_bBestFive ? "1 " + LME + strLevels : "4 " + LME + LEVEL };
				case 10: case 52: case 55: case 56:
					return new[] { f_bBestFive ? "L 1 " + DGCX + strLevels + " i:tbq i:tsq i:trades" + DGCXTAIL : "L 2 " + DGCX + LEVEL + DGCXTAIL };
				case 54:
					return new[] { f_bBestFive ? "L 1 " + LIFFE + strLevels : "L 4 " + LIFFE + LEVEL };
				case 60:
					return new[] { f_bBestFive ? "L 100 " + ACE + " d:0 i:b0 i:s0 i:lh i:ll i:pc i:0 i:0 d:0 d:0 i:trades" + L5(" i:bq# i:b# i:1") + L5(" i:sq# i:s# i:1")
						: "L 101 " + ACE + " i:0 i:b0 i:s0 i:lh i:ll i:pc i:0 i:0 i:bq0 i:b0 i:1 i:sq0 i:s0 i:1" };
				default:
					return new[] { "1 " + SGX };
			}
		}

		// Names of the parts of a scrip's key in the TagData layout of its segment (the last part, reserved, is left out).
		static string KeyFields(int f_nSeg, int f_nInst)
		{
			if (f_nInst < 0 || f_nSeg == 3)
				return "ft";
			switch (f_nSeg)
			{
				case 4: return f_nInst == 1 ? "ft ser mkt" : f_nInst == 2 ? "ft exp inst strike opt mkt" : "ft sym";
				case 35: return "ft exp inst strike opt mkt";
				case 2: return f_nInst == 1 ? "ft und exp inst strike opt" : "ft und";
				case 9: return f_nInst == 1 ? "ft inst exp strike opt mkt sym" : "ft sym";
				case 34: return f_nInst == 3 ? "ft mkt ser" : f_nInst == 4 ? "ft und opt exp strike" : "ft und exp inst strike opt";
				case 10: case 52: case 55: case 56: return "ft und exp strike opt";
				case 60: return "ft uid sym exp inst strike opt";
				default: return "ft xs";
			}
		}
		#endregion

		// The values a message can carry, from the scrip's data and its live quote; prices scaled by its multiplier.
		static Dictionary<string, object> Values(Scrip f_objScrip)
		{
			Dictionary<string, object> objValues = new Dictionary<string, object> { { "sym", f_objScrip.Symbol }, { "inst", f_objScrip.InstName },
				{ "ser", f_objScrip.Series }, { "exp", f_objScrip.Expiry }, { "strike", f_objScrip.Strike }, { "opt", f_objScrip.OptType }, { "mkt", "N" } };
			string[] strNames = KeyFields(f_objScrip.Seg, f_objScrip.Inst).Split(' '), strParts = f_objScrip.Key.Split(':');
			for (int i = 0; i < strNames.Length && i < strParts.Length; i++)
				objValues[strNames[i]] = strParts[i];
			long nLtp = f_objScrip.Scaled(f_objScrip.Ltp), nPrevClose = f_objScrip.Scaled(f_objScrip.PrevClose), nTick = f_objScrip.Scaled(Market.Tick(f_objScrip));
			long nBids = 0, nAsks = 0;
			for (int i = 0; i < 5; i++)
			{
				objValues["b" + i] = nLtp - nTick * (i + 1);
				objValues["s" + i] = nLtp + nTick * (i + 1);
				objValues["bq" + i] = f_objScrip.BidQty[i];
				objValues["sq" + i] = f_objScrip.AskQty[i];
				nBids += f_objScrip.BidQty[i];
				nAsks += f_objScrip.AskQty[i];
			}
			double dAverage = (f_objScrip.High + f_objScrip.Low + f_objScrip.Ltp) / 3;
			objValues["tbq"] = nBids * 4;
			objValues["tsq"] = nAsks * 4;
			objValues["ltp"] = nLtp;
			objValues["pc"] = nPrevClose;
			objValues["open"] = f_objScrip.Scaled(f_objScrip.Open);
			objValues["high"] = f_objScrip.Scaled(f_objScrip.High);
			objValues["low"] = f_objScrip.Scaled(f_objScrip.Low);
			objValues["atp"] = f_objScrip.Scaled(dAverage);
			objValues["chg"] = nLtp - nPrevClose;
			objValues["pchg"] = nPrevClose == 0 ? 0 : (nLtp - nPrevClose) * 10000 / nPrevClose;
			objValues["lh"] = f_objScrip.Scaled(f_objScrip.PrevClose * 1.1);
			objValues["ll"] = f_objScrip.Scaled(f_objScrip.PrevClose * 0.9);
			objValues["ttq"] = f_objScrip.Volume;
			objValues["ltq"] = f_objScrip.LastQty;
			objValues["ltt"] = f_objScrip.LastTime;
			objValues["tm"] = new DateTime(1970, 1, 1).AddSeconds(f_objScrip.LastTime).ToString("HH:mm:ss");
			objValues["oi"] = f_objScrip.OpenInterest;
			// traded value in thousands: the client shows it divided by 10^4, as crores
			objValues["val"] = (long)(dAverage * f_objScrip.Volume / 1000);
			objValues["trades"] = f_objScrip.Volume / 7;
			objValues["mult"] = f_objScrip.Dec;
			objValues["dl"] = (long)Math.Pow(10, Math.Max(1, f_objScrip.Dec));
			return objValues;
		}

		// Writes the fields of a layout; adds each field's LLF data type to the list when one is given.
		static byte[] Body(string f_strFields, Dictionary<string, object> f_objValues, List<int> f_objTypes)
		{
			MemoryStream objStream = new MemoryStream();
			BinaryWriter objWriter = new BinaryWriter(objStream);
			foreach (string strField in f_strFields.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string strType = strField.Substring(0, strField.IndexOf(':')), strName = strField.Substring(strType.Length + 1);
				object objValue;
				bool bKnown = f_objValues.TryGetValue(strName, out objValue);
				if (strType[0] == 's')
				{
					byte[] baText = new byte[int.Parse(strType.Substring(1))];
					Frame.PutText(baText, 0, baText.Length, bKnown ? objValue.ToString() : "");
					objWriter.Write(baText);
				}
				else
				{
					string strValue = bKnown ? objValue.ToString() : strName;
					long nValue = strValue.Length == 0 ? 0 : long.Parse(strValue);
					if (strType == "l")
						objWriter.Write(IPAddress.HostToNetworkOrder(nValue));
					else if (strType == "h")
						objWriter.Write(IPAddress.HostToNetworkOrder((short)nValue));
					else if (strType == "d")
						objWriter.Write(IPAddress.HostToNetworkOrder(BitConverter.DoubleToInt64Bits(nValue)));
					else
						objWriter.Write(IPAddress.HostToNetworkOrder((int)Math.Max(int.MinValue, Math.Min(int.MaxValue, nValue))));
				}
				if (f_objTypes != null)
					f_objTypes.Add(strType[0] == 's' ? 7 : 3);
			}
			return objStream.ToArray();
		}

		// An LLF message: 0x73, int32 total length, descriptor count, descriptor nibbles, then segment, instrument, code,
		// time stamp and base value 0, then the fields.
		static byte[] Llf(int f_nSeg, int f_nInst, int f_nCode, string f_strFields, Dictionary<string, object> f_objValues)
		{
			List<int> objTypes = new List<int> { 3, 3, 3, 3, 3 };
			byte[] baBody = Body(f_strFields, f_objValues, objTypes);
			int nDescriptors = (objTypes.Count + 1) / 2;
			MemoryStream objStream = new MemoryStream();
			BinaryWriter objWriter = new BinaryWriter(objStream);
			objWriter.Write((byte)0x73);
			objWriter.Write(IPAddress.HostToNetworkOrder(1 + 4 + 1 + nDescriptors + 20 + baBody.Length));
			objWriter.Write((byte)nDescriptors);
			for (int i = 0; i < nDescriptors; i++)
				objWriter.Write((byte)(objTypes[2 * i] << 4 | (2 * i + 1 < objTypes.Count ? objTypes[2 * i + 1] : 0)));
			foreach (int nValue in new[] { f_nSeg, f_nInst, f_nCode, Market.Now, 0 })
				objWriter.Write(IPAddress.HostToNetworkOrder(nValue));
			objWriter.Write(baBody);
			return objStream.ToArray();
		}

		// The messages for one subscription of a scrip, built from its current quote (called under Market.Lock).
		static IEnumerable<byte[]> Messages(Scrip f_objScrip, bool f_bBestFive)
		{
			Dictionary<string, object> objValues = Values(f_objScrip);
			int nInst = Math.Abs(f_objScrip.Inst);
			foreach (string strLayout in Layouts(f_objScrip.Seg, f_objScrip.Inst, f_bBestFive))
			{
				bool bLlf = strLayout.StartsWith("L ");
				string[] strParts = strLayout.Substring(bLlf ? 2 : 0).Split(new[] { ' ' }, 2);
				int nCode = int.Parse(strParts[0]);
				yield return bLlf ? Llf(f_objScrip.Seg, nInst, nCode, strParts[1], objValues)
					: Frame.Message(f_objScrip.Seg, nInst, nCode, Body(strParts[1], objValues, null));
			}
		}

		// A start or stop request: header, int16 0, int32 count (1), then the scrip's record, which begins with its FT code.
		public static void OnRequest(SbsConnection f_objConnection, byte[] f_baRequest)
		{
			if (f_baRequest.Length < 44)
				return;
			int nSeg = Frame.Int32(f_baRequest, 0), nCode = Frame.Int32(f_baRequest, 10), nFtCode = Frame.Int32(f_baRequest, 40);
			int nType = m_nBestFiveCodes.Contains(nCode) || m_nBestFiveCodes.Contains(nCode - 1) ? 1 : 0;
			bool bStart = m_nTouchlineCodes.Contains(nCode) || m_nBestFiveCodes.Contains(nCode);
			Scrip objScrip;
			lock (Market.Lock)
				objScrip = Data.Scrips.FirstOrDefault(s => s.Seg == nSeg && s.Key.Split(':')[0] == nFtCode.ToString());
			if (objScrip == null || (!bStart && nType == 0 && !m_nTouchlineCodes.Contains(nCode - 1)))
				return;
			Subscriptions objSubscriptions;
			lock (m_objConnections)
			{
				if (!m_objConnections.TryGetValue(f_objConnection, out objSubscriptions))
				{
					m_objConnections[f_objConnection] = objSubscriptions = new Subscriptions();
					new Thread(delegate () { Stream(f_objConnection, objSubscriptions); }) { IsBackground = true }.Start();
				}
			}
			Tuple<Scrip, int> objKey = Tuple.Create(objScrip, nType);
			lock (objSubscriptions)
			{
				int nCount;
				objSubscriptions.Count.TryGetValue(objKey, out nCount);
				objSubscriptions.Count[objKey] = Math.Max(0, nCount + (bStart ? 1 : -1));
				if (bStart)
					objSubscriptions.Started.Add(objKey);
			}
			objSubscriptions.Signal.Set();
		}

		public static void OnClosed(SbsConnection f_objConnection)
		{
			lock (m_objConnections)
			{
				Subscriptions objSubscriptions;
				if (m_objConnections.TryGetValue(f_objConnection, out objSubscriptions))
				{
					objSubscriptions.Closed = true;
					objSubscriptions.Signal.Set();
					m_objConnections.Remove(f_objConnection);
				}
			}
		}

		// Once a second every subscribed scrip, and at once each newly started one.
		static void Stream(SbsConnection f_objConnection, Subscriptions f_objSubscriptions)
		{
			DateTime dtNextRound = DateTime.UtcNow;
			try
			{
				while (!f_objSubscriptions.Closed)
				{
					f_objSubscriptions.Signal.WaitOne((int)Math.Max(0, (dtNextRound - DateTime.UtcNow).TotalMilliseconds));
					bool bRound = DateTime.UtcNow >= dtNextRound;
					if (bRound)
						dtNextRound = DateTime.UtcNow.AddSeconds(1);
					List<Tuple<Scrip, int>> objDue;
					lock (f_objSubscriptions)
					{
						objDue = (bRound ? f_objSubscriptions.Count.Keys.ToList() : f_objSubscriptions.Started.Distinct().ToList())
							.Where(k => f_objSubscriptions.Count[k] > 0).ToList();
						f_objSubscriptions.Started.Clear();
					}
					List<byte[]> objMessages = new List<byte[]>();
					lock (Market.Lock)
						foreach (Tuple<Scrip, int> objKey in objDue)
							objMessages.AddRange(Messages(objKey.Item1, objKey.Item2 == 1));
					Send(f_objConnection, objMessages);
				}
			}
			catch (Exception)
			{
			}
		}

		// Several messages per frame (at most 4560 bytes inflated and 2000 on the wire), one frame per write, paced so
		// that the client, which takes one 128-byte chunk and one message per timer tick, keeps up.
		static void Send(SbsConnection f_objConnection, List<byte[]> f_objMessages)
		{
			for (int i = 0; i < f_objMessages.Count;)
			{
				int nCount = 0, nLength = 0;
				while (i + nCount < f_objMessages.Count && nLength + f_objMessages[i + nCount].Length <= 4560)
					nLength += f_objMessages[i + nCount++].Length;
				byte[] baMessages;
				while (Frame.Wrap(baMessages = f_objMessages.Skip(i).Take(nCount).SelectMany(m => m).ToArray()).Length > 2000)
					nCount--;
				f_objConnection.Send(baMessages);
				i += nCount;
				Thread.Sleep(50 + 16 * Math.Max(nCount, Frame.Wrap(baMessages).Length / 128));
			}
		}
	}
}
