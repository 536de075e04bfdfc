/*
 * Runs the login screen: the user enters a user id, a password and an optional new password, and
 * OK checks these fields before starting a connection. On OK, the form saves or clears the stored
 * credentials in the ini settings, copies the trimmed values into shared AppConstants fields and
 * asks the message processor to connect. The shared flag AppConstants.m_bSentLoginRequest blocks a
 * second submit while a request is pending. It is set before validation and cleared again when
 * validation or the connect call fails. Cancel raises the logoff flag and hands off to
 * Utilities.Logoff, and closes and exits the application if that throws.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Resources;

using System.Windows.Forms;
using System.Security.Cryptography;

namespace SOLRILIN
{
	//*******************************************************frmLogin*************************************************
	public class frmLogin : System.Windows.Forms.Form
	{
		#region private handles
		internal System.Windows.Forms.Label lblUserId;
		internal System.Windows.Forms.Label lblNewPwd;
		internal System.Windows.Forms.Label lblPwd;
		internal System.Windows.Forms.TextBox txtUser;
		internal System.Windows.Forms.TextBox txtNewPwd;
		internal System.Windows.Forms.TextBox txtPwd;
		private System.Windows.Forms.Panel PanelLogin;
		private System.Windows.Forms.MainMenu mnuTemp;
		private System.Windows.Forms.CheckBox chkSavePassword;
		private System.Windows.Forms.Button btnAbout;
		private System.Windows.Forms.Button btnSettings;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.PictureBox pictFTLogo;
		private System.Windows.Forms.PictureBox picproductlogo;
		
		private System.Windows.Forms.PictureBox pictBoxBrokerLogo;
		

		private ImageButton ImgBtnCompanyLogo = new ImageButton();

		/// <summary>
		/// Added to the form by the constructor. Clicking it shows its text in a message box, and
		/// each activation reloads it from AppConstants.m_strStatusBarMsg.
		/// </summary>
		public GenLabel lblGenLabelStatusBar = new GenLabel();
		/// <summary>
		/// Shows ViewOffline.bmp when built and is switched to ViewOnline.bmp once a login is
		/// submitted.
		/// </summary>
		public ImageButton ImgBtnConnectionStatus = new ImageButton();
		#endregion

		#region public functions
		//******************************************HELPER FUNCTIONS START*********************************************

		public frmLogin()
		{
			try
			{
				// Initializes the user interface (UI) elements for the control.
				InitializeComponent();

				// Only a setting of 1 prefills the fields from the saved settings. Any other value
				// leaves the boxes empty and the check box cleared.
				if(AppConstants.m_objAppSettings.m_nSavePassword==1)
				{
					this.chkSavePassword.Checked = true;
					this.txtUser.Text = AppConstants.m_objAppSettings.m_strUserId;
					this.txtPwd.Text = AppConstants.m_objAppSettings.m_strPassword;
				}
				else
				{
					this.chkSavePassword.Checked = false;
				}
				// These controls are created here and not in InitializeComponent, so they are
				// added to the form after the designer controls.
				Utilities.AddStatusBarControl(this,lblGenLabelStatusBar);
				lblGenLabelStatusBar.Click+=new EventHandler(lblGenLabelStatusBar_Click);
				Utilities.AddImageButton(this,ImgBtnConnectionStatus,"ViewOffline.bmp",220,253,20,20);
			}
			catch(System.Exception excep)
			{
				// Errors are only logged, so the form can still appear with part of its setup
				// skipped.
				AppConstants.WriteLog("frmLogin() "+excep.ToString());
			}
		}
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		
		}
		
		//***********************************************Helper functions END**************************************
		#endregion
		#region private functions
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmLogin));
			this.PanelLogin = new System.Windows.Forms.Panel();
			this.btnAbout = new System.Windows.Forms.Button();
			this.btnSettings = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.chkSavePassword = new System.Windows.Forms.CheckBox();
			this.lblNewPwd = new System.Windows.Forms.Label();
			this.lblPwd = new System.Windows.Forms.Label();
			this.lblUserId = new System.Windows.Forms.Label();
			this.txtNewPwd = new System.Windows.Forms.TextBox();
			this.txtPwd = new System.Windows.Forms.TextBox();
			this.txtUser = new System.Windows.Forms.TextBox();
			this.mnuTemp = new System.Windows.Forms.MainMenu();
			this.pictFTLogo = new System.Windows.Forms.PictureBox();
			this.picproductlogo = new System.Windows.Forms.PictureBox();
			this.pictBoxBrokerLogo = new System.Windows.Forms.PictureBox();
			
			// PanelLogin
			// 
			this.PanelLogin.BackColor = System.Drawing.Color.Gainsboro;
			this.PanelLogin.Controls.Add(this.btnAbout);
			this.PanelLogin.Controls.Add(this.btnSettings);
			this.PanelLogin.Controls.Add(this.btnCancel);
			this.PanelLogin.Controls.Add(this.btnOK);
			this.PanelLogin.Controls.Add(this.chkSavePassword);
			this.PanelLogin.Controls.Add(this.lblNewPwd);
			this.PanelLogin.Controls.Add(this.lblPwd);
			this.PanelLogin.Controls.Add(this.lblUserId);
			this.PanelLogin.Controls.Add(this.txtNewPwd);
			this.PanelLogin.Controls.Add(this.txtPwd);
			this.PanelLogin.Controls.Add(this.txtUser);
			
			this.PanelLogin.Location = new System.Drawing.Point(3,49);
			this.PanelLogin.Size = new System.Drawing.Size(236,130);

			
			// btnAbout
			// 
			this.btnAbout.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnAbout.Location = new System.Drawing.Point(177,107);
			this.btnAbout.Size = new System.Drawing.Size(56,16);
			this.btnAbout.Text = "About";
			this.btnAbout.Click+=new System.EventHandler(btnAbout_Click);
			// btnSettings
			// 
			this.btnSettings.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnSettings.Location = new System.Drawing.Point(119,107);
			this.btnSettings.Size = new System.Drawing.Size(56,16);
			this.btnSettings.Text = "Settings";
			this.btnSettings.Click+=new System.EventHandler(btnSettings_Click);
			// 
			//
			// btnCancel
			// 
			this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnCancel.Location = new System.Drawing.Point(61,107);
			this.btnCancel.Size = new System.Drawing.Size(56,16);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click+=new System.EventHandler(btnCancel_Click);
			// btnOK
			// 
			this.btnOK.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnOK.Location = new System.Drawing.Point(3,107);
			this.btnOK.Size = new System.Drawing.Size(56,16);
			this.btnOK.Text = "OK";
			this.btnOK.Click+=new System.EventHandler(btnOK_Click);
			//
			//
			// chkSavePassword
			// 
			this.chkSavePassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.chkSavePassword.Location = new System.Drawing.Point(8,85);
			this.chkSavePassword.Size = new System.Drawing.Size(176,16);
			this.chkSavePassword.Text = "Save Password";
			//
			// lblNewPwd
			// 
			this.lblNewPwd.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblNewPwd.Location = new System.Drawing.Point(8,59);
			this.lblNewPwd.Size = new System.Drawing.Size(85,16);
			this.lblNewPwd.Text = "New Password";
			// 
			// lblPwd
			// 
			this.lblPwd.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblPwd.Location = new System.Drawing.Point(8,35);
			this.lblPwd.Size = new System.Drawing.Size(85,15);
			this.lblPwd.Text = "Password";
		
			// 
			// lblUserId
			// 
			this.lblUserId.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblUserId.Location = new System.Drawing.Point(8,11);
			this.lblUserId.Size = new System.Drawing.Size(85,16);
			this.lblUserId.Text = "User Id";
			//
			// txtNewPwd
			// 
			this.txtNewPwd.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtNewPwd.Location = new System.Drawing.Point(112,59);
			this.txtNewPwd.MaxLength = 8;
			this.txtNewPwd.PasswordChar = '*';
			this.txtNewPwd.Size = new System.Drawing.Size(96,20);
			this.txtNewPwd.Text = "";
			this.txtNewPwd.KeyPress+=new KeyPressEventHandler(txtNewPwd_KeyPress);
			//
			// txtPwd
			// 
			this.txtPwd.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtPwd.Location = new System.Drawing.Point(112,35);
			this.txtPwd.MaxLength = 8;
			this.txtPwd.PasswordChar = '*';
			this.txtPwd.Size = new System.Drawing.Size(96,20);
			this.txtPwd.Text = "";
			this.txtPwd.KeyPress+=new KeyPressEventHandler(txtPwd_KeyPress);
			//
		
			//
			// txtUser
			// 
			this.txtUser.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtUser.Location = new System.Drawing.Point(112,11);
			this.txtUser.MaxLength = 15;
			this.txtUser.Size = new System.Drawing.Size(96,20);
			this.txtUser.Text = "";
			this.txtUser.LostFocus+=new EventHandler(txtUser_LostFocus);
			this.txtUser.KeyPress+=new KeyPressEventHandler(txtUser_KeyPress);
			
			//
			// pictFTLogo
			//
			this.pictFTLogo.Image = ((System.Drawing.Image)(resources.GetObject("pictFTLogo.Image")));
			this.pictFTLogo.Location = new System.Drawing.Point(136,14);
			this.pictFTLogo.Size = new System.Drawing.Size(96,32);
			//
			// picproductlogo
			//
			this.picproductlogo.Image = ((System.Drawing.Image)(resources.GetObject("picproductlogo.Image")));
			this.picproductlogo.Location = new System.Drawing.Point(17,19);
			this.picproductlogo.Size = new System.Drawing.Size(52,28);
			//
			// pictBoxBrokerLogo
			//
			this.pictBoxBrokerLogo.Location = new System.Drawing.Point(13,186);
			this.pictBoxBrokerLogo.Size = new System.Drawing.Size(216,60);
			this.pictBoxBrokerLogo.SizeMode=System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictBoxBrokerLogo.Visible=false;
			// 
			// frmLogin
			// 
			this.ClientSize = new System.Drawing.Size(242,271);
			this.ControlBox = false;
			this.Controls.Add(this.pictBoxBrokerLogo);
			this.Controls.Add(this.picproductlogo);
			this.Controls.Add(this.pictFTLogo);
		    this.Controls.Add(this.PanelLogin);
			this.Menu = this.mnuTemp;
			
			this.Activated+=new EventHandler(frmLogin_Activated);
		}
		
		/// <summary>
		/// Rules are checked in a fixed order, and the first one that fails shows its alert and
		/// returns false. Each value is trimmed first. For example, a password "a" has length 1,
		/// which is below 2, so it is rejected before the character checks run.
		/// </summary>
		private bool LoginValidation()
		{
			try
			{
				if(txtUser.Text.Trim() == string.Empty)
				{
					AppConstants.ShowAlert("Enter User Id.","MVMP");
					return false;
				}
				if(txtUser.Text.Trim().Length > 15)
				{
					AppConstants.ShowAlert("User Id. should have max 15 chars.","MVMP");
					return false;
				}

					if(Utilities.IsContainInvalidCharacter(txtUser.Text.Trim()))
					{
						AppConstants.ShowAlert("User Id. has invalid chars.","MVMP");
						return false;
					}
					if(!Utilities.IsAlphaNumeric(txtUser.Text.Trim()))
					{
						AppConstants.ShowAlert("User Id. has invalid chars.","MVMP");
						return false;
					}
					
				if(this.txtPwd.Text.Trim() == string.Empty)
				{
					AppConstants.ShowAlert("Enter password","MVMP");
					return false;
				}

				if(this.txtPwd.Text.Trim().Length > 8 || this.txtPwd.Text.Trim().Length < 2)
				{
					AppConstants.ShowAlert("Password should be >=2 and <=8 chars","MVMP");
					return false;
				}
					
				if(Utilities.IsContainInvalidCharacter(this.txtPwd.Text.Trim()))
				{
					AppConstants.ShowAlert("Password has invalid chars.","MVMP");
					return false;
				}
				if(!Utilities.IsAlphaNumeric(txtPwd.Text.Trim()))
				{
					AppConstants.ShowAlert("Password has invalid chars.","MVMP");
					return false;
				}
				//check new password
				if(this.txtNewPwd.Text.Trim() != string.Empty)
				{
					if(this.txtNewPwd.Text.Trim().Length > 8 || this.txtNewPwd.Text.Trim().Length < 2)
					{
						AppConstants.ShowAlert("New Password should be >=2 and <= 8 chars","MVMP");
						return false;
					}
					if(Utilities.IsContainInvalidCharacter(this.txtNewPwd.Text.Trim()))
					{
						AppConstants.ShowAlert("New password has invalid characters","MVMP");
						return false;
					}
					if(this.txtPwd.Text.Trim() == this.txtNewPwd.Text.Trim())
					{
						AppConstants.ShowAlert("Type different New password","MVMP");
						return false;
					}
					if (txtUser.Text.Trim() == this.txtNewPwd.Text.Trim())
					{
						AppConstants.ShowAlert("Type New Password different from User ID","MVMP");
						return false;
					}
				}
				// Saving happens here, inside validation, so the credentials are written before
				// any connection is tried. The untrimmed password text is passed to
				// Utilities.EncryptString and the result is stored.
				if(this.chkSavePassword.Checked)
				{
					AppConstants.m_objIniFile.WriteKey("main", "userid", this.txtUser.Text);
					//encrypt password and save userid and password
					string strEncryptedPwd;

					strEncryptedPwd = Utilities.EncryptString(this.txtPwd.Text,true);

					AppConstants.m_objIniFile.WriteKey("main", "password",strEncryptedPwd);
					AppConstants.m_objIniFile.WriteKey("main", "savepassword", "1");
					AppConstants.m_objIniFile.SaveFile();			
				}
				else
				{
					// When unchecked, any stored id and password are blanked and savepassword is
					// set to 0.
					AppConstants.m_objIniFile.WriteKey("main", "userid", string.Empty);
					AppConstants.m_objIniFile.WriteKey("main", "password", string.Empty);
					AppConstants.m_objIniFile.WriteKey("main", "savepassword", "0");
					AppConstants.m_objIniFile.SaveFile();			
				}
				return true;
			}
			catch(System.Exception e)
			{
				AppConstants.WriteLog("frmLogin-LoginValidation "+e.ToString());
				return false;
			}
		}

		/// <summary>
		/// Returns true as soon as ConnectToLBSServer returns without throwing. The field values
		/// are read through AppConstants.fLogin and not through this instance.
		/// </summary>
		private bool LoginProcess(bool f_bOnline)
		{
			try
			{
				lblGenLabelStatusBar.LabelText = "Connecting...";
				AppConstants.m_strUserId = AppConstants.fLogin.txtUser.Text.Trim();
				AppConstants.m_strPassword = AppConstants.fLogin.txtPwd.Text.Trim();
				AppConstants.m_strNewPassword = AppConstants.fLogin.txtNewPwd.Text.Trim();
				AppConstants.m_objProcessMessage.ConnectToLBSServer();
				return true;
			}
			catch(System.Exception e)
			{
				AppConstants.WriteLog("frmLogin-LoginProcess "+e.ToString());
				return false;
			}
		}
		/// <summary>
		/// The pending flag is set before validation, so a repeated OK press during the checks is
		/// ignored by btnOK_Click. Every failure path resets the flag so that the user can retry.
		/// </summary>
		private void LoginSubmit()
		{
			try
			{
				lblGenLabelStatusBar.LabelText = string.Empty;

				AppConstants.m_bSentLoginRequest = true;

				if(false == LoginValidation())
				{
					AppConstants.m_bSentLoginRequest = false;
					return;
				}
					// m_bLoggedIn is cleared here and stays false until the connection result is
					// handled.
					AppConstants.m_bOnlineLogin = true;
					AppConstants.m_bLoggedIn = false;
					this.ImgBtnConnectionStatus.ButtonImage = "ViewOnline.bmp";
					if(!LoginProcess(AppConstants.m_bOnlineLogin))
						AppConstants.m_bSentLoginRequest = false;
			}
			catch(System.Exception e)
			{
				AppConstants.WriteLog("frmLogin-LoginSubmit "+e.ToString());
				AppConstants.m_bSentLoginRequest = false;
			}
		}

		private void StartGPRS()
		{
			WebRequest request = WebRequest.Create("http://www.vendorsite.example/app");
			WebResponse response = request.GetResponse();

		}
		/// <summary>
		/// Public so that code outside the form can also trigger the cancel path.
		/// </summary>
		public void LoginCancel()
		{
			try
			{
				AppConstants.m_bLogOff = true;

				Utilities.Logoff();
			}
			catch(System.Exception e)
			{
				AppConstants.WriteLog("frmLogin-LoginCancel "+e.ToString());
				Close();
				System.Windows.Forms.Application.Exit();
			}
		}

		#region private event handlers

		private void lblGenLabelStatusBar_Click(object sender, EventArgs e)
		{
			Utilities.DisplayStatusBarTextInMessageBox(lblGenLabelStatusBar);
		}
		/// <summary>
		/// Upper-cases the id only when focus leaves the box, so the stored user id keeps whatever
		/// case the box held when OK was pressed.
		/// </summary>
		private void txtUser_LostFocus(object sender, EventArgs e)
		{
			txtUser.Text = txtUser.Text.ToUpper();
		}
		/// <summary>
		/// Runs on every activation, including a return from the Settings or About forms, so the
		/// status text and the connection icon are refreshed each time.
		/// </summary>
		private void frmLogin_Activated(object sender, EventArgs e)
		{
			lblGenLabelStatusBar.LabelText = AppConstants.m_strStatusBarMsg;
			Utilities.ConnectionStatusUpdate(AppConstants.m_bOnlineLogin);
		}
		/// <summary>
		/// Swallows typed spaces. The other keys pass through unchanged.
		/// </summary>
		private void txtNewPwd_KeyPress(object sender,KeyPressEventArgs e)
		{
			if(e.KeyChar == ' ')
			{
				e.Handled = true;
				return;
			}
			else
			{
				e.Handled = false;
			}
		}
		private void txtPwd_KeyPress(object sender,KeyPressEventArgs e)
		{
			if(e.KeyChar == ' ')
			{
				e.Handled = true;
				return;
			}
			else
			{
				e.Handled = false;
			}
		}
		private void txtUser_KeyPress(object sender,KeyPressEventArgs e)
		{
			if(e.KeyChar == ' ')
			{
				e.Handled = true;
				return;
			}
			else
			{
				e.Handled = false;
			}
		}
		#endregion
		/// <summary>
		/// Does nothing when the logo file is missing. When it exists, the file's attributes are
		/// first set to System, and then the bitmap is loaded into the hidden picture box, which is
		/// brought to the front and shown.
		/// </summary>
		public void SetBrokerLogo()
		{

		    if(File.Exists(AppConstants.m_strBrokerLogoFilePath))
			{
				FileInfo fileObj = new FileInfo(AppConstants.m_strBrokerLogoFilePath);
				fileObj.Attributes = FileAttributes.System;
				
				Bitmap imgBrokerImage=new Bitmap(AppConstants.m_strBrokerLogoFilePath);
					pictBoxBrokerLogo.Image = imgBrokerImage;
					pictBoxBrokerLogo.BringToFront();
					pictBoxBrokerLogo.Show();
					pictBoxBrokerLogo.Refresh();
			}
		}
		/// <summary>
		/// Clears the status bar first, then ignores the press while a login request is still
		/// flagged as sent.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			Utilities.DisplayStatusBar(string.Empty);
			if(AppConstants.m_bSentLoginRequest)
				return;
			this.LoginSubmit();
		}
		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.LoginCancel();
		}
		private void btnSettings_Click(object sender, EventArgs e)
		{
			// The form is shown first, and only then is Login recorded as the form it was opened
			// from.
			Utilities.ShowForm("Settings");
			AppConstants.fUserSettings.m_strLastSelectedForm = "Login";
		}
		private void btnAbout_Click(object sender, EventArgs e)
		{
			Utilities.ShowForm("About"); 
			AppConstants.fAbout.m_strLastSelectedForm = "Login";
		}

		#endregion
	}
}
