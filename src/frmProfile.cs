/*
 * Shows the scrips (TagData entries) of one profile, ten rows per page, and lets the user switch
 * profiles, page through the list, reorder, remove and add scrips, create or delete profiles, set
 * a default, save the order and set alerts. Picking a profile in cmbProfile loads m_objTagData
 * from the shared AppConstants.m_objProfileList, and DisplayProfile then writes the current page
 * into the row panels and recounts the pages. Each scrip is keyed by the string
 * "segment*instrument*key", and SelectRow, removal, moving, saving and alerts all match on that
 * key. Requests go out through AppConstants.m_objProcessMessage. RemoveScrip relies on
 * m_objTagDataTemp, which only btnRemove_Click builds, so it only has meaning after that handler
 * has run.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SOLRILIN
{
	/// <summary>
	/// User interface for the profile
	/// Consists of label ,Select Button for selecting the profile records
	/// which are displayed in the panels 
	/// </summary>
	public class frmProfile : System.Windows.Forms.Form
	{
		/// <summary>
		/// One panel per visible row; the array length equals m_nNoOfRows.
		/// </summary>
		private ProfilePanel[] paProfileRows;
		private System.Windows.Forms.Panel paExchange;
		private System.Windows.Forms.Label lblPg;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnRemove;
		private ProfilePanel paHeaderPanel = new ProfilePanel();
		private ImageButton ImgBtnUp = new ImageButton();
		public ImageButton ImgBtnConnectionStatus = new ImageButton();
		public GenLabel lblGenLabelStatusBar = new GenLabel();

		/// <summary>
		/// Rows per page; the paging arithmetic in DisplayProfile, FillPageList and
		/// cmbPg_SelectedIndexChanged divides by this value.
		/// </summary>
		private int m_nNoOfRows = 10;
		/// <summary>
		/// Count of scrips in the loaded profile, refreshed by DisplayProfile;
		/// cmbPg_SelectedIndexChanged reads it to bound the page start index.
		/// </summary>
		private int m_nNoOfScrips = 0;
		private IXTETORLiteMenu mnuOdinLiteMenu = new IXTETORLiteMenu();
		
		private Profile m_objProfile;
		/// <summary>
		/// Scrips of the profile selected in cmbProfile, in display order; the move buttons swap
		/// entries in this array directly.
		/// </summary>
		private TagData[] m_objTagData;
		/// <summary>
		/// The loaded list minus the scrip being removed; btnRemove_Click builds it and RemoveScrip
		/// adopts it.
		/// </summary>
		private TagData[] m_objTagDataTemp;

		private string m_strCurrentProfile = string.Empty;
		/// <summary>
		/// Array index of the first scrip on the shown page, so the page number is m_nCurrentIndex
		/// / m_nNoOfRows + 1.
		/// </summary>
		private int m_nCurrentIndex = 0;
		/// <summary>
		/// 1-based page the user last picked in cmbPg; the page handler subtracts it to find how
		/// many pages to jump.
		/// </summary>
		private int m_nCurrentPage = 1;
		private int m_nMaxPage = 0;
		private System.Windows.Forms.ComboBox cmbPg;
		private System.Windows.Forms.ComboBox cmbProfile;
		private System.Windows.Forms.Button btnNew;
		private System.Windows.Forms.Button btnSetDefault;
		private System.Windows.Forms.TextBox txtProfileName;
		private System.Windows.Forms.Button btnDeleteProfile;
		private System.Windows.Forms.Button btnMoveUp;
		private System.Windows.Forms.Button btnMoveDown;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnSetAlert;
		private string m_strSelectedIndexCode = string.Empty;
		private string m_strSourceForm = string.Empty;
		private string m_strCurrentPage = string.Empty;
		/// <summary>
		/// While true, DisplayProfile keeps the page combo as it is instead of refilling it, so
		/// picking a page does not rebuild the combo that raised the event.
		/// </summary>
		private bool m_bPgChanged = false;
		
		/// <summary>
		/// Constructor for Profile, initializes components and its properties
		/// Creates image buttons, plain labels and adds it to the panels
		/// </summary>
		public frmProfile()
		{
			// Must run first: paExchange and the combos are created here and used below.
			InitializeComponent();
			this.Menu  = mnuOdinLiteMenu;
			mnuOdinLiteMenu.evtMenuClicked+=new MenuClickEventHandler(mnuOdinLiteMenu_evtMenuClicked);

			Utilities.AddImageButton(this, ImgBtnConnectionStatus, "ViewOffline.bmp", 220,253, 20,20);
			ImgBtnConnectionStatus.Click += new EventHandler(ImgBtnConnectionStatus_Click);

			Utilities.AddStatusBarControl(this, lblGenLabelStatusBar);
			lblGenLabelStatusBar.Click += new EventHandler(lblGenLabelStatusBar_Click);			

			// Row panels must exist before the layout loop adds them to paExchange.
			this.paProfileRows = new ProfilePanel[this.m_nNoOfRows];
			for (int L = 0; L < this.m_nNoOfRows; L++)
			{
				this.paProfileRows[L] = new ProfilePanel();
			}			

			// Header sits at y 0; rows follow at 15-pixel steps, so the ten rows land at y 15, 30,
			// ... 150.
			int nLoc = 0;
			this.paExchange.Controls.Add(this.paHeaderPanel);
			this.paHeaderPanel.Location = new Point(0,nLoc);
			this.paHeaderPanel.Size = new Size(236,16);
			this.paHeaderPanel.BringToFront();
			this.paHeaderPanel.BackColor = SystemColors.Control;
			this.paHeaderPanel.SetData("","Scrips");
			nLoc = nLoc + 15;

			for (int I = 0; I < this.m_nNoOfRows; I++)
			{
				this.paExchange.Controls.Add(this.paProfileRows[I]);
				this.paProfileRows[I].Location = new Point(0,nLoc);
				this.paProfileRows[I].Size = new Size(236,15);
				this.paProfileRows[I].BringToFront();
				nLoc = nLoc + 15;
			}

			// When the selected index changes, setting SelectedIndex inside FillProfileCombo
			// raises cmbProfile_SelectedIndexChanged, which loads and draws the chosen profile.
			FillProfileCombo();

		}

		public void SetSource(string f_strSourceForm)
		{
			m_strSourceForm = f_strSourceForm;
		}

		public void SetCurrentPage(string f_strPageName)
		{
			m_strCurrentPage = f_strPageName;
		}

		/// <summary>
		/// To clear all the field from the profile
		/// </summary>
		public void ClearTickerProfile()
		{
			if(paProfileRows != null)
			{
				for (int I = 0; I < this.m_nNoOfRows; I++)
				{
					paProfileRows[I].Clear();
				}
			}
		}

		/// <summary>
		/// To fill remaining pages to the page combo
		/// </summary>
		/// <param name="f_nTotalNoOfPages">Total number of pages can be more than one </param>
		public void FillPageList(int f_nTotalNoOfPages)
		{
			// Items are "1".."n"; the text is set from the current start index, e.g. index 20 with
			// 10 rows shows "3".
			cmbPg.Items.Clear();
			for (int I = 1; I <= f_nTotalNoOfPages; I++)
			{
				cmbPg.Items.Add(Convert.ToString(I));
			}
			cmbPg.Text= Convert.ToString(m_nCurrentIndex/m_nNoOfRows+1);
		}

		public void FillProfileCombo()
		{
			try
			{
				ProfileList objProfileList = AppConstants.m_objProfileList;
				Profile[] plProfiles =  objProfileList.getProfileList();
				// On an empty list the combo is left untouched; otherwise the profile whose id
				// equals DEFUALT_PROFILE_INDEX is selected, or the first one if none matches.
				int nLength = plProfiles.Length;
				int nProfileIndex = 0;
				if(nLength > 0)
				{
					cmbProfile.Items.Clear();
					for(int n =0 ;n < nLength;n++)
					{
						Profile objProfile = plProfiles[n];
						if (plProfiles[n].m_nProfileId == AppConstants.DEFUALT_PROFILE_INDEX)
						{
							nProfileIndex = n;
						}
						cmbProfile.Items.Add(objProfile.m_strProfileName);
					}
					cmbProfile.SelectedIndex = nProfileIndex;
				}
			}
			catch ( Exception ex)
			{
				// Failures are only logged, leaving the combo as far as it got.
				AppConstants.WriteLog("frmProfile FillProfileCombo " + ex.ToString());
			}
		}

		/// <summary>
		/// To select the rows and update with the corresponding data
		/// </summary>
		/// <param name="f_strSelectedIndexCode">It contain segmentid*instrumentid*dataKey</param>
		public void SelectRow(string f_strSelectedIndexCode)
		{
			// The key is stored even when the matching scrip is not on the visible page, so later
			// buttons still act on it.
			m_strSelectedIndexCode = f_strSelectedIndexCode;
			for(int I = 0; I < m_nNoOfRows; I++)
			{
				// The second test keeps an empty key from matching blank rows that have no record
				// number.
				if (paProfileRows[I].m_strRecNo.CompareTo(f_strSelectedIndexCode)==0 && paProfileRows[I].m_strRecNo.CompareTo(string.Empty) > 0 )
				{					
					paProfileRows[I].BackColor =  AppConstants.CONST_COLOR_SELECTION;
				}
				else
				{					
					paProfileRows[I].BackColor =  Color.White;
				}
			}
		}

		/// <summary>
		/// To display the profile at proper position after filling the profile data
		/// </summary>
		public void DisplayProfile()
		{
			try
			{
				// On a null or empty list the rows are cleared and the method returns before the
				// page label and m_nMaxPage are updated.
				this.ClearTickerProfile();
				if (m_objTagData == null )
				{
					return;
				}
				m_nNoOfScrips = m_objTagData.Length;
				if(m_nNoOfScrips == 0)
				{
					return;
				}
				TagData objTagData = new TagData();
				int nRow = 0;
				// Fills rows from m_nCurrentIndex until the page is full or the list ends, e.g. 23
				// scrips from index 20 fill rows 0 to 2.
				for (int n = (this.m_nCurrentIndex) ; n < this.m_nCurrentIndex + m_nNoOfRows; n++)
				{
					if (n < m_nNoOfScrips)
					{
						objTagData = m_objTagData[n];
						paProfileRows[nRow].SetData(objTagData.m_nSegmentId+"*"+objTagData.m_nInstrumentId+"*"+objTagData.m_strKeyOfData,objTagData.m_strScripDesc);
						nRow++;
					}
				}

				// To show first row data selected, in case of profile is changed
				if (m_nNoOfScrips > 0 && m_nCurrentIndex < m_nNoOfScrips)
				{
					// Selects the first scrip of the page, replacing any earlier selection;
					// callers that want to keep a selection call SelectRow again afterwards.
					SelectRow(m_objTagData[m_nCurrentIndex].m_nSegmentId + "*"+ m_objTagData[m_nCurrentIndex].m_nInstrumentId + "*" + m_objTagData[m_nCurrentIndex].m_strKeyOfData);
				}

				// To count the max pages for the profile among total number of scrips
				if ( m_nNoOfScrips <= m_nNoOfRows ) 
				{
					m_nMaxPage = 1;
				}
				else
				{
					// Rounds up, e.g. 23 scrips / 10 rows = 2 with remainder 3, giving 3 pages.
					m_nMaxPage = m_nNoOfScrips / m_nNoOfRows;
					if (m_nNoOfScrips % m_nNoOfRows > 0)
					{
						m_nMaxPage = m_nMaxPage + 1;
					}
				}

				// To set profile no of pages labels
				if(m_nNoOfScrips == 0)
				{
					lblPg.Text = "No Profile";
					cmbPg.Items.Clear();
				}
				else
				{
					// E.g. index 20 of 23 scrips shows "Pg 3 / 3".
					lblPg.Text = "Pg " + Convert.ToString(m_nCurrentIndex/m_nNoOfRows + 1) + " / " + Convert.ToString(m_nMaxPage);
					if (!m_bPgChanged)
					{
						FillPageList(m_nMaxPage);
					}		
				}
			}
			catch(Exception ex)
			{
				AppConstants.WriteLog("frmProfile RefreshTickerProfile " + ex.ToString());
			}
		}

		private void mnuOdinLiteMenu_evtMenuClicked(object sender, MenuEventArgs e)
		{
			// Uses the page name supplied through SetCurrentPage.
			Utilities.ShowMenu(m_strCurrentPage, e.sMenuName);
		}

		/// <summary>
		/// Call when disposing the form instance
		/// </summary>
		/// <param name="disposing">Tells whether resource are disposing or not</param>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.paExchange = new System.Windows.Forms.Panel();
			this.lblPg = new System.Windows.Forms.Label();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.cmbPg = new System.Windows.Forms.ComboBox();
			this.cmbProfile = new System.Windows.Forms.ComboBox();
			this.btnNew = new System.Windows.Forms.Button();
			this.btnSetDefault = new System.Windows.Forms.Button();
			this.txtProfileName = new System.Windows.Forms.TextBox();
			this.btnDeleteProfile = new System.Windows.Forms.Button();
			this.btnMoveUp = new System.Windows.Forms.Button();
			this.btnMoveDown = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnSetAlert = new System.Windows.Forms.Button();
			this.paExchange.BackColor = System.Drawing.Color.Transparent;
			this.paExchange.Location = new System.Drawing.Point(1, 1);
			this.paExchange.Size = new System.Drawing.Size(238, 164);
			this.lblPg.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.lblPg.Location = new System.Drawing.Point(160, 233);
			this.lblPg.Size = new System.Drawing.Size(40, 16);
			this.btnAdd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnAdd.Location = new System.Drawing.Point(110, 212);
			this.btnAdd.Size = new System.Drawing.Size(47, 16);
			this.btnAdd.Text = "Add";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			this.btnRemove.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnRemove.Location = new System.Drawing.Point(60, 212);
			this.btnRemove.Size = new System.Drawing.Size(47, 16);
			this.btnRemove.Text = "Remove";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			this.cmbPg.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.cmbPg.Location = new System.Drawing.Point(200, 229);
			this.cmbPg.Size = new System.Drawing.Size(40, 21);
			this.cmbPg.SelectedIndexChanged += new System.EventHandler(this.cmbPg_SelectedIndexChanged);
			this.cmbProfile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.cmbProfile.Location = new System.Drawing.Point(160, 189);
			this.cmbProfile.Size = new System.Drawing.Size(80, 21);
			this.cmbProfile.SelectedIndexChanged += new System.EventHandler(this.cmbProfile_SelectedIndexChanged);
			this.btnNew.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnNew.Location = new System.Drawing.Point(60, 191);
			this.btnNew.Size = new System.Drawing.Size(47, 16);
			this.btnNew.Text = "New";
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			this.btnSetDefault.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnSetDefault.Location = new System.Drawing.Point(110, 191);
			this.btnSetDefault.Size = new System.Drawing.Size(47, 16);
			this.btnSetDefault.Text = "Default";
			this.btnSetDefault.Click += new System.EventHandler(this.btnSetDefault_Click);
			this.txtProfileName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.txtProfileName.Location = new System.Drawing.Point(3, 188);
			this.txtProfileName.Size = new System.Drawing.Size(53, 21);
			this.txtProfileName.Text = "";
			this.txtProfileName.Visible = false;
			this.btnDeleteProfile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnDeleteProfile.Location = new System.Drawing.Point(160, 212);
			this.btnDeleteProfile.Size = new System.Drawing.Size(80, 16);
			this.btnDeleteProfile.Text = "Del Profile";
			this.btnDeleteProfile.Click += new System.EventHandler(this.btnDeleteProfile_Click);
			this.btnMoveUp.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnMoveUp.Location = new System.Drawing.Point(60, 169);
			this.btnMoveUp.Size = new System.Drawing.Size(47, 16);
			this.btnMoveUp.Text = "Up";
			this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
			this.btnMoveDown.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnMoveDown.Location = new System.Drawing.Point(110, 169);
			this.btnMoveDown.Size = new System.Drawing.Size(47, 16);
			this.btnMoveDown.Text = "Down";
			this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
			this.btnSave.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnSave.Location = new System.Drawing.Point(160, 169);
			this.btnSave.Size = new System.Drawing.Size(80, 16);
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			this.btnSetAlert.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnSetAlert.Location = new System.Drawing.Point(3, 169);
			this.btnSetAlert.Size = new System.Drawing.Size(53, 16);
			this.btnSetAlert.Text = "Alert";
			this.btnSetAlert.Click += new System.EventHandler(this.btnSetAlert_Click);
			this.ClientSize = new System.Drawing.Size(240, 272);
			this.ControlBox = false;
			this.Controls.Add(this.btnSetAlert);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnMoveDown);
			this.Controls.Add(this.btnMoveUp);
			this.Controls.Add(this.btnDeleteProfile);
			this.Controls.Add(this.txtProfileName);
			this.Controls.Add(this.btnSetDefault);
			this.Controls.Add(this.btnNew);
			this.Controls.Add(this.cmbProfile);
			this.Controls.Add(this.cmbPg);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.lblPg);
			this.Controls.Add(this.paExchange);
			this.Text = "Profile";
			this.Load += new System.EventHandler(this.frmTickerProfile_Load);
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			// Also clears the shared form reference so that a new instance is created next time,
			// then shows Market Watch.
			this.Close();
			AppConstants.fProfile = null;
			Utilities.ShowForm("Market Watch");

		}

		private void ImgBtnConnectionStatus_Click(object sender, EventArgs e)
		{
			Utilities.GetCurrentMarketStatus();
		}

		private void lblGenLabelStatusBar_Click(object sender, EventArgs e)
		{
			Utilities.DisplayStatusBarTextInMessageBox(lblGenLabelStatusBar);
		}

		private void frmTickerProfile_Load(object sender, EventArgs e)
		{
			// Copies the shared status message and connection state onto this form when it loads.
			lblGenLabelStatusBar.LabelText = AppConstants.m_strStatusBarMsg;
			Utilities.ConnectionStatusUpdate(AppConstants.m_bOnlineLogin);
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			// With no loaded list and not in new-profile mode, there is no profile to add scrips
			// to.
			if (m_objTagData == null && cmbProfile.Enabled)
			{
				AppConstants.ShowAlert("No profile exists, create new and add scrips", "MVMP");
				return;
			}

			lblGenLabelStatusBar.Text = string.Empty;

			int nTotalNoOfProfiles = AppConstants.m_objProfileList.getProfileList().Length;
			
			// The five-profile limit is checked only when a new profile is being created.
			if (nTotalNoOfProfiles >= 5 && txtProfileName.Visible)
			{
				AppConstants.ShowAlert("Can not create a new profile, maximum five profiless are allowed", "MVMP");
				return;
			}

			// New-profile mode is the state btnNew_Click sets: name box visible and profile combo
			// disabled.
			if (txtProfileName.Visible && !cmbProfile.Enabled) // Create new profile and then add scrip
			{
				if(txtProfileName.Text.Trim().Equals(string.Empty))
				{
					AppConstants.ShowAlert("Enter a name for new Profile OR press cancel to return to existing profile", "MVMP");
					return;
				}

				// The name is uppercased and trimmed before the check, and Contains compares it
				// with the stored names exactly.
				if(cmbProfile.Items.Contains(txtProfileName.Text.ToUpper().Trim()))
				{
					AppConstants.ShowAlert("Profile name already exists", "MVMP");
					return;
				}

				// Symbol Lookup opens only when the source form is "MARKETWATCH"; from any other
				// source only the status bar message is shown.
				if (m_strSourceForm == "MARKETWATCH") // Can add scrips from Market Watch Page only
				{
					Utilities.ShowForm("Symbol Lookup");
					AppConstants.fSymbolLookup.Text = "Select Scrip";
					AppConstants.STR_PROFILE_NAME = txtProfileName.Text.ToUpper().Trim();
					// A new profile starts with zero scrips, so 0 is passed as the current count.
					AppConstants.fSymbolLookup.SetProfileName(txtProfileName.Text.ToUpper().Trim(), 0);
					AppConstants.fSymbolLookup.OpenedFor("MARKETWATCH");
				}
				Utilities.DisplayStatusBar("Creating new profile: " + txtProfileName.Text.Trim().ToUpper());
			}
			else
			{
				Utilities.DisplayStatusBar("Updating profile: " + cmbProfile.Text.Trim());
				if (m_strSourceForm == "MARKETWATCH")
				{
					Utilities.ShowForm("Symbol Lookup");
					AppConstants.fSymbolLookup.Text = "Select Scrip";
					AppConstants.STR_PROFILE_NAME = cmbProfile.Text.Trim();
					// Returns after the lookup form is already shown, so without a loaded list it
					// opens without a profile set.
					if(m_objTagData == null) return;
					AppConstants.fSymbolLookup.SetProfileName(cmbProfile.Text.Trim(), m_objTagData.Length);
					AppConstants.fSymbolLookup.OpenedFor("MARKETWATCH");
				}
			}	
		}
		
		private void btnRemove_Click(object sender, EventArgs e)
		{
			// Needs a selected key and a non-empty list, and acts only once SetSource has set a
			// source form.
			if(m_strSelectedIndexCode.Trim().Equals(string.Empty)) return;

			if (m_objTagData == null || m_objTagData.Length <= 0) return;

			if (!m_strSourceForm.Equals(string.Empty))
			{
				if(m_objTagData == null || m_objTagData.Length == 0) return;
				
				// The last scrip may not be removed when the current page name is "Profile".
				if(m_objTagData.Length == 1 && m_strCurrentPage.Equals("Profile"))
				{
					AppConstants.ShowAlert("Atleast one scrip is required in a profile.", "MVMP");
					return;
				}

				TagData objTagData = null;
				
				// One slot shorter than the list, because exactly one entry is expected to match
				// the selected key.
				m_objTagDataTemp = new TagData[m_objTagData.Length - 1];
				
				int nTempProfileIndex = 0;

				for(int n = 0; n < m_objTagData.Length; n++)
				{
					if(m_strSelectedIndexCode.Equals(m_objTagData[n].m_nSegmentId + "*"+ m_objTagData[n].m_nInstrumentId + "*" + m_objTagData[n].m_strKeyOfData))
					{
						objTagData = m_objTagData[n];
					}
					else
					{
						// The bound check keeps the copy inside the array when the key matches
						// nothing; in that case objTagData stays null and the method returns
						// below.
						if(nTempProfileIndex < m_objTagDataTemp.Length) 
							m_objTagDataTemp[nTempProfileIndex] = m_objTagData[n];
						nTempProfileIndex += 1;
					}
				}
				
				if (objTagData == null ) return;

				Utilities.DisplayStatusBar("Removing...");
				btnRemove.Enabled = false;
				// Sends the remove request with the scrip's segment, instrument and key, the
				// source form and the profile name.
				AppConstants.m_objProcessMessage.SendAddRemoveScripRequest(objTagData.m_nSegmentId.ToString(), objTagData.m_nInstrumentId.ToString(), objTagData.m_strKeyOfData,"2", m_strSourceForm , cmbProfile.Text);
				// Resets to page 1 and rebuilds the page list; m_objTagData still holds the
				// removed scrip until RemoveScrip swaps in m_objTagDataTemp.
				m_nCurrentIndex = 0;
				m_nCurrentPage =1;
				m_bPgChanged = false;
				this.DisplayProfile();
				m_bPgChanged = true;
				AppConstants.fMarketWatch.RefreshDisplay();
				btnRemove.Enabled = true;
			}
		}

		private void cmbProfile_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Reselecting the profile already shown does nothing.
			if(!m_strCurrentProfile.Equals(string.Empty) && cmbProfile.Text.Trim().Equals(m_strCurrentProfile))
			{
				return;
			}
			
			// The start index is reset before the placeholder check, so even a skipped load
			// returns to page 1 next time.
			m_nCurrentIndex = 0;
			m_bPgChanged = false;
			if(cmbProfile.Text.Trim().Equals("No Profiles") || cmbProfile.Text.Trim().Equals(string.Empty))
				return;
			m_objProfile = AppConstants.m_objProfileList.getProfile(cmbProfile.Text.Trim());
			
			m_objTagData = m_objProfile.m_TagDataList;
			
			DisplayProfile();
			
			// Stored only after a successful display, so a failed lookup lets the same name be
			// tried again.
			m_strCurrentProfile = cmbProfile.Text.Trim();
		}

		private void cmbPg_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A profile that fits on one page ignores page changes.
			if (m_nNoOfScrips <= m_nNoOfRows) return;
			int nPageSelected = cmbPg.SelectedIndex + 1;
			int nDeltaPage = nPageSelected - m_nCurrentPage;
			if (nDeltaPage == 0) return;

			// Moves by whole pages from the current start, e.g. from page 1 to page 3 with 10
			// rows: 0 + 2 * 10 = 20; a result outside the list falls back to 0.
			m_nCurrentIndex = m_nCurrentIndex + (nDeltaPage) * m_nNoOfRows;
			// To ensure that Scroll gets reset to top if current index falls below 0 
			if(m_nCurrentIndex < 0)
			{
				m_nCurrentIndex = 0;
			}

			// To ensure that Scroll gets reset to top if current index exceeds length
			if (m_nCurrentIndex >= m_nNoOfScrips)
			{
				m_nCurrentIndex = 0;
			}

			// Set before DisplayProfile so the page combo is not refilled while it is raising this
			// event.
			m_bPgChanged = true;
			Utilities.DisplayStatusBar("Loading...");
			DisplayProfile();
			m_nCurrentPage = nPageSelected;
			Utilities.DisplayStatusBar(string.Empty);
		}

		private void btnNew_Click(object sender, EventArgs e)
		{
			// The five-profile limit is checked before the button text, so it applies to both New
			// and Cancel.
			int nTotalNoOfProfiles = AppConstants.m_objProfileList.getProfileList().Length;
			
			if (nTotalNoOfProfiles >= 5)
			{
				AppConstants.ShowAlert("Can not create a new profile, maximum five profiles are allowed", "MVMP");
				return;
			}

			// The button toggles: New enters new-profile mode, Cancel leaves it through
			// ClearProfileField.
			if(btnNew.Text.Equals("New"))
			{
				txtProfileName.Visible = true;
				cmbProfile.Enabled = false;
				btnNew.Text = "Cancel";
			}
			else if (btnNew.Text.Equals("Cancel"))
			{
				ClearProfileField();
			}
		}

		private void ClearProfileField()
		{
			// Restores normal mode: name box hidden and emptied, combo enabled, button back to
			// New.
			txtProfileName.Visible=false;
			cmbProfile.Enabled = true;
			btnNew.Text="New";
			txtProfileName.Text = string.Empty;
		}

		private void btnDeleteProfile_Click(object sender, EventArgs e)
		{
			// Needs a loaded profile; the default profile is refused by comparing ids.
			if(m_objTagData == null) return;
			if(AppConstants.DEFUALT_PROFILE_INDEX == m_objProfile.getProfileId())
			{
				AppConstants.ShowAlert("Default profile can not be removed", "MVMP");
				return;
			}

			cmbProfile.Enabled = false;
			Utilities.DisplayStatusBar("Deleting profile:"+cmbProfile.Text);

			AppConstants.m_objProcessMessage.SendDeleteProfileRequest(m_objProfile.getProfileId().ToString());
			cmbProfile.Enabled = true;
			// Refills this form's combo and the Market Watch combo from the shared list after the
			// request is sent.
			FillProfileCombo();
			AppConstants.fMarketWatch.FillProfileCombo();
			Utilities.DisplayStatusBar(string.Empty);
		}

		public void RemoveProfile()
		{
			// Removes the profile currently held in m_objProfile from the shared list by id.
			AppConstants.m_objProfileList.removeProfile(this.m_objProfile.getProfileId());
		}

		public void RemoveScrip()
		{
			// Adopts the list built by btnRemove_Click and stores it on the shared profile found
			// by id.
			m_objTagData = m_objTagDataTemp;
			Profile objProfile = AppConstants.m_objProfileList.getProfile(this.m_objProfile.getProfileId());
			objProfile.SetTagData(m_objTagData);
		}

		public void AddScrip()
		{
			// FillProfileCombo selects the default or first profile, so the scrips reloaded below
			// are those of that profile, not necessarily the one being edited.
			m_nCurrentIndex = 0;
			m_nCurrentPage = 1;
			FillProfileCombo();
			m_bPgChanged = false;
			m_objTagData = AppConstants.m_objProfileList.getProfile(cmbProfile.Text.Trim()).getTagData();
			DisplayProfile();
			m_bPgChanged = true;
			AppConstants.fMarketWatch.FillProfileCombo();
			AppConstants.fMarketWatch.RefreshDisplay();
			// Ends new-profile mode once the scrips are loaded.
			ClearProfileField();
		}

		private void btnSetDefault_Click(object sender, EventArgs e)
		{
			// Sends the id of the loaded profile; nothing is sent while no list is loaded.
			if(m_objTagData == null) return;
			Utilities.DisplayStatusBar("Setting " + cmbProfile.Text.Trim() + " as Default profile...");
			AppConstants.m_objProcessMessage.SendDefaultProfileRequest(m_objProfile.getProfileId().ToString());
			Utilities.DisplayStatusBar(string.Empty);
		}

		private void btnMoveUp_Click(object sender, EventArgs e)
		{
			if(m_objTagData == null) return;

			if (m_objTagData.Length == 1) return;
			
			int nOriginalIndex = 0;
			string strCurrentKey = m_strSelectedIndexCode;

			for (int n = 0; n < m_objTagData.Length; n++)
			{
				TagData tgTagData = m_objTagData[n];
				if(m_strSelectedIndexCode.Equals(tgTagData.m_nSegmentId + "*"+ tgTagData.m_nInstrumentId + "*" + tgTagData.m_strKeyOfData))
				{
					// The first scrip cannot move up.
					if(n == 0) return;

					nOriginalIndex = n;
					TagData objTemp;
					objTemp = tgTagData;
					m_objTagData[n] = m_objTagData[n-1];
					m_objTagData[n-1] = objTemp;
					break;
				}
			}

			// A scrip at index 10 or 20 moves to the last row of the previous page, so the page
			// combo is switched, and its handler moves the start index back one page.
			if(nOriginalIndex == 10)
			{
				cmbPg.SelectedIndex = 0;
			}
			if(nOriginalIndex == 20)
			{
				cmbPg.SelectedIndex = 1;
			}           		
			DisplayProfile();
			// Reselects the moved scrip because DisplayProfile selects the page's first row.
			SelectRow(strCurrentKey);
			AppConstants.fMarketWatch.RefreshDisplay();
			
		}

		private void btnMoveDown_Click(object sender, EventArgs e)
		{
			if(m_objTagData == null) return;

			if (m_objTagData.Length == 1) return;

			int nOriginalIndex = 0;
			string strCurrentKey = m_strSelectedIndexCode;

			for (int n = 0; n < m_objTagData.Length; n++)
			{
				TagData tgTagData = m_objTagData[n];
				if(m_strSelectedIndexCode.Equals(tgTagData.m_nSegmentId + "*"+ tgTagData.m_nInstrumentId + "*" + tgTagData.m_strKeyOfData))
				{
					// The last scrip cannot move down.
					if(n == m_objTagData.Length-1) return;
					nOriginalIndex = n;
					TagData objTemp;
					objTemp = tgTagData;
					m_objTagData[n] = m_objTagData[n+1];
					m_objTagData[n+1] = objTemp;
					break;
				}
			}
			// A scrip at index 9 or 19 moves to the first row of the next page, so the page combo
			// is switched to that page.
			if (nOriginalIndex == 9)
			{
				cmbPg.SelectedIndex = 1;
			}
			if (nOriginalIndex == 19)
			{
				cmbPg.SelectedIndex = 2;
			}
			DisplayProfile();
			SelectRow(strCurrentKey);
			AppConstants.fMarketWatch.RefreshDisplay();
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			if(m_objTagData==null) return;

			int nLength = m_objTagData.Length;

			// Builds "seg^inst^key" for each scrip in display order, joined by "$", e.g. two
			// scrips give "s1^i1^k1$s2^i2^k2".
			System.Text.StringBuilder sbScripOrderRequest = new System.Text.StringBuilder();
			for (int n =0 ; n < nLength; n++)
			{
				System.Text.StringBuilder sbScripOrder = new System.Text.StringBuilder();
				TagData tgTagData;
				tgTagData = m_objTagData[n];				
				sbScripOrder.Append(tgTagData.m_nSegmentId).Append("^").Append(tgTagData.m_nInstrumentId)
					.Append("^").Append(tgTagData.m_strKeyOfData);
				if (n < nLength -1) //- Not needed for last record
				{
					sbScripOrder.Append("$");
				}
				sbScripOrderRequest.Append(sbScripOrder.ToString()); 
			}
			string strScripRequest = sbScripOrderRequest.ToString();
			string strProfileName = cmbProfile.Text.Trim();


			Utilities.DisplayStatusBar("Saving scrips order...");

			// Saves the order for the profile named in the combo.
			AppConstants.m_objProcessMessage.SendSaveProfileRequest(strScripRequest,strProfileName, "MARKETWATCH");
		}

		private void btnSetAlert_Click(object sender, EventArgs e)
		{
			if (m_strSelectedIndexCode.Trim().Equals(string.Empty)) 
			{
				AppConstants.ShowAlert("Select a scrip to set an alert", "MVMP");
				return;
			}


			TagData tgTagData=null;
			// Scans the whole list; if several entries share the key, the last one found is used.
			for (int n = 0; m_objTagData != null && n < m_objTagData.Length; n++)
			{					
				if(m_strSelectedIndexCode.Trim().Equals(m_objTagData[n].m_nSegmentId + "*"+ m_objTagData[n].m_nInstrumentId + "*" + m_objTagData[n].m_strKeyOfData))
				{
					tgTagData = m_objTagData[n];
				}					
			}

			if (tgTagData !=null)
			{
				// The alert form is shown before the scrip is loaded into it.
				Utilities.ShowForm("Add/Modify Alerts");
				AppConstants.fNewPriceAlert.LoadScrip(tgTagData);
			}
		}
	}
}
