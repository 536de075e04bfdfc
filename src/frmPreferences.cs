/*
 * Lets the user choose which market watch column layout to use, shown as three fixed combo
 * entries. On load the combo is set from the index stored in the shared app settings. Save writes
 * the chosen index back to those settings and to the ini file, then asks an open market watch form
 * to rebuild its headers. Close clears the shared reference to this form and switches back to the
 * market watch screen.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace SOLRILIN
{
	public class frmPreferences : Form
	{
		private PictureBox pictCancel;
		private PictureBox pictOK;
		public PictureBox pictIndexScroll;

		private System.Windows.Forms.Timer tmrRegister;
		private Button btnClose;

        internal System.Windows.Forms.Label label1;
        private Button btnOrientationSave;
        private ComboBox cmbOrientation;


        IXTETORLiteMenu mnuOdinLiteMenu = new IXTETORLiteMenu();
        public string m_strLastSelectedForm = string.Empty;
		public GenLabel lblGenLabelStatusBar = new GenLabel();
        public ImageButton ImgBtnConnectionStatus = new ImageButton();

		public bool m_bSaved = false;

		public frmPreferences()
		{
			// Construction failures are written to the log rather than raised, so the form can
			// still open with some status bar or menu parts missing.
			try
			{
				InitializeComponent();

				Menu = (MainMenu)mnuOdinLiteMenu;
                mnuOdinLiteMenu.evtMenuClicked += new MenuClickEventHandler(mnuOdinLiteMenu_evtMenuClicked);

				Utilities.AddStatusBarControl(this, lblGenLabelStatusBar);
				lblGenLabelStatusBar.Click += new EventHandler(lblGenLabelStatusBar_Click);

				Utilities.AddImageButton(this, ImgBtnConnectionStatus, "ViewOnline.bmp", 220, 253, 20, 20);
				ImgBtnConnectionStatus.Click += new EventHandler(ImgBtnConnectionStatus_Click);
			}
			catch (Exception ex)
			{
				AppConstants.WriteLog("frmUserSettings() " + ex.ToString());
			}
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		#region Designer generated code

		void InitializeComponent()
		{
            this.btnOrientationSave = new System.Windows.Forms.Button();
            this.cmbOrientation = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pictCancel = new System.Windows.Forms.PictureBox();
            this.pictOK = new System.Windows.Forms.PictureBox();
            this.tmrRegister = new System.Windows.Forms.Timer();
            this.btnClose = new System.Windows.Forms.Button();
            // 
            // btnOrientationSave
            // 
            this.btnOrientationSave.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnOrientationSave.Location = new System.Drawing.Point(60, 229);
            this.btnOrientationSave.Size = new System.Drawing.Size(48, 16);
            this.btnOrientationSave.Text = "Save";
            this.btnOrientationSave.Click += new System.EventHandler(this.btnOrientationSave_Click);
            // 
            // cmbOrientation
            // 
            this.cmbOrientation.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.cmbOrientation.Items.Add("BQ BP AP AQ LTP LUT");
            this.cmbOrientation.Items.Add("Open High Low NtChg LTP LUT");
            this.cmbOrientation.Items.Add("BP AP High Low LTP NtChg");
            this.cmbOrientation.Location = new System.Drawing.Point(8, 46);
            this.cmbOrientation.Size = new System.Drawing.Size(224, 21);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(8, 24);
            this.label1.Size = new System.Drawing.Size(224, 16);
            this.label1.Text = "Select MarketWatch Orientation";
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
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnClose.Location = new System.Drawing.Point(132, 229);
            this.btnClose.Size = new System.Drawing.Size(48, 16);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmPreferences
            // 
            this.ClientSize = new System.Drawing.Size(240, 271);
            this.ControlBox = false;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.cmbOrientation);
            this.Controls.Add(this.btnOrientationSave);
            this.Controls.Add(this.label1);
            this.Text = "Preferences";
            this.Load += new System.EventHandler(this.UserSettings_Load);

		}
		#endregion

		#region Form Events
        public void LoadMarketOrientation()
        {
            // SelectedIndex accepts only -1 up to the item count minus one (here -1 to 2). A
            // stored value outside that range makes this assignment throw.
            cmbOrientation.SelectedIndex = AppConstants.m_objAppSettings.m_nMWOrientation;
        }

        private void SaveMWOrientation()
        {
            // With nothing selected, SelectedIndex is -1, and "-1" is what gets saved. The next
            // load then shows an empty selection.
            AppConstants.m_objAppSettings.m_nMWOrientation = cmbOrientation.SelectedIndex;
            // The value is written to key "mworientation" in section "main", and SaveFile persists
            // it to disk. Without SaveFile the setting would be lost on restart.
            AppConstants.m_objIniFile.WriteKey("main", "mworientation", AppConstants.m_objAppSettings.m_nMWOrientation.ToString());
            AppConstants.m_objIniFile.SaveFile();

            // The market watch form exists only while its shared reference is set. When it does,
            // it reloads its headers at once to show the new column order.
            if (AppConstants.fMarketWatch != null)
            {
                AppConstants.fMarketWatch.LoadHeaders();
            }
            
            AppConstants.ShowAlert("MarketWatch Orientation saved.", "MVMP");
        }
		
		private void frmUserSettings_Activated(object sender, EventArgs e)
		{
			lblGenLabelStatusBar.LabelText = AppConstants.m_strStatusBarMsg;
			Utilities.ConnectionStatusUpdate(AppConstants.m_bOnlineLogin);
		}
		#endregion

        private void UserSettings_Load(object sender, EventArgs e)
        {
            LoadMarketOrientation();
        }

        private void mnuOdinLiteMenu_evtMenuClicked(object sender, MenuEventArgs e)
        {
            Utilities.ShowMenu("Preferences", e.sMenuName);
        }

        private void ImgBtnConnectionStatus_Click(object sender, EventArgs e)
        {
            Utilities.GetCurrentMarketStatus();
        }

        private void lblGenLabelStatusBar_Click(object sender, EventArgs e)
        {
            Utilities.DisplayStatusBarTextInMessageBox(lblGenLabelStatusBar);
        }
		
		private void btnClose_Click(object sender, EventArgs e)
		{
			try
			{
				// The reference is cleared after Close so that later code does not reuse the
				// closed form. Any exception here is logged, not shown to the user.
				Close();
				AppConstants.fPreferences = null;
				Utilities.ShowForm("Market Watch");
			}
			catch (Exception ex)
			{
                AppConstants.WriteLog("frmUserSettings btnClose_Click " + ex.ToString());
			}

		}
        private void btnOrientationSave_Click(object sender, EventArgs e)
        {
            SaveMWOrientation();
        }
	}
}
