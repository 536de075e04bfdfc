/*
 * Shows insurance policies in eight fixed rows, runs an online search by name and plan, pages
 * through the results, opens one policy's details, and passes the selected policy to the PMS form.
 * DisplayInsurance reads the shared list in ProcessMessage.m_insurancelist, fills the rows from
 * m_nCurrentIndex and selects the first entry shown. SelectRow and the two-second timer both go
 * through ShowScroll, which highlights the row whose key equals m_strSelectedIndexCode. Search and
 * page changes only send a request through AppConstants.m_objProcessMessage; the rows change only
 * when DisplayInsurance is called again. frmInsuranceDetails is the borderless popup that View
 * places inside this form.
 */
namespace SOLRILIN {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Data;



    public class frmInsurance : System.Windows.Forms.Form {

        private System.Windows.Forms.Label lblErrorStatus;

        private System.Windows.Forms.Button btnView;
        /// <summary>
        /// A fixed pool of m_nNoOfRows panels, built once in the constructor; later code rewrites
        /// their contents and colours rather than replacing them.
        /// </summary>
        private InsurancePanel[] paInsuranceRows;
        private string[] m_strExch;
        public System.Windows.Forms.ComboBox chPage;
        private System.Windows.Forms.Label lblPg;
        public System.Windows.Forms.ComboBox cmbInsurance;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Button btnSearch;
        private InsurancePanel paHeaderPanel = new InsurancePanel();
        /// <summary>
        /// The list as it was when DisplayInsurance last ran; each entry is cast to Insurance
        /// wherever it is read.
        /// </summary>
        private Data[] m_InsuranceList;
        public ImageButton ImgBtnConnectionStatus = new ImageButton();
        public GenLabel lblGenLabelStatusBar = new GenLabel();
        /// <summary>
        /// Index of the next piece of a long selected key that ShowScroll will display; it returns
        /// to 0 after the last piece.
        /// </summary>
        private int m_nCount = 0;
        /// <summary>
        /// Rows per screen; it sizes the row array and bounds every row loop.
        /// </summary>
        private int m_nNoOfRows = 8;
        private System.Windows.Forms.Timer tmr_ScrollRows;
        private System.Windows.Forms.TextBox txtPolicyPlan;
        private System.Windows.Forms.Label lblPlan;
        private System.Windows.Forms.Button btn_AddToPMS;
        private System.Windows.Forms.Panel paInsurance;

        private IXTETORLiteMenu mnuOdinLiteMenu = new IXTETORLiteMenu();

        /// <summary>
        /// Public flag; while it is true, changing chPage sends no search request.
        /// </summary>
        public bool m_bDownloadingData = false;

        /// <summary>
        /// Header sits at y 0 and each row steps 16 pixels while being 20 high, so neighbours
        /// overlap by 4; row 7 lands at y 128 and ends at 148, inside the 152-high panel.
        /// </summary>
        public frmInsurance() {
            InitializeComponent();

            this.Menu = mnuOdinLiteMenu;
            mnuOdinLiteMenu.evtMenuClicked += new MenuClickEventHandler(mnuOdinLiteMenu_evtMenuClicked);
            m_strExch = Utilities.GetExchanges();

            Utilities.AddImageButton(this, ImgBtnConnectionStatus, "ViewOffline.bmp", 220, 253, 20, 20);
            ImgBtnConnectionStatus.Click += new System.EventHandler(this.ImgBtnConnectionStatus_Click);
            Utilities.AddStatusBarControl(this, lblGenLabelStatusBar);
            lblGenLabelStatusBar.Click += new System.EventHandler(this.lblGenLabelStatusBar_Click);

            paInsuranceRows = new InsurancePanel[m_nNoOfRows];
            for (int i = 0; i < m_nNoOfRows; i++) {
                paInsuranceRows[i] = new InsurancePanel();
            }

            int y = 0;
            paInsurance.Controls.Add(paHeaderPanel);
            paHeaderPanel.Location = new System.Drawing.Point(0, y);
            paHeaderPanel.Size = new System.Drawing.Size(230, 20);
            // Each panel is brought to front as it is added, so every later row draws over the
            // bottom 4 pixels of the one above it.
            paHeaderPanel.BringToFront();
            paHeaderPanel.BackColor = System.Drawing.SystemColors.Control;
            paHeaderPanel.SetData("", "Insurance");
            y = y + 16;

            for (int i = 0; i < m_nNoOfRows; i++) {
                paInsurance.Controls.Add(paInsuranceRows[i]);
                paInsuranceRows[i].Location = new System.Drawing.Point(0, y);
                paInsuranceRows[i].Size = new System.Drawing.Size(230, 20);
                paInsuranceRows[i].BringToFront();
                y = y + 16;
            }
        }

