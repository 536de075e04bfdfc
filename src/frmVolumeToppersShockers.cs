/*
 * Lets the user pick an exchange and an instrument, then request a volume-ranked list of Toppers,
 * Shockers or Crashers, shown as text in a multiline box. Choosing an exchange refills the
 * instrument combo and selects its first entry, which resolves the instrument and market segment
 * ids that each request sends. Each request records a heading in m_strToppersShockers, and
 * ShowData displays that heading with the text it is given. On load the form requests Toppers
 * using the ids set during construction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace SOLRILIN
{
	public class frmVolumeToppersShockers : System.Windows.Forms.Form
	{
		private TextBox	txtbox;
		private string[]	m_strExch;
		public  PictureBox	pictIndexScroll;
		private Label		lblInstrument;
		private Label		lblExchange;
		public  ComboBox	cmbExchange;
		private ComboBox	cmbInstrument;
		private TextBox			txtLTP;
		private TextBox			txtChange;
		private Label			lblHeading;
		private Button btnToppers;
		private Button btnShockers;
		private Button btnCrashers;
		IXTETORLiteMenu mnuOdinLiteMenu = new IXTETORLiteMenu();
		
		private string m_strToppersShockers = string.Empty;
		private int m_nMktsegId = 0;
		private int m_nInstID = 0;
		public GenLabel lblGenLabelStatusBar = new GenLabel();
		public ImageButton ImgBtnConnectionStatus = new ImageButton();

		public frmVolumeToppersShockers()
		{
			this.InitializeComponent();
			this.Menu = mnuOdinLiteMenu;
			this.mnuOdinLiteMenu.evtMenuClicked+= new MenuClickEventHandler(mnuOdinLiteMenu_evtMenuClicked);
			//Status Bar
			Utilities.AddStatusBarControl(this,lblGenLabelStatusBar);
			lblGenLabelStatusBar.Click+=new EventHandler(lblGenLabelStatusBar_Click);
			
			Utilities.AddImageButton(this,ImgBtnConnectionStatus,"ViewOffline.bmp",220,253,20,20);
			ImgBtnConnectionStatus.Click+=new EventHandler(ImgBtnConnectionStatus_Click);
			
			m_strExch = Utilities.GetExchanges();
			// Must follow the assignment above, since FillExchangeCombo reads m_strExch.
			this.FillExchangeCombo();
		}
		public void FillExchangeCombo()
		{
			cmbExchange.Items.Clear();
			for(int i = 0 ; i < m_strExch.Length ; ++i )
			{
				// Empty entries are skipped, so combo positions need not match array positions.
				if(m_strExch[i] != string.Empty)
				{
					cmbExchange.Items.Add(m_strExch[i]);
				}
			}
			// Selecting the first exchange raises SelectedIndexChanged, which fills the instrument
			// combo; if there is no non-empty exchange, this line throws.
			cmbExchange.SelectedIndex = 0;
		}
		private void mnuOdinLiteMenu_evtMenuClicked(object sender, MenuEventArgs e)
		{
			Utilities.ShowMenu("Volume Info",e.sMenuName);
		}
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			txtbox = new TextBox();
			btnCrashers = new Button();
			lblInstrument = new Label();
			lblExchange = new Label();
			cmbExchange = new ComboBox();
			cmbInstrument = new ComboBox();
			btnToppers = new Button();
			btnShockers = new Button();
			txtLTP = new TextBox();
			txtChange = new TextBox();
			lblHeading = new Label();
			txtbox.BackColor = System.Drawing.Color.DimGray;
			txtbox.Font = new System.Drawing.Font("Tahoma", (float)8.25, System.Drawing.FontStyle.Bold);
			txtbox.ForeColor = System.Drawing.Color.White;
			txtbox.Location = new System.Drawing.Point(4, 34);
			txtbox.Multiline = true;
			txtbox.ScrollBars = ScrollBars.Both;
			txtbox.Size = new System.Drawing.Size(232, 174);
			txtbox.Text = "";
			txtbox.GotFocus+=new EventHandler(txtbox_GotFocus);
			btnCrashers.Font = new System.Drawing.Font("Arial", (float)8.25, System.Drawing.FontStyle.Regular);
			btnCrashers.Location = new System.Drawing.Point(82, 235);
			btnCrashers.Size = new System.Drawing.Size(76, 16);
			btnCrashers.Text = "Crashers";
			btnCrashers.Click+=new EventHandler(btnCrashers_Click);
			lblInstrument.Font = new System.Drawing.Font("Tahoma", (float)8.25, System.Drawing.FontStyle.Bold);
			lblInstrument.Location = new System.Drawing.Point(126, 213);
			lblInstrument.Size = new System.Drawing.Size(29, 16);
			lblInstrument.Text = "Inst.";
			lblExchange.Font = new System.Drawing.Font("Tahoma", (float)8.25, System.Drawing.FontStyle.Bold);
			lblExchange.Location = new System.Drawing.Point(4, 214);
			lblExchange.Size = new System.Drawing.Size(24, 16);
			lblExchange.Text = "Exc";
			cmbExchange.Font = new System.Drawing.Font("Tahoma", (float)8.25, System.Drawing.FontStyle.Regular);
			cmbExchange.Location = new System.Drawing.Point(47, 212);
			cmbExchange.Size = new System.Drawing.Size(72, 21);
			cmbExchange.SelectedIndexChanged+=new EventHandler(cmbExchange_SelectedIndexChanged);
			cmbInstrument.Font = new System.Drawing.Font("Tahoma", (float)8.25, System.Drawing.FontStyle.Regular);
			cmbInstrument.Location = new System.Drawing.Point(164, 211);
			cmbInstrument.Size = new System.Drawing.Size(72, 21);
			cmbInstrument.SelectedIndexChanged+=new EventHandler(cmbInstrument_SelectedIndexChanged);
			btnToppers.Font = new System.Drawing.Font("Arial", (float)8.25, System.Drawing.FontStyle.Regular);
			btnToppers.Location = new System.Drawing.Point(4, 235);
			btnToppers.Size = new System.Drawing.Size(76, 16);
			btnToppers.Text = "Toppers";
			btnToppers.Click+=new EventHandler(btnToppers_Click);
			btnShockers.Font = new System.Drawing.Font("Arial", (float)8.25, System.Drawing.FontStyle.Regular);
			btnShockers.Location = new System.Drawing.Point(160, 235);
			btnShockers.Size = new System.Drawing.Size(76, 16);
			btnShockers.Text = "Shockers";
			btnShockers.Click+=new EventHandler(btnShockers_Click);
			txtLTP.BackColor = System.Drawing.SystemColors.Control;
			txtLTP.Enabled = false;
			txtLTP.Font = new System.Drawing.Font("Tahoma", (float)8, System.Drawing.FontStyle.Bold);
			txtLTP.ForeColor = System.Drawing.SystemColors.WindowText;
			txtLTP.Location = new System.Drawing.Point(4, 18);
			txtLTP.Multiline = true;
			txtLTP.Size = new System.Drawing.Size(100, 16);
			txtLTP.Text = " LTP";
			txtChange.BackColor = System.Drawing.SystemColors.Control;
			txtChange.Enabled = false;
			txtChange.Font = new System.Drawing.Font("Tahoma", (float)8, System.Drawing.FontStyle.Bold);
			txtChange.ForeColor = System.Drawing.SystemColors.WindowText;
			txtChange.Location = new System.Drawing.Point(98, 18);
			txtChange.Multiline = true;
			txtChange.Size = new System.Drawing.Size(138, 16);
			txtChange.Text = "Volume (Lks)";
			lblHeading.Font = new System.Drawing.Font("Tahoma", (float)8.25, System.Drawing.FontStyle.Bold);
			lblHeading.Location = new System.Drawing.Point(8, 2);
			lblHeading.Size = new System.Drawing.Size(224, 16);
			lblHeading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.ClientSize = new System.Drawing.Size(240, 272);
			this.ControlBox = false;
			this.Controls.Add(lblHeading);
			this.Controls.Add(txtChange);
			this.Controls.Add(txtLTP);
			this.Controls.Add(btnShockers);
			this.Controls.Add(btnToppers);
			this.Controls.Add(lblInstrument);
			this.Controls.Add(lblExchange);
			this.Controls.Add(cmbExchange);
			this.Controls.Add(cmbInstrument);
			this.Controls.Add(btnCrashers);
			this.Controls.Add(txtbox);
			this.Text = "Volume Info";
			this.Click+=new EventHandler(frmVolumeToppersShockers_Click); 
			Load+=new EventHandler(frmVolumeToppersShockers_Load);
		}
		#endregion
		public void ShowData(string strpTop10Records)
		{
			txtbox.Text = string.Empty;
			// The heading shown comes from the latest request made by a button handler or by
			// ShowDefaultData.
			lblHeading.Text = m_strToppersShockers;
			txtbox.Text = strpTop10Records;
		}
		public void ShowDefaultData()
		{
			txtbox.ForeColor = Color.LightBlue;
			AppConstants.m_objProcessMessage.SendVolumeToppersShockersRequest(this.m_nMktsegId,	this.m_nInstID,	cmbInstrument.Text,2);
			// 2  => Toppers
			this.m_strToppersShockers = "Toppers: "+ cmbExchange.Text +" " + cmbInstrument.Text;
			lblHeading.Text = m_strToppersShockers;
		}
		private void btnCrashers_Click(object sender, System.EventArgs e)
		{
			this.m_strToppersShockers = "Crashers: "+ cmbExchange.Text +" " + cmbInstrument.Text;
			// The status text is cleared as soon as the send call returns, so it shows only while
			// the request is being sent.
			Utilities.DisplayStatusBar("Loading Crashers...");
			// The text colour marks the list kind: LightBlue for Toppers, LightPink for Shockers,
			// LightSteelBlue for Crashers.
			txtbox.ForeColor = Color.LightSteelBlue;
			// Code 4 requests Crashers; the Toppers and Shockers handlers send 2 and 3.
			AppConstants.m_objProcessMessage.SendVolumeToppersShockersRequest(this.m_nMktsegId,	this.m_nInstID,	cmbInstrument.Text,4);
			Utilities.DisplayStatusBar(string.Empty);
		}
		private void ImgBtnConnectionStatus_Click(object sender,System.EventArgs e)
		{
			Utilities.GetCurrentMarketStatus();
		}
		private void lblGenLabelStatusBar_Click(object sender, System.EventArgs e)
		{
			Utilities.DisplayStatusBarTextInMessageBox(lblGenLabelStatusBar);
		}
		private void cmbExchange_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try 
			{
				cmbInstrument.Items.Clear();
				string[] m_strInst = Utilities.GetInstruments(cmbExchange.Text);
				for(int  i = 0 ; i < m_strInst.Length ; ++i)
				{
					cmbInstrument.Items.Add (m_strInst[i]);
				}

				// When the exchange has no instruments this throws, and the catch below logs the
				// exception.
				cmbInstrument.SelectedIndex = 0;
			}
			catch(Exception ee)
			{
				AppConstants.WriteLog("frmSymbolLookup cmbExchange_SelectedIndexChanged "+ ee.ToString());
			}
		}
		private void cmbInstrument_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Writes both ids through ref, so later requests use the instrument and segment now
			// selected.
			Utilities.GetInstrumentIdAndMarketSegmentId(ref m_nInstID,ref m_nMktsegId,cmbInstrument.Text,cmbExchange.Text);
		}
		private void frmVolumeToppersShockers_Load(object sender, System.EventArgs e)
		{
			ShowDefaultData();
			Utilities.ConnectionStatusUpdate(AppConstants.m_bOnlineLogin);
		}
		private void txtbox_GotFocus(object sender, System.EventArgs e)
		{
			txtbox.ReadOnly = true;
		}
		private void frmVolumeToppersShockers_Click(object sender, System.EventArgs e)
		{
			// Clicking the form clears ReadOnly, switching Enabled off and back on around it; the
			// box turns read-only again the next time it gains focus.
			txtbox.Enabled = false;
			txtbox.ReadOnly = false;
			txtbox.Enabled = true;
		}
		private void btnToppers_Click(object sender, System.EventArgs e)
		{
			m_strToppersShockers = "Toppers: "+ cmbExchange.Text +" " + cmbInstrument.Text;
			Utilities.DisplayStatusBar("Loading Toppers...");
			txtbox.ForeColor = Color.LightBlue;
			AppConstants.m_objProcessMessage.SendVolumeToppersShockersRequest(this.m_nMktsegId,	this.m_nInstID,	cmbInstrument.Text,2);
			Utilities.DisplayStatusBar(string.Empty);
		}
		private void btnShockers_Click(object sender, System.EventArgs e)
		{
			this.m_strToppersShockers = "Shockers: "+ cmbExchange.Text +" " + cmbInstrument.Text;
			Utilities.DisplayStatusBar("Loading Shockers...");
			txtbox.ForeColor = Color.LightPink;
			AppConstants.m_objProcessMessage.SendVolumeToppersShockersRequest(this.m_nMktsegId,	this.m_nInstID,	cmbInstrument.Text,3);
			Utilities.DisplayStatusBar(string.Empty);
		}
	}
}
