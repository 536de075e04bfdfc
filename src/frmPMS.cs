/*
 * Shows the portfolio holdings from a server reply and lets the user add, modify or remove one.
 * FillRowData parses each record into a row of scrip, quantity and price. It stores "seg*inst*key"
 * in the row's Tag, and Modify and Remove split that Tag back into its three parts. Modify opens
 * the entry form and loads it with the selected row. Remove sends the request directly and leaves
 * the list unchanged. Close returns to the Market Watch, and the status bar and connection button
 * pass their clicks to Utilities.
 */
using System;
using System.Windows.Forms;

namespace SOLRILIN
{
	/// <summary>
	/// Portfolio: the holdings of the view reply (40), with Add, Modify and Remove.
	/// </summary>
	public class frmPMS : Form
	{
		#region Member Variables
		private ListView lstViewPMS;
		private Label lblStatus;
		private Button btnAdd;
		private Button btnModify;
		private Button btnRemove;
		private Button btnClose;

		public ImageButton ImgBtnConnectionStatus = new ImageButton();
		public GenLabel lblGenLabelStatusBar = new GenLabel();
		private GenListview m_objGenListview = new GenListview();
		private IXTETORLiteMenu mnuOdinLiteMenu = new IXTETORLiteMenu();
		#endregion

		public frmPMS()
		{
			InitializeComponent();

			Menu = mnuOdinLiteMenu;
			mnuOdinLiteMenu.evtMenuClicked += new MenuClickEventHandler(mnuOdinLiteMenu_evtMenuClicked);

			m_objGenListview.bfnAddColumnsHeader(lstViewPMS, new string[] { "Scrip", "Qty", "Price" }, new int[] { 124, 44, 60 }, new int[] { 1, 3, 3 });

			Utilities.AddStatusBarControl(this, lblGenLabelStatusBar);
			lblGenLabelStatusBar.Click += new EventHandler(lblGenLabelStatusBar_Click);

			Utilities.AddImageButton(this, ImgBtnConnectionStatus, "ViewOffline.bmp", 220, 253, 20, 20);
			ImgBtnConnectionStatus.Click += new EventHandler(ImgBtnConnectionStatus_Click);
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		#region Designer generated code
		private void InitializeComponent()
		{
			this.lstViewPMS = new System.Windows.Forms.ListView();
			this.lblStatus = new System.Windows.Forms.Label();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnModify = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			// 
			// lstViewPMS
			// 
			this.lstViewPMS.Location = new System.Drawing.Point(4, 4);
			this.lstViewPMS.Size = new System.Drawing.Size(232, 204);
			this.lstViewPMS.View = System.Windows.Forms.View.Details;
			// 
			// lblStatus
			// 
			this.lblStatus.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblStatus.ForeColor = System.Drawing.Color.Red;
			this.lblStatus.Location = new System.Drawing.Point(4, 212);
			this.lblStatus.Size = new System.Drawing.Size(232, 14);
			// 
			// btnAdd
			// 
			this.btnAdd.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnAdd.Location = new System.Drawing.Point(4, 230);
			this.btnAdd.Size = new System.Drawing.Size(56, 16);
			this.btnAdd.Text = "Add";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnModify
			// 
			this.btnModify.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnModify.Location = new System.Drawing.Point(62, 230);
			this.btnModify.Size = new System.Drawing.Size(56, 16);
			this.btnModify.Text = "Modify";
			this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnRemove.Location = new System.Drawing.Point(120, 230);
			this.btnRemove.Size = new System.Drawing.Size(56, 16);
			this.btnRemove.Text = "Remove";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnClose
			// 
			this.btnClose.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnClose.Location = new System.Drawing.Point(178, 230);
			this.btnClose.Size = new System.Drawing.Size(56, 16);
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmPMS
			// 
			this.ClientSize = new System.Drawing.Size(240, 271);
			this.ControlBox = false;
			this.Controls.Add(this.lstViewPMS);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnModify);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnClose);
			this.Text = "Portfolio";
			this.Load += new System.EventHandler(this.frmPMS_Load);
		}
		#endregion

		#region Portfolio rows
		/// <summary>
		/// Clears the rows and status text only; the Modify and Remove buttons keep their enabled
		/// state until SetRecordCount runs.
		/// </summary>
		public void ClearPMS()
		{
			lstViewPMS.Items.Clear();
			lblStatus.Text = string.Empty;
		}

