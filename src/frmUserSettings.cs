/*
 * A settings form that lets the user pick a MarketWatch column layout and, after entering a code
 * that matches AppConstants.m_nSettingsKey, edit the web server and directory. On load it selects
 * the stored layout index and hides the server panel, and View reveals that panel when the code
 * matches. OK validates the fields, copies them into the shared AppConstants.m_objAppSettings,
 * writes them to the ini file and saves it. It then disposes the form, clears
 * AppConstants.fUserSettings and shows either Login or Market Watch. The layout Save button writes
 * its index to the ini file separately and leaves the form open.
 */
using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Net.Sockets;


namespace SOLRILIN
{
	public class frmUserSettings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabctrlUserSettings;
		private System.Windows.Forms.TabPage tabpgSystem;
		private System.Windows.Forms.Panel paSystem;
		private System.Windows.Forms.PictureBox pictCancel;
		private System.Windows.Forms.PictureBox pictOK;
		internal System.Windows.Forms.TextBox txtCode;
		internal System.Windows.Forms.Label lblCode;
		public System.Windows.Forms.PictureBox pictIndexScroll;
		private System.Windows.Forms.Panel paSettings;
		private System.Windows.Forms.Button btnSystemCancel;
		private System.Windows.Forms.Button btnSystemOK;
		internal System.Windows.Forms.TextBox txtWebServerName;
		internal System.Windows.Forms.Label lblWebServerName;
		private System.Windows.Forms.Button btnView;
		private System.Windows.Forms.Timer tmrRegister;
		private System.Windows.Forms.Label lblVirtualDirectory;
		private System.Windows.Forms.Button btnClose;
		internal System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnOrientationSave;
		private System.Windows.Forms.ComboBox cmbOrientation;
		private TextBox txtVirtualDirectory;

