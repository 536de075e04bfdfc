/*
 * A Windows Forms screen that lists price alerts, one alert per row, and lets the user select,
 * remove or modify one. The constructor builds a header and a fixed pool of rows inside a panel.
 * OpenFor loads the alert data, and DisplayAlertProfile turns each scrip's alert table into text
 * lines through getAlertDesc and getOperator. The selected row's text is the key that Remove and
 * Modify match against freshly generated text, and GetAlertDirection reads the condition code back
 * out of that text. DisplayAlertProfile and the page combo handler share the paging state.
 */
using System; 
using System.Drawing;
using System.Windows.Forms;

namespace SOLRILIN
{
	public class frmAlertProfile : Form
	{
		/// <summary>
		/// Fixed pool of display rows, created once in the constructor and reused on every redraw;
		/// its length is m_nNoOfRows.
		/// </summary>
		private AlertProfilePanel[] paProfileRows;
		private Panel paExchange;
		private AlertProfilePanel paHeaderPanel = new AlertProfilePanel();
		public ImageButton ImgBtnConnectionStatus = new ImageButton();
		private Label lblPg;
		private Button btnRemove;
		public GenLabel lblGenLabelStatusBar = new GenLabel();
		private Profile m_objProfile;
		/// <summary>
		/// Scrips being shown. Each entry's htAlerts table is keyed by a condition code and holds
		/// an alert price. OpenFor sets it, and a removal refreshes it.
		/// </summary>
		private TagData[] m_objTagData;
		private TagData[] m_objTagDataTemp;
		/// <summary>
		/// Rows per page. It also sizes paProfileRows and the panel layout, so changing it changes
		/// both paging and layout.
		/// </summary>
		private int m_nNoOfRows = 15;
		private int m_nNoOfScrips = 0;
		private IXTETORLiteMenu mnuOdinLiteMenu = new IXTETORLiteMenu();
		private string m_strCurrentProfile =  string.Empty;
		/// <summary>
		/// Index into m_objTagData of the first scrip on the current page.
		/// </summary>
		private int m_nCurrentIndex = 0;
		private int m_nCurrentPage = 1;
		private int m_nMaxPage = 0;
		/// <summary>
		/// Text of the highlighted alert row. Remove and Modify use it as their lookup key.
		/// </summary>
		private string m_strSelectedIndexCode = string.Empty;
		private string m_strSourceForm = string.Empty;
		private string m_strCurrentPage = string.Empty;
		private ComboBox cmbPg;
		private ImageButton ImgBtnUp = new ImageButton();
		/// <summary>
		/// Once the user picks a page, DisplayAlertProfile stops rebuilding the page list, so the
		/// combo's selection is not reset.
		/// </summary>
		private bool m_bPgChanged = false;
		private Button btnModify;
		