		/// <summary>
		/// Adds the records [1..] of the reply, each "seg$inst$key^multiplier^description$qty$price";
		/// a row keeps "seg*inst*key" for Modify and Remove.
		/// </summary>
		public void FillRowData(string[] f_strRecords)
		{
			try
			{
				// Record 0 is not read as a holding, and any record without exactly five '$'
				// fields is skipped without notice.
				for (int i = 1; i < f_strRecords.Length; i++)
				{
					string[] l_strFields = f_strRecords[i].Split('$');
					if (l_strFields.Length == 5)
					{
						// For example, "1$2$K^100^ABC$10$250.50" adds the row ABC, 10, 250.50 with
						// Tag "1*2*K"; the multiplier in the middle is not kept.
						string[] l_strKeyData = l_strFields[2].Split('^');
						m_objGenListview.bfnAddRowData(lstViewPMS, new string[] { l_strKeyData[2], l_strFields[3], l_strFields[4] });
						// Takes the last row as the one just added.
						lstViewPMS.Items[lstViewPMS.Items.Count - 1].Tag = l_strFields[0] + "*" + l_strFields[1] + "*" + l_strKeyData[0];
					}
				}
			}
			catch (Exception ex)
			{
				// An exception stops the remaining records, keeps the rows already added, and
				// still updates the count below.
				AppConstants.WriteLog("frmPMS FillRowData " + ex.ToString());
			}
			SetRecordCount(lstViewPMS.Items.Count);
		}

		public void SetRecordCount(int f_nRecordCount)
		{
			lblStatus.Text = f_nRecordCount == 0 ? "No records found" : f_nRecordCount + " records";
			// Modify and Remove are usable only while rows exist; Add always stays enabled.
			btnModify.Enabled = f_nRecordCount > 0;
			btnRemove.Enabled = f_nRecordCount > 0;
		}

		private ListViewItem GetSelectedRow()
		{
			if (lstViewPMS.SelectedItems.Count == 0)
			{
				AppConstants.ShowAlert("Select a scrip", "MVMP");
				return null;
			}
			return lstViewPMS.SelectedItems[0];
		}
		#endregion

		#region Buttons
		private void btnAdd_Click(object sender, EventArgs e)
		{
			Utilities.ShowForm("Add PMS");
		}

		private void btnModify_Click(object sender, EventArgs e)
		{
			ListViewItem l_objRow = GetSelectedRow();
			if (l_objRow == null)
				return;
			Utilities.ShowForm("PMS");
			// The entry form is reached through AppConstants.fPMSEntry after ShowForm("PMS").
			// Splitting into at most 3 parts keeps a '*' inside the key in the third part.
			AppConstants.fPMSEntry.LoadToModify(new string[] { l_objRow.Text, l_objRow.SubItems[1].Text, l_objRow.SubItems[2].Text },
				((string)l_objRow.Tag).Split(new char[] { '*' }, 3));
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			ListViewItem l_objRow = GetSelectedRow();
			if (l_objRow == null)
				return;
			string[] l_strKey = ((string)l_objRow.Tag).Split(new char[] { '*' }, 3);
			Utilities.DisplayStatusBar("Removing...");
			// Arguments are key, segment, instrument, quantity and price, followed by 2.
			AppConstants.m_objProcessMessage.SendAddRemovePMSRequest(l_strKey[2], l_strKey[0], l_strKey[1], l_objRow.SubItems[1].Text, l_objRow.SubItems[2].Text, 2);
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			try
			{
				// The shared reference is cleared after Close, so a later Portfolio view needs a
				// new form.
				Close();
				AppConstants.fPMS = null;
				Utilities.ShowForm("Market Watch");
			}
			catch (Exception ex)
			{
				AppConstants.WriteLog("frmPMS btnClose_Click " + ex.ToString());
			}
		}
		#endregion

		#region Form Events
		private void frmPMS_Load(object sender, EventArgs e)
		{
			lblGenLabelStatusBar.LabelText = AppConstants.m_strStatusBarMsg;
			Utilities.ConnectionStatusUpdate(AppConstants.m_bOnlineLogin);
		}

		private void mnuOdinLiteMenu_evtMenuClicked(object sender, MenuEventArgs e)
		{
			Utilities.ShowMenu("Portfolio", e.sMenuName);
		}

		private void ImgBtnConnectionStatus_Click(object sender, EventArgs e)
		{
			Utilities.GetCurrentMarketStatus();
		}

		private void lblGenLabelStatusBar_Click(object sender, EventArgs e)
		{
			Utilities.DisplayStatusBarTextInMessageBox(lblGenLabelStatusBar);
		}
		#endregion
	}
}
