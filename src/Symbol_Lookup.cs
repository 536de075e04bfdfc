/*
 * Runs a scrip search screen: the chosen exchange fills the instrument list, the chosen instrument
 * decides which of four search boxes and two filter combos are shown, and a search validates those
 * inputs and, when online, sends a symbol lookup request through AppConstants.m_objProcessMessage.
 * Results are pushed back in from outside through FillPageList and FillRowData, which read the
 * shared m_objScripDetails array. List rows are matched to that array by position, so row i always
 * stands for m_objScripDetails[i]. Checked rows are added to a named profile, capped at 30 scrips,
 * through SelectSymbols and AddScrip; after LoadForPMS, one selected row is handed to the PMS form
 * instead. The criteria stored by OnlineSearch are reused for every page picked in chPage, so a
 * search has to run before paging means anything.
 */
namespace SOLRILIN
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for frmSymbolLookup.
	/// </summary>
	public class frmSymbolLookup : System.Windows.Forms.Form
	{
		#region Constant members

		/// <summary>
		/// Column layout for lstViewSecurities: a single column at index 0 showing the scrip
		/// description. SetSymbolLookUpColumnHeaders sizes its arrays from the count and fills
		/// index 0 only, so adding a column means raising the count and filling the new index
		/// there.
		/// </summary>
		public const int CONST_SYMLKUP_LVIEW_COL_Count						= 1;
		public const int CONST_SYMLKUP_LVIEW_COL_SCRIPDESCRIPTION_IDX		= 0;

		public const string CONST_SYMLKUP_LVIEW_COL_0_STR		= "Scrip Description";

		public const int CONST_SYMLKUP_LVIEW_COL_0_WIDTH		= 250;

		/// <summary>
		/// Alignment code handed through unchanged to GenListview.bfnAddColumnsHeader, which gives
		/// it its meaning.
		/// </summary>
		public const int CONST_SYMLKUP_LVIEW_COL_0_ALIGN		= 1;
		#endregion

	
		#region Member Variables	 
		private System.Windows.Forms.Panel paSymbolLookup;
		private System.Windows.Forms.Label lblInstrument;
		private System.Windows.Forms.Label lblExchange;
		/// <summary>
		/// Created here rather than in InitializeComponent; the constructor places it on the form
		/// and attaches its Click handler.
		/// </summary>
		public ImageButton ImgBtnConnectionStatus = new ImageButton();
		public System.Windows.Forms.ComboBox cmbExchange;
		private System.Windows.Forms.ComboBox cmbInstrument;
		private System.Windows.Forms.ListView lstViewSecurities;
		private System.Windows.Forms.Label lblPg;
		public System.Windows.Forms.ComboBox chPage;
		public System.Windows.Forms.Label lblErrorStatus;
		public GenLabel lblGenLabelStatusBar = new GenLabel();
		public System.Windows.Forms.PictureBox pictIndexScroll;
		   
		/// <summary>
		/// Builds the column headers and rows of lstViewSecurities for SetSymbolLookUpColumnHeaders
		/// and FillRowData.
		/// </summary>
		public GenListview lobjGenListview = new GenListview();

		/// <summary>
		/// Segment and instrument ids resolved from the exchange and instrument combo texts by
		/// Utilities.GetInstrumentIdAndMarketSegmentId. Every branch in
		/// cmbInstrument_SelectedIndexChanged and OnlineSearch is chosen by these two values.
		/// </summary>
		int m_nMktSegId = 0;
		int m_nInstID = 0;		
		/// <summary>
		/// Index chosen in cmbNearNextFar (0 All, 1 Near, 2 Next, 3 Far), sent with each lookup
		/// request. It is reset to 0 whenever the instrument text contains no "FUT".
		/// </summary>
		int m_nNearNextFar = 0;
                     			  
		private IXTETORLiteMenu mnuOdinLiteMenu = new IXTETORLiteMenu();
		
		/// <summary>
		/// Culture used both to parse typed expiry dates and to write them back out; created in the
		/// constructor.
		/// </summary>
		private System.Globalization.CultureInfo l_objCulture;

		/// <summary>
		/// Exchange names from Utilities.GetExchanges; FillExchangeCombo skips empty entries.
		/// </summary>
		private string[] m_strExch;		

		/// <summary>
		/// One-slot row buffer reused by FillRowData for every record, matching the single list
		/// column.
		/// </summary>
		public string[] m_strSymbolRowData= new string[1];

		/// <summary>
		/// Form name passed to Utilities.ShowMenu on menu clicks; it stays empty until LoadForPMS
		/// or LoadForSymbolLookup sets it.
		/// </summary>
		string m_strCurrentForm = string.Empty;

		/// <summary>
		/// While true, picking a page in chPage sends no request.
		/// </summary>
		public bool m_bDownloadingData = false;				
		
		/// <summary>
		/// Search criteria set by OnlineSearch and reused unchanged by PagewiseOnlineSearch, so a
		/// page request repeats the last validated search with only the page number changed.
		/// </summary>
		string m_strSymbol = string.Empty;						
		string m_strSeries = string.Empty;
		string m_strName = string.Empty;
		string m_strCode = string.Empty;
		string m_strExpiryDate = string.Empty;
		string m_strStrikePrice = string.Empty;
		string m_strOptionType = string.Empty;
		string m_strInstName = string.Empty;
		string m_strInstType = string.Empty;
		/// <summary>
		/// Profile id sent with add-scrip requests; OpenedFor replaces the default.
		/// </summary>
		string m_strProfileId = "MARKETWATCH";
		string m_strProfileName = string.Empty;
		/// <summary>
		/// Number of scrips already in the profile. SelectSymbols recomputes it from the profile's
		/// tag data before the 30-scrip check, so the value from SetProfileName is only a starting
		/// point.
		/// </summary>
		int m_nProfileSize = 0;
		#endregion
		private System.Windows.Forms.Label lblSearch1;
		private System.Windows.Forms.Label lblSearch3;
		private System.Windows.Forms.Label lblSearch4;
		private System.Windows.Forms.Label lblSearch2;
		public System.Windows.Forms.TextBox txtSearch4;
		public System.Windows.Forms.TextBox txtSearch2;
		public System.Windows.Forms.TextBox txtSearch1;
		public System.Windows.Forms.TextBox txtSearch3;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnSelect;
		private Label lblTradeType;
		private Label lblInstType;
		public ComboBox cmbInstType;
		private ComboBox cmbTradingType;
		private Button btnAddToPMS;
		private ComboBox cmbNearNextFar;
		private Button btnSearch;		
		#region Public
		/// <summary>
		/// Constructor
		/// </summary>
		public frmSymbolLookup()
		{		
			// Every setup step sits in one try block, so an exception is logged and the steps
			// after it are skipped, leaving the form only partly set up.
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();		
		
				this.Menu = mnuOdinLiteMenu;	

				mnuOdinLiteMenu.evtMenuClicked += new MenuClickEventHandler(mnuOdinLiteMenu_evtMenuClicked); 
				
				// The single list column is created before any search so that rows always have a
				// column to land in.
				SetSymbolLookUpColumnHeaders();		

				l_objCulture = new System.Globalization.CultureInfo("fr-FR", true); 		
				
				// FillExchangeCombo reads m_strExch, so the exchanges must be loaded first.
				m_strExch = Utilities.GetExchanges();				

				// Selecting index 0 inside FillExchangeCombo raises
				// cmbExchange_SelectedIndexChanged, which fills the instruments and selects the
				// first. That in turn lays out the search fields, so the form opens ready for the
				// first exchange's first instrument.
				FillExchangeCombo();
				
				// Raises cmbNearNextFar_SelectedIndexChanged, which sets m_nNearNextFar to 0 for
				// "All".
				cmbNearNextFar.SelectedIndex = 0;

				//Add General Status Bar
				Utilities.AddStatusBarControl(this,lblGenLabelStatusBar);            
				// Clicking the status bar shows its full text in a message box.
				lblGenLabelStatusBar.Click +=new EventHandler(lblGenLabelStatusBar_Click);

				//Add Symbol Lookup Connection Status Click 
				Utilities.AddImageButton(this,ImgBtnConnectionStatus,"ViewOffline.bmp",220,253,20,20);                
				// Clicking the connection icon asks Utilities for the current market status.
				ImgBtnConnectionStatus.Click +=new EventHandler(ImgBtnConnectionStatus_Click);                	
			}
			catch(Exception ex)
			{
				AppConstants.WriteLog("frmSymbolLookup() " + ex.ToString());
			}
		}		
		#endregion

		#region Dispose code, added by the Win Forms Form Designer
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);	
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// This method initializes components
		/// </summary>
		private void InitializeComponent()
		{
			this.paSymbolLookup = new System.Windows.Forms.Panel();
			this.btnAddToPMS = new System.Windows.Forms.Button();
			this.lblTradeType = new System.Windows.Forms.Label();
			this.lblInstType = new System.Windows.Forms.Label();
			this.cmbInstType = new System.Windows.Forms.ComboBox();
			this.cmbTradingType = new System.Windows.Forms.ComboBox();
			this.btnSearch = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnSelect = new System.Windows.Forms.Button();
			this.chPage = new System.Windows.Forms.ComboBox();
			this.lblPg = new System.Windows.Forms.Label();
			this.lstViewSecurities = new System.Windows.Forms.ListView();
			this.lblSearch1 = new System.Windows.Forms.Label();
			this.lblInstrument = new System.Windows.Forms.Label();
			this.lblExchange = new System.Windows.Forms.Label();
			this.cmbExchange = new System.Windows.Forms.ComboBox();
			this.cmbInstrument = new System.Windows.Forms.ComboBox();
			this.txtSearch1 = new System.Windows.Forms.TextBox();
			this.lblErrorStatus = new System.Windows.Forms.Label();
			this.pictIndexScroll = new System.Windows.Forms.PictureBox();
			this.lblSearch3 = new System.Windows.Forms.Label();
			this.txtSearch3 = new System.Windows.Forms.TextBox();
			this.lblSearch4 = new System.Windows.Forms.Label();
			this.lblSearch2 = new System.Windows.Forms.Label();
			this.txtSearch4 = new System.Windows.Forms.TextBox();
			this.txtSearch2 = new System.Windows.Forms.TextBox();
			this.cmbNearNextFar = new System.Windows.Forms.ComboBox();
			// 
			// paSymbolLookup
			// 
			this.paSymbolLookup.Controls.Add(this.cmbNearNextFar);
			this.paSymbolLookup.Controls.Add(this.btnAddToPMS);
			this.paSymbolLookup.Controls.Add(this.lblTradeType);
			this.paSymbolLookup.Controls.Add(this.lblInstType);
			this.paSymbolLookup.Controls.Add(this.cmbInstType);
			this.paSymbolLookup.Controls.Add(this.cmbTradingType);
			this.paSymbolLookup.Controls.Add(this.btnSearch);
			this.paSymbolLookup.Controls.Add(this.btnClose);
			this.paSymbolLookup.Controls.Add(this.btnSelect);
			this.paSymbolLookup.Controls.Add(this.chPage);
			this.paSymbolLookup.Controls.Add(this.lblPg);
			this.paSymbolLookup.Controls.Add(this.lstViewSecurities);
			this.paSymbolLookup.Controls.Add(this.lblSearch1);
			this.paSymbolLookup.Controls.Add(this.lblInstrument);
			this.paSymbolLookup.Controls.Add(this.lblExchange);
			this.paSymbolLookup.Controls.Add(this.cmbExchange);
			this.paSymbolLookup.Controls.Add(this.cmbInstrument);
			this.paSymbolLookup.Controls.Add(this.txtSearch1);
			this.paSymbolLookup.Controls.Add(this.lblErrorStatus);
			this.paSymbolLookup.Location = new System.Drawing.Point(0, 14);
			this.paSymbolLookup.Size = new System.Drawing.Size(244, 242);
			// 
			// btnAddToPMS
			// 
			this.btnAddToPMS.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnAddToPMS.Location = new System.Drawing.Point(78, 224);
			this.btnAddToPMS.Size = new System.Drawing.Size(88, 16);
			this.btnAddToPMS.Text = "Add to PMS";
			this.btnAddToPMS.Click += new System.EventHandler(this.btnAddToPMS_Click);
			// 
			// lblTradeType
			// 
			this.lblTradeType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblTradeType.Location = new System.Drawing.Point(91, 0);
			this.lblTradeType.Size = new System.Drawing.Size(30, 16);
			this.lblTradeType.Text = "Trad";
			// 
			// lblInstType
			// 
			this.lblInstType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblInstType.Location = new System.Drawing.Point(1, 0);
			this.lblInstType.Size = new System.Drawing.Size(24, 16);
			this.lblInstType.Text = "Inst";
			// 
			// cmbInstType
			// 
			this.cmbInstType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.cmbInstType.Location = new System.Drawing.Point(23, 0);
			this.cmbInstType.Size = new System.Drawing.Size(70, 21);
			// 
			// cmbTradingType
			// 
			this.cmbTradingType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.cmbTradingType.Location = new System.Drawing.Point(121, 0);
			this.cmbTradingType.Size = new System.Drawing.Size(67, 21);
			// 
			// btnSearch
			// 
			this.btnSearch.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnSearch.Location = new System.Drawing.Point(189, 23);
			this.btnSearch.Size = new System.Drawing.Size(50, 16);
			this.btnSearch.Text = "Search";
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// btnClose
			// 
			this.btnClose.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnClose.Location = new System.Drawing.Point(190, 224);
			this.btnClose.Size = new System.Drawing.Size(48, 16);
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnSelect
			// 
			this.btnSelect.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnSelect.Location = new System.Drawing.Point(139, 224);
			this.btnSelect.Size = new System.Drawing.Size(48, 16);
			this.btnSelect.Text = "Select";
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// chPage
			// 
			this.chPage.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
			this.chPage.Location = new System.Drawing.Point(26, 220);
			this.chPage.Size = new System.Drawing.Size(46, 22);
			this.chPage.SelectedIndexChanged += new System.EventHandler(this.chPage_SelectedIndexChanged);
			// 
			// lblPg
			// 
			this.lblPg.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblPg.Location = new System.Drawing.Point(5, 222);
			this.lblPg.Size = new System.Drawing.Size(20, 18);
			this.lblPg.Text = "Pg";
			// 
			// lstViewSecurities
			// 
			this.lstViewSecurities.CheckBoxes = true;
			this.lstViewSecurities.Location = new System.Drawing.Point(5, 90);
			this.lstViewSecurities.Size = new System.Drawing.Size(232, 118);
			this.lstViewSecurities.View = System.Windows.Forms.View.Details;
			// 
			// lblSearch1
			// 
			this.lblSearch1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblSearch1.Location = new System.Drawing.Point(3, 46);
			this.lblSearch1.Size = new System.Drawing.Size(53, 12);
			// 
			// lblInstrument
			// 
			this.lblInstrument.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblInstrument.Location = new System.Drawing.Point(94, 21);
			this.lblInstrument.Size = new System.Drawing.Size(26, 16);
			this.lblInstrument.Text = "Ins";
			// 
			// lblExchange
			// 
			this.lblExchange.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblExchange.Location = new System.Drawing.Point(0, 21);
			this.lblExchange.Size = new System.Drawing.Size(24, 16);
			this.lblExchange.Text = "Exc";
			// 
			// cmbExchange
			// 
			this.cmbExchange.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.cmbExchange.Location = new System.Drawing.Point(24, 21);
			this.cmbExchange.Size = new System.Drawing.Size(70, 21);
			this.cmbExchange.SelectedIndexChanged += new System.EventHandler(this.cmbExchange_SelectedIndexChanged);
			// 
			// cmbInstrument
			// 
			this.cmbInstrument.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.cmbInstrument.Location = new System.Drawing.Point(121, 21);
			this.cmbInstrument.Size = new System.Drawing.Size(67, 21);
			this.cmbInstrument.SelectedIndexChanged += new System.EventHandler(this.cmbInstrument_SelectedIndexChanged);
			// 
			// txtSearch1
			// 
			this.txtSearch1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.txtSearch1.Location = new System.Drawing.Point(59, 43);
			this.txtSearch1.MaxLength = 12;
			this.txtSearch1.Size = new System.Drawing.Size(61, 21);
			this.txtSearch1.Text = "";
			// 
			// lblErrorStatus
			// 
			this.lblErrorStatus.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblErrorStatus.ForeColor = System.Drawing.Color.Red;
			this.lblErrorStatus.Location = new System.Drawing.Point(5, 207);
			this.lblErrorStatus.Size = new System.Drawing.Size(224, 12);
			// 
			// pictIndexScroll
			// 
			this.pictIndexScroll.Location = new System.Drawing.Point(228, -1);
			this.pictIndexScroll.Size = new System.Drawing.Size(12, 18);
			this.pictIndexScroll.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// lblSearch3
			// 
			this.lblSearch3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblSearch3.Location = new System.Drawing.Point(3, 86);
			this.lblSearch3.Size = new System.Drawing.Size(53, 12);
			// 
			// txtSearch3
			// 
			this.txtSearch3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.txtSearch3.Location = new System.Drawing.Point(59, 81);
			this.txtSearch3.MaxLength = 12;
			this.txtSearch3.Size = new System.Drawing.Size(61, 21);
			this.txtSearch3.Text = "";
			// 
			// lblSearch4
			// 
			this.lblSearch4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblSearch4.Location = new System.Drawing.Point(120, 86);
			this.lblSearch4.Size = new System.Drawing.Size(56, 12);
			// 
			// lblSearch2
			// 
			this.lblSearch2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblSearch2.Location = new System.Drawing.Point(120, 59);
			this.lblSearch2.Size = new System.Drawing.Size(56, 12);
			// 
			// txtSearch4
			// 
			this.txtSearch4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.txtSearch4.Location = new System.Drawing.Point(176, 81);
			this.txtSearch4.MaxLength = 12;
			this.txtSearch4.Size = new System.Drawing.Size(61, 21);
			this.txtSearch4.Text = "";
			// 
			// txtSearch2
			// 
			this.txtSearch2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.txtSearch2.Location = new System.Drawing.Point(176, 57);
			this.txtSearch2.MaxLength = 12;
			this.txtSearch2.Size = new System.Drawing.Size(61, 21);
			this.txtSearch2.Text = "";
			// 
			// cmbNearNextFar
			// 
			this.cmbNearNextFar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.cmbNearNextFar.Items.Add("All");
			this.cmbNearNextFar.Items.Add("Near");
			this.cmbNearNextFar.Items.Add("Next");
			this.cmbNearNextFar.Items.Add("Far");
			this.cmbNearNextFar.Location = new System.Drawing.Point(190, 0);
			this.cmbNearNextFar.Size = new System.Drawing.Size(50, 21);
			this.cmbNearNextFar.Visible = false;
			this.cmbNearNextFar.SelectedIndexChanged += new System.EventHandler(this.cmbNearNextFar_SelectedIndexChanged);
			// 
			// frmSymbolLookup
			// 
			this.ClientSize = new System.Drawing.Size(240, 271);
			this.ControlBox = false;
			this.Controls.Add(this.txtSearch4);
			this.Controls.Add(this.txtSearch2);
			this.Controls.Add(this.lblSearch2);
			this.Controls.Add(this.lblSearch4);
			this.Controls.Add(this.lblSearch3);
			this.Controls.Add(this.txtSearch3);
			this.Controls.Add(this.paSymbolLookup);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
			this.Text = "Select Scrip";
			this.Activated += new System.EventHandler(this.frmSymbolLookup_Activated);

		}
		#endregion

		#region Fill Exchanges

		/// <summary>
		/// This function fills the exchange combo
		/// with the list of exchanges
		/// </summary>
		public void FillExchangeCombo()
		{		
			// Rebuilds the list on every call, so calling it again does not duplicate exchanges.
			cmbExchange.Items.Clear();

			for(int i = 0; i < m_strExch.Length; i++)
			{
				// Empty names are left out so no blank entry appears in the combo.
				if(!string.Empty.Equals(m_strExch[i]))
				{
					cmbExchange.Items.Add(m_strExch[i]);
				}
			}
			// Fires the exchange handler for the first entry. If no name was added, index 0 does
			// not exist and the assignment throws.
			cmbExchange.SelectedIndex = 0;
		}		

		/// <summary>
		/// Fills the two filter combos with fixed lists and relabels the second as "Book Ind". The
		/// first entry of each, "ALL", is selected, so OnlineSearch sends "ALL" unless the user
		/// changes it.
		/// </summary>
		private void FillComboForCCIL()
		{
			cmbInstType.Items.Clear();

			string[] Inst = {"ALL","CG","SG","TB"};
		
			for(int i = 0; i < Inst.Length; i++)
			{
				cmbInstType.Items.Add(Inst[i]);
			}
			cmbInstType.SelectedIndex = 0;

			lblTradeType.Text = "Book Ind";
		
			cmbTradingType.Items.Clear();

			string[] TradingType = {"ALL","REGULAR","ODDLOT","WI REGULAR","WI ODDLOT"};
			for(int i = 0; i < TradingType.Length; i++)
			{
				cmbTradingType.Items.Add(TradingType[i]);
			}
			cmbTradingType.SelectedIndex = 0;
		}

		/// <summary>
		/// Fills the same two combos with the LME lists. It sets the label back to "Trad" because
		/// the CCIL path renames it.
		/// </summary>
		private void FillComboForLME()
		{
			cmbInstType.Items.Clear();

			string[] InstType = {"OFFICIAL","UNOFFICIAL","OUTRIGHT","WAREHOUSE","SPREAD" };
		
			for(int i = 0; i < InstType.Length; i++)
			{
				this.cmbInstType.Items.Add(InstType[i]);
			}
			cmbInstType.SelectedIndex = 0;

			lblTradeType.Text = "Trad";
		
			cmbTradingType.Items.Clear();

			string[] TradingType = {"RING","SELECT","INTEROFFICE","REPORT"};
			for(int i = 0; i < TradingType.Length; i++)
			{
				this.cmbTradingType.Items.Add(TradingType[i]);
			}
			cmbTradingType.SelectedIndex = 0;
		}
		#endregion

		#region Set Profile Name 
	
		/// <summary>
		///  This function sets the profile name and size
		/// </summary>
		public void SetProfileName(string f_strProfileName, int f_nProfileSize)
		{
			// Only stores the values. AddScrip and SelectSymbols look the profile up again by this
			// name.
			m_strProfileName = f_strProfileName;
			m_nProfileSize = f_nProfileSize;
		}
		#endregion

		#region"SetSymbolLookUpColumnHeaders"
		/// <summary>
		/// This function creates a list of symbol lookup headers
		/// </summary>
		public void SetSymbolLookUpColumnHeaders()
		{

			try 
			{
				// Three parallel arrays, one slot per column, read together by
				// bfnAddColumnsHeader.
				string[] columnHeaderArray	= new string [CONST_SYMLKUP_LVIEW_COL_Count];
				int [] columnWidthArray		= new int [CONST_SYMLKUP_LVIEW_COL_Count];
				int [] columnAlignmentArray = new int [CONST_SYMLKUP_LVIEW_COL_Count];

				columnHeaderArray[0] =  CONST_SYMLKUP_LVIEW_COL_0_STR;

				columnWidthArray[0] =  CONST_SYMLKUP_LVIEW_COL_0_WIDTH;

				columnAlignmentArray[0]  = CONST_SYMLKUP_LVIEW_COL_0_ALIGN;
				// ListView.Clear removes columns as well as items, so the header has to be rebuilt
				// after every Clear. OnlineSearch calls this method straight after clearing for
				// that reason.
				lstViewSecurities.Clear();				
				lobjGenListview.bfnAddColumnsHeader(lstViewSecurities,columnHeaderArray,columnWidthArray,columnAlignmentArray);
			}	
			catch(Exception ex) 
			{
				AppConstants.WriteLog("frmSymbolLookup SetSymbolLookUpColumnHeaders " + ex.ToString());
			}
		}
		#endregion"SetSymbolLookupColumnHeaders"

		#region cmbInstrument_SelectedIndexChanged

		/// <summary>
		/// Lays out the search area for the chosen instrument. Each branch sets four slots: box 1
		/// symbol, box 2 expiry, box 3 code or strike price, box 4 option type. It also empties
		/// their text so criteria from the previous instrument are not carried over.
		/// </summary>
		private void cmbInstrument_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// "FUTIDX" or any text with "FAO" shows the near/next/far combo and keeps its choice.
			// "OPTSTK" hides it and resets the choice to All (0).
			if(cmbInstrument.Text.ToUpper().IndexOf("FUT") != -1 || cmbInstrument.Text.ToUpper().IndexOf("FAO") != -1)
				cmbNearNextFar.Visible = true;
			else if(cmbInstrument.Text.ToUpper().IndexOf("FUT") == -1)
			{
				cmbNearNextFar.Visible = false;
				m_nNearNextFar = 0;
			}
                        
 			lblErrorStatus.Text = string.Empty;
			// Results from the previous instrument are dropped, columns included; OnlineSearch
			// rebuilds them.
			lstViewSecurities.Clear();
			// The ids are refreshed before the branches below, which all depend on them.
			Utilities.GetInstrumentIdAndMarketSegmentId(ref m_nInstID,ref m_nMktSegId,cmbInstrument.Text,cmbExchange.Text);

			// The branches are tested in order, so NSE and BSE with instrument id 1 are settled
			// here and never reach the NSE/SGX branch further down.
			if(m_nMktSegId==AppConstants.SEGMENT_BSE && m_nInstID==1)
			{
				lblSearch1.Visible=true;
				txtSearch1.Visible=true;	
				lblSearch2.Visible=false;
				txtSearch2.Visible=false;
				lblSearch3.Visible=true;
				txtSearch3.Visible=true;

				lblSearch1.Text="Symbol";
				lblSearch3.Text="Code";

				txtSearch1.Text=string.Empty;
				txtSearch3.Text=string.Empty;

				lblSearch4.Visible=false;
				txtSearch4.Visible=false;

				cmbInstType.Visible = false;
				cmbTradingType.Visible = false;
				lblInstType.Visible = false;
				lblTradeType.Visible=false;
			}
			else if(m_nMktSegId==AppConstants.SEGMENT_NSE && m_nInstID==1)
			{
				lblSearch1.Visible=true;
				txtSearch1.Visible=true;	
				lblSearch2.Visible=false;
				txtSearch2.Visible=false;
				lblSearch3.Visible=true;
				txtSearch3.Visible=true;

				lblSearch1.Text="Symbol";
				lblSearch3.Text="Code";

				txtSearch1.Text=string.Empty;
				txtSearch3.Text=string.Empty;

				lblSearch4.Visible=false;
				txtSearch4.Visible=false;

				cmbInstType.Visible = false;
				cmbTradingType.Visible = false;
				lblInstType.Visible = false;
				lblTradeType.Visible=false;
			}
			else if(m_nMktSegId == AppConstants.SEGMENT_CCIL)
			{								
				cmbInstType.Visible = true;
				cmbTradingType.Visible = true;
				lblInstType.Visible = true;
				lblTradeType.Visible = true;

				lblSearch1.Visible=true;
				txtSearch1.Visible=true;												
				lblSearch1.Text="Symbol";
				txtSearch1.Text=string.Empty;
			
				lblSearch2.Visible=false;
				txtSearch2.Visible=false;	
				lblSearch3.Visible=false;
				txtSearch3.Visible=false;

				lblSearch4.Visible=false;
				txtSearch4.Visible=false;

				FillComboForCCIL();
			}
			else if(m_nMktSegId == AppConstants.SEGMENT_LME)
			{								
				cmbInstType.Visible = true;
				cmbTradingType.Visible = true;
				lblInstType.Visible = true;
				lblTradeType.Visible = true;

				lblSearch1.Visible=true;
				txtSearch1.Visible=true;												
				lblSearch1.Text="Symbol";
				txtSearch1.Text=string.Empty;
			
				lblSearch2.Visible=false;
				txtSearch2.Visible=false;	
				lblSearch3.Visible=false;
				txtSearch3.Visible=false;

				lblSearch4.Visible=false;
				txtSearch4.Visible=false;

				FillComboForLME();
			}
			else if( (m_nMktSegId == AppConstants.SEGMENT_NSE  || m_nMktSegId == AppConstants.SEGMENT_SGX ) && (m_nInstID == 2 || m_nInstID == 4 || m_nInstID == 1) )
			{
				if(cmbInstrument.Text.Equals("FUTIDX")  || cmbInstrument.Text.Equals("FUTSTK" )||cmbInstrument.Text.Equals("WDM")||cmbInstrument.Text.Equals("FUTURE"))
				{					
					lblSearch1.Visible=true;
					txtSearch1.Visible=true;												
					lblSearch2.Visible=true;
					txtSearch2.Visible=true;
					lblSearch1.Text="Symbol";
					lblSearch2.Text="ExpDt";
					txtSearch1.Text=string.Empty;
					txtSearch2.Text=string.Empty;
			
					lblSearch3.Visible=false;
					txtSearch3.Visible=false;	

					lblSearch4.Visible=false;
					txtSearch4.Visible=false;

					cmbInstType.Visible = false;
					cmbTradingType.Visible = false;
					lblInstType.Visible = false;
					lblTradeType.Visible=false;
				}
				else
				{					
					lblSearch1.Visible=true;
					txtSearch1.Visible=true;												
					lblSearch2.Visible=true;
					txtSearch2.Visible=true;
					lblSearch3.Visible=true;
					txtSearch3.Visible=true;
					lblSearch4.Visible=true;
					txtSearch4.Visible=true;

					lblSearch1.Text="Symbol";
					lblSearch2.Text="ExpDt";
					lblSearch3.Text="StkPrice";
					lblSearch4.Text="OptType";

					txtSearch1.Text=string.Empty;
					txtSearch2.Text=string.Empty;
					txtSearch3.Text=string.Empty;
					txtSearch4.Text=string.Empty;

					cmbInstType.Visible = false;
					cmbTradingType.Visible = false;
					lblInstType.Visible = false;
					lblTradeType.Visible=false;
				}					
			}				
 			else if( ( (m_nMktSegId == AppConstants.SEGMENT_MCX || m_nMktSegId == AppConstants.SEGMENT_NCDEX || m_nMktSegId == AppConstants.SEGMENT_NCX || m_nMktSegId == AppConstants.SEGMENT_MCXSX || m_nMktSegId == AppConstants.SEGMENT_COMEX || m_nMktSegId == AppConstants.SEGMENT_NYMEX) && m_nInstID == 1) ||
				(m_nMktSegId == AppConstants.SEGMENT_NCX && m_nInstID == 2) ||
				(m_nMktSegId == AppConstants.SEGMENT_MCXSX && m_nInstID == 2) ||
				(m_nMktSegId == AppConstants.SEGMENT_MCXSX && m_nInstID == 4))
			{
				// For instrument ids 1, 2 and 4 the form shows symbol and expiry.
				if(m_nInstID == 1 || m_nInstID == 2 || m_nInstID == 2 || m_nInstID == 4)
				{
					lblSearch1.Visible=true;
					txtSearch1.Visible=true;												
					lblSearch2.Visible=true;
					txtSearch2.Visible=true;				
					lblSearch1.Text="Symbol";
					lblSearch2.Text="ExpDt";
					txtSearch1.Text=string.Empty;
					txtSearch2.Text=string.Empty;
			
					lblSearch3.Visible=false;
					txtSearch3.Visible=false;	

					lblSearch4.Visible=false;
					txtSearch4.Visible=false;

					cmbInstType.Visible = false;
					cmbTradingType.Visible = false;
					lblInstType.Visible = false;
					lblTradeType.Visible=false;

				}
				else
				{
					lblSearch1.Visible=true;
					txtSearch1.Visible=true;
					lblSearch2.Visible=false;
					txtSearch2.Visible=false;
					lblSearch1.Text="Symbol";
					txtSearch1.Text=string.Empty;

					lblSearch3.Visible=false;
					txtSearch3.Visible=false;

					lblSearch4.Visible=false;
					txtSearch4.Visible=false;

					cmbInstType.Visible = false;
					cmbTradingType.Visible = false;
					lblInstType.Visible = false;
					lblTradeType.Visible=false;
				}

				// Checked after the id test and overrides it. Any trimmed name starting with "OPT"
				// gets all four boxes, whatever its id.
				if(cmbInstrument.Text.Trim().StartsWith("OPT"))
				{					
					lblSearch1.Visible=true;
					txtSearch1.Visible=true;												
					lblSearch2.Visible=true;
					txtSearch2.Visible=true;					
					lblSearch3.Visible=true;
					txtSearch3.Visible=true;
					lblSearch4.Visible=true;
					txtSearch4.Visible=true;

					lblSearch1.Text="Symbol";
					lblSearch2.Text="ExpDt";					
					lblSearch3.Text="StkPrice";
					lblSearch4.Text="OptType";

					txtSearch1.Text=string.Empty;
					txtSearch2.Text=string.Empty;
					txtSearch3.Text=string.Empty;
					txtSearch4.Text=string.Empty;												
					
					cmbInstType.Visible = false;
					cmbTradingType.Visible = false;
					lblInstType.Visible = false;
					lblTradeType.Visible=false;
				}
			}
			else if(m_nMktSegId == AppConstants.SEGMENT_BURSA_MALAYSIA)
			{
				lblSearch1.Visible=true;
				txtSearch1.Visible=true;												
				lblSearch2.Visible=true;
				txtSearch2.Visible=true;				
				lblSearch1.Text="Symbol";
				lblSearch2.Text="ExpDt";
				txtSearch1.Text=string.Empty;
				txtSearch2.Text=string.Empty;
			
				lblSearch3.Visible=false;
				txtSearch3.Visible=false;	

				lblSearch4.Visible=false;
				txtSearch4.Visible=false;

				cmbInstType.Visible = false;
				cmbTradingType.Visible = false;
				lblInstType.Visible = false;
				lblTradeType.Visible=false;
			}
			else if(m_nMktSegId == AppConstants.SEGMENT_SMX || m_nMktSegId == AppConstants.SEGMENT_BFX || m_nMktSegId == AppConstants.SEGMENT_GBOT)
			{
				if(cmbInstrument.Text.Trim() == "COM")
				{
					lblSearch1.Visible=true;
					txtSearch1.Visible=true;
					lblSearch1.Text="Symbol";
					txtSearch1.Text=string.Empty;

					lblSearch2.Visible = false;
					txtSearch2.Visible = false;
			
					lblSearch3.Visible=false;
					txtSearch3.Visible=false;	

					lblSearch4.Visible=false;
					txtSearch4.Visible=false;

					cmbInstType.Visible = false;
					cmbTradingType.Visible = false;
					lblInstType.Visible = false;
					lblTradeType.Visible=false;
				}

				if(cmbInstrument.Text.Trim() == "FUTCOM" || cmbInstrument.Text.Trim() == "FUTCUR" || cmbInstrument.Text.Trim() == "FUTSTK" || cmbInstrument.Text.Trim() == "FUTIDX")
				{
					lblSearch1.Visible=true;
					txtSearch1.Visible=true;												
					lblSearch2.Visible=true;
					txtSearch2.Visible=true;
					lblSearch1.Text="Symbol";
					txtSearch1.Text=string.Empty;
					lblSearch2.Text="ExpDt";
					txtSearch2.Text=string.Empty;
			
					lblSearch3.Visible=false;
					txtSearch3.Visible=false;	

					lblSearch4.Visible=false;
					txtSearch4.Visible=false;

					cmbInstType.Visible = false;
					cmbTradingType.Visible = false;
					lblInstType.Visible = false;
					lblTradeType.Visible=false;
				}

				if(cmbInstrument.Text.Trim() == "OPTCOM" || cmbInstrument.Text.Trim() == "OPTCUR" || cmbInstrument.Text.Trim() == "OPTSTK" || cmbInstrument.Text.Trim() == "OPTIDX")
				{
					lblSearch1.Visible=true;
					txtSearch1.Visible=true;												
					lblSearch2.Visible=true;
					txtSearch2.Visible=true;					
					lblSearch3.Visible=true;
					txtSearch3.Visible=true;
					lblSearch4.Visible=true;
					txtSearch4.Visible=true;

					lblSearch1.Text="Symbol";
					lblSearch2.Text="ExpDt";					
					lblSearch3.Text="StkPrice";
					lblSearch4.Text="OptType";

					txtSearch1.Text=string.Empty;
					txtSearch2.Text=string.Empty;
					txtSearch3.Text=string.Empty;
					txtSearch4.Text=string.Empty;												
					
					cmbInstType.Visible = false;
					cmbTradingType.Visible = false;
					lblInstType.Visible = false;
					lblTradeType.Visible=false;

					return;
				}
			}
			else if(m_nMktSegId == AppConstants.SEGMENT_CME || m_nMktSegId == AppConstants.SEGMENT_DGCX || m_nMktSegId == AppConstants.SEGMENT_LIFFE || m_nMktSegId == AppConstants.SEGMENT_CBOT || m_nMktSegId == AppConstants.SEGMENT_ICE || m_nMktSegId == AppConstants.SEGMENT_DCE)
			{
				if(cmbInstrument.Text.Trim() == "FUTURE" || cmbInstrument.Text.Trim() == "FUTCOM")
				{
					lblSearch1.Visible=true;
					txtSearch1.Visible=true;												
					lblSearch2.Visible=true;
					txtSearch2.Visible=true;
					lblSearch1.Text="Symbol";
					lblSearch2.Text="ExpDt";
					txtSearch1.Text=string.Empty;
					txtSearch2.Text=string.Empty;
			
					lblSearch3.Visible=false;
					txtSearch3.Visible=false;	

					lblSearch4.Visible=false;
					txtSearch4.Visible=false;

					cmbInstType.Visible = false;
					cmbTradingType.Visible = false;
					lblInstType.Visible = false;
					lblTradeType.Visible=false;
				}
				else
				{
					lblSearch1.Visible=true;
					txtSearch1.Visible=true;												
					lblSearch2.Visible=true;
					txtSearch2.Visible=true;					
					lblSearch3.Visible=true;
					txtSearch3.Visible=true;
					lblSearch4.Visible=true;
					txtSearch4.Visible=true;

					lblSearch1.Text="Symbol";
					lblSearch2.Text="ExpDt";					
					lblSearch3.Text="StkPrice";
					lblSearch4.Text="OptType";

					txtSearch1.Text=string.Empty;
					txtSearch2.Text=string.Empty;
					txtSearch3.Text=string.Empty;
					txtSearch4.Text=string.Empty;												
					
					cmbInstType.Visible = false;
					cmbTradingType.Visible = false;
					lblInstType.Visible = false;
					lblTradeType.Visible=false;
				}
			}
			else
			{
				// Any other segment searches by symbol alone.
				lblSearch1.Visible=true;
				txtSearch1.Visible=true;
				lblSearch1.Text="Symbol";
				txtSearch1.Text=string.Empty;

				lblSearch2.Visible=false;
				txtSearch2.Visible=false;
			
				lblSearch3.Visible=false;
				txtSearch3.Visible=false;	

				lblSearch4.Visible=false;
				txtSearch4.Visible=false;

				cmbInstType.Visible = false;
				cmbTradingType.Visible = false;
				lblInstType.Visible = false;
				lblTradeType.Visible=false;
			}
		}
		#endregion
		#region cmbExchange_SelectedIndexChanged
		/// <summary>
		/// Changing the exchange clears the results and reloads its instruments. Selecting the
		/// first instrument raises cmbInstrument_SelectedIndexChanged, which lays out the search
		/// fields. If the exchange has no instruments, index 0 throws and the error is logged with
		/// the instrument combo left empty.
		/// </summary>
		private void cmbExchange_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{	
				
				lstViewSecurities.Clear();
				cmbInstrument.Items.Clear();

				string[] strInsts = Utilities.GetInstruments(cmbExchange.Text);
				for(int i=0;i<strInsts.Length;i++)
					cmbInstrument.Items.Add(strInsts[i]);

				cmbInstrument.SelectedIndex=0;								
			
			}
			catch(Exception ex)
			{
				AppConstants.WriteLog("frmSymbolLookup cmbExchange_SelectedIndexChanged " + ex.ToString());
			}
		}
		#endregion

		#region OnlineSearch

		/// <summary>
		/// Resets the stored criteria, reads the visible boxes for the current segment, and
		/// validates them. On any failure it shows an alert and returns before a request is sent.
		/// Otherwise it rebuilds the empty list and, when online, requests page 1.
		/// </summary>
		private void OnlineSearch()
		{
			try
			{
				m_strSymbol = string.Empty;						
				m_strSeries = string.Empty;
				m_strName = string.Empty;
				m_strCode = string.Empty;
				m_strExpiryDate = string.Empty;
				m_strStrikePrice = string.Empty;
				m_strOptionType = string.Empty;
				// The instrument name is sent exactly as shown in the combo, without trimming.
				m_strInstName = cmbInstrument.Text;

				// Read for every segment, trimmed and uppercased.
				m_strSymbol = txtSearch1.Text.Trim().ToUpper();

				// NSE id 1 needs a symbol or a code. A symbol, when given, must be 2 to 12
				// characters, so "A" is refused and "AB" passes. The text box MaxLength is already
				// 12.
				if(m_nMktSegId == AppConstants.SEGMENT_NSE)
				{									
					if(m_nInstID == 1)
					{
						m_strCode = txtSearch3.Text.Trim().ToUpper();

						if(m_strSymbol.CompareTo(string.Empty) == 0 && m_strCode.CompareTo(string.Empty) == 0)
						{
							AppConstants.ShowAlert("Enter Symbol or Code","MVMP");
							return;
						}
						
						// The status text appears before the length checks; btnSearch_Click clears
						// it again after this method returns.
						Utilities.DisplayStatusBar("Searching....");						
						
						if(m_strSymbol.CompareTo(string.Empty) != 0)
						{
							if(m_strSymbol.Length < 2)
							{
								AppConstants.ShowAlert("Enter min 2 chars for Symbol","MVMP");
								return;
							}
							if(m_strSymbol.Length > 12)
							{
								AppConstants.ShowAlert("Enter max 12 chars for Symbol","MVMP");
								return;
							}
						}						
					}
					else if(m_nInstID == 2)
					{
						// Futures need a symbol; the expiry is optional and checked only when
						// typed.
						if(cmbInstrument.Text.Equals("FUTIDX") || cmbInstrument.Text.Equals("FUTSTK"))
						{
							m_strExpiryDate = txtSearch2.Text.Trim();							

							if(m_strSymbol.CompareTo(string.Empty) == 0)
							{
								AppConstants.ShowAlert("Enter Symbol","MVMP");
								return;
							}

							if(m_strExpiryDate.CompareTo(string.Empty) != 0)
							{
								// Expiry checking has three steps: Utilities.IsValidate, then
								// parsing with l_objCulture, then rewriting with "dMMMyyyy".
								if(!Utilities.IsValidate(m_strExpiryDate))
								{
									AppConstants.ShowAlert("Enter date in DDMMMYYYY","MVMP");
									return;
								}

								// Read again in uppercase, because the value checked above was
								// only trimmed.
								m_strExpiryDate = txtSearch2.Text.Trim().ToUpper();

								if(!IsValidDateFormat(m_strExpiryDate))
								{
									AppConstants.ShowAlert("Enter Expiry Date  in the Format DDMMMYYYY","MVMP");
									return;
								}

								// "d" drops the leading zero, so day 05 becomes 5. The month
								// abbreviation comes from l_objCulture and the result is
								// uppercased.
								m_strExpiryDate = System.Convert.ToDateTime(m_strExpiryDate , l_objCulture).ToString("dMMMyyyy").ToUpper();		
							}
						}
						else if(cmbInstrument.Text.Equals("OPTIDX")  || cmbInstrument.Text.Equals("OPTSTK"))
						{
							m_strExpiryDate = txtSearch2.Text.Trim();
							m_strStrikePrice = txtSearch3.Text.Trim().ToUpper();
							m_strOptionType = txtSearch4.Text.Trim().ToUpper();

							if(m_strSymbol.CompareTo(string.Empty) == 0)
							{
								AppConstants.ShowAlert("Enter Symbol","MVMP");
								return;
							}
							// An NSE strike price may be left empty but, if typed, must be a whole
							// number.
							if(m_strStrikePrice.CompareTo(string.Empty) != 0 && !Utilities.IsInteger(m_strStrikePrice))
							{
								AppConstants.ShowAlert("Strike Price  has to be a number","MVMP");
								return;
							}

							if(m_strExpiryDate.CompareTo(string.Empty) != 0)
							{
								if(!Utilities.IsValidate(m_strExpiryDate))
								{
									AppConstants.ShowAlert("Enter date in DDMMMYYYY","MVMP");
									return;
								}

								m_strExpiryDate = txtSearch2.Text.Trim().ToUpper();

								if(!IsValidDateFormat(m_strExpiryDate))
								{
									AppConstants.ShowAlert("Enter Expiry Date  in the Format DDMMMYYYY","MVMP");
									return;
								}

								m_strExpiryDate = System.Convert.ToDateTime(m_strExpiryDate , l_objCulture).ToString("dMMMyyyy").ToUpper();		
							}
						}
					}
				}
				else if(m_nMktSegId == AppConstants.SEGMENT_BURSA_MALAYSIA  || m_nMktSegId == AppConstants.SEGMENT_CME || m_nMktSegId == AppConstants.SEGMENT_DGCX || m_nMktSegId == AppConstants.SEGMENT_LIFFE || m_nMktSegId == AppConstants.SEGMENT_GBOT || m_nMktSegId == AppConstants.SEGMENT_BFX || m_nMktSegId == AppConstants.SEGMENT_SMX)
				{
					// On these segments strike and option type are read for every instrument, and
					// the expiry is uppercased here, so it is not read a second time.
					m_strExpiryDate = txtSearch2.Text.Trim().ToUpper();
					m_strStrikePrice = txtSearch3.Text.Trim().ToUpper();
					m_strOptionType = txtSearch4.Text.Trim().ToUpper();

					if(m_strSymbol.CompareTo(string.Empty) == 0)
					{
						AppConstants.ShowAlert("Enter Symbol","MVMP");
						return;
					}
					if(m_strExpiryDate.CompareTo(string.Empty) != 0)
					{
						if(!Utilities.IsValidate(m_strExpiryDate))
						{
							AppConstants.ShowAlert("Enter Expiry Date in DDMMMYYYY","MVMP");
							return;
						}
						if(!IsValidDateFormat(m_strExpiryDate))
						{
							AppConstants.ShowAlert("Enter Expiry Date  in the Format DDMMMYYYY","MVMP");
							return;
						}

						m_strExpiryDate = System.Convert.ToDateTime(m_strExpiryDate , l_objCulture).ToString("dMMMyyyy").ToUpper();		
					}

					// Only "OPTCOM" has its strike checked. IsDouble allows decimals, unlike the
					// NSE whole-number check.
					if(cmbInstrument.Text.Trim().Equals("OPTCOM"))
					{
						m_strStrikePrice = txtSearch3.Text.Trim().ToUpper();
						m_strOptionType = txtSearch4.Text.Trim().ToUpper();
						
						if(m_strStrikePrice.CompareTo(string.Empty) != 0 && !Utilities.IsDouble(m_strStrikePrice))
						{
							AppConstants.ShowAlert("Enter proper Strike Price","MVMP");
							return;
						}
					}
				}
				else if(m_nMktSegId == AppConstants.SEGMENT_BSE)
				{					
					
					// BSE checks symbol or code for every instrument id, with the same 2 to 12
					// character rule.
					m_strCode = txtSearch3.Text.Trim().ToUpper();

					if(m_strSymbol.CompareTo(string.Empty) == 0 && m_strCode.CompareTo(string.Empty) == 0)
					{
						AppConstants.ShowAlert("Enter Symbol or Code","MVMP");
						return;
					}

					if(m_strSymbol.CompareTo(string.Empty) != 0)
					{
						if(m_strSymbol.Length < 2)
						{
							AppConstants.ShowAlert("Enter min 2 chars for Symbol","MVMP");
							return;
						}
						if(m_strSymbol.Length > 12)
						{
							AppConstants.ShowAlert("Enter max 12 chars for Symbol","MVMP");
							return;
						}
					}
				}
				else if(m_nMktSegId == AppConstants.SEGMENT_PRECIOUSMETAL)
				{					
					// m_strCode was reset at the start and is not read for this segment. So this
					// test in effect requires a symbol, as do the forex, LME and CCIL tests below.
					if(m_strSymbol.CompareTo(string.Empty) == 0 && m_strCode.CompareTo(string.Empty) == 0)
					{
						AppConstants.ShowAlert("Enter Symbol or Code","MVMP");
						return;
					}
					if(m_strSymbol.CompareTo(string.Empty) != 0)
					{
						if(m_strSymbol.Length < 2)
						{
							AppConstants.ShowAlert("Enter min 2 chars","MVMP");
							return;
						}
						if(m_strSymbol.Length > 12)
						{
							AppConstants.ShowAlert("Enter max 12 chars","MVMP");
							return;
						}
					}
				}
				else if(m_nMktSegId == AppConstants.SEGMENT_INTL_FOREX)
				{					
					 
					if(m_strSymbol.CompareTo(string.Empty) == 0 && m_strCode.CompareTo(string.Empty) == 0)
					{
						AppConstants.ShowAlert("Enter Symbol or Code","MVMP");
						return;
					}
					if(m_strSymbol.CompareTo(string.Empty) != 0)
					{
						if(m_strSymbol.Length < 2)
						{
							AppConstants.ShowAlert("Enter min 2 chars","MVMP");
							return;
						}
						if(m_strSymbol.Length > 12)
						{
							AppConstants.ShowAlert("Enter max 12 chars","MVMP");
							return;
						}
					}
				}
				else if(m_nMktSegId == AppConstants.SEGMENT_LME)
				{					
					// The two filter combos are sent as the option type and instrument type of the
					// request.
					m_strOptionType = cmbTradingType.Text.Trim().ToUpper();
					m_strInstType = cmbInstType.Text.Trim().ToUpper();
					
					if(m_strSymbol.CompareTo(string.Empty) == 0 && m_strCode.CompareTo(string.Empty) == 0)
					{
						AppConstants.ShowAlert("Enter Name or Code","MVMP");
						return;
					}

					if(m_strSymbol.CompareTo(string.Empty) != 0)
					{
						if(m_strSymbol.Length < 2)
						{
							AppConstants.ShowAlert("Enter min 2 chars","MVMP");
							return;
						}
						if(m_strSymbol.Length > 12)
						{
							AppConstants.ShowAlert("Enter max 12 chars","MVMP");
							return;
						}
					}

				}
				else if(m_nMktSegId == AppConstants.SEGMENT_CCIL)
				{					
					m_strOptionType = cmbTradingType.Text.Trim().ToUpper();
					m_strInstType = cmbInstType.Text.Trim().ToUpper();

					if(m_strSymbol.CompareTo(string.Empty) == 0 && m_strCode.CompareTo(string.Empty) == 0)
					{
						AppConstants.ShowAlert("Enter Name or Code","MVMP");
						return;
					}

					if(m_strSymbol.CompareTo(string.Empty) != 0)
					{
						if(m_strSymbol.Length < 2)
						{
							AppConstants.ShowAlert("Enter min 2 chars","MVMP");
							return;
						}
						if(m_strSymbol.Length > 12)
						{
							AppConstants.ShowAlert("Enter max 12 chars","MVMP");
							return;
						}
					}
				}
				else if(m_nMktSegId == AppConstants.SEGMENT_MCX || m_nMktSegId == AppConstants.SEGMENT_NCDEX || m_nMktSegId == AppConstants.SEGMENT_NCX || m_nMktSegId == AppConstants.SEGMENT_MCXSX ||
							m_nMktSegId == AppConstants.SEGMENT_TPCONTRIBUTOR || m_nMktSegId == AppConstants.SEGMENT_COMEX || m_nMktSegId == AppConstants.SEGMENT_NYMEX || m_nMktSegId == AppConstants.SEGMENT_ICE || m_nMktSegId == AppConstants.SEGMENT_DCE)
				{					
					// Ids 1 to 4 need a symbol, with optional expiry, and "OPT" names also take a
					// strike. Other ids need only the symbol.
					if(m_nInstID == 1 || m_nInstID == 2 || m_nInstID == 2 || m_nInstID == 3|| m_nInstID == 4)
					{
						m_strExpiryDate = txtSearch2.Text.Trim().ToUpper();

						if(m_strSymbol.CompareTo(string.Empty) == 0)
						{
							AppConstants.ShowAlert("Enter Symbol","MVMP");
							return;
						}						

						if(m_strExpiryDate.CompareTo(string.Empty) != 0)
						{
							if(!Utilities.IsValidate(m_strExpiryDate))
							{
								AppConstants.ShowAlert("Enter date in DDMMMYYYY","MVMP");
								return;
							}

							m_strExpiryDate = txtSearch2.Text.Trim().ToUpper();

							if(!IsValidDateFormat(m_strExpiryDate))
							{
								AppConstants.ShowAlert("Enter Expiry Date  in the Format DDMMMYYYY","MVMP");
								return;
							}

							m_strExpiryDate = System.Convert.ToDateTime(m_strExpiryDate , l_objCulture).ToString("dMMMyyyy").ToUpper();		
						}

						if(cmbInstrument.Text.Trim().StartsWith("OPT"))
						{
							m_strStrikePrice = txtSearch3.Text.Trim().ToUpper();							
							m_strOptionType = txtSearch4.Text.Trim().ToUpper();
							
							if(m_strStrikePrice.CompareTo(string.Empty) != 0 && !Utilities.IsDouble(m_strStrikePrice))
							{
								AppConstants.ShowAlert("Enter proper Strike Price","MVMP");
								return;
							}
						}
					}					
					else
					{
						if(m_strSymbol.CompareTo(string.Empty) == 0)
						{
							AppConstants.ShowAlert("Enter Symbol","MVMP");
							return;
						}
					}
				}
                			
				// Also reached by segments that match no branch above. Those send a request after
				// no validation, with only the symbol filled in, even if it is empty.
				Utilities.DisplayStatusBar("Searching...");                
				// Clear removes the columns too, so the headers are rebuilt just below.
				lstViewSecurities.Clear();
				// Ids are resolved again from the combos just before they are sent.
				Utilities.GetInstrumentIdAndMarketSegmentId(ref m_nInstID,ref m_nMktSegId,cmbInstrument.Text,cmbExchange.Text);				

				SetSymbolLookUpColumnHeaders();

				// When offline nothing is sent; the list has only been cleared. The page argument
				// 1 asks for the first page.
				if(AppConstants.m_bOnlineLogin)
				{
					AppConstants.m_objProcessMessage.SendSymbolLookupRequest(System.Convert.ToString(m_nMktSegId),
						System.Convert.ToString(m_nInstID),m_nNearNextFar,1,
						m_strSymbol,m_strSeries,m_strCode,m_strExpiryDate,m_strStrikePrice,
						m_strOptionType,m_strInstName,m_strInstType);
				}
			}
			catch(Exception ex)
			{
				AppConstants.WriteLog("frmSymbolLookup OnlineSearch " + ex.ToString());
			}
		}
		#endregion

		#region frmSymbolLookup_Activated
		private void frmSymbolLookup_Activated(object sender, System.EventArgs e)
		{
			// Refreshes the status text and connection icon each time the form comes to the front.
			lblGenLabelStatusBar.LabelText = AppConstants.m_strStatusBarMsg;
			Utilities.ConnectionStatusUpdate(AppConstants.m_bOnlineLogin);			
		}
		#endregion

		#region lblGenLabelStatusBar_Click
		private void lblGenLabelStatusBar_Click(object sender, System.EventArgs e)
		{
			Utilities.DisplayStatusBarTextInMessageBox(lblGenLabelStatusBar);
		}
		#endregion

		#region ImgBtnConnectionStatus_Click
		private void ImgBtnConnectionStatus_Click(object sender, System.EventArgs e)
		{
			Utilities.GetCurrentMarketStatus();			
		}
		#endregion

		#region mnuOdinLiteMenu_evtMenuClicked

		private void mnuOdinLiteMenu_evtMenuClicked(object sender, MenuEventArgs e)
		{
			// The menu handler is told which form is showing, taken from m_strCurrentForm.
			Utilities.ShowMenu(m_strCurrentForm,e.sMenuName);
		}
		#endregion

		#region AddScrip
		/// <summary>
		/// Sends checked rows to the profile. It builds AppConstants.STR_ADD_PROFILE and a
		/// '$'-joined identifier list, then, when online, sends the add request. Each checked row i
		/// reads m_objScripDetails[i].
		/// </summary>
		public void AddScrip()
		{		
			int count=0;

			// The first pass counts the checked rows to size strFTScripCode and to tell when the
			// last entry is reached, so no separator is added after it.
			for(int i=0;i<lstViewSecurities.Items.Count;i++)
			{
				if(lstViewSecurities.Items[i].Checked)
					count++;
			}						

			string strScripIdentifier=string.Empty;				
			string[] strFTScripCode = new string[count];			
			int nMktSegId=0;

			string strCompleteBSEScrip=string.Empty;									
			string strScripCode=string.Empty;
			string strScripDescription=string.Empty;

			AppConstants.STR_ADD_PROFILE=string.Empty;

			// An existing profile contributes its numeric id. Otherwise the character from
			// AppConstants.m_btNewProfileName is used in its place.
			Profile p = AppConstants.m_objProfileList.getProfile(m_strProfileName);

			if(p!=null)
			{
				// Header format: '`', name, '!', id, '!', '_'. A profile "P1" with id 7 gives
				// "`P1!7!_".
				AppConstants.STR_ADD_PROFILE= '`' +  m_strProfileName +'!'+ p.m_nProfileId.ToString()  + '!'+ '_';
			}
			else
			{
				AppConstants.STR_ADD_PROFILE= '`' +  m_strProfileName +'!'+ System.Convert.ToChar(AppConstants.m_btNewProfileName) + '!'+ '_';				
			}

			try
			{			
				int b=0;

				for(int i=0;i<lstViewSecurities.Items.Count;i++)
				{						
					if(lstViewSecurities.Items[i].Checked)
					{
						// Overwritten for every checked row, so the request carries the segment of
						// the last checked row.
						nMktSegId = System.Convert.ToInt32(AppConstants.m_objProcessMessage.m_objScripDetails[i].m_strMktSegId);
						/*inst the variable is not use*/	
						System.Convert.ToInt32(AppConstants.m_objProcessMessage.m_objScripDetails[i].m_strInstId);

						strFTScripCode[b] = AppConstants.m_objProcessMessage.m_objScripDetails[i].m_strScripIdentifier.Trim();						
						strScripIdentifier+=strFTScripCode[b];
						
						strScripCode = AppConstants.m_objProcessMessage.m_objScripDetails[i].m_strScripIdentifier.Trim();
						
						strScripDescription = AppConstants.m_objProcessMessage.m_objScripDetails[i].m_strScripDescription.Trim();

						// Each entry is code^0^description. With two checked rows A and B the
						// entries read "A^0^DescA|B^0^DescB" and the identifiers read "A$B".
						strCompleteBSEScrip = strCompleteBSEScrip + strScripCode +  '^' + "0" +  '^' + strScripDescription;
						
						if(b != count-1)
						{
							strCompleteBSEScrip += '|';
							strScripIdentifier += '$';
						}
						b++;
					}
				}

				// Appends segment$instrument$entries, using the form's m_nMktSegId. With segment 4
				// and instrument 1 this gives "4$1$A^0^DescA|B^0^DescB".
				AppConstants.STR_ADD_PROFILE +=  m_nMktSegId.ToString() + '$'  +  m_nInstID.ToString() + '$' + strCompleteBSEScrip;

				if(AppConstants.m_bOnlineLogin)
				{					 					
					AppConstants.m_objProcessMessage.SendAddRemoveScripRequest(Convert.ToString(nMktSegId),Convert.ToString(m_nInstID),strScripIdentifier,"1",m_strProfileId,m_strProfileName);					
				}
			}
			catch(Exception ex)
			{
				AppConstants.WriteLog("frmSymbolLookup AddScrip " + ex.ToString());
			}
		}

		/// <summary>
		/// Joins one ':'-delimited entry per code with '$'. The layout depends on segment ids 3, 4,
		/// 2 and 9; any other id adds only separators. Every array indexed by d must be at least as
		/// long as f_strFTCode. For segment 3 and codes {"X","Y"} the result is "X:0$Y:0".
		/// </summary>
		public string makeProfileData(int f_nMarketSegmentId,int f_nInstId,
			string[] f_strFTCode,string[] f_strExpiryDate,string[] f_strStrikePrice,
			string[] f_strOptionType, string[] f_strScripIdentifier)
		{
			try 
			 {			
				string strbFTScripCode= string.Empty;	
			
				for(int d=0;d<f_strFTCode.Length;d++)
				{
					if(f_nMarketSegmentId == 3)
					{
						strbFTScripCode += f_strFTCode[d] + ":0";
					}
					else if(f_nMarketSegmentId == 4)
					{
						if(f_nInstId == 1)
						{
							strbFTScripCode += f_strFTCode[d]  + ":EQ:N:0";
						}
						else
						{
							// m_strInstName is the instrument of the last OnlineSearch, written
							// into every entry.
							strbFTScripCode += f_strFTCode[d]  + ":" + f_strExpiryDate[d] + ":" + m_strInstName + ":" + f_strStrikePrice[d] + ":" + f_strOptionType[d] + ":N:0" ;					
						}
					}
					else if(f_nMarketSegmentId == 2)
					{
						if(f_nInstId == 2)
						{
							strbFTScripCode += f_strFTCode[d] + ":" + f_strScripIdentifier[d] + ":0";
						}	
						else 
						{
							strbFTScripCode += f_strFTCode[d] + ":" + f_strScripIdentifier[d] + ":" + f_strExpiryDate[d] + ":" + m_strInstName + ":" + f_strStrikePrice[d] + ":" + f_strOptionType[d] + ":0";							
						}	
					}
					else if(f_nMarketSegmentId == 9)
					{
						if(f_nInstId == 2)
						{							
							strbFTScripCode += f_strFTCode[d]+":"+f_strScripIdentifier[d]+ ":0";
						}
						else 
						{
							strbFTScripCode += f_strFTCode[d]+":" + m_strInstName + ":" + f_strExpiryDate[d] + ":" 
								+ f_strStrikePrice[d] + ":" + f_strOptionType[d] + ":N:"+ f_strScripIdentifier[d] + ":0";										
						}
					}
					
					// No '$' follows the last entry.
					if(d!=f_strFTCode.Length-1)
						strbFTScripCode+="$";
				}

				return strbFTScripCode;
			}
			catch(Exception ex)
			{
				// Any exception gives an empty string.
				AppConstants.WriteLog("AddBSEScripRequest " + ex.ToString());
				return string.Empty;
			}
		}

		#endregion

		#region SelectSymbols
		/// <summary>
		/// Checks the checked rows before adding. It stops at the first one already in the profile,
		/// requires at least one check, and enforces the 30-scrip limit. Only then does it call
		/// AddScrip.
		/// </summary>
		private void SelectSymbols()
		{
			int iSelectCount = 0;

			try
			{								
				// The profile size is taken from the profile's current tag data, not from
				// SetProfileName. A profile not found counts as 0 and skips the duplicate test.
				Profile p = AppConstants.m_objProfileList.getProfile(m_strProfileName);
				TagData[] l_objTagDataArray = null;
				if(p!=null)
				{
					l_objTagDataArray = p.getTagData();	
					m_nProfileSize = l_objTagDataArray.Length;
				}
				else
				{
					m_nProfileSize = 0;
				}

				bool l_blSelected = false;
                
				for(int i=0;i<lstViewSecurities.Items.Count;i++)
				{
                    if(lstViewSecurities.Items[i].Checked)
                    {
						if(l_objTagDataArray != null)
						{
							string l_strScripName = AppConstants.m_objProcessMessage.m_objScripDetails[i].m_strScripIdentifier;

							// Identifiers whose segment id is not "-1" lose their last character
							// before the duplicate lookup; "-1" entries are compared whole.
							if(!AppConstants.m_objProcessMessage.m_objScripDetails[i].m_strMktSegId.Equals((-1).ToString()))
							{
								l_strScripName = l_strScripName.Substring(0,l_strScripName.Length-1);								
							}							

							if(Utilities.TagDataContainsKey(l_strScripName,AppConstants.m_objProcessMessage.m_objScripDetails[i].m_strMktSegId,l_objTagDataArray))
							{
								// One duplicate cancels the whole selection, so nothing is added.
								AppConstants.ShowAlert("Scrip already exists:\r\n\r\n" + lstViewSecurities.Items[i].Text,"MVMP");
								return;
							}
						}						

						l_blSelected = true;
						iSelectCount++;												
					}
				}

				if(!l_blSelected)
				{
					AppConstants.ShowAlert("Select Scrip","MVMP");
					return;
				}

				// A profile of 25 plus 8 checked rows gives 33, so the alert asks to reduce by 3.
				if(m_nProfileSize + iSelectCount > 30)
				{
					AppConstants.ShowAlert("Maximum 30 scrips are allowed per Profile. Reduce " + (m_nProfileSize + iSelectCount - 30) + " scrips.","MVMP");
                    return;
				}		 

				Utilities.DisplayStatusBar("Adding Scrip...");
				AddScrip();
			}
			catch(Exception ex)
			{
				AppConstants.WriteLog("frmSymbolLookup SelectSymbols " + ex.ToString());
			}
		}
		#endregion

		#region PagewiseOnlineSearch

		/// <summary>
		/// Repeats the last criteria for the page picked in chPage. Items.Clear keeps the columns,
		/// so headers are not rebuilt here. A page text that is not a number makes Convert.ToInt32
		/// throw, and the error is logged.
		/// </summary>
		private void PagewiseOnlineSearch()
		{
			try
			{			
				lblErrorStatus.Text = "Searching online...";				
				lstViewSecurities.Items.Clear();
				Utilities.GetInstrumentIdAndMarketSegmentId(ref m_nInstID,ref m_nMktSegId,cmbInstrument.Text,cmbExchange.Text);				

				if(AppConstants.m_bOnlineLogin)
				{									
					// Unlike OnlineSearch, the instrument name is read from the combo now and
					// trimmed, not taken from m_strInstName.
					AppConstants.m_objProcessMessage.SendSymbolLookupRequest(System.Convert.ToString(m_nMktSegId),
						System.Convert.ToString(m_nInstID),m_nNearNextFar,System.Convert.ToInt32(chPage.Text),m_strSymbol,
						m_strSeries,m_strCode,m_strExpiryDate,m_strStrikePrice,m_strOptionType,
						cmbInstrument.Text.Trim(),m_strInstType);
				}
			}
			catch(Exception ex)
			{
				AppConstants.WriteLog("frmSymbolLookup PagewiseOnlineSearch " + ex.ToString());
			}
			
		}
		#endregion
		#region SetErrorStatus
		public void SetErrorStatus(string f_strStatus)
		{
			lblErrorStatus.Text = f_strStatus;
		}
		#endregion
		#region FillPageList
		/// <summary>
		/// Page numbers run from "1" to the given total. A total of zero or less leaves the list
		/// empty.
		/// </summary>
		public void FillPageList(int f_nTotalNoOfPgs)
		{
			chPage.Items.Clear();

			for(int i=1;i<=f_nTotalNoOfPgs;i++)
			{
				chPage.Items.Add(System.Convert.ToString(i));
			}			
		}	
		#endregion
		public void ClearData()
		{
			// Clears the columns as well; the next OnlineSearch restores them.
			lstViewSecurities.Clear();
		}
		#region chPage_SelectedIndexChanged
		private void chPage_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Picking a page only requests data when m_bDownloadingData is false.
				if( !m_bDownloadingData )
				{
					PagewiseOnlineSearch();	
				}
			}
			catch(Exception ex)
			{
				AppConstants.WriteLog("frmSymbolLookup cmbExchange_SelectedIndexChanged " + ex.ToString());
			}
		}
		#endregion
		
		#region FillRowData
		/// <summary>
		/// This functions adds the data to be displayed in Profile in
		/// Symbol Lookup Screen.
		/// </summary>
		public void FillRowData()
		{		
		
			// No records means the list is left as it is.
			if(AppConstants.m_objProcessMessage.m_objScripDetails.Length <= 0)
			{
				return;
			}

			int l_nRecordCount = AppConstants.m_objProcessMessage.m_objScripDetails.Length;
			
			try
			{							
				// Rows are added in array order, which is what lets the select and add methods map
				// row i to m_objScripDetails[i].
				for(int i=0;i<l_nRecordCount;i++)
				{											
					m_strSymbolRowData[0] = AppConstants.m_objProcessMessage.m_objScripDetails[i].m_strScripDescription;
                    lobjGenListview.bfnAddRowData(lstViewSecurities,m_strSymbolRowData);                         
				}
			}
			catch(Exception ex)
			{
				AppConstants.WriteLog("frmSymbolLookup FillRowData " + ex.ToString());
			}
		}
		#endregion

		#region Validate Date

		public bool IsValidDateFormat(string f_strDate)
		{
			try
			{				
				// Parsed with l_objCulture. NoCurrentDateDefault gives a time-only input the date
				// 1/1/0001 rather than today. Any parse failure is logged and returns false.
				DateTime.Parse(f_strDate,l_objCulture,System.Globalization.DateTimeStyles.NoCurrentDateDefault);							
				return true;
			}
			catch(Exception ex)
			{
				AppConstants.PrintLog("IsValidDateFormat " + ex.ToString());
				return false;
			}
		}
		#endregion

		#region btnSearch_Click
		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			// Status texts are cleared before and after the search; validation problems appear as
			// alerts instead.
			lblErrorStatus.Text=string.Empty;
			Utilities.DisplayStatusBar(string.Empty);
			OnlineSearch();
			Utilities.DisplayStatusBar(string.Empty);
		}
		#endregion

		#region btnSelect_Click
		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			lblErrorStatus.Text=string.Empty;
			SelectSymbols();	
		}
		#endregion

		#region btnClose_Click
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// After closing, the shared reference in AppConstants.fSymbolLookup is dropped and the
			// Profile form is shown.
			Close();
			AppConstants.fSymbolLookup = null;
			Utilities.ShowForm("Profile");			
		}
		#endregion

		public void OpenedFor(string f_strSource)
		{
			// Replaces the profile id sent with add-scrip requests.
			m_strProfileId=f_strSource;
		}

		#region btnAddToPMS_Click
		private void btnAddToPMS_Click(object sender, System.EventArgs e)
		{
			SelectSymbolForPMS();
		}
		#endregion

		#region SelectSymbols
		/// <summary>
		/// PMS mode works with highlighted rows (Selected), not checked ones, because LoadForPMS
		/// turns the checkboxes off. Exactly one row must be selected.
		/// </summary>
		private void SelectSymbolForPMS()
		{
			int iSelectCount = 0;

			try
			{							
				bool l_blSelected = false;
				
				for(int i=0;i<lstViewSecurities.Items.Count;i++)
				{
					if(lstViewSecurities.Items[i].Selected)
					{
						l_blSelected = true;
						iSelectCount++;												
					}
				}

				if(iSelectCount > 1)
				{
					AppConstants.ShowAlert("Select one scrip at a time","MVMP");
					return;
				}
				if(!l_blSelected)
				{
					AppConstants.ShowAlert("Select Scrip","MVMP");
					return;
				}
				AddScripToPMS();
			}
			catch(Exception ex)
			{
				AppConstants.WriteLog("frmSymbolLookup SelectSymbols " + ex.ToString());
			}
		}
		#endregion
		#region AddScripForPMS
		public void LoadForPMS()
		{
			// PMS mode hides the checkboxes and the select and close buttons, leaving "Add to PMS"
			// as the action.
			lstViewSecurities.CheckBoxes = false;
			btnSelect.Visible = false;
			btnClose.Visible = false;
			m_strCurrentForm = "Add PMS";
		}
		public void LoadForSymbolLookup()
		{	
			// Lookup mode hides the PMS button.
			btnAddToPMS.Visible = false;
			m_strCurrentForm = "Symbol Lookup";			
		}
		/// <summary>
		/// Copies description, identifier, segment id and instrument id of the first selected row,
		/// in that order, into a 4-slot array. Nothing happens when no row is selected.
		/// </summary>
		public void AddScripToPMS()
		{		
			string[] strarrScripDetails = null;
			
			try
			{				
				for(int i=0;i<lstViewSecurities.Items.Count;i++)
				{
					if(lstViewSecurities.Items[i].Selected)
					{
						strarrScripDetails = new string[4];
						strarrScripDetails[0]= AppConstants.m_objProcessMessage.m_objScripDetails[i].m_strScripDescription ;
						strarrScripDetails[1]=AppConstants.m_objProcessMessage.m_objScripDetails[i].m_strScripIdentifier;
						strarrScripDetails[2]=AppConstants.m_objProcessMessage.m_objScripDetails[i].m_strMktSegId;
						strarrScripDetails[3]=AppConstants.m_objProcessMessage.m_objScripDetails[i].m_strInstId;
						break;//added to provider one scrip at a time 
					}
				}
				if(strarrScripDetails!=null)
				{
					// A negative instrument id is refused with an alert. Otherwise the PMS form is
					// shown first and then given the scrip.
					if(Convert.ToInt32(strarrScripDetails[3].Trim())<0)
					{
						AppConstants.ShowAlert("Index cannot be added to PMS","MVMP");
						return;
					}
					else
					{
						Utilities.ShowForm("PMS");
						AppConstants.fPMSEntry.LoadScrip(strarrScripDetails);
					}
				}
			}
			catch(Exception ex)
			{
				AppConstants.WriteLog("frmSymbolLookup AddScrip " + ex.ToString());
			}
		}
		#endregion

		private void cmbNearNextFar_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Stores the index; the next search or page request sends it.
			m_nNearNextFar = cmbNearNextFar.SelectedIndex;
		}
	}
}
