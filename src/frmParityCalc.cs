/*
 * Lets the user set up parity records and hands them to the shared parity watch form held in
 * AppConstants.fParityWatch. The user picks a symbol, a base and a future contract, a currency
 * conversion and cost inputs. The symbol list is loaded once at construction. Each symbol change
 * reloads that symbol's contract lists and default costs from ProcessMessage.m_Paritylist.
 * Contract entries are '$'-separated: the text before the first '$' is shown, and the text after
 * it is a '^'-separated key whose third and fourth fields are sent with each record. At most five
 * records are added before ResetCount clears the counter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLRILIN
{
	public class frmParityCalc : System.Windows.Forms.Form
	{
		public ImageButton ImgBtnConnectionStatus = new ImageButton();
		public GenLabel lblGenLabelStatusBar = new GenLabel();
		
		/// <summary>
		/// Raw lists from the parity list; empty entries are skipped when filling combos, and the
		/// contract arrays are replaced on every symbol change.
		/// </summary>
		private string [] m_strSymbolArray;
		private string [] m_strBaseContractArray;
		private string [] m_strFutureContractArray;
		
		/// <summary>
		/// Snapshot of the inputs taken by SetInputValues at Add time; these, not the live
		/// controls, are passed to AddParityRecords.
		/// </summary>
		private string m_strSymbol = string.Empty;
		private string m_strBaseContract = string.Empty;
		private string m_strFutureContract = string.Empty;
		/// <summary>
		/// Holds the typed rate when "Other" is chosen, otherwise "0".
		/// </summary>
		private string m_strConversion = string.Empty;
		
		private string m_strCIF = string.Empty;
		private string m_strCustomDuty =string.Empty;
		private string m_strBankCost = string.Empty;
		private string m_strFineness = "0";
		
		/// <summary>
		/// Number of records added so far; it is passed as the row index before being incremented,
		/// so the first record gets 0.
		/// </summary>
		private int m_nCount = 0;

		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblSymbol;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtCurrencyValue;
		private System.Windows.Forms.Label lblCustomDuty;
        private System.Windows.Forms.Label lblCIF;
        private System.Windows.Forms.Label lblFineness;
        private System.Windows.Forms.TextBox txtCIF;
        private System.Windows.Forms.TextBox txtCustomDuty;
		private System.Windows.Forms.TextBox txtBankCost;
        private System.Windows.Forms.ComboBox cmbCurrency;
        private System.Windows.Forms.ComboBox cmbBaseContract;
        private System.Windows.Forms.ComboBox cmbFutureContract;
        private System.Windows.Forms.ComboBox cmbSymbol;
		private System.Windows.Forms.Button btnEdit;
		private System.Windows.Forms.Button btnRestore;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.Label lblBankCost;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ComboBox cmbFineness;

		IXTETORLiteMenu mnuOdinLiteMenu = new IXTETORLiteMenu();

        /// <summary>
        /// Order matters: controls must exist before the menu, buttons and combos are touched, and
        /// m_strSymbolArray must be set before FillSymbolCombo runs.
        /// </summary>
        public frmParityCalc()
        {
            //
            // Required for Windows Form Designer support
            //
			InitializeComponent();
			
			this.Menu = mnuOdinLiteMenu;
			
			mnuOdinLiteMenu.evtMenuClicked += new MenuClickEventHandler(mnuOdinLiteMenu_evtMenuClicked);
			
			// ************ Add image button ************
			Utilities.AddImageButton(this, ImgBtnConnectionStatus,"ViewOffline.bmp",220,253,20,20);
			ImgBtnConnectionStatus.Click += new EventHandler(ImgBtnConnectionStatus_Click);
			
			Utilities.AddStatusBarControl(this, lblGenLabelStatusBar);
			lblGenLabelStatusBar.Click += new EventHandler(lblGenLabelStatusBar_Click);
			
			// Fetch symbol list.
			m_strSymbolArray = ProcessMessage.m_Paritylist.GetSymbol();
			// Selecting the first symbol raises cmbSymbol_SelectedIndexChanged, which loads the
			// contracts and cost fields, so the form is populated without a separate call.
			FillSymbolCombo();
        }
		
		/// <summary>
		/// Clears the counter and the status text so another five records can be added.
		/// </summary>
		public void ResetCount()
		{	
			m_nCount = 0;
			lblStatus.Text = string.Empty;
		}

		private void FillSymbolCombo()
		{
			cmbSymbol.Items.Clear();
			for (int count = 0; count < m_strSymbolArray.Length; count++)
			{
				if (m_strSymbolArray[count].Equals(string.Empty))
				{
					continue;
				}
				cmbSymbol.Items.Add(m_strSymbolArray[count]);
			}
			
			// With no symbols nothing is selected, the selection handler never runs and the
			// contract arrays stay null.
			if(cmbSymbol.Items.Count > 0)
			{
				cmbSymbol.SelectedIndex = 0;
			}
		} 
		
		private void FillBaseContractCombo()
		{
			cmbBaseContract.Items.Clear();
			for (int count = 0; count < m_strBaseContractArray.Length; count++)
			{
				if (m_strBaseContractArray[count].Equals(string.Empty))
				{
					continue;
				}
				// Only the display part is shown; for "ABC$k1^k2^k3^k4" the item is "ABC", and the
				// key is found again later by GetBaseContractKey.
				cmbBaseContract.Items.Add(m_strBaseContractArray[count].Split('$').GetValue(0));
			}
			
			if(cmbBaseContract.Items.Count > 0)
			{
				cmbBaseContract.SelectedIndex = 0;
			}
			// Index 6 of the list built in InitializeComponent (989 to 999) is "995".
			cmbFineness.SelectedIndex = 6;
		}
		
		private void FillFutureContractCombo()
		{
			cmbFutureContract.Items.Clear();
			for (int count = 0; count < m_strFutureContractArray.Length; count++)
			{
				if (m_strFutureContractArray[count].Equals(string.Empty))
				{
					continue;
				}
				cmbFutureContract.Items.Add(m_strFutureContractArray[count].Split('$').GetValue(0));
			}
			
			if(cmbFutureContract.Items.Count > 0)
			{
				cmbFutureContract.SelectedIndex = 0;
			}
		}
		
		/// <summary>
		/// Loads the stored CIF, custom duty and bank cost for the symbol through ref parameters,
		/// then adjusts visibility per symbol.
		/// </summary>
		private void FillData(string f_strSymbol)
		{
			string strCIF = "";
			string strCDuty = "";
			string strBankCost = "";
		   
		    ProcessMessage.m_Paritylist.GetCustDutyInfo(f_strSymbol, ref strCIF, ref strCDuty, ref strBankCost);
		    
		    // All fields are made visible first so that hiding done for an earlier symbol does not
		    // carry over; the switch below then hides what the new symbol does not use.
		    ShowDataFields();
		    
		    txtCIF.Text = strCIF;
		    txtCustomDuty.Text = strCDuty;
		    txtBankCost.Text = strBankCost;

            // Symbols other than these three keep all fields visible and leave the fineness
            // selection as it was.
            switch (f_strSymbol.ToUpper().Trim())
            {
                case "GOLD":
                    cmbFineness.SelectedIndex = 6;
                    break;
                case "SILVER":
                    cmbFineness.SelectedIndex = 6;
                    cmbFineness.Visible = false;
                    lblFineness.Visible = false;
                    break;
                case "COPPER":
                    HideDataFields();
                    cmbFineness.SelectedIndex = 6;
                    break;
            }
        }
		
		/// <summary>
		/// Only visibility changes here; the Enabled state of the text boxes is left alone.
		/// </summary>
		private void HideDataFields()
		{
            lblCIF.Visible = false;
            lblCustomDuty.Visible = false;
            lblBankCost.Visible = false;
		    lblFineness.Visible = false;
            txtCIF.Visible = false;
            txtCustomDuty.Visible = false;
			txtBankCost.Visible = false;
			cmbFineness.Visible = false;
		}
		
		private void ShowDataFields()
		{
            lblCIF.Visible = true;
            lblCustomDuty.Visible = true;
            lblBankCost.Visible = true;
		    lblFineness.Visible = true;
		    txtCIF.Visible = true;
			txtCustomDuty.Visible = true;
			txtBankCost.Visible = true;
			cmbFineness.Visible = true;
		}
		
		
        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// The cost text boxes start disabled until Edit is pressed, and the currency list's second
        /// item "Other" is the index 1 checked in cmbCurrency_SelectedIndexChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnClose = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmbFineness = new System.Windows.Forms.ComboBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnRestore = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.txtBankCost = new System.Windows.Forms.TextBox();
            this.txtCustomDuty = new System.Windows.Forms.TextBox();
            this.txtCIF = new System.Windows.Forms.TextBox();
            this.lblFineness = new System.Windows.Forms.Label();
            this.lblBankCost = new System.Windows.Forms.Label();
            this.lblCustomDuty = new System.Windows.Forms.Label();
            this.lblCIF = new System.Windows.Forms.Label();
            this.txtCurrencyValue = new System.Windows.Forms.TextBox();
            this.cmbCurrency = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbBaseContract = new System.Windows.Forms.ComboBox();
            this.cmbFutureContract = new System.Windows.Forms.ComboBox();
            this.cmbSymbol = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblSymbol = new System.Windows.Forms.Label();
            this.btnClose.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
            this.btnClose.Location = new System.Drawing.Point(194, 232);
            this.btnClose.Size = new System.Drawing.Size(44, 16);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.panel1.Controls.Add(this.cmbFineness);
            this.panel1.Controls.Add(this.lblStatus);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnAdd);
            this.panel1.Controls.Add(this.btnClear);
            this.panel1.Controls.Add(this.btnRestore);
            this.panel1.Controls.Add(this.btnEdit);
            this.panel1.Controls.Add(this.txtBankCost);
            this.panel1.Controls.Add(this.txtCustomDuty);
            this.panel1.Controls.Add(this.txtCIF);
            this.panel1.Controls.Add(this.lblFineness);
            this.panel1.Controls.Add(this.lblBankCost);
            this.panel1.Controls.Add(this.lblCustomDuty);
            this.panel1.Controls.Add(this.lblCIF);
            this.panel1.Controls.Add(this.txtCurrencyValue);
            this.panel1.Controls.Add(this.cmbCurrency);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.cmbBaseContract);
            this.panel1.Controls.Add(this.cmbFutureContract);
            this.panel1.Controls.Add(this.cmbSymbol);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lblSymbol);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Location = new System.Drawing.Point(0, 2);
            this.panel1.Size = new System.Drawing.Size(240, 252);
            this.cmbFineness.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.cmbFineness.Items.Add("989");
            this.cmbFineness.Items.Add("990");
            this.cmbFineness.Items.Add("991");
            this.cmbFineness.Items.Add("992");
            this.cmbFineness.Items.Add("993");
            this.cmbFineness.Items.Add("994");
            this.cmbFineness.Items.Add("995");
            this.cmbFineness.Items.Add("996");
            this.cmbFineness.Items.Add("997");
            this.cmbFineness.Items.Add("998");
            this.cmbFineness.Items.Add("999");
            this.cmbFineness.Location = new System.Drawing.Point(99, 187);
            this.cmbFineness.Size = new System.Drawing.Size(136, 21);
            this.lblStatus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.lblStatus.ForeColor = System.Drawing.Color.Red;
            this.lblStatus.Location = new System.Drawing.Point(3, 216);
            this.lblStatus.Size = new System.Drawing.Size(120, 14);
            this.btnOK.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
            this.btnOK.Location = new System.Drawing.Point(126, 213);
            this.btnOK.Size = new System.Drawing.Size(108, 16);
            this.btnOK.Text = "Go to Parity Watch";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnAdd.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
            this.btnAdd.Location = new System.Drawing.Point(52, 232);
            this.btnAdd.Size = new System.Drawing.Size(44, 16);
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnClear.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
            this.btnClear.Location = new System.Drawing.Point(147, 232);
            this.btnClear.Size = new System.Drawing.Size(44, 16); 
            this.btnClear.Text = "Clear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            this.btnRestore.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
            this.btnRestore.Location = new System.Drawing.Point(99, 232);
            this.btnRestore.Size = new System.Drawing.Size(44, 16);
            this.btnRestore.Text = "Restore";
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            this.btnEdit.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
            this.btnEdit.Location = new System.Drawing.Point(4, 232);
            this.btnEdit.Size = new System.Drawing.Size(44, 16);
            this.btnEdit.Text = "Edit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            this.txtBankCost.Enabled = false;
            this.txtBankCost.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.txtBankCost.Location = new System.Drawing.Point(104, 162);
            this.txtBankCost.Size = new System.Drawing.Size(128, 21);
            this.txtBankCost.Text = "";
            this.txtCustomDuty.Enabled = false;
            this.txtCustomDuty.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.txtCustomDuty.Location = new System.Drawing.Point(104, 134);
            this.txtCustomDuty.Size = new System.Drawing.Size(128, 21);
            this.txtCustomDuty.Text = "";
            this.txtCIF.Enabled = false;
            this.txtCIF.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.txtCIF.Location = new System.Drawing.Point(104, 108);
            this.txtCIF.Size = new System.Drawing.Size(128, 21);
            this.txtCIF.Text = "";
            this.lblFineness.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblFineness.Location = new System.Drawing.Point(3, 189);
            this.lblFineness.Size = new System.Drawing.Size(55, 16);
            this.lblFineness.Text = "Fineness";
            this.lblBankCost.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblBankCost.Location = new System.Drawing.Point(4, 163);
            this.lblBankCost.Size = new System.Drawing.Size(95, 18);
            this.lblBankCost.Text = "Bank Cost (%)";
            this.lblCustomDuty.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblCustomDuty.Location = new System.Drawing.Point(4, 136);
            this.lblCustomDuty.Size = new System.Drawing.Size(95, 15);
            this.lblCustomDuty.Text = "Cust Duty(%)";
            this.lblCIF.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblCIF.Location = new System.Drawing.Point(4, 111);
            this.lblCIF.Size = new System.Drawing.Size(48, 16);
            this.lblCIF.Text = "CIF($)";
            this.txtCurrencyValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.txtCurrencyValue.Location = new System.Drawing.Point(41, 75);
            this.txtCurrencyValue.Size = new System.Drawing.Size(56, 21);
            this.txtCurrencyValue.Text = "";
            this.cmbCurrency.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.cmbCurrency.Items.Add("USDINRCOMP");
            this.cmbCurrency.Items.Add("Other");
            this.cmbCurrency.Location = new System.Drawing.Point(99, 75);
            this.cmbCurrency.Size = new System.Drawing.Size(136, 21);
            this.cmbCurrency.SelectedIndexChanged += new System.EventHandler(this.cmbCurrency_SelectedIndexChanged);
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(3, 78);
            this.label3.Size = new System.Drawing.Size(40, 16);
            this.label3.Text = "( Rs. )";
            this.cmbBaseContract.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.cmbBaseContract.Location = new System.Drawing.Point(99, 25);
            this.cmbBaseContract.Size = new System.Drawing.Size(136, 21);
            this.cmbFutureContract.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.cmbFutureContract.Location = new System.Drawing.Point(99, 49);
            this.cmbFutureContract.Size = new System.Drawing.Size(136, 21);
            this.cmbSymbol.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.cmbSymbol.Location = new System.Drawing.Point(99, 3);
            this.cmbSymbol.Size = new System.Drawing.Size(136, 21);
            this.cmbSymbol.SelectedIndexChanged += new System.EventHandler(this.cmbSymbol_SelectedIndexChanged);
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(3, 52);
            this.label2.Size = new System.Drawing.Size(95, 16);
            this.label2.Text = "Future Contract";
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(3, 28);
            this.label1.Size = new System.Drawing.Size(88, 16);
            this.label1.Text = "Base Contract";
            this.lblSymbol.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblSymbol.Location = new System.Drawing.Point(3, 11);
            this.lblSymbol.Size = new System.Drawing.Size(88, 16);
            this.lblSymbol.Text = "Symbol";
            this.ClientSize = new System.Drawing.Size(240, 272);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Text = "Parity Calc";
            this.Load += new System.EventHandler(this.frmParityCalc_Load);
        }
		
		/// <summary>
		/// Closes the parity watch first, then this form, and clears the global reference before
		/// returning to Market Watch.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// Close Parity Watch window
			if (AppConstants.fParityWatch != null)
			{
				AppConstants.fParityWatch.CloseParityWatch();
			}
			Close();
			AppConstants.fParityCalc = null;
			Utilities.ShowForm("Market Watch");
		}
		
		void ImgBtnConnectionStatus_Click(object sender, System.EventArgs e)
		{
			Utilities.GetCurrentMarketStatus();		
		}

		void mnuOdinLiteMenu_evtMenuClicked(object sender, MenuEventArgs e)
		{
			// Passes this form's title along with the clicked menu name.
			Utilities.ShowMenu("Parity Calc", e.sMenuName);
		}
		
		void lblGenLabelStatusBar_Click(object sender, EventArgs e)
		{
			Utilities.DisplayStatusBarTextInMessageBox(lblGenLabelStatusBar);
		}

        /// <summary>
        /// COPPER is left read-only because FillData hides all of its cost fields; the boxes become
        /// read-only again on the next symbol change.
        /// </summary>
        private void btnEdit_Click(object sender, System.EventArgs e)
        {
			if((cmbSymbol.Text.Trim()).Equals("COPPER"))
			{
				return;
			}
			txtCIF.Enabled = true;
			txtCustomDuty.Enabled = true;
			txtBankCost.Enabled = true;
		}
		
		private void DisableFields()
		{
			txtCIF.Enabled = false;
			txtCustomDuty.Enabled = false;
			txtBankCost.Enabled = false;
		}

		private void btnApply_Click(object sender, System.EventArgs e)
		{
			// Each call creates a new watch form and replaces the global reference.
			AppConstants.fParityWatch = new frmParityWatch();
			AppConstants.fParityWatch.Show();
			AppConstants.fParityWatch.BringToFront();
		}
		
		private void btnRestore_Click(object sender, System.EventArgs e)
		{
			// Reloads the stored defaults for the current symbol, discarding any edits; the fields
			// stay enabled if Edit was used.
			FillData(cmbSymbol.Text.Trim());
		}

		private void btnClear_Click(object sender, System.EventArgs e)
		{
			lblStatus.Text = string.Empty;
			if (AppConstants.fParityWatch != null)
			{
				AppConstants.fParityWatch.CloseParityWatch();
			}
		}
		
		/// <summary>
		/// The arrays must be refreshed before the Fill calls that read them. FillData runs after
		/// FillBaseContractCombo so its fineness visibility rules take effect last. Resetting the
		/// currency to index 0 hides the conversion box through its handler.
		/// </summary>
		private void cmbSymbol_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			m_strBaseContractArray = ProcessMessage.m_Paritylist.GetBaseContract(cmbSymbol.Text.Trim());
			m_strFutureContractArray = ProcessMessage.m_Paritylist.GetFutureContract(cmbSymbol.Text.Trim());
			FillBaseContractCombo();
			FillFutureContractCombo();
			FillData(cmbSymbol.Text.Trim());
			cmbCurrency.SelectedIndex = 0;
			DisableFields();
		}
		
		/// <summary>
		/// Scans all entries and returns the text between the first and second '$' of the entry
		/// whose display part matches. If several entries match, the last one wins. If none
		/// matches, the result is empty.
		/// </summary>
		private String GetBaseContractKey(string f_strBaseContract)
		{
			string strKey=string.Empty;
			
			for (int count=0; count<m_strBaseContractArray.Length; count++)
			{
				string [] strSplitArray = m_strBaseContractArray[count].Split('$');
				if (strSplitArray[0].Equals(f_strBaseContract))
				{
					strKey=strSplitArray[1];
				}		
			}
			return strKey;
		}
		
		private String GetFutureContractKey(string f_strFutureContract)
		{
			string strKey=string.Empty;
			
			for (int count=0; count<m_strFutureContractArray.Length; count++)
			{
				string [] strSplitArray = m_strFutureContractArray[count].Split('$');
				if (strSplitArray[0].Equals(f_strFutureContract))
				{
					strKey=strSplitArray[1];
				}		
			}
			return strKey;
		}

        /// <summary>
        /// The text is cleared in both branches so a rate typed for "Other" never carries over to a
        /// later selection.
        /// </summary>
        private void cmbCurrency_SelectedIndexChanged(object sender, System.EventArgs e)
        {
			if (cmbCurrency.SelectedIndex == 1)
			{
				txtCurrencyValue.Visible = true;
				txtCurrencyValue.Text = string.Empty;
				return;
			}
			txtCurrencyValue.Visible = false;
			txtCurrencyValue.Text = string.Empty;
		}
		
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			// Both contracts must be chosen, otherwise Add does nothing.
			if(cmbBaseContract.Text.Trim() == "" || cmbFutureContract.Text.Trim() == "")
			{
				return;
			}
			
			if(m_nCount >= 5)
			{
				AppConstants.ShowAlert("Maximum 5 records can be added to Parity Watch", "MVMP");
				return;
			}

			// SetInputValues shows its own alert when it fails.
			if (!SetInputValues())
			{
				return;
			}
			
			// The watch form is created here but not shown; btnOK_Click shows it.
			if(AppConstants.fParityWatch == null)
			{
				AppConstants.fParityWatch = new frmParityWatch();
			}
			
			string strBaseContractKey = GetBaseContractKey(m_strBaseContract);
			string strFutureContractKey = GetFutureContractKey(m_strFutureContract);
			string strCurrentPrice = string.Empty;
			
			string strToken;
			string strPriceDecimal;
			string strLastUpdateTime;
			string strFutureLastUpdateTime;
			
			// Both keys need at least four '^' fields; an empty key from a failed lookup makes
			// GetValue throw IndexOutOfRangeException.
			strToken = strBaseContractKey.Split('^').GetValue(2).ToString();
			strPriceDecimal = strFutureContractKey.Split('^').GetValue(2).ToString();
			strLastUpdateTime = strBaseContractKey.Split('^').GetValue(3).ToString();
			strFutureLastUpdateTime = strFutureContractKey.Split('^').GetValue(3).ToString();
			
			lblStatus.Text = "Adding Record...";
			
			//Send RTS request for Bullion Currency on click of Add
			if(cmbCurrency.Text.Trim().ToUpper().Equals("USDINRCOMP") && AppConstants.m_strParityCurrencyKey.Equals(""))
			{
				// The currency request is sent only while AppConstants.m_strParityCurrencyKey is
				// empty, so later Adds reuse it. Fields 0, 1 and 3 of this '^' string go to
				// ExtractData. Field 3 ("6069:USDINRCOMP:") is kept as the currency key and field
				// 2 as the multiplier.
				strCurrentPrice = "17^1^4^6069:USDINRCOMP:";
				TagData objTagData;
                objTagData = new TagData();
				objTagData.ExtractData(strCurrentPrice.Split('^').GetValue(0).ToString(),
					strCurrentPrice.Split('^').GetValue(1).ToString(), strCurrentPrice.Split('^').GetValue(3).ToString() + "^^USDINRCOMP");
			    AppConstants.m_objProcessMessage.SendStartRealTimeRequest(objTagData, 0);
				
			    AppConstants.m_strParityCurrencyKey = strCurrentPrice.Split('^').GetValue(3).ToString();
			    AppConstants.m_strParityCurrencyMultiplier = strCurrentPrice.Split('^').GetValue(2).ToString();
			}
				
			AppConstants.fParityWatch.AddParityRecords(strBaseContractKey, strFutureContractKey, strLastUpdateTime, strToken, strFutureLastUpdateTime, strPriceDecimal, m_nCount, m_strSymbol, m_strBaseContract, m_strFutureContract, m_strCIF, m_strCustomDuty, m_strBankCost, m_strFineness, m_strConversion);
			
			// After the first record the status reads "Records added 1/5".
			m_nCount++;
			AppConstants.fParityWatch.SetRowNumbers(m_nCount);
				
			lblStatus.Text = "Records added " + m_nCount.ToString() + "/5";
        }
        
        /// <summary>
        /// Captures the selections, then validates the conversion (only for "Other", where it must
        /// also be above 0), CIF, custom duty, bank cost and fineness in that order. It stops at
        /// the first invalid value, leaving the members set before it updated. Hidden fields, such
        /// as those for COPPER, are still validated.
        /// </summary>
        private bool SetInputValues()
        {
            m_strSymbol = cmbSymbol.Text.Trim();
            m_strBaseContract = cmbBaseContract.Text.Trim();
            m_strFutureContract = cmbFutureContract.Text.Trim();
            
            if(cmbCurrency.Text.ToUpper().Equals("OTHER"))
            {
            	if(!ValidatePriceFields(txtCurrencyValue.Text.Trim()))
            	{
            		return false;
            	}
            	// ValidatePriceFields has already parsed this text, so this conversion cannot
            	// throw a format error.
            	if(System.Convert.ToDouble(txtCurrencyValue.Text.Trim()) <= 0)
            	{
            		AppConstants.ShowAlert("Conversion value should be greater than 0", "MVMP");
            		return false;
            	}
            	m_strConversion = txtCurrencyValue.Text.Trim();
            }
            else
            {
            	m_strConversion = "0";
            }
            
            if(ValidatePriceFields(txtCIF.Text.Trim()))
            {
            	m_strCIF = txtCIF.Text.Trim();
            }
            else
            {
            	return false;
            }
            
            if(ValidatePriceFields(txtCustomDuty.Text.Trim()))
            {
            	m_strCustomDuty = txtCustomDuty.Text.Trim();
            }
            else
            {
            	return false;
            }
            
            if(ValidatePriceFields(txtBankCost.Text.Trim()))
            {
            	m_strBankCost = txtBankCost.Text.Trim();
            }
            else
            {
            	return false;
            }
            
            if(ValidatePriceFields(cmbFineness.Text.Trim()))
            {
            	m_strFineness = cmbFineness.Text.Trim();
            }
            else
            {
            	return false;
            }
            return true;
        }
        
        private bool ValidatePriceFields(string f_strPrice)
        {
        	try
        	{
        		Convert.ToDouble(f_strPrice);
        	}
	        catch(Exception)
	        {
	        	AppConstants.ShowAlert("Please check field values", "MVMP");
	        	return false;
	        }
	        return true;
        }

        private void frmParityCalc_Load(object sender, System.EventArgs e)
        {
			// Sets the connection status display from the current login state when the form loads.
			Utilities.ConnectionStatusUpdate(AppConstants.m_bOnlineLogin);
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// The watch form exists only after at least one Add, or after btnApply_Click.
			if(AppConstants.fParityWatch == null)
			{
				AppConstants.ShowAlert("No records found for Parity Watch", "MVMP");
				return;
			}
    		AppConstants.fParityWatch.SendStartStopRequest(0);
			AppConstants.fParityWatch.Show();
		}
    }
}
