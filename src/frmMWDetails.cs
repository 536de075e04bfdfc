/*
 * Shows one scrip's market-watch figures in a fixed 240x248 window without a control box, as rows
 * that pair a bold caption at x=8 with a value label at x=72. After construction, the caller fills
 * the value labels through SetData and, separately, SetOpenInterest. The Close button closes the
 * form and then sets AppConstants.fMWDetails to null.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
namespace SOLRILIN
{
	/// <summary>
	/// Summary description for frmMWDetails.
	/// </summary>
	public class frmMWDetails : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblHeading;
		private System.Windows.Forms.Label lblOpenPrice;
		private System.Windows.Forms.Label lblOpenPriceValue;
		private System.Windows.Forms.Label lblClosePrice;
		private System.Windows.Forms.Label lblClosePriceValue;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblBuyPrice;
		private System.Windows.Forms.Label lblSellPrice;
		private System.Windows.Forms.Label lblSellQty;
		private System.Windows.Forms.Label lblSellQtyValue;
		private System.Windows.Forms.Label lblBuyPriceValue;
		private System.Windows.Forms.Label lblScripNameValue;
		private System.Windows.Forms.Label lblLowValue;
		private System.Windows.Forms.Label lblHighValue;
		private System.Windows.Forms.Label lblOpenValue;
		private System.Windows.Forms.Label lblVolValue;
		private System.Windows.Forms.Label lblLTPValue;
		private System.Windows.Forms.Label lblBuyQtyValue;
		private System.Windows.Forms.Label lblLow;
		private System.Windows.Forms.Label lblHigh;
		private System.Windows.Forms.Label lblOpen;
		private System.Windows.Forms.Label lblVol;
		private System.Windows.Forms.Label lblLTP;
		private System.Windows.Forms.Label lblBuyQty;
		private System.Windows.Forms.Label lblCloseValue;
		private System.Windows.Forms.Label lblClose;
		private System.Windows.Forms.Label lblSellPriceValue;
		private System.Windows.Forms.Label lblOpenInterestValue;
		private System.Windows.Forms.Label lblOpenInterest;
		private System.Windows.Forms.Label lblLUTValue;
		private System.Windows.Forms.Label lblLUT;
		private System.Windows.Forms.Button btnClose;
		/// <summary>
		/// Builds and positions every control; the value labels stay blank until SetData or
		/// SetOpenInterest is called.
		/// </summary>
		public frmMWDetails()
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
			// The form holds no resources of its own, so the base class disposes the child
			// controls.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblBuyPrice = new System.Windows.Forms.Label();
            this.lblSellPrice = new System.Windows.Forms.Label();
            this.lblSellQty = new System.Windows.Forms.Label();
            this.lblOpenPrice = new System.Windows.Forms.Label();
            this.lblClosePrice = new System.Windows.Forms.Label();
            this.lblHeading = new System.Windows.Forms.Label();
            this.lblClosePriceValue = new System.Windows.Forms.Label();
            this.lblOpenPriceValue = new System.Windows.Forms.Label();
            this.lblSellQtyValue = new System.Windows.Forms.Label();
            this.lblSellPriceValue = new System.Windows.Forms.Label();
            this.lblBuyPriceValue = new System.Windows.Forms.Label();
            this.lblScripNameValue = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblLowValue = new System.Windows.Forms.Label();
            this.lblHighValue = new System.Windows.Forms.Label();
            this.lblOpenValue = new System.Windows.Forms.Label();
            this.lblVolValue = new System.Windows.Forms.Label();
            this.lblLTPValue = new System.Windows.Forms.Label();
            this.lblBuyQtyValue = new System.Windows.Forms.Label();
            this.lblLow = new System.Windows.Forms.Label();
            this.lblHigh = new System.Windows.Forms.Label();
            this.lblOpen = new System.Windows.Forms.Label();
            this.lblVol = new System.Windows.Forms.Label();
            this.lblLTP = new System.Windows.Forms.Label();
            this.lblBuyQty = new System.Windows.Forms.Label();
            this.lblCloseValue = new System.Windows.Forms.Label();
            this.lblClose = new System.Windows.Forms.Label();
            this.lblOpenInterestValue = new System.Windows.Forms.Label();
            this.lblOpenInterest = new System.Windows.Forms.Label();
            this.lblLUTValue = new System.Windows.Forms.Label();
            this.lblLUT = new System.Windows.Forms.Label();
            // 
            // lblBuyPrice
            // 
            this.lblBuyPrice.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblBuyPrice.Location = new System.Drawing.Point(8, 34);
            this.lblBuyPrice.Size = new System.Drawing.Size(64, 14);
            this.lblBuyPrice.Text = "Bid Price";
            // 
            // lblSellPrice
            // 
            this.lblSellPrice.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblSellPrice.Location = new System.Drawing.Point(8, 48);
            this.lblSellPrice.Size = new System.Drawing.Size(64, 14);
            this.lblSellPrice.Text = "Ask Price";
            // 
            // lblSellQty
            // 
            this.lblSellQty.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblSellQty.Location = new System.Drawing.Point(8, 76);
            this.lblSellQty.Size = new System.Drawing.Size(64, 14);
            this.lblSellQty.Text = "Ask Qty";
            // 
            // lblOpenPrice
            // 
            this.lblOpenPrice.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblOpenPrice.Location = new System.Drawing.Point(8, 89);
            this.lblOpenPrice.Size = new System.Drawing.Size(64, 16);
            this.lblOpenPrice.Text = "Open Price";
            // 
            // lblClosePrice
            // 
            this.lblClosePrice.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblClosePrice.Location = new System.Drawing.Point(8, 120);
            this.lblClosePrice.Size = new System.Drawing.Size(64, 16);
            this.lblClosePrice.Text = "Close Price";
            // 
            // lblHeading
            // 
            this.lblHeading.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblHeading.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblHeading.Size = new System.Drawing.Size(240, 16);
            this.lblHeading.Text = "Scrip Details";
            // 
            // lblClosePriceValue
            // 
            this.lblClosePriceValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblClosePriceValue.Location = new System.Drawing.Point(72, 120);
            this.lblClosePriceValue.Size = new System.Drawing.Size(160, 16);
            // 
            // lblOpenPriceValue
            // 
            this.lblOpenPriceValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblOpenPriceValue.Location = new System.Drawing.Point(72, 89);
            this.lblOpenPriceValue.Size = new System.Drawing.Size(160, 16);
            // 
            // lblSellQtyValue
            // 
            this.lblSellQtyValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblSellQtyValue.Location = new System.Drawing.Point(72, 76);
            this.lblSellQtyValue.Size = new System.Drawing.Size(160, 14);
            // 
            // lblSellPriceValue
            // 
            this.lblSellPriceValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblSellPriceValue.Location = new System.Drawing.Point(72, 48);
            this.lblSellPriceValue.Size = new System.Drawing.Size(160, 14);
            // 
            // lblBuyPriceValue
            // 
            this.lblBuyPriceValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblBuyPriceValue.Location = new System.Drawing.Point(72, 34);
            this.lblBuyPriceValue.Size = new System.Drawing.Size(160, 14);
            // 
            // lblScripNameValue
            // 
            this.lblScripNameValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblScripNameValue.Location = new System.Drawing.Point(8, 19);
            this.lblScripNameValue.Size = new System.Drawing.Size(224, 14);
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
            this.btnClose.Location = new System.Drawing.Point(96, 228);
            this.btnClose.Size = new System.Drawing.Size(44, 16);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblLowValue
            // 
            this.lblLowValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblLowValue.Location = new System.Drawing.Point(72, 160);
            this.lblLowValue.Size = new System.Drawing.Size(160, 14);
            // 
            // lblHighValue
            // 
            this.lblHighValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblHighValue.Location = new System.Drawing.Point(72, 146);
            this.lblHighValue.Size = new System.Drawing.Size(160, 14);
            // 
            // lblOpenValue
            // 
            this.lblOpenValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblOpenValue.Location = new System.Drawing.Point(72, 132);
            this.lblOpenValue.Size = new System.Drawing.Size(160, 14);
            // 
            // lblVolValue
            // 
            this.lblVolValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblVolValue.Location = new System.Drawing.Point(72, 118);
            this.lblVolValue.Size = new System.Drawing.Size(160, 14);
            // 
            // lblLTPValue
            // 
            this.lblLTPValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblLTPValue.Location = new System.Drawing.Point(72, 90);
            this.lblLTPValue.Size = new System.Drawing.Size(160, 14);
            // 
            // lblBuyQtyValue
            // 
            this.lblBuyQtyValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.lblBuyQtyValue.Location = new System.Drawing.Point(72, 62);
            this.lblBuyQtyValue.Size = new System.Drawing.Size(160, 14);
            // 
            // lblLow
            // 
            this.lblLow.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblLow.Location = new System.Drawing.Point(8, 160);
            this.lblLow.Size = new System.Drawing.Size(64, 14);
            this.lblLow.Text = "Low";
            // 
            // lblHigh
            // 
            this.lblHigh.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblHigh.Location = new System.Drawing.Point(8, 146);
            this.lblHigh.Size = new System.Drawing.Size(64, 14);
            this.lblHigh.Text = "High";
            // 
            // lblOpen
            // 
            this.lblOpen.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblOpen.Location = new System.Drawing.Point(8, 132);
            this.lblOpen.Size = new System.Drawing.Size(64, 14);
            this.lblOpen.Text = "Open";
            // 
            // lblVol
            // 
            this.lblVol.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblVol.Location = new System.Drawing.Point(8, 118);
            this.lblVol.Size = new System.Drawing.Size(64, 14);
            this.lblVol.Text = "Vol";
            // 
            // lblLTP
            // 
            this.lblLTP.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblLTP.Location = new System.Drawing.Point(8, 90);
            this.lblLTP.Size = new System.Drawing.Size(64, 14);
            this.lblLTP.Text = "LTP";
            // 
            // lblBuyQty
            // 
            this.lblBuyQty.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblBuyQty.Location = new System.Drawing.Point(8, 62);
            this.lblBuyQty.Size = new System.Drawing.Size(64, 14);
            this.lblBuyQty.Text = "Bid Qty";
            // 
            // lblCloseValue
            // 
            this.lblCloseValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblCloseValue.Location = new System.Drawing.Point(72, 174);
            this.lblCloseValue.Size = new System.Drawing.Size(160, 14);
            // 
            // lblClose
            // 
            this.lblClose.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblClose.Location = new System.Drawing.Point(8, 174);
            this.lblClose.Size = new System.Drawing.Size(64, 14);
            this.lblClose.Text = "Close";
            // 
            // lblOpenInterestValue
            // 
            this.lblOpenInterestValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblOpenInterestValue.Location = new System.Drawing.Point(72, 191);
            this.lblOpenInterestValue.Size = new System.Drawing.Size(160, 14);
            // 
            // lblOpenInterest
            // 
            this.lblOpenInterest.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblOpenInterest.Location = new System.Drawing.Point(8, 191);
            this.lblOpenInterest.Size = new System.Drawing.Size(64, 14);
            this.lblOpenInterest.Text = "Open Int.";
            // 
            // lblLUTValue
            // 
            this.lblLUTValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblLUTValue.Location = new System.Drawing.Point(72, 104);
            this.lblLUTValue.Size = new System.Drawing.Size(160, 14);
            // 
            // lblLUT
            // 
            this.lblLUT.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblLUT.Location = new System.Drawing.Point(8, 104);
            this.lblLUT.Size = new System.Drawing.Size(64, 14);
            this.lblLUT.Text = "LUT";
            // 
            // frmMWDetails
            // 
            this.BackColor = System.Drawing.Color.LightYellow;
            this.ClientSize = new System.Drawing.Size(240, 248);
            this.ControlBox = false;
            this.Controls.Add(this.lblLUTValue);
            this.Controls.Add(this.lblLUT);
            this.Controls.Add(this.lblOpenInterestValue);
            this.Controls.Add(this.lblOpenInterest);
            this.Controls.Add(this.lblCloseValue);
            this.Controls.Add(this.lblClose);
            this.Controls.Add(this.lblBuyQty);
            this.Controls.Add(this.lblLowValue);
            this.Controls.Add(this.lblHighValue);
            this.Controls.Add(this.lblOpenValue);
            this.Controls.Add(this.lblVolValue);
            this.Controls.Add(this.lblLTPValue);
            this.Controls.Add(this.lblBuyQtyValue);
            this.Controls.Add(this.lblLow);
            this.Controls.Add(this.lblHigh);
            this.Controls.Add(this.lblOpen);
            this.Controls.Add(this.lblVol);
            this.Controls.Add(this.lblLTP);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblClosePriceValue);
            this.Controls.Add(this.lblOpenPriceValue);
            this.Controls.Add(this.lblSellQtyValue);
            this.Controls.Add(this.lblSellPriceValue);
            this.Controls.Add(this.lblBuyPriceValue);
            this.Controls.Add(this.lblScripNameValue);
            this.Controls.Add(this.lblClosePrice);
            this.Controls.Add(this.lblOpenPrice);
            this.Controls.Add(this.lblSellQty);
            this.Controls.Add(this.lblSellPrice);
            this.Controls.Add(this.lblBuyPrice);
            this.Controls.Add(this.btnClose);
            this.MaximizeBox = false;
            this.MinimizeBox = false;

		}
		#endregion

		/// <summary>
		/// Copies twelve string fields of the argument into their value labels as they are, with no
		/// formatting or conversion. The first line dereferences the argument, so a null argument
		/// throws before any label changes. Open interest is not part of this object and is set
		/// through SetOpenInterest.
		/// </summary>
		public void SetData(MarketWatchData f_objMarketWatchData)
		{
			lblScripNameValue.Text = f_objMarketWatchData.m_strScripDesc;
			lblBuyPriceValue.Text = f_objMarketWatchData.m_strBuyPrice;
			lblSellPriceValue.Text = f_objMarketWatchData.m_strSellPrice;
			lblBuyQtyValue.Text = f_objMarketWatchData.m_strBuyQty; 
			lblSellQtyValue.Text = f_objMarketWatchData.m_strSellQty;
			lblLTPValue.Text = f_objMarketWatchData.m_strLTP;			
			lblLUTValue.Text = f_objMarketWatchData.m_strLUT;
			lblVolValue.Text = f_objMarketWatchData.m_strVolume;			
			lblOpenValue.Text = f_objMarketWatchData.m_strOpen;
			lblHighValue.Text = f_objMarketWatchData.m_strHigh;
			lblLowValue.Text = f_objMarketWatchData.m_strLow;
			lblCloseValue.Text = f_objMarketWatchData.m_strClose;
		}

		/// <summary>
		/// Kept apart from SetData so open interest can be shown or updated on its own.
		/// </summary>
		public void SetOpenInterest(string f_strOpenInterest)
		{
			lblOpenInterestValue.Text = f_strOpenInterest;
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
			// The lock is taken on the object the static field refers to, and the field is nulled
			// inside it, after the form has closed.
			lock(AppConstants.fMWDetails)
			{
				AppConstants.fMWDetails = null;
			}
		}
	}
}
