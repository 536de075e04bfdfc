/*
 * Shows a list of index quotes in a fixed grid of row panels built in code, in one of two layouts
 * chosen by ChangeLayout. In the exchange layout the list is paged locally with the Up button. In
 * the world-indices layout each page is requested from the server by number. Picking an exchange
 * or region clears the rows, resets paging and sends a request through
 * AppConstants.m_objProcessMessage. DisplayIndexInfo later reads ProcessMessage.m_indexinfolist
 * and fills the rows from m_nCurrentIndex. The selected row key feeds btnView, which opens an
 * embedded detail form chosen by m_strSource.
 */
namespace SOLRILIN
{
	/// <summary>
	/// Summary description for frmIndexInfo.
	/// </summary>
	public class frmIndexInfo : System.Windows.Forms.Form
	{
		private IndexInfoPanel paHeaderPanel = new IndexInfoPanel ();
		private IndexInfoPanel[] paIndexInfoRows = null;
		private ImageButton ImgBtnUp = new ImageButton();
		private System.Windows.Forms.PictureBox pictUp;
		/// <summary>
		/// Page size and number of row panels. The constructor sizes paIndexInfoRows from it, and
		/// every row loop runs to it, so it must not change after construction.
		/// </summary>
		private	int m_nNoOfRows = 8;
		private System.Windows.Forms.Panel paExchange;
		private Data[] m_IndexInfoList;
		private IXTETORLiteMenu mnuOdinLiteMenu = new IXTETORLiteMenu();
		private System.Windows.Forms.Label lblErrorStatus;
		private System.Windows.Forms.Label lblPg;
		private System.Windows.Forms.Label lblExchange;
		public System.Windows.Forms.ComboBox cmbExchange;
		private System.Windows.Forms.Button btnView;
		public ImageButton ImgBtnConnectionStatus=new ImageButton();
		public GenLabel lblGenLabelStatusBar=new GenLabel();

		/// <summary>
		/// Position in m_IndexInfoList of the first visible row. It starts at 0 and only moves by
		/// m_nNoOfRows, so it stays a multiple of the page size.
		/// </summary>
		private	int		m_nCurrentIndex = 0;
		private int		m_nMaxPage = 0;
		private string[] m_strExch;

		/// <summary>
		/// Item count from the last DisplayIndexInfo call. While it is 0, the Up button does
		/// nothing.
		/// </summary>
		private int m_nTempNoOfIndexInfo = 0;

		private string m_strSelectedIndexCode = string.Empty;

		public System.Windows.Forms.ComboBox cmbType;

		private System.Windows.Forms.Label lblType;
		public System.Windows.Forms.ComboBox chPage;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// While true, page-combo changes send no request.
		/// </summary>
		public bool m_bDownloadingData = false;
		private string m_strSource  = string.Empty;
		/// <summary>
		/// Stays -1 until an exchange or region has been picked.
		/// </summary>
		private int m_nSelectedMktSegId = -1;
		
