/*
 * Lists up to ten news headlines in a scrollable panel and routes its menu to a caller-chosen
 * source. The constructor builds ten NewsPanel rows stacked 40 pixels apart inside paNews, which
 * the scroll bar moves up and down. DisplayNews fills the rows from a delimited string and
 * ClearNews empties them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SOLRILIN
{
	/// <summary>
	/// Summary description for News.
	/// </summary>
	/// 
	public class frmNews : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel paNewsPanel;
		private System.Windows.Forms.VScrollBar vScrollBar1;
		private System.Windows.Forms.Panel paNews;
		private NewsPanel[] paNewsRows;
		public ImageButton ImgBtnConnectionStatus = new ImageButton();
		public GenLabel lblGenLabelStatusBar = new GenLabel();
        private IXTETORLiteMenu mnuOdinLiteMenu = new IXTETORLiteMenu();
		private string m_strSource = string.Empty;
		/// <summary>
		/// Ten rows at 40 pixels each give the 400-pixel height of paNews.
		/// </summary>
		private const int m_nNoOfRows = 10;

		#region Constructors
		public frmNews() 
		{
			InitializeComponent();
			Utilities.AddImageButton(this, ImgBtnConnectionStatus, "ViewOffline.bmp", 220, 253,20,20);
			ImgBtnConnectionStatus.Click+= new EventHandler(ImgBtnConnectionStatus_Click);
			Utilities.AddStatusBarControl(this,this.lblGenLabelStatusBar);
			lblGenLabelStatusBar.Click+= new EventHandler(lblGenLabelStatusBar_Click);
			paNewsRows = new NewsPanel[m_nNoOfRows];
			int loop;
			for(loop=0; loop < m_nNoOfRows;loop ++ )
				paNewsRows[loop] = new NewsPanel();

			int x = 0;
			for(int j=0;j < m_nNoOfRows;j ++ )
			{
				paNews.Controls.Add(paNewsRows[j]);
				paNewsRows[j].Location = new Point(0,x);
				// Rows are 39 high on a 40-pixel step, leaving a one-pixel gap; row 3 sits at y
				// 120.
				paNewsRows[j].Size = new Size(236,39);
				paNewsRows[j].BringToFront();
				x += 40;
			}
			this.Menu = this.mnuOdinLiteMenu;
			mnuOdinLiteMenu.evtMenuClicked+= new MenuClickEventHandler(mnuOdinLiteMenu_evtMenuClicked);
		}
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.paNewsPanel = new System.Windows.Forms.Panel();
			this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
			this.paNews = new System.Windows.Forms.Panel();
			this.paNewsPanel.Controls.Add(this.vScrollBar1);
			this.paNewsPanel.Controls.Add(this.paNews);
			this.paNewsPanel.Location = new System.Drawing.Point(0, 8);
			this.paNewsPanel.Size = new System.Drawing.Size(240, 236);
			// 
			// vScrollBar1
			// 
			this.vScrollBar1.LargeChange = 70;
			this.vScrollBar1.Location = new System.Drawing.Point(226, 0);
			this.vScrollBar1.Maximum = 236;
			this.vScrollBar1.Size = new System.Drawing.Size(13, 236);
			this.vScrollBar1.Value = 1;
			this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
			// 
			// paNews
			// 
			this.paNews.BackColor = System.Drawing.SystemColors.Control;
			this.paNews.Location = new System.Drawing.Point(1, 1);
			this.paNews.Size = new System.Drawing.Size(223, 400);
			this.ClientSize = new System.Drawing.Size(240, 272);
			this.ControlBox = false;
			this.Controls.Add(this.paNewsPanel);
			this.Text = "TickerNews ";
			this.Load += new System.EventHandler(this.frmNews_Load);
		}
		#endregion
		private void frmNews_Load(object sender, System.EventArgs e)
		{
			Utilities.ConnectionStatusUpdate(AppConstants.m_bOnlineLogin);
		}		


		#region Public Methods
		public void ClearNews()
		{
			if(paNewsRows != null)
				for(int loop=0; loop < m_nNoOfRows;loop ++ )
					paNewsRows[loop].Clear();
		}
		#endregion

		#region Private Methods
		private void ImgBtnConnectionStatus_Click(object sender, EventArgs e)
		{
			Utilities.GetCurrentMarketStatus();
		}
		private void lblGenLabelStatusBar_Click(object sender, System.EventArgs e)
		{
			Utilities.DisplayStatusBarTextInMessageBox(this.lblGenLabelStatusBar);
		}
		private void mnuOdinLiteMenu_evtMenuClicked(object sender, MenuEventArgs e)
		{
			// m_strSource is set through SetSource and stays empty until then.
			Utilities.ShowMenu(this.m_strSource,e.sMenuName);
		}

		public void DisplayNews(string f_strNewsData)
		{
			// Records are split on '~' and fields on '#'; record i fills row i with an integer
			// first field and two text fields, so "7#a#b~9#c#d" fills rows 0 and 1.
			string[] l_arrNews = f_strNewsData.Split(new char[] {'~'});
			int index;
			for(index=0;index<l_arrNews.Length;index++)
			{
				string[] l_arrNewsFields = l_arrNews[index].Split(new char[] {'#'});
				paNewsRows[index].SetData(Convert.ToInt32(l_arrNewsFields[0]),l_arrNewsFields[1],l_arrNewsFields[2]);
			}
		}

		private void vScrollBar1_ValueChanged(object sender, System.EventArgs e)
		{
			// Moving the inner panel up by the scroll value scrolls the rows; at Maximum 236 the
			// panel sits 236 pixels above its frame.
			paNews.Top = - vScrollBar1.Value;
		}
		#endregion

		#region Public Methods
		public void SetSource(string f_strSource)
		{
			this.m_strSource=f_strSource;
		}
		#endregion
	}
}
