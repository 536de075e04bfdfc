/*
 * Shows one insurance name as a clickable row: SetData stores a record number and the label text,
 * Clear empties both, and a mouse press on the panel or its label shades the panel and passes the
 * record number to AppConstants.fInsurance.SelectRow.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SOLRILIN
{
	/// <summary>
	/// Summary description for InsurancePanel.
	/// </summary>
	public class InsurancePanel : System.Windows.Forms.Panel
	{
		private System.Windows.Forms.Label lblInsuranceName;
		/// <summary>
		/// Record number handed to SelectRow; empty means the panel holds no row.
		/// </summary>
		public String m_strRecNo = String.Empty;

		public InsurancePanel()
		{
			InitializeComponent();
		}

		public void SetData(String f_strRefNo, String f_strInsuranceName)
		{
			m_strRecNo = f_strRefNo;
			this.lblInsuranceName.Text = f_strInsuranceName;
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblInsuranceName = new System.Windows.Forms.Label();
			this.Controls.Add(this.lblInsuranceName);
			//
			// InsurancePanel
			//
			this.Location = new System.Drawing.Point(8, 0);
			this.Size = new System.Drawing.Size(216, 20);
			//
			// lblInsuranceName    
			//
			this.lblInsuranceName.Location = new System.Drawing.Point(5, 0);
			this.lblInsuranceName.Size = new System.Drawing.Size(230, 14);
			this.lblInsuranceName.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold);
			this.lblInsuranceName.MouseDown += delegate(object sender, MouseEventArgs e) { OnMouseDown(e); };
		}
		
		public void Clear()
		{
			this.lblInsuranceName.Text = string.Empty;
			m_strRecNo = string.Empty;
			return;
		}
		#endregion

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Presses on an empty or cleared panel do nothing.
			if (m_strRecNo.CompareTo(string.Empty) == 0) return;
			this.BackColor = System.Drawing.Color.SlateGray;
			AppConstants.fInsurance.SelectRow(m_strRecNo);

			return;
		}
	}
}
