/*
 * Computes one chart indicator at a time over a vector of Tick bars and paints it over the price
 * chart. The caller configures it with the setters, then runs the Prepare method that matches the
 * indicator type (0 moving average, 1 pivot points, 2 super trend). Next it calls getDataToPlot
 * with the visible range and price scale, and finally paintIndicator. The Prepare methods fill
 * m_nTotalTicks with one value per bar, indexed like the chart's data vector. m_objPaintingTicks,
 * which is what gets drawn, is filled by getDataToPlot for types 0 and 2 and by
 * PreparePivotPointData for type 1.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
namespace SOLRILIN
{
   ///<summary>
	/// Computes and paints the chart indicators: moving average, super trend and pivot points.
	///</summary>
	public class Indicators
	{


		/// <summary>
		/// One value per input bar. A 0 means no value yet and is turned into Y -1 by getDataToPlot
		/// instead of being scaled.
		/// </summary>
		private float [] m_nTotalTicks;
		/// <summary>
		/// Points handed to the chart generator: DataToPlotted objects for types 0 and 2, and Tick
		/// objects holding pivot levels for type 1.
		/// </summary>
		private Vector m_objPaintingTicks;
		private float m_nMax;
		private float m_nMin;
		private int	m_nXCordinate;
		private int	m_nYcordinate;
		/// <summary>
		/// Per-bar color for the super trend line: green for up-trend bars and red for down-trend
		/// bars. Only PrepareSuperTrendData fills it.
		/// </summary>
		private Color [] m_nColorArray;
        private ChartGenerator m_objChartGenerator;

        /// <summary>
        /// Horizontal step in pixels between consecutive plotted points.
        /// </summary>
        private float m_nPx = 0;
        private int m_nStartIndex = 0;
        private int m_nEndIndex = 0;

        private int m_nIndicatorType = 0; // 0-Moving Average
        private int m_nTypeOfChart = 3;   // Default one is Line Chart
        

        private int m_nHeight = 120;
        private int m_nWidth = 205;
        private int m_nPeriod = 9;      // Default one is 9 Periods
        private int m_nFormulaIndex = 0;  // By default one is LTP
        private string m_strMultiplier = "";
        private float m_nMultiplier = 1;


        /// <summary>
        /// Trend state shared by UpTrendComputation and DownTrendComputation. m_bSuperTrendFlag
        /// picks which one runs for the next bar, and m_bTrendFirstValueFlag makes the next call
        /// start a fresh band instead of ratcheting the old one. These are fields that
        /// PrepareSuperTrendData does not reset, so their values carry over between runs.
        /// </summary>
        private float m_nSuperTrendAggregated = 0;  // Supper Trend aggregated valued to decriment and finalize the super trend.
        private bool m_bSuperTrendFlag = true;
        private bool m_bTrendFirstValueFlag = true;



      /// <summary>
		/// Constructor
		/// </summary>
		public Indicators()
		{
            m_objChartGenerator = new ChartGenerator();

		}

        /// <summary>
        /// SET the required params
        /// </summary>
        /// <param name="f_nXCordinate"></param>
        /// <param name="f_nYCordinate"></param>
        /// <param name="f_nWidth"></param>
        /// <param name="f_nHeight"></param>
        public void setInitialValues(int f_nXCordinate, int f_nYCordinate, int f_nWidth, int f_nHeight)
        {
            m_nXCordinate = f_nXCordinate;
            m_nYcordinate = f_nYCordinate;
            m_nWidth = f_nWidth;
            m_nHeight = f_nHeight;
        }

        /// <summary>
        /// Set the Period of this MA
        /// </summary>
        /// <param name="f_nPeriod"></param>
        public void setPeriod(int f_nPeriod)
        {
            m_nPeriod = f_nPeriod;
        }

        public int getPeriod()
        {
            return m_nPeriod;
        }
        /// <summary>
        /// Set the type of this Indicator
        /// </summary>
        /// <param name="f_nTypeOfChart"></param>
        public void setTypeOfChart(int f_nTypeOfChart)
        {
            m_nTypeOfChart = f_nTypeOfChart;
        }



        /// <summary>
        /// Set the Indicator Type of Selected Indicator Chart
        /// </summary>
        /// <param name="f_nIndicatorType"></param>
        public void setIndicatorType(int f_nIndicatorType)
        {
            m_nIndicatorType = f_nIndicatorType;
        }

        /// <summary>
        /// Gets the Indicator Type
        /// </summary>
        /// <returns></returns>
        public int getIndicatorType()
        {
            return m_nIndicatorType;
        }


        /// <summary>
        /// Set the type of the formula for  calculate the Moving Average
        /// </summary>
        /// <param name="f_nFormulaIndex"></param>
        public void setFormulaIndex(int f_nFormulaIndex)
        {
            m_nFormulaIndex = f_nFormulaIndex;
        }

        /// <summary>
        /// The text is stored before it is parsed. If parsing throws, the exception is swallowed,
        /// m_strMultiplier holds the new text and m_nMultiplier keeps its previous number, so
        /// getMultiplier and the painted label can differ.
        /// </summary>
        public void setMultiplier(string f_strMultiplier)
        {
            try
            {
                m_strMultiplier = f_strMultiplier;
                m_nMultiplier = (float)Convert.ToDouble(f_strMultiplier);

            }
            catch (Exception)
            {

            }
        }

        public string getMultiplier()
        {
            return m_strMultiplier;
        }

        /// <summary>
        /// Perform the Moving Average
        /// </summary>
        /// <param name="f_objData"></param>
        public void PrepareMovingAverageData(Vector f_objData)
        {
            // Simple moving average over m_nPeriod bars, kept as a running sum: each bar's price
            // is added and, once the window is full, the price m_nPeriod bars back is subtracted.
            // Example with period 3 and closes 10, 11, 12, 13: the sums 10, 21, 33, 36 give 0, 0,
            // 11, 12, because bars before index period-1 are forced to 0.
            int nCount = f_objData.size();
            if(m_nTotalTicks!=null)
                m_nTotalTicks = null;
            m_nTotalTicks = new float[nCount];

            // With no more bars than the period, the array is left all zeros, which getDataToPlot
            // plots as Y -1 for every bar.
            if (nCount <= m_nPeriod)
                return;

            float fAggregate = 0;
            for (int nIndex = 0; nIndex < nCount; nIndex++)
            {
                // A formula index outside 0 to 3 matches no case, so the sum stays 0 and every
                // value is 0.
                switch (m_nFormulaIndex)
                {
                    case 0: // Close price
                        fAggregate = fAggregate + ((Tick)f_objData.elementAt(nIndex)).m_nLTP;
                        if (nIndex > (m_nPeriod - 1))
                        {
                            float f = ((Tick)f_objData.elementAt(nIndex - m_nPeriod)).m_nLTP;
                            fAggregate = fAggregate - f;
                        }
                        break;

                    case 1: // Open Price
                        fAggregate = fAggregate + ((Tick)f_objData.elementAt(nIndex)).m_nOpen;
                        if (nIndex > (m_nPeriod - 1))
                        {
                            float f = ((Tick)f_objData.elementAt(nIndex - m_nPeriod)).m_nOpen;
                            fAggregate = fAggregate - f;
                        }
                        break;

                    case 2: // High Price
                        fAggregate = fAggregate + ((Tick)f_objData.elementAt(nIndex)).m_nHigh;
                        if (nIndex > (m_nPeriod - 1))
                        {
                            float f = ((Tick)f_objData.elementAt(nIndex - m_nPeriod)).m_nHigh;
                            fAggregate = fAggregate - f;
                        }
                        break;
                    case 3: // Low Price
                        fAggregate = fAggregate + ((Tick)f_objData.elementAt(nIndex)).m_nLow;
                        if (nIndex > (m_nPeriod - 1))
                        {
                            float f = ((Tick)f_objData.elementAt(nIndex - m_nPeriod)).m_nLow;
                            fAggregate = fAggregate - f;
                        }
                        break;
                }


                float nValue = fAggregate / m_nPeriod;
                // At index period-1 the window is exactly full, so that bar gets the first real
                // average.
                if (nIndex < (m_nPeriod - 1))
                    nValue = 0;
                
                m_nTotalTicks[nIndex] = nValue;
            }
        }

        /// <summary>
        /// Super trend: a Wilder-smoothed average true range (ATR) sets a band around each bar's
        /// (high+low)/2, offset by ATR times the absolute multiplier. The band below price holds
        /// during an up-trend and the band above price during a down-trend, and a close that
        /// crosses the band flips the trend. Bars before index m_nPeriod stay 0 and green.
        /// </summary>
        public void PrepareSuperTrendData(Vector f_objData)
        {
            int nCount = f_objData.size();
            if (m_nTotalTicks != null)
                m_nTotalTicks = null;
            m_nTotalTicks = new float[nCount];
            m_nColorArray = new Color[nCount];

            // When there are not more bars than the period, the method returns with zero values
            // and the colors left unset.
            if (nCount <= m_nPeriod)
                return;
            m_nTotalTicks[0] = 0;
            m_nColorArray[0]=AppConstants.m_objColorGreen;

            float fATRAggregate = 0;
            float fTrueRange = 0;
            float fATR = 0;
            float fMedianPrice = 0;
            float fLTP = 0;

            // Calculating first ATR with simple moving average method

            for (int nIndex = 1; nIndex < m_nPeriod; nIndex++)
            {
                m_nTotalTicks[nIndex] = 0;
                m_nColorArray[nIndex]=AppConstants.m_objColorGreen;
                Tick objTick=(Tick)f_objData.elementAt(nIndex);
                float fPrevClose = ((Tick)f_objData.elementAt(nIndex - 1)).m_nLTP;

                // Seed ATR: the true range of bars 1 to period-1 is summed, each range being the
                // largest of high-low, |high-previous close| and |low-previous close|. The sum is
                // then averaged over period-1 bars.
                fATRAggregate = fATRAggregate + Math.Max(Math.Max(Math.Abs(objTick.m_nHigh - objTick.m_nLow), Math.Abs(objTick.m_nHigh - fPrevClose)), Math.Abs(objTick.m_nLow - fPrevClose));
            }
            // With period 1 the seed loop never runs and the seed stays 0, and the division by
            // period-1 is skipped to avoid dividing by zero.
            if(m_nPeriod!=1)
                fATRAggregate = fATRAggregate / (m_nPeriod -1);
            
            for (int nIndex = m_nPeriod; nIndex < nCount; nIndex++)
            {
                Tick objTick=(Tick)f_objData.elementAt(nIndex);
                float fPrevClose = ((Tick)f_objData.elementAt(nIndex - 1)).m_nLTP;
                fTrueRange = Math.Max(Math.Max(Math.Abs(objTick.m_nHigh - objTick.m_nLow), Math.Abs(objTick.m_nHigh - fPrevClose)), Math.Abs(objTick.m_nLow - fPrevClose));
                // Wilder smoothing: ATR = (TR + previous ATR × (period-1)) / period. Example with
                // period 3, previous ATR 2 and TR 5: (5 + 4) / 3 = 3.
                fATR = ((fTrueRange) + (fATRAggregate * (m_nPeriod - 1))) / (m_nPeriod);
                fATRAggregate = fATR;

                fMedianPrice = (objTick.m_nHigh + objTick.m_nLow) / 2;
                fLTP = objTick.m_nLTP;

               // The flag decides which band this bar is tested against; either method may hand
               // the same bar to the other.
               if (m_bSuperTrendFlag)
                   UpTrendComputation(fLTP, fMedianPrice, fATR, nIndex);
               else
                   DownTrendComputation(fLTP, fMedianPrice, fATR, nIndex);
            }
        }


        /// <summary>
        /// Lower band = median - ATR × |multiplier|, for example 100 - 2 × 3 = 94. After its first
        /// value the band only ratchets upward, so with a previous band of 95 it stays 95. A close
        /// below the band flips the trend, and DownTrendComputation handles this same bar with a
        /// fresh band. The recursion stops after at most one more flip, because a close cannot lie
        /// both under median-offset and over median+offset.
        /// </summary>
        public void UpTrendComputation(float f_nLTP, float f_nMedianPrice, float f_nATR, int f_nCounter)
        {
            float fUpTrendValue = f_nMedianPrice - (f_nATR * Math.Abs(m_nMultiplier));
           
            if (m_bTrendFirstValueFlag)
            {
                m_nSuperTrendAggregated = fUpTrendValue;
                m_bTrendFirstValueFlag = false;
            }
            else
            {
                if (m_nSuperTrendAggregated < fUpTrendValue)
                    m_nSuperTrendAggregated = fUpTrendValue;
            }
            
            if (f_nLTP < m_nSuperTrendAggregated)
            {
                m_bSuperTrendFlag = false;
                m_bTrendFirstValueFlag = true;
                DownTrendComputation(f_nLTP, f_nMedianPrice, f_nATR, f_nCounter);
                return;
            }
        
            // The bar keeps the up-trend band and is colored green.
            m_nTotalTicks[f_nCounter] = m_nSuperTrendAggregated;
            m_nColorArray[f_nCounter] = AppConstants.m_objColorGreen;
        }

        /// <summary>
        /// Mirror of UpTrendComputation: the upper band = median + ATR × |multiplier| only ratchets
        /// downward. A close above it flips to an up-trend for the same bar, and down-trend bars
        /// are stored red.
        /// </summary>
        public void DownTrendComputation(float f_nLTP, float f_nMedianPrice, float f_nATR, int f_nCounter)
        {
            float fDowntrendValue = f_nMedianPrice + (f_nATR * Math.Abs(m_nMultiplier));
            if (m_bTrendFirstValueFlag)
            {
                m_nSuperTrendAggregated = fDowntrendValue;
                m_bTrendFirstValueFlag = false;
            }
            else
            {
                if (m_nSuperTrendAggregated > fDowntrendValue)
                    m_nSuperTrendAggregated = fDowntrendValue;
            }

            if (f_nLTP > m_nSuperTrendAggregated)
            {
                m_bSuperTrendFlag = true;
                m_bTrendFirstValueFlag = true;
                UpTrendComputation(f_nLTP, f_nMedianPrice, f_nATR, f_nCounter);
                return;
            }
   
            m_nTotalTicks[f_nCounter] = m_nSuperTrendAggregated;
            m_nColorArray[f_nCounter] = AppConstants.m_objColorRed;
   
        }
        /// <summary>
        /// Classic pivot levels for each bar, taken from the previous bar's high, low and close,
        /// plus the current open for formulas 1 and 2. Example for formula 0 with H 110, L 90, C
        /// 100: P 100, R1 110, R2 120, S1 90, S2 80.
        /// </summary>
        public void PreparePivotPointData(Vector f_objData)
        {
            int nCount = f_objData.size();
            // Left all zeros; allocating it lets paintIndicator get past its empty-array check for
            // this type.
            m_nTotalTicks = new float[nCount];

            // Starts m_objPaintingTicks fresh. getDataToPlot does not refill it for type 1, so
            // these Ticks are what gets painted.
            ClearPaintingTicks();

            string strDate=((Tick)f_objData.elementAt(0)).m_strDateTime;
            Tick objTickTemp = new Tick(0, 0, 0, 0, 0, 0, 0, strDate);

            // Bar 0 has no previous bar, so its entry holds zero levels and only carries the date.
            m_objPaintingTicks.Add(objTickTemp);
            for (int nIndex = 1; nIndex < nCount; nIndex++)
            {
                float fClosingPrice= ((Tick)f_objData.elementAt(nIndex - 1)).m_nLTP;
                float fOpenPrice = ((Tick)f_objData.elementAt(nIndex)).m_nOpen;

                float fHigh    = ((Tick)f_objData.elementAt(nIndex - 1)).m_nHigh;
                float fLow    = ((Tick)f_objData.elementAt(nIndex - 1)).m_nLow;
                strDate = ((Tick)f_objData.elementAt(nIndex)).m_strDateTime;



                float nPVT = 0;
                // A formula index above 2 leaves the pivot at 0.
                switch (m_nFormulaIndex)
                {
                    case 0: // P=(H+L+C)/3
                        nPVT = ( fHigh +  fLow + fClosingPrice) / 3;
                        break;
                    case 1: // P=(H+L+C+O)/4
                        nPVT = (fHigh + fLow + fClosingPrice + fOpenPrice) / 4;
                        break;
                    case 2: // P=(H+L+O)/3
                        nPVT = (fHigh + fLow + fOpenPrice) / 3;
                        break;
                }

                  float fR1 = ((2 * nPVT) - fLow);
                  float fR2 = nPVT + (fHigh - fLow);
                  float fS1 = ((2 * nPVT) - fHigh);
                  float fS2 = nPVT - (fHigh - fLow);



                // paintPivotPoint shows m_nLTP as the pivot, m_nOpen as R1, m_nHigh as R2, m_nLow
                // as S1 and m_nPreviousClose as S2, so the argument order here must line up with
                // those fields.
                objTickTemp = new Tick(0, nPVT, fR1, fR2, fS1, fS2, 0, strDate);
                m_objPaintingTicks.Add(objTickTemp);
            }


        }

        /// <summary>
        /// Get the base data (Y) for the selected primary indicator
        /// </summary>
        /// <param name="f_nMax"></param>
        /// <param name="f_nMin"></param>
        /// <param name="f_nStartIndex"></param>
        /// <param name="f_nEndIndex"></param>
        /// <param name="f_nPx"></param>
        public void getDataToPlot(float f_nMax, float f_nMin, float f_nStartIndex, float f_nEndIndex, float f_nPx)
        {
            // Converts the visible slice of m_nTotalTicks into pixel points for types 0 and 2. Y =
            // height / (max - min) × (value - min); with height 120, max 110, min 90 and value
            // 100, the factor is 6 and Y is 60. X starts at one step of f_nPx and grows by f_nPx
            // per bar.
            try
            {
                m_nPx = f_nPx;
                m_nStartIndex = (int)f_nStartIndex;
                m_nEndIndex = (int)f_nEndIndex;

                m_nMax = 0;
                m_nMin = 0;

                switch (m_nIndicatorType)
                {
                    case 0:
                    case 2:
                        ClearPaintingTicks();
                        if (m_nTotalTicks == null || m_nTotalTicks.Length == 0)
                            return;

                        m_nMax = f_nMax;
                        m_nMin = f_nMin;
                        float fCounter = 0;
                        float factor = (m_nHeight) / (m_nMax - m_nMin);
                        // The end index is inclusive and must lie within m_nTotalTicks. An
                        // out-of-range index throws, and the catch below ends the method silently
                        // before start and end are reset.
                        for (int nIndex = m_nStartIndex; nIndex <= m_nEndIndex; nIndex++)
                        {
                            fCounter = fCounter + m_nPx;
                            float nIndicatorValue = m_nTotalTicks[nIndex];
                            float nIndicatorY = 0;

                            if (nIndicatorValue == 0)
                            {
                                nIndicatorY = -1;
                            }
                            else
                            {
                                nIndicatorY = factor * (nIndicatorValue - m_nMin);
                            }
                            // Setting actual plotting data grain position
                            DataToPlotted objDTP = new DataToPlotted(null, fCounter, nIndicatorY);
                            m_objPaintingTicks.Add(objDTP);
                        }
                        break;
                    // Pivot points keep the Ticks from PreparePivotPointData; only the start and
                    // end indices below are reset.
                    case 1:
                        break;
                }

                // m_objPaintingTicks now holds only the visible slice, so start and end are set to
                // cover all of it before paintIndicator passes them to the chart generator.
                m_nStartIndex = 0;
                m_nEndIndex = m_objPaintingTicks.size();
            }
            catch (Exception)
            {

            }
            
        }

        ///<summary>
        ///clear the  all contents in vector m_objPaintingTicks
        ///</summary>
        private void ClearPaintingTicks()
        {
            // The old vector is cleared in place before being dropped, so any other holder of that
            // same vector also sees it empty.
            if (m_objPaintingTicks != null)
            {
                m_objPaintingTicks.Clear();
                m_objPaintingTicks = null;
            }
            m_objPaintingTicks = new Vector();
        }

        /// <summary>
        /// Stores the caller's vector reference itself and bypasses getDataToPlot, so later changes
        /// to that vector show up in what is painted.
        /// </summary>
        public void SetTicksData(Vector f_objTicks)
        {
            m_objPaintingTicks = f_objTicks;
        }

        /// <summary>
        /// Draws only when m_nTotalTicks holds data. Types 0 and 2 draw only when the chart type is
        /// 3 (line); other chart types draw nothing. Type 1 draws only the pivot text box.
        /// </summary>
        public void paintIndicator(Graphics g, Font f, int f_nStartIndex, int f_nIndex)
        {
            if (m_nTotalTicks == null || m_nTotalTicks.Length == 0)
                return;

            if (m_nIndicatorType == 0)
            {
                switch (m_nTypeOfChart)
                {
                    case 3: // Line
                         m_objChartGenerator.LineChartGenerator(g, m_objPaintingTicks, m_nWidth + m_nXCordinate, m_nHeight + m_nYcordinate, m_nStartIndex, m_nEndIndex);
                         paintIndicatorValue(g, f);
                        break;
               }
            }
            else if (m_nIndicatorType == 1)
            {
                paintPivotPoint(g, f, f_nIndex);
            }

            // A separate if rather than else-if. Type 2 matches neither earlier branch, so the
            // result is the same.
            if (m_nIndicatorType == 2)
            {
                switch (m_nTypeOfChart)
                {
                    case 3: // Line
                        m_objChartGenerator.LineChartGeneratorForSuperTrend(g, m_objPaintingTicks, m_nWidth + m_nXCordinate, m_nHeight + m_nYcordinate, m_nStartIndex, m_nEndIndex, m_nColorArray, f_nStartIndex);
                        paintIndicatorValue(g, f);
                        break;
                }
            }
        }

        // For Displaying Primary Indicator Value
        private void paintIndicatorValue(Graphics g, Font f)
        {
            // Finds the bar in the chart's full data vector whose date text equals that of the
            // zoomed bar at the canvas's iIndex, then prints this indicator's value at that
            // position. For this to work, m_nTotalTicks must be indexed like
            // chartCanvas.m_objData. Labels look like MA[9]: value or ST[3,10]: value, and nothing
            // is drawn when no date matches.
            string strDisplay = string.Empty;
            if (m_nIndicatorType == 0)
            {
                strDisplay = "MA[" + m_nPeriod.ToString() + "]: ";
                 
            }
            if (m_nIndicatorType == 2)
            {
                strDisplay = "ST[" + m_nMultiplier.ToString() + "," + m_nPeriod.ToString() + "]: ";
               
            }

            float fFontHeight;
            fFontHeight = fFontHeight =g.MeasureString("A", f).Height;

            Vector vector = AppConstants.fChart.chartCanvas.m_objData;
            for (int i = 0; i < vector.Count; i++)
            {
                if (((Tick)AppConstants.fChart.chartCanvas.m_objDataZoom.elementAt(AppConstants.fChart.chartCanvas.iIndex)).m_strDateTime.Equals(((Tick)vector[i]).m_strDateTime))
                {
                     int nPositionY=1;
                     int nPositionX = 5;
                     // A white box 100 px wide and one text line high is filled first so the label
                     // stays readable over the chart.
                     g.FillRectangle(AppConstants.m_objBrushWhite, 0, nPositionY, 100, (int)(fFontHeight));
                     g.DrawString(strDisplay + getAverageLTP(i), f, AppConstants.m_objBrushBlack, nPositionX, (nPositionY + (fFontHeight) * 0));
                    break;
                }
            }
        }

        /// <summary>
        /// Finds the pivot Tick whose date text equals the zoomed bar's date and prints its five
        /// levels in a five-line white box at the top left. Matching is by date text, so the pivot
        /// vector and the chart data must use the same date format.
        /// </summary>
        private void paintPivotPoint(Graphics g, Font f, int f_nIndex)
        {
            float fFontHeight;
            fFontHeight = fFontHeight = g.MeasureString("A", f).Height;

            f_nIndex = AppConstants.fChart.chartCanvas.iIndex + AppConstants.fChart.chartCanvas.m_nIndex;
            for (int i = 0; i <  m_objPaintingTicks.Count; i++)
            {
                if (((Tick)AppConstants.fChart.chartCanvas.m_objDataZoom.elementAt(AppConstants.fChart.chartCanvas.iIndex)).m_strDateTime.Equals(((Tick)m_objPaintingTicks.elementAt(i)).m_strDateTime))
                {
                    string strDateTime = ((Tick)m_objPaintingTicks.elementAt(i)).m_strDateTime;

                    string strPivotPoint = ((Tick)m_objPaintingTicks.elementAt(i)).m_nLTP.ToString();
                    string strR1 = ((Tick)m_objPaintingTicks.elementAt(i)).m_nOpen.ToString();
                    string strR2 = ((Tick)m_objPaintingTicks.elementAt(i)).m_nHigh.ToString();
                    string strS1 = ((Tick)m_objPaintingTicks.elementAt(i)).m_nLow.ToString();
                    string strS2 = ((Tick)m_objPaintingTicks.elementAt(i)).m_nPreviousClose.ToString();


                    int nPositionY = 1;
                    int nPositionX = 5;
                    g.FillRectangle(AppConstants.m_objBrushWhite, 0, nPositionY, 90, (int)fFontHeight*5);
                    g.DrawString("Pvt: " + strPivotPoint, f, AppConstants.m_objBrushBlack, nPositionX, (nPositionY + (fFontHeight )*0));
                    g.DrawString("R1 : " + strR1, f, AppConstants.m_objBrushBlack, nPositionX, (nPositionY + (fFontHeight) * 1));
                    g.DrawString("R2 : " + strR2, f, AppConstants.m_objBrushBlack, nPositionX, (nPositionY + (fFontHeight) * 2));
                    g.DrawString("S1 : " + strS1, f, AppConstants.m_objBrushBlack, nPositionX, (nPositionY + (fFontHeight) * 3));
                    g.DrawString("S2 : " + strS2, f, AppConstants.m_objBrushBlack, nPositionX, (nPositionY + (fFontHeight) * 4));
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the raw float as text with default formatting; the index must lie within
        /// m_nTotalTicks.
        /// </summary>
        public string getAverageLTP(int f_nIndex)
        {
            float nValue=m_nTotalTicks[f_nIndex];
            return nValue.ToString();
        }
	}
}
