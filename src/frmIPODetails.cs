/*
 * Borderless details pane that shows the name, open and close dates, offer and list prices and
 * issue size of one IPO as label pairs. The caller creates it, calls SetData with the IPO and then
 * shows it; its Close button disposes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLRILIN
{
	/// <summary>
	/// Summary description for frmIPODetails.
	/// </summary>
	public class frmIPODetails : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblHeading;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblCompanyName;
		private System.Windows.Forms.Label lblOpenDate;
		private System.Windows.Forms.Label lblCloseDate;
		private System.Windows.Forms.Label lblOfferPrice;
		private System.Windows.Forms.Label lblListPrice;
		private System.Windows.Forms.Label lblIssueSize;
		private System.Windows.Forms.Label lblListPriceValue;
		private System.Windows.Forms.Label lblOfferPriceValue;
		private System.Windows.Forms.Label lblCloseDateValue;
		private System.Windows.Forms.Label lblOpenDateValue;
		private System.Windows.Forms.Label lblCompanyNameValue;
		private System.Windows.Forms.Label lblIssueSizeValue;
        private Button btnClose;

		public frmIPODetails()
		{
			InitializeComponent();
		}
		protected override void Dispose(bool disposing)
		{
            base.Dispose(disposing);
		}

		#region Designer implementation
        void InitializeComponent()
        {
            this.lblCompanyName = new System.Windows.Forms.Label();
            this.lblOpenDate = new System.Windows.Forms.Label();
            this.lblCloseDate = new System.Windows.Forms.Label();
            this.lblOfferPrice = new System.Windows.Forms.Label();
            this.lblListPrice = new System.Windows.Forms.Label();
            this.lblIssueSize = new System.Windows.Forms.Label();
            this.lblHeading = new System.Windows.Forms.Label();
            this.lblIssueSizeValue = new System.Windows.Forms.Label();
            this.lblListPriceValue = new System.Windows.Forms.Label();
            this.lblOfferPriceValue = new System.Windows.Forms.Label();
            this.lblCloseDateValue = new System.Windows.Forms.Label();
            this.lblOpenDateValue = new System.Windows.Forms.Label();
            this.lblCompanyNameValue = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();

            // 
			// lblCompanyName
			// 
			this.lblCompanyName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblCompanyName.Location = new System.Drawing.Point(8, 22);
			this.lblCompanyName.Size = new System.Drawing.Size(64, 16);
			this.lblCompanyName.Text = "Name";
			// 
			// lblOpenDate
			// 
			this.lblOpenDate.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblOpenDate.Location = new System.Drawing.Point(8, 60);
			this.lblOpenDate.Size = new System.Drawing.Size(64, 16);
			this.lblOpenDate.Text = "Open Date";
			// 
			// lblCloseDate
			// 
			this.lblCloseDate.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblCloseDate.Location = new System.Drawing.Point(8, 76);
			this.lblCloseDate.Size = new System.Drawing.Size(64, 16);
			this.lblCloseDate.Text = "Close Date";
			// 
			// lblOfferPrice
			// 
			this.lblOfferPrice.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblOfferPrice.Location = new System.Drawing.Point(8, 92);
			this.lblOfferPrice.Size = new System.Drawing.Size(64, 16);
			this.lblOfferPrice.Text = "Offer Price";
			// 
			// lblListPrice
			// 
			this.lblListPrice.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblListPrice.Location = new System.Drawing.Point(8, 108);
			this.lblListPrice.Size = new System.Drawing.Size(64, 16);
			this.lblListPrice.Text = "List Price";
			// 
			// lblIssueSize
			// 
			this.lblIssueSize.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblIssueSize.Location = new System.Drawing.Point(8, 124);
			this.lblIssueSize.Size = new System.Drawing.Size(64, 16);
			this.lblIssueSize.Text = "Issue Size";
			// 
			// lblHeading
			// 
			this.lblHeading.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lblHeading.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.lblHeading.Size = new System.Drawing.Size(240, 16);
			this.lblHeading.Text = "IPO Details";
			// 
			// lblIssueSizeValue
			// 
			this.lblIssueSizeValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblIssueSizeValue.Location = new System.Drawing.Point(72, 124);
			this.lblIssueSizeValue.Size = new System.Drawing.Size(160, 16);
			// 
			// lblListPriceValue
			// 
			this.lblListPriceValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblListPriceValue.Location = new System.Drawing.Point(72, 108);
			this.lblListPriceValue.Size = new System.Drawing.Size(160, 16);
			// 
			// lblOfferPriceValue
			// 
			this.lblOfferPriceValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblOfferPriceValue.Location = new System.Drawing.Point(72, 92);
			this.lblOfferPriceValue.Size = new System.Drawing.Size(160, 16);
			// 
			// lblCloseDateValue
			// 
			this.lblCloseDateValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblCloseDateValue.Location = new System.Drawing.Point(72, 76);
			this.lblCloseDateValue.Size = new System.Drawing.Size(160, 16);
			// 
			// lblOpenDateValue
			// 
			this.lblOpenDateValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblOpenDateValue.Location = new System.Drawing.Point(72, 60);
			this.lblOpenDateValue.Size = new System.Drawing.Size(160, 16);
			// 
			// lblCompanyNameValue
			// 
			this.lblCompanyNameValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblCompanyNameValue.Location = new System.Drawing.Point(72, 22);
			this.lblCompanyNameValue.Size = new System.Drawing.Size(160, 34);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Gray;
			this.panel1.Controls.Add(this.lblHeading);
			this.panel1.Size = new System.Drawing.Size(240, 16);

            //
            // btnClose
            //
            this.btnClose.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
            this.btnClose.Location = new System.Drawing.Point(96, 141);
            this.btnClose.Size = new System.Drawing.Size(44, 16);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);

            // 
			// frmIPODetails
			// 
			this.BackColor = System.Drawing.Color.LightYellow;
			this.ClientSize = new System.Drawing.Size(240, 158);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.lblIssueSizeValue);
			this.Controls.Add(this.lblListPriceValue);
			this.Controls.Add(this.lblOfferPriceValue);
			this.Controls.Add(this.lblCloseDateValue);
			this.Controls.Add(this.lblOpenDateValue);
			this.Controls.Add(this.lblCompanyNameValue);
			this.Controls.Add(this.lblIssueSize);
			this.Controls.Add(this.lblListPrice);
			this.Controls.Add(this.lblOfferPrice);
			this.Controls.Add(this.lblCloseDate);
			this.Controls.Add(this.lblOpenDate);
			this.Controls.Add(this.lblCompanyName);
			this.Controls.Add(this.btnClose);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
        }
		#endregion Designer implementation

		/// <summary>
		/// Copies the six string fields straight into the value labels; a null IPO throws before
		/// any label changes.
		/// </summary>
		public void SetData(IPO objpIPO)
		{
			lblCompanyNameValue.Text = objpIPO.m_strCompanyName;
			lblOpenDateValue.Text = objpIPO.m_strOpenDate;
			lblCloseDateValue.Text = objpIPO.m_strCloseDate;
			lblOfferPriceValue.Text = objpIPO.m_strOfferPrice;
			lblListPriceValue.Text = objpIPO.m_strListPrice;
			lblIssueSizeValue.Text = objpIPO.m_strIssueSize;
		}

		/// <summary>
		/// Uses Dispose rather than Close: when the pane is hosted as a child of frmIPO, disposing
		/// releases it and removes it from its parent's controls.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
        {
			this.Dispose();
		}
	}
}
