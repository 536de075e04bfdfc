// Stand-in for ComponentAce.Compression.Libs.zlib (ZStream, zlibConst), the zlib library that the
// client's ProcessMessage.Compress/Decompress call. Only the members the client calls; the
// compression itself is done by DotNetZip's ZlibCodec (RFC 1950 zlib streams).
using System;
using Ionic.Zlib;

namespace ComponentAce.Compression.Libs.zlib
{
	public sealed class zlibConst
	{
		public const int Z_NO_FLUSH = 0;
		public const int Z_FINISH = 4;
		public const int Z_OK = 0;
		public const int Z_STREAM_END = 1;
		public const int Z_DEFAULT_COMPRESSION = -1;
	}

	public sealed class ZStream
	{
		private readonly ZlibCodec m_objCodec = new ZlibCodec();

		public byte[] next_in { get { return m_objCodec.InputBuffer; } set { m_objCodec.InputBuffer = value; } }
		public int next_in_index { get { return m_objCodec.NextIn; } set { m_objCodec.NextIn = value; } }
		public int avail_in { get { return m_objCodec.AvailableBytesIn; } set { m_objCodec.AvailableBytesIn = value; } }
		/// <summary>
		/// total_in here, like total_out, is a read-only property. In the ComponentAce library's
		/// ZStream they are public fields that callers can assign or reset.
		/// </summary>
		public long total_in { get { return m_objCodec.TotalBytesIn; } }

		public byte[] next_out { get { return m_objCodec.OutputBuffer; } set { m_objCodec.OutputBuffer = value; } }
		public int next_out_index { get { return m_objCodec.NextOut; } set { m_objCodec.NextOut = value; } }
		public int avail_out { get { return m_objCodec.AvailableBytesOut; } set { m_objCodec.AvailableBytesOut = value; } }
		public long total_out { get { return m_objCodec.TotalBytesOut; } }

		public int deflateInit(int level)
		{
			return m_objCodec.InitializeDeflate(level == zlibConst.Z_DEFAULT_COMPRESSION ? CompressionLevel.Default : (CompressionLevel)level);
		}

		public int deflate(int flush)
		{
			return m_objCodec.Deflate((FlushType)flush);
		}

		public int deflateEnd()
		{
			return m_objCodec.EndDeflate();
		}

		public int inflateInit()
		{
			return m_objCodec.InitializeInflate();
		}

		public int inflate(int flush)
		{
			return m_objCodec.Inflate((FlushType)flush);
		}

		public int inflateEnd()
		{
			return m_objCodec.EndInflate();
		}
	}
}
