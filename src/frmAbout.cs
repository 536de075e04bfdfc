/*
 * Shows the product name, version and logos in a fixed-layout window with Close and Update
 * buttons. For a logged-in user the constructor also attaches the shared menu, status bar label
 * and connection-status button, and each activation refreshes them from AppConstants. Update
 * launches a separate process with a download address through the native CreateProcess call, then
 * logs off via ExitApp.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;
using System.Resources;
namespace SOLRILIN
{
	/// <summary>
	/// Product information window
	/// </summary>
	public class frmAbout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictFTLogo;
		private System.Windows.Forms.Label lblMsg;
		private System.Windows.Forms.Label lblProductName;
		private System.Windows.Forms.Label lblProductNameValue;
		private System.Windows.Forms.Label lblProductVersion;
		private System.Windows.Forms.Label lblProductVersionNoValue;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnUpdate;
		private System.Windows.Forms.PictureBox picproductlogo;

		/// <summary>
		/// Native process launch from coredll; the ProcessInfo object passed last is laid out
		/// sequentially so the call can fill its four fields.
		/// </summary>
		[DllImport("coredll.Dll")]
		private static extern int CreateProcess(string strImageName, string strCmdLine,
			IntPtr pProcessAttributes, IntPtr pThreadAttributes, int bInheritsHandle,
			int wCreationFlags, IntPtr pEnvironment, IntPtr pCurrentDir,
			byte[] bArray, ProcessInfo oProc);


		#region Class Level Declarations
        ImageButton ImgBtnCompanyLogo = new ImageButton();
        ImageButton ImgBtnRegister = new ImageButton();
		public GenLabel lblGenLabelStatusBar = new GenLabel();
		public ImageButton ImgBtnConnectionStatus  = new ImageButton();//Implemented for Market Status
		IXTETORLiteMenu mnuOdinLiteMenu = new IXTETORLiteMenu();
		public string m_strLastSelectedForm = string.Empty;
		#endregion
		
		public frmAbout()
		{
			InitializeComponent();
			// The menu, status bar and connection button exist only for a logged-in session;
			// otherwise the window shows just its designer controls.
			if (AppConstants.m_bLoggedIn)
			{
				this.Menu = mnuOdinLiteMenu;
				mnuOdinLiteMenu.evtMenuClicked += new MenuClickEventHandler(mnuOdinLiteMenu_evtMenuClicked);
				Utilities.AddStatusBarControl(this,lblGenLabelStatusBar);
				lblGenLabelStatusBar.Click +=new EventHandler(lblGenLabelStatusBar_Click);
				// Places the connection button at (220, 253), 20 by 20 pixels, starting with the
				// offline bitmap.
				Utilities.AddImageButton(this,ImgBtnConnectionStatus,"ViewOffline.bmp",220,253,20,20);
				ImgBtnConnectionStatus.Click += new EventHandler(ImgBtnConnectionStatus_Click);
			}
			// InitializeComponent gives this label no text; it is filled only here.
			this.lblProductVersionNoValue.Text = "3.5";
		}
		private void mnuOdinLiteMenu_evtMenuClicked(object sender, MenuEventArgs e)
		{
			Utilities.ShowMenu("About", e.sMenuName);
		}
        /// <summary>
        /// Dispose the window
        /// </summary>
        /// <param name="disposing">true to release managed resources as well, else false</param>
		protected override void Dispose( bool disposing )
		{
		
			base.Dispose( disposing );
		}


		private void frmAbout_Activated(object sender, System.EventArgs e)
		{
			// Copies the stored status message on each activation, so the label shows whatever
			// AppConstants.m_strStatusBarMsg last held.
			if (AppConstants.m_bLoggedIn)
			{
				lblGenLabelStatusBar.LabelText = AppConstants.m_strStatusBarMsg;
				Utilities.ConnectionStatusUpdate(AppConstants.m_bOnlineLogin);
			}
		}

		/// <summary>
		/// Displays the market status when user clicks the status button
		/// </summary>
		#region Market Status
		private void ImgBtnConnectionStatus_Click(object sender, EventArgs e)
		{
			Utilities.GetCurrentMarketStatus();
		}
		private void lblGenLabelStatusBar_Click(object sender, EventArgs e)
		{
			Utilities.DisplayStatusBarTextInMessageBox(lblGenLabelStatusBar);
		}
		#endregion
		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmAbout));
			this.pictFTLogo = new System.Windows.Forms.PictureBox();
			this.lblMsg = new System.Windows.Forms.Label();
			this.lblProductName = new System.Windows.Forms.Label();
			this.lblProductNameValue = new System.Windows.Forms.Label();
			this.lblProductVersion = new System.Windows.Forms.Label();
			this.lblProductVersionNoValue = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnUpdate = new System.Windows.Forms.Button();
			this.picproductlogo = new System.Windows.Forms.PictureBox();
			
			this.pictFTLogo.Image = ((System.Drawing.Image)(resources.GetObject("pictFTLogo.Image")));
			this.pictFTLogo.Location = new System.Drawing.Point(126, 22);
			this.pictFTLogo.Size = new System.Drawing.Size(90, 37);
			
			this.lblMsg.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
			this.lblMsg.Location = new System.Drawing.Point(8, 134);
			this.lblMsg.Size = new System.Drawing.Size(224, 42);
			this.lblMsg.Text = "SOLRILIN is a registered trademark of LorvaDex Ltd. For further information, browse www.lorvadex.example";
			
			this.lblProductName.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.lblProductName.Location = new System.Drawing.Point(8, 85);
			this.lblProductName.Size = new System.Drawing.Size(104, 16);
			this.lblProductName.Text = "Product Name";
			
			this.lblProductNameValue.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
			this.lblProductNameValue.Location = new System.Drawing.Point(136, 85);
			this.lblProductNameValue.Size = new System.Drawing.Size(80, 16);
			this.lblProductNameValue.Text = "MVMP";
			lblProductNameValue.TextAlign = ContentAlignment.MiddleLeft;
			
			this.lblProductVersion.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.lblProductVersion.Location = new System.Drawing.Point(8, 107);
			this.lblProductVersion.Size = new System.Drawing.Size(104, 16);
			this.lblProductVersion.Text = "Product Version";
			
			this.lblProductVersionNoValue.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
			this.lblProductVersionNoValue.Location = new System.Drawing.Point(136, 107);
			this.lblProductVersionNoValue.Size = new System.Drawing.Size(80, 16);
			lblProductVersionNoValue.TextAlign = ContentAlignment.MiddleLeft;
			
			this.btnClose.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnClose.Location = new System.Drawing.Point(131, 198);
			this.btnClose.Size = new System.Drawing.Size(44, 16);
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);

			this.btnUpdate.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnUpdate.Location = new System.Drawing.Point(65, 198);
			this.btnUpdate.Size = new System.Drawing.Size(56, 16);
			this.btnUpdate.Text = "Update";
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);

			this.picproductlogo.Image = ((System.Drawing.Image)(resources.GetObject("picproductlogo.Image")));
			this.picproductlogo.Location = new System.Drawing.Point(8, 32);
			this.picproductlogo.Size = new System.Drawing.Size(52, 28);

			this.ControlBox = false;
						
			this.Controls.Add(this.picproductlogo);
			this.Controls.Add(this.btnUpdate);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lblProductVersionNoValue);
			this.Controls.Add(this.lblProductVersion);
			this.Controls.Add(this.lblProductNameValue);
			this.Controls.Add(this.lblProductName);
			this.Controls.Add(this.lblMsg);
			
			this.Controls.Add(this.pictFTLogo);
			this.Text="About";
			this.Activated += new System.EventHandler(this.frmAbout_Activated);

		}

		#endregion

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			try	{
				Close();
				// Clears the shared reference after closing, so AppConstants no longer holds this
				// form.
				AppConstants.fAbout = null;
			}			
			catch(Exception ex)
			{
				AppConstants.WriteLog("frmAbout pictClose_Click " + ex.ToString());
			}
		}

		/// <summary>
		/// Sets the log-off flag before calling Logoff; if Logoff throws, the form is closed and
		/// the whole application exits instead.
		/// </summary>
		public void ExitApp()
		{
			try
			{
				AppConstants.m_bLogOff = true;
				Utilities.Logoff();
			}
			catch(Exception)
			{
				Close();
				Application.Exit();
			}
		}

		private void btnUpdate_Click(object sender, System.EventArgs e)
		{
			try {
				ProcessInfo oPI = new ProcessInfo();
				string strCmdLine = "http://www.downloads.example/mvm/windows5.0/mvmrealtime.cab";
				// ExitApp runs once CreateProcess returns, whatever its result; an exception from
				// the launch is swallowed and ExitApp is then skipped.
				CreateProcess("iexplore.exe", strCmdLine, IntPtr.Zero, IntPtr.Zero,
					0, 0, IntPtr.Zero, IntPtr.Zero,
					(new UTF8Encoding(true)).GetBytes(strCmdLine), oPI);
				ExitApp();
			}
			catch(Exception) {}
		}
	}

	/// <summary>
	/// Four ints in declaration order, matching the block the native call fills.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
		public class ProcessInfo
	{
		public int Process;
		public int Thread;
		public int ProcessID;
		public int ThreadID;
	}
}
