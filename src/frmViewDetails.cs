/*
 * Shows one scrip's details as two read-only columns: fixed field names on the left, set once in
 * the constructor, and values from SetData on the right, lined up by row. The first element passed
 * to SetData becomes the scrip name label.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SOLRILIN
{
	public class frmViewDetails : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TextBox txtBoxHeader;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.TextBox txtBox;
		private System.Windows.Forms.Label lblScripName;
		private System.Windows.Forms.Button btnClose;

		public frmViewDetails()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			SetHeader();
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
			this.panel1 = new System.Windows.Forms.Panel();
			this.txtBoxHeader = new System.Windows.Forms.TextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.txtBox = new System.Windows.Forms.TextBox();
			this.lblScripName = new System.Windows.Forms.Label();
			this.btnClose.Font = new System.Drawing.Font("Arial", (float)8.25, System.Drawing.FontStyle.Regular);
			this.btnClose.Location = new System.Drawing.Point(98, 251);
			this.btnClose.Size = new System.Drawing.Size(44, 16);
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.txtBoxHeader);
			this.panel1.Location = new System.Drawing.Point(2, 30);
			this.panel1.Size = new System.Drawing.Size(104, 218);
			// 
			// txtBoxHeader
			// 
			this.txtBoxHeader.BackColor = System.Drawing.Color.White;
			this.txtBoxHeader.Font = new System.Drawing.Font("Tahoma", (float)8.25, System.Drawing.FontStyle.Bold);
			this.txtBoxHeader.Location = new System.Drawing.Point(5, 0);
			this.txtBoxHeader.Multiline = true;
			this.txtBoxHeader.ReadOnly = true;
			this.txtBoxHeader.Size = new System.Drawing.Size(99, 218);
			this.txtBoxHeader.Text = "";
			this.txtBoxHeader.WordWrap = false;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.txtBox);
			this.panel2.Location = new System.Drawing.Point(72, 30);
			this.panel2.Size = new System.Drawing.Size(166, 218);
			// 
			// txtBox
			// 
			this.txtBox.BackColor = System.Drawing.Color.White;
			this.txtBox.Font = new System.Drawing.Font("Tahoma", (float)8.25, System.Drawing.FontStyle.Regular);
			this.txtBox.Location = new System.Drawing.Point(-1, 0);
			this.txtBox.Multiline = true;
			this.txtBox.ReadOnly = true;
			this.txtBox.Size = new System.Drawing.Size(162, 218);
			this.txtBox.Text = "";
			this.txtBox.WordWrap = false;
			// 
			// lblScripName
			// 
			this.lblScripName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblScripName.Location = new System.Drawing.Point(9, 4);
			this.lblScripName.Size = new System.Drawing.Size(222, 24);
			// 
			// frmViewDetails
			// 
			this.ControlBox = false;
			this.Controls.Add(this.lblScripName);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.btnClose);
			this.Text = "Scrip Details";
		}
		#endregion

		void btnClose_Click(object sender,EventArgs e)
		{
			this.Close();
		}

		void SetHeader()
		{
			// Fourteen rows; SetData's element 1 lands on Buy Price, element 2 on Sell Price, and
			// so on.
			string strHeaderInfo="Buy Price\r\nSell Price\r\nBuy Qty\r\nSell Qty\r\nLTP\r\nLUT\r\nVol\r\nOpen\r\nHigh\r\nLow\r\nClose\r\n52W High\r\n52W Low\r\nOpen Int";
			txtBoxHeader.Text=strHeaderInfo;
		}

		public void SetData(string[] f_strData)
		{
			string strTemp=string.Empty;
			lblScripName.Text=string.Empty;
			// When the name is null the label stays empty and the value box keeps its earlier
			// text.
			if(f_strData[0]==null)
			{
				return;
			}
			lblScripName.Text=f_strData[0].Trim();
			// For {"ABC ", "10", "11"} the label shows "ABC" and the box gets "10\r\n11\r\n", with
			// each value on its own row.
			for(int i=1;i<f_strData.Length;i++)
			{
				strTemp=strTemp+f_strData[i]+"\r\n";
			}
			txtBox.Text=strTemp;
		}
	}
}
