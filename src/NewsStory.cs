/*
 * Shows one news story: SetNewsData sets the headline, requests the story by its id and copies the
 * shared story text into a scrolling box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLRILIN
{
	/// <summary>
	/// Summary description for NewsStory.
	/// </summary>
	/// 
	
	public class frmNewsStory : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtStory;
		private System.Windows.Forms.Label lblHeadline;
		private string m_strNewId = string.Empty;

		#region Constructors
		public frmNewsStory()
		{
			this.InitializeComponent();
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}
		// Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtStory = new System.Windows.Forms.TextBox();
			this.lblHeadline = new System.Windows.Forms.Label();
			// 
			// txtStory
			// 
			this.txtStory.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.txtStory.Location = new System.Drawing.Point(8, 40);
			this.txtStory.Multiline = true;
			this.txtStory.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtStory.Size = new System.Drawing.Size(224, 224);
			this.txtStory.Text = "Loading...";
			this.txtStory.GotFocus += new System.EventHandler(this.txtStory_GotFocus);
			// 
			// lblHeadline
			// 
			this.lblHeadline.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblHeadline.Location = new System.Drawing.Point(8, 0);
			this.lblHeadline.Size = new System.Drawing.Size(224, 40);
			// 
			// frmNewsStory
			// 
			this.Controls.Add(this.lblHeadline);
			this.Controls.Add(this.txtStory);
			this.Text = "TickerNews Story";
			this.Click += new System.EventHandler(this.frmNewsStory_Click);
		}
		#region Public Methods
		public void SetNewsData(string f_strNewsId, string f_strNewsHeadline)
		{
			m_strNewId = f_strNewsId;
			lblHeadline.Text = f_strNewsHeadline;
			// Clearing the shared field first means the box shows only what SendNewsStoryRequest
			// leaves there by the time it returns, not an earlier story.
			AppConstants.m_strNewsStory=string.Empty;
			
			AppConstants.m_objProcessMessage.SendNewsStoryRequest(f_strNewsId);
			
			txtStory.Text=AppConstants.m_strNewsStory;

		}
		#endregion
		private void txtStory_GotFocus(object sender, System.EventArgs e)
		{
			txtStory.ReadOnly = true;
		}
		private void frmNewsStory_Click(object sender, System.EventArgs e)
		{
			// A click on the form undoes the read-only state set on focus; the box is disabled
			// while the flag changes.
			txtStory.Enabled = false;
			this.txtStory.ReadOnly = false;
			txtStory.Enabled = true;
		}
	}
}
