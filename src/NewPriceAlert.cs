/*
 * Dialog for setting or modifying a price alert on one scrip, sent as an add-or-remove alert
 * request. A caller first passes the scrip's TagData to LoadScrip, and may then call
 * LoadForModifyAlert to prefill direction and price from an existing alert description. OK
 * validates the input, enforces a five-alert cap, scales the price to an integer and sends it.
 * Close drops the shared AppConstants reference and returns to the Alerts form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLRILIN
{
	/// <summary>
	/// Summary description for NewPriceAlert.
	/// </summary>
	public class frmNewPriceAlert : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblAlertType;
		private System.Windows.Forms.Label lblDirection;
		private System.Windows.Forms.Label lblPrice;
		private System.Windows.Forms.TextBox txtPrice;
		private System.Windows.Forms.Label lblScripDesc;
		/// <summary>
		/// Scrip the alert is for, set by LoadScrip; while it is null, Validate fails without a
		/// message and LoadForModifyAlert does nothing.
		/// </summary>
		private TagData m_objTagData;
		private System.Windows.Forms.Label lblScrip;
		private System.Windows.Forms.ComboBox cmbAlertType;
		private System.Windows.Forms.ComboBox cmbDirection;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Label lblStatus;
		public GenLabel lblGenLabelStatusBar = new GenLabel();
		public ImageButton ImgBtnConnectionStatus = new ImageButton();
		private IXTETORLiteMenu mnuOdinLiteMenu = new IXTETORLiteMenu();
		public frmNewPriceAlert()
		{
			InitializeComponent();
			this.Menu = this.mnuOdinLiteMenu;
			mnuOdinLiteMenu.evtMenuClicked += new MenuClickEventHandler(mnuOdinLiteMenu_evtMenuClicked);
			Utilities.AddStatusBarControl(this, this.lblGenLabelStatusBar);
			lblGenLabelStatusBar.Click += new EventHandler(lblGenLabelStatusBar_Click);
			Utilities.AddImageButton(this, ImgBtnConnectionStatus, "ViewOffline.bmp", 220, 253, 20, 20);
			ImgBtnConnectionStatus.Click += new EventHandler(ImgBtnConnectionStatus_Click);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblAlertType = new System.Windows.Forms.Label();
			this.lblDirection = new System.Windows.Forms.Label();
			this.lblPrice = new System.Windows.Forms.Label();
			this.txtPrice = new System.Windows.Forms.TextBox();
			this.lblScripDesc = new System.Windows.Forms.Label();
			this.cmbAlertType = new System.Windows.Forms.ComboBox();
			this.cmbDirection = new System.Windows.Forms.ComboBox();
			this.lblScrip = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.lblStatus = new System.Windows.Forms.Label();
			// 
			// lblAlertType
			// 
			this.lblAlertType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblAlertType.Location = new System.Drawing.Point(8, 76);
			this.lblAlertType.Size = new System.Drawing.Size(80, 16);
			this.lblAlertType.Text = "Alert Type";
			// 
			// lblDirection
			// 
			this.lblDirection.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblDirection.Location = new System.Drawing.Point(8, 116);
			this.lblDirection.Size = new System.Drawing.Size(72, 16);
			this.lblDirection.Text = "Direction";
			// 
			// lblPrice
			// 
			this.lblPrice.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblPrice.Location = new System.Drawing.Point(8, 153);
			this.lblPrice.Size = new System.Drawing.Size(72, 16);
			this.lblPrice.Text = "Price";
			// 
			// txtPrice
			// 
			this.txtPrice.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.txtPrice.Location = new System.Drawing.Point(80, 153);
			this.txtPrice.MaxLength = 10;
			this.txtPrice.Size = new System.Drawing.Size(152, 21);
			this.txtPrice.Text = "";
			// 
			// lblScripDesc
			// 
			this.lblScripDesc.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.lblScripDesc.Location = new System.Drawing.Point(8, 27);
			this.lblScripDesc.Size = new System.Drawing.Size(224, 37);
			// 
			// cmbAlertType
			// 
			this.cmbAlertType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.cmbAlertType.Items.Add("LTP");
			this.cmbAlertType.Location = new System.Drawing.Point(80, 76);
			this.cmbAlertType.Size = new System.Drawing.Size(152, 21);
			// 
			// cmbDirection
			// 
			this.cmbDirection.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.cmbDirection.Items.Add(">");
			this.cmbDirection.Items.Add("<");
			this.cmbDirection.Items.Add("=");
			this.cmbDirection.Location = new System.Drawing.Point(80, 116);
			this.cmbDirection.Size = new System.Drawing.Size(152, 21);
			this.cmbDirection.SelectedIndexChanged += new System.EventHandler(this.cmbDirection_SelectedIndexChanged);
			// 
			// lblScrip
			// 
			this.lblScrip.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblScrip.Location = new System.Drawing.Point(8, 4);
			this.lblScrip.Size = new System.Drawing.Size(96, 16);
			this.lblScrip.Text = "Alert for";
			// 
			// btnClose
			// 
			this.btnClose.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnClose.Location = new System.Drawing.Point(124, 233);
			this.btnClose.Size = new System.Drawing.Size(56, 16);
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnAdd.Location = new System.Drawing.Point(60, 233);
			this.btnAdd.Size = new System.Drawing.Size(56, 16);
			this.btnAdd.Text = "OK";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// lblStatus
			// 
			this.lblStatus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.lblStatus.Location = new System.Drawing.Point(8, 210);
			this.lblStatus.Size = new System.Drawing.Size(224, 16);
			// 
			// frmNewPriceAlert
			// 
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.ClientSize = new System.Drawing.Size(240, 272);
			this.ControlBox = false;
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lblScrip);
			this.Controls.Add(this.cmbDirection);
			this.Controls.Add(this.cmbAlertType);
			this.Controls.Add(this.lblScripDesc);
			this.Controls.Add(this.txtPrice);
			this.Controls.Add(this.lblPrice);
			this.Controls.Add(this.lblDirection);
			this.Controls.Add(this.lblAlertType);
			this.Text = "Set/Modify Alert";
			this.Activated += new System.EventHandler(frmNewPriceAlert_Activated);

		}
		#endregion

		#region Private Methods
		private void frmNewPriceAlert_Activated(object sender, System.EventArgs e)
		{
			// Each activation refreshes the status bar text and connection icon from shared
			// application state, so changes made while another form was showing appear here.
			lblGenLabelStatusBar.LabelText = AppConstants.m_strStatusBarMsg;
			Utilities.ConnectionStatusUpdate(AppConstants.m_bOnlineLogin);
		}
		
		private void ImgBtnConnectionStatus_Click(object sender, EventArgs e)
		{
			Utilities.GetCurrentMarketStatus();
		}

		private void lblGenLabelStatusBar_Click(object sender, System.EventArgs e)
		{
			Utilities.DisplayStatusBarTextInMessageBox(this.lblGenLabelStatusBar);
		}

		private void mnuOdinLiteMenu_evtMenuClicked(object sender, MenuEventArgs e)
		{
			Utilities.ShowMenu("Add/Modify Alerts",e.sMenuName);
		}
		/// <summary>
		/// Clears all fields
		/// </summary>
		public void ClearFields()
		{
			txtPrice.Text			= string.Empty;
			// Index 0 of each combo is its first item: ">" for direction and "LTP" for alert type.
			cmbDirection.SelectedIndex = 0;
			cmbAlertType.SelectedIndex = 0;
			lblScripDesc.Text = string.Empty;
		}

		private void cmbDirection_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}
		
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			if (!Validate())
				return;
			// Five alerts is the cap, but a scrip that already has an alert can still be saved
			// when the list holds five.
			if(SOLRILIN.ProcessMessage.m_profilelist.getAlertsProfile().Length==5 && !SOLRILIN.ProcessMessage.m_profilelist.ifAlertExists(m_objTagData.m_strKeyOfData))
			{
				AppConstants.ShowAlert("Maximum five scrips can be set","MVMP");
				return;
			}

			// The price becomes an integer by multiplying by ten raised to m_strLTP and rounding:
			// price 12.5 with m_strLTP "2" gives 1250.
			string		l_strPrice			=	Convert.ToString(Math.Round(Convert.ToDouble(txtPrice.Text) * Math.Pow(10, Convert.ToDouble(m_objTagData.m_strLTP))));
			// The alert code is the alert-type index plus one, followed by the direction index as
			// digits: LTP (0) with "<" (1) gives "11", sent as 11.
			string		l_strDirectionType	=	Convert.ToString(cmbAlertType.SelectedIndex  + 1) + Convert.ToString(cmbDirection.SelectedIndex);
			Utilities.DisplayStatusBar("Adding...");
			AppConstants.m_objProcessMessage.SendAddOrRemoveAlertRequest(m_objTagData.m_nSegmentId,
				m_objTagData.m_nInstrumentId,
				m_objTagData.m_strKeyOfData, 
				Convert.ToInt32(l_strDirectionType),
				Convert.ToInt32(l_strPrice),
				1);	
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
			AppConstants.fNewPriceAlert = null;
			Utilities.ShowForm("Alerts");
		}
		#endregion

		#region Public Methods
		public void LoadScrip(TagData f_objTagData)
		{
			// Must run before OK or LoadForModifyAlert; the description it sets is also what
			// Validate checks to decide whether a scrip was chosen.
			this.m_objTagData			= f_objTagData;
			lblScripDesc.Text			= f_objTagData.m_strScripDesc;
		}

		public void LoadForModifyAlert(string f_strDiscription)
		{
			if(this.m_objTagData==null)
				return;
			// Symbols are tried in the order >, <, =, and only a match after position 0 counts:
			// "NIFTY > 100" finds > at 6, selects direction 0 and puts "100" in the price box.
			// With no match, the direction is left as it was and the price is cleared.
			int indexofindicator = 0;
			if(f_strDiscription.IndexOf(">")>0)
			{
				indexofindicator = f_strDiscription.IndexOf(">");
				cmbDirection.SelectedIndex = 0;
			}
			else
				if(f_strDiscription.IndexOf("<")>0)
			{
				indexofindicator = f_strDiscription.IndexOf("<");
				cmbDirection.SelectedIndex = 1;
			}
			else
				if(f_strDiscription.IndexOf("=")>0)
			{
				indexofindicator = f_strDiscription.IndexOf("=");
				cmbDirection.SelectedIndex = 2;
			}
			if(indexofindicator>0)
				txtPrice.Text = f_strDiscription.Substring(indexofindicator+1).Trim();
			else
				txtPrice.Text = string.Empty;
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Validates user inputs
		/// </summary>
		/// <returns>true if both fields contains valid non-null values.</returns>
		private bool Validate()
		{
			// Any conversion failure, such as a non-numeric price, lands in the catch and shows
			// Enter Proper Price.
			try
			{
				if(this.m_objTagData==null)
					return false;

				string l_strPrice			=	txtPrice.Text;
				if(lblScripDesc.Text.Equals(string.Empty))
				{
					AppConstants.ShowAlert("Select Scrip to add an alert","MVMP");
					return false;
				}

				// Only the literal text "0" is caught here; forms such as "0.00" pass on and are
				// caught by the numeric check below.
				if (l_strPrice.Length == 0 || l_strPrice == "0" || l_strPrice == string.Empty)
				{
					AppConstants.ShowAlert("Price cannot be Empty or Zero","MVMP");
					return false;
				}
				else if(!l_strPrice.Equals(string.Empty))
				{
					double l_dPrice	=	Convert.ToDouble(l_strPrice);

					if (l_dPrice == 0)
					{
						AppConstants.ShowAlert("Price cannot be Empty or Zero","MVMP");
						return false;
					}
				}
				return true;
			}
			catch(Exception)
			{
				AppConstants.ShowAlert("Enter Proper Price","MVMP");
				return false;
			}
		}
		#endregion
	}
}
