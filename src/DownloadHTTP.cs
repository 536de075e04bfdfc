using System;
using System.Net;
using System.Text;
using System.IO;
namespace SOLRILIN
{
	/// <summary>
	/// Summary description for DownloadHTTP.
	/// </summary>
	public class DownloadHTTP
	{
		/// <summary>
		/// Http web request object
		/// </summary>
		private HttpWebRequest m_httpwebrequest;
		/// <summary>
		/// Http web response object
		/// </summary>
		private HttpWebResponse  m_httpwebresponse;
		/// <summary>
		/// Stream object
		/// </summary>
		private Stream m_objStream;
		/// <summary>
		/// Request to be sent to servet
		/// </summary>
		public string m_strRequest = string.Empty;
		/// <summary>
		/// Host to where the request has to be sent
		/// </summary>
		public string m_strHostName = string.Empty;
		/// <summary>
		/// Page to where the request has to be sent
		/// </summary>
		public string m_strPageName = string.Empty;
		/// <summary>
		/// string variable to store the response received
		/// </summary>
		private  string m_strResponse = string.Empty;

		public DownloadHTTP()
		{
			
		}
		/// <summary>
		/// Sends the request at once. The host and page are passed straight through and are not
		/// stored in the public fields.
		/// </summary>
		public DownloadHTTP(string f_strHostName, string f_strPageName, string f_strRequest)
		{
			m_strRequest = f_strRequest;
			GetHTTPResponse(f_strHostName, f_strPageName);
		}
		/// <summary>
		/// This function is used by all the forms to send the  
		/// request to server and receive response from it.
		/// </summary>
		/// <param name="f_strHostName">Name of the Host</param>
		/// <param name="f_strPageName">Name of the Page</param>
		public void  GetHTTPResponse(string f_strHostName, string f_strPageName)
		{
			try 
			{
				// The page is appended to the host with no separator, so it must start with its
				// own path separator.
				m_httpwebrequest = (HttpWebRequest)WebRequest.Create("http://" + f_strHostName + f_strPageName);
				// With write buffering off, ContentLength has to be set before GetRequestStream is
				// called.
				m_httpwebrequest.AllowWriteStreamBuffering = false;
				string strData = m_strRequest;
				m_httpwebrequest.Method="POST";
				byte[] bytData = Encoding.UTF8.GetBytes(strData);
				m_httpwebrequest.ContentType="application/octet-stream";
				if(AppConstants.m_strUserId!="")
				{
					m_httpwebrequest.Headers.Set("Cookie","ASP.NET_SessionId="+AppConstants.m_strUserId);
				}
				
				// This is the byte count of the UTF-8 body, not the character count: "é" is one
				// character but two bytes.
				m_httpwebrequest.ContentLength = bytData.Length;
				m_objStream = m_httpwebrequest.GetRequestStream();
				m_objStream.Write(bytData, 0, bytData.Length);
				m_objStream.Close();
				
				// This limit applies to GetResponse below. The request stream was obtained under
				// the default timeout.
				m_httpwebrequest.Timeout = 15000;
				m_httpwebresponse = (HttpWebResponse)m_httpwebrequest.GetResponse();
			
				// A status other than OK closes the response and returns without processing and
				// without a status bar message.
				if (!m_httpwebresponse.StatusDescription.ToString().Trim().Equals("OK"))
				{					
					m_httpwebresponse.Close();
					return;
				}
									
				Stream datastream = m_httpwebresponse.GetResponseStream();
				StreamReader reader = new StreamReader(datastream);
				m_strResponse = reader.ReadToEnd();
				datastream.Close();
				reader.Close();
				m_httpwebresponse.Close();
				AppConstants.m_objProcessMessage.ProcessData(m_strResponse);
			}
			catch(Exception)
			{
				// Every exception lands here, not only timeouts.
				HandleTimeOut();
			}

		}
		/// <summary>
		/// Sets the variables to null in case of any connection problem
		/// </summary>
		public void HandleTimeOut()
		{			
			Utilities.DisplayStatusBar("Please check GPRS network.Request timeout.");
			m_httpwebrequest = null;
			m_httpwebresponse = null;
			Utilities.DisplayStatusBar(string.Empty );
		}

	}
}
