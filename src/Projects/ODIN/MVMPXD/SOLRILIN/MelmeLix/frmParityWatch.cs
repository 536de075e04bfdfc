using System;
using System.Windows.Forms;

namespace SOLRILIN
{
	public class frmParityWatch : Form
	{
		public frmParityWatch() { }
		public void AddParityRecords(string f_strCompBaseKey, string f_strCompFutureKey, string f_strBaseContractKey,
			string f_strBaseMultiplier, string f_strFutureContractKey, string f_strFutureMultiplier, int f_nRowIndex,
			string f_strSymbol, string f_strBaseContract, string f_strFutureContract, string f_strCIF,
			string f_strCustomDuty, string f_strBankCost, string f_strFineness, string f_strConversion) { }
		public void SetRowNumbers(int f_nNoOfRecords) { }
		public void SendStartStopRequest(int f_nStartStop) { }
		public void CloseParityWatch() { }
		public bool SearchBaseContractKey(string f_strKey) { return false; }
		public bool SearchFutureContractKey(string f_strKey) { return false; }
		public void SetBasePrice(int f_nPrice, string f_strKey) { }
		public void SetFuturePrice(int f_nPrice, string f_strKey) { }
		public void SetConversionRate(string f_strRate) { }
	}
}
