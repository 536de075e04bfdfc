/*
 * Defines small fixed-layout Panel controls, each built from Tahoma labels, that show one row of a
 * market watch, index watch, parity watch, index info, profile, alert profile or IPO list. Each
 * panel keeps a key string (a scrip token or record number) alongside its labels; a SetData or
 * Display method fills both, and Clear empties them. On a mouse press, the market watch, index
 * info, profile, alert profile and IPO panels pass their key to SelectRow on a form reached
 * through AppConstants, and skip the call while the key is empty. The market watch and parity
 * panels colour a price or quantity label by comparing its old text with the incoming value, so
 * the colour must be set before the new text is written.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
namespace SOLRILIN
{
    #region Market watch control
    /// <summary>
    /// One 240 by 30 row. The top line holds the scrip description (191 wide) and a 48-wide cell at
    /// x 192. The bottom line holds five 48-wide cells at x 1, 48, 96, 144 and 192, and what they
    /// show depends on m_nMWOrientation.
    /// </summary>
    public class MarketWatchPanel : Panel
    {
        /// <summary>
        /// Key of the scrip shown. OnMouseDown uses it to select the matching row, and an empty
        /// value marks the panel as unused, so clicks are ignored.
        /// </summary>
        public string m_strScripToken = string.Empty;
        #region Component Designer generated code
        System.Windows.Forms.Label txtBR15;
        System.Windows.Forms.Label txtBR14;
        System.Windows.Forms.Label txtBR13;
        System.Windows.Forms.Label txtBR12;
        System.Windows.Forms.Label txtBR11;
        System.Windows.Forms.Label txtSecLUT1;
        System.Windows.Forms.Label txtSec1;

        public MarketWatchPanel()
        {
            //This call is required by the Component Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Creates and places the labels. Each label's MouseDown is routed to the panel's
        /// OnMouseDown, so a click anywhere on the row, on a label or not, selects the scrip.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtBR15 = new System.Windows.Forms.Label();
            this.txtBR14 = new System.Windows.Forms.Label();
            this.txtBR13 = new System.Windows.Forms.Label();
            this.txtBR12 = new System.Windows.Forms.Label();
            this.txtBR11 = new System.Windows.Forms.Label();
            this.txtSecLUT1 = new System.Windows.Forms.Label();
            this.txtSec1 = new System.Windows.Forms.Label();
            this.Controls.Add(this.txtBR15);
            this.Controls.Add(this.txtBR14);
            this.Controls.Add(this.txtBR13);
            this.Controls.Add(this.txtBR12);
            this.Controls.Add(this.txtBR11);
            this.Controls.Add(this.txtSecLUT1);
            this.Controls.Add(this.txtSec1);
            this.Location = new System.Drawing.Point(0, 0);
            this.Size = new System.Drawing.Size(240, 30);

            txtSec1.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            txtSec1.ForeColor = Color.DarkGreen;
            this.txtSec1.Location = new System.Drawing.Point(1, 2);
            this.txtSec1.Size = new System.Drawing.Size(191, 14);
            this.txtSec1.MouseDown += delegate(object sender, MouseEventArgs e) { OnMouseDown(e); };

            txtSecLUT1.Font = new Font("Tahoma", 7.5f, FontStyle.Regular);
            this.txtSecLUT1.Location = new System.Drawing.Point(192, 2);
            this.txtSecLUT1.Size = new System.Drawing.Size(48, 14);
            this.txtSecLUT1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtSecLUT1.MouseDown += delegate(object sender, MouseEventArgs e) { OnMouseDown(e); };

            txtBR11.Font = new Font("Tahoma", 7.5f, FontStyle.Regular);
            this.txtBR11.Location = new System.Drawing.Point(1, 15);
            this.txtBR11.Size = new System.Drawing.Size(48, 13);
            this.txtBR11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtBR11.MouseDown += delegate(object sender, MouseEventArgs e) { OnMouseDown(e); };

            txtBR12.Font = new Font("Tahoma", 7.5f, FontStyle.Regular);
            this.txtBR12.Location = new System.Drawing.Point(48, 15);
            this.txtBR12.Size = new System.Drawing.Size(48, 13);
            this.txtBR12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtBR12.MouseDown += delegate(object sender, MouseEventArgs e) { OnMouseDown(e); };

            txtBR13.Font = new Font("Tahoma", 7.5f, FontStyle.Regular);
            this.txtBR13.Location = new System.Drawing.Point(96, 15);
            this.txtBR13.Size = new System.Drawing.Size(48, 13);
            this.txtBR13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtBR13.MouseDown += delegate(object sender, MouseEventArgs e) { OnMouseDown(e); };

            txtBR14.Font = new Font("Tahoma", 7.5f, FontStyle.Regular);
            this.txtBR14.Location = new System.Drawing.Point(144, 15);
            this.txtBR14.Size = new System.Drawing.Size(48, 13);
            this.txtBR14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtBR14.MouseDown += delegate(object sender, MouseEventArgs e) { OnMouseDown(e); };

            txtBR15.Font = new Font("Tahoma", 7.5f, FontStyle.Regular);
            this.txtBR15.Location = new System.Drawing.Point(192, 15);
            this.txtBR15.Size = new System.Drawing.Size(48, 13);
            this.txtBR15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtBR15.MouseDown += delegate(object sender, MouseEventArgs e) { OnMouseDown(e); };
        }
        #endregion
        /// <summary>
        /// Returns the panel to its unused state. It empties every label, restores the white
        /// background and black text that SetQtyColor or SetPriceColor may have changed, and
        /// empties the token so clicks are ignored until new data arrives. txtSec1 loses its
        /// initial dark green text here and becomes black.
        /// </summary>
        public void Clear()
        {
            txtBR15.Text = string.Empty;
            txtBR14.Text = string.Empty;
            txtBR13.Text = string.Empty;
            txtBR12.Text = string.Empty;
            txtBR11.Text = string.Empty;
            txtSecLUT1.Text = string.Empty;
            txtSec1.Text = string.Empty;
            SetMrktWatchTextDefaultColors(txtSec1);
            SetMrktWatchTextDefaultColors(txtSecLUT1);
            SetMrktWatchTextDefaultColors(txtBR11);
            SetMrktWatchTextDefaultColors(txtBR12);
            SetMrktWatchTextDefaultColors(txtBR13);
            SetMrktWatchTextDefaultColors(txtBR14);
            SetMrktWatchTextDefaultColors(txtBR15);
            m_strScripToken = string.Empty;
        }
        private void SetMrktWatchTextDefaultColors(Label f_objLabel)
        {
            f_objLabel.BackColor = Color.White;
            f_objLabel.ForeColor = Color.Black;
        }
        /// <summary>
        /// Sets only the token and the description. The other cells keep whatever they showed
        /// before, so values from a previous scrip stay unless Clear was called.
        /// </summary>
        public void DisplayMarketWatch(string f_strScripDesc, string f_strKeyOfData)
        {
            try
            {
                m_strScripToken = f_strKeyOfData;
                this.txtSec1.Text = f_strScripDesc;
            }
            catch (Exception e)
            {
                AppConstants.WriteLog("MarketWatchPanel DisplayMarketWatch " + e.ToString());
            }
        }

        /// <summary>
        /// Fills the row from a MarketWatchData according to m_nMWOrientation; values other than 0,
        /// 1 and 2 update only the token and description. Any exception, including one from a
        /// colour helper given non-numeric text, is caught by the outer handler and logged, and the
        /// labels not yet reached in that branch keep their old text.
        /// </summary>
        public void DisplayMarketWatchData(MarketWatchData f_objMWData)
        {
            try
            {
                m_strScripToken = f_objMWData.m_strKey;
                this.txtSec1.Text = f_objMWData.m_strScripDesc;
                // Orientation 0 puts LUT on top, and buy qty, buy price, sell price, sell qty and
                // LTP below.
                if (AppConstants.m_objAppSettings.m_nMWOrientation == 0)
                {
                    this.txtSecLUT1.Text = f_objMWData.m_strLUT;
                    // Colour is set before the text because the helpers compare the label's
                    // current (previous) text with the new value. If the text were written first,
                    // they would always see equal values and paint white. An empty incoming value
                    // skips colouring, which leaves the last colour, and then blanks the cell.
                    if (f_objMWData.m_strBuyQty.Trim() != string.Empty)
                        MarketWatchPanel.SetQtyColor(txtBR11, f_objMWData.m_strBuyQty);
                    this.txtBR11.Text = f_objMWData.m_strBuyQty;
                    if (f_objMWData.m_strBuyPrice.Trim() != string.Empty)
                        MarketWatchPanel.SetPriceColor(txtBR12, f_objMWData.m_strBuyPrice);
                    this.txtBR12.Text = f_objMWData.m_strBuyPrice;
                    if (f_objMWData.m_strSellPrice.Trim() != string.Empty)
                        MarketWatchPanel.SetPriceColor(txtBR13, f_objMWData.m_strSellPrice);
                    this.txtBR13.Text = f_objMWData.m_strSellPrice;
                    if (f_objMWData.m_strSellQty.Trim() != string.Empty)
                        MarketWatchPanel.SetQtyColor(txtBR14, f_objMWData.m_strSellQty);
                    this.txtBR14.Text = f_objMWData.m_strSellQty;
                    if (f_objMWData.m_strLTP.Trim() != string.Empty)
                        MarketWatchPanel.SetPriceColor(txtBR15, f_objMWData.m_strLTP);
                    this.txtBR15.Text = f_objMWData.m_strLTP;
                }
                else if (AppConstants.m_objAppSettings.m_nMWOrientation == 1)
                {
                    // Orientation 1 puts LUT on top, and open, high, low, net change and LTP
                    // below; only LTP is coloured.
                    this.txtSecLUT1.Text = f_objMWData.m_strLUT;
                    this.txtBR11.Text = f_objMWData.m_strOpen;
                    this.txtBR12.Text = f_objMWData.m_strHigh;
                    this.txtBR13.Text = f_objMWData.m_strLow;
                    string strNetChange = string.Empty;
                    try
                    {
                        strNetChange = Utilities.GetMWNetChangeValue(Convert.ToDouble(f_objMWData.m_strLTP), Convert.ToDouble(f_objMWData.m_strClose), f_objMWData.PriceMultiplier, f_objMWData.m_bShowNegativeValue);
                    }
                    catch (Exception)
                    {
                        strNetChange = string.Empty;
                    }
                    this.txtBR14.Text = strNetChange;
                    if (f_objMWData.m_strLTP.Trim() != string.Empty)
                        MarketWatchPanel.SetPriceColor(txtBR15, f_objMWData.m_strLTP);
                    this.txtBR15.Text = f_objMWData.m_strLTP;
                }
                else if (AppConstants.m_objAppSettings.m_nMWOrientation == 2)
                {
                    // Orientation 2 puts buy price, sell price, high, low and LTP below, and net
                    // change takes the top-right cell in place of LUT.
                    if (f_objMWData.m_strBuyPrice.Trim() != string.Empty)
                        MarketWatchPanel.SetPriceColor(txtBR11, f_objMWData.m_strBuyPrice);
                    this.txtBR11.Text = f_objMWData.m_strBuyPrice;
                    if (f_objMWData.m_strSellPrice.Trim() != string.Empty)
                        MarketWatchPanel.SetPriceColor(txtBR12, f_objMWData.m_strSellPrice);
                    this.txtBR12.Text = f_objMWData.m_strSellPrice;
                    this.txtBR13.Text = f_objMWData.m_strHigh;
                    this.txtBR14.Text = f_objMWData.m_strLow;
                    if (f_objMWData.m_strLTP.Trim() != string.Empty)
                        MarketWatchPanel.SetPriceColor(txtBR15, f_objMWData.m_strLTP);
                    this.txtBR15.Text = f_objMWData.m_strLTP;

                    string strNetChange = string.Empty;
                    try
                    {
                        strNetChange = Utilities.GetMWNetChangeValue(Convert.ToDouble(f_objMWData.m_strLTP), Convert.ToDouble(f_objMWData.m_strClose), f_objMWData.PriceMultiplier, f_objMWData.m_bShowNegativeValue);
                    }
                    catch (Exception)
                    {
                        strNetChange = string.Empty;
                    }
                    this.txtSecLUT1.Text = strNetChange;
                }
            }
            catch (Exception e)
            {
                AppConstants.WriteLog("MarketWatchPanel DisplayMarketWatchData " + e.ToString());
            }
        }

        /// <summary>
        /// Reached for presses on the panel and, through the delegates in InitializeComponent, on
        /// any of its labels. base.OnMouseDown is not called, so handlers attached to the panel's
        /// MouseDown event do not run.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // An empty token means nothing is shown (after Clear or before any data), so there is
            // no row to select.
            if (m_strScripToken.CompareTo(string.Empty) == 0)
                return;
            AppConstants.fMarketWatch.SelectRow(m_strScripToken);
        }
        /// <summary>
        /// Compares the label's current text with the incoming quantity as integers. Equal gives
        /// white, a drop gives CONST_COLOR_DOWN and a rise gives CONST_COLOR_UP; the text colour is
        /// always black. For example, old 500 and new 750 gives CONST_COLOR_UP. Decimal or
        /// non-numeric text makes Convert.ToInt32 throw to the caller.
        /// </summary>
        public static void SetQtyColor(System.Windows.Forms.Label f_lblQty, string f_strQty)
        {
            // An empty label has no previous value to compare, as on the first update after Clear,
            // so its colours stay as they are.
            if (f_lblQty.Text.Trim().Equals(string.Empty))
                return;
            if (Convert.ToInt32(f_lblQty.Text) == Convert.ToInt32(f_strQty))
            {
                f_lblQty.BackColor = Color.White;
                f_lblQty.ForeColor = Color.Black;
            }
            else if (Convert.ToInt32(f_lblQty.Text) > Convert.ToInt32(f_strQty))
            {
                f_lblQty.BackColor = AppConstants.CONST_COLOR_DOWN;
                f_lblQty.ForeColor = Color.Black;
            }
            else if (Convert.ToInt32(f_lblQty.Text) < Convert.ToInt32(f_strQty))
            {
                f_lblQty.BackColor = AppConstants.CONST_COLOR_UP;
                f_lblQty.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// Applies the same rule as SetQtyColor but compares as float, so trailing zeros do not
        /// matter. Old 101.50 and new 101.5 are equal and give white, while old 101.50 and new
        /// 100.75 give CONST_COLOR_DOWN.
        /// </summary>
        public static void SetPriceColor(System.Windows.Forms.Label f_lblPrice, string f_strPrice)
        {
            if (f_lblPrice.Text.Trim().Equals(string.Empty))
                return;
            if (Convert.ToSingle(f_lblPrice.Text) == Convert.ToSingle(f_strPrice))
            {
                f_lblPrice.BackColor = Color.White;
                f_lblPrice.ForeColor = Color.Black;
            }
            else if (Convert.ToSingle(f_lblPrice.Text) > Convert.ToSingle(f_strPrice))
            {
                f_lblPrice.BackColor = AppConstants.CONST_COLOR_DOWN;
                f_lblPrice.ForeColor = Color.Black;
            }
            else if (Convert.ToSingle(f_lblPrice.Text) < Convert.ToSingle(f_strPrice))
            {
                f_lblPrice.BackColor = AppConstants.CONST_COLOR_UP;
                f_lblPrice.ForeColor = Color.Black;
            }
        }
    }
    #endregion
    #region Index watch control
    /// <summary>
    /// A 230 by 12 row with a bold index name at x 1 and its data at x 90.
    /// </summary>
    public class IndexWatchPanel : Panel
    {
        /// <summary>
        /// Public record number, set by SetData and emptied by Clear.
        /// </summary>
        public string m_strRecNo = string.Empty;
        #region Component Designer generated code
        System.Windows.Forms.Label lblIndexData;
        System.Windows.Forms.Label lblIndexName;

        public IndexWatchPanel()
        {
            //This call is required by the Component Designer.
            InitializeComponent();
        }
        /// <summary>
        /// Writes the key and both texts, then picks the data colour from f_nColor: 1 is blue, 2 is
        /// red, and 0 or 3 is black. Any other code returns early after the texts are set, so the
        /// data keeps its previous colour.
        /// </summary>
        public void SetData(string f_strRefNo, string f_strIndexName, string f_strIndexData, short f_nColor)
        {
            m_strRecNo = f_strRefNo;
            this.lblIndexName.Text = f_strIndexName;
            this.lblIndexData.Text = f_strIndexData;
            switch (f_nColor)
            {
                default: return;
                case 1: lblIndexData.ForeColor = Color.Blue; break;
                case 2: lblIndexData.ForeColor = Color.Red; break;
                case 0: case 3: lblIndexData.ForeColor = Color.Black; break;
            }
        }

        private void InitializeComponent()
        {
            this.lblIndexData = new System.Windows.Forms.Label();
            this.lblIndexName = new System.Windows.Forms.Label();
            this.Controls.Add(this.lblIndexData);
            this.Controls.Add(this.lblIndexName);
            this.Location = new System.Drawing.Point(5, 0);
            this.Size = new System.Drawing.Size(230, 12);
            this.lblIndexName.Location = new System.Drawing.Point(1, 0);
            this.lblIndexName.Size = new System.Drawing.Size(86, 12);
            this.lblIndexName.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            this.lblIndexData.Location = new System.Drawing.Point(90, 0);
            this.lblIndexData.Size = new System.Drawing.Size(145, 12);
            this.lblIndexData.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
        }
        #endregion
        /// <summary>
        /// Empties only the data text and the key; the index name and the data colour stay.
        /// </summary>
        public void Clear()
        {
            this.lblIndexData.Text = string.Empty;
            m_strRecNo = string.Empty;
        }
        /// <summary>
        /// Overridden with an empty body and base is not called, so a press on the panel neither
        /// selects a row nor raises the panel's MouseDown event.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
        }
    }
    #endregion
    #region Parity watch control
    /// <summary>
    /// A 230 by 42 block of three lines: base contract and price, future contract and price, then
    /// symbol and parity. Names are 165 wide at x 0 and values are 60 wide at x 170.
    /// </summary>
    public class ParityWatchPanel : Panel
    {
        /// <summary>
        /// Neither SetData nor Clear reads or writes these public strings or the ones declared
        /// after the constructor; Clear resets only m_strRecNo.
        /// </summary>
        public string m_strSymbol = string.Empty;
        public string m_strCompBaseKey = string.Empty;
        public string m_strCompFutureKey = string.Empty;
        public string m_strBaseContract = string.Empty;
        public string m_strFutureContract = string.Empty;
        public string m_strBaseConractKey = string.Empty;
        public string m_strFutureConractKey = string.Empty;
        public string m_strBaseMultiplier = string.Empty;
        public string m_strFutureMultiplier = string.Empty;
        #region Component Designer generated code
        System.Windows.Forms.Label lblBaseConract;
        System.Windows.Forms.Label lblBasePrice;
        System.Windows.Forms.Label lblFutureContract;
        System.Windows.Forms.Label lblFuturePrice;
        System.Windows.Forms.Label lblParity;
        System.Windows.Forms.Label lblSymbol;

        public ParityWatchPanel()
        {
            //This call is required by the Component Designer.
            InitializeComponent();
        }
        public string m_strRecNo = string.Empty;
        public string m_strCIF = string.Empty;
        public string m_strCustomDuty = string.Empty;
        public string m_strBankCost = string.Empty;
        public string m_strFineness = string.Empty;
        public string m_strConversion = "0";
        public string m_strBasePrice = "0";
        public string m_strFuturePrice = "0";
        public string m_strBaseLTP = "0";
        public string m_strParity = "0";
        public void SetData(string f_strBaseContract, string f_strBasePrice, string f_strFutureContract, string f_strFuturePrice, string f_strParity, string f_strSymbol)
        {
            lblSymbol.Text = f_strSymbol;
            this.lblBaseConract.Text = f_strBaseContract;
            this.lblFutureContract.Text = f_strFutureContract;
            if (f_strBasePrice.Trim() != string.Empty && f_strFuturePrice.Trim() != string.Empty && Convert.ToDouble(f_strBasePrice) > 0 && Convert.ToDouble(f_strFuturePrice) > 0)
            {
                if (f_strBasePrice.Trim() != string.Empty)
                    SetPriceColor(this.lblBasePrice, f_strBasePrice);
                if (f_strBasePrice.Trim() != "0")
                    this.lblBasePrice.Text = f_strBasePrice;
                if (f_strFuturePrice.Trim() != string.Empty)
                    SetPriceColor(this.lblFuturePrice, f_strFuturePrice);
                if (f_strFuturePrice.Trim() != "0")
                    this.lblFuturePrice.Text = f_strFuturePrice;
                // The parity label is coloured from its own old text, gated on the future price
                // being non-blank. The parity string itself is not checked, so a blank or
                // non-numeric parity makes SetPriceColor throw once lblParity already shows text.
                if (f_strFuturePrice.Trim() != string.Empty)
                    SetPriceColor(this.lblParity, f_strParity);
                this.lblParity.Text = f_strParity;

            }
        }
        /// <summary>
        /// Uses the same comparison as MarketWatchPanel.SetPriceColor: the label's old text against
        /// the new value as float. It paints white when equal, CONST_COLOR_DOWN when the value
        /// fell, CONST_COLOR_UP when it rose, and does nothing when the label is empty. It must run
        /// before the label's text is replaced.
        /// </summary>
        public static void SetPriceColor(System.Windows.Forms.Label f_lblPrice, string f_strPrice)
        {
            if (f_lblPrice.Text.Trim().Equals(string.Empty))
                return;
            if (Convert.ToSingle(f_lblPrice.Text) == Convert.ToSingle(f_strPrice))
            {
                f_lblPrice.BackColor = Color.White;
                f_lblPrice.ForeColor = Color.Black;
            }
            else if (Convert.ToSingle(f_lblPrice.Text) > Convert.ToSingle(f_strPrice))
            {
                f_lblPrice.BackColor = AppConstants.CONST_COLOR_DOWN;
                f_lblPrice.ForeColor = Color.Black;
            }
            else if (Convert.ToSingle(f_lblPrice.Text) < Convert.ToSingle(f_strPrice))
            {
                f_lblPrice.BackColor = AppConstants.CONST_COLOR_UP;
                f_lblPrice.ForeColor = Color.Black;
            }
        }
        private void InitializeComponent()
        {
            this.lblBaseConract = new System.Windows.Forms.Label();
            this.lblBasePrice = new System.Windows.Forms.Label();
            this.lblFutureContract = new System.Windows.Forms.Label();
            this.lblFuturePrice = new System.Windows.Forms.Label();
            this.lblParity = new System.Windows.Forms.Label();
            this.lblSymbol = new System.Windows.Forms.Label();
            this.Controls.Add(this.lblBaseConract);
            this.Controls.Add(this.lblBasePrice);
            this.Controls.Add(this.lblFutureContract);
            this.Controls.Add(this.lblFuturePrice);
            this.Controls.Add(this.lblParity);
            this.Controls.Add(this.lblSymbol);
            this.Location = new System.Drawing.Point(0, 0);
            this.Size = new System.Drawing.Size(230, 42);
            this.lblBaseConract.Location = new System.Drawing.Point(0, 0);
            this.lblBaseConract.Size = new System.Drawing.Size(165, 12);
            this.lblBaseConract.Font = new Font("Tahoma", 7.25f, FontStyle.Bold);
            this.lblBasePrice.Location = new System.Drawing.Point(170, 0);
            this.lblBasePrice.Size = new System.Drawing.Size(60, 12);
            this.lblBasePrice.Font = new Font("Tahoma", 7.25f, FontStyle.Regular);
            this.lblFutureContract.Location = new System.Drawing.Point(0, 14);
            this.lblFutureContract.Size = new System.Drawing.Size(165, 12);
            this.lblFutureContract.Font = new Font("Tahoma", 7.25f, FontStyle.Bold);
            this.lblFuturePrice.Location = new System.Drawing.Point(170, 14);
            this.lblFuturePrice.Size = new System.Drawing.Size(60, 12);
            this.lblFuturePrice.Font = new Font("Tahoma", 7.25f, FontStyle.Regular);
            this.lblSymbol.Location = new System.Drawing.Point(0, 28);
            this.lblSymbol.Size = new System.Drawing.Size(165, 12);
            this.lblSymbol.Font = new Font("Tahoma", 7.25f, FontStyle.Bold);
            this.lblParity.Location = new System.Drawing.Point(170, 28);
            this.lblParity.Size = new System.Drawing.Size(60, 12);
            this.lblParity.Font = new Font("Tahoma", 7.25f, FontStyle.Regular);
        }
        #endregion

        /// <summary>
        /// Empties the six labels and m_strRecNo, but the price colours and the other public
        /// strings keep their values. Because the price labels are now empty, the next SetData
        /// leaves their colours untouched.
        /// </summary>
        public void Clear()
        {
            this.lblBaseConract.Text = string.Empty;
            this.lblBasePrice.Text = string.Empty;
            this.lblFutureContract.Text = string.Empty;
            this.lblFuturePrice.Text = string.Empty;
            this.lblParity.Text = string.Empty;
            this.lblSymbol.Text = string.Empty;
            m_strRecNo = string.Empty;
        }
        /// <summary>
        /// Empty override, so presses do nothing and the panel's MouseDown event is not raised.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
        }
    }
    #endregion
    #region Index Info control
    /// <summary>
    /// A 216 by 15 row with a bold index name at x 5 and its point value at x 150.
    /// </summary>
    public class IndexInfoPanel : Panel
    {
        public string m_strRecNo = string.Empty;
        #region Component Designer generated code
        System.Windows.Forms.Label lblIndexName;
        System.Windows.Forms.Label lblIndexPoint;

        public IndexInfoPanel()
        {
            //This call is required by the Component Designer.
            InitializeComponent();
        }
        /// <summary>
        /// Stores the key that OnMouseDown sends to SelectRow, then shows the name and point.
        /// </summary>
        public void SetData(string strpRefNo, string strpIndexName, string strpIndexPoint)
        {
            m_strRecNo = strpRefNo;
            this.lblIndexName.Text = strpIndexName;
            this.lblIndexPoint.Text = strpIndexPoint;
        }

        private void InitializeComponent()
        {
            this.lblIndexName = new System.Windows.Forms.Label();
            this.lblIndexPoint = new System.Windows.Forms.Label();
            this.Controls.Add(this.lblIndexName);
            this.Controls.Add(this.lblIndexPoint);
            this.Location = new System.Drawing.Point(8, 0);
            this.Size = new System.Drawing.Size(216, 15);
            this.lblIndexName.Location = new System.Drawing.Point(5, 0);
            this.lblIndexName.Size = new System.Drawing.Size(140, 14);
            this.lblIndexName.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            this.lblIndexPoint.Location = new System.Drawing.Point(150, 0);
            this.lblIndexPoint.Size = new System.Drawing.Size(60, 14);
            this.lblIndexPoint.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
        }
        #endregion
        public void Clear()
        {
            this.lblIndexName.Text = string.Empty;
            this.lblIndexPoint.Text = string.Empty;
            m_strRecNo = string.Empty;
        }
        /// <summary>
        /// Its labels do not forward MouseDown, so this runs only for presses on the panel area the
        /// labels leave uncovered. Neither Clear nor SetData undoes the SlateGray highlight.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (m_strRecNo.CompareTo(string.Empty) == 0)
                return;
            this.BackColor = Color.SlateGray;
            AppConstants.fIndexInfo.SelectRow(m_strRecNo);
        }
    }
    #endregion
    #region Profile control
    /// <summary>
    /// A 240 by 20 row showing one scrip name; a press on the name or the panel selects its record.
    /// </summary>
    public class ProfilePanel : Panel
    {
        public string m_strRecNo = string.Empty;
        /// <summary>
        /// Scrip name kept with the key. Clear does not empty it, so it still holds the last name
        /// after the label is cleared.
        /// </summary>
        public string m_strScripName = string.Empty;
        #region Component Designer generated code
        System.Windows.Forms.Label lblScripName;

        public ProfilePanel()
        {
            //This call is required by the Component Designer.
            InitializeComponent();
        }
        public void SetData(string f_strRefNo, string f_strScripName)
        {
            m_strRecNo = f_strRefNo;
            m_strScripName = f_strScripName;
            this.lblScripName.Text = f_strScripName;
        }

        /// <summary>
        /// The label forwards MouseDown to the panel, so clicks on the text select the row as well.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblScripName = new System.Windows.Forms.Label();
            this.Controls.Add(this.lblScripName);
            this.Location = new System.Drawing.Point(0, 0);
            this.Size = new System.Drawing.Size(240, 20);
            this.lblScripName.Location = new System.Drawing.Point(1, 0);
            this.lblScripName.Size = new System.Drawing.Size(239, 15);
            this.lblScripName.Font = new Font("Tahoma", 8.25f, FontStyle.Regular);
            this.lblScripName.MouseDown += delegate(object sender, MouseEventArgs e) { OnMouseDown(e); };
        }
        #endregion
        public void Clear()
        {
            this.lblScripName.Text = string.Empty;
            m_strRecNo = string.Empty;
        }
        /// <summary>
        /// Ignored while the key is empty. Otherwise the row is shaded SlateGray, which Clear and
        /// SetData do not undo, and the record is selected on AppConstants.fProfile.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (m_strRecNo.CompareTo(string.Empty) == 0)
                return;
            this.BackColor = Color.SlateGray;
            AppConstants.fProfile.SelectRow(m_strRecNo);
        }
    }
    #endregion
    #region AlertProfile control

    /// <summary>
    /// Same layout and behaviour as ProfilePanel, including the forwarded label clicks, but
    /// selection goes to AppConstants.fAlertProfile.
    /// </summary>
    public class AlertProfilePanel : Panel
    {
        public string m_strRecNo = string.Empty;
        public string m_strScripName = string.Empty;
        #region Component Designer generated code
        System.Windows.Forms.Label lblScripName;

        public AlertProfilePanel()
        {
            //This call is required by the Component Designer.
            InitializeComponent();
        }
        public void SetData(string f_strRefNo, string f_strScripName)
        {
            m_strRecNo = f_strRefNo;
            m_strScripName = f_strScripName;
            this.lblScripName.Text = f_strScripName;
        }

        private void InitializeComponent()
        {
            this.lblScripName = new System.Windows.Forms.Label();
            this.Controls.Add(this.lblScripName);
            this.Location = new System.Drawing.Point(0, 0);
            this.Size = new System.Drawing.Size(240, 20);
            this.lblScripName.Location = new System.Drawing.Point(1, 0);
            this.lblScripName.Size = new System.Drawing.Size(239, 15);
            this.lblScripName.Font = new Font("Tahoma", 8.25f, FontStyle.Regular);
            this.lblScripName.MouseDown += delegate(object sender, MouseEventArgs e) { OnMouseDown(e); };
        }
        #endregion
        public void Clear()
        {
            this.lblScripName.Text = string.Empty;
            // m_strScripName is left as it was, as in ProfilePanel.
            m_strRecNo = string.Empty;
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (m_strRecNo.CompareTo(string.Empty) == 0)
                return;
            this.BackColor = Color.SlateGray;
            AppConstants.fAlertProfile.SelectRow(m_strRecNo);
        }
    }
    #endregion
    #region IPO control
    /// <summary>
    /// A 216 by 20 row with one bold IPO name label at x 5.
    /// </summary>
    public class IPOPanel : Panel
    {
        public string m_strRecNo = string.Empty;
        #region Component Designer generated code
        System.Windows.Forms.Label lblIPOName;

        public IPOPanel()
        {
            //This call is required by the Component Designer.
            InitializeComponent();
        }
        public void SetData(string f_strRefNo, string f_strIPOName)
        {
            m_strRecNo = f_strRefNo;
            this.lblIPOName.Text = f_strIPOName;
        }

        /// <summary>
        /// Unlike the profile panels, the label has no MouseDown forwarding, so only presses on the
        /// panel area outside the label reach OnMouseDown.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblIPOName = new System.Windows.Forms.Label();
            this.Controls.Add(this.lblIPOName);
            this.Location = new System.Drawing.Point(8, 0);
            this.Size = new System.Drawing.Size(216, 20);
            this.lblIPOName.Location = new System.Drawing.Point(5, 0);
            this.lblIPOName.Size = new System.Drawing.Size(230, 15);
            this.lblIPOName.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
        }
        #endregion
        public void Clear()
        {
            this.lblIPOName.Text = string.Empty;
            m_strRecNo = string.Empty;
        }
        /// <summary>
        /// Ignored while the key is empty. Otherwise it shades the row SlateGray, which Clear does
        /// not undo, and selects the record on AppConstants.fIPO.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (m_strRecNo.CompareTo(string.Empty) == 0)
                return;
            this.BackColor = Color.SlateGray;
            AppConstants.fIPO.SelectRow(m_strRecNo);
        }
    }
    #endregion
}
