/*
 * Requests and shows the top-ten gainers or losers for a chosen exchange and instrument. The
 * constructor loads the exchange names and fills the exchange combo. Choosing an exchange refills
 * the instrument combo, and choosing an instrument resolves the instrument and market-segment ids.
 * Load and the Gainers and Losers buttons send a request with those ids and a flag of 0 for
 * gainers or 1 for losers, and they record a heading. Results come back through ShowData, which
 * writes that heading and the text.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
namespace SOLRILIN
{
	public class frmTopGainersLosers : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtbox;
		/// <summary>
		/// Exchange names from Utilities.GetExchanges; empty entries are skipped when the combo is
		/// filled.
		/// </summary>
		private String[] m_strExch;
		public System.Windows.Forms.PictureBox pictIndexScroll;
		private System.Windows.Forms.Label lblInstrument;
		private System.Windows.Forms.Label lblExchange;
		public System.Windows.Forms.ComboBox cmbExchange;
		private System.Windows.Forms.ComboBox cmbInstrument;
		private System.Windows.Forms.Button btnGainers;
		private System.Windows.Forms.Button btnLosers;
		private System.Windows.Forms.TextBox txtLTP;
		private System.Windows.Forms.TextBox txtChange;
		private System.Windows.Forms.Label lblHeading;
		private IXTETORLiteMenu mnuOdinLiteMenu = new IXTETORLiteMenu();
		/// <summary>
		/// Heading built when a request is sent, for example "Losers: " + exchange + " " +
		/// instrument, and shown later by ShowData.
		/// </summary>
		private String m_strGainersLosers = String.Empty;
		/// <summary>
		/// Both ids are filled by reference on each instrument change and stay 0 until the first
		/// one.
		/// </summary>
		private int m_nMktSegId = 0;
		private int m_nInstId = 0;
		public GenLabel lblGenLabelStatusBar = new GenLabel();
		public ImageButton ImgBtnConnectionStatus = new ImageButton();
		public frmTopGainersLosers()
		{
			InitializeComponent();
			this.Menu = mnuOdinLiteMenu;
			mnuOdinLiteMenu.evtMenuClicked +=new MenuClickEventHandler(mnuOdinLiteMenu_evtMenuClicked);
			Utilities.AddStatusBarControl(this,this.lblGenLabelStatusBar);
			lblGenLabelStatusBar.Click += new EventHandler(lblGenLabelStatusBar_Click);
			Utilities.AddImageButton(this,ImgBtnConnectionStatus,"ViewOffline.bmp",220,253,20,20);
			ImgBtnConnectionStatus.Click+=new EventHandler(ImgBtnConnectionStatus_Click);
			m_strExch = Utilities.GetExchanges();
			// Must come after GetExchanges, because FillExchangeCombo reads m_strExch.
			FillExchangeCombo();
		}
		public void FillExchangeCombo()
		{
			cmbExchange.Items.Clear();
			for(int nIndex = 0;nIndex < m_strExch.Length; nIndex++)
			{
				if(!String.Empty.Equals(m_strExch[nIndex]))
				{
					cmbExchange.Items.Add(m_strExch[nIndex]);
				}
			}
			// Selecting the first exchange raises SelectedIndexChanged, which fills the instrument
			// combo and selects its first entry, which in turn resolves the ids before Load sends
			// its default request.
			cmbExchange.SelectedIndex = 0;
		}
		private void mnuOdinLiteMenu_evtMenuClicked(object sender, MenuEventArgs e)
		{
			Utilities.ShowMenu("Top Gainers Losers",e.sMenuName);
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
			this.txtbox = new System.Windows.Forms.TextBox();
			this.lblInstrument = new System.Windows.Forms.Label();
			this.lblExchange = new System.Windows.Forms.Label();
			this.cmbExchange = new System.Windows.Forms.ComboBox();
			this.cmbInstrument = new System.Windows.Forms.ComboBox();
			this.btnGainers = new System.Windows.Forms.Button();
			this.btnLosers = new System.Windows.Forms.Button();
			this.txtLTP = new System.Windows.Forms.TextBox();
			this.txtChange = new System.Windows.Forms.TextBox();
			this.lblHeading = new System.Windows.Forms.Label();

			this.txtbox.BackColor = System.Drawing.Color.DimGray;
			this.txtbox.Font = new System.Drawing.Font("Tahoma", 8.25F,System.Drawing.FontStyle.Bold);
			this.txtbox.ForeColor = System.Drawing.Color.White;
			this.txtbox.Location = new System.Drawing.Point(4, 34);
			this.txtbox.Multiline = true;
			this.txtbox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtbox.Size = new System.Drawing.Size(232, 174);
			this.txtbox.Text = "";
			this.txtbox.GotFocus+=new EventHandler(txtbox_GotFocus);
			this.lblInstrument.Font = new System.Drawing.Font("Tahoma", 8.25F,System.Drawing.FontStyle.Bold);
			this.lblInstrument.Location = new System.Drawing.Point(126, 213);
			this.lblInstrument.Size = new System.Drawing.Size(29, 16);
			this.lblInstrument.Text = "Inst.";

			this.lblExchange.Font = new System.Drawing.Font("Tahoma", 8.25F,System.Drawing.FontStyle.Bold);
			this.lblExchange.Location = new System.Drawing.Point(4, 214);
			this.lblExchange.Size = new System.Drawing.Size(24, 16);
			this.lblExchange.Text = "Exc";

			this.cmbExchange.Font = new System.Drawing.Font("Tahoma",8.25F);
			this.cmbExchange.Location = new System.Drawing.Point(47, 212);
			this.cmbExchange.Size = new System.Drawing.Size(72, 21);
			this.cmbExchange.SelectedIndexChanged+=new EventHandler(cmbExchange_SelectedIndexChanged);

			this.cmbInstrument.Font = new System.Drawing.Font("Tahoma",8.25F);
			this.cmbInstrument.Location = new System.Drawing.Point(164, 211);
			this.cmbInstrument.Size = new System.Drawing.Size(72, 21);
			this.cmbInstrument.SelectedIndexChanged +=new EventHandler(cmbInstrument_SelectedIndexChanged);

			this.btnGainers.Font = new System.Drawing.Font("Arial", 8.25F,System.Drawing.FontStyle.Regular);
			this.btnGainers.Location = new System.Drawing.Point(4, 235);
			this.btnGainers.Size = new System.Drawing.Size(110, 16);
			this.btnGainers.Text = "Gainers";
			this.btnGainers.Click+=new EventHandler(btnGainers_Click);

			this.btnLosers.Font = new System.Drawing.Font("Arial", 8.25F,System.Drawing.FontStyle.Regular);
			this.btnLosers.Location = new System.Drawing.Point(125, 235);
			this.btnLosers.Size = new System.Drawing.Size(110, 16);
			this.btnLosers.Text = "Losers";
			this.btnLosers.Click+=new EventHandler(btnLosers_Click);

			this.txtLTP.BackColor = System.Drawing.SystemColors.Control;
			this.txtLTP.Enabled = false;
			this.txtLTP.Font = new System.Drawing.Font("Tahoma", 8F,System.Drawing.FontStyle.Bold);
			this.txtLTP.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtLTP.Location = new System.Drawing.Point(4, 18);
			this.txtLTP.Multiline = true;
			this.txtLTP.Size = new System.Drawing.Size(100, 16);
			this.txtLTP.Text = " LTP";

			this.txtChange.BackColor = System.Drawing.SystemColors.Control;
			this.txtChange.Enabled = false;
			this.txtChange.Font = new System.Drawing.Font("Tahoma", 8F,System.Drawing.FontStyle.Bold);
			this.txtChange.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtChange.Location = new System.Drawing.Point(98, 18);
			this.txtChange.Multiline = true;
			this.txtChange.Size = new System.Drawing.Size(138, 16);
			this.txtChange.Text = "% Change";

			this.lblHeading.Font = new System.Drawing.Font("Tahoma", 8.25F,System.Drawing.FontStyle.Bold);
			this.lblHeading.Location = new System.Drawing.Point(8, 2);
			this.lblHeading.Size = new System.Drawing.Size(224, 16);
			this.lblHeading.TextAlign= System.Drawing.ContentAlignment.TopRight;

			this.ClientSize = new System.Drawing.Size(240, 272);
			this.ControlBox = false;
			this.Controls.Add(this.lblHeading);
			this.Controls.Add(this.txtChange);
			this.Controls.Add(this.txtLTP);
			this.Controls.Add(this.btnLosers);
			this.Controls.Add(this.btnGainers);
			this.Controls.Add(this.lblInstrument);
			this.Controls.Add(this.lblExchange);
			this.Controls.Add(this.cmbExchange);
			this.Controls.Add(this.cmbInstrument);
			this.Controls.Add(this.txtbox);
			this.Text = "Top Gainers Losers";
			this.Click += new System.EventHandler(this.frmTopGainersLosers_Click);
			this.Load += new System.EventHandler(this.frmTop10GainersLosers_Load);
		}
		#endregion
		public void ShowData(String strpTop10Records)
		{
			txtbox.Text = String.Empty;
			// The heading comes from the most recent request, because each request sets
			// m_strGainersLosers before it is sent.
			lblHeading.Text = m_strGainersLosers;
			txtbox.Text=strpTop10Records;
		}
		public void ShowDefaultData()
		{
			// The default view is a gainers request (flag 0), and it sets the heading at once
			// instead of waiting for ShowData.
			txtbox.ForeColor = Color.LightBlue;
			AppConstants.m_objProcessMessage.SendTop10GainersLoserRequest(m_nMktSegId,m_nInstId,cmbInstrument.Text,0);
			m_strGainersLosers = "Gainers: " + cmbExchange.Text + " "+ cmbInstrument.Text;
			lblHeading.Text = m_strGainersLosers;
		}
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Dispose();
			AppConstants.fTopGainersLosers = null;
		}
		private void ImgBtnConnectionStatus_Click(object sender, EventArgs e)
		{
			Utilities.GetCurrentMarketStatus();
		}
		private void lblGenLabelStatusBar_Click(object sender, EventArgs e)
		{
			Utilities.DisplayStatusBarTextInMessageBox(lblGenLabelStatusBar);
		}
		private void cmbExchange_SelectedIndexChanged(object sender,EventArgs e)
		{
			try
			{
				// Clearing first keeps instruments of the previous exchange out of the list; a
				// failure, such as an empty instrument list making SelectedIndex 0 invalid, is
				// only logged.
				cmbInstrument.Items.Clear();
				String[] strInst = Utilities.GetInstruments(cmbExchange.Text);
				for(int nIndex = 0; nIndex < strInst.Length;nIndex++)
				{
					cmbInstrument.Items.Add(strInst[nIndex]);
				}
				cmbInstrument.SelectedIndex = 0;
			}
			catch(Exception ex)
			{
				AppConstants.WriteLog("frmSymbolLookup cmbExchange_SelectedIndexChanged " + ex.ToString());
			}
		}
		private void cmbInstrument_SelectedIndexChanged(object sender,EventArgs e)
		{
			Utilities.GetInstrumentIdAndMarketSegmentId(ref m_nInstId,ref m_nMktSegId,cmbInstrument.Text,cmbExchange.Text);
		}

		private void frmTop10GainersLosers_Load(object sender, EventArgs e)
		{
			ShowDefaultData();
			Utilities.ConnectionStatusUpdate(AppConstants.m_bOnlineLogin);
		}
		private void txtbox_GotFocus(object sender,EventArgs e)
		{
			txtbox.ReadOnly= true;
		}
		private void frmTopGainersLosers_Click(object sender, System.EventArgs e)
		{
			// Disabling drops focus from the box, so its next GotFocus sets read-only again.
			txtbox.Enabled = false;
			txtbox.ReadOnly = false;
			txtbox.Enabled = true;		
		}

		private void btnGainers_Click(object sender, System.EventArgs e)
		{
			m_strGainersLosers = "Gainers: " + cmbExchange.Text + " " + cmbInstrument.Text;
			// The status text is cleared as soon as the send call returns, so "Loading" shows only
			// while that call runs.
			Utilities.DisplayStatusBar("Loading Gainers...");
			txtbox.ForeColor = Color.LightBlue;
			AppConstants.m_objProcessMessage.SendTop10GainersLoserRequest(m_nMktSegId,m_nInstId,cmbInstrument.Text,0);
			Utilities.DisplayStatusBar(String.Empty);
		}

		private void btnLosers_Click(object sender, System.EventArgs e)
		{
			m_strGainersLosers = "Losers: " + cmbExchange.Text + " " +cmbInstrument.Text;
			Utilities.DisplayStatusBar("Loading Losers...");
			// Pink text marks losers and light blue marks gainers, so the colour already matches
			// when ShowData fills the box.
			txtbox.ForeColor = Color.LightPink;
			AppConstants.m_objProcessMessage.SendTop10GainersLoserRequest(m_nMktSegId,m_nInstId,cmbInstrument.Text,1);
			Utilities.DisplayStatusBar(String.Empty);
		}

	}
}
