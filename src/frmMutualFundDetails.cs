/*
 * Shows one mutual fund record on a borderless 240x220 form as rows of bold captions at x=8 beside
 * value labels at x=72. The constructor builds every control through InitializeComponent. The
 * caller then passes a MutualFund and a row count to SetData, which fills the common fields and
 * picks which group of rows is shown. The Close button disposes the form.
 */
using System;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;

namespace SOLRILIN
{
	/// <summary>
	/// Shows the details of a mutual fund scheme.
	/// </summary>
	public class frmMutualFundDetails : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblHeading;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblScemeName;
		private System.Windows.Forms.Label lblType;
		private System.Windows.Forms.Label lblCategory;
		private System.Windows.Forms.Label lblNAV;
		private System.Windows.Forms.Label lblDate;
		private System.Windows.Forms.Label lblDateValue;
		private System.Windows.Forms.Label lblNAVValue;
		private System.Windows.Forms.Label lblCategoryValue;
		private System.Windows.Forms.Label lblTypeValue;
		private System.Windows.Forms.Label lblScemeNameValue;
		private System.Windows.Forms.Label lblCloseDateValue;
		private System.Windows.Forms.Label lblLaunchDateValue;
		private System.Windows.Forms.Label lblCloseDate;
		private System.Windows.Forms.Label lblLaunchDate;
		private System.Windows.Forms.Label lblMinAmtValue;
		private System.Windows.Forms.Label lblOfferPriceValue;
		private System.Windows.Forms.Label lblMinAmt;
		private System.Windows.Forms.Label lblOfferPrice;
		private System.Windows.Forms.Button btnClose;

