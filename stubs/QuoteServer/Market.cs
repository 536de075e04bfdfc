// The live market: each scrip's price walk from its base price, with its day's high, low, volume and best five quantities.
using System;
using System.Threading;

namespace QuoteServer
{
	// Live prices: each scrip walks randomly around its base price, within ±8 %, once a second.
	public static class Market
	{
		public static readonly object Lock = new object();
		static Random m_objRandom = new Random();
		static Timer m_objTimer;

		public static int Now { get { return (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds; } }

		public static void Start()
		{
			lock (Lock)
			{
				foreach (Scrip s in Data.Scrips)
				{
					s.PrevClose = s.BasePrice;
					s.Open = s.Ltp = s.High = s.Low = Round(s, s.BasePrice * (1 + (m_objRandom.NextDouble() - 0.5) * 0.02));
					s.Volume = 1000 + m_objRandom.Next(100000);
					s.LastQty = 1 + m_objRandom.Next(500);
					s.LastTime = Now;
					s.OpenInterest = 10000 + m_objRandom.Next(500000);
					Depth(s);
				}
			}
			m_objTimer = new Timer(delegate { Step(); }, null, 1000, 1000);
		}

		public static void Step()
		{
			lock (Lock)
			{
				foreach (Scrip s in Data.Scrips)
				{
					double dNext = s.Ltp * (1 + (m_objRandom.NextDouble() - 0.5) * 0.006);
					dNext = Math.Max(s.BasePrice * 0.92, Math.Min(s.BasePrice * 1.08, dNext));
					s.Ltp = Round(s, dNext);
					s.High = Math.Max(s.High, s.Ltp);
					s.Low = Math.Min(s.Low, s.Ltp);
					s.LastQty = 1 + m_objRandom.Next(500);
					s.Volume += s.LastQty;
					s.LastTime = Now;
					s.OpenInterest = Math.Max(0, s.OpenInterest + m_objRandom.Next(-200, 201));
					Depth(s);
				}
			}
		}

		// New quantities for the five best bids and offers, larger away from the last price.
		static void Depth(Scrip f_objScrip)
		{
			for (int i = 0; i < 5; i++)
			{
				f_objScrip.BidQty[i] = (i + 1) * (10 + m_objRandom.Next(200));
				f_objScrip.AskQty[i] = (i + 1) * (10 + m_objRandom.Next(200));
			}
		}

		// The tick of a scrip's price: 5 units of its last decimal (one unit when it has none).
		public static double Tick(Scrip f_objScrip)
		{
			return Math.Pow(10, -f_objScrip.Dec) * (f_objScrip.Dec > 0 ? 5 : 1);
		}

		// Rounds to a tick of 5 units of the scrip's last decimal (at least one unit).
		public static double Round(Scrip f_objScrip, double f_dPrice)
		{
			double dUnit = Tick(f_objScrip);
			return Math.Round(Math.Round(f_dPrice / dUnit) * dUnit, f_objScrip.Dec);
		}
	}
}
