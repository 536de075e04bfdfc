// Stand-in for the client maker's quote servers: the LBS (logon balancer), the SBS (binary live feed) and the web
// server's .aspx pages, all on 127.0.0.1. Data comes from the files in data/.
using System;
using System.IO;
using System.Threading;

namespace QuoteServer
{
	public static class Program
	{
		public const int DefaultLbsPort = 7778, DefaultSbsPort = 7779, DefaultHttpPort = 8765;

		// usage: QuoteServer.exe [lbsPort] [sbsPort] [httpPort]
		public static void Main(string[] args)
		{
			int nLbs = args.Length > 0 ? int.Parse(args[0]) : DefaultLbsPort;
			int nSbs = args.Length > 1 ? int.Parse(args[1]) : DefaultSbsPort;
			int nHttp = args.Length > 2 ? int.Parse(args[2]) : DefaultHttpPort;
			Start(nLbs, nSbs, nHttp);
			Console.WriteLine("Quote server: LBS 127.0.0.1:{0}, SBS 127.0.0.1:{1}, HTTP 127.0.0.1:{2}", nLbs, nSbs, nHttp);
			Thread.Sleep(Timeout.Infinite);
		}

		// Loads the data files beside the assembly and starts the three servers and the price walk.
		public static void Start(int f_nLbsPort, int f_nSbsPort, int f_nHttpPort)
		{
			Data.Load(Path.Combine(Path.GetDirectoryName(typeof(Program).Assembly.Location), "data"));
			Market.Start();
			Lbs.Start(f_nLbsPort, f_nSbsPort);
			Sbs.Start(f_nSbsPort);
			HttpServer.Start(f_nHttpPort);
		}
	}
}
