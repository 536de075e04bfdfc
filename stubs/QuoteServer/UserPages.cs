using System;
using System.Text;

namespace QuoteServer
{
	// The pages that carry a user's login and data.
	public static partial class Pages
	{
		static int m_nSessionCounter = 0x5F2A9C1E;

		// 102: user and password checked against data/users.txt; a session id and the user's privileges.
		[NoSession]
		public static string CfrmLoginPage(Request f_objRequest)
		{
			User objUser = Data.FindUser(f_objRequest["67"]);
			if (objUser == null || objUser.Password != f_objRequest["68"].Trim())
				return "102|70=1|19=Invalid user id or password";
			string strSession = (m_nSessionCounter++).ToString("X8");
			Sessions[objUser.Id.ToUpperInvariant()] = strSession;
			return "102|70=0|67=" + objUser.Id + "|4=" + strSession + "|19=Login successful|313=BRK01|401=" + objUser.Privileges;
		}

		// 44: the user's profiles (tag 19 = the default profile id) and alerts.
		public static string CfrmGetProfiles(Request f_objRequest)
		{
			UserState objState = Data.State(f_objRequest["67"]);
			StringBuilder sbProfiles = new StringBuilder();
			foreach (Profile objProfile in objState.Profiles)
			{
				sbProfiles.Append('`').Append(objProfile.Name).Append('!').Append(objProfile.Id).Append('!');
				foreach (Scrip objScrip in objProfile.Scrips)
					sbProfiles.Append('_').Append(objScrip.Seg).Append('$').Append(objScrip.Inst).Append('$').Append(objScrip.KeyData);
			}
			return "44|19=" + objState.DefaultProfile + "|" + sbProfiles + "|" + Market.Now;
		}

		// The broker logo (GET {vdir}/{brokerId}/logo.png): a small image.
		static byte[] Logo(Request f_objRequest)
		{
			using (System.Drawing.Bitmap objLogo = new System.Drawing.Bitmap(216, 60))
			using (System.IO.MemoryStream objStream = new System.IO.MemoryStream())
			{
				using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(objLogo))
				{
					g.Clear(System.Drawing.Color.White);
					g.DrawString("BRK01", new System.Drawing.Font("Tahoma", 14), System.Drawing.Brushes.Navy, 70, 18);
				}
				objLogo.Save(objStream, System.Drawing.Imaging.ImageFormat.Png);
				return objStream.ToArray();
			}
		}
	}
}
