using System;
using System.Runtime.InteropServices;

namespace SOLRILIN
{
	/// <summary>
	/// The BLENDFUNCTION argument of PlatformAPIs.AlphaBlend.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct BlendFunction
	{
		/// <summary>
		/// Sequential layout keeps the four bytes in the order the native struct expects.
		/// </summary>
		public byte BlendOp;
		public byte BlendFlags;
		public byte SourceConstantAlpha;
		public byte AlphaFormat;
	}
}