		public frmIndexInfo ()
		{
			InitializeComponent();

			this.Menu = mnuOdinLiteMenu;
			mnuOdinLiteMenu.evtMenuClicked +=new MenuClickEventHandler(mnuOdinLiteMenu_evtMenuClicked);
			
			m_strExch = Utilities.GetExchanges();

			FillExchangeCombo();

			// Add  image button for up and link it 
			Utilities.AddImageButton(this, ImgBtnUp, "Up.gif", pictUp.Left, pictUp.Top);
			ImgBtnUp.Click += new System.EventHandler(ImgBtnUp_Click);

			// pictUp only marks where the image button goes. It is removed once its position has
			// been read.
			this.Controls.Remove (pictUp);

			Utilities.AddImageButton(this,ImgBtnConnectionStatus,"ViewOffline.bmp",220,253,20,20);
			ImgBtnConnectionStatus.Click += new System.EventHandler(ImgBtnConnectionStatus_Click);

			Utilities.AddStatusBarControl(this,lblGenLabelStatusBar);
			lblGenLabelStatusBar.Click+=new System.EventHandler(lblGenLabelStatusBar_Click);
			
			paIndexInfoRows = new IndexInfoPanel[m_nNoOfRows];
			
			for(int nCnt=0;nCnt<m_nNoOfRows;nCnt++)
				paIndexInfoRows[nCnt] = new IndexInfoPanel();

			// The header is 20 px tall, but the first row starts at 14, so they overlap. Each
			// later row's BringToFront keeps it above the header. Row 0 sits at 14 and row 7 at
			// 112.
			int nTop = 0;
			paExchange.Controls.Add(paHeaderPanel);
			paHeaderPanel.Location = new System.Drawing.Point(0,nTop);
			
			paHeaderPanel.Size = new System.Drawing.Size(230, 20);
			paHeaderPanel.BringToFront();
			paHeaderPanel.BackColor = System.Drawing.SystemColors.Control;
			paHeaderPanel.SetData("","Index Name","Points");
			nTop += 14;
			
			//Displays rows for index info
			for(int nCnt=0;nCnt<m_nNoOfRows;nCnt++)
			{
				paExchange.Controls.Add(paIndexInfoRows[nCnt]);
    
				paIndexInfoRows[nCnt].Location = new System.Drawing.Point(0,nTop);
				
				paIndexInfoRows[nCnt].Size = new System.Drawing.Size(230, 14);
				paIndexInfoRows[nCnt].BringToFront();
				nTop += 14;
			}
		}

		public void FillExchangeCombo()
		{
			cmbExchange.Items.Clear();
			for(int nCnt=0; nCnt<m_strExch.Length; nCnt++)
			{
				// Empty exchange names are left out of the combo.
				if(m_strExch[nCnt].Equals(string.Empty))
					continue;

				cmbExchange.Items.Add(m_strExch[nCnt]);
			}
		}
		
		/// <summary>
		/// Clears all the rows for index info
		/// </summary>
		public void ClearIndexInfo()
		{
			if(paIndexInfoRows!=null)
			{
				for(int nCnt=0;nCnt<m_nNoOfRows;nCnt++)
				{
					paIndexInfoRows[nCnt].Clear ();
				}
			}
		}
		
		/// <summary>
		/// Highlights the row whose key equals the code and is non-empty, and paints every other
		/// row white. An empty code therefore leaves cleared rows unhighlighted. The code is stored
		/// even if no visible row matches, and btnView uses it.
		/// </summary>
		public void SelectRow(string strpSelectedIndexCode)
		{
			m_strSelectedIndexCode = strpSelectedIndexCode;

			for(int nCnt=0;nCnt<m_nNoOfRows;nCnt++)
			{
				if(paIndexInfoRows[nCnt].m_strRecNo.CompareTo(strpSelectedIndexCode)==0 && paIndexInfoRows[nCnt].m_strRecNo.CompareTo(string.Empty)>0)
				{
					paIndexInfoRows[nCnt].BackColor = AppConstants.CONST_COLOR_SELECTION;
				}
				else
				{
					paIndexInfoRows[nCnt].BackColor = System.Drawing.Color.White;
				}
			}
		}

		private void EnableViewBtn()
		{
			ImgBtnUp.Enabled = true;
			btnView.Enabled = true;
		}

		/// <summary>
		/// Resets the footer while a new request is outstanding. Up and View stay disabled until
		/// DisplayIndexInfo re-enables them.
		/// </summary>
		private void DefaultFooters()
		{
			lblPg.Text = string.Empty;
			lblErrorStatus.Text = "No data available";

			ImgBtnUp.Enabled = false;
			btnView.Enabled = false;
		}

