/*
 * Shows one page of IPO entries as eight stacked row panels under a header. The user picks Open,
 * Close or Upcoming and a page number, then opens a details pane for the selected entry. Choosing
 * a category or page sends a request through AppConstants.m_objProcessMessage. DisplayIPO reads
 * the list held in ProcessMessage.m_ipolist, fills the rows and selects the first entry shown. The
 * selection is kept as a key string in m_strSelectedIndexCode, and ShowScroll matches it against
 * each row's m_strRecNo to highlight that row, using a timer to cycle long keys.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLRILIN
{
	/// <summary>
	/// Summary description for frmIPO.
	/// </summary>
	public class frmIPO : System.Windows.Forms.Form
	{
		IPOPanel []paIPORows;
        private string[] m_strExch;
        private System.Windows.Forms.Panel paIPO;
		IPOPanel paHeaderPanel = new IPOPanel();
		private Data[] m_IPOList;
		public ImageButton ImgBtnConnectionStatus = new ImageButton();
		public GenLabel lblGenLabelStatusBar = new GenLabel();
        
        private System.Windows.Forms.Label lblErrorStatus;
		private System.Windows.Forms.Label lblExchange;
        
		/// <summary>
		/// Index of the 35-character piece of a long selected key that the next ShowScroll shows;
		/// it wraps to 0 after the last piece.
		/// </summary>
		private int m_nCount = 0;
        private Button btnView;
		public System.Windows.Forms.ComboBox chPage;
        private Label lblPg;
        public System.Windows.Forms.ComboBox cmbIPO;
        private Timer tmr_ScrollRows;

        /// <summary>
        /// Number of visible rows; the constructor, ClearIPO, DeSelectRow and ShowScroll all loop
        /// over this many panels, so paIPORows must keep this length.
        /// </summary>
        private int m_nNoOfRows = 8; 
		IXTETORLiteMenu mnuOdinLiteMenu = new IXTETORLiteMenu();

		/// <summary>
		/// First list index shown in the rows; DisplayIPO reads entries m_nCurrentIndex to
		/// m_nCurrentIndex+7, and a category change resets it to 0.
		/// </summary>
		private int m_nCurrentIndex = 0;
		private int m_nTempNoOfIPO = 0;
		/// <summary>
		/// Key of the selected IPO; empty means nothing is selected, which btnView_Click refuses
		/// with an alert.
		/// </summary>
		string m_strSelectedIndexCode = String.Empty;
		public bool m_bDownloadingData = false;
		/// <summary>
		/// Category code sent with IPO requests: Open 0, Upcoming 1, Close 2, which differs from
		/// the combo's item order; it is -1 until a category is chosen.
		/// </summary>
		private int m_nSelectedIPO = -1;
		//
		// Constructor
		//
		public frmIPO()
		{
            InitializeComponent();

			this.Menu = mnuOdinLiteMenu;
			mnuOdinLiteMenu.evtMenuClicked += new MenuClickEventHandler(mnuOdinLiteMenu_evtMenuClicked);
            
			this.m_strExch = Utilities.GetExchanges();
			
			Utilities.AddImageButton(this, ImgBtnConnectionStatus, "ViewOffline.bmp", 220, 253, 20, 20);
			ImgBtnConnectionStatus.Click += new System.EventHandler(ImgBtnConnectionStatus_Click);

			Utilities.AddStatusBarControl(this, lblGenLabelStatusBar);
			lblGenLabelStatusBar.Click += new System.EventHandler(lblGenLabelStatusBar_Click);

			this.paIPORows = new IPOPanel[m_nNoOfRows];
			for (int i = 0; i < m_nNoOfRows; i++)
			{
				this.paIPORows[i] = new IPOPanel();
			}
			
			// The header sits at y 0 and each row 16 px below the previous one, so the eight rows
			// land at 16, 32, ... 128 inside paIPO.
			int nTop = 0;
			this.paIPO.Controls.Add(this.paHeaderPanel);
			this.paHeaderPanel.Location = new System.Drawing.Point(0, nTop);
			this.paHeaderPanel.Size = new System.Drawing.Size(230, 20);
			this.paHeaderPanel.BringToFront();
			this.paHeaderPanel.BackColor = System.Drawing.SystemColors.Control;
			this.paHeaderPanel.SetData("", "IPO Name");
			nTop += 16;
			
			for(int i = 0; i < m_nNoOfRows; i++)
			{
				
				this.paIPO.Controls.Add(this.paIPORows[i]);
				this.paIPORows[i].Location = new System.Drawing.Point(0, nTop);
				this.paIPORows[i].Size = new System.Drawing.Size(230, 20);
				this.paIPORows[i].BringToFront();
                
				nTop = nTop + 16;
			}
		}

		public void ClearIPO()
		{
			if(this.paIPORows != null)
			{
				for(int i = 0; i < m_nNoOfRows; i++)
				{
					this.paIPORows[i].Clear();
				}			
			}
		}
		
		public void SelectRow(string f_strSelectedIndexCode)
		{
			m_strSelectedIndexCode = f_strSelectedIndexCode;
			ShowScroll();
		}

		private void EnableViewBtn()
		{
			this.btnView.Enabled = true;
		}
		
		public void SetErrorStatus(string f_strStatus)
		{
			this.lblErrorStatus.Text = f_strStatus;
		}

		public void DisplayIPO()
		{
			try
			{
				ClearIPO();
				m_strSelectedIndexCode = String.Empty;
				// m_IPOList is replaced on every call, and the selection key is reset first so an
				// old selection does not carry over into the refreshed rows.
				m_IPOList = ProcessMessage.m_ipolist.GetDataList();
				int nCount = m_IPOList.Length;
				IPO l_objIPO = new IPO();
				int j = 0;

				EnableViewBtn();
				m_nTempNoOfIPO = nCount;
				// Null entries are skipped without advancing j, so filled rows stay packed from
				// the top; with m_nCurrentIndex 0 and entry 2 null, rows show entries 0, 1, 3, 4,
				// 5, 6, 7 and the eighth row stays cleared.
				for(int i = m_nCurrentIndex; i < (m_nCurrentIndex+m_nNoOfRows); i++)
				{
					if(i < nCount)
					{
						if(m_IPOList[i] != null)
						{
							l_objIPO = (IPO)m_IPOList[i];
							this.paIPORows[j].SetData(l_objIPO.m_strKey, l_objIPO.m_strCompanyName);
							j++;
						}
					}
				}
				// Select the first row in the result
				
				if(m_IPOList.Length > 0)
				{
					// Highlights the first row shown by selecting its key; the guard keeps
					// m_nCurrentIndex inside the list.
					if (m_nCurrentIndex < m_IPOList.Length)
					{
						SelectRow(m_IPOList[m_nCurrentIndex].m_strKey);
					}
				}
				else
				{
					lblErrorStatus.Text = "No data";
				}
				
			}
			catch(Exception e)
			{
				AppConstants.WriteLog("frmIPO DisplayIPO " + e.ToString());
			}
		}
		
		private void mnuOdinLiteMenu_evtMenuClicked(object sender, MenuEventArgs e)
		{
			Utilities.ShowMenu("IPO", e.sMenuName);
		}

		//
		// Clean up any resources being used.
		//
		protected override void Dispose(bool disposing)
		{
            base.Dispose(disposing);
		}

        //
        // Designer implementation
        //
        void InitializeComponent()
        {
            this.paIPO = new System.Windows.Forms.Panel();
            this.lblErrorStatus = new System.Windows.Forms.Label();
            this.lblExchange = new System.Windows.Forms.Label();
            this.cmbIPO = new System.Windows.Forms.ComboBox();
            this.btnView = new Button();
            this.chPage = new System.Windows.Forms.ComboBox();
            this.lblPg = new Label();
            this.tmr_ScrollRows = new Timer();

            // 
            // paIPO
            //
            this.paIPO.BackColor = System.Drawing.Color.Transparent;
            this.paIPO.Location = new System.Drawing.Point(4, 18);
            this.paIPO.Size = new System.Drawing.Size(236, 175);

            //
            // lblErrorStatus
            //
            this.lblErrorStatus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.lblErrorStatus.Location = new System.Drawing.Point(152, 225);
            this.lblErrorStatus.Size = new System.Drawing.Size(72, 16);

            //
            // lblExchange
            //
            this.lblExchange.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblExchange.Location = new System.Drawing.Point(1, 201);
            this.lblExchange.Size = new System.Drawing.Size(32, 16);
            this.lblExchange.Text = "IPO:";

            // 
			// cmbIPO
			// 
            this.cmbIPO.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.cmbIPO.Items.Add("Open");
            this.cmbIPO.Items.Add("Close");
            this.cmbIPO.Items.Add("Upcoming");
			this.cmbIPO.Location = new System.Drawing.Point(40, 200);
			this.cmbIPO.Size = new System.Drawing.Size(88, 21);
			this.cmbIPO.SelectedIndexChanged += new System.EventHandler(this.cmbIPO_SelectedIndexChanged);

            //
            // btnView
            //
            this.btnView.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
            this.btnView.Location = new System.Drawing.Point(100, 225);
            this.btnView.Size = new System.Drawing.Size(40, 16);
            this.btnView.Text = "View";
            this.btnView.Click += new System.EventHandler(this.btnView_Click);

            //
            // chPage
            //
            this.chPage.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
            this.chPage.Items.Add("1");
			this.chPage.Location = new System.Drawing.Point(160, 198);
            this.chPage.Size = new System.Drawing.Size(72, 22);
            this.chPage.SelectedIndexChanged += new System.EventHandler(this.chPage_SelectedIndexChanged);

            //
            // lblPg
            //
            this.lblPg.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblPg.Location = new System.Drawing.Point(136, 198);
            this.lblPg.Size = new System.Drawing.Size(20, 18);
            this.lblPg.Text = "Pg";

            //
            // Timer tmr_ScrollRows
            //
            this.tmr_ScrollRows.Interval = 2000;
			this.tmr_ScrollRows.Tick += new System.EventHandler(this.tmr_ScrollRows_Tick);

            //
            // Form frmIPO
            //
            this.ClientSize = new System.Drawing.Size(240, 272);
            this.ControlBox = false;
            this.Controls.Add(this.chPage);
            this.Controls.Add(this.lblPg);
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.lblExchange);
            this.Controls.Add(this.cmbIPO);
            this.Controls.Add(this.lblErrorStatus);
            this.Controls.Add(this.paIPO);
            
            this.Text = "IPO";
			this.Load += new System.EventHandler(this.frmIPO_Load);

        }

        /// <summary>
        /// Disposes the scrolling timer before closing and clears the shared AppConstants.fIPO
        /// reference to this form.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
			tmr_ScrollRows.Dispose();
			this.Close();
			AppConstants.fIPO = null;
		}
		
		private void btnView_Click(object sender, System.EventArgs e)
        {
			if(m_strSelectedIndexCode.CompareTo(String.Empty) == 0)
			{
				AppConstants.ShowAlert("Select an IPO to view details", "MVMP");
				return;
			}

			// The IPO is looked up by key from the shared list rather than from m_IPOList, and the
			// details pane is placed as a non-top-level child inside this form at y 105.
			IPO l_objIPO = (IPO)ProcessMessage.m_ipolist.GetData(m_strSelectedIndexCode);
			
			frmIPODetails l_objfrmIPODetails = new frmIPODetails();
			l_objfrmIPODetails.TopLevel = false;
			l_objfrmIPODetails.Parent = this;
			l_objfrmIPODetails.Top = 105;
			l_objfrmIPODetails.Height = 170;
			l_objfrmIPODetails.SetData(l_objIPO);
			
			l_objfrmIPODetails.Show();
			l_objfrmIPODetails.BringToFront();
		}

		public void FillPageList(int f_nTotalNoOfPages)
		{
			this.chPage.Items.Clear();
			// Page items are the strings "1" to f_nTotalNoOfPages; a count of zero or less leaves
			// the page list empty.
			for(int i = 1;i<=f_nTotalNoOfPages;i++)
			{
				this.chPage.Items.Add(System.Convert.ToString(i));
			}
		}

		private void cmbIPO_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The old rows and highlight are cleared before the new request is sent, so entries
			// from the previous category are not left on screen.
			this.lblErrorStatus.Text = System.String.Empty;
			ClearIPO();
			DeSelectRow();
			m_nCurrentIndex = 0;
			
			//Calling Service request using ComboBox values
			if(cmbIPO.Text.Trim() == "Open")
			{
				m_nSelectedIPO = 0;
			}
			else if(cmbIPO.Text.Trim() == "Upcoming")
			{
				m_nSelectedIPO = 1;
			}
			else if(cmbIPO.Text.Trim() == "Close")
			{
				m_nSelectedIPO =2;
			}
			// A category change always asks for page 1; if the combo text matches none of the
			// three names, the previous code is sent again.
			AppConstants.m_objProcessMessage.SendIPORequest(System.Convert.ToString(m_nSelectedIPO), "1");
			
			AppConstants.m_strCurrentlySelectedForm = "IPO";
		}

		private void chPage_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// While m_bDownloadingData is true, a page change sends no request.
				if (!m_bDownloadingData)
				{
					PagewiseOnlineSearch();
				}
			}
			catch(Exception ex)
			{
				AppConstants.WriteLog("frmSymbolLookup cmbExchange_SelectedIndexChanged " + ex.ToString());
			}
		}

		private void PagewiseOnlineSearch()
		{
			try
			{
				// The status text is set even when offline, but the request for the chosen page
				// goes out only after an online login.
				this.lblErrorStatus.Text = "Searching online...";
				if (AppConstants.m_bOnlineLogin)
				{
					AppConstants.m_objProcessMessage.SendIPORequest(System.Convert.ToString(m_nSelectedIPO), this.chPage.Text);
				}
			}
			catch(Exception ex)
			{
				AppConstants.WriteLog("frmSymbolLookup PagewiseOnlineSearch " + ex.ToString());
			}
		}

		private void ShowScroll()
		{   
			try
			{
				for (int i = 0; i < m_nNoOfRows; i++)
				{
					// A row matches when its m_strRecNo equals the selected key and is non-empty,
					// so blank rows never highlight, even when no key is selected.
					if( (this.paIPORows[i].m_strRecNo.CompareTo(m_strSelectedIndexCode) == 0)
					&& (this.paIPORows[i].m_strRecNo.CompareTo(String.Empty) > 0))
					{
						// The timer is stopped first and restarted only for a long key, so
						// selecting a short key ends any cycling.
						tmr_ScrollRows.Enabled = false;
						//only if length of the string > 35, the horizontal scrolling is enabled
						if(m_strSelectedIndexCode.Length > 35)
						{
							string[] values = Utilities.SplitBySize(m_strSelectedIndexCode, 35);
							paIPORows[i].SetData(m_strSelectedIndexCode,values[m_nCount]);
							m_nCount = (m_strSelectedIndexCode.Length > 35) ? m_nCount+1 : 0;
							if(m_nCount == values.Length)
							{
								m_nCount = 0;
							}
							tmr_ScrollRows.Enabled = true;
						}
						
						this.paIPORows[i].BackColor = AppConstants.CONST_COLOR_SELECTION;
					}
					else
					{
						this.paIPORows[i].BackColor = System.Drawing.Color.White;
					}
				}
			}
			catch(System.Exception)
			{
			}
			
		}
		
		/// <summary>
		/// Only stops the scrolling timer; it does not dispose it.
		/// </summary>
		public void DisposeIPOTimer()
		{
            tmr_ScrollRows.Enabled = false;
		}

		private void ImgBtnConnectionStatus_Click(object sender, System.EventArgs e)
		{
			Utilities.GetCurrentMarketStatus();
		}

		private void lblGenLabelStatusBar_Click(object sender, System.EventArgs e)
		{
			Utilities.DisplayStatusBarTextInMessageBox(lblGenLabelStatusBar);
		}

		private void frmIPO_Load(object sender, System.EventArgs e)
		{
			// Setting index 2 (Upcoming) raises cmbIPO_SelectedIndexChanged, which sends the first
			// request for page 1 with code 1.
			cmbIPO.SelectedIndex = 2;			
			lblGenLabelStatusBar.LabelText = AppConstants.m_strStatusBarMsg;
			Utilities.ConnectionStatusUpdate(AppConstants.m_bOnlineLogin);
		}

		public void DeSelectRow()
		{
			for (int i = 0; i < m_nNoOfRows; i++)
			{
				this.paIPORows[i].BackColor = System.Drawing.Color.White;
			}
		}

		private void tmr_ScrollRows_Tick(object sender, System.EventArgs e)
		{
			ShowScroll();
		}
		
	}
}
