/*
 * Shows a news headline with an optional blue "more..." link; SetData stores the story id and
 * headline and reveals the link when its flag is 1. Pressing at or beyond the link's top-left
 * corner opens a frmNewsStory window with the id and headline and turns the link maroon, but only
 * while the link is visible.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SOLRILIN
{
	/// <summary>
	/// Summary description for NewsPanel.
	/// </summary>
	public class NewsPanel: System.Windows.Forms.Panel
	{
		private System.Windows.Forms.Label lblNewsHeadline;
		private System.Windows.Forms.Label lblMore;
		public String m_strNewsId = String.Empty;

		public NewsPanel()
		{
			InitializeComponent();
		}

		#region Component Designer generated code
		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblNewsHeadline = new System.Windows.Forms.Label();
			this.lblMore = new System.Windows.Forms.Label();
			this.Controls.Add(this.lblMore);
			this.Controls.Add(this.lblNewsHeadline);
			this.Location = new System.Drawing.Point(0, 0);
			this.Size = new System.Drawing.Size(220, 40);

			this.lblNewsHeadline.Location = new System.Drawing.Point(2, 0);
			this.lblNewsHeadline.Size = new System.Drawing.Size(220, 39);
			this.lblNewsHeadline.Font = new System.Drawing.Font("Tahoma", 8.5f, System.Drawing.FontStyle.Bold);
			
			this.lblMore.Location = new System.Drawing.Point(188, 22);
			this.lblMore.Size = new System.Drawing.Size(32,13);
			this.lblMore.Font = new System.Drawing.Font("Tahoma", 8.5f, System.Drawing.FontStyle.Underline);
			this.lblMore.ForeColor = System.Drawing.Color.Blue;
			this.lblMore.Visible = false;
			this.lblMore.Text = "more...";
			this.lblMore.Click += new System.EventHandler(this.lblMore_Click);
		}
		
		public void Clear()
		{
			this.lblNewsHeadline.Text = String.Empty;
			this.lblMore.Text = String.Empty;
			m_strNewsId = String.Empty;
			return;
		}
		#endregion

		private void lblMore_Click(object sender, System.EventArgs e)
		{
			// Builds a press at the link's own corner so the position check in OnMouseDown passes.
			OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, lblMore.Left, lblMore.Top, 0));
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if ((e.X >= this.lblMore.Left) && (e.Y >= this.lblMore.Top))
			{
				if (!this.lblMore.Visible) return;
				this.lblMore.ForeColor = Color.Maroon;
				frmNewsStory frm = new frmNewsStory();
				frm.SetNewsData(m_strNewsId, this.lblNewsHeadline.Text);
				frm.Show();
			}
			return;
		}
		
		public void SetData(int f_nMore, String f_strNewsId, 
		                    String f_strNewsHeadline)
		{
			m_strNewsId = f_strNewsId;
			this.lblNewsHeadline.Text = f_strNewsHeadline;
			this.lblMore.Text = f_nMore == 1 ? "more..." : String.Empty;
			// Only a flag of 1 shows the link; any other value blanks its text but leaves Visible
			// unchanged.
			if (f_nMore == 1) this.lblMore.Visible = true;
		}
	}
}