		/// <summary>
		/// Attached as the form's menu in the constructor; its clicks are passed to
		/// Utilities.ShowMenu with "Settings" as the source.
		/// </summary>
		private IXTETORLiteMenu mnuOdinLiteMenu = new IXTETORLiteMenu();
		/// <summary>
		/// Set by the caller; CloseUserSettings shows Login only when this equals "Login", so the
		/// empty default leads to Market Watch.
		/// </summary>
		public string m_strLastSelectedForm=string.Empty;
		public GenLabel lblGenLabelStatusBar = new GenLabel();
		public ImageButton ImgBtnConnectionStatus = new ImageButton();
		/// <summary>
		/// Reset to false whenever the form is activated.
		/// </summary>
		public bool m_bSaved=false;
		/// <summary>
		/// If any step throws, the exception is logged and the remaining steps are skipped.
		/// </summary>
		public frmUserSettings()
		{
			try
			{
				InitializeComponent();

				this.Menu = mnuOdinLiteMenu;
				mnuOdinLiteMenu.evtMenuClicked += new MenuClickEventHandler(mnuOdinLiteMenu_evtMenuClicked);

				Utilities.AddStatusBarControl(this,lblGenLabelStatusBar);
			
				lblGenLabelStatusBar.Click += new EventHandler(lblGenLabelStatusBar_Click);
			
				Utilities.AddImageButton(this,ImgBtnConnectionStatus,"ViewOnline.bmp",220,253,20,20);
				ImgBtnConnectionStatus.Click += new EventHandler(ImgBtnConnectionStatus_Click);
			}
			catch(Exception e)
			{
				AppConstants.WriteLog("frmUserSettings() "+e.ToString());
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.tabctrlUserSettings = new System.Windows.Forms.TabControl();
			this.tabpgSystem = new System.Windows.Forms.TabPage();
			this.paSystem = new System.Windows.Forms.Panel();
			this.btnOrientationSave = new System.Windows.Forms.Button();
			this.cmbOrientation = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.paSettings = new System.Windows.Forms.Panel();
			this.txtVirtualDirectory = new System.Windows.Forms.TextBox();
			this.lblVirtualDirectory = new System.Windows.Forms.Label();
			this.btnSystemCancel = new System.Windows.Forms.Button();
			this.btnSystemOK = new System.Windows.Forms.Button();
			this.txtWebServerName = new System.Windows.Forms.TextBox();
			this.lblWebServerName = new System.Windows.Forms.Label();
			this.lblCode = new System.Windows.Forms.Label();
			this.txtCode = new System.Windows.Forms.TextBox();
			this.btnView = new System.Windows.Forms.Button();
			this.pictCancel = new System.Windows.Forms.PictureBox();
			this.pictOK = new System.Windows.Forms.PictureBox();
			this.tmrRegister = new System.Windows.Forms.Timer();
			this.btnClose = new System.Windows.Forms.Button();
			// 
			// tabctrlUserSettings
			// 
			this.tabctrlUserSettings.Controls.Add(this.tabpgSystem);
			this.tabctrlUserSettings.SelectedIndex = 0;
			this.tabctrlUserSettings.Size = new System.Drawing.Size(240, 224);
			this.tabctrlUserSettings.SelectedIndexChanged += new System.EventHandler(this.tabctrlUserSettings_SelectedIndexChanged);
			// 
			// tabpgSystem
			// 
			this.tabpgSystem.Controls.Add(this.paSystem);
			this.tabpgSystem.Location = new System.Drawing.Point(4, 4);
			this.tabpgSystem.Size = new System.Drawing.Size(232, 198);
			this.tabpgSystem.Text = "System";
			// 
			// paSystem
			// 
			this.paSystem.BackColor = System.Drawing.Color.White;
			this.paSystem.Controls.Add(this.btnOrientationSave);
			this.paSystem.Controls.Add(this.cmbOrientation);
			this.paSystem.Controls.Add(this.label1);
			this.paSystem.Controls.Add(this.paSettings);
			this.paSystem.Controls.Add(this.lblCode);
			this.paSystem.Controls.Add(this.txtCode);
			this.paSystem.Controls.Add(this.btnView);
			this.paSystem.Location = new System.Drawing.Point(2, 2);
			this.paSystem.Size = new System.Drawing.Size(227, 190);
			// 
			// btnOrientationSave
			// 
			this.btnOrientationSave.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnOrientationSave.Location = new System.Drawing.Point(184, 31);
			this.btnOrientationSave.Size = new System.Drawing.Size(40, 20);
			this.btnOrientationSave.Text = "Save";
			this.btnOrientationSave.Click += new System.EventHandler(this.btnOrientationSave_Click);
			// 
			// cmbOrientation
			// 
			this.cmbOrientation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.cmbOrientation.Items.Add("BQ BP SP SQ LTP LUT");
			this.cmbOrientation.Items.Add("Open High Low NtChg LTP LUT");
			this.cmbOrientation.Items.Add("BP SP High Low LTP NtChg");
			this.cmbOrientation.Location = new System.Drawing.Point(5, 32);
			this.cmbOrientation.Size = new System.Drawing.Size(176, 21);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Size = new System.Drawing.Size(208, 16);
			this.label1.Text = "Select MarketWatch Orientation";
			// 
			// paSettings
			// 
			this.paSettings.Controls.Add(this.txtVirtualDirectory);
			this.paSettings.Controls.Add(this.lblVirtualDirectory);
			this.paSettings.Controls.Add(this.btnSystemCancel);
			this.paSettings.Controls.Add(this.btnSystemOK);
			this.paSettings.Controls.Add(this.txtWebServerName);
			this.paSettings.Controls.Add(this.lblWebServerName);
			this.paSettings.Location = new System.Drawing.Point(0, 88);
			this.paSettings.Size = new System.Drawing.Size(224, 88);
			// 
			// txtVirtualDirectory
			// 
			this.txtVirtualDirectory.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.txtVirtualDirectory.Location = new System.Drawing.Point(88, 35);
			this.txtVirtualDirectory.Size = new System.Drawing.Size(131, 21);
			this.txtVirtualDirectory.Text = "/iWin2.0XDA";
			// 
			// lblVirtualDirectory
			// 
			this.lblVirtualDirectory.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblVirtualDirectory.Location = new System.Drawing.Point(3, 35);
			this.lblVirtualDirectory.Size = new System.Drawing.Size(80, 15);
			this.lblVirtualDirectory.Text = "Directory";
			// 
			// btnSystemCancel
			// 
			this.btnSystemCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnSystemCancel.Location = new System.Drawing.Point(111, 66);
			this.btnSystemCancel.Size = new System.Drawing.Size(48, 16);
			this.btnSystemCancel.Text = "Cancel";
			this.btnSystemCancel.Click += new System.EventHandler(this.btnSystemCancel_Click_1);
			// 
			// btnSystemOK
			// 
			this.btnSystemOK.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnSystemOK.Location = new System.Drawing.Point(55, 66);
			this.btnSystemOK.Size = new System.Drawing.Size(48, 16);
			this.btnSystemOK.Text = "OK";
			this.btnSystemOK.Click += new System.EventHandler(this.btnSystemOK_Click_1);
			// 
			// txtWebServerName
			// 
			this.txtWebServerName.Font = new System.Drawing.Font("Tahoma", 8, System.Drawing.FontStyle.Regular);
			this.txtWebServerName.Location = new System.Drawing.Point(89, 11);
			this.txtWebServerName.Size = new System.Drawing.Size(131, 20);
			this.txtWebServerName.Text = "172.20.103.186";
			// 
			// lblWebServerName
			// 
			this.lblWebServerName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblWebServerName.Location = new System.Drawing.Point(4, 11);
			this.lblWebServerName.Size = new System.Drawing.Size(80, 15);
			this.lblWebServerName.Text = "Web Server";
			// 
			// lblCode
			// 
			this.lblCode.Font = new System.Drawing.Font("Tahoma", 8, System.Drawing.FontStyle.Bold);
			this.lblCode.Location = new System.Drawing.Point(5, 64);
			this.lblCode.Size = new System.Drawing.Size(40, 16);
			this.lblCode.Text = "Code";
			// 
			// txtCode
			// 
			this.txtCode.Font = new System.Drawing.Font("Tahoma", 8, System.Drawing.FontStyle.Regular);
			this.txtCode.Location = new System.Drawing.Point(51, 62);
			this.txtCode.Size = new System.Drawing.Size(128, 20);
			this.txtCode.Text = "";
			// 
			// btnView
			// 
			this.btnView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnView.Location = new System.Drawing.Point(184, 62);
			this.btnView.Size = new System.Drawing.Size(40, 20);
			this.btnView.Text = "View";
			this.btnView.Click += new System.EventHandler(this.btnView_Click);
			// 
			// pictCancel
			// 
			this.pictCancel.Location = new System.Drawing.Point(123, 192);
			this.pictCancel.Size = new System.Drawing.Size(44, 18);
			// 
			// pictOK
			// 
			this.pictOK.Location = new System.Drawing.Point(77, 192);
			this.pictOK.Size = new System.Drawing.Size(44, 18);

			// 
			// btnClose
			// 
			this.btnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnClose.Location = new System.Drawing.Point(96, 229);
			this.btnClose.Size = new System.Drawing.Size(48, 16);
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmUserSettings
			// 
			this.ClientSize = new System.Drawing.Size(240, 271);
			this.ControlBox = false;
			this.Controls.Add(this.tabctrlUserSettings);
			this.Controls.Add(this.btnClose);
			this.Text = "Settings";
			this.Load += new System.EventHandler(this.UserSettings_Load);

		}
		#endregion

		public void LoadMarketOrientation()
		{
			// The stored value picks one of the three layout strings by position, e.g. 1 selects
			// "Open High Low NtChg LTP LUT".
			cmbOrientation.SelectedIndex = AppConstants.m_objAppSettings.m_nMWOrientation;
		}
		/// <summary>
		/// Blank or whitespace-only fields are rejected with an alert; an exception also returns
		/// false, so nothing is saved.
		/// </summary>
		private bool UserSettingsSystemValidation()
		{
			try
			{
				if(txtWebServerName.Text.Trim()==string.Empty)
				{
					AppConstants.ShowAlert("Enter web server","MVMP");
					return false;
				}
				if(txtVirtualDirectory.Text.Trim()==string.Empty)
				{
					AppConstants.ShowAlert("Enter Directory Name","MVMP");
					return false;
				}
				return true;
		}
		catch(Exception e)
		{
			AppConstants.WriteLog("frmUserSettings UserSettingsSystemValidation "+e.ToString());
			return false;
		}
	}

		private void SubmitUserSystemSettings()
		{
			try
			{
				if(!UserSettingsSystemValidation())
				{
					return;
				}
				// The untrimmed text is stored; trimming was only used for the empty check.
				AppConstants.m_objAppSettings.m_strWebServerName=txtWebServerName.Text;
				AppConstants.m_objAppSettings.m_strVirtualDirectory=txtVirtualDirectory.Text;
				// Both values go into the "main" section; the in-memory settings are updated first
				// so they match what is written.
				AppConstants.m_objIniFile.WriteKey("main","webserver",AppConstants.m_objAppSettings.m_strWebServerName);
				AppConstants.m_objIniFile.WriteKey("main","virtualdirectory",AppConstants.m_objAppSettings.m_strVirtualDirectory);
				// The file is saved before the alert, and the form is then closed and replaced by
				// the previous screen.
				AppConstants.m_objIniFile.SaveFile();
				AppConstants.ShowAlert("System settings saved.","MVMP");
				CloseUserSettings();
			}
			catch(Exception e)
			{
				AppConstants.WriteLog("frmUserSettings SubmitUserSystemSettings "+e.ToString());
			}
		}

		/// <summary>
		/// Does the reverse of SubmitUserSystemSettings, filling the text boxes from the shared
		/// settings object.
		/// </summary>
		public void LoadUserSettings()
		{
			try
			{
				txtWebServerName.Text=AppConstants.m_objAppSettings.m_strWebServerName;
				txtVirtualDirectory.Text=AppConstants.m_objAppSettings.m_strVirtualDirectory;
			}
			catch(Exception e)
			{
				AppConstants.WriteLog("frmUserSettings LoadUserSettings "+e.ToString());
			}
		}

		/// <summary>
		/// The index is stored as text, e.g. the third layout is written as "2"; unlike the server
		/// settings, the form stays open afterwards.
		/// </summary>
		private void SaveMWOrientation()
		{
			AppConstants.m_objAppSettings.m_nMWOrientation=cmbOrientation.SelectedIndex;
			AppConstants.m_objIniFile.WriteKey("main","mworientation",AppConstants.m_objAppSettings.m_nMWOrientation.ToString());
			AppConstants.m_objIniFile.SaveFile();
			AppConstants.ShowAlert("MarketWatch Orientation saved.","MVMP");
		}
		private void CloseUserSettings()
		{
			// clears & disposes the form 
			this.Dispose();
			// Clearing the shared reference means the next request for settings gets a new
			// instance, not this disposed one.
			AppConstants.fUserSettings = null;
			if(m_strLastSelectedForm .CompareTo("Login")==0)
				Utilities.ShowForm("Login");
			else
				Utilities.ShowForm("Market Watch");
		}

		private void frmUserSettings_Activated(object sender, System.EventArgs e)
		{
			// Refreshes the status bar text and connection icon from the shared state, which may
			// have changed while the form was hidden.
			lblGenLabelStatusBar.LabelText = AppConstants.m_strStatusBarMsg;
		
			Utilities.ConnectionStatusUpdate(AppConstants.m_bOnlineLogin);
			m_bSaved=false;	
		}

		private void UserSettings_Load(object sender, System.EventArgs e)
		{
			LoadMarketOrientation();
			// The server fields stay hidden until btnView_Click accepts the code.
			paSettings.Visible=false;
		}

		/// <summary>
		/// This method would get called whenever a menu item click occurs
		/// </summary>
		private void mnuOdinLiteMenu_evtMenuClicked(object sender, MenuEventArgs e)
		{
			Utilities.ShowMenu("Settings",e.sMenuName);
		}

		private void ImgBtnConnectionStatus_Click(object sender, System.EventArgs e)
		{
			Utilities.GetCurrentMarketStatus();
		}

		private void lblGenLabelStatusBar_Click(object sender, System.EventArgs e)
		{
			Utilities.DisplayStatusBarTextInMessageBox(lblGenLabelStatusBar);
		}

		private void btnView_Click(object sender, System.EventArgs e)
		{
			// Compares the trimmed input with the key's string form, so a key of 1234 accepts "
			// 1234 " but not "01234".
			if(txtCode.Text.Trim().Equals(Convert.ToString(AppConstants.m_nSettingsKey)))
			{
				paSettings.Visible=true;
			}
			else
			{
				AppConstants.ShowAlert("Invalid Code","MVMP");
				txtCode.Focus();
			}
		}

		private void btnSystemOK_Click_1(object sender, System.EventArgs e)
		{
			SubmitUserSystemSettings();
		}

		private void btnSystemCancel_Click_1(object sender, System.EventArgs e)
		{
			CloseUserSettings();
		}

		private void tabctrlUserSettings_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Only a tab titled "Register" starts the timer; the one tab added in
			// InitializeComponent is "System".
			if(tabctrlUserSettings.TabPages[tabctrlUserSettings.SelectedIndex].Text=="Register")
			{
				tmrRegister.Enabled=true;
			}
		}

		/// <summary>
		/// Unlike CloseUserSettings, this closes the form without showing another one.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Close();
				AppConstants.fUserSettings=null;
			}
			catch(Exception ex)
			{
				AppConstants.WriteLog("frmUserSettings btnClose_Click "+ex.ToString());
			}
		}

		private void btnOrientationSave_Click(object sender, System.EventArgs e)
		{
			SaveMWOrientation();
		}
	}
}
