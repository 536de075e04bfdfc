/*
 * Shows a dialog where the user picks one of three chart indicators, a formula or multiplier, and
 * a period, then hands the choice to the shared chart object AppConstants.fChart. The constructor
 * builds the controls and then fills the indicator list; selecting its first item raises
 * SelectedIndexChanged, which fills the formula list and sets default values. Show Indicator
 * checks the inputs, saves them in the fields, enables indicators on the chart, sends the values
 * and closes the form. Hide Indicator only disables indicators on the chart.
 */
using System;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace SOLRILIN
{
	public class frmIndicators : System.Windows.Forms.Form
	{

		private System.Windows.Forms.ComboBox cmbIndicator;
		internal System.Windows.Forms.TextBox txtPeriod;
		private System.Windows.Forms.Label lblPeriod;
		private System.Windows.Forms.Label lblFormula;
		private System.Windows.Forms.ComboBox cmbFormula;
		internal System.Windows.Forms.TextBox txtMultiplier;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnStop;
		private System.Windows.Forms.Label lblIndicator;
		private System.Windows.Forms.MainMenu mainMenu1;
		/// <summary>
		/// These fields hold the last values sent to the chart and are written only in btnOK_Click.
		/// </summary>
		private int m_nPeriod = 0;
		private int m_nIndicatorType = 0;
		private int m_nFormula = 0;
		private string m_strMultiplier = "";

		public frmIndicators()
		{
			InitializeComponent();
			FillIndicatorsCombo();
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.cmbIndicator = new System.Windows.Forms.ComboBox();
			this.lblIndicator = new System.Windows.Forms.Label();
			this.lblPeriod = new System.Windows.Forms.Label();
			this.lblFormula = new System.Windows.Forms.Label();
			this.cmbFormula = new System.Windows.Forms.ComboBox();
			this.txtPeriod = new System.Windows.Forms.TextBox();
			this.txtMultiplier = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnStop = new System.Windows.Forms.Button();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			// 
			// cmbIndicator
			// 
			this.cmbIndicator.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.cmbIndicator.Location = new System.Drawing.Point(15, 38);
			this.cmbIndicator.Size = new System.Drawing.Size(208, 21);
			
			this.cmbIndicator.SelectedIndexChanged += new System.EventHandler(this.cmbIndicator_SelectedIndexChanged);
			// 
			// lblIndicator
			// 
			this.lblIndicator.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblIndicator.Location = new System.Drawing.Point(15, 20);
			this.lblIndicator.Size = new System.Drawing.Size(198, 12);
			this.lblIndicator.Text = "Indicators";
			// 
			// lblPeriod
			// 
			this.lblPeriod.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblPeriod.Location = new System.Drawing.Point(17, 121);
			this.lblPeriod.Size = new System.Drawing.Size(198, 14);
			this.lblPeriod.Text = "Period";
			// 
			// lblFormula
			// 
			this.lblFormula.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblFormula.Location = new System.Drawing.Point(15, 73);
			this.lblFormula.Size = new System.Drawing.Size(198, 15);
			this.lblFormula.Text = "Apply Formula";
			// 
			// cmbFormula
			// 
			this.cmbFormula.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.cmbFormula.Location = new System.Drawing.Point(15, 92);
			this.cmbFormula.Size = new System.Drawing.Size(208, 21);
			// 
			// txtPeriod
			// 
			this.txtPeriod.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.txtPeriod.Location = new System.Drawing.Point(17, 140);
			this.txtPeriod.MaxLength = 15;
			this.txtPeriod.Size = new System.Drawing.Size(208, 21);
			this.txtPeriod.Text = "";
			// 
			// txtMultiplier
			// 
			this.txtMultiplier.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.txtMultiplier.Location = new System.Drawing.Point(15, 96);
			this.txtMultiplier.MaxLength = 15;
			this.txtMultiplier.Size = new System.Drawing.Size(208, 21);
			this.txtMultiplier.Text = "";
			// 
			// btnOK
			// 
			this.btnOK.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnOK.Location = new System.Drawing.Point(32, 194);
			this.btnOK.Size = new System.Drawing.Size(176, 16);
			this.btnOK.Text = "Show Indicator";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnStop
			// 
			this.btnStop.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnStop.Location = new System.Drawing.Point(32, 232);
			this.btnStop.Size = new System.Drawing.Size(176, 16);
			this.btnStop.Text = "Hide Indicator";
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
			// 
			// frmIndicators
			// 
			this.Controls.Add(this.btnStop);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtMultiplier);
			this.Controls.Add(this.txtPeriod);
			this.Controls.Add(this.lblFormula);
			this.Controls.Add(this.cmbFormula);
			this.Controls.Add(this.lblPeriod);
			this.Controls.Add(this.lblIndicator);
			this.Controls.Add(this.cmbIndicator);
			this.Menu = this.mainMenu1;
			this.Text = "Indicators";
		}
		#endregion

		private void FillIndicatorsCombo()
		{
			string[] strIndicators ={"Moving Avg","Pivot Point","Super Trend"};
			FillCombo(cmbIndicator,strIndicators);
		}

		private void FillCombo(ComboBox f_cmb,string[] f_strContents)
		{
			f_cmb.Items.Clear();
			for(int nIndex = 0;nIndex<f_strContents.Length;nIndex++)
				f_cmb.Items.Add(f_strContents[nIndex]);
			// Moving from index -1 to 0 raises SelectedIndexChanged, which is how cmbIndicator
			// fills cmbFormula when the form is built; an empty array would make this line throw.
			f_cmb.SelectedIndex = 0;
		}

		/// <summary>
		/// The branches match on the shown text, so these strings must stay the same as those in
		/// FillIndicatorsCombo. Super Trend only hides cmbFormula and keeps its old items and
		/// selection.
		/// </summary>
		private void cmbIndicator_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(cmbIndicator.Text.Equals("Moving Avg"))
			{
				string[] strMAFormulas ={"Close","Open","High","Low"};
				FillCombo(cmbFormula,strMAFormulas);
				txtMultiplier.Visible = false;
				cmbFormula.Visible = true;
				lblFormula.Text = "Apply Formula";
				lblPeriod.Visible = true;
				txtPeriod.Visible = true;
				txtPeriod.Text = "9";
				txtMultiplier.Visible = false;
			}
			else if(cmbIndicator.Text.Equals("Pivot Point"))
			{
				string[] strPPFormulas ={"(H+L+C)/3","(H+L+C+TO)/4","(H+L+TO)/3"};
				FillCombo(cmbFormula,strPPFormulas);
				lblPeriod.Visible = false;
				txtPeriod.Visible = false;
				// The period is hidden but still set to "9", so the Convert.ToInt32 in btnOK_Click
				// still parses it.
				txtPeriod.Text = "9";
				txtMultiplier.Visible = false;
				cmbFormula.Visible = true;
			}
			else if(cmbIndicator.Text.Equals("Super Trend"))
			{
				txtMultiplier.Visible = true;
				cmbFormula.Visible = false;
				lblFormula.Text = " Multiplier";
				txtMultiplier.Text = "1";
				lblPeriod.Visible = true;
				txtPeriod.Visible = true;
				txtPeriod.Text = "9";
			}
		}
		/// <summary>
		/// Setting cmbIndicator.SelectedIndex can refill cmbFormula and reset the defaults, so the
		/// lines after it must run afterwards to keep the saved values.
		/// </summary>
		public void LoadIndicators(int f_nPeriod,int f_nIndicatorType,int f_nFormula,string f_strMultiplier)
		{
			if(AppConstants.fChart.m_bIndicators == false)
				return;
			cmbIndicator.SelectedIndex = f_nIndicatorType;
			txtPeriod.Text = f_nPeriod.ToString();
			cmbFormula.SelectedIndex = f_nFormula;
			txtMultiplier.Text = f_strMultiplier;

		}
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				try
				{
					// Pivot Point skips the checks because its period box is hidden. The parsed
					// results are thrown away, because only an exception matters here; for
					// example, "abc" as the period shows the alert.
					if(cmbIndicator.Text.Equals("Pivot Point"))
					{
					}
					else
					{
						if(cmbIndicator.Text.Equals("Super Trend"))
						{
							Convert.ToDecimal(txtMultiplier.Text);
						}
						Convert.ToInt32(txtPeriod.Text);
					}
				}
				catch(Exception)
				{
					AppConstants.ShowAlert("Please enter proper data","MVMP");
					return;
				}
				// Indicators are turned on before their values are sent.
				AppConstants.fChart.setIndicators(true);
				m_nPeriod = Convert.ToInt32(txtPeriod.Text);
				m_nIndicatorType = cmbIndicator.SelectedIndex; 
				m_nFormula = cmbFormula.SelectedIndex;
				m_strMultiplier = txtMultiplier.Text;

				AppConstants.fChart.setIndicatorValues(true,m_nPeriod,m_nIndicatorType,m_nFormula,m_strMultiplier);
				this.Close();
			}
			catch(Exception f_excep)
			{
				f_excep.ToString();
			}
		}

		private void btnStop_Click(object sender, System.EventArgs e)
		{
			AppConstants.fChart.setIndicators(false);
			this.Close();
		}	
	}
}
