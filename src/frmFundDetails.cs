/*
 * Shows one mutual fund record in a small borderless pop-up with a grey heading strip. SetData
 * copies four string fields of a MutualFund object into the value labels, and the Close button
 * dismisses the form. The value labels stay blank until SetData runs, so a caller constructs the
 * form, calls SetData, then shows it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SOLRILIN
{
	/// <summary>
	/// Summary description for frmFundDetails.
	/// </summary>
	public class frmFundDetails : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblAUMMonth;
		private System.Windows.Forms.Label lblAUMMonthValue;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label lblFundNameValue;
		private System.Windows.Forms.Label lblExcludingFundValue;
		private System.Windows.Forms.Label lblAvgFundValue;
		private System.Windows.Forms.Label lblHeading;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblScemeName;
		private System.Windows.Forms.Button btnClose;
		public frmFundDetails()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();			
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnClose = new System.Windows.Forms.Button();
			this.lblFundNameValue = new System.Windows.Forms.Label();
			this.lblAUMMonth = new System.Windows.Forms.Label();
			this.lblAUMMonthValue = new System.Windows.Forms.Label();
			this.lblExcludingFundValue = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lblAvgFundValue = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.lblHeading = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblScemeName = new System.Windows.Forms.Label();
			this.btnClose.Font = new System.Drawing.Font("Arial", 8.25F);
			this.btnClose.Location = new System.Drawing.Point(96, 128);
			this.btnClose.Size = new System.Drawing.Size(44, 16);
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			this.lblFundNameValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblFundNameValue.Location = new System.Drawing.Point(88, 24);
			this.lblFundNameValue.Size = new System.Drawing.Size(144, 24);
			this.lblAUMMonth.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblAUMMonth.Location = new System.Drawing.Point(2, 52);
			this.lblAUMMonth.Size = new System.Drawing.Size(72, 16);
			this.lblAUMMonth.Text = "AUM Month";
			this.lblAUMMonthValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblAUMMonthValue.Location = new System.Drawing.Point(120, 52);
			this.lblAUMMonthValue.Size = new System.Drawing.Size(112, 16);
			this.lblExcludingFundValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblExcludingFundValue.Location = new System.Drawing.Point(120, 80);
			this.lblExcludingFundValue.Size = new System.Drawing.Size(112, 24);
			this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.label4.Location = new System.Drawing.Point(2, 73);
			this.label4.Size = new System.Drawing.Size(118, 31);
			this.label4.Text = "AvgExFundofFunds (Rs. in Lakhs)";
			this.lblAvgFundValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblAvgFundValue.Location = new System.Drawing.Point(120, 110);
			this.lblAvgFundValue.Size = new System.Drawing.Size(112, 16);
			this.label6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.label6.Location = new System.Drawing.Point(1, 100);
			this.label6.Size = new System.Drawing.Size(103, 28);
			this.label6.Text = "AvgFundofFunds (Rs. in Lakhs)";
			this.lblHeading.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lblHeading.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.lblHeading.Size = new System.Drawing.Size(240, 16);
			this.lblHeading.Text = "Mutual Fund Details";
			this.panel1.BackColor = System.Drawing.Color.Gray;
			this.panel1.Controls.Add(this.lblHeading);
			this.panel1.Size = new System.Drawing.Size(240, 16);
			this.lblScemeName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblScemeName.Location = new System.Drawing.Point(8, 24);
			this.lblScemeName.Size = new System.Drawing.Size(64, 16);
			this.lblScemeName.Text = "Name";
			this.BackColor = System.Drawing.Color.LightYellow;
			this.ClientSize = new System.Drawing.Size(240, 158);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.ControlBox = false;
			this.Controls.Add(this.lblScemeName);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.lblAvgFundValue);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.lblExcludingFundValue);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.lblAUMMonthValue);
			this.Controls.Add(this.lblAUMMonth);
			this.Controls.Add(this.lblFundNameValue);
			this.Controls.Add(this.btnClose);
		}
		#endregion
		/// <summary>
		/// Assigns each string to its label as is, with no formatting; a null argument throws
		/// NullReferenceException on the first line.
		/// </summary>
		public void SetData(MutualFund f_objMutualFund)
		{
			this.lblFundNameValue.Text =f_objMutualFund.m_strSchemeName;
			this.lblAUMMonthValue.Text =f_objMutualFund.m_strDate;
			// The offer price appears beside the caption "AvgExFundofFunds (Rs. in Lakhs)", and
			// the minimum amount beside "AvgFundofFunds".
			this.lblExcludingFundValue.Text =f_objMutualFund.m_strOfferPrice;
			this.lblAvgFundValue.Text =f_objMutualFund.m_strMinAmt;
		}
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
