using System;
using System.Collections;
using ComponentAce.Compression.Libs.zlib;

namespace SOLRILIN
{
	public partial class ProcessMessage
	{
		public static ExchangeList m_exchangelist = new ExchangeList();

		public static DataList m_Indexlist = new DataList();
		public static ParityList m_Paritylist = new ParityList();

		public static ProfileList m_profilelist = new ProfileList();


		public static DataList m_marketwatchlist = new DataList();
		public static DataList m_pagewisemarketwatchlist = new DataList();
		public static DataList m_indexinfolist = new DataList();
		public static DataList m_ipolist = new DataList();
		public static DataList m_mutualfundlist = new DataList();
		public static DataList m_tickerprofilelist = new DataList();
		public static DataList m_insurancelist = new DataList();
			
		public static Queue m_objMsgBtArrayQueue = new Queue();

		#region Compress and Decompress Logic
		/// Method to compress a message.
		/// The message is compressed using the ZLIB library.
		/// <returns>
		/// Returns Byte array containing the Compressed message. On any error 
		/// returns null.
		/// </returns>
		private byte[] Compress(byte[] baMessage)
		{
			int n=0;
			if (baMessage.Length<100)
				n=150;
			else
				n=baMessage.Length;
			byte[] baReturn=new byte[n];
			try
			{
				byte[] baTemp;
				byte[] baTemp1;
			
				baTemp=baMessage;
				ZStream stream=new ZStream();
				int tmp=stream.deflateInit(zlibConst.Z_DEFAULT_COMPRESSION);
				CHECK_ERR(stream, tmp, "deflateInit");

				stream.next_in = baTemp;
				stream.next_in_index = 0;
				stream.next_out = baReturn;
				stream.next_out_index = 0;

				// Stops at the end of input or once output reaches the buffer size n.
				while (stream.total_in != baTemp.Length && stream.total_out < n)
				{
					// One byte in and one out per call, so both totals are rechecked after every
					// byte.
					stream.avail_in= stream.avail_out = 1; /* force small buffers */
					tmp=stream.deflate(zlibConst.Z_NO_FLUSH);
					CHECK_ERR(stream, tmp, "deflate");
				}
				// Z_FINISH is repeated one output byte at a time until Z_STREAM_END, which flushes
				// pending data and the stream trailer.
				for(; ;) 
				{
					stream.avail_out= 1;
					tmp=stream.deflate( zlibConst.Z_FINISH);
					if(tmp==zlibConst.Z_STREAM_END)
						break;
					CHECK_ERR(stream, tmp, "deflate");

				}
       
				tmp=stream.deflateEnd();
				CHECK_ERR(stream, tmp, "deflateEnd");

				long sourceLength=stream.total_in;
				int lCompressedLength=(int)stream.total_out;

				// Trims the result to exactly total_out bytes.
				baTemp1 =new byte[lCompressedLength];
				Buffer.BlockCopy(baReturn,0,baTemp1,0,lCompressedLength);
				return baTemp1;
			}
			catch(Exception)
			{
				return null;
			}
		}
	
	
		/// Decompresses the message that was compressed using zlib library.
		/// <returns>
		/// Returns Byte array containing the decompressed message. On any error returns 
		/// null.
		/// </returns>
		private byte[] Decompress(byte[] baMessage)
		{
			try
			{
				int header_size=baMessage.Length;
				// Decompressed output is capped at 4560 bytes; the loop stops there and returns
				// only that much.
				int header_up_size=4560;
				byte[] header_comp_data=new byte[header_size];

				byte[] buf=new byte[header_up_size];
				// Copies the input so the stream reads its own array, not the caller's.
				Buffer.BlockCopy(baMessage,0,header_comp_data,0,baMessage.Length);
				ZStream d_stream=new ZStream();

				d_stream.next_in = header_comp_data;
				d_stream.next_in_index = 0;
				d_stream.next_out = buf;
				d_stream.next_out_index = 0;
				int tmp=d_stream.inflateInit();
				CHECK_ERR(d_stream, tmp, "inflateInit");

				while (d_stream.total_out < header_up_size && d_stream.total_in < header_size) 
				{
					d_stream.avail_in=d_stream.avail_out=1; /* force small buffers */
					tmp= d_stream.inflate(zlibConst.Z_NO_FLUSH);
					if(tmp == zlibConst.Z_STREAM_END) break;
					CHECK_ERR(d_stream, tmp, "inflate");
				}

				tmp=d_stream.inflateEnd();
				CHECK_ERR(d_stream, tmp, "inflateEnd");

				long v=d_stream.total_out;
				// Result length is total_out, so a short message yields a short array.
				byte[] new_size=new byte[d_stream.total_out];
				Buffer.BlockCopy(buf,0,new_size,0, new_size.Length);
				return new_size;
			}
			catch(Exception)
			{
				// A problem has occurred when there is an exception.
				// So we will be throwing away the connection and will connect once again.
				ResetConnection();
				return null;
			}
		}

		/// <summary>
		/// Empty body, so status codes passed here are never acted on; only exceptions reach the
		/// catch blocks.
		/// </summary>
		static void CHECK_ERR(ZStream z, int err, string msg) 
		{
		}
		#endregion
	}

}
