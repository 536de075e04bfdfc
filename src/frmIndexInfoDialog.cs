/*
 * Pop-up card showing one market index's details as bold caption labels on the left and value
 * labels on the right, under a gray heading strip, in a borderless 240x182 window. SetData fills
 * the value labels from a string array, and the Close button disposes the form.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Windows.Forms;
namespace SOLRILIN
{
    public class frmIndexInfoDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblHeading;
        private System.Windows.Forms.Label lblIndexName;
        private System.Windows.Forms.Label lblIndexPointValue;
        private System.Windows.Forms.Label lblIndexNameValue;
        private System.Windows.Forms.Label lblHighPrice;
        private System.Windows.Forms.Label lblHighPriceValue;
        private System.Windows.Forms.Label lblLowPrice;
        private System.Windows.Forms.Label lblLowPriceValue;
        private System.Windows.Forms.Label lblOpenPrice;
        private System.Windows.Forms.Label lblOpenPriceValue;
        private System.Windows.Forms.Label lblClosePrice;
        private System.Windows.Forms.Label lblClosePriceValue;
        private System.Windows.Forms.Label lblPercentageChanged;
        private System.Windows.Forms.Label lblPercentageChangedValue;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Caption reading "Index Value"; the value beside it is lblIndexPointValue.
        /// </summary>
        private System.Windows.Forms.Label lblIndexValue;
        private System.Windows.Forms.Label lblLUTValue;
        private Label lblLUT;
        private System.Windows.Forms.Button btnClose;
        public frmIndexInfoDialog()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lblIndexName = new System.Windows.Forms.Label();
            this.lblIndexValue = new System.Windows.Forms.Label();
            this.lblHighPrice = new System.Windows.Forms.Label();
            this.lblLowPrice = new System.Windows.Forms.Label();
            this.lblOpenPrice = new System.Windows.Forms.Label();
            this.lblClosePrice = new System.Windows.Forms.Label();
            this.lblPercentageChanged = new System.Windows.Forms.Label();
            this.lblHeading = new System.Windows.Forms.Label();
            this.lblPercentageChangedValue = new System.Windows.Forms.Label();
            this.lblClosePriceValue = new System.Windows.Forms.Label();
            this.lblOpenPriceValue = new System.Windows.Forms.Label();
            this.lblLowPriceValue = new System.Windows.Forms.Label();
            this.lblHighPriceValue = new System.Windows.Forms.Label();
            this.lblIndexPointValue = new System.Windows.Forms.Label();
            this.lblIndexNameValue = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblLUTValue = new System.Windows.Forms.Label();
            this.lblLUT = new System.Windows.Forms.Label();
            // 
            // lblIndexName
            // 
            this.lblIndexName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblIndexName.Location = new System.Drawing.Point(3, 19);
            this.lblIndexName.Size = new System.Drawing.Size(72, 16);
            this.lblIndexName.Text = "Index Name";
            // 
            // lblIndexValue
            // 
            this.lblIndexValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblIndexValue.Location = new System.Drawing.Point(3, 49);
            this.lblIndexValue.Size = new System.Drawing.Size(72, 16);
            this.lblIndexValue.Text = "Index Value";
            // 
            // lblHighPrice
            // 
            this.lblHighPrice.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblHighPrice.Location = new System.Drawing.Point(3, 65);
            this.lblHighPrice.Size = new System.Drawing.Size(72, 16);
            this.lblHighPrice.Text = "High Price";
            // 
            // lblLowPrice
            // 
            this.lblLowPrice.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblLowPrice.Location = new System.Drawing.Point(3, 81);
            this.lblLowPrice.Size = new System.Drawing.Size(72, 16);
            this.lblLowPrice.Text = "Low Price";
            // 
            // lblOpenPrice
            // 
            this.lblOpenPrice.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblOpenPrice.Location = new System.Drawing.Point(3, 97);
            this.lblOpenPrice.Size = new System.Drawing.Size(72, 16);
            this.lblOpenPrice.Text = "Open Price";
            // 
            // lblClosePrice
            // 
            this.lblClosePrice.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblClosePrice.Location = new System.Drawing.Point(3, 113);
            this.lblClosePrice.Size = new System.Drawing.Size(72, 16);
            this.lblClosePrice.Text = "Close Price";
            // 
            // lblPercentageChanged
            // 
            this.lblPercentageChanged.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblPercentageChanged.Location = new System.Drawing.Point(3, 129);
            this.lblPercentageChanged.Size = new System.Drawing.Size(72, 16);
            this.lblPercentageChanged.Text = "% Change";
            // 
            // lblHeading
            // 
            this.lblHeading.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblHeading.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblHeading.Size = new System.Drawing.Size(240, 16);
            this.lblHeading.Text = "Index Details";
            // 
            // lblPercentageChangedValue
            // 
            this.lblPercentageChangedValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblPercentageChangedValue.Location = new System.Drawing.Point(88, 129);
            this.lblPercentageChangedValue.Size = new System.Drawing.Size(144, 16);
            // 
            // lblClosePriceValue
            // 
            this.lblClosePriceValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblClosePriceValue.Location = new System.Drawing.Point(88, 113);
            this.lblClosePriceValue.Size = new System.Drawing.Size(144, 16);
            // 
            // lblOpenPriceValue
            // 
            this.lblOpenPriceValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblOpenPriceValue.Location = new System.Drawing.Point(88, 97);
            this.lblOpenPriceValue.Size = new System.Drawing.Size(144, 16);
            // 
            // lblLowPriceValue
            // 
            this.lblLowPriceValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblLowPriceValue.Location = new System.Drawing.Point(88, 81);
            this.lblLowPriceValue.Size = new System.Drawing.Size(144, 16);
            // 
            // lblHighPriceValue
            // 
            this.lblHighPriceValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblHighPriceValue.Location = new System.Drawing.Point(88, 65);
            this.lblHighPriceValue.Size = new System.Drawing.Size(144, 16);
            // 
            // lblIndexPointValue
            // 
            this.lblIndexPointValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblIndexPointValue.Location = new System.Drawing.Point(88, 49);
            this.lblIndexPointValue.Size = new System.Drawing.Size(144, 16);
            // 
            // lblIndexNameValue
            // 
            this.lblIndexNameValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblIndexNameValue.Location = new System.Drawing.Point(88, 19);
            this.lblIndexNameValue.Size = new System.Drawing.Size(144, 30);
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
            this.btnClose.Location = new System.Drawing.Point(96, 165);
            this.btnClose.Size = new System.Drawing.Size(44, 16);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblLUTValue
            // 
            this.lblLUTValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblLUTValue.Location = new System.Drawing.Point(88, 145);
            this.lblLUTValue.Size = new System.Drawing.Size(144, 16);
            // 
            // lblLUT
            // 
            this.lblLUT.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblLUT.Location = new System.Drawing.Point(3, 145);
            this.lblLUT.Size = new System.Drawing.Size(72, 16);
            this.lblLUT.Text = "LUT";
            // 
            // frmIndexInfoDialog
            // 
            this.BackColor = System.Drawing.Color.LightYellow;
            this.ClientSize = new System.Drawing.Size(240, 182);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.ControlBox = false;
            this.Controls.Add(this.lblLUTValue);
            this.Controls.Add(this.lblLUT);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblPercentageChangedValue);
            this.Controls.Add(this.lblClosePriceValue);
            this.Controls.Add(this.lblOpenPriceValue);
            this.Controls.Add(this.lblLowPriceValue);
            this.Controls.Add(this.lblHighPriceValue);
            this.Controls.Add(this.lblIndexPointValue);
            this.Controls.Add(this.lblIndexNameValue);
            this.Controls.Add(this.lblPercentageChanged);
            this.Controls.Add(this.lblClosePrice);
            this.Controls.Add(this.lblOpenPrice);
            this.Controls.Add(this.lblLowPrice);
            this.Controls.Add(this.lblHighPrice);
            this.Controls.Add(this.lblIndexValue);
            this.Controls.Add(this.lblIndexName);
            this.Controls.Add(this.btnClose);
            this.MaximizeBox = false;
            this.MinimizeBox = false;

        }
        #endregion

        /// <summary>
        /// Takes eight strings in this order: name, index value, % change, open, high, low, close,
        /// LUT, which differs from the top-to-bottom row order on screen. An array shorter than
        /// eight throws IndexOutOfRangeException after the labels before the missing entry are
        /// already filled.
        /// </summary>
        public void SetData(string[] f_strData)
        {
            int nCount = 0;
            lblIndexNameValue.Text = f_strData[nCount++];
            lblIndexPointValue.Text = f_strData[nCount++];
            lblPercentageChangedValue.Text = f_strData[nCount++];
            lblOpenPriceValue.Text = f_strData[nCount++];
            lblHighPriceValue.Text = f_strData[nCount++];
            lblLowPriceValue.Text = f_strData[nCount++];
            lblClosePriceValue.Text = f_strData[nCount++];
            lblLUTValue.Text = f_strData[nCount++];
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            // Disposes rather than hides, so this instance cannot be shown again after closing.
            this.Dispose();
        }
    }
}
