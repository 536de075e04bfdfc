/*
 * Borderless popup that shows one index's name, value, net and percentage change, and open, high
 * and low prices as label pairs. SetData fills the value labels, and the Close button disposes the
 * form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLRILIN
{
	public class frmWorldIndexDetails : System.Windows.Forms.Form
	{
		private Label lblHeading;
		private Label lblIndexName;
		private Label lblIndexPointValue;
		private Label lblIndexNameValue;
		private Label lblHighPrice;
		private Label lblHighPriceValue;
		private Label lblLowPrice;
		private Label lblLowPriceValue;
		private Panel panel1;
		private Label lblIndexValue;
		private Label lblPercentageChangedValue;
		private Label lblPercentageChanged;
		private Label lblNetChangeValue;
		private Label lblNetChange;
		private Label lblOpenPriceValue;
		private Label lblOpenPrice;
		private Button btnClose;

		public frmWorldIndexDetails()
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
			this.lblIndexName = new System.Windows.Forms.Label();
			this.lblIndexValue = new System.Windows.Forms.Label();
			this.lblHighPrice = new System.Windows.Forms.Label();
			this.lblLowPrice = new System.Windows.Forms.Label();
			this.lblHeading = new System.Windows.Forms.Label();
			this.lblLowPriceValue = new System.Windows.Forms.Label();
			this.lblHighPriceValue = new System.Windows.Forms.Label();
			this.lblIndexPointValue = new System.Windows.Forms.Label();
			this.lblIndexNameValue = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnClose = new System.Windows.Forms.Button();
			this.lblPercentageChangedValue = new System.Windows.Forms.Label();
			this.lblPercentageChanged = new System.Windows.Forms.Label();
			this.lblNetChangeValue = new System.Windows.Forms.Label();
			this.lblNetChange = new System.Windows.Forms.Label();
			this.lblOpenPriceValue = new System.Windows.Forms.Label();
			this.lblOpenPrice = new System.Windows.Forms.Label();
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
			this.lblHighPrice.Location = new System.Drawing.Point(3, 109);
			this.lblHighPrice.Size = new System.Drawing.Size(72, 16);
			this.lblHighPrice.Text = "High Price";
			// 
			// lblLowPrice
			// 
			this.lblLowPrice.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblLowPrice.Location = new System.Drawing.Point(3, 123);
			this.lblLowPrice.Size = new System.Drawing.Size(72, 16);
			this.lblLowPrice.Text = "Low Price";
			// 
			// lblHeading
			// 
			this.lblHeading.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lblHeading.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.lblHeading.Size = new System.Drawing.Size(240, 16);
			this.lblHeading.Text = "Index Details";
			// 
			// lblLowPriceValue
			// 
			this.lblLowPriceValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblLowPriceValue.Location = new System.Drawing.Point(88, 123);
			this.lblLowPriceValue.Size = new System.Drawing.Size(144, 16);
			// 
			// lblHighPriceValue
			// 
			this.lblHighPriceValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblHighPriceValue.Location = new System.Drawing.Point(88, 109);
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
			this.btnClose.Location = new System.Drawing.Point(96, 152);
			this.btnClose.Size = new System.Drawing.Size(44, 16);
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// lblPercentageChangedValue
			// 
			this.lblPercentageChangedValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblPercentageChangedValue.Location = new System.Drawing.Point(88, 80);
			this.lblPercentageChangedValue.Size = new System.Drawing.Size(144, 16);
			// 
			// lblPercentageChanged
			// 
			this.lblPercentageChanged.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblPercentageChanged.Location = new System.Drawing.Point(3, 80);
			this.lblPercentageChanged.Size = new System.Drawing.Size(72, 16);
			this.lblPercentageChanged.Text = "% Change";
			// 
			// lblNetChangeValue
			// 
			this.lblNetChangeValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblNetChangeValue.Location = new System.Drawing.Point(88, 64);
			this.lblNetChangeValue.Size = new System.Drawing.Size(144, 16);
			// 
			// lblNetChange
			// 
			this.lblNetChange.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblNetChange.Location = new System.Drawing.Point(3, 64);
			this.lblNetChange.Size = new System.Drawing.Size(72, 16);
			this.lblNetChange.Text = "Net Change";
			// 
			// lblOpenPriceValue
			// 
			this.lblOpenPriceValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblOpenPriceValue.Location = new System.Drawing.Point(88, 95);
			this.lblOpenPriceValue.Size = new System.Drawing.Size(144, 16);
			// 
			// lblOpenPrice
			// 
			this.lblOpenPrice.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblOpenPrice.Location = new System.Drawing.Point(3, 95);
			this.lblOpenPrice.Size = new System.Drawing.Size(72, 16);
			this.lblOpenPrice.Text = "Open Price";
			// 
			// frmWorldIndexDetails
			// 
			this.BackColor = System.Drawing.Color.LightYellow;
			this.ClientSize = new System.Drawing.Size(240, 182);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.ControlBox = false;
			this.Controls.Add(this.lblOpenPriceValue);
			this.Controls.Add(this.lblOpenPrice);
			this.Controls.Add(this.lblNetChangeValue);
			this.Controls.Add(this.lblNetChange);
			this.Controls.Add(this.lblPercentageChangedValue);
			this.Controls.Add(this.lblPercentageChanged);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.lblLowPriceValue);
			this.Controls.Add(this.lblHighPriceValue);
			this.Controls.Add(this.lblIndexPointValue);
			this.Controls.Add(this.lblIndexNameValue);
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
		/// Reads f_strData in a fixed order: name, value, net change, % change, open, high, low. An
		/// array with fewer than seven entries throws IndexOutOfRangeException, and extra entries
		/// are ignored.
		/// </summary>
		public void SetData(string[] f_strData)
		{
			int iIndex = 0;
			this.lblIndexNameValue.Text		= f_strData[iIndex];	iIndex++;
			this.lblIndexPointValue.Text	= f_strData[iIndex];	iIndex++;
			this.lblNetChangeValue.Text		= f_strData[iIndex];	iIndex++;
			this.lblPercentageChangedValue.Text = f_strData[iIndex];iIndex++;
			this.lblOpenPriceValue.Text		= f_strData[iIndex];	iIndex++;
			this.lblHighPriceValue.Text		= f_strData[iIndex];	iIndex++;
			this.lblLowPriceValue.Text		= f_strData[iIndex];
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// Disposing removes the form and its controls, so this instance can't be shown again
			// afterward.
			this.Dispose();
		}
	}
}