		public frmMutualFundDetails()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		
		private void InitializeComponent()
		{
			this.lblScemeName = new System.Windows.Forms.Label();
			this.lblType = new System.Windows.Forms.Label();
			this.lblCategory = new System.Windows.Forms.Label();
			this.lblNAV = new System.Windows.Forms.Label();
			this.lblDate = new System.Windows.Forms.Label();
			this.lblHeading = new System.Windows.Forms.Label();
			this.lblDateValue = new System.Windows.Forms.Label();
			this.lblNAVValue = new System.Windows.Forms.Label();
			this.lblCategoryValue = new System.Windows.Forms.Label();
			this.lblTypeValue = new System.Windows.Forms.Label();
			this.lblScemeNameValue = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnClose = new System.Windows.Forms.Button();
			this.lblMinAmtValue = new System.Windows.Forms.Label();
			this.lblOfferPriceValue = new System.Windows.Forms.Label();
			this.lblCloseDateValue = new System.Windows.Forms.Label();
			this.lblLaunchDateValue = new System.Windows.Forms.Label();
			this.lblMinAmt = new System.Windows.Forms.Label();
			this.lblOfferPrice = new System.Windows.Forms.Label();
			this.lblCloseDate = new System.Windows.Forms.Label();
			this.lblLaunchDate = new System.Windows.Forms.Label();
			// 
			// lblScemeName
			// 
			this.lblScemeName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblScemeName.Location = new System.Drawing.Point(8, 20);
			this.lblScemeName.Size = new System.Drawing.Size(64, 16);
			this.lblScemeName.Text = "Name";
			// 
			// lblType
			// 
			this.lblType.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblType.Location = new System.Drawing.Point(8, 60);
			this.lblType.Size = new System.Drawing.Size(64, 16);
			this.lblType.Text = "Type";
			// 
			// lblCategory
			// 
			this.lblCategory.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblCategory.Location = new System.Drawing.Point(8, 76);
			this.lblCategory.Size = new System.Drawing.Size(64, 16);
			this.lblCategory.Text = "Category";
			// 
			// lblNAV
			// 
			this.lblNAV.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblNAV.Location = new System.Drawing.Point(8, 92);
			this.lblNAV.Size = new System.Drawing.Size(64, 16);
			this.lblNAV.Text = "NAV";
			// 
			// lblDate
			// 
			this.lblDate.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblDate.Location = new System.Drawing.Point(8, 108);
			this.lblDate.Size = new System.Drawing.Size(64, 16);
			this.lblDate.Text = "Date";
			// 
			// lblHeading
			// 
			this.lblHeading.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lblHeading.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.lblHeading.Size = new System.Drawing.Size(240, 16);
			this.lblHeading.Text = "Mutual Fund Details";
			// 
			// lblDateValue
			// 
			this.lblDateValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblDateValue.Location = new System.Drawing.Point(72, 108);
			this.lblDateValue.Size = new System.Drawing.Size(160, 16);
			// 
			// lblNAVValue
			// 
			this.lblNAVValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblNAVValue.Location = new System.Drawing.Point(72, 92);
			this.lblNAVValue.Size = new System.Drawing.Size(160, 16);
			// 
			// lblCategoryValue
			// 
			this.lblCategoryValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblCategoryValue.Location = new System.Drawing.Point(72, 76);
			this.lblCategoryValue.Size = new System.Drawing.Size(160, 16);
			// 
			// lblTypeValue
			// 
			this.lblTypeValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblTypeValue.Location = new System.Drawing.Point(72, 60);
			this.lblTypeValue.Size = new System.Drawing.Size(160, 16);
			// 
			// lblScemeNameValue
			// 
			this.lblScemeNameValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblScemeNameValue.Location = new System.Drawing.Point(72, 20);
			this.lblScemeNameValue.Size = new System.Drawing.Size(160, 40);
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
			this.btnClose.Location = new System.Drawing.Point(96, 202);
			this.btnClose.Size = new System.Drawing.Size(44, 16);
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// lblMinAmtValue
			// 
			this.lblMinAmtValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblMinAmtValue.Location = new System.Drawing.Point(72, 170);
			this.lblMinAmtValue.Size = new System.Drawing.Size(160, 30);
			// 
			// lblOfferPriceValue
			// 
			this.lblOfferPriceValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblOfferPriceValue.Location = new System.Drawing.Point(72, 154);
			this.lblOfferPriceValue.Size = new System.Drawing.Size(160, 16);
			// 
			// lblCloseDateValue
			// 
			this.lblCloseDateValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblCloseDateValue.Location = new System.Drawing.Point(72, 138);
			this.lblCloseDateValue.Size = new System.Drawing.Size(160, 16);
			// 
			// lblLaunchDateValue
			// 
			this.lblLaunchDateValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblLaunchDateValue.Location = new System.Drawing.Point(72, 122);
			this.lblLaunchDateValue.Size = new System.Drawing.Size(160, 16);
			// 
			// lblMinAmt
			// 
			this.lblMinAmt.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblMinAmt.Location = new System.Drawing.Point(8, 170);
			this.lblMinAmt.Size = new System.Drawing.Size(64, 16);
			this.lblMinAmt.Text = "Min Amt";
			// 
			// lblOfferPrice
			// 
			this.lblOfferPrice.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblOfferPrice.Location = new System.Drawing.Point(8, 154);
			this.lblOfferPrice.Size = new System.Drawing.Size(64, 16);
			this.lblOfferPrice.Text = "Offer Price";
			// 
			// lblCloseDate
			// 
			this.lblCloseDate.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblCloseDate.Location = new System.Drawing.Point(8, 138);
			this.lblCloseDate.Size = new System.Drawing.Size(64, 16);
			this.lblCloseDate.Text = "Close ";
			// 
			// lblLaunchDate
			// 
			this.lblLaunchDate.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblLaunchDate.Location = new System.Drawing.Point(8, 122);
			this.lblLaunchDate.Size = new System.Drawing.Size(64, 16);
			this.lblLaunchDate.Text = "Launch";

			// 
			// frmMutualFundDetails
			// 
			this.BackColor = System.Drawing.Color.LightYellow;
			this.ClientSize = new System.Drawing.Size(240, 220);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.ControlBox = false;
			this.Controls.Add(this.lblMinAmtValue);
			this.Controls.Add(this.lblOfferPriceValue);
			this.Controls.Add(this.lblCloseDateValue);
			this.Controls.Add(this.lblLaunchDateValue);
			this.Controls.Add(this.lblMinAmt);
			this.Controls.Add(this.lblOfferPrice);
			this.Controls.Add(this.lblCloseDate);
			this.Controls.Add(this.lblLaunchDate);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.lblDateValue);
			this.Controls.Add(this.lblNAVValue);
			this.Controls.Add(this.lblCategoryValue);
			this.Controls.Add(this.lblTypeValue);
			this.Controls.Add(this.lblScemeNameValue);
			this.Controls.Add(this.lblDate);
			this.Controls.Add(this.lblNAV);
			this.Controls.Add(this.lblCategory);
			this.Controls.Add(this.lblType);
			this.Controls.Add(this.lblScemeName);
			this.Controls.Add(this.btnClose);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
		}

		/// <summary>
		/// f_objMutualFund is dereferenced straight away, so a null argument throws before any
		/// label changes. Its string fields are copied as-is into label Text.
		/// </summary>
		public void SetData(MutualFund f_objMutualFund, int f_nRows)
		{
			lblScemeNameValue.Text  = f_objMutualFund.m_strSchemeName;
			lblTypeValue.Text		= f_objMutualFund.m_strSchemeType;
			lblCategoryValue.Text	= f_objMutualFund.m_strSchemeCat;
			// A count of 5 shows the NAV and date rows, and a count of 7 shows the launch, close,
			// offer price and minimum amount rows. Any other count only fills name, type and
			// category and leaves every row's visibility as it already was.
			if(f_nRows==5) //Summary
			{
				//Hide out stuff
				lblLaunchDate.Visible		= false;
				lblLaunchDateValue.Visible	= false;
				lblCloseDate.Visible		= false;
				lblCloseDateValue.Visible	= false;
				lblOfferPrice.Visible		= false;
				lblOfferPriceValue.Visible	= false;
				lblMinAmt.Visible			= false;
				lblMinAmtValue.Visible		= false;

				//Make visible the NAVstuff
				lblNAV.Visible				= true;
				lblNAVValue.Visible			= true;
				lblDate.Visible				= true;
				lblDateValue.Visible		= true;

				// Text is set only for the rows this branch shows, so hidden rows keep any text
				// from an earlier call.
				lblNAVValue.Text			= f_objMutualFund.m_strNAV;
				lblDateValue.Text			= f_objMutualFund.m_strDate;
			}
			else if(f_nRows==7) //Launch
			{
				//Make visible the launch stuff
				lblLaunchDate.Visible		= true;
				lblLaunchDateValue.Visible	= true;
				lblCloseDate.Visible		= true;
				lblCloseDateValue.Visible	= true;
				lblOfferPrice.Visible		= true;
				lblOfferPriceValue.Visible	= true;
				lblMinAmt.Visible			= true;
				lblMinAmtValue.Visible		= true;

				//Hide NAV stuff
				lblNAV.Visible				= false;
				lblNAVValue.Visible			= false;
				lblDate.Visible				= false;
				lblDateValue.Visible		= false;

				lblLaunchDateValue.Text		= f_objMutualFund.m_strLaunchDate;
				lblCloseDateValue.Text		= f_objMutualFund.m_strCloseDate;
				lblOfferPriceValue.Text		= f_objMutualFund.m_strOfferPrice;
				lblMinAmtValue.Text			= f_objMutualFund.m_strMinAmt;
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// Dispose frees the form rather than hiding it, so this instance cannot be shown again
			// after Close.
			Dispose();
		}
		
	}
}
