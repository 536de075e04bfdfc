/*
 * Shows a graph bitmap for one scrip, with a title above it and a red status line below it. The
 * picture box starts hidden and appears only once SetGraph supplies an image. Closing the form
 * brings up "Market Watch" through Utilities and then clears the shared AppConstants.fGraph
 * reference.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SOLRILIN
{
	/// <summary>
	/// Summary description for frmGraph.
	/// </summary>
	public class frmGraph : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.PictureBox pictBoxGraph;
		private System.Windows.Forms.Label lblMsgBar;
		private System.Windows.Forms.Label lblScripNameValue;

		public frmGraph()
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
			this.pictBoxGraph = new System.Windows.Forms.PictureBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.lblScripNameValue = new System.Windows.Forms.Label();
			this.lblMsgBar = new System.Windows.Forms.Label();
			this.pictBoxGraph.Location = new System.Drawing.Point(8, 40);
			this.pictBoxGraph.Size = new System.Drawing.Size(224, 184);
			this.pictBoxGraph.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictBoxGraph.Visible = false;
			this.btnClose.Font = new System.Drawing.Font("Arial", 8.25F);
			this.btnClose.Location = new System.Drawing.Point(98, 250);
			this.btnClose.Size = new System.Drawing.Size(44, 16);
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			this.lblScripNameValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblScripNameValue.ForeColor = System.Drawing.Color.DarkGray;
			this.lblScripNameValue.Location = new System.Drawing.Point(8, 10);
			this.lblScripNameValue.Size = new System.Drawing.Size(224, 16);
			this.lblMsgBar.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.lblMsgBar.ForeColor = System.Drawing.Color.Red;
			this.lblMsgBar.Location = new System.Drawing.Point(8, 226);
			this.lblMsgBar.Size = new System.Drawing.Size(224, 16);
			this.ControlBox = false;
			this.Controls.Add(this.lblMsgBar);
			this.Controls.Add(this.lblScripNameValue);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.pictBoxGraph);
			this.Text = "WELNORIX Graph";
		}
		#endregion

		/// <summary>
		/// Shows Market Watch before this form closes, then nulls AppConstants.fGraph so the shared
		/// reference no longer points at this closed form.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Utilities.ShowForm("Market Watch");
			this.Close();			
			AppConstants.fGraph=null;
		}
		/// <summary>
		/// Replaces any earlier message rather than appending to it.
		/// </summary>
		public void SetStatusMsg(string f_strMsg)
		{
			this.lblMsgBar.Text=f_strMsg;

		}
		public  void SetScripTitle(string f_strScripName)
		{
			this.lblScripNameValue.Text=f_strScripName;
		}
		/// <summary>
		/// Brings the picture box in front of other controls, makes it visible, and repaints it at
		/// once, so the image appears even while the caller is still busy.
		/// </summary>
		public void SetGraph(Bitmap f_objBitmap)
		{
			this.pictBoxGraph.Image=f_objBitmap;
			this.pictBoxGraph.BringToFront();
			this.pictBoxGraph.Show();
			this.pictBoxGraph.Refresh();

		}
		

	}
}
