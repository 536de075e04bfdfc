/*
 * Shows mutual fund records in a fixed block of eight row panels under a header, for one of three
 * categories picked in cmbMutualFund: New Funds, NAV or AUM Report. A category change resets the
 * view and sets a request code. New Funds requests page 1 at once, while NAV and AUM Report wait
 * for Search, which checks the inputs first. DisplayMutualFund fills the rows from the shared
 * ProcessMessage.m_mutualfundlist and selects the first shown record through SelectRow. The
 * selected key in m_strSelectedIndexCode is what View and Add To PMS look up, and what ShowScroll
 * uses to highlight and scroll a row. Page combo changes send a paged request unless
 * m_bDownloadingData is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Net.Sockets;
using System.Threading;

namespace SOLRILIN
{
	public class frmMutualFund : System.Windows.Forms.Form
	{
		private MutualFundPanel		paHeaderPanel = new MutualFundPanel();
		/// <summary>
		/// Row panels created once in the constructor and reused for every refresh; the array
		/// length is m_nNoOfRows.
		/// </summary>
		private MutualFundPanel[]	paMutualFundRows;			
		private string[]			m_strExch;
		private System.Windows.Forms.Panel paMutualFund;
		private Data [] m_MutualFundList;
		private System.Windows.Forms.Label lblErrorStatus;
		private System.Windows.Forms.Label lblExchange;
		private System.Windows.Forms.Button btnView;
		public System.Windows.Forms.ComboBox chPage;
		private System.Windows.Forms.Label lblPg;
		public ImageButton			ImgBtnConnectionStatus = new ImageButton();
		public System.Windows.Forms.ComboBox cmbMutualFund;
		public GenLabel				lblGenLabelStatusBar = new GenLabel();
		/// <summary>
		/// Which piece of a long selected key ShowScroll shows next; it wraps back to 0 after the
		/// last piece.
		/// </summary>
		private int					m_nCount = 0;
		/// <summary>
		/// Drives the row array size, the layout loop and the size of the window shown by
		/// DisplayMutualFund.
		/// </summary>
		private int					m_nNoOfRows = 8;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.TextBox txtScheme;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblScheme;
		private System.Windows.Forms.Button btnSearch;
		private IXTETORLiteMenu mnuOdinLiteMenu = new IXTETORLiteMenu();
		/// <summary>
		/// List index of the first record shown; it is reset to 0 on every category change.
		/// </summary>
		private int		 m_nCurrentIndex		= 0;
		private int		m_nTempNoOfMFs			= 0;
        /// <summary>
        /// Key of the selected record; empty means nothing is selected, and View and Add To PMS
        /// then do nothing useful.
        /// </summary>
        private string  m_strSelectedIndexCode = string.Empty;
		/// <summary>
		/// While true, page combo changes send no request.
		/// </summary>
		public bool		 m_bDownloadingData		= false;
        /// <summary>
        /// Category code sent with each request: 0 for NAV, 1 for New Funds, 2 for AUM Report, and
        /// -1 until a category is chosen.
        /// </summary>
        private int		 m_nSelectedMF			= -1;
		private System.Windows.Forms.Timer tmr_ScrollRows;
		private System.Windows.Forms.Button btn_AddToPMS;
			
		public frmMutualFund()	{
			InitializeComponent();

			this.Menu = mnuOdinLiteMenu;
			mnuOdinLiteMenu.evtMenuClicked += new MenuClickEventHandler(mnuOdinLiteMenu_evtMenuClicked);

			m_strExch = Utilities.GetExchanges();

			Utilities.AddImageButton(this, ImgBtnConnectionStatus, "ViewOffline.bmp", 220, 253, 20, 20);
			this.ImgBtnConnectionStatus.Click += new EventHandler(ImgBtnConnectionStatus_Click);
			Utilities.AddStatusBarControl(this, lblGenLabelStatusBar);
			this.lblGenLabelStatusBar.Click +=new EventHandler(lblGenLabelStatusBar_Click);

			paMutualFundRows = new MutualFundPanel[m_nNoOfRows];

			for(int i = 0; i < m_nNoOfRows; ++i)
				paMutualFundRows[i] = new MutualFundPanel();

			// The header sits at top 0 and the rows start at 16 and step by 16, although each
			// panel is 20 high. Neighbours therefore overlap by 4 pixels, and the last row (top
			// 128) ends at 148 inside the 152-high panel.
			int nTop = 0;
			
			paMutualFund.Controls.Add(paHeaderPanel);
			paHeaderPanel.Location = new System.Drawing.Point(0, nTop); 
			paHeaderPanel.Size = new System.Drawing.Size(230, 20);
			paHeaderPanel.BringToFront();     
			paHeaderPanel.BackColor = System.Drawing.SystemColors.Control;  		
			paHeaderPanel.SetData("", "Mutual Fund");

			nTop += 16;
			for(int i = 0; i < m_nNoOfRows; ++i)
			{
				paMutualFund.Controls.Add(paMutualFundRows[i]);
				paMutualFundRows[i].Location = new System.Drawing.Point(0, nTop); 
				paMutualFundRows[i].Size = new System.Drawing.Size(230, 20);
				paMutualFundRows[i].BringToFront();     
			
				nTop += 16;
			}
		}

		/// <summary>
		/// Empties every row panel but leaves colours and the selected key as they are.
		/// </summary>
		public void ClearMutualFund()
		{
			if(paMutualFundRows != null)
			{
				for(int nPanelIndex = 0; nPanelIndex < m_nNoOfRows; ++nPanelIndex)
				{
					paMutualFundRows[nPanelIndex].Clear();
				}
			}
		}

		/// <summary>
		/// Only repaints the rows white; m_strSelectedIndexCode keeps its value.
		/// </summary>
		public void DeSelectRow()
		{			
			for(int i = 0; i < m_nNoOfRows; i++)
			{
				paMutualFundRows[i].BackColor=Color.White;
			}
		}

        /// <summary>
        /// Stores the key and repaints at once, so the matching row is highlighted without waiting
        /// for the timer.
        /// </summary>
        public void SelectRow(string f_strSelectedIndexCode)
		{
            m_strSelectedIndexCode = f_strSelectedIndexCode;			
			ShowScroll();
		}
        
		private void EnableViewBtn()
		{
			this.btnView.Enabled = true;
		}

		public void SetErrorStatus(string	f_strStatus)
		{
		   lblErrorStatus.Text = f_strStatus;
		}
		
		public void DisplayMutualFund()
		{
            try
			{
				ClearMutualFund();
				// Index 1 is "NAV" by the item order set in InitializeComponent, so only NAV lists
				// show Add To PMS.
				if(this.cmbMutualFund.SelectedIndex == 1)
					this.btn_AddToPMS.Visible = true;
                
				// Cleared before the refill so that an empty list or an exception leaves nothing
				// selected.
				this.m_strSelectedIndexCode = string.Empty;
				this.m_MutualFundList = ProcessMessage.m_mutualfundlist.GetDataList();
				int nNoRows = m_MutualFundList.Length;
				MutualFund  objMutualFund = new MutualFund();
				int j = 0;
				this.m_nTempNoOfMFs = m_MutualFundList.Length;
				
				// Shows up to eight records from m_nCurrentIndex. Null entries are skipped and j
				// only moves on filled rows, so the following records move up. With a 5-record
				// list, rows 0-4 are filled and rows 5-7 stay cleared.
				for(int i = m_nCurrentIndex; i < m_nCurrentIndex + m_nNoOfRows; ++i)
				{
					if(i < nNoRows)
					{
						if(m_MutualFundList[i] != null)
						{
							objMutualFund = (MutualFund)m_MutualFundList[i];
							paMutualFundRows[j].SetData(objMutualFund.m_strKey, objMutualFund.m_strSchemeName);
							++j;
						}
					}
                }
                // Selects the first record of the window and enables View.
                if(m_MutualFundList.Length > 0 && m_nCurrentIndex < m_MutualFundList.Length)
                {
                    SelectRow(((MutualFund)m_MutualFundList[m_nCurrentIndex]).m_strKey);
					this.btnView.Enabled = true;
				}				
            }
			catch (Exception e)
			{
                AppConstants.WriteLog("frmMutualFund DisplayMutualFund " + e.ToString());
            }
        }
		private void mnuOdinLiteMenu_evtMenuClicked(object sender, MenuEventArgs e)
		{
			Utilities.ShowMenu("Mutual Fund", e.sMenuName);
		}	

		#region Form Code
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}
		
		private void InitializeComponent()
		{
			this.paMutualFund = new System.Windows.Forms.Panel();
			this.lblErrorStatus = new System.Windows.Forms.Label();
			this.lblExchange = new System.Windows.Forms.Label();
			this.cmbMutualFund = new System.Windows.Forms.ComboBox();
			this.btnView = new System.Windows.Forms.Button();
			this.chPage = new System.Windows.Forms.ComboBox();
			this.lblPg = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.txtScheme = new System.Windows.Forms.TextBox();
			this.lblName = new System.Windows.Forms.Label();
			this.lblScheme = new System.Windows.Forms.Label();
			this.btnSearch = new System.Windows.Forms.Button();
			this.tmr_ScrollRows = new System.Windows.Forms.Timer();
			this.btn_AddToPMS = new System.Windows.Forms.Button();
			// 
			// paMutualFund
			// 
			this.paMutualFund.BackColor = System.Drawing.Color.Transparent;
			this.paMutualFund.Location = new System.Drawing.Point(4, 14);
			this.paMutualFund.Size = new System.Drawing.Size(236, 152);
			// 
			// lblErrorStatus
			// 
			this.lblErrorStatus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.lblErrorStatus.Location = new System.Drawing.Point(8, 168);
			this.lblErrorStatus.Size = new System.Drawing.Size(224, 14);
			// 
			// lblExchange
			// 
			this.lblExchange.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblExchange.Location = new System.Drawing.Point(1, 209);
			this.lblExchange.Size = new System.Drawing.Size(32, 16);
			this.lblExchange.Text = "MF:";
			// 
			// cmbMutualFund
			// 
			this.cmbMutualFund.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.cmbMutualFund.Items.Add("New Funds");
			this.cmbMutualFund.Items.Add("NAV");
			this.cmbMutualFund.Items.Add("AUM Report");
			this.cmbMutualFund.Location = new System.Drawing.Point(40, 208);
			this.cmbMutualFund.Size = new System.Drawing.Size(80, 21);
			this.cmbMutualFund.SelectedIndexChanged += new System.EventHandler(this.cmbMutualFund_SelectedIndexChanged);
			// 
			// btnView
			// 
			this.btnView.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnView.Location = new System.Drawing.Point(183, 208);
			this.btnView.Size = new System.Drawing.Size(56, 16);
			this.btnView.Text = "View";
			this.btnView.Click += new System.EventHandler(this.btnView_Click);
			// 
			// chPage
			// 
			this.chPage.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
			this.chPage.Items.Add("1");
			this.chPage.Location = new System.Drawing.Point(40, 232);
			this.chPage.Size = new System.Drawing.Size(80, 22);
			this.chPage.SelectedIndexChanged += new System.EventHandler(this.chPage_SelectedIndexChanged);
			// 
			// lblPg
			// 
			this.lblPg.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblPg.Location = new System.Drawing.Point(0, 234);
			this.lblPg.Size = new System.Drawing.Size(40, 18);
			this.lblPg.Text = "Page";
			// 
			// txtName
			// 
			this.txtName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.txtName.Location = new System.Drawing.Point(41, 184);
			this.txtName.Size = new System.Drawing.Size(79, 21);
			this.txtName.Text = "";
			// 
			// txtScheme
			// 
			this.txtScheme.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.txtScheme.Location = new System.Drawing.Point(176, 184);
			this.txtScheme.Size = new System.Drawing.Size(64, 21);
			this.txtScheme.Text = "";
			// 
			// lblName
			// 
			this.lblName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblName.Location = new System.Drawing.Point(0, 184);
			this.lblName.Size = new System.Drawing.Size(40, 24);
			this.lblName.Text = "Name";
			// 
			// lblScheme
			// 
			this.lblScheme.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblScheme.Location = new System.Drawing.Point(122, 184);
			this.lblScheme.Size = new System.Drawing.Size(52, 24);
			this.lblScheme.Text = "Scheme";
			// 
			// btnSearch
			// 
			this.btnSearch.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnSearch.Location = new System.Drawing.Point(121, 208);
			this.btnSearch.Size = new System.Drawing.Size(56, 16);
			this.btnSearch.Text = "Search";
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// tmr_ScrollRows
			// 
			this.tmr_ScrollRows.Interval = 2000;
			this.tmr_ScrollRows.Tick += new System.EventHandler(this.tmr_ScrollRows_Tick);
			// 
			// btn_AddToPMS
			// 
			this.btn_AddToPMS.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
			this.btn_AddToPMS.Location = new System.Drawing.Point(120, 232);
			this.btn_AddToPMS.Size = new System.Drawing.Size(120, 16);
			this.btn_AddToPMS.Text = "Add To PMS";
			this.btn_AddToPMS.Visible = false;
			this.btn_AddToPMS.Click += new System.EventHandler(this.btn_AddToPMS_Click);
			// 
			// frmMutualFund
			// 
			this.ClientSize = new System.Drawing.Size(240, 272);
			this.ControlBox = false;
			this.Controls.Add(this.btn_AddToPMS);
			this.Controls.Add(this.btnSearch);
			this.Controls.Add(this.lblScheme);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtScheme);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.chPage);
			this.Controls.Add(this.lblPg);
			this.Controls.Add(this.btnView);
			this.Controls.Add(this.lblExchange);
			this.Controls.Add(this.cmbMutualFund);
			this.Controls.Add(this.lblErrorStatus);
			this.Controls.Add(this.paMutualFund);
			this.Text = "MutualFund";
			this.Load += new System.EventHandler(this.frmMutualFund_Load);

		}
		#endregion 
		
		/// <summary>
		/// Looks up the selected record by key and opens an embedded child form (TopLevel false)
		/// whose detail layout depends on the category. NAV uses mode 5, New Funds uses mode 7, and
		/// AUM Report uses frmFundDetails placed lower on the form.
		/// </summary>
		private void btnView_Click(object sender, System.EventArgs e)
		{
            if (this.m_strSelectedIndexCode.CompareTo(string.Empty) == 0)
            {
				AppConstants.ShowAlert("No records to view details", "MVMP");
                return;
            }
			MutualFund				objMutualFund = (MutualFund)(ProcessMessage.m_mutualfundlist.GetData(this.m_strSelectedIndexCode));			
			if (objMutualFund == null)
				return;
			frmMutualFundDetails frmfMutualFund = new frmMutualFundDetails();
			frmfMutualFund.TopLevel = false;
			frmfMutualFund.Parent= this;
			frmfMutualFund.Top=35;
			frmfMutualFund.Height = 220;
			
			if(this.cmbMutualFund.Text.Trim().Equals("NAV"))
			{
				frmfMutualFund.SetData(objMutualFund, 5);
				
				frmfMutualFund.Show();
				frmfMutualFund.BringToFront();
			}
			else if(this.cmbMutualFund.Text.Trim().Equals("New Funds"))
			{
				frmfMutualFund.SetData(objMutualFund, 7);
				frmfMutualFund.Show();
				frmfMutualFund.BringToFront();
			}
			else if(this.cmbMutualFund.Text.Trim().Equals("AUM Report"))
			{
				frmFundDetails objMutualFundDetails = new frmFundDetails();
				objMutualFundDetails.TopLevel = false;
				objMutualFundDetails.Parent= this;
				objMutualFundDetails.Top=110;
				objMutualFundDetails.Height = 160;
				objMutualFundDetails.SetData(objMutualFund);
				objMutualFundDetails.Show();    
				objMutualFundDetails.BringToFront();
			}
		}

		/// <summary>
		/// Adds the page numbers "1" to the given count; a count of 0 or less leaves the list
		/// empty.
		/// </summary>
		public void FillPageList(int f_nTotalNoOfPages)
		{
			chPage.Items.Clear();
			for(int i=1; i<=f_nTotalNoOfPages; i++)
			{
				chPage.Items.Add(Convert.ToString(i));
			}
		}

		/// <summary>
		/// Clears the rows, filters, page list and current index so nothing from the previous
		/// category stays shown or selectable.
		/// </summary>
		private void cmbMutualFund_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		   this.lblErrorStatus.Text = string.Empty;
		   ClearMutualFund();
		   DeSelectRow();

		   this.m_nCurrentIndex = 0;
		   this.txtName.Text = string.Empty;		   
		   this.txtScheme.Text = string.Empty;		   
		   this.chPage.Items.Clear();

		   if(this.cmbMutualFund.Text.Trim() == "NAV")
		   {			
			   this.m_nSelectedMF = 0;
			   this.lblScheme.Text = "Scheme";
			   this.lblName.Visible = true;
			   this.lblScheme.Visible = true;
			   this.txtName.Visible = true;
			   this.txtScheme.Visible = true;
			   this.btnSearch.Visible = true;
		       this.btnSearch.Enabled = true;
			   this.btnView.Enabled = false;		   
		   }
		   else if(this.cmbMutualFund.Text.Trim() == "AUM Report")
		   {
			   this.m_nSelectedMF = 2;
			   // For AUM Report the second text box is relabelled and takes the month-year text
			   // that btnSearch_Click checks with CheckDate.
			   this.lblScheme.Text = "Date";
			   this.lblName.Visible = true;
			   this.lblScheme.Visible = true;
			   this.txtName.Visible = true;
			   this.txtScheme.Visible = true;
			   this.btnSearch.Visible = true;
		       this.btnSearch.Enabled = true;
			   this.btnView.Enabled = false;
			   this.btn_AddToPMS.Visible = false;
		   }
		   else if(this.cmbMutualFund.Text.Trim() == "New Funds")
		   {
			   this.m_nSelectedMF = 1;
			   this.btnSearch.Visible = false;
		       this.btnSearch.Enabled = false;
			   this.lblName.Visible = false;
			   this.lblScheme.Visible = false;
			   this.txtName.Visible = false;
			   this.txtScheme.Visible = false;
			   this.txtName.Text = string.Empty;		   
			   this.txtScheme.Text = string.Empty;
			   this.btn_AddToPMS.Visible = false;
			   // New Funds has no filters, so page 1 is requested at once with empty name and
			   // scheme.
			   AppConstants.m_objProcessMessage.SendMutualFundRequest(this.m_nSelectedMF.ToString(), "1", this.txtName.Text, this.txtScheme.Text);
		   }
		   AppConstants.m_strCurrentlySelectedForm = "Mutual Fund";
		}

		/// <summary>
		/// Requests the chosen page with the current category and filters, except while data is
		/// downloading.
		/// </summary>
		private void chPage_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(!this.m_bDownloadingData)
					this.PagewiseOnlineSearch();				
			}
			catch (Exception e1)
			{
				AppConstants.WriteLog("frmSymbolLookup cmbExchange_SelectedIndexChanged " + e1.ToString());
			}		
		}

        /// <summary>
        /// Highlights the row whose record number equals the selected key and is not empty, and
        /// paints the other rows white. The timer is switched off first and back on only while a
        /// key longer than 35 characters is shown. In that case the row text is replaced by piece
        /// m_nCount of the split key, so with three pieces the text cycles 0, 1, 2, 0. Any
        /// exception is ignored.
        /// </summary>
        void ShowScroll()
        {
            try
            {
                for (int i = 0; i < m_nNoOfRows; i++)
                {
                    if (paMutualFundRows[i].m_strRecNo.CompareTo(this.m_strSelectedIndexCode) == 0 &&
						paMutualFundRows[i].m_strRecNo.CompareTo(string.Empty) > 0)
                    {
                        this.tmr_ScrollRows.Enabled = false;
                        if (this.m_strSelectedIndexCode.Length > 35)
                        {
                            string[] strOutValue = Utilities.SplitBySize(m_strSelectedIndexCode, 35);
                            paMutualFundRows[i].SetData(m_strSelectedIndexCode, strOutValue[m_nCount]);
                            m_nCount++;
                            if (m_nCount == strOutValue.Length)
                            {
                                m_nCount = 0;
                            }
                            this.tmr_ScrollRows.Enabled = true;
                        }
                        (paMutualFundRows[i]).BackColor = AppConstants.CONST_COLOR_SELECTION;
                    }
                    else (paMutualFundRows[i]).BackColor = Color.White;
                }
            }
            catch (Exception)
            {
            }
        }
		/// <summary>
		/// The status text changes even when offline, but a request is sent only when
		/// m_bOnlineLogin is set.
		/// </summary>
		private void PagewiseOnlineSearch()
		{
			try
			{
				this.lblErrorStatus.Text = "Searching online...";
				if(AppConstants.m_bOnlineLogin)
					AppConstants.m_objProcessMessage.SendMutualFundRequest(this.m_nSelectedMF.ToString(), this.chPage.Text, 
						this.txtName.Text, this.txtScheme.Text);				
			}
			catch (Exception e1)
			{
				AppConstants.WriteLog("frmSymbolLookup PagewiseOnlineSearch " + e1.ToString());
			}
		}
		
		private void ImgBtnConnectionStatus_Click(object sender, System.EventArgs e)
		{
			Utilities.GetCurrentMarketStatus();
		}

		private void lblGenLabelStatusBar_Click(object sender, System.EventArgs e)
		{
			Utilities.DisplayStatusBarTextInMessageBox(this.lblGenLabelStatusBar);
		}
		/// <summary>
		/// Only stops the scroll timer; the timer object is not disposed here.
		/// </summary>
		public void DisposeMFTimer()
		{
			this.tmr_ScrollRows.Enabled = false;
		}
		/// <summary>
		/// Setting index 0 selects New Funds and fires cmbMutualFund_SelectedIndexChanged, which
		/// sends the first request.
		/// </summary>
		private void frmMutualFund_Load(object sender, System.EventArgs e)
		{
			this.cmbMutualFund.SelectedIndex=0;
			lblGenLabelStatusBar.LabelText = AppConstants.m_strStatusBarMsg;
			Utilities.ConnectionStatusUpdate(AppConstants.m_bOnlineLogin);
		}

		/// <summary>
		/// NAV needs a name and AUM Report needs a date that passes CheckDate. Both always ask for
		/// page 1, and nothing is sent for New Funds.
		/// </summary>
		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			if(this.cmbMutualFund.Text.Trim().Equals("NAV"))
			{
				if(this.txtName.Text.Trim().Equals(string.Empty))
				{
					AppConstants.ShowAlert("Enter name to search for Mutual fund.", "MVMP");
					return;
				}
				Utilities.DisplayStatusBar("Searching...");
				AppConstants.m_objProcessMessage.SendMutualFundRequest(this.m_nSelectedMF.ToString(), "1", 
					this.txtName.Text, this.txtScheme.Text);
			}
			else if(this.cmbMutualFund.Text.Trim().Equals("AUM Report"))
			{
				if(this.txtScheme.Text.Trim().Equals(string.Empty))
				{
					AppConstants.ShowAlert("Enter date(mmm-yyyy) to search for Mutual fund.", "MVMP");
					return;
				}
				if(!CheckDate(this.txtScheme.Text.Trim()))
				{
					AppConstants.ShowAlert("Enter date(mmm-yyyy) to search for Mutual fund.", "MVMP");
					return;
				}
				Utilities.DisplayStatusBar("Searching...");
				AppConstants.m_objProcessMessage.SendMutualFundRequest(this.m_nSelectedMF.ToString(), "1", 
					this.txtName.Text, this.txtScheme.Text);
			}
		}

		/// <summary>
		/// Expects a three-letter month known to Utilities.GetMonthIndex, then any one character,
		/// then exactly four characters. An 8-character input such as "Mar" plus a separator and
		/// four digits passes. A 7-character one fails because Substring(4) leaves only three.
		/// Inputs shorter than five characters make Substring throw, which returns false. The year
		/// characters are not checked for digits.
		/// </summary>
		private bool CheckDate(string f_strDate)
		{
			try
			{
				if(f_strDate.Length == 0)
					return false;
					
				string strMonth = f_strDate.Substring(0,3);
				string strValidMonthIndex = Utilities.GetMonthIndex(strMonth);
				if(strValidMonthIndex.Equals("-1"))
				{  
					return false;
				}
				string strYear = f_strDate.Substring(4);
				if(strYear.Length != 4)
					return false;
			}
			catch(Exception)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Every 2 seconds re-runs ShowScroll to move a long key's text on to its next piece.
		/// </summary>
		private void tmr_ScrollRows_Tick(object sender, System.EventArgs e)
		{
			ShowScroll();
		}

		/// <summary>
		/// Opens the PMS form, then hands it the selected scheme as name, key, mutual fund segment
		/// and "1" through LoadScrip.
		/// </summary>
		private void btn_AddToPMS_Click(object sender, System.EventArgs e)
		{
			if (this.m_strSelectedIndexCode.CompareTo(string.Empty) == 0)
				return;
			Utilities.ShowForm("PMS");			
			MutualFund objMutualFund = (MutualFund)(ProcessMessage.m_mutualfundlist.GetData(this.m_strSelectedIndexCode));			
			string [] strArr = new string[4];
			strArr[0] = objMutualFund.m_strSchemeName;
			strArr[1] = objMutualFund.m_strKey;
			strArr[2] = Convert.ToString(AppConstants.SEGMENT_MUTUALFUND);
			strArr[3] = "1";
			AppConstants.fPMSEntry.LoadScrip(strArr);
		}		
	}
}
