/*
 * Collects a quantity and price for one scrip and sends them as a portfolio add/modify request
 * through the shared message processor. A caller first fills the form with LoadScrip (new entry)
 * or LoadToModify (existing entry, with quantity and price prefilled), which set the description
 * and the three key fields. OK trims the inputs, runs Validate, sends the request, and then closes
 * this form and any open symbol lookup form. Both closes go through the shared references in
 * AppConstants, which are then cleared. Cancel performs the same closing without sending anything.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLRILIN
{
    public class frmPMSEntry : Form
    {
        private Label lblScripDesc;
        private Button btnClose;
        private Button btnAdd;
        private Label lblStatus;
        private Label lblQty;
        public TextBox txtQty;
        public TextBox txtPrice;
        private Label lblScripLabel;
        private Label lblPrice;

        public ImageButton ImgBtnConnectionStatus = new ImageButton();
        public GenLabel lblGenLabelStatusBar = new GenLabel();

        IXTETORLiteMenu mnuOdinLiteMenu = new IXTETORLiteMenu();

        /// <summary>
        /// Scrip key, segment and instrument are only assigned by the two Load methods. They stay
        /// empty until one of them runs, and AddPMS sends whatever they hold.
        /// </summary>
        private string m_strScripKey = string.Empty;
        private string m_strMktSegId = string.Empty;
        private string m_strInstId = string.Empty;
        private string m_strPrice = string.Empty;
        private string m_strQty = string.Empty;

        public frmPMSEntry()
        {
            InitializeComponent();

            Menu = (MainMenu)mnuOdinLiteMenu;
            mnuOdinLiteMenu.evtMenuClicked += new MenuClickEventHandler(mnuOdinLiteMenu_evtMenuClicked);

            // The status bar label and the connection button are created in code, not in
            // InitializeComponent. The button is 20x20 at (220, 253) and starts with the offline
            // image until the Load handler refreshes the connection state.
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

        void InitializeComponent()
        {
            this.lblScripDesc = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblPrice = new System.Windows.Forms.Label();
            this.txtPrice = new System.Windows.Forms.TextBox();
            this.lblQty = new System.Windows.Forms.Label();
            this.txtQty = new System.Windows.Forms.TextBox();
            this.lblScripLabel = new System.Windows.Forms.Label();
            // 
            // lblScripDesc
            // 
            this.lblScripDesc.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblScripDesc.Location = new System.Drawing.Point(8, 28);
            this.lblScripDesc.Size = new System.Drawing.Size(224, 32);
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
            this.btnClose.Location = new System.Drawing.Point(132, 174);
            this.btnClose.Size = new System.Drawing.Size(56, 16);
            this.btnClose.Text = "Cancel";
            this.btnClose.Click += new EventHandler(btnClose_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
            this.btnAdd.Location = new System.Drawing.Point(52, 174);
            this.btnAdd.Size = new System.Drawing.Size(56, 16);
            this.btnAdd.Text = "OK";
            this.btnAdd.Click += new EventHandler(btnAdd_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblStatus.Location = new System.Drawing.Point(8, 209);
            this.lblStatus.Size = new System.Drawing.Size(224, 16);
            // 
            // lblPrice
            // 
            this.lblPrice.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblPrice.Location = new System.Drawing.Point(11, 116);
            this.lblPrice.Size = new System.Drawing.Size(70, 14);
            this.lblPrice.Text = "Price";
            // 
            // txtPrice
            // 
            this.txtPrice.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.txtPrice.Location = new System.Drawing.Point(89, 112);
            this.txtPrice.MaxLength = 12;
            this.txtPrice.Size = new System.Drawing.Size(144, 21);
            this.txtPrice.Text = "";
            // 
            // lblQty
            // 
            this.lblQty.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblQty.Location = new System.Drawing.Point(11, 77);
            this.lblQty.Size = new System.Drawing.Size(70, 14);
            this.lblQty.Text = "Qty";
            // 
            // txtQty
            // 
            this.txtQty.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.txtQty.Location = new System.Drawing.Point(89, 73);
            this.txtQty.MaxLength = 12;
            this.txtQty.Size = new System.Drawing.Size(144, 21);
            this.txtQty.Text = "";
            // 
            // lblScripLabel
            // 
            this.lblScripLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblScripLabel.Location = new System.Drawing.Point(8, 11);
            this.lblScripLabel.Size = new System.Drawing.Size(70, 14);
            this.lblScripLabel.Text = "Scrip";
            // 
            // frmPMSEntry
            // 
            this.ClientSize = new System.Drawing.Size(240, 272);
            this.ControlBox = false;
            this.Controls.Add(this.lblScripLabel);
            this.Controls.Add(this.lblQty);
            this.Controls.Add(this.txtQty);
            this.Controls.Add(this.lblPrice);
            this.Controls.Add(this.txtPrice);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblScripDesc);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Text = "Add/Modify Portfolio";
            this.Load += new EventHandler(frmPMSEntry_Load);
        }
        #endregion

        private void AddPMS()
        {
            // Sends the trimmed quantity and price as strings, exactly as the user typed them, and
            // passes 1 as the final argument.
            AppConstants.m_objProcessMessage.SendAddRemovePMSRequest(m_strScripKey, m_strMktSegId, m_strInstId, m_strQty, m_strPrice, 1);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            m_strQty = txtQty.Text.Trim();
            m_strPrice = txtPrice.Text.Trim();
            // Validate re-reads and re-trims both text boxes, so the two assignments above are
            // overwritten with the same values.
            if (Validate())
            {
                AddPMS();
                if (AppConstants.fSymbolLookup != null)
                {
                    AppConstants.fSymbolLookup.Close();
                    AppConstants.fSymbolLookup = null;
                }
                // Expects AppConstants.fPMSEntry to refer to this form. The form is closed through
                // that shared reference, which is then cleared.
                AppConstants.fPMSEntry.Close();
                AppConstants.fPMSEntry = null;
            }
        }

        /// <summary>
        /// Expects at least four elements: [0] description, [1] scrip key, [2] market segment id,
        /// [3] instrument id.
        /// </summary>
        public void LoadScrip(string[] f_strScripDetails)
        {
            lblScripDesc.Text = f_strScripDetails[0];
            m_strScripKey = f_strScripDetails[1];
            m_strMktSegId = f_strScripDetails[2];
            m_strInstId = f_strScripDetails[3];
        }

        /// <summary>
        /// The key array uses a different order from LoadScrip: [0] segment, [1] instrument, [2]
        /// scrip key. The data array is [0] description, [1] quantity, [2] price.
        /// </summary>
        public void LoadToModify(string[] f_strScripData, string[] f_strScripKeyData)
        {
            lblScripDesc.Text = f_strScripData[0];
            txtQty.Text = f_strScripData[1];
            txtPrice.Text = f_strScripData[2];
            m_strMktSegId = f_strScripKeyData[0];
            m_strInstId = f_strScripKeyData[1];
            m_strScripKey = f_strScripKeyData[2];
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, which shows one alert and
        /// returns false. The designer leaves the scrip description blank, so OK is rejected until
        /// a Load method has filled it (and the keys). Quantity and price must each parse as a
        /// decimal and be non-zero. For example, "0.00" gives the zero alert and "abc" throws,
        /// giving the "proper value" alert. Negative values such as "-5" pass.
        /// </summary>
        private bool Validate()
        {
            m_strPrice = txtPrice.Text.Trim();
            m_strQty = txtQty.Text.Trim();
            try
            {
                if (lblScripDesc.Text.Equals(string.Empty))
                {
                    AppConstants.ShowAlert("Select Scrip to add to PMS", "MVMP");
                    return false;
                }
                if (m_strQty.Equals(string.Empty))
                {
                    AppConstants.ShowAlert("Qty cannot be blank ", "MVMP");
                    return false;
                }
                if (m_strPrice.Equals(string.Empty))
                {
                    AppConstants.ShowAlert("Price cannot be blank", "MVMP");
                    return false;
                }

                try
                {
                    // Convert.ToDecimal parses using the current culture, so the decimal separator
                    // it accepts depends on the device settings.
                    if (Convert.ToDecimal(m_strQty) == 0)
                    {
                        AppConstants.ShowAlert("Qty can not be zero", "MVMP");
                        return false;
                    }
                }
                catch (Exception)
                {
                    AppConstants.ShowAlert("Enter proper value for Qty", "MVMP");
                    return false;
                }

                try
                {
                    if (Convert.ToDecimal(m_strPrice) == 0)
                    {
                        AppConstants.ShowAlert("Price can not be zero", "MVMP");
                        return false;
                    }
                }
                catch (Exception)
                {
                    AppConstants.ShowAlert("Enter proper value for Price", "MVMP");
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                AppConstants.ShowAlert("Please check data", "MVMP");
                return false;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {

            if (AppConstants.fSymbolLookup != null)
            {
                AppConstants.fSymbolLookup.Close();
                AppConstants.fSymbolLookup = null;
            }
            AppConstants.fPMSEntry.Close();
            AppConstants.fPMSEntry = null;

        }

        private void lblGenLabelStatusBar_Click(object sender, EventArgs e)
        {
            Utilities.DisplayStatusBarTextInMessageBox(lblGenLabelStatusBar);
        }

        private void ImgBtnConnectionStatus_Click(object sender, EventArgs e)
        {
            Utilities.GetCurrentMarketStatus();
        }

        private void mnuOdinLiteMenu_evtMenuClicked(object sender, MenuEventArgs e)
        {
            Utilities.ShowMenu("PMS", e.sMenuName);
        }

        private void frmPMSEntry_Load(object sender, EventArgs e)
        {
            Utilities.ConnectionStatusUpdate(AppConstants.m_bOnlineLogin);
        }
    }
}