        public void ClearInsurance() {
            this.lblErrorStatus.Text = string.Empty;
            if (paInsuranceRows != null) {
                for (int i = 0; i < m_nNoOfRows; i++) {
                    paInsuranceRows[i].Clear();
                }
            }
        }

        /// <summary>
        /// Only the colours are reset; m_strSelectedIndexCode is kept, so the next ShowScroll call
        /// highlights the same row again.
        /// </summary>
        public void DeSelectRow() {
            for (int i = 0; i < m_nNoOfRows; i++) {
                paInsuranceRows[i].BackColor = Color.White;
            }
        }

        private int m_nCurrentIndex = 0;
        private int m_nTempNoOfMFs = 0;
        /// <summary>
        /// Key of the selected policy; an empty string means no selection, which btnView_Click
        /// rejects.
        /// </summary>
        private string m_strSelectedIndexCode = string.Empty;

        /// <summary>
        /// ShowScroll runs at once so the highlight appears without waiting for a timer tick.
        /// </summary>
        public void SelectRow(string f_strSelectedIndexCode) {
            m_strSelectedIndexCode = f_strSelectedIndexCode;
            ShowScroll();
        }

        private void EnableViewBtn() {
            this.btnView.Enabled = true;
        }

        public void SetErrorStatus(string f_strStatus) {
            this.lblErrorStatus.Text = f_strStatus;
        }

        /// <summary>
        /// Rows are filled from the slice [m_nCurrentIndex, m_nCurrentIndex + 8). itr moves on only
        /// for non-null entries, so later entries shift up into the gaps. For 3 entries with index
        /// 0, rows 0 to 2 are filled and rows 3 to 7 stay cleared. Any exception is logged and
        /// swallowed, which can leave the rows partly filled.
        /// </summary>
        public void DisplayInsurance() {
            try {
                ClearInsurance();
                m_strSelectedIndexCode = string.Empty;
                m_InsuranceList = ProcessMessage.m_insurancelist.GetDataList();
                int _nTotalCount = m_InsuranceList.Length;
                Insurance objInsurance = new Insurance();

                int itr = 0;
                m_nTempNoOfMFs = _nTotalCount;
                for (int i = m_nCurrentIndex; i < m_nCurrentIndex + m_nNoOfRows; i++) {
                    if (i < _nTotalCount) {
                        if (m_InsuranceList[i] != null) {
                            objInsurance = (Insurance)m_InsuranceList[i];
                            paInsuranceRows[itr].SetData(objInsurance.m_strKey, objInsurance.m_strPolicyName);
                            itr++;
                        }
                    }
                }
                // With an empty list the selection stays empty (set earlier in this method) and
                // btnView keeps its previous Enabled state.
                if (m_InsuranceList.Length > 0 && m_nCurrentIndex < m_InsuranceList.Length) {
                    this.SelectRow(((Insurance)m_InsuranceList[m_nCurrentIndex]).m_strKey);
                    this.btnView.Enabled = true;
                }

            } catch (Exception e) {
                AppConstants.WriteLog("frmInsurance DisplayInsurance " + e.ToString());
            }
        }

