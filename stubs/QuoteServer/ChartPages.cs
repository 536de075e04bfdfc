// The chart pages: a scrip's price history (Indicatorsnstudies.aspx) and its static chart picture (Charts.aspx).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace QuoteServer
{
	// One bar of a scrip's price history.
	public class Bar
	{
		public DateTime Time;
		public double Open, High, Low, Close;
		public long Volume;
	}

	public static partial class Pages
	{
		#region Pages

		// 106: the price history of the scrip (tags 1, 29, 45) for the duration of tag 5, as EPOCH~LTP~O~H~L~PC~VOL~TIME bars.
		public static string Indicatorsnstudies(Request f_objRequest)
		{
			Scrip objScrip = Data.FindScrip(Int(f_objRequest["1"]), Int(f_objRequest["29"]), f_objRequest["45"].Trim());
			List<Bar> objBars = objScrip == null ? new List<Bar>() : History(objScrip, Int(f_objRequest["5"]));
			if (objBars.Count == 0)
				return "106|36=0|19=No chart data for this scrip";
			return "106|36=" + objBars.Count + "|28=" + string.Join("#", objBars.Select((b, i) => (long)(b.Time - new DateTime(1970, 1, 1)).TotalSeconds + "~" +
				Num(b.Close, objScrip.Dec) + "~" + Num(b.Open, objScrip.Dec) + "~" + Num(b.High, objScrip.Dec) + "~" + Num(b.Low, objScrip.Dec) + "~" +
				Num(i == 0 ? b.Open : objBars[i - 1].Close, objScrip.Dec) + "~" + b.Volume + "~" + b.Time.ToString(Int(f_objRequest["5"]) < 4 ? "dd-MMM-yyyy HH:mm" : "dd-MMM-yyyy", INV)));
		}

		// Charts.aspx: a PNG of the requested width (tag 2) and height (tag 3) with the line of the scrip's closes for the
		// duration of tag 5; empty for an unknown scrip or session.
		public static byte[] ChartImage(Request f_objRequest)
		{
			lock (Market.Lock)
			{
				Scrip objScrip = HasSession(f_objRequest) ? Data.FindScrip(Int(f_objRequest["1"]), Int(f_objRequest["29"]), f_objRequest["45"].Trim()) : null;
				List<Bar> objBars = objScrip == null ? new List<Bar>() : History(objScrip, Int(f_objRequest["5"]));
				if (objBars.Count == 0)
					return new byte[0];
				int nWidth = Int(f_objRequest["2"]), nHeight = Int(f_objRequest["3"]), nPlotHeight = nHeight - 16;
				double dMax = objBars.Max(b => b.Close), dMin = objBars.Min(b => b.Close), dRange = Math.Max(dMax - dMin, Math.Pow(10, -objScrip.Dec));
				double[] dLevels = { dMax, (dMax + dMin) / 2, dMin };
				Func<double, float> objY = d => (float)(4 + (dMax - d) / dRange * (nPlotHeight - 8));
				using (Bitmap objBitmap = new Bitmap(nWidth, nHeight))
				using (Graphics g = Graphics.FromImage(objBitmap))
				using (Font objFont = new Font("Tahoma", 7))
				using (MemoryStream objStream = new MemoryStream())
				{
					// the plot leaves room at its right for the longest price label
					int nPlotWidth = nWidth - 4 - (int)Math.Ceiling(dLevels.Max(d => g.MeasureString(Num(d, objScrip.Dec), objFont).Width));
					g.Clear(Color.White);
					g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					g.DrawRectangle(Pens.Gray, 0, 0, nPlotWidth, nPlotHeight);
					foreach (double d in dLevels)
					{
						g.DrawLine(Pens.Gainsboro, 1, objY(d), nPlotWidth - 1, objY(d));
						g.DrawString(Num(d, objScrip.Dec), objFont, Brushes.DimGray, nPlotWidth + 2, objY(d) - 6);
					}
					// (the last point twice keeps a line of one bar drawable)
					g.DrawLines(objBars.Last().Close >= objBars[0].Open ? Pens.Green : Pens.Red, objBars.Select((b, i) =>
						new PointF(1 + (nPlotWidth - 2) * (objBars.Count == 1 ? 1 : i / (float)(objBars.Count - 1)), objY(b.Close))).Concat(new[] { new PointF(nPlotWidth - 1, objY(objBars.Last().Close)) }).ToArray());
					string strFormat = Int(f_objRequest["5"]) < 4 ? "HH:mm" : "dd-MMM";
					g.DrawString(objBars[0].Time.ToString(strFormat, INV), objFont, Brushes.DimGray, 0, nPlotHeight + 2);
					SizeF objSize = g.MeasureString(objBars.Last().Time.ToString(strFormat, INV), objFont);
					g.DrawString(objBars.Last().Time.ToString(strFormat, INV), objFont, Brushes.DimGray, nPlotWidth - objSize.Width, nPlotHeight + 2);
					objBitmap.Save(objStream, System.Drawing.Imaging.ImageFormat.Png);
					return objStream.ToArray();
				}
			}
		}

		#endregion

		#region Price history

		// The bars of a scrip for a chart duration: 0-3 the bars of 1, 5, 10 or 15 minutes of the last session (09:15 to
		// 15:30 or now), 4-7 the daily bars of the last 1, 3, 6 or 12 months. A walk seeded by the scrip's key from its base
		// price, bent so that the last close is the live price.
		public static List<Bar> History(Scrip f_objScrip, int f_nDuration)
		{
			List<DateTime> objTimes = new List<DateTime>();
			if (f_nDuration < 4)
			{
				DateTime dtDay = DateTime.Now.TimeOfDay.TotalMinutes < 555 ? DateTime.Today.AddDays(-1) : DateTime.Today;
				while (dtDay.DayOfWeek == DayOfWeek.Saturday || dtDay.DayOfWeek == DayOfWeek.Sunday)
					dtDay = dtDay.AddDays(-1);
				for (DateTime dt = dtDay.AddMinutes(555); dt <= dtDay.AddMinutes(930) && dt <= DateTime.Now; dt = dt.AddMinutes(new[] { 1, 5, 10, 15 }[f_nDuration]))
					objTimes.Add(dt);
			}
			else
				for (DateTime dt = DateTime.Today; objTimes.Count < new[] { 22, 66, 130, 250 }[Math.Min(f_nDuration, 7) - 4]; dt = dt.AddDays(-1))
					if (dt.DayOfWeek != DayOfWeek.Saturday && dt.DayOfWeek != DayOfWeek.Sunday)
						objTimes.Insert(0, dt);
			int nSeed = Seed(f_objScrip.Seg + ":" + f_objScrip.Key);
			Random objRandom = new Random(nSeed + f_nDuration);
			double dMove = f_nDuration < 4 ? 0.002 : 0.02, dVolume = new Random(nSeed).Next(50000, 500000) * (f_nDuration < 4 ? new[] { 1, 5, 10, 15 }[f_nDuration] / 375.0 : 1);
			double[] dCloses = Walk(nSeed + f_nDuration, f_objScrip.BasePrice, objTimes.Count, 0, dMove);
			double dBend = objTimes.Count == 0 ? 0 : f_objScrip.Ltp - dCloses[objTimes.Count];
			return objTimes.Select((dt, i) =>
			{
				double dShift = dBend * (i + 1) / objTimes.Count, dOpen = dCloses[i] + dBend * i / objTimes.Count, dClose = dCloses[i + 1] + dShift;
				return new Bar { Time = dt, Open = Market.Round(f_objScrip, dOpen), Close = Market.Round(f_objScrip, dClose),
					High = Market.Round(f_objScrip, Math.Max(dOpen, dClose) * (1 + objRandom.NextDouble() * dMove / 2)),
					Low = Market.Round(f_objScrip, Math.Min(dOpen, dClose) * (1 - objRandom.NextDouble() * dMove / 2)),
					Volume = (long)(dVolume * (0.5 + objRandom.NextDouble())) };
			}).ToList();
		}

		#endregion
	}
}
