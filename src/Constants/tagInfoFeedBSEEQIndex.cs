/*
 * Parses one fixed-layout index update from the gateway stream and, when the FT code is 658,
 * rewrites the shared BSE index header entry and redraws the index watch. Update reads the fields
 * in wire order, derives a signed change string and colour code from the current and previous
 * close values, then builds the lookup key with createKey. Any exception during reading or display
 * is swallowed and reported as -1.
 */
using System;
using System.IO;
using System.Text;
using System.Net;

namespace SOLRILIN.Constants
{	
	/// <summary>
	/// Packet received from gateway for BSEEQ Index.
	/// </summary>
	public class tagInfoFeedBSEEQIndex
	{
		#region Member Variables
		public int 	 m_nFTCode;
		public short m_nIndexCode;
		public int 	 m_nIndexValue;
		public int 	 m_nPreviousCloseIndexValue;
		public byte[] m_btIndexTime;
		public string  m_strKeyOfData;
		#endregion

		#region Constructor
		public tagInfoFeedBSEEQIndex(){
			m_nFTCode					= 0;
			m_nIndexValue				= 0;
			m_nIndexCode				= 0;
			m_nPreviousCloseIndexValue	= 0;
			// Nine bytes for the index time, filled raw by Update with no byte-order conversion.
			m_btIndexTime				= new byte[9];
			m_strKeyOfData				= "";
		}
		#endregion

		/// <summary>
		/// Method For Processing Fixed Length Fields
		/// </summary>
		/// <param name="f_objStream">Message Packet</param>
		/// <returns>Return Status</returns>
		public  short Update(Stream f_objStream)
		{
			
			try
			{
				string strIndexChange = "";
				BinaryReader objReader = new BinaryReader(f_objStream);

				// Reads must stay in this order, which is the wire order: 4-byte FT code, 2-byte
				// index code, two 4-byte values, then the 9 time bytes. That is 23 bytes in all,
				// with each integer converted from network (big-endian) order.
				m_nFTCode = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nIndexCode = IPAddress.NetworkToHostOrder(objReader.ReadInt16());
				m_nIndexValue = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				m_nPreviousCloseIndexValue = IPAddress.NetworkToHostOrder(objReader.ReadInt32());
				
				short nColor = 0;
				// The sign is prepended by hand, so GetPrice always gets the positive difference.
				// Colour 1 means up, 2 means down and 3 means unchanged.
				if((m_nIndexValue - m_nPreviousCloseIndexValue) > 0)
				{
					strIndexChange = "+" +Utilities.GetPrice((m_nIndexValue-m_nPreviousCloseIndexValue),2,false);
					nColor = 1;
				}
				else if((m_nIndexValue - m_nPreviousCloseIndexValue) < 0)
				{
					strIndexChange = "-" +Utilities.GetPrice((m_nPreviousCloseIndexValue-m_nIndexValue),2,false);
					nColor = 2;
				}
				else
				{
					strIndexChange="0.00";
					nColor = 3;
				}
				f_objStream.Read(m_btIndexTime,0,9);
				m_strKeyOfData = createKey(m_nFTCode);
				
				//if dijit is 658 i.e SENSEX is updated. Since we dont wanna show index scrip in all market watch.
				if (m_strKeyOfData.Equals("658:0"))
				{
					Index objIndex = (Index) ProcessMessage.m_Indexlist.GetData(AppConstants.m_strBSEINDEX);

					if (objIndex != null)
					{
						objIndex.m_strIndexValue = new StringBuilder().Append(Utilities.GetPrice(m_nIndexValue, 2, false)).Append("(").Append(strIndexChange).Append(")").ToString();
						objIndex.m_nColor = nColor;
						AppConstants.fMarketWatch.DisplayIndexWatch();
					}
				}

				return 0;
			}
			catch (Exception )
			{
				return -1;
			}
		}
		/// <summary>
		/// Creates Key 
		/// </summary>
		/// <param name="f_nFTCode">FT Code</param>
		private string createKey(int f_nFTCode)
		{
			StringBuilder sbKey = new StringBuilder();
			return sbKey.Append(f_nFTCode).Append(":0").ToString() ;
		}
	}
}
