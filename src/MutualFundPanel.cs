/*
 * Shows one mutual fund name as a clickable row: SetData stores a record number and the label
 * text, Clear empties both, and a mouse press on the panel or its label shades the panel and
 * passes the record number to AppConstants.fMutualFund.SelectRow.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SOLRILIN
{
	/// <summary>
	/// Summary description for MutualFundPanel.
	/// </summary>
	public class MutualFundPanel : System.Windows.Forms.Panel
	{
		private System.Windows.Forms.Label lblMutualFundName;
		/// <summary>
		/// Record number handed to SelectRow; empty means the panel holds no row.
		/// </summary>
		public String m_strRecNo = String.Empty;

		public MutualFundPanel()
		{
			InitializeComponent();
		}

		public void SetData(String f_strRefNo, String f_strMutualFundName)
		{
			m_strRecNo = f_strRefNo;
			this.lblMutualFundName.Text = f_strMutualFundName;
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblMutualFundName = new System.Windows.Forms.Label();
			this.Controls.Add(this.lblMutualFundName);
			//
			// MutualFundPanel
			//
			this.Location = new System.Drawing.Point(8, 0);
			this.Size = new System.Drawing.Size(216, 20);
			//
			// lblMutualFundName    
			//
			this.lblMutualFundName.Location = new System.Drawing.Point(5, 0);
			this.lblMutualFundName.Size = new System.Drawing.Size(230, 14);
			this.lblMutualFundName.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold);
			this.lblMutualFundName.MouseDown += delegate(object sender, MouseEventArgs e) { OnMouseDown(e); };
		}
		
		public void Clear()
		{
			this.lblMutualFundName.Text = string.Empty;
			m_strRecNo = string.Empty;
			return;
		}
		#endregion

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Presses on an empty or cleared panel do nothing.
			if (m_strRecNo.CompareTo(string.Empty) == 0) return;
			this.BackColor = System.Drawing.Color.SlateGray;
			AppConstants.fMutualFund.SelectRow(m_strRecNo);

			return;
		}
	}
}
