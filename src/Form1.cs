/*
 * A fixed layout of a borderless panel holding seven Tahoma labels, in a top row and a bottom row;
 * no text is filled in here.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SOLRILIN
{
	public class Form1 : System.Windows.Forms.Form
	{
        private Panel panel1;
        private Label txtBR15;
        private Label txtBR14;
        private Label txtBR13;
        private Label txtBR12;
        private Label txtBR11;
        private Label txtSecLUT1;
        private Label txtSec1;

        public Form1()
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtBR15 = new System.Windows.Forms.Label();
            this.txtBR14 = new System.Windows.Forms.Label();
            this.txtBR13 = new System.Windows.Forms.Label();
            this.txtBR12 = new System.Windows.Forms.Label();
            this.txtBR11 = new System.Windows.Forms.Label();
            this.txtSecLUT1 = new System.Windows.Forms.Label();
            this.txtSec1 = new System.Windows.Forms.Label();
            this.panel1.Controls.Add(this.txtBR15);
            this.panel1.Controls.Add(this.txtBR14);
            this.panel1.Controls.Add(this.txtBR13);
            this.panel1.Controls.Add(this.txtBR12);
            this.panel1.Controls.Add(this.txtBR11);
            this.panel1.Controls.Add(this.txtSecLUT1);
            this.panel1.Controls.Add(this.txtSec1);
            this.panel1.Location = new System.Drawing.Point(0, 8);
            this.panel1.Size = new System.Drawing.Size(240, 48);
            this.txtBR15.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.txtBR15.Location = new System.Drawing.Point(186, 25);
            this.txtBR15.Size = new System.Drawing.Size(55, 16);
            this.txtBR14.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.txtBR14.Location = new System.Drawing.Point(150, 25);
            this.txtBR14.Size = new System.Drawing.Size(35, 16);
            this.txtBR14.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.txtBR13.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.txtBR13.Location = new System.Drawing.Point(93, 25);
            this.txtBR13.Size = new System.Drawing.Size(55, 16);
            this.txtBR13.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.txtBR12.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.txtBR12.Location = new System.Drawing.Point(36, 25);
            this.txtBR12.Size = new System.Drawing.Size(55, 15);
            this.txtBR12.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.txtBR11.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.txtBR11.Location = new System.Drawing.Point(0, 25);
            this.txtBR11.Size = new System.Drawing.Size(35, 16);
            this.txtBR11.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.txtSecLUT1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.txtSecLUT1.Location = new System.Drawing.Point(186, 7);
            this.txtSecLUT1.Size = new System.Drawing.Size(53, 16);
            this.txtSec1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtSec1.ForeColor = System.Drawing.Color.DarkGreen;
            this.txtSec1.Location = new System.Drawing.Point(0, 7);
            this.txtSec1.Size = new System.Drawing.Size(184, 16);
            this.Controls.Add(this.panel1);
            this.Text = "Form1";
        }
        #endregion
    }
}