		public frmAlertProfile()
		{
			InitializeComponent();			
			Menu = mnuOdinLiteMenu;
			this.mnuOdinLiteMenu.evtMenuClicked +=new MenuClickEventHandler(mnuOdinLiteMenu_evtMenuClicked);
			Utilities.AddImageButton(this,this.ImgBtnConnectionStatus,
				"ViewOffline.bmp",220,253,
                20, 20);
			this.ImgBtnConnectionStatus.Click +=new EventHandler(ImgBtnConnectionStatus_Click);
			Utilities.AddStatusBarControl(this,this.lblGenLabelStatusBar);
			this.lblGenLabelStatusBar.Click += new System.EventHandler(this.lblGenLabelStatusBar_Click);
			paProfileRows = new AlertProfilePanel[m_nNoOfRows];
			for(int nLoopIndex=0;nLoopIndex<m_nNoOfRows;nLoopIndex++)
			{
				paProfileRows[nLoopIndex] = new AlertProfilePanel();
			}			
			int nBottom = 0;
			paExchange.Controls.Add(paHeaderPanel);
			paHeaderPanel.Location = new System.Drawing.Point(0,nBottom);
            paHeaderPanel.Size = new System.Drawing.Size(236, 15);
			paHeaderPanel.BringToFront();
			paHeaderPanel.BackColor = SystemColors.Control;
			paHeaderPanel.SetData(string.Empty,"Scrips");			
			// Rows are 15 px high but advance by 14, so neighbours overlap by one pixel. The
			// header sits at y=0, the first row at 14 and the fifteenth at 210.
			nBottom+=14;
			for(int nLoopIndex=0;nLoopIndex<m_nNoOfRows;nLoopIndex++)
			{
				paExchange.Controls.Add(paProfileRows[nLoopIndex]);
				paProfileRows[nLoopIndex].Location = new System.Drawing.Point(0,nBottom);
                paProfileRows[nLoopIndex].Size = new System.Drawing.Size(236, 15);
				paProfileRows[nLoopIndex].BringToFront();
				nBottom+=14;
			}
		}			
		public void SetSource(string f_strSourceForm)
		{
			this.m_strSourceForm = f_strSourceForm;
		}
		public void SetCurrentPage(string f_strPageName)
		{
			this.m_strCurrentPage = f_strPageName;
		}		
		public void ClearTickerProfile()
		{
			if(paProfileRows !=null)
			{				
				for(int nLoop=0;nLoop<m_nNoOfRows;nLoop++)
				{
					paProfileRows[nLoop].Clear();
				}
			}
		}		
		public void FillPageList(int f_nTotalNoOfPages)
		{
			cmbPg.Items.Clear();
			for(int nLoop=1;nLoop<=f_nTotalNoOfPages;nLoop++)
			{
				cmbPg.Items.Add(Convert.ToString(nLoop));
			}
			// The page is derived from the first index, for example index 30 with 15 rows gives
			// page 3.
			cmbPg.Text = Convert.ToString((m_nCurrentIndex/m_nNoOfRows)+1);
		}		
		public void SelectRow(string f_strSelectedIndexCode)
		{
			m_strSelectedIndexCode = f_strSelectedIndexCode;
			for(int nNoOfRows = 0; nNoOfRows<m_nNoOfRows; nNoOfRows++)
			{
				// A row is highlighted only when its record number equals the code and is
				// non-empty, so an empty selection never highlights cleared rows.
				if(paProfileRows[nNoOfRows].m_strRecNo.CompareTo(f_strSelectedIndexCode) ==0 
					&& paProfileRows[nNoOfRows].m_strRecNo.CompareTo(string.Empty) >0)
					paProfileRows[nNoOfRows].BackColor = AppConstants.CONST_COLOR_SELECTION;
				else
					paProfileRows[nNoOfRows].BackColor = Color.White;
			}
		}
		public void DisplayAlertProfile()
		{
			try
			{
				// Rows are cleared first, so a shorter list leaves no stale lines from the
				// previous draw.
				ClearTickerProfile();
				if(m_objTagData==null)
					return;

				m_nNoOfScrips = m_objTagData.Length;
				if(m_nNoOfScrips == 0)
				{				
                    return;
				}
				TagData objTagData = new TagData();
				int nRowPos = 0;
				// Up to m_nNoOfRows scrips are walked from m_nCurrentIndex. One scrip can yield
				// several lines, and nRowPos stops filling once every row is used, so later scrips
				// on that page may not appear.
				for(int nLoopIndex=m_nCurrentIndex; nLoopIndex <(m_nCurrentIndex+m_nNoOfRows);nLoopIndex++)
				{
					if(nLoopIndex < m_nNoOfScrips)
					{
						objTagData = m_objTagData[nLoopIndex];
                        if (objTagData.htAlerts.Count > 0)
                        {
                            string[] strAlertDesc = getAlertDesc(objTagData);
                            for (int i = 0; i < strAlertDesc.Length && nRowPos < m_nNoOfRows; i++)
                            {
                                paProfileRows[nRowPos].SetData(strAlertDesc[i], strAlertDesc[i]);
                                nRowPos++;
                                // Each placed line is selected in turn, so after the loop the last
                                // placed row is highlighted and becomes m_strSelectedIndexCode.
                                SelectRow(strAlertDesc[i]);
                            }
                        }
					}					
				}										
				// Pages are counted by scrips, not by alert lines. For example, 31 scrips at 15
				// rows gives 31/15 = 2 with remainder 1, so 3 pages.
				if(m_nNoOfScrips <= m_nNoOfRows)
					m_nMaxPage = 1;
				else
				{
					m_nMaxPage = m_nNoOfScrips / m_nNoOfRows;
					if(m_nNoOfScrips % m_nNoOfRows >0)
						m_nMaxPage++;
				}
				if(m_nNoOfScrips == 0)
				{
					lblPg.Text = "No Profile";
					cmbPg.Items.Clear();
				}
				else
				{
					lblPg.Text = "Pg "+ Convert.ToString((m_nCurrentIndex/m_nNoOfRows)+1) + " / " + Convert.ToString(m_nMaxPage);
					if(m_bPgChanged == false)
						FillPageList(m_nMaxPage);
				}
				
			}
			catch(Exception ex)
			{
				AppConstants.WriteLog("frmProfile RefreshTickerProfile " + ex.ToString());
			}			
		}		
		
