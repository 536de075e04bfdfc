/*
 * A dialog that picks a chart study from a combo box and collects up to three integer periods for
 * it. Changing the selection relabels, moves, shows or hides the period boxes and fills them with
 * defaults. LoadStudies refills the dialog from saved values, but only while the shared chart's
 * study flag is set. Show Study parses the boxes and hands the values to the shared chart in
 * AppConstants.fChart, then closes; Hide Study switches the study off and closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLRILIN
{
	public class frmStudies : System.Windows.Forms.Form
	{
		#region DECLARATION
		internal System.Windows.Forms.TextBox txtPeriod;
		private System.Windows.Forms.Label lblPeriod;
		private System.Windows.Forms.Button btnStop;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label lblStudies;
		private System.Windows.Forms.ComboBox cmbStudies;
		internal System.Windows.Forms.TextBox txtLongPeriod;
		internal System.Windows.Forms.TextBox txtShortPeriod;
		private System.Windows.Forms.Label lblLongPeriod;
		private System.Windows.Forms.Label lblShortPeriod;

		int m_nPeriod = 0;
		int m_nShortPeriod = 0;
		int m_nLongPeriod = 0;
		int m_nStudyType = 0;
		#endregion

		#region CONSTRUCTOR
		public frmStudies()
		{
			InitializeComponent();
			// Setting index 0 raises SelectedIndexChanged, so the form opens with the MACD layout
			// and defaults 26, 12 and 9 already filled in.
			this.cmbStudies.SelectedIndex=0;
		}
		#endregion
		
		#region WIND DESTROY
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}
		#endregion

		#region INIT
		private void InitializeComponent()
		{
			this.txtPeriod = new System.Windows.Forms.TextBox();
			this.lblPeriod = new System.Windows.Forms.Label();
			this.txtShortPeriod = new System.Windows.Forms.TextBox();
			this.lblShortPeriod = new System.Windows.Forms.Label();
			this.txtLongPeriod = new System.Windows.Forms.TextBox();
			this.lblLongPeriod = new System.Windows.Forms.Label();
			this.btnStop = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.lblStudies = new System.Windows.Forms.Label();
			this.cmbStudies = new System.Windows.Forms.ComboBox();

			// 
			// txtPeriod
			// 
			this.txtPeriod.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)));
			this.txtPeriod.Location = new System.Drawing.Point(16, 172);
			this.txtPeriod.MaxLength = 15;
			this.txtPeriod.Size = new System.Drawing.Size(208, 21);
			this.txtPeriod.Text = "";

			// 
			// lblPeriod
			// 
			this.lblPeriod.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)));
			this.lblPeriod.Location = new System.Drawing.Point(16, 158);
			this.lblPeriod.Size = new System.Drawing.Size(198, 14);
			this.lblPeriod.Text = "Period";

			// 
			// txtShortPeriod
			// 
			this.txtShortPeriod.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)));
			this.txtShortPeriod.Location = new System.Drawing.Point(16, 121);
			this.txtShortPeriod.MaxLength = 15;
			this.txtShortPeriod.Size = new System.Drawing.Size(208, 21);
			this.txtShortPeriod.Text = "";

			// 
			// lblShortPeriod
			// 
			this.lblShortPeriod.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)));
			this.lblShortPeriod.Location = new System.Drawing.Point(16, 107);
			this.lblShortPeriod.Size = new System.Drawing.Size(198, 14);
			this.lblShortPeriod.Text = "Short Period";

			// 
			// txtLongPeriod
			// 
			this.txtLongPeriod.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)));
			this.txtLongPeriod.Location = new System.Drawing.Point(16, 73);
			this.txtLongPeriod.MaxLength = 15;
			this.txtLongPeriod.Size = new System.Drawing.Size(208, 21);
			this.txtLongPeriod.Text = "";

			// 
			// lblLongPeriod
			// 
			this.lblLongPeriod.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)));
			this.lblLongPeriod.Location = new System.Drawing.Point(16, 60);
			this.lblLongPeriod.Size = new System.Drawing.Size(198, 14);
			this.lblLongPeriod.Text = "Long Period";

			// 
			// btnStop
			// 
			this.btnStop.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)));
			this.btnStop.Location = new System.Drawing.Point(32, 236);
			this.btnStop.Size = new System.Drawing.Size(176, 16);
			this.btnStop.Text = "Hide Study";
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);

			// 
			// btnOK
			// 
			this.btnOK.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)));
			this.btnOK.Location = new System.Drawing.Point(32, 203);
			this.btnOK.Size = new System.Drawing.Size(176, 16);
			this.btnOK.Text = "Show Study";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);

			// 
			// lblStudies
			// 
			this.lblStudies.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)));
			this.lblStudies.Location = new System.Drawing.Point(16, 16);
			this.lblStudies.Size = new System.Drawing.Size(198, 12);
			this.lblStudies.Text = "Studies";

			// 
			// cmbStudies
			// 
			this.cmbStudies.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)));
			this.cmbStudies.Items.Add("MACD");
			this.cmbStudies.Items.Add("Elliot Oscil.");
			this.cmbStudies.Items.Add("Abs. Dev");
			this.cmbStudies.Items.Add("RSI");
			this.cmbStudies.Location = new System.Drawing.Point(16, 32);
			this.cmbStudies.Size = new System.Drawing.Size(208, 21);
			this.cmbStudies.SelectedIndexChanged += new System.EventHandler(this.cmbStudies_SelectedIndexChanged);

			// 
			// frmStudies
			// 
			this.Controls.Add(this.lblStudies);
			this.Controls.Add(this.cmbStudies);
			this.Controls.Add(this.btnStop);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtLongPeriod);
			this.Controls.Add(this.lblLongPeriod);
			this.Controls.Add(this.txtShortPeriod);
			this.Controls.Add(this.lblShortPeriod);
			this.Controls.Add(this.txtPeriod);
			this.Controls.Add(this.lblPeriod);
			this.Text = "frmStudies";
		}
		#endregion

		#region EVENTS

		#region FORM LOAD
		private void frmStudies_Load(object sender, System.EventArgs e)
		{
		}
		#endregion

		#region LOAD STUDIES
		public void LoadStudies(int f_nStudyType, int f_nPeriod, int f_nShortPeriod, int f_nLongPeriod)
		{
			// With the flag off, nothing changes and the combo keeps its current selection and
			// defaults.
			if(!AppConstants.fChart.m_bStudyFlag)
				return;

			// If the index changes, the event handler writes defaults into the boxes, so the saved
			// values must be assigned after this line or they would be overwritten.
			cmbStudies.SelectedIndex = f_nStudyType;
			
			txtPeriod.Text = f_nPeriod.ToString();
			txtShortPeriod.Text = f_nShortPeriod.ToString();
			txtLongPeriod.Text = f_nLongPeriod.ToString();
		}
		#endregion

		#region LOAD FIELDS : ON INDEX CHANGE OF COMBO BOX
		private void cmbStudies_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			LoadFields(this.cmbStudies.SelectedIndex);
		}

		private void LoadFields(int f_nSelection)
		{
			// Only RSI renames these labels, so they are reset first or the "Price Val" labels
			// would stay after leaving RSI.
			LoadDefaultFieldLabel();
			switch (f_nSelection)
			{
				case 0:	//MACD
					LoadFieldsForMACD();
					break;
				case 1:	//Elliot Oscil
					LoadFieldsForElliotOscil();
					break;
				case 2: //Abs. DEv.
					LoadFieldsForAbsoluteDeviation();
					break;
				case 3: //RSI
					LoadFieldsForRSI();
					break;
			}
		}

		private void LoadDefaultFieldLabel()
		{
			lblLongPeriod.Text = "Long Period";
			lblShortPeriod.Text = "Short Period";
		}
		
		private void LoadFieldsForMACD()
		{
			// Abs. Dev moves the Period controls up to the long-period slot, so the other studies
			// move them back.
			lblPeriod.Location = new System.Drawing.Point(16, 158);
			txtPeriod.Location = new System.Drawing.Point(16, 172);

			txtLongPeriod.Visible = true;
			txtShortPeriod.Visible = true;
			txtPeriod.Visible = true;
			lblLongPeriod.Visible = true;
			lblShortPeriod.Visible = true;
			lblPeriod.Visible = true;
			
			txtLongPeriod.Text = "26";
			txtShortPeriod.Text = "12";
			txtPeriod.Text = "9";
		}

		private void LoadFieldsForElliotOscil()
		{
			lblPeriod.Location = new System.Drawing.Point(16, 158);
			txtPeriod.Location = new System.Drawing.Point(16, 172);

			txtLongPeriod.Visible = true;
			txtShortPeriod.Visible = true;
			// The hidden box keeps its old text, which Show Study still parses.
			txtPeriod.Visible = false;
			lblLongPeriod.Visible = true;
			lblShortPeriod.Visible = true;
			lblPeriod.Visible = false;

			txtLongPeriod.Text = "26";
			txtShortPeriod.Text = "12";
		}

		private void LoadFieldsForAbsoluteDeviation()
		{
			txtLongPeriod.Visible = false;
			txtShortPeriod.Visible = false;
			lblLongPeriod.Visible = false;
			lblShortPeriod.Visible = false;
			txtPeriod.Visible = true;
			lblPeriod.Visible = true;
			// The hidden long-period boxes free the top slot, so Period moves up into it.
			lblPeriod.Location = new System.Drawing.Point(16, 60);
			txtPeriod.Location = new System.Drawing.Point(16, 73);
			txtPeriod.Text = "9";
		}

		private void LoadFieldsForRSI()
		{
			txtLongPeriod.Visible = true;
			txtShortPeriod.Visible = true;
			txtPeriod.Visible = true;
			lblLongPeriod.Visible = true;
			lblShortPeriod.Visible = true;
			lblPeriod.Visible = true;
			lblPeriod.Location = new System.Drawing.Point(16, 158);
			txtPeriod.Location = new System.Drawing.Point(16, 172);
			// RSI reuses the two period boxes for price levels, with 30 and 70 as defaults.
			lblLongPeriod.Text = "Price Val 1";
			lblShortPeriod.Text = "Price Val 2";
			txtLongPeriod.Text = "30";
			txtShortPeriod.Text = "70";
			txtPeriod.Text = "9";
		}
		#endregion

		#region SHOW STUDY : ON OK BUTTON CLICK
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			
			try
			{
				// All three boxes are parsed, hidden ones included, and Convert.ToInt32 throws on
				// empty, non-numeric or out-of-range text. The catch then shows the alert and the
				// form stays open, so one bad box blocks the whole submit.
				m_nPeriod = Convert.ToInt32(this.txtPeriod.Text);
				m_nShortPeriod = Convert.ToInt32(this.txtShortPeriod.Text);
				m_nLongPeriod = Convert.ToInt32(this.txtLongPeriod.Text);
				m_nStudyType = this.cmbStudies.SelectedIndex;
				AppConstants.fChart.setStudy(true);
				AppConstants.fChart.setStudiesValues(true,m_nStudyType, m_nPeriod, m_nShortPeriod, m_nLongPeriod);
				AppConstants.fChart.SetData();
				// The form closes only after every chart call has returned without an exception.
				this.Close();
			}
			catch(Exception exc)
			{
				AppConstants.ShowAlert("Please enter proper data","MVMP");
			}
		}
		#endregion

		#region HIDE STUDY : ON HIDE BUTTON CLICK
		private void btnStop_Click(object sender, System.EventArgs e)
		{
			// Nothing is parsed here, so hiding works whatever the boxes contain.
			AppConstants.fChart.setStudy(false);
			AppConstants.fChart.refreshStudyPanel();
			AppConstants.fChart.SetData();
			this.Close();
		}
		#endregion

		#endregion
	}
}
