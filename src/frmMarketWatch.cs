/*
 * Shows a paged market watch of five scrip rows and four index rows for the profile chosen in a
 * combo box. Choosing a profile loads that profile's tag data into m_TagDataList and calls
 * DisplayMarketWatch. DisplayMarketWatch fills the visible rows, rebuilds the shared current-page
 * list in AppConstants, sends a touchline request, and updates the page label and page combo. Page
 * changes move m_nCurrentIndex by whole pages and redisplay, with a stop request sent before the
 * profile or page changes. The action buttons find the selected scrip's tag data by rebuilding its
 * "segment*instrument*key" token, then open news, best-five, chart or alert windows and send the
 * matching requests.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLRILIN
{
	//<summary>
	// Market watch window.
	//</summary>
	public class frmMarketWatch : System.Windows.Forms.Form
	{
		#region Private Form Controls
		
		/// <summary>
		/// Row panels created in the constructor; the position in this array is the m_nRowIndex
		/// stored for each row's MarketWatchData.
		/// </summary>
		public MarketWatchPanel[] paMarketWatchRows;
		public IndexWatchPanel[] paIndexWatchRows;
		/// <summary>
		/// Scrips of the current profile, set on a profile change or refresh; it is null until a
		/// profile is chosen, and DisplayMarketWatch returns early then.
		/// </summary>
		private TagData[] m_TagDataList;
		
		private System.Windows.Forms.Panel paMarketWatch;
		private System.Windows.Forms.ComboBox cmbProfile;
		private System.Windows.Forms.Panel paBottom;
		private System.Windows.Forms.Button btnScripProfile;
		private System.Windows.Forms.Label lblPg;
		private System.Windows.Forms.ComboBox cmbPg;
		private System.Windows.Forms.Button btnBestFive;
		private System.Windows.Forms.Button btnGraph;
		private System.Windows.Forms.Panel paIndexWatch;
		private System.Windows.Forms.Button btnSetAlert;
		private System.Windows.Forms.Panel paHeader;		
		private System.Windows.Forms.TextBox txtBC4;
		private System.Windows.Forms.TextBox txtBC5;
		private System.Windows.Forms.TextBox txtBC3;
		private System.Windows.Forms.TextBox txtBC2;
		private System.Windows.Forms.TextBox txtBC1;
		private System.Windows.Forms.Button btnView;
		#endregion Private Form Controls
		
		#region Private Members
		
		/// <summary>
		/// Token of the selected row in the form segmentId*instrumentId*keyOfData; an empty value
		/// means no selection, and each action button checks this first.
		/// </summary>
		public string m_strSelectedScripToken = "";
		public GenLabel lblGenLabelStatusBar = new GenLabel();
		private IXTETORLiteMenu mnuOdinLiteMenu = new IXTETORLiteMenu();
		public ImageButton ImgBtnConnectionStatus = new ImageButton();
		private string m_strCurrentProfile = string.Empty;
		/// <summary>
		/// Zero-based position in m_TagDataList of the first visible row; it starts at 0 and only
		/// ever moves by whole pages, so it stays a multiple of m_nNoOfRows and page number = index
		/// / rows + 1.
		/// </summary>
		private int m_nCurrentIndex = 0;
		/// <summary>
		/// Rows per page; it also sizes paMarketWatchRows, so it controls both paging and the
		/// number of row panels.
		/// </summary>
		private int m_nNoOfRows = 5;
		/// <summary>
		/// Drives the layout loop over paIndexWatchRows, which is sized with a literal 4, so the
		/// two must stay equal.
		/// </summary>
		private int m_nNoOfIndexRows = 4;
		private int m_nMaxPage = 0;
		private int m_nNoOfMW = 0;
		/// <summary>
		/// One-based page last shown; the page combo handler moves by the difference between the
		/// chosen page and this value.
		/// </summary>
		private int m_nCurrentPage = 1;
		/// <summary>
		/// When true, DisplayMarketWatch does not rebuild the page combo, so navigating pages keeps
		/// the combo's items and selection.
		/// </summary>
		private bool m_bPgChanged = false;
		public bool m_bStopTouchline = true;
		/// <summary>
		/// Gates the touchline request in DisplayMarketWatch; it is cleared whenever this form
		/// opens another window over itself.
		/// </summary>
		public bool m_bFormOnTop = false;
		
		#endregion Private Members
		
																  		  	
		public frmMarketWatch()
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//				
				InitializeComponent();
				//Global Status Bar
				Utilities.AddStatusBarControl(this, this.lblGenLabelStatusBar);
				lblGenLabelStatusBar.Click+=new EventHandler(lblGenLabelStatusBar_Click);
				Utilities.AddImageButton(this, this.ImgBtnConnectionStatus,
					"ViewOffline.bmp", 220, 253, 20, 20);
				ImgBtnConnectionStatus.Click+=new EventHandler(ImgBtnConnectionStatus_Click);
				
	
				// Five rows are stacked under the 16-pixel header, 30 pixels each, at tops 16, 46,
				// 76, 106 and 136, so the last ends at 166, the height of paMarketWatch.
				this.paMarketWatchRows = new MarketWatchPanel[m_nNoOfRows];
				for(int idx =0; idx < m_nNoOfRows;idx++)
				{
					this.paMarketWatchRows[idx] = new MarketWatchPanel();
				}
				int nTop = 16;    
				int nRowHeight = 30;
				for(int cnt =0; cnt < m_nNoOfRows;cnt++)
				{
					this.paMarketWatch.Controls.Add(paMarketWatchRows[cnt]);
					this.paMarketWatchRows[cnt].Location = new System.Drawing.Point(0,nTop);
					this.paMarketWatchRows[cnt].Size = new System.Drawing.Size(242,nRowHeight);
					this.paMarketWatchRows[cnt].BringToFront();
					nTop += nRowHeight;
				}				
				paIndexWatchRows = new IndexWatchPanel[4];
				for(int indx =0; indx < paIndexWatchRows.Length;indx++)
				{
					this.paIndexWatchRows[indx] = new IndexWatchPanel();
				}
				// Index rows are 12 pixels high from the top: 0, 12, 24 and 36, filling the
				// 48-pixel paIndexWatch.
				int nIndexTop = 0;  
				for(int cnt =0; cnt < m_nNoOfIndexRows;cnt++)
				{
					this.paIndexWatch.Controls.Add(paIndexWatchRows[cnt]);
					this.paIndexWatchRows[cnt].Location = new System.Drawing.Point(0,nIndexTop);
					this.paIndexWatchRows[cnt].Size = new System.Drawing.Size(230,12);
					this.paIndexWatchRows[cnt].BringToFront();
					nIndexTop += 12;
				}
				this.Menu = this.mnuOdinLiteMenu; 
				
				mnuOdinLiteMenu.evtMenuClicked+=new MenuClickEventHandler(mnuOdinLiteMenu_evtMenuClicked);
				// Set last so the first display after construction sends its touchline request.
				m_bFormOnTop = true;
			}
			catch(Exception e)
			{
				// A failure here is only logged, so the form can be left with only some of its
				// rows or menu wired up.
				AppConstants.WriteLog("frmMarketWatch() " + e.ToString());
			}		
		}

		private void mnuOdinLiteMenu_evtMenuClicked(object sender, MenuEventArgs e)
		{
			Utilities.ShowMenu("Market Watch", e.sMenuName);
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
		/// Builds the layout: the five disabled, multiline text boxes form the column caption strip
		/// inside paHeader; the action buttons sit between the grid and the bottom bar, which holds
		/// the profile and page controls.
		/// </summary>
		private void InitializeComponent()
		{
			paMarketWatch = new System.Windows.Forms.Panel();
			paIndexWatch = new System.Windows.Forms.Panel();

			paHeader = new System.Windows.Forms.Panel();
			txtBC5 = new System.Windows.Forms.TextBox();
			txtBC4 = new System.Windows.Forms.TextBox();
			txtBC3 = new System.Windows.Forms.TextBox();
			txtBC2 = new System.Windows.Forms.TextBox();
			txtBC1 = new System.Windows.Forms.TextBox();
			
			paBottom = new System.Windows.Forms.Panel();
			lblPg = new System.Windows.Forms.Label();
			cmbPg = new System.Windows.Forms.ComboBox();
			cmbProfile = new System.Windows.Forms.ComboBox();
			btnScripProfile = new System.Windows.Forms.Button();
			
			btnView = new System.Windows.Forms.Button();
			btnBestFive = new System.Windows.Forms.Button();
			btnGraph = new System.Windows.Forms.Button();
			btnSetAlert = new System.Windows.Forms.Button();

			//
			// paMarketWatch
			//
			paMarketWatch.BackColor = System.Drawing.Color.White;
			paMarketWatch.Controls.Add(paHeader);
			paMarketWatch.Location = new System.Drawing.Point(0, 49);
			paMarketWatch.Size = new System.Drawing.Size(242,166);
			//
			// paHeader
			//
			paHeader.Controls.Add(txtBC4);
			paHeader.Controls.Add(txtBC5);
			paHeader.Controls.Add(txtBC3);
			paHeader.Controls.Add(txtBC2);
			paHeader.Controls.Add(txtBC1);
			paHeader.Size = new System.Drawing.Size(240, 16);
			//
			// paIndexWatch
			//
			paIndexWatch.BackColor = System.Drawing.Color.White;
			paIndexWatch.Size = new System.Drawing.Size(paMarketWatch.Width, 48);
			//
			// txtBC1
			//
			this.txtBC1.BackColor = System.Drawing.SystemColors.Control;
			this.txtBC1.Enabled = false;
			this.txtBC1.Font  = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Bold);
			this.txtBC1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtBC1.Location = new System.Drawing.Point(1, 1);
			this.txtBC1.Multiline = true;
			this.txtBC1.Size = new System.Drawing.Size(48, 15);
			this.txtBC1.Text = "BQ";
			this.txtBC1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			// txtBC2
			//
			this.txtBC2.BackColor = System.Drawing.SystemColors.Control;
			this.txtBC2.Enabled = false;
			this.txtBC2.Font  = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Bold);
			this.txtBC2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtBC2.Location = new System.Drawing.Point(48, 1);
			this.txtBC2.Multiline = true;
			this.txtBC2.Size = new System.Drawing.Size(50, 15);
			this.txtBC2.Text = "BP";
			this.txtBC2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			// txtBC3
			//
			this.txtBC3.BackColor = System.Drawing.SystemColors.Control;
			this.txtBC3.Enabled = false;
			this.txtBC3.Font  = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Bold);
			this.txtBC3.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtBC3.Location = new System.Drawing.Point(96, 1);
			this.txtBC3.Multiline = true;										   
			this.txtBC3.Size = new System.Drawing.Size(50, 15);
			this.txtBC3.Text = "SP";
			this.txtBC3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			// txtBC4
			//
			this.txtBC4.BackColor = System.Drawing.SystemColors.Control;
			this.txtBC4.Enabled = false;
			this.txtBC4.Font  = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Bold);
			this.txtBC4.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtBC4.Location = new System.Drawing.Point(144, 1);
			this.txtBC4.Multiline = true;
			this.txtBC4.Size = new System.Drawing.Size(50, 15);
			this.txtBC4.Text = "SQ";
			this.txtBC4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			// txtBC5
			//
			this.txtBC5.BackColor = System.Drawing.SystemColors.Control;
			this.txtBC5.Enabled = false;
			this.txtBC5.Font  = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Bold);
			this.txtBC5.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtBC5.Location = new System.Drawing.Point(192, 1);
			this.txtBC5.Multiline = true;
			this.txtBC5.Size = new System.Drawing.Size(48, 15);
			this.txtBC5.Text = "LTP";
			this.txtBC5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			// paBottom
			//
			paBottom.Controls.Add(cmbPg);
			paBottom.Controls.Add(btnScripProfile);
			paBottom.Controls.Add(cmbProfile);
			paBottom.Controls.Add(lblPg);
			paBottom.Location = new System.Drawing.Point(0, 231);
			paBottom.Size = new System.Drawing.Size(240,24);
			//
			// cmbPg
			//
			this.cmbPg.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular);
			this.cmbPg.Location = new System.Drawing.Point(200, 2);
			this.cmbPg.Size = new System.Drawing.Size(40, 21);
			this.cmbPg.SelectedIndexChanged += new EventHandler(cmbPg_SelectedIndexChanged);
			//
			// btnScripProfile
			//
			this.btnScripProfile.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular);
			this.btnScripProfile.Location = new System.Drawing.Point(1, 5);
			this.btnScripProfile.Size = new System.Drawing.Size(48, 16);
			this.btnScripProfile.Text = "Profile";
			this.btnScripProfile.Click += new System.EventHandler(this.btnScripProfile_Click);
			//
			// cmbProfile
			//
			this.cmbProfile.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular);
			this.cmbProfile.Location = new System.Drawing.Point(50, 3);
			this.cmbProfile.Size = new System.Drawing.Size(78, 21);
			this.cmbProfile.SelectedIndexChanged += new EventHandler(cmbProfile_SelectedIndexChanged);
			//
			// lblPg
			//
			this.lblPg.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular);
			this.lblPg.Location = new System.Drawing.Point(130, 6);
			this.lblPg.Size = new System.Drawing.Size(64, 14);
			this.lblPg.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// btnView
			//
			this.btnView.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular);
			this.btnView.Location = new System.Drawing.Point(1, 216);
			this.btnView.Size = new System.Drawing.Size(47, 16);
			this.btnView.Text = "News";
			this.btnView.Click += new System.EventHandler(this.btnView_Click);
			//
			// btnBestFive
			//
			this.btnBestFive.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular);
			this.btnBestFive.Location = new System.Drawing.Point(128, 216);
			this.btnBestFive.Size = new System.Drawing.Size(47, 16);
			this.btnBestFive.Text = "Best 5";
			this.btnBestFive.Click += new System.EventHandler(this.btnBestFive_Click);
			//
			// btnGraph
			//
			this.btnGraph.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular);
			this.btnGraph.Location = new System.Drawing.Point(65, 216);
			this.btnGraph.Size = new System.Drawing.Size(47, 16);
			this.btnGraph.Text = "Graph";
			this.btnGraph.Click += new System.EventHandler(this.btnGraph_Click);
			//
			// btnSetAlert
			//
			this.btnSetAlert.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular);
			this.btnSetAlert.Location = new System.Drawing.Point(193, 216);
			this.btnSetAlert.Size = new System.Drawing.Size(47, 16);
			this.btnSetAlert.Text = "Alert";
			this.btnSetAlert.Click += new System.EventHandler(this.btnSetAlert_Click);
			
			//
			// frmMarketWatch
			//
									   
			this.ClientSize = new System.Drawing.Size(242, 272);
			this.ControlBox = false;
			this.Controls.Add(btnSetAlert);
			this.Controls.Add(paIndexWatch);
			this.Controls.Add(btnGraph);
			this.Controls.Add(btnBestFive);
			this.Controls.Add(btnView);
			this.Controls.Add(paBottom);
			this.Controls.Add(paMarketWatch);
			this.Text  = "Market Watch";			
			this.Load += new System.EventHandler(this.frmMarketWatch_Load);
		
		}
		
		#endregion Windows Form Designer generated code		
		private void lblGenLabelStatusBar_Click(object sender, EventArgs e)
		{
			Utilities.DisplayStatusBarTextInMessageBox(this.lblGenLabelStatusBar);
		}
		private void ImgBtnConnectionStatus_Click(object sender, EventArgs e)
		{
			Utilities.GetCurrentMarketStatus();
		}		
		private void frmMarketWatch_Load(object sender, EventArgs e)
		{  
			// After an abnormal shutdown the form loads with no status text, no profiles and the
			// designer captions.
			if(AppConstants.m_bAbnormalShutdown)
			{
				return;
			}
			lblGenLabelStatusBar.LabelText = AppConstants.m_strStatusBarMsg;
			Utilities.ConnectionStatusUpdate(AppConstants.m_bOnlineLogin);
			// Setting SelectedIndex inside FillProfileCombo raises cmbProfile_SelectedIndexChanged
			// when the index changes, which gives the first grid display; LoadHeaders then sets
			// the captions.
			FillProfileCombo();	
			LoadHeaders();
		}
		private void frmMarketWatch_Activated(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Sets the five column captions for orientation 0, 1 or 2; any other value leaves the
		/// current captions as they are.
		/// </summary>
		public void LoadHeaders()
		{
			if(AppConstants.m_objAppSettings.m_nMWOrientation == 0)
			{
				this.txtBC1.Text = "BQ";
				this.txtBC2.Text = "BP";
				this.txtBC3.Text = "AP";
				this.txtBC4.Text = "AQ";
				this.txtBC5.Text = "LTP";
			}
			else if(AppConstants.m_objAppSettings.m_nMWOrientation == 1)
			{
				this.txtBC1.Text = "Open";
				this.txtBC2.Text = "High";
				this.txtBC3.Text = "Low";
				this.txtBC4.Text = "Nt.Chg";
				this.txtBC5.Text = "LTP";
			}
			else if(AppConstants.m_objAppSettings.m_nMWOrientation == 2)
			{
				this.txtBC1.Text = "BP";
				this.txtBC2.Text = "AP";
				this.txtBC3.Text = "High";
				this.txtBC4.Text = "Low";
				this.txtBC5.Text = "LTP";
			}
		}
	
		//<summary>
		//Fill the profile list combo box with profile names 
		//</summary>
		public void FillProfileCombo()
		{			
			try
			{
				ProfileList objProfiles = AppConstants.m_objProfileList;
                Profile[] objProfileArr = objProfiles.getProfileList();
				int ProfileCount = objProfileArr.Length;
                int nDefaultIndex = 0;
                // With no profiles the combo is left untouched, so any earlier items stay.
                if (ProfileCount > 0)
                {
                    this.cmbProfile.Items.Clear();
                    for (int i = 0; i < ProfileCount; i++)
                    {
                        Profile objProfile = objProfileArr[i];
                        // If several profiles match, the last match wins; with none, the first
                        // profile is selected.
                        if (objProfileArr[i].m_nProfileId == AppConstants.DEFUALT_PROFILE_INDEX)
                        {
                            nDefaultIndex = i;
                        }
                        this.cmbProfile.Items.Add(objProfile.m_strProfileName);
                    }
                    this.cmbProfile.SelectedIndex = nDefaultIndex;
                } 
	
			}
			catch(Exception ex)
			{
				AppConstants.WriteLog("frmMarketWatch FillProfileCombo " + ex.ToString());
			}
		}		
		public void DisplayIndexWatch()
		{
			try
			{
				// One index row per list item; a fifth item raises an index exception that the
				// empty catch absorbs, leaving earlier rows already filled.
				Data[] arrIndexDataList = ProcessMessage.m_Indexlist.GetDataList();
				
				for (int rowIdx=0; rowIdx < arrIndexDataList.Length;rowIdx++)
				{
					Index objIndex  = (Index)arrIndexDataList[rowIdx];
					paIndexWatchRows[rowIdx].SetData(objIndex.m_strKey,objIndex.m_strIndexName,objIndex.m_strIndexValue,objIndex.m_nColor);
				}
			}
			catch(Exception)
			{
			}
		}	
		public void DisplayMarketWatch()
		{
			try
			{
				// Clearing first keeps rows past the end of a short last page empty.
				ClearMarketWatch();
				if(m_TagDataList == null)
				{
					return;
				}
				m_nNoOfMW = m_TagDataList.Length;
				if(m_nNoOfMW == 0)
				{
					return;
				}
				int nDisplayRowCount = 0;
				// A fresh shared list per call, holding only the visible scrips; the best-five
				// button looks scrips up in it by token.
				AppConstants.m_objCurrentPgMWDatalist =new DataList();
				int nReqFirstRow = m_nCurrentIndex;
				
				// Example: 12 scrips and current index 10 give rows 10 and 11 on panels 0 and 1,
				// and nDisplayRowCount ends at 2.
				for (int nRowCount=m_nCurrentIndex; nRowCount < m_nCurrentIndex + m_nNoOfRows;nRowCount++)
				{
					if(nRowCount < m_nNoOfMW)
					{           
						this.paMarketWatchRows[nDisplayRowCount].DisplayMarketWatch(m_TagDataList[nRowCount].m_strScripDesc,
							m_TagDataList[nRowCount].m_nSegmentId + "*" + m_TagDataList[nRowCount].m_nInstrumentId+ "*" +m_TagDataList[nRowCount].m_strKeyOfData);				
						MarketWatchData objMW = new MarketWatchData();
						objMW.m_strKey = m_TagDataList[nRowCount].m_nSegmentId + "*" + m_TagDataList[nRowCount].m_nInstrumentId+ "*" +m_TagDataList[nRowCount].m_strKeyOfData;
						objMW.m_strScripDesc = m_TagDataList[nRowCount].m_strScripDesc;
						objMW.m_nRowIndex = nDisplayRowCount;
						//The LTP field of the tag data carries the price multiplier
						objMW.m_nPriceMultiplier = Convert.ToInt32(m_TagDataList[nRowCount].m_strLTP);
						AppConstants.m_objCurrentPgMWDatalist.PutData(objMW,objMW.Key);
						nDisplayRowCount++;
					}
				}
				//send touchline to display the price
				if(m_bFormOnTop)
				{
					// The request covers nReqFirstRow and the nDisplayRowCount rows actually
					// shown.
					AppConstants.m_objProcessMessage.SendRealTimeTouchLineRequest(nReqFirstRow,nDisplayRowCount,0);
				}
				if(m_nNoOfMW > 0 && m_nCurrentIndex < m_nNoOfMW)
				{
					// The first visible row becomes the selection after every redisplay.
					SelectRow(m_TagDataList[m_nCurrentIndex].m_nSegmentId + "*" + m_TagDataList[m_nCurrentIndex].m_nInstrumentId+ "*"+m_TagDataList[m_nCurrentIndex].m_strKeyOfData);
				}
				//Calc total number of pages in the profile
				if(m_nNoOfMW <= m_nNoOfRows)
				{
					this.m_nMaxPage = 1;
				}
				else
				{
					// Example: 12 scrips at 5 rows gives 12 / 5 = 2 plus one for the remainder 2,
					// so 3 pages; 10 scrips gives exactly 2.
					m_nMaxPage = m_nNoOfMW / m_nNoOfRows;
					if((m_nNoOfMW % m_nNoOfRows) > 0)
					{
						this.m_nMaxPage++;
					}
				}
				//If there are no market watch rows show "No Profile" in lblPg
				if(m_nNoOfMW == 0)
				{
					this.lblPg.Text = "No Profile";
					this.cmbPg.Items.Clear();
				}
				else
				{
					//Show number Pg i/NoOfPages
					this.lblPg.Text = "Pg " + Convert.ToString(m_nCurrentIndex / m_nNoOfRows + 1) + " / " + Convert.ToString(m_nMaxPage);
					if(this.m_bPgChanged == false)
						FillPageList(m_nMaxPage); 
				}
			}
			catch(Exception e)
			{
				AppConstants.WriteLog("frmMarketWatch DisplayMarketWatch " + e.ToString());
			}

		}
		/// <summary>
		/// Records the token even when no visible row holds it; rows highlight only on an exact
		/// match, and the CompareTo(Empty) test keeps empty cleared rows from matching an empty
		/// token.
		/// </summary>
		public void SelectRow(string f_strSelectedScrip)
		{
			m_strSelectedScripToken = f_strSelectedScrip;
			for (int rowIdx=0; rowIdx < this.m_nNoOfRows;rowIdx++)
			{
				if(this.paMarketWatchRows[rowIdx].m_strScripToken.CompareTo(f_strSelectedScrip) == 0 &&
					this.paMarketWatchRows[rowIdx].m_strScripToken.CompareTo(string.Empty) > 0)
				{
					this.paMarketWatchRows[rowIdx].BackColor = AppConstants.CONST_COLOR_SELECTION;
				}
					
				else
				{
					this.paMarketWatchRows[rowIdx].BackColor = System.Drawing.Color.White;
				}
			}

		}
		/// <summary>
		/// Items are "1" to the page count, and the text shows the page derived from
		/// m_nCurrentIndex.
		/// </summary>
		public void FillPageList(int f_nTotalNoOfPages)
		{
			//Fill the combo with numbers for page numbers...
			this.cmbPg.Items.Clear();
			for(int nCnt = 1;nCnt <= f_nTotalNoOfPages;nCnt++)
			{
				cmbPg.Items.Add(Convert.ToString(nCnt));
			}
			this.cmbPg.Text = Convert.ToString(m_nCurrentIndex / m_nNoOfRows + 1);
		}
		public void ClearMarketWatch()
		{
			for(int rowIdx = 0;rowIdx < m_nNoOfRows;rowIdx++)
			{
				paMarketWatchRows[rowIdx].Clear();
			}
		}
		//
		// Show the Profile window...
		//
		private void btnScripProfile_Click(object sender, EventArgs e)
		{    
			m_bFormOnTop = false;
			Utilities.ShowForm("Profile");
		}
		public void StopTouchLineRequest()
		{
			// Sends the first visible index with 1 to stop; StartTouchLineRequest sends it with 0
			// to start.
			AppConstants.m_objProcessMessage.SendRealTimeTouchLineStartStopRequest(m_nCurrentIndex,1);     
		}
		public void StartTouchLineRequest()
		{
			AppConstants.m_objProcessMessage.SendRealTimeTouchLineStartStopRequest(m_nCurrentIndex,0);     
		}
		private void cmbProfile_SelectedIndexChanged(object sender, EventArgs e)
		{  
			try
			{
				// Re-selecting the current profile does nothing; the first selection always
				// proceeds because m_strCurrentProfile starts empty.
				if(this.m_strCurrentProfile.Equals(string.Empty) == false && this.cmbProfile.Text.Trim().Equals(m_strCurrentProfile))
				{
					return;
				}
				//Stop the real time of all scrips...
				StopTouchLineRequest();
				
				m_nCurrentIndex = 0;
				this.m_bPgChanged = false;
				// Placeholder or blank text returns after the stop, leaving m_strCurrentProfile
				// unchanged.
				if(this.cmbProfile.Text.Trim().Equals("No Profiles") || this.cmbProfile.Text.Trim().Equals(string.Empty))
				{
					return;
				}
				//Set the Current Profile...            
				AppConstants.m_objCurrentProfile = AppConstants.m_objProfileList.getProfile(this.cmbProfile.Text.Trim());
				this.m_TagDataList = AppConstants.m_objCurrentProfile.m_TagDataList; 
		
				DisplayMarketWatch();
				// Recorded only after a successful display, so a failed display lets the same
				// profile be retried.
				m_strCurrentProfile = this.cmbProfile.Text.Trim();
			}
			catch(Exception ex)
			{
				AppConstants.WriteLog("frmMarketWatch cmbProfile_SelectedIndexChanged " + ex.ToString());
			}
		}
		//Refresh the display for the current profile
		public	void RefreshDisplay()
		{
			try
			{				
				m_nCurrentIndex = 0;
				this.m_nCurrentPage = 1;
				
				if(this.cmbProfile.Text.Trim().Equals("No Profiles") || this.cmbProfile.Text.Trim().Equals(string.Empty))
				{
					return;
				}
				//Set the Current Profile...            
				AppConstants.m_objCurrentProfile = AppConstants.m_objProfileList.getProfile(this.cmbProfile.Text.Trim());
				this.m_TagDataList = AppConstants.m_objCurrentProfile.m_TagDataList; 
				this.m_bPgChanged = false;
				DisplayMarketWatch();
				this.m_bPgChanged = true;
			}
			catch(Exception ex)
			{
				AppConstants.WriteLog("frmMarketWatch RefreshDisplay() " + ex.ToString());
			}
		}
		
		private void cmbPg_SelectedIndexChanged(object sender, EventArgs e)
		{		
			// With a single page there is nothing to navigate.
			if(this.m_nNoOfMW <= this.m_nNoOfRows)
			{
				return;
			}
			int nPgNo = cmbPg.SelectedIndex + 1;
			int nIncrement = (nPgNo - m_nCurrentPage);
			if(nIncrement == 0)
			{
				return;
			}
			//Stop the real time of all scrips...
			StopTouchLineRequest();
			// Example: moving from page 1 to page 3 with 5 rows gives increment 2 and index 0 + 10
			// = 10.
			m_nCurrentIndex += (nIncrement) * m_nNoOfRows;
			if(m_nCurrentIndex < 0)
			{
				m_nCurrentIndex = 0;
			}
			if(m_nCurrentIndex >= m_nNoOfMW)
			{
				m_nCurrentIndex = 0;
			}
			this.m_bPgChanged = true;
			//Status bar setting Loading......
			Utilities.DisplayStatusBar("Loading...");
			DisplayMarketWatch();
			// The page is recorded after the display so the next difference is taken from it.
			this.m_nCurrentPage = nPgNo;
			Utilities.DisplayStatusBar(string.Empty);
		}
	
		private void btnView_Click(object sender, EventArgs e)
		{						
			if(this.m_strSelectedScripToken.Trim().Equals(string.Empty))
			{
				return;
			}
			TagData objSelectedTagdata = null;
			// The loop keeps the last tag whose rebuilt token equals the selection; the same
			// search appears in each action handler.
			for(int nIdx =0 ; nIdx < m_TagDataList.Length;nIdx++)
			{
				if(m_strSelectedScripToken.Trim().Equals(m_TagDataList[nIdx].m_nSegmentId + "*" + m_TagDataList[nIdx].m_nInstrumentId + "*" + m_TagDataList[nIdx].m_strKeyOfData) == true)
				{
					objSelectedTagdata = m_TagDataList[nIdx];
				}
			}
			if(objSelectedTagdata != null)
			{
				Utilities.ShowForm("Scripwise News");
				Utilities.DisplayStatusBar("Loading Scripwise News...");
				// The news request is keyed by the scrip's data key, after the news form is shown.
				AppConstants.m_objProcessMessage.sendScripWiseNewsRequest(objSelectedTagdata.m_strKeyOfData);				  
			}
		}

		private void btnBestFive_Click(object sender, EventArgs e)
		{
			if(this.m_strSelectedScripToken.Trim().Equals(string.Empty))
			{
				return;
			}
			Utilities.DisplayStatusBar("Loading Best Five...");
			// A new best-five window is created on each click and stored in AppConstants.
			AppConstants.fBestFiveDetails = new frmBestFiveDetails();
			TagData objSelectedTagdata = null;
			for(int nIdx =0 ; nIdx < m_TagDataList.Length;nIdx++)
			{
				if(m_strSelectedScripToken.Trim().Equals(m_TagDataList[nIdx].m_nSegmentId + "*" + m_TagDataList[nIdx].m_nInstrumentId + "*" + m_TagDataList[nIdx].m_strKeyOfData) == true)
				{
					objSelectedTagdata = m_TagDataList[nIdx];
				}
			}
			if(objSelectedTagdata != null)
			{
				// Moves the scrip's real-time feed from mode 0 to mode 1; StopBestFiveFeed does
				// the reverse.
				AppConstants.m_objProcessMessage.SendStopRealTimeRequest(objSelectedTagdata,0);
				AppConstants.m_objProcessMessage.SendStartRealTimeRequest(objSelectedTagdata,1);     
			}
			// Only scrips on the current page are in this list, so other tokens give null and the
			// window opens without data.
			MarketWatchData objMarketWatch = (MarketWatchData)AppConstants.m_objCurrentPgMWDatalist.GetData(m_strSelectedScripToken);
			Utilities.DisplayStatusBar(string.Empty);
			if(objMarketWatch != null)
			{
				AppConstants.fBestFiveDetails.SetData(objMarketWatch,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty);
			}
			AppConstants.fBestFiveDetails.Show();
		}
		/// <summary>
		/// Stop Real Time Feed for the selected scrip
		/// </summary>
		public void StopBestFiveFeed(string f_strKey)
		{
			// Matches f_strKey against every scrip in the profile, not just the visible page.
			TagData objSelectedTagdata = null;
			for(int nIdx =0 ; nIdx < m_TagDataList.Length;nIdx++)
			{
				if(f_strKey.Trim().Equals(m_TagDataList[nIdx].m_nSegmentId + "*" + m_TagDataList[nIdx].m_nInstrumentId + "*" + m_TagDataList[nIdx].m_strKeyOfData) == true)
				{
					objSelectedTagdata = m_TagDataList[nIdx];
				}
			}
			if(objSelectedTagdata != null)
			{
				AppConstants.m_objProcessMessage.SendStopRealTimeRequest(objSelectedTagdata,1);
				AppConstants.m_objProcessMessage.SendStartRealTimeRequest(objSelectedTagdata,0);     
			}
		}

		private void btnGraph_Click(object sender, EventArgs e)
		{			
			// The setting chooses between the interactive chart and the static graph.
			if(AppConstants.m_bINTERACTIVE_CHART)
			{
				if(this.m_strSelectedScripToken.Trim().Equals(string.Empty))
				{
					return;
				}
				TagData objSelectedTagdata = null;
				for(int nIdx =0 ; nIdx < m_TagDataList.Length;nIdx++)
				{
					if(m_strSelectedScripToken.Trim().Equals(m_TagDataList[nIdx].m_nSegmentId + "*" + m_TagDataList[nIdx].m_nInstrumentId + "*" + m_TagDataList[nIdx].m_strKeyOfData) == true)
					{
						objSelectedTagdata = m_TagDataList[nIdx];
					}
				}
				//Send Interactive Chart Request
				if(objSelectedTagdata != null)
				{
					// The request is sent before m_ChartData is checked, and a missing chart or
					// tag data shows an alert instead of the chart.
					AppConstants.m_objProcessMessage.SendInteractiveChartRequest(objSelectedTagdata.m_nInstrumentId,
						objSelectedTagdata.m_nSegmentId,objSelectedTagdata.m_strKeyOfData,4);
				}					
				if(objSelectedTagdata == null || AppConstants.m_ChartData == null)
				{
					AppConstants.ShowAlert("Chart data is not available for this scrip","MVMP");
					return;
				}
				m_bFormOnTop = false;
				Utilities.ShowForm("InteractiveChart");
				if(AppConstants.fChart != null)
				{
					// The chart window receives the whole tag data along with the title.
					AppConstants.fChart.SetScripTitle(objSelectedTagdata.m_strScripDesc,objSelectedTagdata);
				}
			}
			else
			{
				if(this.m_strSelectedScripToken.Trim().Equals(string.Empty))
				{
					return;
				}
				TagData objSelectedTagdata = null;
				for(int nIdx =0 ; nIdx < m_TagDataList.Length;nIdx++)
				{
					if(m_strSelectedScripToken.Trim().Equals(m_TagDataList[nIdx].m_nSegmentId + "*" + m_TagDataList[nIdx].m_nInstrumentId + "*" + m_TagDataList[nIdx].m_strKeyOfData) == true)
					{
						objSelectedTagdata = m_TagDataList[nIdx];
					}
				}
				if(objSelectedTagdata != null)
				{
					m_bFormOnTop = false;
					// The static chart form is shown and titled before its graph request is sent.
					Utilities.ShowForm("StaticChart");
					if(AppConstants.fGraph != null)
					{
						AppConstants.fGraph.SetScripTitle(objSelectedTagdata.m_strScripDesc);
					}
					AppConstants.m_objProcessMessage.SendGraphRequest(184,
						224,objSelectedTagdata.m_nInstrumentId,
						objSelectedTagdata.m_nSegmentId,objSelectedTagdata.m_strKeyOfData,0,0);	
				}
			}
		}
		private void btnSetAlert_Click(object sender, EventArgs e)
		{		
			// Unlike the other buttons, an empty selection here shows an alert.
			if (m_strSelectedScripToken.Trim().Equals(string.Empty))
			{
				AppConstants.ShowAlert("Select a scrip to set an alert","MVMP");
				return;
			}
			TagData objSelectedTagdata = null;
			for(int nIdx =0 ; nIdx < m_TagDataList.Length;nIdx++)
			{
				if(m_strSelectedScripToken.Trim().Equals(m_TagDataList[nIdx].m_nSegmentId + "*" + m_TagDataList[nIdx].m_nInstrumentId + "*" + m_TagDataList[nIdx].m_strKeyOfData) == true)
				{
					objSelectedTagdata = m_TagDataList[nIdx];
				}
			}
			if(objSelectedTagdata != null)
			{
				Utilities.ShowForm("Add/Modify Alerts");    				
				// Loads the matched scrip into the alert form after it is shown.
				AppConstants.fNewPriceAlert.LoadScrip(objSelectedTagdata);		
			}
		}
		
	}//End of Class frmMarketWatch
}//End of namespace SOLRILIN
