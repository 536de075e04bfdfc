/*
 * Shows up to five parity pairs chosen in Parity Calc, with live base and future prices and the
 * parity derived from them. Parity Calc fills rows with AddParityRecords and sets the visible
 * count with SetRowNumbers. SendStartStopRequest subscribes or unsubscribes the two contracts of
 * each visible row. Price feeds find rows by key prefix and call SetBasePrice, SetFuturePrice or
 * SetConversionRate, and each update recomputes the row in DisplayParity from its own conversion
 * or the shared live rate. The visible count must be set before the feed requests, because every
 * loop stops at it. Back only stops the feeds and hides the form, while CloseParityWatch also
 * drops the currency feed and the shared state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLRILIN
{
	//<summary>
	// Parity watch window: live base, future and parity price of the pairs added in Parity Calc.
	//</summary>
	public class frmParityWatch : System.Windows.Forms.Form
	{
		#region Private Form Controls

		private ParityWatchPanel[] paParityWatchRows;
		private System.Windows.Forms.Panel paParityWatch;
		private System.Windows.Forms.Button btnBack;

		#endregion Private Form Controls

		#region Private Members

		/// <summary>
		/// The number of row panels is fixed at creation; a row index of 5 or more makes
		/// AddParityRecords throw, and the error is logged.
		/// </summary>
		private int m_nNoOfRows = 5;
		/// <summary>
		/// Rows at or beyond this count are ignored by every feed and request loop.
		/// </summary>
		private int m_nNoOfRecords = 0;

		#endregion Private Members

		public frmParityWatch()
		{
			try
			{
				InitializeComponent();

				this.paParityWatchRows = new ParityWatchPanel[m_nNoOfRows];
				int nTop = 2;
				int nRowHeight = 44;
				// Rows are stacked 44 pixels apart starting at y 2: 2, 46, 90, 134, 178.
				for(int cnt = 0; cnt < m_nNoOfRows; cnt++)
				{
					this.paParityWatchRows[cnt] = new ParityWatchPanel();
					this.paParityWatch.Controls.Add(paParityWatchRows[cnt]);
					this.paParityWatchRows[cnt].Location = new System.Drawing.Point(5, nTop);
					// Rows stay hidden until SetRowNumbers includes them.
					this.paParityWatchRows[cnt].Visible = false;
					nTop += nRowHeight;
				}
			}
			catch(Exception e)
			{
				AppConstants.WriteLog("frmParityWatch() " + e.ToString());
			}
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.paParityWatch = new System.Windows.Forms.Panel();
			this.btnBack = new System.Windows.Forms.Button();
			//
			// paParityWatch
			//
			this.paParityWatch.BackColor = System.Drawing.Color.White;
			this.paParityWatch.Location = new System.Drawing.Point(0, 2);
			this.paParityWatch.Size = new System.Drawing.Size(240, 224);
			//
			// btnBack
			//
			this.btnBack.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnBack.Location = new System.Drawing.Point(194, 232);
			this.btnBack.Size = new System.Drawing.Size(44, 16);
			this.btnBack.Text = "Back";
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			//
			// frmParityWatch
			//
			this.ClientSize = new System.Drawing.Size(240, 254);
			this.ControlBox = false;
			this.Controls.Add(this.btnBack);
			this.Controls.Add(this.paParityWatch);
			this.Text = "Parity Watch";
		}

		#endregion Windows Form Designer generated code

		// Fills row f_nRowIndex with a pair added in Parity Calc; prices stay "0" until the feeds send them.
		public void AddParityRecords(string f_strCompBaseKey, string f_strCompFutureKey, string f_strBaseContractKey,
			string f_strBaseMultiplier, string f_strFutureContractKey, string f_strFutureMultiplier, int f_nRowIndex,
			string f_strSymbol, string f_strBaseContract, string f_strFutureContract, string f_strCIF,
			string f_strCustomDuty, string f_strBankCost, string f_strFineness, string f_strConversion)
		{
			try
			{
				ParityWatchPanel objRow = paParityWatchRows[f_nRowIndex];
				// The row is cleared before the new pair's fields are set.
				objRow.Clear();
				objRow.m_strRecNo = f_nRowIndex.ToString();
				objRow.m_strCompBaseKey = f_strCompBaseKey;
				objRow.m_strCompFutureKey = f_strCompFutureKey;
				objRow.m_strBaseConractKey = f_strBaseContractKey;
				objRow.m_strBaseMultiplier = f_strBaseMultiplier;
				objRow.m_strFutureConractKey = f_strFutureContractKey;
				objRow.m_strFutureMultiplier = f_strFutureMultiplier;
				objRow.m_strSymbol = f_strSymbol;
				objRow.m_strBaseContract = f_strBaseContract;
				objRow.m_strFutureContract = f_strFutureContract;
				objRow.m_strCIF = f_strCIF;
				objRow.m_strCustomDuty = f_strCustomDuty;
				objRow.m_strBankCost = f_strBankCost;
				objRow.m_strFineness = f_strFineness;
				objRow.m_strConversion = f_strConversion;
				objRow.m_strBasePrice = "0";
				objRow.m_strFuturePrice = "0";
				objRow.m_strParity = "0";
				// The row shows zero prices and zero parity until the feeds send values.
				objRow.SetData(f_strBaseContract, "0", f_strFutureContract, "0", "0", f_strSymbol);
			}
			catch(Exception e)
			{
				AppConstants.WriteLog("frmParityWatch AddParityRecords " + e.ToString());
			}
		}

		// Shows the first f_nNoOfRecords rows; only these take part in the feeds.
		public void SetRowNumbers(int f_nNoOfRecords)
		{
			m_nNoOfRecords = f_nNoOfRecords;
			for(int cnt = 0; cnt < m_nNoOfRows; cnt++)
			{
				paParityWatchRows[cnt].Visible = cnt < m_nNoOfRecords;
			}
		}

		// 0 starts, 1 stops the touchline of the base and future contract of every row.
		public void SendStartStopRequest(int f_nStartStop)
		{
			try
			{
				// Two requests per row, first the base contract and then the future contract.
				for(int cnt = 0; cnt < m_nNoOfRecords; cnt++)
				{
					SendRequest(paParityWatchRows[cnt].m_strCompBaseKey, paParityWatchRows[cnt].m_strBaseContract, f_nStartStop);
					SendRequest(paParityWatchRows[cnt].m_strCompFutureKey, paParityWatchRows[cnt].m_strFutureContract, f_nStartStop);
				}
			}
			catch(Exception e)
			{
				AppConstants.WriteLog("frmParityWatch SendStartStopRequest " + e.ToString());
			}
		}

		// f_strCompKey is "seg^inst^multiplier^key of data".
		private void SendRequest(string f_strCompKey, string f_strName, int f_nStartStop)
		{
			// For example, "17^1^100^K" becomes ExtractData("17", "1", "K^100^name"), so the key
			// comes before the multiplier in the third argument.
			string[] strKey = f_strCompKey.Split('^');
			TagData objTagData = new TagData();
			objTagData.ExtractData(strKey[0], strKey[1], strKey[3] + "^" + strKey[2] + "^" + f_strName);
			if(f_nStartStop == 0)
			{
				AppConstants.m_objProcessMessage.SendStartRealTimeRequest(objTagData, 0);
			}
			else
			{
				AppConstants.m_objProcessMessage.SendStopRealTimeRequest(objTagData, 0);
			}
		}

		// Used by Clear and Close of Parity Calc: ends the feeds and the watch.
		public void CloseParityWatch()
		{
			try
			{
				SendStartStopRequest(1);
				// The currency feed is stopped only when a key was stored; both shared currency
				// values are then reset, so the next watch starts without a rate.
				if(!AppConstants.m_strParityCurrencyKey.Equals(string.Empty))
				{
					SendRequest("17^1^" + AppConstants.m_strParityCurrencyMultiplier + "^" + AppConstants.m_strParityCurrencyKey, "USDINRCOMP", 1);
				}
				AppConstants.m_strParityCurrencyKey = string.Empty;
				AppConstants.m_strParityCurrencyValue = string.Empty;
				AppConstants.fParityWatch = null;
				AppConstants.fParityCalc.ResetCount();
				Close();
			}
			catch(Exception e)
			{
				AppConstants.WriteLog("frmParityWatch CloseParityWatch " + e.ToString());
			}
		}

		// Feed keys end before the reserved part of the page's keys, so rows are matched by prefix as in the market watch.
		public bool SearchBaseContractKey(string f_strKey)
		{
			// A row matches when its stored key begins with the feed key; this check returns at
			// the first match.
			for(int cnt = 0; cnt < m_nNoOfRecords; cnt++)
			{
				if(paParityWatchRows[cnt].m_strBaseConractKey.StartsWith(f_strKey))
				{
					return true;
				}
			}
			return false;
		}

		public bool SearchFutureContractKey(string f_strKey)
		{
			for(int cnt = 0; cnt < m_nNoOfRecords; cnt++)
			{
				if(paParityWatchRows[cnt].m_strFutureConractKey.StartsWith(f_strKey))
				{
					return true;
				}
			}
			return false;
		}

		public void SetBasePrice(int f_nPrice, string f_strKey)
		{
			for(int cnt = 0; cnt < m_nNoOfRecords; cnt++)
			{
				if(paParityWatchRows[cnt].m_strBaseConractKey.StartsWith(f_strKey))
				{
					// Every matching row is updated, not just the first.
					paParityWatchRows[cnt].m_strBasePrice = GetPrice(f_nPrice, paParityWatchRows[cnt].m_strBaseMultiplier);
					DisplayParity(paParityWatchRows[cnt]);
				}
			}
		}

		public void SetFuturePrice(int f_nPrice, string f_strKey)
		{
			for(int cnt = 0; cnt < m_nNoOfRecords; cnt++)
			{
				if(paParityWatchRows[cnt].m_strFutureConractKey.StartsWith(f_strKey))
				{
					paParityWatchRows[cnt].m_strFuturePrice = GetPrice(f_nPrice, paParityWatchRows[cnt].m_strFutureMultiplier);
					DisplayParity(paParityWatchRows[cnt]);
				}
			}
		}

		// Live USDINRCOMP rate, used by the rows whose conversion is "0".
		public void SetConversionRate(string f_strRate)
		{
			// Stored in AppConstants even before any row uses it, so a later price update of a
			// "0"-conversion row reads the latest rate.
			AppConstants.m_strParityCurrencyValue = f_strRate;
			for(int cnt = 0; cnt < m_nNoOfRecords; cnt++)
			{
				if(paParityWatchRows[cnt].m_strConversion.Equals("0"))
				{
					DisplayParity(paParityWatchRows[cnt]);
				}
			}
		}

		private string GetPrice(int f_nPrice, string f_strMultiplier)
		{
			string strPrice = Utilities.GetPrice(f_nPrice, Convert.ToInt32(f_strMultiplier), true);
			return strPrice.Equals(string.Empty) ? "0" : strPrice;
		}

		// Import parity of the base (US$ per troy ounce, COPPER per tonne) in the future's unit (GOLD per 10 g, SILVER and COPPER per kg).
		private void DisplayParity(ParityWatchPanel f_objRow)
		{
			try
			{
				double dRate = 0;
				// If the rate does not parse, for example before any USDINRCOMP tick, dRate stays
				// 0 and the parity shows 0.00.
				double.TryParse(f_objRow.m_strConversion.Equals("0") ? AppConstants.m_strParityCurrencyValue : f_objRow.m_strConversion, out dRate);
				double dBase = Convert.ToDouble(f_objRow.m_strBasePrice);
				// A fineness of 995 gives a factor of 1. For example, base 1900, CIF 10, rate 80,
				// duty 10, bank cost 0 and fineness 995 give 1910 * 80 * 1.1 = 168080, which GOLD
				// turns into 54038.93.
				double dParity = (dBase + Convert.ToDouble(f_objRow.m_strCIF)) * dRate * (1 + Convert.ToDouble(f_objRow.m_strCustomDuty) / 100)
					* (1 + Convert.ToDouble(f_objRow.m_strBankCost) / 100) * Convert.ToDouble(f_objRow.m_strFineness) / 995;
				switch(f_objRow.m_strSymbol.ToUpper())
				{
					case "GOLD":
						dParity = dParity * 10 / 31.1035;
						break;
					case "SILVER":
						dParity = dParity * 1000 / 31.1035;
						break;
					case "COPPER":
						// COPPER ignores CIF, duty, bank cost and fineness; for example, a base of
						// 8000 at a rate of 80 gives 640.00.
						dParity = dBase * dRate / 1000;
						break;
				}
				// Any symbol other than these three keeps the unconverted result.
				f_objRow.m_strParity = dParity.ToString("#0.00");
				f_objRow.SetData(f_objRow.m_strBaseContract, f_objRow.m_strBasePrice, f_objRow.m_strFutureContract, f_objRow.m_strFuturePrice, f_objRow.m_strParity, f_objRow.m_strSymbol);
			}
			catch(Exception e)
			{
				AppConstants.WriteLog("frmParityWatch DisplayParity " + e.ToString());
			}
		}

		// Back: stops the feeds and returns to Parity Calc; the rows stay for "Go to Parity Watch".
		private void btnBack_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The rows and their count stay set, so showing the form again can restart the
				// same subscriptions.
				SendStartStopRequest(1);
				Hide();
				AppConstants.fParityCalc.Show();
				AppConstants.fParityCalc.BringToFront();
			}
			catch(Exception ex)
			{
				AppConstants.WriteLog("frmParityWatch btnBack_Click " + ex.ToString());
			}
		}
	}
}
