/*
 * A Windows Forms window that shows the best five price levels for one instrument, along with its
 * trade summary figures. A 5×4 grid in panel1 holds buy quantity, buy price, sell price and sell
 * quantity, with row 1 at the top and buy fields in blue, sell fields in red. Code elsewhere fills
 * the window through one of two SetData overloads, and through SetOpenInterest. SetData also
 * remembers the instrument key. When the Close button is pressed, the key is handed to
 * AppConstants.fMarketWatch.StopBestFiveFeed and the shared AppConstants.fBestFiveDetails
 * reference is cleared.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SOLRILIN
{
	public class frmBestFiveDetails : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblLUTValue;
		private System.Windows.Forms.Label lblLUT;
		private System.Windows.Forms.Label lblOpenInterestValue;
		private System.Windows.Forms.Label lblOpenInterest;
		private System.Windows.Forms.Label lblCloseValue;
		private System.Windows.Forms.Label lblClose;
		private System.Windows.Forms.Label lblLowValue;
		private System.Windows.Forms.Label lblHighValue;
		private System.Windows.Forms.Label lblOpenValue;
		private System.Windows.Forms.Label lblVolValue;
		private System.Windows.Forms.Label lblLow;
		private System.Windows.Forms.Label lblHigh;
		private System.Windows.Forms.Label lblOpen;
		private System.Windows.Forms.Label lblVol;
		private System.Windows.Forms.Label lblOpenPriceValue;
		private System.Windows.Forms.Label lblScripNameValue;
		private System.Windows.Forms.Label lblOpenPrice;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// The grid boxes follow one pattern: B or S matches the buy or sell arrays in SetData, P
		/// or Q is price or quantity, and the digit is the row from 1 to 5.
		/// </summary>
		public System.Windows.Forms.TextBox txtSQ5;
		public System.Windows.Forms.TextBox txtSP5;
		public System.Windows.Forms.TextBox txtBP5;
		public System.Windows.Forms.TextBox txtBQ5;
		public System.Windows.Forms.TextBox txtSQ4;
		public System.Windows.Forms.TextBox txtSP4;
		public System.Windows.Forms.TextBox txtBP4;
		public System.Windows.Forms.TextBox txtBQ4;
		public System.Windows.Forms.TextBox txtSQ3;
		public System.Windows.Forms.TextBox txtSP3;
		public System.Windows.Forms.TextBox txtBP3;
		public System.Windows.Forms.TextBox txtBQ3;
		public System.Windows.Forms.TextBox txtSQ2;
		public System.Windows.Forms.TextBox txtSP2;
		public System.Windows.Forms.TextBox txtBP2;
		public System.Windows.Forms.TextBox txtBQ2;
		public System.Windows.Forms.TextBox txtSQ1;
		public System.Windows.Forms.TextBox txtSP1;
		public System.Windows.Forms.TextBox txtBP1;
		public System.Windows.Forms.TextBox txtBQ1;
		/// <summary>
		/// These are disabled TextBoxes used as column headers. Despite the lbl prefix, their
		/// captions are BQ, BP, AP and AQ.
		/// </summary>
		public System.Windows.Forms.TextBox lblSQ;
		public System.Windows.Forms.TextBox lblSP;
		public System.Windows.Forms.TextBox lblBP;
		public System.Windows.Forms.TextBox lblBQ;
		private System.Windows.Forms.Button btnClose;

		/// <summary>
		/// Holds the instrument key stored by SetData. It stays empty if Close is pressed before
		/// any SetData call, so StopBestFiveFeed then receives an empty string.
		/// </summary>
		private string m_strKey = string.Empty;
		private System.Windows.Forms.Label lblLTPValue;
		private System.Windows.Forms.Label lblLTP;
		private System.Windows.Forms.Label lblPercentChangeValue;
		private System.Windows.Forms.Label lblNetChangeValue;
		private System.Windows.Forms.Label lblPercentChange;
		private System.Windows.Forms.Label lblNetChange;



		private System.Windows.Forms.Label lblTSQValue;
		private System.Windows.Forms.Label lblTSQ;
		private System.Windows.Forms.Label lblTBQValue;
		private System.Windows.Forms.Label lblTBQ;
		private System.Windows.Forms.Label lblATPValue;
		private System.Windows.Forms.Label lblATP;
		private System.Windows.Forms.Label lblValueValue;
		private System.Windows.Forms.Label lblValue;

		public frmBestFiveDetails()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// There is no components container here, so disposal only forwards to the base Form.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		/// <summary>
		/// Every control gets a fixed pixel position. Grid rows start 18 px apart (y = 20, 38, 56,
		/// 74, 92), and the boxes are 20 px tall, so neighbouring rows overlap by 2 px. ControlBox
		/// = false hides the title-bar buttons, which leaves btnClose as the visible way to close
		/// the window and stop the feed.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblLUTValue = new System.Windows.Forms.Label();
			this.lblLUT = new System.Windows.Forms.Label();
			this.lblOpenInterestValue = new System.Windows.Forms.Label();
			this.lblOpenInterest = new System.Windows.Forms.Label();
			this.lblCloseValue = new System.Windows.Forms.Label();
			this.lblClose = new System.Windows.Forms.Label();
			this.lblLowValue = new System.Windows.Forms.Label();
			this.lblHighValue = new System.Windows.Forms.Label();
			this.lblOpenValue = new System.Windows.Forms.Label();
			this.lblVolValue = new System.Windows.Forms.Label();
			this.lblLow = new System.Windows.Forms.Label();
			this.lblHigh = new System.Windows.Forms.Label();
			this.lblOpen = new System.Windows.Forms.Label();
			this.lblVol = new System.Windows.Forms.Label();
			this.lblOpenPriceValue = new System.Windows.Forms.Label();
			this.lblScripNameValue = new System.Windows.Forms.Label();
			this.lblOpenPrice = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.txtSQ5 = new System.Windows.Forms.TextBox();
			this.txtSP5 = new System.Windows.Forms.TextBox();
			this.txtBP5 = new System.Windows.Forms.TextBox();
			this.txtBQ5 = new System.Windows.Forms.TextBox();
			this.txtSQ4 = new System.Windows.Forms.TextBox();
			this.txtSP4 = new System.Windows.Forms.TextBox();
			this.txtBP4 = new System.Windows.Forms.TextBox();
			this.txtBQ4 = new System.Windows.Forms.TextBox();
			this.txtSQ3 = new System.Windows.Forms.TextBox();
			this.txtSP3 = new System.Windows.Forms.TextBox();
			this.txtBP3 = new System.Windows.Forms.TextBox();
			this.txtBQ3 = new System.Windows.Forms.TextBox();
			this.txtSQ2 = new System.Windows.Forms.TextBox();
			this.txtSP2 = new System.Windows.Forms.TextBox();
			this.txtBP2 = new System.Windows.Forms.TextBox();
			this.txtBQ2 = new System.Windows.Forms.TextBox();
			this.txtSQ1 = new System.Windows.Forms.TextBox();
			this.txtSP1 = new System.Windows.Forms.TextBox();
			this.txtBP1 = new System.Windows.Forms.TextBox();
			this.txtBQ1 = new System.Windows.Forms.TextBox();
			this.lblSQ = new System.Windows.Forms.TextBox();
			this.lblSP = new System.Windows.Forms.TextBox();
			this.lblBP = new System.Windows.Forms.TextBox();
			this.lblBQ = new System.Windows.Forms.TextBox();
			this.lblLTPValue = new System.Windows.Forms.Label();
			this.lblLTP = new System.Windows.Forms.Label();
			this.lblPercentChangeValue = new System.Windows.Forms.Label();
			this.lblNetChangeValue = new System.Windows.Forms.Label();
			this.lblPercentChange = new System.Windows.Forms.Label();
			this.lblNetChange = new System.Windows.Forms.Label();
			this.lblTSQValue = new System.Windows.Forms.Label();
			this.lblTSQ = new System.Windows.Forms.Label();
			this.lblTBQValue = new System.Windows.Forms.Label();
			this.lblTBQ = new System.Windows.Forms.Label();
			this.lblATPValue = new System.Windows.Forms.Label();
			this.lblATP = new System.Windows.Forms.Label();
			this.lblValueValue = new System.Windows.Forms.Label();
			this.lblValue = new System.Windows.Forms.Label();
			// 
			// lblLUTValue
			// 
			this.lblLUTValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblLUTValue.Location = new System.Drawing.Point(165, 188);
			this.lblLUTValue.Size = new System.Drawing.Size(70, 14);
			// 
			// lblLUT
			// 
			this.lblLUT.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblLUT.Location = new System.Drawing.Point(120, 188);
			this.lblLUT.Size = new System.Drawing.Size(45, 14);
			this.lblLUT.Text = "LUT";
			// 
			// lblOpenInterestValue
			// 
			this.lblOpenInterestValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblOpenInterestValue.Location = new System.Drawing.Point(48, 188);
			this.lblOpenInterestValue.Size = new System.Drawing.Size(70, 14);
			// 
			// lblOpenInterest
			// 
			this.lblOpenInterest.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblOpenInterest.Location = new System.Drawing.Point(1, 188);
			this.lblOpenInterest.Size = new System.Drawing.Size(45, 14);
			this.lblOpenInterest.Text = "O I";
			// 
			// lblCloseValue
			// 
			this.lblCloseValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblCloseValue.Location = new System.Drawing.Point(165, 174);
			this.lblCloseValue.Size = new System.Drawing.Size(70, 14);
			// 
			// lblClose
			// 
			this.lblClose.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblClose.Location = new System.Drawing.Point(120, 174);
			this.lblClose.Size = new System.Drawing.Size(45, 14);
			this.lblClose.Text = "Close";
			// 
			// lblLowValue
			// 
			this.lblLowValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblLowValue.Location = new System.Drawing.Point(48, 174);
			this.lblLowValue.Size = new System.Drawing.Size(70, 14);
			// 
			// lblHighValue
			// 
			this.lblHighValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblHighValue.Location = new System.Drawing.Point(165, 161);
			this.lblHighValue.Size = new System.Drawing.Size(70, 14);
			// 
			// lblOpenValue
			// 
			this.lblOpenValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblOpenValue.Location = new System.Drawing.Point(48, 161);
			this.lblOpenValue.Size = new System.Drawing.Size(70, 14);
			// 
			// lblVolValue
			// 
			this.lblVolValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblVolValue.Location = new System.Drawing.Point(165, 132);
			this.lblVolValue.Size = new System.Drawing.Size(70, 14);
			// 
			// lblLow
			// 
			this.lblLow.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblLow.Location = new System.Drawing.Point(1, 174);
			this.lblLow.Size = new System.Drawing.Size(45, 14);
			this.lblLow.Text = "Low";
			// 
			// lblHigh
			// 
			this.lblHigh.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblHigh.Location = new System.Drawing.Point(120, 161);
			this.lblHigh.Size = new System.Drawing.Size(45, 14);
			this.lblHigh.Text = "High";
			// 
			// lblOpen
			// 
			this.lblOpen.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblOpen.Location = new System.Drawing.Point(1, 161);
			this.lblOpen.Size = new System.Drawing.Size(45, 14);
			this.lblOpen.Text = "Open";
			// 
			// lblVol
			// 
			this.lblVol.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblVol.Location = new System.Drawing.Point(120, 132);
			this.lblVol.Size = new System.Drawing.Size(45, 14);
			this.lblVol.Text = "Vol";
			// 
			// lblOpenPriceValue
			// 
			this.lblOpenPriceValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblOpenPriceValue.Location = new System.Drawing.Point(72, 110);
			this.lblOpenPriceValue.Size = new System.Drawing.Size(160, 16);
			// 
			// lblScripNameValue
			// 
			this.lblScripNameValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblScripNameValue.Location = new System.Drawing.Point(8, 2);
			this.lblScripNameValue.Size = new System.Drawing.Size(224, 14);
			// 
			// lblOpenPrice
			// 
			this.lblOpenPrice.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblOpenPrice.Location = new System.Drawing.Point(8, 110);
			this.lblOpenPrice.Size = new System.Drawing.Size(64, 16);
			this.lblOpenPrice.Text = "Open Price";
			// 
			// btnClose
			// 
			this.btnClose.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnClose.Location = new System.Drawing.Point(96, 254);
			this.btnClose.Size = new System.Drawing.Size(44, 16);
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(this.txtSQ5);
			this.panel1.Controls.Add(this.txtSP5);
			this.panel1.Controls.Add(this.txtBP5);
			this.panel1.Controls.Add(this.txtBQ5);
			this.panel1.Controls.Add(this.txtSQ4);
			this.panel1.Controls.Add(this.txtSP4);
			this.panel1.Controls.Add(this.txtBP4);
			this.panel1.Controls.Add(this.txtBQ4);
			this.panel1.Controls.Add(this.txtSQ3);
			this.panel1.Controls.Add(this.txtSP3);
			this.panel1.Controls.Add(this.txtBP3);
			this.panel1.Controls.Add(this.txtBQ3);
			this.panel1.Controls.Add(this.txtSQ2);
			this.panel1.Controls.Add(this.txtSP2);
			this.panel1.Controls.Add(this.txtBP2);
			this.panel1.Controls.Add(this.txtBQ2);
			this.panel1.Controls.Add(this.txtSQ1);
			this.panel1.Controls.Add(this.txtSP1);
			this.panel1.Controls.Add(this.txtBP1);
			this.panel1.Controls.Add(this.txtBQ1);
			this.panel1.Controls.Add(this.lblSQ);
			this.panel1.Controls.Add(this.lblSP);
			this.panel1.Controls.Add(this.lblBP);
			this.panel1.Controls.Add(this.lblBQ);
			this.panel1.Location = new System.Drawing.Point(-1, 17);
			this.panel1.Size = new System.Drawing.Size(236, 112);
			// 
			// txtSQ5
			// 
			this.txtSQ5.BackColor = System.Drawing.Color.White;
			this.txtSQ5.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.txtSQ5.ForeColor = System.Drawing.Color.Red;
			this.txtSQ5.Location = new System.Drawing.Point(182, 92);
			this.txtSQ5.Multiline = true;
			this.txtSQ5.Size = new System.Drawing.Size(52, 20);
			this.txtSQ5.Text = "";
			this.txtSQ5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtSP5
			// 
			this.txtSP5.BackColor = System.Drawing.Color.White;
			this.txtSP5.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.txtSP5.ForeColor = System.Drawing.Color.Red;
			this.txtSP5.Location = new System.Drawing.Point(117, 92);
			this.txtSP5.Multiline = true;
			this.txtSP5.Size = new System.Drawing.Size(67, 20);
			this.txtSP5.Text = "";
			this.txtSP5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtBP5
			// 
			this.txtBP5.BackColor = System.Drawing.Color.White;
			this.txtBP5.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.txtBP5.ForeColor = System.Drawing.Color.Blue;
			this.txtBP5.Location = new System.Drawing.Point(56, 92);
			this.txtBP5.Multiline = true;
			this.txtBP5.Size = new System.Drawing.Size(64, 20);
			this.txtBP5.Text = "";
			this.txtBP5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtBQ5
			// 
			this.txtBQ5.BackColor = System.Drawing.Color.White;
			this.txtBQ5.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.txtBQ5.ForeColor = System.Drawing.Color.Blue;
			this.txtBQ5.Location = new System.Drawing.Point(4, 92);
			this.txtBQ5.Multiline = true;
			this.txtBQ5.Size = new System.Drawing.Size(52, 20);
			this.txtBQ5.Text = "";
			this.txtBQ5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtSQ4
			// 
			this.txtSQ4.BackColor = System.Drawing.Color.White;
			this.txtSQ4.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.txtSQ4.ForeColor = System.Drawing.Color.Red;
			this.txtSQ4.Location = new System.Drawing.Point(182, 74);
			this.txtSQ4.Multiline = true;
			this.txtSQ4.Size = new System.Drawing.Size(52, 20);
			this.txtSQ4.Text = "";
			this.txtSQ4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtSP4
			// 
			this.txtSP4.BackColor = System.Drawing.Color.White;
			this.txtSP4.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.txtSP4.ForeColor = System.Drawing.Color.Red;
			this.txtSP4.Location = new System.Drawing.Point(117, 74);
			this.txtSP4.Multiline = true;
			this.txtSP4.Size = new System.Drawing.Size(67, 20);
			this.txtSP4.Text = "";
			this.txtSP4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtBP4
			// 
			this.txtBP4.BackColor = System.Drawing.Color.White;
			this.txtBP4.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.txtBP4.ForeColor = System.Drawing.Color.Blue;
			this.txtBP4.Location = new System.Drawing.Point(56, 74);
			this.txtBP4.Multiline = true;
			this.txtBP4.Size = new System.Drawing.Size(64, 19);
			this.txtBP4.Text = "";
			this.txtBP4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtBQ4
			// 
			this.txtBQ4.BackColor = System.Drawing.Color.White;
			this.txtBQ4.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.txtBQ4.ForeColor = System.Drawing.Color.Blue;
			this.txtBQ4.Location = new System.Drawing.Point(4, 74);
			this.txtBQ4.Multiline = true;
			this.txtBQ4.Size = new System.Drawing.Size(52, 20);
			this.txtBQ4.Text = "";
			this.txtBQ4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtSQ3
			// 
			this.txtSQ3.BackColor = System.Drawing.Color.White;
			this.txtSQ3.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.txtSQ3.ForeColor = System.Drawing.Color.Red;
			this.txtSQ3.Location = new System.Drawing.Point(182, 56);
			this.txtSQ3.Multiline = true;
			this.txtSQ3.Size = new System.Drawing.Size(52, 20);
			this.txtSQ3.Text = "";
			this.txtSQ3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtSP3
			// 
			this.txtSP3.BackColor = System.Drawing.Color.White;
			this.txtSP3.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.txtSP3.ForeColor = System.Drawing.Color.Red;
			this.txtSP3.Location = new System.Drawing.Point(117, 56);
			this.txtSP3.Multiline = true;
			this.txtSP3.Size = new System.Drawing.Size(67, 20);
			this.txtSP3.Text = "";
			this.txtSP3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtBP3
			// 
			this.txtBP3.BackColor = System.Drawing.Color.White;
			this.txtBP3.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.txtBP3.ForeColor = System.Drawing.Color.Blue;
			this.txtBP3.Location = new System.Drawing.Point(56, 56);
			this.txtBP3.Multiline = true;
			this.txtBP3.Size = new System.Drawing.Size(64, 20);
			this.txtBP3.Text = "";
			this.txtBP3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtBQ3
			// 
			this.txtBQ3.BackColor = System.Drawing.Color.White;
			this.txtBQ3.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.txtBQ3.ForeColor = System.Drawing.Color.Blue;
			this.txtBQ3.Location = new System.Drawing.Point(4, 56);
			this.txtBQ3.Multiline = true;
			this.txtBQ3.Size = new System.Drawing.Size(52, 20);
			this.txtBQ3.Text = "";
			this.txtBQ3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtSQ2
			// 
			this.txtSQ2.BackColor = System.Drawing.Color.White;
			this.txtSQ2.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.txtSQ2.ForeColor = System.Drawing.Color.Red;
			this.txtSQ2.Location = new System.Drawing.Point(182, 38);
			this.txtSQ2.Multiline = true;
			this.txtSQ2.Size = new System.Drawing.Size(52, 20);
			this.txtSQ2.Text = "";
			this.txtSQ2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtSP2
			// 
			this.txtSP2.BackColor = System.Drawing.Color.White;
			this.txtSP2.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.txtSP2.ForeColor = System.Drawing.Color.Red;
			this.txtSP2.Location = new System.Drawing.Point(117, 38);
			this.txtSP2.Multiline = true;
			this.txtSP2.Size = new System.Drawing.Size(67, 20);
			this.txtSP2.Text = "";
			this.txtSP2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtBP2
			// 
			this.txtBP2.BackColor = System.Drawing.Color.White;
			this.txtBP2.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.txtBP2.ForeColor = System.Drawing.Color.Blue;
			this.txtBP2.Location = new System.Drawing.Point(56, 38);
			this.txtBP2.Multiline = true;
			this.txtBP2.Size = new System.Drawing.Size(64, 20);
			this.txtBP2.Text = "";
			this.txtBP2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtBQ2
			// 
			this.txtBQ2.BackColor = System.Drawing.Color.White;
			this.txtBQ2.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.txtBQ2.ForeColor = System.Drawing.Color.Blue;
			this.txtBQ2.Location = new System.Drawing.Point(4, 38);
			this.txtBQ2.Multiline = true;
			this.txtBQ2.Size = new System.Drawing.Size(52, 20);
			this.txtBQ2.Text = "";
			this.txtBQ2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtSQ1
			// 
			this.txtSQ1.BackColor = System.Drawing.Color.White;
			this.txtSQ1.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.txtSQ1.ForeColor = System.Drawing.Color.Red;
			this.txtSQ1.Location = new System.Drawing.Point(182, 20);
			this.txtSQ1.Multiline = true;
			this.txtSQ1.Size = new System.Drawing.Size(52, 20);
			this.txtSQ1.Text = "";
			this.txtSQ1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtSP1
			// 
			this.txtSP1.BackColor = System.Drawing.Color.White;
			this.txtSP1.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.txtSP1.ForeColor = System.Drawing.Color.Red;
			this.txtSP1.Location = new System.Drawing.Point(117, 20);
			this.txtSP1.Multiline = true;
			this.txtSP1.Size = new System.Drawing.Size(67, 20);
			this.txtSP1.Text = "";
			this.txtSP1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtBP1
			// 
			this.txtBP1.BackColor = System.Drawing.Color.White;
			this.txtBP1.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.txtBP1.ForeColor = System.Drawing.Color.Blue;
			this.txtBP1.Location = new System.Drawing.Point(56, 20);
			this.txtBP1.Multiline = true;
			this.txtBP1.Size = new System.Drawing.Size(64, 20);
			this.txtBP1.Text = "";
			this.txtBP1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtBQ1
			// 
			this.txtBQ1.BackColor = System.Drawing.Color.White;
			this.txtBQ1.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.txtBQ1.ForeColor = System.Drawing.Color.Blue;
			this.txtBQ1.Location = new System.Drawing.Point(4, 20);
			this.txtBQ1.Multiline = true;
			this.txtBQ1.Size = new System.Drawing.Size(52, 20);
			this.txtBQ1.Text = "";
			this.txtBQ1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblSQ
			// 
			this.lblSQ.BackColor = System.Drawing.SystemColors.Info;
			this.lblSQ.Enabled = false;
			this.lblSQ.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.lblSQ.Location = new System.Drawing.Point(182, 2);
			this.lblSQ.Size = new System.Drawing.Size(52, 19);
			this.lblSQ.Text = "AQ";
			this.lblSQ.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lblSP
			// 
			this.lblSP.BackColor = System.Drawing.SystemColors.Info;
			this.lblSP.Enabled = false;
			this.lblSP.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.lblSP.Location = new System.Drawing.Point(117, 2);
			this.lblSP.Size = new System.Drawing.Size(67, 19);
			this.lblSP.Text = "AP";
			this.lblSP.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lblBP
			// 
			this.lblBP.BackColor = System.Drawing.SystemColors.Info;
			this.lblBP.Enabled = false;
			this.lblBP.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.lblBP.Location = new System.Drawing.Point(56, 2);
			this.lblBP.Size = new System.Drawing.Size(64, 19);
			this.lblBP.Text = "BP";
			this.lblBP.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lblBQ
			// 
			this.lblBQ.BackColor = System.Drawing.SystemColors.Info;
			this.lblBQ.Enabled = false;
			this.lblBQ.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.lblBQ.Location = new System.Drawing.Point(4, 2);
			this.lblBQ.Size = new System.Drawing.Size(52, 19);
			this.lblBQ.Text = "BQ";
			// 
			// lblLTPValue
			// 
			this.lblLTPValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblLTPValue.Location = new System.Drawing.Point(48, 133);
			this.lblLTPValue.Size = new System.Drawing.Size(70, 14);
			// 
			// lblLTP
			// 
			this.lblLTP.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblLTP.Location = new System.Drawing.Point(1, 133);
			this.lblLTP.Size = new System.Drawing.Size(45, 14);
			this.lblLTP.Text = "LTP";
			// 
			// lblPercentChangeValue
			// 
			this.lblPercentChangeValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblPercentChangeValue.Location = new System.Drawing.Point(165, 147);
			this.lblPercentChangeValue.Size = new System.Drawing.Size(70, 14);
			// 
			// lblNetChangeValue
			// 
			this.lblNetChangeValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblNetChangeValue.Location = new System.Drawing.Point(50, 147);
			this.lblNetChangeValue.Size = new System.Drawing.Size(70, 14);
			// 
			// lblPercentChange
			// 
			this.lblPercentChange.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblPercentChange.Location = new System.Drawing.Point(120, 147);
			this.lblPercentChange.Size = new System.Drawing.Size(45, 14);
			this.lblPercentChange.Text = "% Chg";
			// 
			// lblNetChange
			// 
			this.lblNetChange.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblNetChange.Location = new System.Drawing.Point(1, 147);
			this.lblNetChange.Size = new System.Drawing.Size(48, 14);
			this.lblNetChange.Text = "Net Chg";
			// 
			// lblTSQValue
			// 
			this.lblTSQValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblTSQValue.Location = new System.Drawing.Point(165, 202);
			this.lblTSQValue.Size = new System.Drawing.Size(70, 14);
			// 
			// lblTSQ
			// 
			this.lblTSQ.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblTSQ.Location = new System.Drawing.Point(120, 202);
			this.lblTSQ.Size = new System.Drawing.Size(45, 14);
			this.lblTSQ.Text = "TAQ";
			// 
			// lblTBQValue
			// 
			this.lblTBQValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblTBQValue.Location = new System.Drawing.Point(48, 202);
			this.lblTBQValue.Size = new System.Drawing.Size(70, 14);
			// 
			// lblTBQ
			// 
			this.lblTBQ.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblTBQ.Location = new System.Drawing.Point(1, 201);
			this.lblTBQ.Size = new System.Drawing.Size(45, 14);
			this.lblTBQ.Text = "TBQ";
			// 
			// lblATPValue
			// 
			this.lblATPValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblATPValue.Location = new System.Drawing.Point(48, 216);
			this.lblATPValue.Size = new System.Drawing.Size(70, 14);
			// 
			// lblATP
			// 
			this.lblATP.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblATP.Location = new System.Drawing.Point(2, 216);
			this.lblATP.Size = new System.Drawing.Size(45, 14);
			this.lblATP.Text = "ATP";
			// 
			// lblValueValue
			// 
			this.lblValueValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblValueValue.Location = new System.Drawing.Point(168, 216);
			this.lblValueValue.Size = new System.Drawing.Size(70, 14);
			// 
			// lblValue
			// 
			this.lblValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblValue.Location = new System.Drawing.Point(120, 216);
			this.lblValue.Size = new System.Drawing.Size(47, 14);
			this.lblValue.Text = "Val(Cr.)";
			// 
			// frmBestFiveDetails
			// 
			this.BackColor = System.Drawing.Color.LightYellow;
			this.ControlBox = false;
			this.Controls.Add(this.lblValueValue);
			this.Controls.Add(this.lblValue);
			this.Controls.Add(this.lblATPValue);
			this.Controls.Add(this.lblATP);
			this.Controls.Add(this.lblTSQValue);
			this.Controls.Add(this.lblTSQ);
			this.Controls.Add(this.lblTBQValue);
			this.Controls.Add(this.lblTBQ);
			this.Controls.Add(this.lblPercentChangeValue);
			this.Controls.Add(this.lblNetChangeValue);
			this.Controls.Add(this.lblPercentChange);
			this.Controls.Add(this.lblNetChange);
			this.Controls.Add(this.lblLTPValue);
			this.Controls.Add(this.lblLTP);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.lblLUTValue);
			this.Controls.Add(this.lblLUT);
			this.Controls.Add(this.lblOpenInterestValue);
			this.Controls.Add(this.lblOpenInterest);
			this.Controls.Add(this.lblCloseValue);
			this.Controls.Add(this.lblClose);
			this.Controls.Add(this.lblLowValue);
			this.Controls.Add(this.lblHighValue);
			this.Controls.Add(this.lblOpenValue);
			this.Controls.Add(this.lblVolValue);
			this.Controls.Add(this.lblLow);
			this.Controls.Add(this.lblHigh);
			this.Controls.Add(this.lblOpen);
			this.Controls.Add(this.lblVol);
			this.Controls.Add(this.lblOpenPriceValue);
			this.Controls.Add(this.lblScripNameValue);
			this.Controls.Add(this.lblOpenPrice);
			this.Controls.Add(this.btnClose);
			this.Text = "Best Five Details";
		}

		/// <summary>
		/// Fills only row 1 of the grid, using the preformatted strings in MarketWatchData. Rows
		/// 2–5 keep whatever text they last held, which is empty on a new form. Net change, percent
		/// change, TBQ, TSQ, ATP and value arrive already formatted and are shown as given.
		/// </summary>
		public void SetData(MarketWatchData f_objMarketWatchData, string f_strNetChnage, string f_strPercentageChange, string f_strTBQ, string f_strTSQ, string f_strATP, string f_strValue)
		{
			m_strKey = f_objMarketWatchData.Key;
			lblScripNameValue.Text = f_objMarketWatchData.m_strScripDesc;
			txtBP1.Text = f_objMarketWatchData.m_strBuyPrice;
			txtSP1.Text = f_objMarketWatchData.m_strSellPrice;
			txtBQ1.Text = f_objMarketWatchData.m_strBuyQty;
			txtSQ1.Text = f_objMarketWatchData.m_strSellQty;
			lblLTPValue.Text = f_objMarketWatchData.m_strLTP;
			lblLUTValue.Text = f_objMarketWatchData.m_strLUT;
			lblNetChangeValue.Text = f_strNetChnage;
			lblPercentChangeValue.Text = f_strPercentageChange;
			lblVolValue.Text = f_objMarketWatchData.m_strVolume;
			lblOpenValue.Text = f_objMarketWatchData.m_strOpen;
			lblHighValue.Text = f_objMarketWatchData.m_strHigh;
			lblLowValue.Text = f_objMarketWatchData.m_strLow;
			lblCloseValue.Text = f_objMarketWatchData.m_strClose;
			lblTBQValue.Text = f_strTBQ;
			lblTSQValue.Text = f_strTSQ;
			lblATPValue.Text = f_strATP;
			lblValueValue.Text = f_strValue;
		}
		
		/// <summary>
		/// Each of the four arrays must have at least five elements, or indexing throws
		/// IndexOutOfRangeException. Index 0 goes to row 1, so f_nBuyPriceArray[4] lands in txtBP5.
		/// Every price is formatted by Utilities.GetPrice with the same division indicator and
		/// negative-value flag.
		/// </summary>
		public void SetData(MarketWatchData f_objMarketWatchData,int[] f_nBuyQtyArray,int[] f_nSellQtyArray,int[] f_nBuyPriceArray,int[] f_nSellPriceArray,int f_nDivisionIndicator,string f_strNetChnage,string f_strPercentageChange,string f_strTBQ,string f_strTSQ,string f_strATP,string f_strValue,bool f_bShowNegativeValue)
		{
			m_strKey = f_objMarketWatchData.Key;
			lblScripNameValue.Text = f_objMarketWatchData.m_strScripDesc;
			txtBP1.Text = Utilities.GetPrice(f_nBuyPriceArray[0],f_nDivisionIndicator,f_bShowNegativeValue);
			txtSP1.Text = Utilities.GetPrice(f_nSellPriceArray[0],f_nDivisionIndicator,f_bShowNegativeValue);
			txtBP2.Text = Utilities.GetPrice(f_nBuyPriceArray[1],f_nDivisionIndicator,f_bShowNegativeValue);
			txtSP2.Text = Utilities.GetPrice(f_nSellPriceArray[1],f_nDivisionIndicator,f_bShowNegativeValue);
			txtBP3.Text = Utilities.GetPrice(f_nBuyPriceArray[2],f_nDivisionIndicator,f_bShowNegativeValue);
			txtSP3.Text = Utilities.GetPrice(f_nSellPriceArray[2],f_nDivisionIndicator,f_bShowNegativeValue);
			txtBP4.Text = Utilities.GetPrice(f_nBuyPriceArray[3],f_nDivisionIndicator,f_bShowNegativeValue);
			txtSP4.Text = Utilities.GetPrice(f_nSellPriceArray[3],f_nDivisionIndicator,f_bShowNegativeValue);
			txtBP5.Text = Utilities.GetPrice(f_nBuyPriceArray[4],f_nDivisionIndicator,f_bShowNegativeValue);
			txtSP5.Text = Utilities.GetPrice(f_nSellPriceArray[4],f_nDivisionIndicator,f_bShowNegativeValue);
			
			// Quantities are formatted separately through Utilities.GetQtyValue, which takes no
			// division indicator.
			txtBQ1.Text = Utilities.GetQtyValue(f_nBuyQtyArray[0]);
			txtSQ1.Text = Utilities.GetQtyValue(f_nSellQtyArray[0]);
			txtBQ2.Text = Utilities.GetQtyValue(f_nBuyQtyArray[1]);
			txtSQ2.Text = Utilities.GetQtyValue(f_nSellQtyArray[1]);
			txtBQ3.Text = Utilities.GetQtyValue(f_nBuyQtyArray[2]);
			txtSQ3.Text = Utilities.GetQtyValue(f_nSellQtyArray[2]);
			txtBQ4.Text = Utilities.GetQtyValue(f_nBuyQtyArray[3]);
			txtSQ4.Text = Utilities.GetQtyValue(f_nSellQtyArray[3]);
			txtBQ5.Text = Utilities.GetQtyValue(f_nBuyQtyArray[4]);
			txtSQ5.Text = Utilities.GetQtyValue(f_nSellQtyArray[4]);
			// From here on the summary labels are filled exactly as in the string-only overload.
			lblLTPValue.Text = f_objMarketWatchData.m_strLTP;
			lblLUTValue.Text = f_objMarketWatchData.m_strLUT;
			lblNetChangeValue.Text = f_strNetChnage;
			lblPercentChangeValue.Text = f_strPercentageChange;
			lblVolValue.Text = f_objMarketWatchData.m_strVolume;
			lblOpenValue.Text = f_objMarketWatchData.m_strOpen;
			lblHighValue.Text = f_objMarketWatchData.m_strHigh;
			lblLowValue.Text = f_objMarketWatchData.m_strLow;
			lblCloseValue.Text = f_objMarketWatchData.m_strClose;
			lblTBQValue.Text = f_strTBQ;
			lblTSQValue.Text = f_strTSQ;
			lblATPValue.Text = f_strATP;
			lblValueValue.Text = f_strValue;
		}

		/// <summary>
		/// Neither SetData overload touches lblOpenInterestValue. Open interest therefore changes
		/// only through this call and otherwise keeps its last value.
		/// </summary>
		public void SetOpenInterest(string f_strOpenInterest)
		{
			lblOpenInterestValue.Text = f_strOpenInterest;
		}
		/// <summary>
		/// Closes the window, clears the shared form reference, and then asks the market watch to
		/// stop the feed for the stored key. m_strKey can still be read after Close because it is
		/// an ordinary field of this object.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
			AppConstants.fBestFiveDetails = null;
			AppConstants.fMarketWatch.StopBestFiveFeed(m_strKey);
		}
	}
}