        /// <summary>
        /// Menu clicks are passed on with "Insurance" as the name of the calling screen.
        /// </summary>
        private void mnuOdinLiteMenu_evtMenuClicked(Object sender, MenuEventArgs e) {

            Utilities.ShowMenu("Insurance", e.sMenuName);
        }

        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            this.lblErrorStatus = new System.Windows.Forms.Label();
            this.btnView = new System.Windows.Forms.Button();
            this.chPage = new System.Windows.Forms.ComboBox();
            this.lblPg = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtPolicyPlan = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.lblPlan = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.tmr_ScrollRows = new System.Windows.Forms.Timer();
            this.paInsurance = new System.Windows.Forms.Panel();
            this.btn_AddToPMS = new System.Windows.Forms.Button();
            this.lblErrorStatus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.lblErrorStatus.Location = new System.Drawing.Point(8, 162);
            this.lblErrorStatus.Size = new System.Drawing.Size(224, 14);
            this.lblErrorStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnView.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
            this.btnView.Location = new System.Drawing.Point(176, 210);
            this.btnView.Size = new System.Drawing.Size(56, 16);
            this.btnView.Text = "View";
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            this.chPage.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
            this.chPage.Location = new System.Drawing.Point(40, 232);
            this.chPage.Size = new System.Drawing.Size(64, 22);
            this.chPage.SelectedIndexChanged += new System.EventHandler(this.chPage_SelectedIndexChanged);
            this.lblPg.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblPg.Location = new System.Drawing.Point(0, 234);
            this.lblPg.Size = new System.Drawing.Size(40, 18);
            this.lblPg.Text = "Page";
            this.txtName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.txtName.Location = new System.Drawing.Point(40, 181);
            this.txtName.Size = new System.Drawing.Size(128, 21);
            this.txtName.Text = "";
            this.txtPolicyPlan.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.txtPolicyPlan.Location = new System.Drawing.Point(40, 208);
            this.txtPolicyPlan.Size = new System.Drawing.Size(128, 21);
            this.txtPolicyPlan.Text = "";
            this.lblName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblName.Location = new System.Drawing.Point(0, 182);
            this.lblName.Size = new System.Drawing.Size(40, 24);
            this.lblName.Text = "Name";
            this.lblPlan.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblPlan.Location = new System.Drawing.Point(0, 208);
            this.lblPlan.Size = new System.Drawing.Size(38, 24);
            this.lblPlan.Text = "Plan";
            this.btnSearch.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
            this.btnSearch.Location = new System.Drawing.Point(176, 183);
            this.btnSearch.Size = new System.Drawing.Size(56, 16);
            this.btnSearch.Text = "Search";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            this.tmr_ScrollRows.Interval = 2000;
            this.tmr_ScrollRows.Tick += new System.EventHandler(this.tmr_ScrollRows_Tick);
            this.paInsurance.BackColor = System.Drawing.Color.Transparent;
            this.paInsurance.Location = new System.Drawing.Point(2, 4);
            this.paInsurance.Size = new System.Drawing.Size(236, 152);
            this.btn_AddToPMS.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
            this.btn_AddToPMS.Location = new System.Drawing.Point(112, 234);
            this.btn_AddToPMS.Size = new System.Drawing.Size(120, 16);
            this.btn_AddToPMS.Text = "Add to PMS";
            this.btn_AddToPMS.Click += new System.EventHandler(this.btn_AddToPMS_Click);
            this.ClientSize = new System.Drawing.Size(240, 272);
            this.ControlBox = false;
            this.Controls.Add(this.btn_AddToPMS);
            this.Controls.Add(this.paInsurance);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.lblPlan);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtPolicyPlan);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.chPage);
            this.Controls.Add(this.lblPg);
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.lblErrorStatus);
            this.Text = "Insurance";
            this.Load += new System.EventHandler(this.frmInsurance_Load);
        }
        /// <summary>
        /// The policy is looked up again by key in the shared list. A miss returns without any
        /// message.
        /// </summary>
        private void btnView_Click(object sender, System.EventArgs e) {

            if (m_strSelectedIndexCode.CompareTo(string.Empty) == 0) {
                 AppConstants.ShowAlert("No records to view details","MVMP");
                return;
            }
            Insurance objInsurance = (Insurance)ProcessMessage.m_insurancelist.GetData(m_strSelectedIndexCode);
            if (objInsurance == null) {
                return;
            }
            frmInsuranceDetails frmPopupInsurance = new frmInsuranceDetails();
            // As a non-top-level child of this form, the popup is drawn inside it, from Top 80 and
            // 190 high, over the lower controls.
            frmPopupInsurance.TopLevel = false;
            frmPopupInsurance.Parent = this;
            frmPopupInsurance.Top = 80;
            frmPopupInsurance.Height = 190;
            frmPopupInsurance.SetData(objInsurance);
            frmPopupInsurance.Show();
            frmPopupInsurance.BringToFront();
        }

        /// <summary>
        /// Adds the items "1" to "n" as text. Zero or a negative count leaves the list empty.
        /// </summary>
        public void FillPageList(int f_nTotalNoOfPages) {
            this.chPage.Items.Clear();
            for (int i = 1; i <= f_nTotalNoOfPages; i++) {
                this.chPage.Items.Add(Convert.ToString(i));
            }
        }


        private void chPage_SelectedIndexChanged(object sender, System.EventArgs e) {
            try {
                // Without this check, page changes made while m_bDownloadingData is set would each
                // send a search.
                if (!m_bDownloadingData) {
                    PagewiseOnlineSearch();
                }            
               
            } catch (Exception ex) {
                AppConstants.WriteLog("frmInsurance cmbExchange_SelectedIndexChanged " + ex.ToString());
            }
        }

        /// <summary>
        /// A row is highlighted when its m_strRecNo equals the selected key and is not empty;
        /// CompareTo(string.Empty) &gt; 0 holds for any non-empty string. Every other row goes
        /// white. The timer is switched off first and switched back on only for keys longer than 35
        /// characters. For a short key it therefore stays off once a match is found. Exceptions are
        /// ignored.
        /// </summary>
        private void ShowScroll() {
            try {
                for (int i = 0; i < m_nNoOfRows; i++) {
                    if (paInsuranceRows[i].m_strRecNo.CompareTo(m_strSelectedIndexCode) == 0 && paInsuranceRows[i].m_strRecNo.CompareTo(string.Empty) > 0) {
                        tmr_ScrollRows.Enabled = false;
                        if (m_strSelectedIndexCode.Length > 35) {
                            // A long key is shown one piece at a time, one piece per timer tick;
                            // if SplitBySize returns 3 pieces, m_nCount runs 0, 1, 2, 0. This
                            // replaces the policy name that DisplayInsurance put in the row.
                            string[] strArr = Utilities.SplitBySize(m_strSelectedIndexCode, 35);
                            paInsuranceRows[i].SetData(m_strSelectedIndexCode, strArr[m_nCount]);
                            m_nCount++;
                            if (m_nCount == strArr.Length) {
                                m_nCount = 0;
                            }
                            tmr_ScrollRows.Enabled = true;
                        }
                        paInsuranceRows[i].BackColor = AppConstants.CONST_COLOR_SELECTION;
                    } else {
                        paInsuranceRows[i].BackColor = Color.White;
                    }
                }
            } catch (Exception) {
            }
        }


        /// <summary>
        /// Sends the trimmed name and plan with the page text from chPage, and only when
        /// AppConstants.m_bOnlineLogin is true.
        /// </summary>
        private void PagewiseOnlineSearch() {
            try {
                this.lblErrorStatus.Text = "Searching online...";
                if (AppConstants.m_bOnlineLogin) {                  
                    AppConstants.m_objProcessMessage.SendInsuranceRequest(txtName.Text.Trim(), txtPolicyPlan.Text.Trim(), chPage.Text);
                }
                
            } catch (Exception e) {
                AppConstants.WriteLog("frmSymbolLookup PagewiseOnlineSearch " + e.ToString());
            }
        }

        private void ImgBtnConnectionStatus_Click(object sender, System.EventArgs e) {
            Utilities.GetCurrentMarketStatus();
            return;
        }

        private void lblGenLabelStatusBar_Click(object sender, System.EventArgs e) {
            Utilities.DisplayStatusBarTextInMessageBox(lblGenLabelStatusBar);
        }

        /// <summary>
        /// Only stops the row timer; the form and its controls are left as they are.
        /// </summary>
        public void DisposeMFTimer()
        {
            this.tmr_ScrollRows.Enabled = false;
        }

        private void frmInsurance_Load(object sender, System.EventArgs e)
        {
            // Copies the shared status-bar text and refreshes the connection indicator from the
            // login flag.
            lblGenLabelStatusBar.LabelText = AppConstants.m_strStatusBarMsg;
            Utilities.ConnectionStatusUpdate(AppConstants.m_bOnlineLogin);
        }

        /// <summary>
        /// A name is required and the plan may be blank. A new search always asks for page "1". The
        /// status bar is cleared as soon as SendInsuranceRequest returns.
        /// </summary>
        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            if (txtName.Text.Trim().Equals(string.Empty)) {
                AppConstants.ShowAlert("Enter name to search.", "MVMP");
                return;
            }
            
            Utilities.DisplayStatusBar("Searching...");
            AppConstants.m_objProcessMessage.SendInsuranceRequest(txtName.Text.Trim(), txtPolicyPlan.Text.Trim(), "1");
            Utilities.DisplayStatusBar(string.Empty);
            return;
        }

        /// <summary>
        /// True when the first three characters are a month that GetMonthIndex does not map to "-1"
        /// and the text from index 4 onward is exactly four characters long. The character at index
        /// 3 is never checked. Input shorter than four characters makes Substring throw, and the
        /// catch returns false.
        /// </summary>
        private bool CheckDate(string f_strDate) {
            try {
                if (f_strDate.Length == 0) {
                    return false;
                }
                string strMonth = f_strDate.Substring(0, 3);
                string strDateIndex = Utilities.GetMonthIndex(strMonth);
                if (strDateIndex.Equals("-1")) {
                    return false;
                }

                string strYear = f_strDate.Substring(4);
                if (strYear.Length != 4) {
                    return false;
                }
                return true;
            } catch (Exception) {
                return false;
            }
        }

        private void tmr_ScrollRows_Tick(object sender, System.EventArgs e)
        {
            ShowScroll();
        }

        /// <summary>
        /// The PMS form is shown before the lookup, so it opens even when no policy matches. The
        /// four strings passed on are the policy name, key, insurance segment and "1".
        /// </summary>
        private void btn_AddToPMS_Click(object sender, System.EventArgs e)
        {
            Utilities.ShowForm("PMS");
            Insurance obj = (Insurance)ProcessMessage.m_insurancelist.GetData(m_strSelectedIndexCode);
            if (obj == null) {
                return;
            }
            string[] strSearchText = new string[4];
            strSearchText[0] = obj.m_strPolicyName;
            strSearchText[1] = obj.m_strKey;
            strSearchText[2] = AppConstants.SEGMENT_INSURANCE.ToString();
            strSearchText[3] = "1";
            AppConstants.fPMSEntry.LoadScrip(strSearchText);
        }

    }

    /// <summary>
    /// Borderless form that lists one policy's fields and closes itself from its Close button.
    /// </summary>
    public class frmInsuranceDetails : System.Windows.Forms.Form {
        private System.Windows.Forms.Label lblHeading;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblPolicyPlan;
        private System.Windows.Forms.Label lblPolicyPlanValue;
        private System.Windows.Forms.Label lblFundName;
        private System.Windows.Forms.Label lblCurrentNAVValue;
        private System.Windows.Forms.Label lblCurrentNAV;
        private System.Windows.Forms.Label lblPolicyName;
        private System.Windows.Forms.Label lblDateValue;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblPolicyNameValue;
        private System.Windows.Forms.Label lblFundNameValue;
        private System.Windows.Forms.Button btnClose;

        public frmInsuranceDetails() {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            this.btnClose = new System.Windows.Forms.Button();
            this.lblPolicyNameValue = new System.Windows.Forms.Label();
            this.lblPolicyPlan = new System.Windows.Forms.Label();
            this.lblPolicyPlanValue = new System.Windows.Forms.Label();
            this.lblFundNameValue = new System.Windows.Forms.Label();
            this.lblFundName = new System.Windows.Forms.Label();
            this.lblCurrentNAVValue = new System.Windows.Forms.Label();
            this.lblCurrentNAV = new System.Windows.Forms.Label();
            this.lblHeading = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblPolicyName = new System.Windows.Forms.Label();
            this.lblDateValue = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.btnClose.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
            this.btnClose.Location = new System.Drawing.Point(96, 160);
            this.btnClose.Size = new System.Drawing.Size(44, 16);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.lblPolicyNameValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.lblPolicyNameValue.Location = new System.Drawing.Point(86, 20);
            this.lblPolicyNameValue.Size = new System.Drawing.Size(152, 24);
            this.lblPolicyPlan.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblPolicyPlan.Location = new System.Drawing.Point(1, 55);
            this.lblPolicyPlan.Size = new System.Drawing.Size(79, 16);
            this.lblPolicyPlan.Text = "Policy Plan";
            this.lblPolicyPlanValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.lblPolicyPlanValue.Location = new System.Drawing.Point(86, 55);
            this.lblPolicyPlanValue.Size = new System.Drawing.Size(152, 24);
            this.lblFundNameValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.lblFundNameValue.Location = new System.Drawing.Point(86, 83);
            this.lblFundNameValue.Size = new System.Drawing.Size(152, 16);
            this.lblFundName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblFundName.Location = new System.Drawing.Point(1, 83);
            this.lblFundName.Size = new System.Drawing.Size(79, 16);
            this.lblFundName.Text = "Fund Name";
            this.lblCurrentNAVValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.lblCurrentNAVValue.Location = new System.Drawing.Point(86, 110);
            this.lblCurrentNAVValue.Size = new System.Drawing.Size(152, 16);
            this.lblCurrentNAV.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblCurrentNAV.Location = new System.Drawing.Point(1, 110);
            this.lblCurrentNAV.Size = new System.Drawing.Size(79, 16);
            this.lblCurrentNAV.Text = "Current NAV";
            this.lblHeading.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblHeading.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblHeading.Size = new System.Drawing.Size(240, 16);
            this.lblHeading.Text = "Insurance Details";
            this.panel1.BackColor = System.Drawing.Color.Gray;
            this.panel1.Controls.Add(this.lblHeading);
            this.panel1.Size = new System.Drawing.Size(240, 16);
            this.lblPolicyName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblPolicyName.Location = new System.Drawing.Point(1, 20);
            this.lblPolicyName.Size = new System.Drawing.Size(79, 16);
            this.lblPolicyName.Text = "Policy Name";
            this.lblDateValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.lblDateValue.Location = new System.Drawing.Point(86, 136);
            this.lblDateValue.Size = new System.Drawing.Size(152, 16);
            this.lblDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblDate.Location = new System.Drawing.Point(1, 136);
            this.lblDate.Size = new System.Drawing.Size(79, 16);
            this.lblDate.Text = "Date";
            this.BackColor = System.Drawing.Color.LightYellow;
            this.ClientSize = new System.Drawing.Size(240, 182);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.ControlBox = false;
            this.Controls.Add(this.lblDateValue);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.lblPolicyName);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblCurrentNAVValue);
            this.Controls.Add(this.lblCurrentNAV);
            this.Controls.Add(this.lblFundNameValue);
            this.Controls.Add(this.lblFundName);
            this.Controls.Add(this.lblPolicyPlanValue);
            this.Controls.Add(this.lblPolicyPlan);
            this.Controls.Add(this.lblPolicyNameValue);
            this.Controls.Add(this.btnClose);
        }

        /// <summary>
        /// The argument must not be null, because each field is read directly; btnView_Click checks
        /// for null before calling this.
        /// </summary>
        public void SetData(Insurance f_objInsurance) {
            this.lblPolicyNameValue.Text = f_objInsurance.m_strPolicyName;
            this.lblPolicyPlanValue.Text = f_objInsurance.m_strPlanName;
            this.lblFundNameValue.Text = f_objInsurance.m_strFundName;
            this.lblCurrentNAVValue.Text = f_objInsurance.m_strCurrentNAV;
            this.lblDateValue.Text = f_objInsurance.m_strDate;
        }

        private void btnClose_Click(object sender, System.EventArgs e) {
            this.Close();
        }
    }
}