		/// <summary>
		/// Rebuilds the visible page from the shared list each time it is called, so it must run
		/// after the list has been updated. Any exception is logged and swallowed, which can leave
		/// the rows half filled.
		/// </summary>
		public void DisplayIndexInfo()
		{
			try
			{
				ClearIndexInfo();
				m_IndexInfoList = ProcessMessage.m_indexinfolist.GetDataList();
				int nMaxLessIndex = m_IndexInfoList.Length;

				IndexInfo objIndexInfo = new IndexInfo();
				
				EnableViewBtn();
				int nRowCounter = 0;
				m_nTempNoOfIndexInfo = nMaxLessIndex;

				// Scans the slice [m_nCurrentIndex, m_nCurrentIndex + m_nNoOfRows). Null or
				// out-of-range entries are skipped without advancing nRowCounter, so later items
				// move up and unused panels at the bottom stay cleared.
				for (int nRowCnt = m_nCurrentIndex; nRowCnt < m_nCurrentIndex + m_nNoOfRows; nRowCnt++)
					if (nRowCnt < nMaxLessIndex && m_IndexInfoList[nRowCnt] != null)
					{
						objIndexInfo = (IndexInfo)m_IndexInfoList[nRowCnt];
						paIndexInfoRows [nRowCounter].SetData (objIndexInfo.m_strKey, objIndexInfo.m_strIndexName, objIndexInfo.m_strIndexPoint);
						nRowCounter++;
					}

				lblErrorStatus.Text = m_IndexInfoList.Length + " items";

				// The first item of the page is selected automatically, so View has a target.
				if((m_IndexInfoList.Length>0) && (m_nCurrentIndex < m_IndexInfoList.Length))
				{
					SelectRow(((IndexInfo)m_IndexInfoList[m_nCurrentIndex]).m_strKey);
				}

				// Rounds up. With 19 items and 8 rows, 19 / 8 = 2 with remainder 3, giving 3
				// pages, and m_nCurrentIndex 16 shows "Pg 3 / 3".
				if (m_IndexInfoList.Length <= m_nNoOfRows)
				{
					m_nMaxPage = 1;
				}
				else
				{
					m_nMaxPage = m_IndexInfoList.Length / m_nNoOfRows;
					if (m_IndexInfoList.Length % m_nNoOfRows > 0)
					{
						m_nMaxPage++;
					}
				}

				if(m_IndexInfoList.Length == 0)
				{
					lblPg.Text = "Pg";
					lblErrorStatus.Text = "No data available";
					ImgBtnUp.Enabled = false;
			
				}
				else
				{
					lblPg.Text = "Pg " + System.Convert.ToString(m_nCurrentIndex / m_nNoOfRows + 1) + " / " + System.Convert.ToString(m_nMaxPage);
					ImgBtnUp.Enabled = true;
				}
			}
			catch(System.Exception objException)
			{
				AppConstants.WriteLog("frmIndexInfo RefreshIndexInfo " + objException.ToString());
			}
		}

		

		private void mnuOdinLiteMenu_evtMenuClicked(object sender, MenuEventArgs e)
		{
			Utilities.ShowMenu(m_strSource,e.sMenuName);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}
		 
		/// <summary>
		/// Moves forward one page and wraps to the start past the end. With 19 items the start goes
		/// 0, 8, 16, then 24 &gt;= 19 resets it to 0.
		/// </summary>
		private void ImgBtnUp_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (m_nTempNoOfIndexInfo ==0) 
					return;

				m_nCurrentIndex += m_nNoOfRows;
			
				if(m_nCurrentIndex >= m_IndexInfoList.Length)
				{
					m_nCurrentIndex = 0;
				}
			
