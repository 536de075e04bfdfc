/*
 * Computes study series from a Vector of Tick objects, turns a visible window of each into pixel
 * points, and draws those points with ChartGenerator and a pair of axes. The series are: volume
 * with rise/fall colors, MACD with signal and histogram, the difference of two simple moving
 * averages, mean absolute deviation, and RSI. Callers first give the plot rectangle and the
 * periods, then call prepareStudiesData. For MACD they then call getDataToPlotMACD, and for the
 * other studies getDataToPlot; paintStudies comes last. The prepare methods fill float arrays and
 * a value range. The plot methods read those fields, scale them into DataToPlotted vectors and set
 * the axes, which paintStudies then draws. getStudyInfo and the value getters read the same arrays
 * by tick index.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

namespace SOLRILIN
{
    public class Studies
    {
        /// <summary>
        /// Alias of the MACD type code, the same value that prepareStudiesData and paintStudies
        /// switch on.
        /// </summary>
        public const int MACD = AppConstants.ST_MACD_LY;

        // axes information
        private CYAxis m_objYAxis;
        private CXAxis m_objXAxis;

        /// <summary>
        /// Draws histogram and line series from the DataToPlotted vectors that the plot methods
        /// build.
        /// </summary>
        ChartGenerator m_objChartGenerator = new ChartGenerator();

        /// <summary>
        /// Horizontal pixels per tick. Each point's x is a running sum of this value, so the first
        /// point sits at m_nPx and not at 0.
        /// </summary>
        private float m_nPx = 0f;

        /// <summary>
        /// Range handed to ChartGenerator. The plot methods set it to 0 and to the number of
        /// points, so it indexes the painting vectors, not the input data.
        /// </summary>
        private int m_nStartIndex = 0;
        private int m_nEndIndex = 0;


        /// <summary>
        /// Defaults are 12, 26 and 9. The short and long periods drive MACD and the moving-average
        /// difference, and m_nPeriod drives the MACD signal, deviation and RSI. For RSI,
        /// paintStudies also draws the short and long values as horizontal guide levels.
        /// </summary>
        private int m_nShortPeriod = 12;
        private int m_nLongPeriod = 26;
        private int m_nPeriod = 9;

        /// <summary>
        /// Picks which prepare and paint branch runs; the default is volume.
        /// </summary>
        private int m_nStudiesType = AppConstants.ST_VOLUME;

        /// <summary>
        /// Point vectors rebuilt by ClearPaintingTicks and filled by a plot method. Only
        /// getDataToPlotMACD fills the signal and histogram vectors.
        /// </summary>
        private Vector m_objPaintingMACDTicks;
        private Vector m_objMACDSignalTicks;
        private Vector m_objMACDHistogramTicks;
        /// <summary>
        /// Value range used to scale heights and label the Y axis. The prepare methods set it over
        /// the whole series, and getDataToPlot recomputes it for the visible window.
        /// </summary>
        private float m_nMax = 0f;
        private float m_nMin = 0f;
        private int m_nHeight = 0;
        private int m_nWidth = 0;

        /// <summary>
        /// Y-axis mode passed to paintYAxis; the value 2 also makes getDataToPlot put the zero line
        /// at height 0.
        /// </summary>
        private int m_nYAxisData;
        private int m_nXCordinate;
        private int m_nYcordinate;
        private int m_nUnitsForX;
        private int m_nUnitsForY;
        /// <summary>
        /// Read from the first input tick only and passed on to the Y axis labels.
        /// </summary>
        private int m_nDivisionFactor = 0;

        /// <summary>
        /// Pixel height of the value 0, measured up from the bottom of the plot; it serves as the
        /// histogram baseline.
        /// </summary>
        private float m_nZeroPoint = 0f;

        private StringBuilder strStudyInfo = null;

        /// <summary>
        /// Main series with one entry per input tick, so an index into the input Vector is also an
        /// index here.
        /// </summary>
        private float[] m_nTotalTicks = null;
        /// <summary>
        /// Holds the MACD signal line, or the short moving average for the average-difference
        /// study.
        /// </summary>
        private float[] m_nSignalTicks = null;
        /// <summary>
        /// Holds the MACD histogram, or the long moving average for the average-difference study.
        /// </summary>
        private float[] m_nHistogramTicks = null;
        /// <summary>
        /// One color per tick, read by ChartGenerator for histogram bars and for the MACD signal
        /// line.
        /// </summary>
        private Color[] m_nColorTicks = null;

        private Font f = new Font("Tahoma", 7.5f, FontStyle.Regular);

        /// <summary>
        /// constructor to create object
        /// </summary>
        public Studies()
        {
            // The axes must exist before setInitialValues passes the plot rectangle to them.
            m_objYAxis = new CYAxis();
            m_objXAxis = new CXAxis();
            strStudyInfo = new StringBuilder();
        }

        /// <summary>
        /// set initial values
        /// </summary>
        /// <param name="f_nYAxisData"></param>
        /// <param name="f_nXCordinate"></param>
        /// <param name="f_nYCordinate"></param>
        /// <param name="f_nWidth"></param>
        /// <param name="f_nHeight"></param>
        /// <param name="f_nNoOfUnitsForX"></param>
        /// <param name="f_nNoOfUnitsForY"></param>
        public void setInitialValues(int f_nYAxisData, int f_nXCordinate, int f_nYCordinate, int f_nWidth, int f_nHeight, int f_nNoOfUnitsForX, int f_nNoOfUnitsForY)
        {
            // Both axes get the same rectangle. The stored corner and size are added together
            // later, so every series is drawn with its bottom at m_nYcordinate + m_nHeight.
            m_objYAxis.setInitialValue(f_nXCordinate, f_nYCordinate, f_nWidth, f_nHeight);
            m_objXAxis.setInitialValue(f_nXCordinate, f_nYCordinate, f_nWidth, f_nHeight);

            m_nYAxisData = f_nYAxisData;

            m_nXCordinate = f_nXCordinate;
            m_nYcordinate = f_nYCordinate;

            m_nWidth = f_nWidth;
            m_nHeight = f_nHeight;
            m_nUnitsForX = f_nNoOfUnitsForX;
            m_nUnitsForY = f_nNoOfUnitsForY;
        }

        /// <summary>
        /// To Set Short Period value
        /// </summary>
        /// <param name="f_nShortPeriod">Short period</param>
        public void setShortPeriod(int f_nShortPeriod)
        {
            // Takes effect on the next prepareStudiesData call; arrays already prepared are not
            // recomputed.
            m_nShortPeriod = f_nShortPeriod;
        }

        public int getShortPeriod()
        {
            return m_nShortPeriod;
        }

        /// <summary>
        /// To set Long Period value
        /// </summary>
        /// <param name="f_nLongPeriod">Long Period</param>
        public void setLongPeriod(int f_nLongPeriod)
        {
            m_nLongPeriod = f_nLongPeriod;
        }

        public int getLongPeriod()
        {
            return m_nLongPeriod;
        }

        /// <summary>
        /// To set period value
        /// </summary>
        /// <param name="f_nPeriod">Period value</param>
        public void setPeriod(int f_nPeriod)
        {
            m_nPeriod = f_nPeriod;
        }

        public int getPeriod()
        {
            return m_nPeriod;
        }

        /// <summary>
        /// To set Studies type
        /// </summary>
        /// <param name="f_nStudiesType">Studies type</param>
        public void setStudiesType(int f_nStudiesType)
        {
            // The arrays keep the layout of the previous type until prepareStudiesData runs again.
            m_nStudiesType = f_nStudiesType;
        }

        public int getStudiesType()
        {
            return m_nStudiesType;
        }

        /// <summary>
        /// prepare studies data
        /// </summary>
        public void prepareStudiesData(Vector f_objData)
        {
            // A type with no case here, including unknown codes, leaves the arrays from the last
            // preparation in place.
            switch (m_nStudiesType)
            {
                case AppConstants.ST_MACD_LY: prepareMACDLTPData(f_objData); break;
                case AppConstants.ST_ELLIOT_OSCILLATOR: prepareElliotOscillatorData(f_objData); break;
                case AppConstants.ST_DEVIATION_X100: prepareDeviationData(f_objData); break;
                case AppConstants.ST_RSI: prepareRSIData(f_objData); break;
                case AppConstants.ST_VOLUME: prepareVolumeData(f_objData); break;
            }
        }

        /// <summary>
        /// Stores raw volumes and colors each tick green when its volume is above the previous
        /// tick's, and red when equal or lower. For example, volumes 100, 150, 150, 120 give green,
        /// green, red, red; the first tick is compared with 0. Null or empty input leaves every
        /// array null.
        /// </summary>
        private void prepareVolumeData(Vector f_objData)
        {
            ClearPaintingTicks();
            m_nTotalTicks = null;
            m_nSignalTicks = null;
            m_nHistogramTicks = null;
            m_nColorTicks = null;
            if (f_objData == null || f_objData.size() == 0)
                return;
            m_nTotalTicks = new float[f_objData.size()];
            m_nColorTicks = new Color[f_objData.size()];

            float preVolTTQ = 0f;
            m_nDivisionFactor = ((Tick)f_objData.elementAt(0)).m_nDivisionFactor;
            for (int count = 0; count < f_objData.size(); count++)
            {
                float volTTQ = (float)((Tick)f_objData.elementAt(count)).m_nVolume;

                m_nTotalTicks[count] = volTTQ;
                if (volTTQ > preVolTTQ)
                {
                    m_nColorTicks[count] = AppConstants.m_objColorGreen;
                }
                else
                {
                    m_nColorTicks[count] = AppConstants.m_objColorRed;
                }

                preVolTTQ = volTTQ;
            }
        }

        /// <summary>
        /// To prepare MACD data to plot
        /// </summary>
        /// <param name="f_objData"></param>
        private void prepareMACDLTPData(Vector f_objData)
        {
            ClearPaintingTicks();
            m_nTotalTicks = null;
            m_nSignalTicks = null;
            m_nHistogramTicks = null;
            m_nColorTicks = null;
            // Needs more ticks than the longer period: with periods 12 and 26 and exactly 26 ticks
            // it returns and the arrays stay null.
            if (Math.Max(m_nShortPeriod, m_nLongPeriod) >= f_objData.size())
            {
                return;

            }
            // ClearPaintingTicks has just created this vector, so it is empty and the block runs.
            if (m_objPaintingMACDTicks.size() == 0)
            {
                float nPreviousSHEMA = 0f;
                float nCurrentSHEMA = 0f;
                float nShortSMA = 0f;
                float nLongSMA = 0f;
                float nPreviousLHEMA = 0f;
                float nCurrentLHEMA = 0f;
                float nMACDValue = 0f;
                m_nMax = 0f;
                m_nMin = 0f;
                m_nDivisionFactor = ((Tick)f_objData.elementAt(0)).m_nDivisionFactor;
                m_nTotalTicks = new float[f_objData.size()];

                // Seeds the short EMA with the simple average of the first m_nShortPeriod prices;
                // a period of 1 gives a seed of 0.
                for (int nCurInd = 0; nCurInd <= m_nShortPeriod - 1; nCurInd++)
                {
                    if (nCurInd < f_objData.size() && nCurInd >= 0)
                    {
                        nShortSMA += ((Tick)f_objData.elementAt(nCurInd)).m_nLTP;
                    }
                }
                if (m_nShortPeriod > 1)
                {
                    nShortSMA = nShortSMA / m_nShortPeriod;
                }
                else
                {
                    nShortSMA = 0;
                }

                // EMA step with weight 2/(n+1): new = (price*2 + previous*(n-1))/(n+1). For n =
                // 12, previous 100 and price 113, that is (226 + 1100)/13 = 102.
                nCurrentSHEMA = (((Tick)f_objData.elementAt(m_nShortPeriod - 1)).m_nLTP * 2 + nShortSMA * (m_nShortPeriod + 1 - 2)) / (m_nShortPeriod + 1);

                for (int nCurInd = 0; nCurInd <= m_nLongPeriod - 1; nCurInd++)
                {
                    if (nCurInd < f_objData.size() && nCurInd >= 0)
                    {
                        nLongSMA += ((Tick)f_objData.elementAt(nCurInd)).m_nLTP;
                    }
                }
                if (m_nLongPeriod > 1)
                {
                    nLongSMA = nLongSMA / m_nLongPeriod;
                }
                else
                {
                    nLongSMA = 0;
                }



                nCurrentLHEMA = (((Tick)f_objData.elementAt(m_nLongPeriod - 1)).m_nLTP * 2 + nLongSMA * (m_nLongPeriod + 1 - 2)) / (m_nLongPeriod + 1);



                // To update H.EMA until it reach long period
                for (int nInd = m_nShortPeriod; nInd <= m_nLongPeriod - 1; nInd++)
                {
                    // nShortSMA carries the latest short EMA from here on and is the previous
                    // value for each next step.
                    nCurrentSHEMA = (((Tick)f_objData.elementAt(nInd)).m_nLTP * 2 + nShortSMA * (m_nShortPeriod + 1 - 2)) / (m_nShortPeriod + 1);
                    nShortSMA = nCurrentSHEMA;
                }
                for (int nInd = 0; nInd < f_objData.size(); nInd++)
                {
                    string tickTime = ((Tick)f_objData.elementAt(nInd)).m_strDateTime;
                    // Ticks before index m_nLongPeriod - 1 have no long EMA yet and store 0, which
                    // the plot methods turn into a height of -1.
                    if (nInd < m_nLongPeriod - 1)
                    {
                        m_nTotalTicks[nInd] = 0;
                        continue;
                    }

                    nPreviousSHEMA = nCurrentSHEMA;
                    nCurrentSHEMA = (((Tick)f_objData.elementAt(nInd)).m_nLTP * 2 + nShortSMA * (m_nShortPeriod + 1 - 2)) / (m_nShortPeriod + 1);
                    nPreviousSHEMA = nCurrentSHEMA - nPreviousSHEMA;
                    nShortSMA = nCurrentSHEMA;

                    nPreviousLHEMA = nLongSMA;
                    nCurrentLHEMA = (((Tick)f_objData.elementAt(nInd)).m_nLTP * 2 + nLongSMA * (m_nLongPeriod + 1 - 2)) / (m_nLongPeriod + 1);
                    nLongSMA = nCurrentLHEMA;
                    nPreviousLHEMA = nLongSMA - nPreviousLHEMA;
                    // MACD is short EMA minus long EMA. The running max and min start at 0, so the
                    // range always includes 0.
                    nMACDValue = nCurrentSHEMA - nCurrentLHEMA;

                    if (m_nMax < nMACDValue)
                    {
                        m_nMax = nMACDValue;
                    }
                    if (m_nMin > nMACDValue)
                    {
                        m_nMin = nMACDValue;
                    }
                    m_nTotalTicks[nInd] = nMACDValue;
                }
                // The signal and histogram extend the same max and min, and the range is then
                // widened by 1 on each side.
                prepareMACDSignalAndHistogramData(m_nTotalTicks); m_nMax++; m_nMin--;
            }
        }

        /// <summary>
        /// Builds the signal as an EMA of the MACD series over m_nPeriod, the histogram as MACD
        /// minus signal, and one color per tick, widening m_nMax and m_nMin to cover them. The
        /// array must be at least m_nPeriod long, because entry m_nPeriod - 1 is read.
        /// </summary>
        private void prepareMACDSignalAndHistogramData(float[] f_nTotalTicks)
        {
            m_nSignalTicks = new float[f_nTotalTicks.Length];
            m_nHistogramTicks = new float[f_nTotalTicks.Length];
            m_nColorTicks = new Color[f_nTotalTicks.Length];

            float nSignalSMA = 0f;
            // The signal EMA is seeded with the average of the first m_nPeriod MACD values.
            for (int nCurInd = 0; nCurInd <= m_nPeriod - 1; nCurInd++)
            {
                if (nCurInd < f_nTotalTicks.Length && nCurInd >= 0)
                {
                    nSignalSMA += f_nTotalTicks[nCurInd];
                }

            }

            if (m_nPeriod > 1)
            {
                nSignalSMA = nSignalSMA / m_nPeriod;
            }
            else
            {
                nSignalSMA = 0;
            }
            float nCurrentSignal = (f_nTotalTicks[m_nPeriod - 1] * 2 + nSignalSMA * (m_nPeriod + 1 - 2)) / (m_nPeriod + 1);

            float nPreviousSignal = 0f;
            for (int nInd = 0; nInd < f_nTotalTicks.Length; nInd++)
            {
                // Warm-up cut: with periods 9, 26 and 12, the first 9 + 26 - 2 = 33 entries are 0
                // and colored green.
                if (nInd < (m_nPeriod + Math.Max(m_nLongPeriod, m_nShortPeriod) - 2))
                {
                    m_nSignalTicks[nInd] = 0;
                    m_nHistogramTicks[nInd] = 0;
                    m_nColorTicks[nInd] = AppConstants.m_objColorGreen;
                    continue;
                }

                // The same 2/(n+1) EMA step used for prices, applied to MACD values; nSignalSMA
                // carries the previous signal.
                nCurrentSignal = (f_nTotalTicks[nInd] * 2 + nSignalSMA * (m_nPeriod + 1 - 2)) / (m_nPeriod + 1);
                float ad = f_nTotalTicks[nInd] - nCurrentSignal;
                m_nSignalTicks[nInd] = nCurrentSignal;
                m_nHistogramTicks[nInd] = ad;
                nSignalSMA = nCurrentSignal;
                // Green when the signal rose since the previous tick, red otherwise. The first
                // computed tick is compared with 0.
                if (nPreviousSignal < nCurrentSignal)
                {
                    m_nColorTicks[nInd] = AppConstants.m_objColorGreen;

                }
                else
                {
                    m_nColorTicks[nInd] = AppConstants.m_objColorRed;
                }
                nPreviousSignal = nCurrentSignal;
                if (m_nMax < m_nSignalTicks[nInd])
                {
                    m_nMax = m_nSignalTicks[nInd];
                }
                if (m_nMin > m_nSignalTicks[nInd])
                {
                    m_nMin = m_nSignalTicks[nInd];
                }
                if (m_nMax < ad)
                {
                    m_nMax = ad;
                }
                if (m_nMin > ad)
                {
                    m_nMin = ad;
                }
            }
        }

        /// <summary>
        /// To prepare Elliot Oscillator data to plot
        /// </summary>
        /// <param name="f_objData"></param>
        private void prepareElliotOscillatorData(Vector f_objData)
        {
            // Stores the short simple moving average of prices minus the long one, keeping the two
            // averages in the signal and histogram arrays. If there are not more ticks than both
            // periods, the arrays stay null and the range stays 0.
            ClearPaintingTicks();
            m_nTotalTicks = null;
            m_nSignalTicks = null;
            m_nHistogramTicks = null;
            m_nColorTicks = null;
            if (f_objData == null || f_objData.size() == 0)
                return;
            m_nMax = 0;
            m_nMin = 0;
            if (f_objData.size() <= m_nShortPeriod || f_objData.size() <= m_nLongPeriod)
                return;
            m_nSignalTicks = getMovingAverageData(f_objData, m_nShortPeriod);
            m_nHistogramTicks = getMovingAverageData(f_objData, m_nLongPeriod);
            m_nTotalTicks = new float[m_nSignalTicks.Length];
            m_nColorTicks = new Color[m_nSignalTicks.Length];

            m_nDivisionFactor = ((Tick)f_objData.elementAt(0)).m_nDivisionFactor;
            for (int i = 0; i < m_nSignalTicks.Length; i++)
            {
                float shortMA = m_nSignalTicks[i];
                float longMA = m_nHistogramTicks[i];
                float eoVal = shortMA - longMA;
                // An average is 0 while it warms up, so such ticks store 0 in green. For example,
                // with periods 5 and 10 the first 9 entries are 0. Otherwise a positive difference
                // is green and a zero or negative one red.
                if (shortMA == 0 || longMA == 0)
                {
                    m_nTotalTicks[i] = 0;
                    m_nColorTicks[i] = AppConstants.m_objColorGreen;
                    continue;
                }
                else
                {
                    m_nTotalTicks[i] = eoVal;
                    if (eoVal > 0)
                    {
                        m_nColorTicks[i] = AppConstants.m_objColorGreen;
                    }
                    else
                    {
                        m_nColorTicks[i] = AppConstants.m_objColorRed;
                    }
                }
            }
        }

        /// <summary>
        /// To get moving average ticks
        /// </summary>
        /// <param name="f_objData">Vector of data</param>
        /// <param name="f_nPeriod">Required Period</param>
        /// <returns></returns>
        private float[] getMovingAverageData(Vector f_objData, int f_nPeriod)
        {
            // Simple moving average from a running sum: each price is added, and the price
            // f_nPeriod ticks back is subtracted. Entries before index f_nPeriod - 1 are 0, so
            // period 3 on prices 10, 11, 12, 13 gives 0, 0, 11, 12. Returns null unless there are
            // more ticks than the period.
            int nSize = f_objData.size();
            float[] nMATotalTicks = new float[nSize];
            if (nSize <= f_nPeriod)
                return null;
            float nTotal = 0;
            for (int i = 0; i < nSize; i++)
            {
                nTotal += ((Tick)f_objData.elementAt(i)).m_nLTP;
                if (i > f_nPeriod - 1)
                {
                    nTotal -= ((Tick)f_objData.elementAt(i - f_nPeriod)).m_nLTP;
                }
                float nTotalVal = nTotal / f_nPeriod;
                if (i < f_nPeriod - 1)
                    nTotalVal = 0;
                nMATotalTicks[i] = nTotalVal;
            }
            return nMATotalTicks;
        }

        /// <summary>
        /// To prepare Deviation X 100 data to plot
        /// </summary>
        /// <param name="f_objData"></param>
        private void prepareDeviationData(Vector f_objData)
        {
            // For each tick from index m_nPeriod - 1 on, stores the mean absolute deviation of the
            // last m_nPeriod prices from their own mean; earlier entries are 0. There must be more
            // ticks than the period.
            ClearPaintingTicks();
            m_nTotalTicks = null;
            m_nSignalTicks = null;
            m_nHistogramTicks = null;
            m_nColorTicks = null;
            if (m_nPeriod >= f_objData.size())
                return;
            if (m_objPaintingMACDTicks.size() == 0 || m_objPaintingMACDTicks == null)
            {
                m_nMax = 0;
                m_nMin = 0;
                float nSumOfPrice = 0;
                m_nTotalTicks = new float[f_objData.size()];

                m_nDivisionFactor = ((Tick)f_objData.elementAt(0)).m_nDivisionFactor;
                for (int storeCount = 0; storeCount < m_nPeriod - 1; storeCount++)
                {
                    nSumOfPrice += ((Tick)f_objData.elementAt(storeCount)).m_nLTP;
                    m_nTotalTicks[storeCount] = 0;
                }
                int testCount = m_nPeriod - 1;
                nSumOfPrice += ((Tick)f_objData.elementAt(testCount)).m_nLTP;
                // Example with period 3 and prices 10, 12, 14: the mean is 12, the deviations are
                // 2, 0 and 2, and the stored value is 4/3 ≈ 1.3333.
                float nMeanOfPeriod = nSumOfPrice / m_nPeriod;
                float nTotAbsDev = 0;
                int loopCount = m_nPeriod;
                int testLocal = testCount;
                float valueTobeAbs;
                // Walks backward through m_nPeriod prices, ending at the tick being computed.
                while (loopCount > 0)
                {
                    valueTobeAbs = ((Tick)f_objData.elementAt(testLocal)).m_nLTP - nMeanOfPeriod;
                    nTotAbsDev += Math.Abs(valueTobeAbs);
                    loopCount--;
                    testLocal--;
                }
                nTotAbsDev = nTotAbsDev / m_nPeriod;
                m_nTotalTicks[testCount] = nTotAbsDev;
                for (int i = m_nPeriod; i < f_objData.size(); i++)
                {
                    float prevCount;
                    prevCount = nSumOfPrice;
                    // Slides the window sum by one tick, dropping the price m_nPeriod back and
                    // adding the current one. The mean is updated this way, while the deviation
                    // still rescans the whole window.
                    nSumOfPrice = nSumOfPrice - ((Tick)f_objData.elementAt(i - m_nPeriod)).m_nLTP + ((Tick)f_objData.elementAt(i)).m_nLTP;
                    prevCount = nSumOfPrice - prevCount;
                    nMeanOfPeriod = nSumOfPrice;
                    nMeanOfPeriod /= m_nPeriod;
                    nTotAbsDev = 0;
                    loopCount = m_nPeriod;
                    testLocal = i;
                    while (loopCount > 0)
                    {
                        valueTobeAbs = ((Tick)f_objData.elementAt(testLocal)).m_nLTP - nMeanOfPeriod;
                        nTotAbsDev += Math.Abs(valueTobeAbs);
                        loopCount--;
                        testLocal--;
                    }
                    nTotAbsDev = nTotAbsDev / m_nPeriod;
                    m_nTotalTicks[i] = nTotAbsDev;
                }
            }
        }

        /// <summary>
        /// Integer squre root function
        /// </summary>
        /// <param name="f_nNumber"></param>
        /// <returns></returns>
        private int mathSqrt(int f_nNumber)
        {
            // Integer square root by Newton steps, rounding down. Inputs of 1 or less are returned
            // unchanged. For 10 it starts at 5, steps to (2 + 5)/2 = 3, stops because the next
            // step also gives 3, and returns 3.
            if (f_nNumber <= 1) return f_nNumber;
            int x = f_nNumber >> 1;
            do x = (f_nNumber / x + x) / 2;
            while (x > (f_nNumber / x + x) / 2);
            return x;
        }

        /// <summary>
        /// To pepare RSI data to plot
        /// </summary>
        /// <param name="f_objData"></param>
        private void prepareRSIData(Vector f_objData)
        {
            // RSI with Wilder smoothing; entries before index m_nPeriod are 0. The first value, at
            // index m_nPeriod, uses plain averages of the gains and losses over the first
            // m_nPeriod price changes. After that, each average becomes (previous*(n-1) +
            // current)/n.
            int nSize = f_objData.size();
            ClearPaintingTicks();
            m_nTotalTicks = null;
            m_nSignalTicks = null;
            m_nHistogramTicks = null;
            m_nColorTicks = null;
            if (m_nPeriod >= nSize)
                return;
            if (m_objPaintingMACDTicks.size() == 0)
            {
                bool flag = false;
                float nPositive = 0f;
                float nNegative = 0f;
                float nPos = 0f;
                float nNeg = 0f;
                float nPosMA = 0f;
                float nNegMA = 0f;
                float nPosMAA = 0f;
                float nNegMAA = 0f;
                float tempA = 0f;
                float tempB = 0f;
                float RSIA = 0f;
                float RSIB = 0f;
                int nIteration = 0;
                m_nMax = 0;
                m_nMin = 0;
                m_nDivisionFactor = ((Tick)f_objData.elementAt(0)).m_nDivisionFactor;
                m_nTotalTicks = new float[nSize];
                for (int i = 0; i < nSize; i++)
                {
                    if (i < m_nPeriod)
                    {
                        m_nTotalTicks[i] = 0.0F;
                        continue;
                    }
                    if (!flag)
                    {
                        for (int j = 0; j < m_nPeriod; j++)
                        {
                            tempA = ((Tick)f_objData.elementAt(j + 1)).m_nLTP;
                            tempB = ((Tick)f_objData.elementAt(j)).m_nLTP;
                            if (tempA > tempB)
                            {
                                nPositive = tempA - tempB;
                                nPosMA += nPositive;
                            }
                            if (tempA < tempB)
                            {
                                nNegative = tempB - tempA;
                                nNegMA += nNegative;
                            }
                            nIteration++;
                        }
                        nPosMAA = nPosMA / m_nPeriod;
                        nNegMAA = nNegMA / m_nPeriod;
                        if (nNegMAA != 0f)
                            RSIB = nPosMAA / nNegMAA;
                        // An average loss of 0 gives RSI 100. For example, period 2 on prices 10,
                        // 12, 11 gives a gain of 2 and a loss of 1. The averages are 1 and 0.5,
                        // the ratio is 2, and RSI = 100 - 100/3 ≈ 66.67.
                        RSIA = nNegMAA != 0f ? 100 - (100 / (1 + RSIB)) : 100f;
                        m_nTotalTicks[i] = RSIA;
                        flag = true;
                    }
                    else
                    {
                        nPositive = 0f;
                        nNegative = 0f;
                        // nIteration equals i - 1 here, so this step compares price i with price i
                        // - 1.
                        tempA = ((Tick)f_objData.elementAt(nIteration + 1)).m_nLTP;
                        tempB = ((Tick)f_objData.elementAt(nIteration)).m_nLTP;
                        if (tempA > tempB)
                        {
                            nPositive = tempA - tempB;
                        }
                        if (tempA < tempB)
                        {
                            nNegative = tempB - tempA;
                        }
                        nPosMA = ((nPosMAA) * (m_nPeriod - 1) + nPositive) / m_nPeriod;
                        nPosMAA = nPosMA;
                        nNegMA = ((nNegMAA) * (m_nPeriod - 1) + nNegative) / m_nPeriod;
                        nNegMAA = nNegMA;
                        if (nNegMAA != 0f)
                            RSIB = nPosMAA / nNegMAA;
                        RSIA = nNegMAA != 0f ? 100 - (100 / (1 + RSIB)) : 100f;
                        m_nTotalTicks[i] = RSIA;
                        nIteration++;
                    }
                }
            }
        }

        /// <summary>
        /// To pepare data to be plot
        /// </summary>
        /// <param name="f_objData"></param>
        /// <param name="f_nStartIndex"></param>
        /// <param name="f_nEndIndex"></param>
        /// <param name="f_nPx"></param>
        public void getDataToPlot(Vector f_objData, int f_nStartIndex, int f_nEndIndex, float f_nPx)
        {
            // Scales m_nTotalTicks from f_nStartIndex to f_nEndIndex into points and sets both
            // axes. The min/max scan leaves out the end index, but the points include it. Any
            // exception, such as an index past the arrays or the input, is swallowed and leaves
            // the points partly built.
            try
            {
                ClearPaintingTicks();
                if (m_nTotalTicks == null || m_nTotalTicks.Length == 0)
                    return;
                m_nPx = f_nPx;
                m_nMax = m_nTotalTicks[f_nStartIndex];
                m_nMin = m_nTotalTicks[f_nStartIndex];

                for (int i = f_nStartIndex; i < f_nEndIndex; i++)
                {
                    float val = m_nTotalTicks[i];
                    if (val > m_nMax)
                    {
                        m_nMax = val;
                    }
                    if (val < m_nMin)
                    {
                        m_nMin = val;
                    }
                }
                // Volume pads the range by 1% and clamps the minimum at 0. For example, min 100
                // and max 1100 pad by 10 to 90 and 1110. If the maximum is 0 or less, it returns
                // before building points. Other studies pad by 1 on each side.
                if (m_nStudiesType == AppConstants.ST_VOLUME)
                {
                    float parts = (m_nMax - m_nMin) / 100;
                    m_nMax += parts;
                    m_nMin -= parts;
                    if (m_nMin <= 0)
                    {
                        m_nMin = 0;
                    }
                    if (m_nMax <= 0)
                    {
                        return;
                    }
                }
                else
                {
                    m_nMax++;
                    m_nMin--;
                }
                float nCountWidth = 0;
                float nHeightOfPlot = 0;
                for (int count = f_nStartIndex; count <= f_nEndIndex; count++)
                {
                    nCountWidth += m_nPx;
                    float val = m_nTotalTicks[count];
                    // A value of exactly 0 gets height -1, the same marker as warm-up entries.
                    if (val == 0)
                    {
                        nHeightOfPlot = -1;
                    }
                    else
                    {
                        // Linear scaling: with height 100, min 0 and max 200, the value 50 sits 25
                        // pixels up.
                        nHeightOfPlot = m_nHeight * (val - m_nMin) / (m_nMax - m_nMin);
                    }
                    Tick obj = new Tick(0, 0f, 0f, 0f, 0f, 0f, (long)m_nTotalTicks[count], "");
                    DataToPlotted dp = new DataToPlotted(obj, nCountWidth, nHeightOfPlot);
                    m_objPaintingMACDTicks.Add(dp);
                }
                if (m_nYAxisData == 2)
                {
                    m_nZeroPoint = 0;
                }
                else
                {
                    // Height of the zero line: with height 80, min -2 and max 6, it is |80*-2/8| =
                    // 20 pixels.
                    m_nZeroPoint = Math.Abs(m_nHeight * (m_nMin) / (m_nMax - m_nMin));
                }
                m_nStartIndex = 0;
                m_nEndIndex = m_objPaintingMACDTicks.size();
                // f_objData needs at least f_nEndIndex + 1 ticks; the first and last tick times in
                // the window label the X axis.
                string temp1 = ((Tick)f_objData.elementAt(f_nStartIndex)).m_strDateTime;
                string temp2 = ((Tick)f_objData.elementAt(f_nEndIndex)).m_strDateTime;
                m_objYAxis.AssignValues(m_nMin, m_nMax, m_nUnitsForY, m_nDivisionFactor);

                m_objXAxis.AssignValues(temp1, temp2, m_nUnitsForX);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// MACD variant that builds three point vectors sharing the same x positions. It scales
        /// with the m_nMax and m_nMin set during preparation for the whole series, not a window
        /// scan. It reads the signal and histogram arrays, so it works only after MACD preparation.
        /// It does not catch exceptions, so bad indices reach the caller.
        /// </summary>
        public void getDataToPlotMACD(Vector f_objData, int f_nStartIndex, int f_nEndIndex, float f_nPx)
        {
            ClearPaintingTicks();
            if (m_nTotalTicks == null || m_nTotalTicks.Length == 0)
                return;
            m_nPx = f_nPx;
            float nCountWidth = 0;
            float nHeightOfPlot = 0;
            for (int i = f_nStartIndex; i <= f_nEndIndex; i++)
            {
                nCountWidth += m_nPx;
                nHeightOfPlot = 0;
                float val = m_nTotalTicks[i];
                if (val == 0)
                {
                    nHeightOfPlot = -1;
                }
                else
                {
                    nHeightOfPlot = m_nHeight * (val - m_nMin) / (m_nMax - m_nMin);
                }
                Tick obj = new Tick(0, val, 0f, 0f, 0f, 0f, 0, "");
                DataToPlotted dp = new DataToPlotted(obj, nCountWidth, nHeightOfPlot);
                m_objPaintingMACDTicks.Add(dp);

                nHeightOfPlot = 0;
                float val1 = m_nSignalTicks[i];
                if (val1 == 0)
                {
                    nHeightOfPlot = -1;
                }
                else
                {
                    nHeightOfPlot = m_nHeight * (val1 - m_nMin) / (m_nMax - m_nMin);
                }
                Tick obj1 = new Tick(0, val1, 0f, 0f, 0f, 0f, 0, "");
                DataToPlotted dp1 = new DataToPlotted(obj1, nCountWidth, nHeightOfPlot);
                m_objMACDSignalTicks.Add(dp1);

                nHeightOfPlot = 0;
                float val2 = m_nHistogramTicks[i];
                if (val2 == 0)
                {
                    nHeightOfPlot = -1;
                }
                else
                {
                    nHeightOfPlot = m_nHeight * (val2 - m_nMin) / (m_nMax - m_nMin);
                }
                Tick obj2 = new Tick(0, val2, 0f, 0f, 0f, 0f, 0, "");
                DataToPlotted dp2 = new DataToPlotted(obj2, nCountWidth, nHeightOfPlot);
                m_objMACDHistogramTicks.Add(dp2);
            }
            // Zero line from the same formula as getDataToPlot, without the axis-mode override.
            m_nZeroPoint = Math.Abs(m_nHeight * (m_nMin) / (m_nMax - m_nMin));
            m_nStartIndex = 0;
            m_nEndIndex = m_objPaintingMACDTicks.size();
            string temp1 = ((Tick)f_objData.elementAt(f_nStartIndex)).m_strDateTime;
            string temp2 = ((Tick)f_objData.elementAt(f_nEndIndex)).m_strDateTime;
            m_objYAxis.AssignValues(m_nMin, m_nMax, m_nUnitsForY, m_nDivisionFactor);

            m_objXAxis.AssignValues(temp1, temp2, m_nUnitsForX);
        }

        /// <summary>
        /// To clear the pointed data
        /// </summary>
        private void ClearPaintingTicks()
        {
            // Replaces the three point vectors with empty ones, so they are not null once this has
            // run. Every prepare and plot method calls it first.
            if (m_objPaintingMACDTicks != null)
            {
                m_objPaintingMACDTicks.Clear();
                m_objPaintingMACDTicks = null;
            }
            if (m_objMACDSignalTicks != null)
            {
                m_objMACDSignalTicks.Clear();
                m_objMACDSignalTicks = null;
            }
            if (m_objMACDHistogramTicks != null)
            {
                m_objMACDHistogramTicks.Clear();
                m_objMACDHistogramTicks = null;
            }
            m_objPaintingMACDTicks = new Vector();
            m_objMACDSignalTicks = new Vector();
            m_objMACDHistogramTicks = new Vector();
        }

        /// <summary>
        /// To paint the data
        /// </summary>
        public void paintStudies(Graphics g, int f_nStartIndex, int f_nIndex)
        {
            // Draws nothing until a plot method has made points; the axes are drawn before the
            // series.
            if (m_objPaintingMACDTicks == null || m_objPaintingMACDTicks.size() == 0)
                return;
            m_objXAxis.paintXAxis(g);
            m_objYAxis.paintYAxis(g, m_nYAxisData);
            switch (m_nStudiesType)
            {
                // MACD draws histogram bars in the per-tick colors on the zero-point baseline,
                // then the MACD line, then the signal line in the same colors.
                case AppConstants.ST_MACD_LY:
                    m_objChartGenerator.HistogramChartGenerator(g, m_objMACDHistogramTicks, m_nWidth + m_nXCordinate, m_nHeight + m_nYcordinate, m_nStartIndex, m_nEndIndex, m_nPx, m_nColorTicks, (int)Math.Round(m_nZeroPoint), f_nStartIndex);
                    m_objChartGenerator.LineChartGenerator(g, m_objPaintingMACDTicks, m_nWidth + m_nXCordinate, m_nHeight + m_nYcordinate, m_nStartIndex, m_nEndIndex);
                    m_objChartGenerator.LineChartGeneratorForSuperTrend(g, m_objMACDSignalTicks, m_nWidth + m_nXCordinate, m_nHeight + m_nYcordinate, m_nStartIndex, m_nEndIndex, m_nColorTicks, f_nStartIndex); break;
                case AppConstants.ST_ELLIOT_OSCILLATOR:
                    m_objChartGenerator.HistogramChartGenerator(g, m_objPaintingMACDTicks, m_nWidth + m_nXCordinate, m_nHeight + m_nYcordinate, m_nStartIndex, m_nEndIndex, m_nPx, m_nColorTicks, (int)Math.Round(m_nZeroPoint), f_nStartIndex); break;
                case AppConstants.ST_DEVIATION_X100:
                case AppConstants.ST_RSI:
                    m_objChartGenerator.LineChartGenerator(g, m_objPaintingMACDTicks, m_nWidth + m_nXCordinate, m_nHeight + m_nYcordinate, m_nStartIndex, m_nEndIndex);

                    // RSI guide lines sit at values equal to the short and long periods and are
                    // scaled like points. They run from x 0 to the right edge and overwrite
                    // m_nZeroPoint, which the next plot call sets again.
                    if (m_nStudiesType == AppConstants.ST_RSI)
                    {
                        m_nZeroPoint = Math.Abs(m_nHeight * (m_nShortPeriod - m_nMin) / (m_nMax - m_nMin));
                        g.DrawLine(AppConstants.m_objPenBlack, 0, Convert.ToInt32(m_nHeight + m_nYcordinate - (m_nZeroPoint)), m_nWidth + m_nXCordinate, Convert.ToInt32(m_nHeight + m_nYcordinate - (m_nZeroPoint)));
                        m_nZeroPoint = Math.Abs(m_nHeight * (m_nLongPeriod - m_nMin) / (m_nMax - m_nMin));
                        g.DrawLine(AppConstants.m_objPenBlack, 0, Convert.ToInt32(m_nHeight + m_nYcordinate - (m_nZeroPoint)), m_nWidth + m_nXCordinate, Convert.ToInt32(m_nHeight + m_nYcordinate - (m_nZeroPoint)));
                    }
                    break;
            }
        }

        public string getStudyInfo(int f_nIndex)
        {
            // Builds a one-line label from the study's periods and its values at f_nIndex, for
            // example "RSI[9]: 66.6667". Volume has no case and returns an empty string.
            strStudyInfo = new StringBuilder();
            switch (m_nStudiesType)
            {
                case AppConstants.ST_MACD_LY:
                    strStudyInfo.Append("MACD[").Append(getShortPeriod()).Append(",").Append(getLongPeriod()).Append(",").Append(getPeriod()).Append("]: ").Append(getStudyValue(f_nIndex));
                    strStudyInfo.Append("  ");
                    strStudyInfo.Append("Sig,His : ").Append(getSignalValue(f_nIndex)).Append(", ").Append(getHistogramValue(f_nIndex));
                    break;
                case AppConstants.ST_ELLIOT_OSCILLATOR:
                    strStudyInfo.Append("EO[").Append(getShortPeriod()).Append(",").Append(getLongPeriod()).Append("]: ").Append(getStudyValue(f_nIndex));
                    break;
                case AppConstants.ST_DEVIATION_X100:
                    strStudyInfo.Append("AbsD[").Append(getPeriod()).Append("]: ").Append(getStudyValue(f_nIndex));
                    break;
                case AppConstants.ST_RSI:
                    strStudyInfo.Append("RSI[").Append(getPeriod()).Append("]: ").Append(getStudyValue(f_nIndex));
                    break;
            }
            return strStudyInfo.ToString();
        }

        public string getStudyValue(int f_nIndex)
        {
            try
            {
                // "#0.0000" gives four decimals and at least one integer digit: 3.14159 becomes
                // "3.1416" and 0.5 becomes "0.5000". A null array or an index out of range returns
                // "".
                String temp = m_nTotalTicks[f_nIndex].ToString("#0.0000");
                return temp;
            }
            catch (Exception e)
            {
                return "";
            }
        }

        public string getSignalValue(int f_nIndex)
        {
            try
            {
                // Holds the short average for the average-difference study and is null for volume,
                // deviation and RSI, which therefore get "".
                String temp = m_nSignalTicks[f_nIndex].ToString("#0.0000");
                return temp;
            }
            catch (Exception e)
            {
                return "";
            }
        }

        public string getHistogramValue(int f_nIndex)
        {
            try
            {
                // Holds the long average for the average-difference study; it gives "" whenever
                // the array is null or the index is out of range.
                String temp = m_nHistogramTicks[f_nIndex].ToString("#0.0000");
                return temp;
            }
            catch (Exception e)
            {
                return "";
            }
        }
    }
}
