/*
 * Tests the parity watch for GOLD. A parity definition is loaded through ProcessData, and
 * frmParityCalc's Add and OK open the watch. Three normal-format feed messages, for the base spot,
 * the future and the currency rate, are then passed to ProcessMessage's private handler by
 * reflection. The watch row must show the base and future prices and the computed parity, and
 * Clear must close the watch and reset the currency key. FeedMessage builds the big-endian message
 * bodies, and Text pads a name to its fixed field width.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using SOLRILIN;
using Xunit;

namespace SOLRILIN.Tests
{
	public class ParityTests
	{
		const BindingFlags PRIVATE = BindingFlags.NonPublic | BindingFlags.Instance;

		// A normal-format feed message: 34-byte header, then the fields (int → i32, long → i64, byte[] as is), all big-endian.
		static byte[] FeedMessage(int f_nSegment, int f_nInstrument, int f_nMsgCode, params object[] f_objFields)
		{
			MemoryStream objBody = new MemoryStream();
			BinaryWriter objWriter = new BinaryWriter(objBody);
			foreach (object objField in f_objFields)
			{
				// BinaryWriter writes little-endian, so values are first swapped to network order,
				// which gives big-endian bytes. A long takes eight bytes, and any other type must
				// be a byte[] or the cast throws.
				if (objField is int) objWriter.Write(IPAddress.HostToNetworkOrder((int)objField));
				else if (objField is long) objWriter.Write(IPAddress.HostToNetworkOrder((long)objField));
				else objWriter.Write((byte[])objField);
			}
			return QuoteServer.Frame.Message(f_nSegment, f_nInstrument, f_nMsgCode, objBody.ToArray());
		}

		static byte[] Text(string f_strText, int f_nSize)
		{
			// The new array is zero-filled, so a short name is padded with zeros; a name longer
			// than f_nSize makes CopyTo throw.
			byte[] baText = new byte[f_nSize];
			Encoding.ASCII.GetBytes(f_strText).CopyTo(baText, 0);
			return baText;
		}

		[Fact]
		public void LiveBaseFuturePricesAndRateGiveTheGoldParity()
		{
			QuoteServerFixture.Login("DEMO1", "pass");
			// A fresh ParityList keeps definitions from earlier tests out of the watch.
			ProcessMessage.m_Paritylist = new ParityList();
			AppConstants.m_objProcessMessage.ProcessData("103|GOLD,1.5,10,0.5`GOLD SPOT$13^1^2^4001:GOLD:`GOLD FEB$2^1^0^2201:1:20250205:FUTCOM:0::0|");
			AppConstants.fParityCalc = new frmParityCalc();
			try
			{
				// Add, then OK, in this order, set up the watch whose currency key is checked
				// next.
				typeof(frmParityCalc).GetMethod("btnAdd_Click", PRIVATE).Invoke(AppConstants.fParityCalc, new object[] { null, EventArgs.Empty });
				typeof(frmParityCalc).GetMethod("btnOK_Click", PRIVATE).Invoke(AppConstants.fParityCalc, new object[] { null, EventArgs.Empty });
				frmParityWatch objWatch = AppConstants.fParityWatch;
				Assert.Equal("6069:USDINRCOMP:", AppConstants.m_strParityCurrencyKey);

				MethodInfo feed = typeof(ProcessMessage).GetMethod("ProcessMessageDataNormal", PRIVATE);
				// precious metal spot GOLD at 2000.00 (multiplier 2)
				feed.Invoke(AppConstants.m_objProcessMessage, new object[] { FeedMessage(13, 1, 1, 4001, Text("GOLD", 21), Text("GOLD", 21),
					0, 0, 0, 2L, 0, 0, 0, 0, 0, 0, new byte[1], 0, 0, 0, 0, 200000) });
				// MCX GOLD FEB at 62000 (multiplier 0)
				feed.Invoke(AppConstants.m_objProcessMessage, new object[] { FeedMessage(2, 1, 1, 2201, 0, 1, Text("GOLD", 21), 20250205, 0, new byte[3],
					0, 0, new byte[26], 0, 0, 0, 0, 0, 0, 62000, 0L, new byte[21], 0, 0, 0, 0, 0, 0) });
				// USDINRCOMP at 83.2500 (multiplier 4)
				feed.Invoke(AppConstants.m_objProcessMessage, new object[] { FeedMessage(17, 1, 1, 6069, new byte[21], Text("USDINR", 21), Text("USDINRCOMP", 41),
					4L, 0, 0, 0, 0, 0, 0, 0, 832500, 0, 0, 0, 0, 0L, 0L, 0, 0) });

				ParityWatchPanel objRow = ((ParityWatchPanel[])typeof(frmParityWatch).GetField("paParityWatchRows", PRIVATE).GetValue(objWatch))[0];
				Func<string, string> label = f_strName => ((Label)typeof(ParityWatchPanel).GetField(f_strName, PRIVATE).GetValue(objRow)).Text;
				Assert.Equal("2000.00", label("lblBasePrice"));
				Assert.Equal("62000", label("lblFuturePrice"));
				// (2000 + 1.5) x 83.25 x 1.10 x 1.005 x 995/995 x 10/31.1035
				Assert.Equal("59222.85", label("lblParity"));

				typeof(frmParityCalc).GetMethod("btnClear_Click", PRIVATE).Invoke(AppConstants.fParityCalc, new object[] { null, EventArgs.Empty });
				Assert.Null(AppConstants.fParityWatch);
				Assert.Equal(string.Empty, AppConstants.m_strParityCurrencyKey);
				Assert.True(objWatch.IsDisposed);
			}
			finally
			{
				// Lets pending window messages run before the calculator is closed.
				Application.DoEvents();
				AppConstants.fParityCalc.Close();
				AppConstants.fParityCalc = null;
				// These are reset even when a step failed before Clear, so later tests start
				// without a watch or a currency key.
				AppConstants.fParityWatch = null;
				AppConstants.m_strParityCurrencyKey = string.Empty;
			}
		}
	}
}