				DisplayIndexInfo();
			}
			catch(System.Exception objException)
			{
				AppConstants.WriteLog("frmMarketWatch updownPageNo_ValueChanged " + objException.ToString());
			}
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.paExchange = new System.Windows.Forms.Panel();
			this.lblErrorStatus = new System.Windows.Forms.Label();
			this.lblPg = new System.Windows.Forms.Label();
			this.pictUp = new System.Windows.Forms.PictureBox();
			this.lblExchange = new System.Windows.Forms.Label();
			this.cmbExchange = new System.Windows.Forms.ComboBox();
			this.btnView = new System.Windows.Forms.Button();
			this.cmbType = new System.Windows.Forms.ComboBox();
			this.lblType = new System.Windows.Forms.Label();
			this.chPage = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.paExchange.BackColor = System.Drawing.Color.Transparent;
			this.paExchange.Location = new System.Drawing.Point(8, 17);
			this.paExchange.Size = new System.Drawing.Size(224, 159);
			this.lblErrorStatus.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular);
			this.lblErrorStatus.Location = new System.Drawing.Point(14, 233);
			this.lblErrorStatus.Size = new System.Drawing.Size(96, 16);
			this.lblPg.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular);
			this.lblPg.Location = new System.Drawing.Point(168, 233);
			this.lblPg.Size = new System.Drawing.Size(56, 16);

			this.pictUp.Location = new System.Drawing.Point(144, 233);
			this.pictUp.Size = new System.Drawing.Size(16, 15);

			this.lblExchange.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold);
			this.lblExchange.Location = new System.Drawing.Point(8, 211);
			this.lblExchange.Size = new System.Drawing.Size(24, 16);
			this.lblExchange.Text = "Exc";
			this.cmbExchange.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular);
			this.cmbExchange.Items.Add("BSE");
			this.cmbExchange.Items.Add("NSE");
			this.cmbExchange.Items.Add("MCX");
			this.cmbExchange.Items.Add("NCDEX");
			this.cmbExchange.Location = new System.Drawing.Point(46, 210);
			this.cmbExchange.Size = new System.Drawing.Size(78, 21);
			this.cmbExchange.SelectedIndexChanged += new System.EventHandler(this.cmbExchange_SelectedIndexChanged);
			this.btnView.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular);
			this.btnView.Location = new System.Drawing.Point(184, 211);
			this.btnView.Size = new System.Drawing.Size(44, 16);
			this.btnView.Text = "View";
			this.btnView.Click += new System.EventHandler(this.btnView_Click);
		
			this.cmbType.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular);
			this.cmbType.Items.Add("US");
			this.cmbType.Items.Add("Europe");
			this.cmbType.Items.Add("Asia Pacific");
			this.cmbType.Items.Add("Africa");
			this.cmbType.Items.Add("Middle East");
			this.cmbType.Location = new System.Drawing.Point(47, 186);
			this.cmbType.Size = new System.Drawing.Size(78, 21);
			this.cmbType.SelectedIndexChanged += new System.EventHandler(this.cmbType_SelectedIndexChanged);
		
			this.lblType.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold);
			this.lblType.Location = new System.Drawing.Point(8, 186);
			this.lblType.Size = new System.Drawing.Size(32, 16);
			this.lblType.Text = "Type";
		
			this.chPage.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular);
			this.chPage.Location = new System.Drawing.Point(152, 186);
			this.chPage.Size = new System.Drawing.Size(80, 22);
			this.chPage.SelectedIndexChanged += new System.EventHandler(this.chPage_SelectedIndexChanged);
			
			this.label1.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(129, 186);
			this.label1.Size = new System.Drawing.Size(24, 18);
			this.label1.Text = "Pg";
			this.ClientSize = new System.Drawing.Size(240, 272);
			this.ControlBox = false;
			this.Controls.Add(this.chPage);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblType);
			this.Controls.Add(this.cmbType);
			this.Controls.Add(this.btnView);
			this.Controls.Add(this.lblExchange);
			this.Controls.Add(this.cmbExchange);
			this.Controls.Add(this.pictUp);
			this.Controls.Add(this.lblPg);
			this.Controls.Add(this.lblErrorStatus);
			this.Controls.Add(this.paExchange);
			this.Text = "Index Info";
			this.Load += new System.EventHandler(this.frmIndexInfo_Load);
		}

		#endregion

		
		/// <Description>
		/// Sets From Name
		/// </Description> 
		public void SetSource (string strpSource)
		{
			// The source text chooses which detail form btnView opens and is passed to the menu
			// handler. It also becomes the window title.
			m_strSource = strpSource;
			this.Text = strpSource;
		}
		

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close ();
			AppConstants.fIndexInfo=null;
		}
		
		/// <summary>
		/// Looks the selected key up again in the shared list, so an entry gone since selection
		/// returns silently.
		/// </summary>
		private void btnView_Click(object sender, System.EventArgs e)
		{
			string[] strData = new string [10];

			if(m_strSelectedIndexCode.CompareTo(string.Empty)==0)
			{
				AppConstants.ShowAlert("Select an index to view details", "TORRORIA");
				return;
			}

			IndexInfo objIndexInfo = (IndexInfo)ProcessMessage.m_indexinfolist.GetData(m_strSelectedIndexCode);

			if(objIndexInfo ==null)
			{
				return;
			}

			// Source "Index Info" fills eight slots: name, points, percentage change, open, high,
			// low, close and the m_strLUT value. The remaining slots stay null.
			if (m_strSource.Trim().Equals("Index Info"))
			{

				int nCnt = 0;
				strData[nCnt] = objIndexInfo.m_strIndexName;
				nCnt ++;
				strData[nCnt] = objIndexInfo.m_strIndexPoint;
				nCnt ++;
				strData[nCnt] = objIndexInfo.m_strPercentageChanged;
				nCnt ++;
				strData[nCnt] = objIndexInfo.m_strOpenPrice;
				nCnt ++;
				strData[nCnt] = objIndexInfo.m_strHighPrice;
				nCnt ++;
				strData[nCnt] = objIndexInfo.m_strLowPrice;
				nCnt ++;
				strData[nCnt] = objIndexInfo.m_strClosePrice;
				nCnt ++;
				strData[nCnt] = objIndexInfo.m_strLUT;

				// The detail form is embedded as a child control at top 85, covering the lower
				// part of this form rather than opening a separate window.
				frmIndexInfoDialog fIndexInfoDialog = new frmIndexInfoDialog();
				fIndexInfoDialog.TopLevel = false;
				fIndexInfoDialog.Parent=this;
				fIndexInfoDialog.Top=85;
				fIndexInfoDialog.Height=185;
				fIndexInfoDialog.SetData(strData);
				fIndexInfoDialog.Show();
				fIndexInfoDialog.BringToFront();
				return;
			}
			else if (m_strSource.Trim().Equals("World Indices"))
			{
				int nCnt = 0;
				strData[nCnt] = objIndexInfo.m_strIndexName;
				nCnt ++;
				strData[nCnt] = objIndexInfo.m_strIndexPoint;
				nCnt ++;
				strData[nCnt] = objIndexInfo.m_strNetChange;
				nCnt ++;
				strData[nCnt] = objIndexInfo.m_strPercentageChanged;
				nCnt ++;
				strData[nCnt] = objIndexInfo.m_strOpenPrice;
				nCnt ++;
				strData[nCnt] = objIndexInfo.m_strHighPrice;
				nCnt ++;
				strData[nCnt] = objIndexInfo.m_strLowPrice;

				frmWorldIndexDetails fWorldIndexDetails = new frmWorldIndexDetails();
				fWorldIndexDetails.TopLevel = false;
				fWorldIndexDetails.Parent=this;
				fWorldIndexDetails.Top=85;
				fWorldIndexDetails.Height=185;
				fWorldIndexDetails.SetData(strData);
				fWorldIndexDetails.Show();
				fWorldIndexDetails.BringToFront();

			}
		}

		
		#region Get data

		/// <summary>
		/// Starts an exchange load. The rows stay empty until DisplayIndexInfo runs after the
		/// reply. The current-form marker is set to "Index Info".
		/// </summary>
		private void cmbExchange_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ClearIndexInfo();
			DefaultFooters();
			m_nCurrentIndex = 0;
			
			m_nSelectedMktSegId = Utilities.GetMarketSegmentId(cmbExchange.Text.Trim());
			AppConstants.m_objProcessMessage.SendIndexInfoOHLCRequest (m_nSelectedMktSegId.ToString());
			AppConstants.m_strCurrentlySelectedForm = "Index Info";
		}

		
		private void ImgBtnConnectionStatus_Click (object sender, System.EventArgs e)
		{
			Utilities.GetCurrentMarketStatus();
		}
		private void lblGenLabelStatusBar_Click(object sender,System.EventArgs e)
		{
			Utilities.DisplayStatusBarTextInMessageBox(lblGenLabelStatusBar);
		}

		private void frmIndexInfo_Load(object sender, System.EventArgs e)
		{
			lblGenLabelStatusBar.LabelText = AppConstants.m_strStatusBarMsg;
			Utilities.ConnectionStatusUpdate(AppConstants.m_bOnlineLogin);
		}

		private void cmbType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ClearIndexInfo();
			DefaultFooters();
			m_nCurrentIndex = 0;
			// Maps the region text to ids 1 to 5. Text matching none of them keeps the previous
			// id, which may still be -1.
			if(cmbType.Text.Trim()=="US")
			{
				m_nSelectedMktSegId =1;
			}
			else if(cmbType.Text.Trim()=="Europe")
			{
				m_nSelectedMktSegId =2;
			}
			else if(cmbType.Text.Trim()=="Asia Pacific")
			{
				m_nSelectedMktSegId =3;
			}
			else if(cmbType.Text.Trim()=="Africa")
			{
				m_nSelectedMktSegId =4;
			}
			else if(cmbType.Text.Trim()=="Middle East")
			{
				m_nSelectedMktSegId =5;
			}

			// A region change always asks for page "1". Other pages come from the page combo.
			AppConstants.m_objProcessMessage.SendWorldIndicesRequest(m_nSelectedMktSegId.ToString (),"1");

			AppConstants.m_strCurrentlySelectedForm = "World Indices";
			
		
		}

		/// <summary>
		/// Each page pick requests that page unless m_bDownloadingData is set.
		/// </summary>
		private void chPage_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (!m_bDownloadingData)
				{
					PagewiseOnlineSearch ();
				}

			}
			catch(System.Exception objException)
			{
				AppConstants.WriteLog("frmIndexInfo cmbExchange_SelectedIndexChanged " + objException.ToString());
			}
		}

		/// <summary>
		/// Fills the page combo with "1" to the given count. A count of 0 or less leaves it empty.
		/// </summary>
		public void FillPageList(int iTotalNoOfPages)
		{
			chPage.Items.Clear ();

			for(int nCnt=1; nCnt<=iTotalNoOfPages; nCnt++)
			{
				chPage.Items.Add(System.Convert.ToString(nCnt));
			}
		}
		/// <Description>
		/// Requests the world indices of the selected page when the page combo box selected index changes
		/// </Description>
		private void PagewiseOnlineSearch()
		{
			try
			{
				// The status text changes even when offline, but the request is only sent while
				// logged in online.
				lblErrorStatus.Text = "Searching online...";
			
				if (AppConstants.m_bOnlineLogin)
				{
					AppConstants.m_objProcessMessage.SendWorldIndicesRequest (m_nSelectedMktSegId.ToString(),chPage.Text);
				}
		
			}
			catch(System.Exception objException)
			{
				AppConstants.WriteLog("frmIndexInfo PagewiseOnlineSearch " + objException.ToString());
			}
		}

		/// <summary>
		/// Shows one set of controls and hides the other. Setting SelectedIndex to 0 runs the
		/// matching SelectedIndexChanged handler when the selection actually changes, which sends
		/// the first request.
		/// </summary>
		public void ChangeLayout(bool boolWorldIndices)
		{
			if(boolWorldIndices==true)
			{
				lblPg.Visible = false;
				ImgBtnUp.Visible = false;
				lblExchange.Visible = false;
				cmbExchange.Visible = false;

				label1.Visible = true;
				chPage.Visible = true;
				cmbType.Visible = true;
				lblType.Visible = true;
				cmbType.SelectedIndex = 0;

			}
			else
			{
				lblPg.Visible = true;
				ImgBtnUp.Visible = true;
				lblExchange.Visible = true;
				cmbExchange.Visible = true;
				label1.Visible = false;
				chPage.Visible = false;
				cmbType.Visible = false;
				lblType.Visible = false;
				cmbExchange.SelectedIndex = 0;
			}
		}
		#endregion
	}
}
