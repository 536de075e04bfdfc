/*
 * Shows a block of text in a scrollable multiline box on a form that also carries the shared menu,
 * a status-bar label and a connection-status image button. Callers set a source name with
 * SetSource and push text with ShowData. Menu clicks are forwarded to Utilities.ShowMenu together
 * with that source name. On load, the status label takes the stored status message and the
 * connection indicator is refreshed from the login flag.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace SOLRILIN
{
	public class frmTextBoxForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtbox;
		public System.Windows.Forms.PictureBox pictIndexScroll;
		private IXTETORLiteMenu mnuOdinLiteMenu = new IXTETORLiteMenu();
		/// <summary>
		/// Source name sent with every menu click; it stays "TickerNews" unless SetSource replaces
		/// it.
		/// </summary>
		private String m_strSource = "TickerNews";
		public GenLabel lblGenLabelStatusBar = new GenLabel();
		public ImageButton ImgBtnConnectionStatus = new ImageButton();
		public frmTextBoxForm()
		{
			InitializeComponent();
			this.Menu = mnuOdinLiteMenu;
			mnuOdinLiteMenu.evtMenuClicked +=new MenuClickEventHandler(mnuOdinLiteMenu_evtMenuClicked);
			Utilities.AddStatusBarControl(this,this.lblGenLabelStatusBar);
			lblGenLabelStatusBar.Click += new EventHandler(lblGenLabelStatusBar_Click);
			Utilities.AddImageButton(this,ImgBtnConnectionStatus,"ViewOffline.bmp",220,253,20,20);
			ImgBtnConnectionStatus.Click+=new EventHandler(ImgBtnConnectionStatus_Click);
		}
		public void SetSource(string f_strSource)
		{
			m_strSource = f_strSource;
		}
		private void mnuOdinLiteMenu_evtMenuClicked(object sender, MenuEventArgs e)
		{
			Utilities.ShowMenu(m_strSource,e.sMenuName);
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

			// 
			// txtbox
			// 
			this.txtbox.BackColor = System.Drawing.Color.DimGray;
			this.txtbox.Font = new System.Drawing.Font("Tahoma", 8.25F,System.Drawing.FontStyle.Bold);
			this.txtbox.ForeColor = System.Drawing.Color.LightSteelBlue;
			this.txtbox.Location = new System.Drawing.Point(8, 16);
			this.txtbox.Multiline = true;
			this.txtbox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtbox.Size = new System.Drawing.Size(224, 224);
			this.txtbox.Text = "";
			this.txtbox.GotFocus+=new EventHandler(txtbox_GotFocus);
			this.ControlBox = false;
			this.Controls.Add(this.txtbox);

			this.Click += new System.EventHandler(this.frmTextBoxForm_Click);
			this.Load += new System.EventHandler(this.frmNews_Load);

		}
		#endregion
		public void ShowData(string f_strData)
		{
			// Empty or whitespace-only text, such as "   ", is replaced by "No records found" so
			// the box is never blank.
			if(f_strData.Trim().Equals(String.Empty))
			{
				f_strData = "No records found";
			}
			txtbox.Text = f_strData;
		}
		private void txtbox_GotFocus(object sender,EventArgs e)
		{
			// Making the box read-only when it gains focus lets the user scroll the text but not
			// edit it.
			txtbox.ReadOnly= true;
		}
		private void frmTextBoxForm_Click(object sender, System.EventArgs e)
		{
			// Disabling the box takes focus away from it, so the next time it gains focus GotFocus
			// runs again and restores read-only.
			txtbox.Enabled = false;
			txtbox.ReadOnly = false;
			txtbox.Enabled = true;		
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Dispose();
			AppConstants.fTextBoxForm = null;
		}
		private void ImgBtnConnectionStatus_Click(object sender, EventArgs e)
		{
			Utilities.GetCurrentMarketStatus();
		}
		private void lblGenLabelStatusBar_Click(object sender, EventArgs e)
		{
			Utilities.DisplayStatusBarTextInMessageBox(lblGenLabelStatusBar);
		}
		private void frmNews_Load(object sender, EventArgs e)
		{
			// Picks up the status message and connection state that were current when the form
			// opened.
			lblGenLabelStatusBar.LabelText = AppConstants.m_strStatusBarMsg;
			Utilities.ConnectionStatusUpdate(AppConstants.m_bOnlineLogin);
		}
	}
}
