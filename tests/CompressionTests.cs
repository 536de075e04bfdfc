using System;
using System.Reflection;
using System.Text;
using SOLRILIN;
using Xunit;

namespace SOLRILIN.Tests
{
	public class CompressionTests
	{
		[Fact]
		public void MessageCompressedForTheSocketComesBackWhole()
		{
			ProcessMessage objProcessMessage = new ProcessMessage();
			MethodInfo compress = typeof(ProcessMessage).GetMethod("Compress", BindingFlags.NonPublic | BindingFlags.Instance);
			MethodInfo decompress = typeof(ProcessMessage).GetMethod("Decompress", BindingFlags.NonPublic | BindingFlags.Instance);
			byte[] baMessage = Encoding.ASCII.GetBytes("10000|DEMO1|" + new string('x', 300) + "|end");

			byte[] baCompressed = (byte[])compress.Invoke(objProcessMessage, new object[] { baMessage });
			Assert.Equal(0x78, baCompressed[0]);
			Assert.True(baCompressed.Length < baMessage.Length);

			byte[] baRestored = (byte[])decompress.Invoke(objProcessMessage, new object[] { baCompressed });
			Assert.Equal(baMessage, baRestored);
		}
	}
}
