/*
 * Shows a price chart for one scrip in two stacked ChartCanvas controls: the upper one draws
 * prices in the style picked in cmbChartType, and the lower one is built with type 4 and carries
 * the optional study. The zoom, reset, prev/next and scroll bar handlers act on the canvases
 * first, and then SetData copies the tick at the upper canvas's current index into the detail
 * labels. RefreshForm builds both canvases when the form loads, a chart type change rebuilds them,
 * and a duration change sends a chart request and reloads them in place. Indicator and study
 * settings are kept in fields, so every rebuilt canvas gets them again, and they are pushed in
 * through public setters.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows;

namespace SOLRILIN
{
	public class frmChart : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
        /// <summary>
        /// Set by each constructor call, so it refers to the most recently created chart form of
        /// any instance.
        /// </summary>
        public static frmChart instance;
		/// <summary>
		/// Replaced by a new object in RefreshForm and on every chart type change, so a reference
		/// kept elsewhere can go stale.
		/// </summary>
		public ChartCanvas chartCanvas;
		private System.Windows.Forms.Button btnZPlus;
		private System.Windows.Forms.Button btnZMinus;
		private System.Windows.Forms.Button btnReset;
		private System.Windows.Forms.HScrollBar hScrollBar1;
		private System.Windows.Forms.Button btnPrev;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Label lblScripNameValue;
		private System.Windows.Forms.Panel paTickDetails;
		private System.Windows.Forms.Label lblVolValue;
		private System.Windows.Forms.Label lblLUTValue;
		private System.Windows.Forms.Label lblLUT;
		private System.Windows.Forms.Label lblCloseValue;
		private System.Windows.Forms.Label lblLowValue;
		private System.Windows.Forms.Label lblHighValue;
		private System.Windows.Forms.Label lblOpenValue;
		private System.Windows.Forms.Label lblLow;
		private System.Windows.Forms.Label lblHigh;
		private System.Windows.Forms.Label lblOpen;
		private System.Windows.Forms.Label lblVol;
		private System.Windows.Forms.ComboBox cmbDuration;
		public ChartCanvas chartCanvas1;
		/// <summary>
		/// Set by SetScripTitle. While it is null, a duration change sends no chart request.
		/// </summary>
		private TagData m_objTagData = null;
		private System.Windows.Forms.Label lblClose;


		//--------- Duration ChangeFlag --------------
		private int m_nDuration = 4;
		private int m_nHorizontalBarShift = 0 ;
		/// <summary>
		/// Index into cmbChartType's items, passed as the first ChartCanvas argument. It starts at
		/// 0 to match the SelectedIndex the constructor sets.
		/// </summary>
		private int m_nChartSelection = 0 ;        
		private System.Windows.Forms.ComboBox cmbChartType;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		//--------Indicators-Study Values---------------------
		public bool m_bIndicators = false ;
		/// <summary>
		/// These indicator values outlive the canvases and are reapplied whenever a new upper
		/// canvas is built or its chart reloads.
		/// </summary>
		private bool m_bIndicatorFlag = false ;
		private int m_nPeriod = 0 ; 
		private int m_nIndicatorType = 0 ;
		private int m_nFormulaIndex = 0 ;
		private string m_strMultiplier = "1";

		/// <summary>
		/// When true, SetData and scrolling fill lblStudyDataValue from the lower canvas's study.
		/// </summary>
		public bool m_bStudyFlag = false ;
		private int m_nStudyType = 0;
		private int m_nStudyPeriod = 0 ; 
		private int m_nLongPeriod = 0 ; 
		private int m_nShortPeriod = 0 ;
		private System.Windows.Forms.Button btnIndicators;
		private System.Windows.Forms.Button btnStudy;
		private System.Windows.Forms.Label lblStudyDataValue;

		public frmChart()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            instance = this;
            // The value 4 equals the initial m_nDuration, so the SelectedIndexChanged handler
            // returns early. This matters because the canvases do not exist yet before Load.
            cmbDuration.SelectedIndex = 4;
            // Index 0 equals m_nChartSelection, so the handler returns before it would rebuild
            // canvases that do not exist yet.
            cmbChartType.SelectedIndex = 0;
            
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
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnZPlus = new System.Windows.Forms.Button();
			this.btnZMinus = new System.Windows.Forms.Button();
			this.btnReset = new System.Windows.Forms.Button();
			this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
			this.btnPrev = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.lblScripNameValue = new System.Windows.Forms.Label();
			this.paTickDetails = new System.Windows.Forms.Panel();
			this.lblClose = new System.Windows.Forms.Label();
			this.lblVolValue = new System.Windows.Forms.Label();
			this.lblLUTValue = new System.Windows.Forms.Label();
			this.lblLUT = new System.Windows.Forms.Label();
			this.lblCloseValue = new System.Windows.Forms.Label();
			this.lblLowValue = new System.Windows.Forms.Label();
			this.lblHighValue = new System.Windows.Forms.Label();
			this.lblOpenValue = new System.Windows.Forms.Label();
			this.lblLow = new System.Windows.Forms.Label();
			this.lblHigh = new System.Windows.Forms.Label();
			this.lblOpen = new System.Windows.Forms.Label();
			this.lblVol = new System.Windows.Forms.Label();
			this.cmbDuration = new System.Windows.Forms.ComboBox();
			this.cmbChartType = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.btnIndicators = new System.Windows.Forms.Button();
			this.btnStudy = new System.Windows.Forms.Button();
			this.lblStudyDataValue = new System.Windows.Forms.Label();
			// 
			// btnClose
			// 
			this.btnClose.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.btnClose.Location = new System.Drawing.Point(122, 254);
			this.btnClose.Size = new System.Drawing.Size(40, 16);
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnZPlus
			// 
			this.btnZPlus.Enabled = false;
			this.btnZPlus.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.btnZPlus.Location = new System.Drawing.Point(2, 254);
			this.btnZPlus.Size = new System.Drawing.Size(32, 16);
			this.btnZPlus.Text = "+";
			this.btnZPlus.Click += new System.EventHandler(this.btnZPlus_Click);
			// 
			// btnZMinus
			// 
			this.btnZMinus.Enabled = false;
			this.btnZMinus.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.btnZMinus.Location = new System.Drawing.Point(206, 254);
			this.btnZMinus.Size = new System.Drawing.Size(32, 16);
			this.btnZMinus.Text = "-";
			this.btnZMinus.Click += new System.EventHandler(this.btnZMinus_Click);
			// 
			// btnReset
			// 
			this.btnReset.Enabled = false;
			this.btnReset.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.btnReset.Location = new System.Drawing.Point(76, 254);
			this.btnReset.Size = new System.Drawing.Size(40, 16);
			this.btnReset.Text = "Reset";
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// hScrollBar1
			// 
			this.hScrollBar1.LargeChange = 108;
			this.hScrollBar1.Location = new System.Drawing.Point(0, 182);
			this.hScrollBar1.Maximum = 108;
			this.hScrollBar1.Size = new System.Drawing.Size(240, 12);
			this.hScrollBar1.Visible = false;
			this.hScrollBar1.ValueChanged += new System.EventHandler(this.hScrollBar1_ValueChanged);
			// 
			// btnPrev
			// 
			this.btnPrev.Enabled = false;
			this.btnPrev.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.btnPrev.Location = new System.Drawing.Point(39, 254);
			this.btnPrev.Size = new System.Drawing.Size(32, 16);
			this.btnPrev.Text = "<<";
			this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
			// 
			// btnNext
			// 
			this.btnNext.Enabled = false;
			this.btnNext.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.btnNext.Location = new System.Drawing.Point(168, 254);
			this.btnNext.Size = new System.Drawing.Size(32, 16);
			this.btnNext.Text = ">>";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// lblScripNameValue
			// 
			this.lblScripNameValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblScripNameValue.ForeColor = System.Drawing.Color.Black;
			this.lblScripNameValue.Location = new System.Drawing.Point(2, 0);
			this.lblScripNameValue.Size = new System.Drawing.Size(238, 14);
			// 
			// paTickDetails
			// 
			this.paTickDetails.Controls.Add(this.lblStudyDataValue);
			this.paTickDetails.Controls.Add(this.lblClose);
			this.paTickDetails.Controls.Add(this.lblVolValue);
			this.paTickDetails.Controls.Add(this.lblLUTValue);
			this.paTickDetails.Controls.Add(this.lblLUT);
			this.paTickDetails.Controls.Add(this.lblCloseValue);
			this.paTickDetails.Controls.Add(this.lblLowValue);
			this.paTickDetails.Controls.Add(this.lblHighValue);
			this.paTickDetails.Controls.Add(this.lblOpenValue);
			this.paTickDetails.Controls.Add(this.lblLow);
			this.paTickDetails.Controls.Add(this.lblHigh);
			this.paTickDetails.Controls.Add(this.lblOpen);
			this.paTickDetails.Controls.Add(this.lblVol);
			this.paTickDetails.Location = new System.Drawing.Point(0, 197);
			this.paTickDetails.Size = new System.Drawing.Size(240, 36);
			this.paTickDetails.Visible = false;
			this.paTickDetails.GotFocus += new System.EventHandler(this.paTickDetails_GotFocus);
			// 
			// lblClose
			// 
			this.lblClose.Font = new System.Drawing.Font("Arial", 7.5F, System.Drawing.FontStyle.Bold);
			this.lblClose.Location = new System.Drawing.Point(172, 0);
			this.lblClose.Size = new System.Drawing.Size(12, 11);
			this.lblClose.Text = "C";
			// 
			// lblVolValue
			// 
			this.lblVolValue.Font = new System.Drawing.Font("Arial", 7.5F);
			this.lblVolValue.Location = new System.Drawing.Point(27, 0);
			this.lblVolValue.Size = new System.Drawing.Size(64, 11);
			// 
			// lblLUTValue
			// 
			this.lblLUTValue.Font = new System.Drawing.Font("Arial", 7.5F);
			this.lblLUTValue.Location = new System.Drawing.Point(27, 11);
			this.lblLUTValue.Size = new System.Drawing.Size(64, 11);
			// 
			// lblLUT
			// 
			this.lblLUT.Font = new System.Drawing.Font("Arial", 7.5F, System.Drawing.FontStyle.Bold);
			this.lblLUT.Location = new System.Drawing.Point(-1, 11);
			this.lblLUT.Size = new System.Drawing.Size(28, 11);
			this.lblLUT.Text = "Date";
			// 
			// lblCloseValue
			// 
			this.lblCloseValue.Font = new System.Drawing.Font("Arial", 7.5F);
			this.lblCloseValue.Location = new System.Drawing.Point(184, 0);
			this.lblCloseValue.Size = new System.Drawing.Size(52, 11);
			// 
			// lblLowValue
			// 
			this.lblLowValue.Font = new System.Drawing.Font("Arial", 7.5F);
			this.lblLowValue.Location = new System.Drawing.Point(184, 12);
			this.lblLowValue.Size = new System.Drawing.Size(52, 11);
			// 
			// lblHighValue
			// 
			this.lblHighValue.Font = new System.Drawing.Font("Arial", 7.5F);
			this.lblHighValue.Location = new System.Drawing.Point(105, 11);
			this.lblHighValue.Size = new System.Drawing.Size(65, 11);
			// 
			// lblOpenValue
			// 
			this.lblOpenValue.Font = new System.Drawing.Font("Arial", 7.5F);
			this.lblOpenValue.Location = new System.Drawing.Point(105, 0);
			this.lblOpenValue.Size = new System.Drawing.Size(65, 11);
			// 
			// lblLow
			// 
			this.lblLow.Font = new System.Drawing.Font("Arial", 7.5F, System.Drawing.FontStyle.Bold);
			this.lblLow.Location = new System.Drawing.Point(173, 12);
			this.lblLow.Size = new System.Drawing.Size(12, 11);
			this.lblLow.Text = "L";
			// 
			// lblHigh
			// 
			this.lblHigh.Font = new System.Drawing.Font("Arial", 7.5F, System.Drawing.FontStyle.Bold);
			this.lblHigh.Location = new System.Drawing.Point(93, 11);
			this.lblHigh.Size = new System.Drawing.Size(12, 11);
			this.lblHigh.Text = "H";
			// 
			// lblOpen
			// 
			this.lblOpen.Font = new System.Drawing.Font("Arial", 7.5F, System.Drawing.FontStyle.Bold);
			this.lblOpen.Location = new System.Drawing.Point(93, 0);
			this.lblOpen.Size = new System.Drawing.Size(12, 11);
			this.lblOpen.Text = "O";
			// 
			// lblVol
			// 
			this.lblVol.Font = new System.Drawing.Font("Arial", 7.5F, System.Drawing.FontStyle.Bold);
			this.lblVol.Location = new System.Drawing.Point(-1, 0);
			this.lblVol.Size = new System.Drawing.Size(28, 11);
			this.lblVol.Text = "Vol";
			// 
			// cmbDuration
			// 
			this.cmbDuration.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.cmbDuration.Items.AddRange(new object[] {
															 "1 min",
															 "5 min",
															 "10 min",
															 "15 min",
															 "1m",
															 "3m",
															 "6m",
															 "1y"});
			this.cmbDuration.Location = new System.Drawing.Point(184, 233);
			this.cmbDuration.Size = new System.Drawing.Size(56, 21);
			this.cmbDuration.SelectedIndexChanged += new System.EventHandler(this.cmbDuration_SelectedIndexChanged);
			// 
			// cmbChartType
			// 
			this.cmbChartType.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.cmbChartType.Items.AddRange(new object[] {
															  "Mountain",
															  "Candle Stick",
															  "Bar"});
			this.cmbChartType.Location = new System.Drawing.Point(93, 233);
			this.cmbChartType.Size = new System.Drawing.Size(64, 21);
			this.cmbChartType.SelectedIndexChanged += new System.EventHandler(this.cmbChartType_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Arial", 7.5F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(65, 236);
			this.label1.Size = new System.Drawing.Size(26, 12);
			this.label1.Text = "Type";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Arial", 7.5F, System.Drawing.FontStyle.Bold);
			this.label2.Location = new System.Drawing.Point(159, 237);
			this.label2.Size = new System.Drawing.Size(22, 12);
			this.label2.Text = "Dur";
			// 
			// btnIndicators
			// 
			this.btnIndicators.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.btnIndicators.Location = new System.Drawing.Point(2, 236);
			this.btnIndicators.Size = new System.Drawing.Size(30, 16);
			this.btnIndicators.Text = "I";
			this.btnIndicators.Click += new System.EventHandler(this.btnIndicators_Click);
			// 
			// btnStudy
			// 
			this.btnStudy.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.btnStudy.Location = new System.Drawing.Point(39, 236);
			this.btnStudy.Size = new System.Drawing.Size(24, 16);
			this.btnStudy.Text = "S";
			this.btnStudy.Click += new System.EventHandler(this.btnStudy_Click);
			// 
			// lblStudyDataValue
			// 
			this.lblStudyDataValue.Font = new System.Drawing.Font("Arial", 7.5F);
			this.lblStudyDataValue.Location = new System.Drawing.Point(1, 24);
			this.lblStudyDataValue.Size = new System.Drawing.Size(238, 11);
			// 
			// frmChart
			// 
			this.ControlBox = false;
			this.Controls.Add(this.btnStudy);
			this.Controls.Add(this.btnIndicators);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmbChartType);
			this.Controls.Add(this.cmbDuration);
			this.Controls.Add(this.paTickDetails);
			this.Controls.Add(this.lblScripNameValue);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.btnPrev);
			this.Controls.Add(this.hScrollBar1);
			this.Controls.Add(this.btnReset);
			this.Controls.Add(this.btnZMinus);
			this.Controls.Add(this.btnZPlus);
			this.Controls.Add(this.btnClose);
			this.Menu = this.mainMenu1;
			this.Text = "Graph";
			this.Load += new System.EventHandler(this.frmChart_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Chart_KeyDown);

		}
		#endregion

		private void btbStart_Click(object sender, System.EventArgs e)
		{
		}

	


		private void LocateScrollBar()
		{
			// Puts the bar directly under both canvases, on the assumption that the lower canvas
			// starts where the upper one ends.
			hScrollBar1.Location = new System.Drawing.Point(0,chartCanvas.Top + chartCanvas.Height + chartCanvas1.Height );
		}

        public frmChart getInstance() 
        {
            return instance;
        }

		private void Chart_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		
		}

		/// <summary>
		/// Both canvases zoom together so their x axes stay aligned. The scroll bar and labels are
		/// then resynced to the new frame.
		/// </summary>
		private void btnZPlus_Click(object sender, System.EventArgs e)
		{
			chartCanvas.zoomIn();		
			chartCanvas1.zoomIn();
			this.SetScrollBar();
			this.SetData();
		}

		private void btnReset_Click(object sender, System.EventArgs e)
		{
			chartCanvas.zoomReset();			
			chartCanvas1.zoomReset();
			this.SetScrollBar();
			this.SetData();
		}

		private void btnZMinus_Click(object sender, System.EventArgs e)
		{
			chartCanvas.zoomOut();
			chartCanvas1.zoomOut();
			SetScrollBar();
			this.SetData();
		}


		private void hScrollBar1_ValueChanged(object sender, System.EventArgs e)
		{
			// The scroll value becomes the slide start for both canvases.
			m_nHorizontalBarShift = hScrollBar1.Value ;
			chartCanvas.SlideFrame(hScrollBar1.Value);						
			chartCanvas1.SlideFrame(hScrollBar1.Value);						
			this.SetData();
			if(m_bStudyFlag)
			{
				// The canvas index is relative to the visible frame, so adding the slide start
				// gives the tick's position in the full data.
				lblStudyDataValue.Text = chartCanvas1.m_objStudy.getStudyInfo(chartCanvas.iIndex + chartCanvas.m_nSlideStartIndex);
			}
			else
			{
				lblStudyDataValue.Text = String.Empty;
			}
		}

		private void SetScrollBar()
		{
			// A frame size of 1 or less leaves the scroll bar exactly as it was.
			if(chartCanvas.m_nFrameSize <= 1)
				return;
			// Example: with 50 points and a frame of 20, the bar shows with LargeChange 20 and
			// Maximum 50. WinForms then caps the reachable Value at 50 - 20 + 1 = 31.
			if(chartCanvas.m_nFrameSize >= chartCanvas.m_objData.Count) 
				hScrollBar1.Visible = false;
			else
				hScrollBar1.Visible = true;
			hScrollBar1.LargeChange = chartCanvas.m_nFrameSize;
			hScrollBar1.Maximum     = chartCanvas.m_objData.Count;
			hScrollBar1.Minimum     = 0;
			hScrollBar1.SmallChange = 1;
			// Value is set after the range so that it falls inside it. A changed value raises
			// ValueChanged, which slides both canvases.
			hScrollBar1.Value       = chartCanvas.m_nIndex;
			
		}
		private void btnPrev_Click(object sender, System.EventArgs e)
		{
			// Only the upper canvas's index moves. The lower canvas keeps its position.
			chartCanvas.MoveToPrevTick(); 
			this.SetData();
			
		}

		private void btnNext_Click(object sender, System.EventArgs e)
		{
			chartCanvas.MoveToNextTick();
			this.SetData();
		}

        public void SetScripTitle(string f_strScripName,TagData f_objTagData)
		{
			lblScripNameValue.Text = f_strScripName;
			// Keeps the instrument, segment and key for later duration requests.
			m_objTagData = f_objTagData;
		}

		public void SetData()
		{
			// The index points into the zoomed data. A null tick returns early and leaves the
			// labels showing the previous tick.
			Tick objTickData = (Tick)chartCanvas.m_objDataZoom.elementAt(chartCanvas.iIndex);
			if(objTickData == null)
				return ;
			lblLUTValue.Text     = objTickData.m_strDateTime;
			lblVolValue.Text     = objTickData.m_nVolume.ToString();
			lblOpenValue.Text    = objTickData.m_nOpen.ToString();
			lblHighValue.Text    = objTickData.m_nHigh.ToString();
			lblLowValue.Text     = objTickData.m_nLow.ToString();
			lblCloseValue.Text   = objTickData.m_nLTP.ToString();
			if(m_bStudyFlag)
			{
				lblStudyDataValue.Text = chartCanvas1.m_objStudy.getStudyInfo(chartCanvas.iIndex + chartCanvas.m_nSlideStartIndex);
			}
			else
			{
				lblStudyDataValue.Text = String.Empty;
			}

		}

		private void chartCanvas_Click(object sender, System.EventArgs e)
		{
			SetData();
		}

		private void frmChart_Load(object sender, System.EventArgs e)
		{
            this.RefreshForm();
		}

        public void RefreshForm() 
        {
            

            try
            {

                // The last argument, 14, leaves room for the scrip name label, which is 14 high at
                // the top.
                chartCanvas = new ChartCanvas(m_nChartSelection, 1, 240, (240 / 2), 1, 14);

                if (m_bIndicatorFlag)
                {
                    chartCanvas.setIndicatorValues(m_bIndicatorFlag, m_nPeriod, m_nIndicatorType, m_nFormulaIndex,
                                                    m_strMultiplier);
                }

                // Placed below the upper canvas by passing its height plus 14, and always built as
                // chart type 4.
                chartCanvas1 = new ChartCanvas(4, 2, 240, (240 / 3) - 30, 1, chartCanvas.Height + 14);

                if (m_bStudyFlag)
                {
                    chartCanvas1.setStudyValues(m_bStudyFlag, m_nStudyType, m_nStudyPeriod, m_nShortPeriod,
                                                m_nLongPeriod);
                }

                // When the canvas has nothing to show, it is never added, and the buttons and tick
                // panel stay disabled or hidden. LocateScrollBar and SetData still run afterwards.
                if (chartCanvas.m_bShow == true)
                {
                    btnZPlus.Enabled = true;
                    btnZMinus.Enabled = true;
                    btnReset.Enabled = true;
                    btnNext.Enabled = true;
                    btnPrev.Enabled = true;
                    this.Controls.Add(chartCanvas);
                    chartCanvas.Show();
                    chartCanvas.Click += new EventHandler(this.chartCanvas_Click);
                    this.Controls.Add(chartCanvas1);
                    chartCanvas1.Show();

                    this.paTickDetails.Visible = true;
                }

                LocateScrollBar();
                this.SetData();
            }
            catch (Exception e)
            {
                // Any failure while building is shown in a message box instead of escaping the
                // Load event.
                MessageBox.Show(e.ToString());
            }


        }

		private void btnClose_Click(object sender, System.EventArgs e)
		{
            Utilities.ShowForm("Market Watch");
			this.Close();
            // The shared reference is cleared only after the form has closed.
            AppConstants.fChart = null;
		}

		private void cmbDuration_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//--------------- Duration ChangeFlag -----------------
			if(m_nDuration == cmbDuration.SelectedIndex)
				return ;
			// Stored before the data check, so a failed reload still records the new duration.
			m_nDuration = cmbDuration.SelectedIndex;
			if(m_objTagData!=null)
				AppConstants.m_objProcessMessage.SendInteractiveChartRequest(m_objTagData.m_nInstrumentId,m_objTagData.m_nSegmentId,m_objTagData.m_strKeyOfData,m_nDuration);
			// When there is no data, the method returns with the canvases still holding the
			// previous duration's data.
			if(AppConstants.m_ChartData == null)
			{
				AppConstants.ShowAlert("No chart data is available for this scrip","MVMP");
				return;
			}
			//--------------- to hide & refresh the studies panel
				if(m_bStudyFlag)
				{
					// The study was computed for the old data, so it is switched off and the panel
					// reset. The user has to choose the study again.
					this.setStudy(false);
					this.refreshStudyPanel();
				}

			//------------- load chartcanvas data-------------
			chartCanvas.iIndex = 0;
			// Both indexes go back to 0 before the reload so they cannot point past the end of a
			// shorter data set.
			chartCanvas1.iIndex = 0;
			chartCanvas.LoadChart();
			chartCanvas1.LoadChart();

			if(m_bIndicatorFlag)
			{
				// Reapplied after LoadChart so the indicator uses the new data.
				chartCanvas.setIndicatorValues(m_bIndicatorFlag,m_nPeriod,m_nIndicatorType,m_nFormulaIndex,m_strMultiplier);
			}
					
			chartCanvas.Refresh();
			chartCanvas1.Refresh();
			SetScrollBar();
		    SetData();		

		}

		private void cmbChartType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(m_nChartSelection == cmbChartType.SelectedIndex)
				return ;
			
			m_nChartSelection = cmbChartType.SelectedIndex;
			// The old canvases are removed first; otherwise the new ones would stack on top of
			// them.
			this.Controls.Remove(chartCanvas);
			this.Controls.Remove(chartCanvas1);			
 
            chartCanvas = new ChartCanvas(m_nChartSelection, 1, 240, (240 / 2), 1, 14);
		
			if(m_bIndicatorFlag)
			{
				chartCanvas.setIndicatorValues(m_bIndicatorFlag,m_nPeriod,m_nIndicatorType,m_nFormulaIndex,m_strMultiplier);
			}	

			chartCanvas1 = new ChartCanvas(4, 2, 240, (240 / 3) - 30, 1, chartCanvas.Height + 14);

			//------------------On/Off Studies panel----------------
			if(m_bStudyFlag)
			{
				chartCanvas1.setStudyValues(m_bStudyFlag,m_nStudyType,m_nStudyPeriod,m_nShortPeriod,m_nLongPeriod);
				// Sets the study drawing area to the canvas size minus margins: 35 in width and 15
				// in height.
				chartCanvas1.m_objStudy.setInitialValues(1,1,1,chartCanvas1.Width - 30 - 5,chartCanvas1.Height - 15,4,4);

				// MACD takes its own plotting path. Both paths cover the full data range, from 0
				// to Count - 1.
				if(chartCanvas1.m_objStudy.getStudiesType() == (int)Studies.MACD)
				{
						chartCanvas1.m_objStudy.getDataToPlotMACD(chartCanvas1.m_objData,0,chartCanvas1.m_objData.Count - 1,chartCanvas1.m_objPlotter.px);						
				}
				else
				{
					chartCanvas1.m_objStudy.getDataToPlot(chartCanvas1.m_objData,0,chartCanvas1.m_objData.Count - 1,chartCanvas1.m_objPlotter.px);						
				}			
			}

			this.Controls.Add(chartCanvas);
			chartCanvas.Show();
			// The Click handler is attached to each new canvas, because the old canvas's
			// subscription stays with the old object.
			chartCanvas.Click += new EventHandler(this.chartCanvas_Click);
			this.Controls.Add(chartCanvas1);
			chartCanvas1.Show();
			SetScrollBar();
			this.SetData();
			
		}


		private void paTickDetails_GotFocus(object sender, System.EventArgs e)
		{
		
		}

		private void btnIndicators_Click(object sender, System.EventArgs e)
		{
			// Opens the settings form preloaded with the current values. Both canvases are then
			// zoomed back to the full range.
			frmIndicators objfrmIndicators = new frmIndicators();
			objfrmIndicators.LoadIndicators(m_nPeriod,m_nIndicatorType,m_nFormulaIndex,m_strMultiplier);
			objfrmIndicators.Show();
			chartCanvas.zoomReset();			
			chartCanvas1.zoomReset();
			SetScrollBar();
			this.SetData();
		}

		public void setIndicators(bool f_bOnOff)
		{
			m_bIndicators = f_bOnOff;
			chartCanvas.Refresh();
		}
		public void setStudy(bool f_bOnOff)
		{
			m_bStudyFlag = f_bOnOff;

		}
		public void refreshStudyPanel()
		{
			// Turns the study off on the lower canvas and returns its plotter to type 4, the type
			// it is built with.
			chartCanvas1.setStudyFlag(false);
			chartCanvas1.m_objPlotter.TypeOfChart(4);
			chartCanvas1.Refresh();
		}
		/// <summary>
		/// Stores every value so rebuilt canvases can reuse them. The canvas receives them only
		/// when the flag is true, so turning the indicator off just stores false and repaints.
		/// </summary>
		public void setIndicatorValues(bool f_bIndicatorFlag,int f_nPeriod, int f_nIndicatorType, int f_nFormulaIndex, string f_strMultiplier)
		{
			m_bIndicatorFlag = f_bIndicatorFlag;
			m_nPeriod = f_nPeriod; 
			m_nIndicatorType = f_nIndicatorType;
			m_nFormulaIndex = f_nFormulaIndex;
			m_strMultiplier = f_strMultiplier;

			if(m_bIndicatorFlag)
			{
				chartCanvas.setIndicatorValues(m_bIndicatorFlag,m_nPeriod,m_nIndicatorType,m_nFormulaIndex,m_strMultiplier);
			}
			chartCanvas.Refresh();
		}
		private void btnStudy_Click(object sender, System.EventArgs e)
		{
				frmStudies objfrmStudies = new frmStudies();
				objfrmStudies.LoadStudies(m_nStudyType,m_nStudyPeriod,m_nShortPeriod,m_nLongPeriod);
				objfrmStudies.Show();
				chartCanvas.zoomReset();			
				chartCanvas1.zoomReset();
				SetScrollBar();
				this.SetData();
			
		}

		public void setStudiesValues(bool f_bStudyFlag, int f_nStudyType,int f_nStudyPeriod,int f_nShortPeriod,int f_nLongPeriod)
		{
			m_bStudyFlag = f_bStudyFlag;
			m_nStudyType = f_nStudyType;
			m_nStudyPeriod = f_nStudyPeriod;
			m_nShortPeriod = f_nShortPeriod;
			m_nLongPeriod = f_nLongPeriod; 
			
				// Recomputes the study over the whole data set in the same way as a chart type
				// change. When the flag is false, only the repaint happens.
				if(m_bStudyFlag)
				{
					chartCanvas1.setStudyValues(m_bStudyFlag,m_nStudyType,m_nStudyPeriod,m_nShortPeriod,m_nLongPeriod);
					chartCanvas1.m_objStudy.setInitialValues(1,1,1,chartCanvas1.Width - 30 - 5,chartCanvas1.Height - 15,4,4);
					if(chartCanvas1.m_objStudy.getStudiesType() == (int)Studies.MACD)
					{
						chartCanvas1.m_objStudy.getDataToPlotMACD(chartCanvas1.m_objData,0,chartCanvas1.m_objData.Count - 1,chartCanvas1.m_objPlotter.px);						
					}
					else
					{
						chartCanvas1.m_objStudy.getDataToPlot(chartCanvas1.m_objData,0,chartCanvas1.m_objData.Count - 1,chartCanvas1.m_objPlotter.px);						
					}
				}
			chartCanvas1.Refresh();
		}

	}
}
