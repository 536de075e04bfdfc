using System;
using System.Windows.Forms;

namespace SOLRILIN
{
	public class frmPMS : Form
	{
		public ImageButton ImgBtnConnectionStatus = new ImageButton();
		public GenLabel lblGenLabelStatusBar = new GenLabel();
		public frmPMS() { }
		public void ClearPMS() { }
		public void FillRowData(string[] f_strRecords) { }
		public void SetRecordCount(int f_nRecordCount) { }
	}
}