		private string[] getAlertDesc(TagData f_objTagData)
		{
            int nNoOfAlerts = 0;
            // Holds at most three lines per scrip. The result is copied into an array trimmed to
            // the count actually produced.
            string[] strTag = new string[3];

            TagData objTagData = f_objTagData;
            foreach (string strKey in objTagData.htAlerts.Keys)
            {
                string strPrice = Utilities.GetPrice(Convert.ToDouble(objTagData.htAlerts[strKey]), Convert.ToInt32(objTagData.m_strLTP), false);
                // Each line reads description, " LTP ", operator, then the price. The LTP,
                // converted to an int, goes to Utilities.GetPrice as its second argument.
                strTag[nNoOfAlerts] = objTagData.m_strScripDesc + " LTP " + getOperator(strKey) + strPrice;
                nNoOfAlerts++;
            }

            string[] strDispAlert = new string[nNoOfAlerts];
            for (int i = 0; i < nNoOfAlerts; i++)
            {
                strDispAlert[i] = strTag[i];

            }
            return strDispAlert;
		}

        private string getOperator(string strpCondition)
        {
            // Key 10 maps to ">" and 11 to "<". Any other number maps to "=", and a non-numeric
            // key makes Convert.ToInt32 throw.
            switch (Convert.ToInt32(strpCondition))
            {
                case 10:
                    return "> ";
                    
                case 11:
                    return "< ";

                default:
                    return "= ";
            }
        }
		private void mnuOdinLiteMenu_evtMenuClicked(object sender, MenuEventArgs e)
		{
			Utilities.ShowMenu(m_strCurrentPage,e.sMenuName);
		}
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			this.paExchange = new System.Windows.Forms.Panel();
			this.lblPg = new System.Windows.Forms.Label();
			this.btnRemove = new System.Windows.Forms.Button();
			this.cmbPg = new System.Windows.Forms.ComboBox();
			this.btnModify = new System.Windows.Forms.Button();
			this.paExchange.BackColor = System.Drawing.Color.Transparent;
            this.paExchange.Location = new System.Drawing.Point(1, 0);
            this.paExchange.Size = new System.Drawing.Size(238, 234);
            this.lblPg.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular);
            this.lblPg.Location = new System.Drawing.Point(176, 239);
            this.lblPg.Size = new System.Drawing.Size(24, 16);
			this.lblPg.Visible = false;
            this.btnRemove.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular);
            this.btnRemove.Location = new System.Drawing.Point(126, 235);
            this.btnRemove.Size = new System.Drawing.Size(47, 16);
            this.btnRemove.Text = "Remove";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            this.cmbPg.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular);
            this.cmbPg.Location = new System.Drawing.Point(200, 235);
            this.cmbPg.Size = new System.Drawing.Size(40, 21);
			this.cmbPg.Visible = false;
			this.cmbPg.SelectedIndexChanged += new System.EventHandler(this.cmbPg_SelectedIndexChanged);
            this.btnModify.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular);
            this.btnModify.Location = new System.Drawing.Point(68, 235);
            this.btnModify.Size = new System.Drawing.Size(47, 16);
            this.btnModify.Text = "Modify";
			this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            this.ClientSize = new System.Drawing.Size(240, 272);
            this.ControlBox = false;
                        
            this.Controls.Add(this.btnModify);
            this.Controls.Add(this.cmbPg);
            this.Controls.Add(this.btnRemove);          
			this.Controls.Add(this.lblPg);
            this.Controls.Add(this.paExchange);
            this.Text = "Alert Profile";
            this.Load += new System.EventHandler(this.frmTickerProfile_Load);
		}
				

		#region "Methods"

		private void ImgBtnConnectionStatus_Click(object sender, System.EventArgs e)
		{
			Utilities.GetCurrentMarketStatus();
		}

		private void lblGenLabelStatusBar_Click(object sender, System.EventArgs e)
		{			
			Utilities.DisplayStatusBarTextInMessageBox(lblGenLabelStatusBar);			
		}

		private void frmTickerProfile_Load(object sender, System.EventArgs e)
		{
			lblGenLabelStatusBar.LabelText=AppConstants.m_strStatusBarMsg;
			Utilities.ConnectionStatusUpdate(AppConstants.m_bOnlineLogin);
		}
		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			// With nothing selected, the handler returns before any lookup.
			if(m_strSelectedIndexCode.Trim().Equals(string.Empty)||
				m_objTagData.Length<=0)
				return;
			if(!m_strSourceForm.Equals(string.Empty))
			{
				if(m_objTagData==null || m_objTagData.Length==0)
					return;
				
				TagData objTag = null;
				m_objTagDataTemp = new TagData[m_objTagData.Length-1];
				for(int i=0;i<m_objTagData.Length;i++)
				{
                    // Each scrip's alert text is regenerated and compared with the selection. The
                    // break exits only the inner loop, so if two scrips produce the same text, the
                    // later one is used.
                    foreach (string strAlertDesc in getAlertDesc(m_objTagData[i]))
                    {
                        if (strAlertDesc.Equals(m_strSelectedIndexCode))
                        {
                            objTag = m_objTagData[i];
                            break;
                        }
                    }
				}
				if(objTag ==null)
					return;

				Utilities.DisplayStatusBar("Removing...");
                
                // The condition code is recovered from the selected text by checking ">" first,
                // then "<", then "=", giving "10", "11" or "12".
                AppConstants.m_strRequestString = GetAlertDirection(m_strSelectedIndexCode);
                
                AppConstants.m_objProcessMessage.SendAddOrRemoveAlertRequest(Convert.ToInt32(objTag.m_nSegmentId), Convert.ToInt32(objTag.m_nInstrumentId), objTag.m_strKeyOfData, Convert.ToInt32(AppConstants.m_strRequestString), objTag.m_nPrice, 2);
                // Reloads from the shared profile list and redraws, so the list reflects the
                // removal request.
                m_objTagData = ProcessMessage.m_profilelist.getAlertsProfile();
                DisplayAlertProfile();
				
			}
		}
        private string GetAlertDirection(string f_strScripDesc)
        {         
            // IndexOf greater than zero ignores a symbol at position 0. Since the description
            // comes first, the operator is never at position 0.
            if (f_strScripDesc.IndexOf(">") > 0)
                return "10";
            else if (f_strScripDesc.IndexOf("<") > 0)
                return "11";
            else if (f_strScripDesc.IndexOf("=") > 0)
                return "12";
            else
                return "";
            
        }

		private void cmbPg_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// With a single page of data, page changes are ignored.
			if(m_nNoOfScrips <= m_nNoOfRows)
				return;
			int nSelectedPgNo = cmbPg.SelectedIndex+1;
			// Movement is relative to the current page. For example, going from page 1 to page 3
			// at 15 rows adds 30 to m_nCurrentIndex.
			int nDivider = nSelectedPgNo - m_nCurrentPage;
			if(nDivider == 0)
				return;
			m_nCurrentIndex = m_nCurrentIndex + (nDivider * m_nNoOfRows);
			if(m_nCurrentIndex < 0)
				m_nCurrentIndex = 0;
			// An index past the data wraps back to the first page.
			if(m_nCurrentIndex >= m_nNoOfScrips)
				m_nCurrentIndex = 0;
			// Only the index and page are updated here. The rows change on the next
			// DisplayAlertProfile call.
			m_bPgChanged = true;
			Utilities.DisplayStatusBar("Loading...");
			m_nCurrentPage = nSelectedPgNo;
			Utilities.DisplayStatusBar(string.Empty);
		}

		#endregion
		
		public void OpenFor(string f_strFormName)
		{
			// Only "Alerts" loads data and shows Modify. Any other name leaves the form as it was.
			if(f_strFormName.Equals("Alerts"))
			{
				m_strCurrentProfile = string.Empty;
				m_objTagData = ProcessMessage.m_profilelist.getAlertsProfile();
				btnModify.Visible = true;
				this.Text = "Alerts";
			}		
		}

		private void btnModify_Click(object sender, System.EventArgs e)
		{
            if (m_strSelectedIndexCode.Trim().Equals(string.Empty))
            {
                AppConstants.ShowAlert("Select a scrip to modify an alert", "MVMP");
                return;
            }
            TagData objTag = null;
            // Same text-matching lookup as Remove, so the selected line must still be produced by
            // the current data.
            for (int i = 0; i < m_objTagData.Length; i++)
            {
                foreach (string strAlertDesc in getAlertDesc(m_objTagData[i]))
                {
                    if (strAlertDesc.Equals(m_strSelectedIndexCode))
                    {
                        objTag = m_objTagData[i];
                        break;
                    }
                }
            }
            if (objTag != null)
            {
                // The add/modify form is shown first, then given the matched scrip and the
                // selected line to prefill.
                Utilities.ShowForm("Add/Modify Alerts");
                AppConstants.fNewPriceAlert.LoadScrip(objTag);
                AppConstants.fNewPriceAlert.LoadForModifyAlert(m_strSelectedIndexCode);
            }
		}
	}
}
