// The web server of the .aspx pages: each HTTP request read with its tag body, and the page's reply written back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace QuoteServer
{
	// A request to a page: its name (the last path segment, none outside the virtual directory) and its body of
	// `tag=value|` pieces.
	public class Request
	{
		public string Method, Path, Page, Body;
		public List<KeyValuePair<string, string>> Tags = new List<KeyValuePair<string, string>>();

		// The first value of a tag, or "" when it is absent.
		public string this[string f_strTag]
		{
			get
			{
				foreach (KeyValuePair<string, string> objTag in Tags)
					if (objTag.Key == f_strTag)
						return objTag.Value;
				return "";
			}
		}
	}

	// The web server: plain HTTP/1.1 on 127.0.0.1, one request per connection, answered by Pages.
	public static class HttpServer
	{
		// The virtual directory of the pages (the Directory of the client's settings).
		public const string VirtualDirectory = "/MVMP";

		public static void Start(int f_nPort)
		{
			Frame.Listen(f_nPort, delegate (TcpClient objClient)
			{
				NetworkStream objStream = objClient.GetStream();
				Request objRequest = Read(objStream);
				if (objRequest == null)
					return;
				string strType = "image/png";
				byte[] baBody = objRequest.Page == "Charts.aspx" ? Pages.ChartImage(objRequest) : Pages.Answer(objRequest, out strType);
				string strHead = "HTTP/1.1 200 OK\r\nContent-Type: " + strType + "\r\nContent-Length: " + baBody.Length +
					"\r\nConnection: close\r\n\r\n";
				byte[] baHead = Encoding.ASCII.GetBytes(strHead);
				objStream.Write(baHead, 0, baHead.Length);
				objStream.Write(baBody, 0, baBody.Length);
				objStream.Flush();
			});
		}

		static Request Read(Stream f_objStream)
		{
			MemoryStream objHead = new MemoryStream();
			int nByte;
			while (!EndsWith(objHead, "\r\n\r\n"))
			{
				if ((nByte = f_objStream.ReadByte()) < 0)
					return null;
				objHead.WriteByte((byte)nByte);
			}
			string[] strLines = Encoding.ASCII.GetString(objHead.ToArray()).Split(new string[] { "\r\n" }, StringSplitOptions.None);
			string[] strRequestLine = strLines[0].Split(' ');
			int nLength = 0;
			foreach (string strLine in strLines)
				if (strLine.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
					nLength = int.Parse(strLine.Substring(15).Trim());
			byte[] baBody = new byte[nLength];
			for (int nRead = 0; nRead < nLength; )
			{
				int n = f_objStream.Read(baBody, nRead, nLength - nRead);
				if (n <= 0)
					return null;
				nRead += n;
			}
			Request objRequest = new Request { Method = strRequestLine[0], Path = strRequestLine[1], Body = Encoding.UTF8.GetString(baBody) };
			objRequest.Page = objRequest.Path.StartsWith(VirtualDirectory + "/", StringComparison.OrdinalIgnoreCase)
				? objRequest.Path.Substring(objRequest.Path.LastIndexOf('/') + 1) : "";
			foreach (string strPiece in objRequest.Body.Split('|'))
			{
				int n = strPiece.IndexOf('=');
				if (n > 0)
					objRequest.Tags.Add(new KeyValuePair<string, string>(strPiece.Substring(0, n).Trim(), strPiece.Substring(n + 1)));
			}
			return objRequest;
		}

		static bool EndsWith(MemoryStream f_objStream, string f_strEnd)
		{
			if (f_objStream.Length < f_strEnd.Length)
				return false;
			byte[] ba = f_objStream.ToArray();
			return Encoding.ASCII.GetString(ba, ba.Length - f_strEnd.Length, f_strEnd.Length) == f_strEnd;
		}
	}
}
