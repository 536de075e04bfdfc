/*
 * Draws the vertical value axis of a chart and the floating labels that sit on it. The paintYAxis
 * path draws an axis line, evenly spaced gray grid lines and value labels from m_nMax down to
 * m_nMin onto a caller's Graphics. The other path keeps state. AssignValues and fillLastTick store
 * the range and the last tick, and callOnUpdateIndex converts the mouse position and the last tick
 * into pixel offsets. update then redraws the axis into a private bitmap and overlays a gray
 * cursor-value label and a blue last-tick badge. The formatting methods shorten large numbers with
 * K and M suffixes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using SOLRILIN;



namespace SOLRILIN
{
    public class CYAxis
    {
        #region Private fields

        #region Bool
        private bool m_bImageDisplay = false;
        private bool m_bXIndicator = false;
        private bool m_bLastTick = false;
        private bool m_bShowVol = false;
        #endregion
       
        #region Float
        /// <summary>
        /// Value range of the axis; labels run from m_nMax at the top to m_nMin at the bottom.
        /// </summary>
        public float m_nMin;
        public float m_nMax;
        /// <summary>
        /// Value under the mouse, set by callOnUpdateIndex and shown in update's gray cursor label.
        /// </summary>
        private float m_nLTP = -1;
        private float m_nRatio;
        private float m_nInitialY;
        private float m_nPricesion;        
        private float m_nLastLTP = 0;
        /// <summary>
        /// Pixel offsets above the bottom edge for the last price and the last volume;
        /// callOnUpdateIndex sets them and update uses them to place the blue badge.
        /// </summary>
        private float m_nLastLTPLoc = 0;
        private float m_nLastTick = 0;
        private float m_nLastVolLoc = 0;
        private int mousex = 0;
        private int mousey = 0;
        #endregion

        #region long
        private long m_nLastVolume = 0;
        #endregion

        #region int
        public int m_nNoOfUnits;
        private int m_nMouseX = 0;
        private int m_nMouseY = 0;
        private int m_nFontSize;
        private int m_nHeight;
        private int m_nStartX;
        private int m_nStartY;
        private int m_nWidth;
        /// <summary>
        /// Row of the next tick label in update's loop; it is reset to 7 at the start of each pass.
        /// </summary>
        private int l_ntemp = 7;
        #endregion

        #region string
        private string m_strPricesion;
        #endregion

        #region Font
        Font f = new Font("Tahoma", 7.5f, FontStyle.Regular);
        Font m_objTempGraphicsFont = new Font("Tahoma", 7.5f, FontStyle.Regular);
        #endregion

        #region Image
        private Image m_objImage;
        private Image m_objBackgroundImage;
        private Image m_objTempImage;
        private Image m_objLastLTPImage;
        private Image m_objNoDataImage;
        #endregion

        #region Graphics
        private Graphics m_objTempGraphics;
        private Graphics m_objLastLTPGraphics;
        private Graphics m_objNoDataGraphics;
        private Graphics m_objGraphics;
        #endregion
      
        #region controlwidth/control
        /// <summary>
        /// Size of the private bitmap that update draws into; only the two-argument constructor
        /// sets these.
        /// </summary>
        private int m_nControlWidth = 0;
        private int m_nControlHeight = 0;
        #endregion

        #endregion
        
        #region Constructor
        public CYAxis()
        {            
        }

        /// <summary>
        /// This is the only constructor that sets the control size update needs; the others leave
        /// it at zero.
        /// </summary>
        public CYAxis(int f_nWidth,int f_nHeight)
        {
            this.m_nControlWidth = f_nWidth;
            this.m_nControlHeight = f_nHeight;          
        }

        public CYAxis(int f_nStartX, int f_nStartY, int f_nWidth, int f_nHeight)
        {
            this.m_nStartX = f_nStartX;
            this.m_nStartY = f_nStartY;
            this.m_nWidth = f_nWidth;
            this.m_nHeight = f_nHeight;
        }

        #endregion

        #region Public Routines

        //Assign the values for MAX,MIN and unit for Y axis
        public void AssignValues(float f_nMin, float f_nMax, int f_nNoOfUnits, float f_nPricesion)
        {
            // Stores the range for both painting paths without checking it, so a unit count of
            // zero later makes paintYAxis divide an int by zero and throw.
            try
            {
                this.m_nMin = f_nMin;
                this.m_nMax = f_nMax;
                this.m_nNoOfUnits = f_nNoOfUnits;
                this.m_nPricesion = f_nPricesion;                
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }

        public void fillLastTick(float f_nLastLTP, long f_nLastVolume)
        {
            // Only stores the last price and volume; callOnUpdateIndex must run afterwards to turn
            // them into pixel offsets.
            try
            {
                this.m_nLastTick = f_nLastLTP;
                this.m_nLastVolume = f_nLastVolume;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Drops the previous bitmap and its Graphics and makes new ones at the control size, so
        /// update starts each pass from a blank surface; with a zero width or height it returns and
        /// leaves both null.
        /// </summary>
        private void InitializeYAxis()
        {
            try
            {
                int width, height;
                width = this.m_nControlWidth;
                height = this.m_nControlHeight;
                if (this.m_objGraphics != null)
                {
                    this.m_objGraphics = null;
                }
                if (this.m_objImage != null)
                {
                    this.m_objImage = null;
                }
                if (width == 0 || height == 0)
                {
                    return;
                }
                this.m_objImage = new Bitmap(width, height);
                this.m_objGraphics = Graphics.FromImage(this.m_objImage);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            
        }

        public void setInitialValue(int f_nStartX, int f_nStartY, int f_nWidth, int f_nHeight)
        {
            this.m_nStartX = f_nStartX;
            this.m_nStartY = f_nStartY;
            this.m_nWidth = f_nWidth;
            this.m_nHeight = f_nHeight;
        }

        public void callOnUpdateIndex(int f_nmousex, int f_nmousey, Vector f_objIntraDayTicks, bool f_bImageDisplay, bool f_bXIndicator, bool f_bShowVol,int f_nWidth,int f_nHieght)
        {
            try
            {
                this.m_bShowVol = f_bShowVol;
                this.mousex = f_nmousex;
                this.mousey = f_nmousey;
                this.m_nHeight = f_nHieght;                
                this.m_bXIndicator = f_bXIndicator;
                float l_nTempWidth = (float)f_nWidth / (float)f_objIntraDayTicks.Count;                 
                // Pixels per value unit: a height of 200 over the range 100 to 300 gives 1.
                float l_nTemp = f_nHieght/(m_nMax - m_nMin);
                // This works out to min + mousey / l_nTemp, so mousey counts as the distance above
                // the bottom edge; with the numbers above, mousey 50 gives 150.
                this.m_nLTP = ((l_nTemp * m_nMin) + mousey) / l_nTemp;
                // Only one badge offset is refreshed, matching whether update will show the volume
                // or the price.
                if (m_bShowVol)
                {               
                  // With the scale above, a last volume of 180 sits 80 pixels above the bottom.
                  m_nLastVolLoc = l_nTemp * (m_nLastVolume - m_nMin);
                }
                else
                {
                    this.m_nLastLTPLoc = (l_nTemp * (m_nLastTick - m_nMin));
                }
               
            }
            catch (Exception e2)
            {
                MessageBox.Show("Inside Y"+e2);
            }
            // Set outside the try, so the display flag is stored even when the calculation above
            // throws.
            this.m_bImageDisplay = f_bImageDisplay;
        }

        public void paint(Graphics graphics)
        {            
        }

            //Paints YAxis
        public void paintYAxis(Graphics g, int f_nWidth, int f_nHeight, int f_nChartType)
        {
            // The axis line runs down the right edge at x = f_nWidth, and the labels go just to
            // its right.
            g.DrawLine(AppConstants.m_objPenBlack, f_nWidth, 0, f_nWidth, f_nHeight);

            // Value step per grid line: min 100, max 200 and 4 units give 25, so the loop labels
            // 200, 175, 150 and 125 from the top, and the code after the loop adds 100 at the
            // bottom.
            float l_nUnits = (m_nMax - m_nMin) / m_nNoOfUnits;
            for (int i = 0; i < m_nNoOfUnits; i++)
            {
                // f_nHeight / m_nNoOfUnits is integer division, so a height of 203 with 4 units
                // puts a line every 50 pixels.
                g.DrawLine(new Pen(Color.LightGray),0, 1 + f_nHeight / m_nNoOfUnits * i, f_nWidth -1, 1 + f_nHeight / m_nNoOfUnits * i);
                // Labels are truncated to whole numbers before formatting.
                int l_nData = (int)(m_nMax - l_nUnits * i);
                // Chart type 1 formats labels as prices; any other type formats them as volumes.
                if (f_nChartType == 1)
                {
                    g.DrawString("" + getLTPPricesionValue(m_nMin, m_nMax, l_nData), this.f, AppConstants.m_objBrushBlack, f_nWidth + 2, f_nHeight / m_nNoOfUnits * i - 2);
                }
                else
                {
                    g.DrawString("" + getVolumePricesionValue(m_nMin, l_nData), this.f, AppConstants.m_objBrushBlack, f_nWidth + 2, f_nHeight / m_nNoOfUnits * i - 2);
                }

            }
            // The minimum is labelled on its own at the bottom, because the loop stops one step
            // short of the unit count.
            if (f_nChartType == 1)
            {
                g.DrawString("" + getLTPPricesionValue(m_nMin, m_nMax, m_nMin), this.f, AppConstants.m_objBrushBlack, f_nWidth + 2, f_nHeight - 2);
            }
            else
            {
                g.DrawString("" + getVolumePricesionValue(m_nMin,  m_nMin), this.f, AppConstants.m_objBrushBlack, f_nWidth + 2, f_nHeight - 2);
            }
           

        }

        public void paintYAxis(Graphics g,int f_nTypeOfChart)
        {
            // Same layout as the overload above, using the width and height stored by the
            // constructor or setInitialValue.
            g.DrawLine(AppConstants.m_objPenBlack, m_nWidth, 0, m_nWidth, m_nHeight);

            float l_nUnits = (m_nMax - m_nMin) / m_nNoOfUnits;
            for (int i = 0; i < m_nNoOfUnits; i++)
            {
                g.DrawLine(new Pen(Color.LightGray), 0, 1 + m_nHeight / m_nNoOfUnits * i, m_nWidth - 1, 1 + m_nHeight / m_nNoOfUnits * i);
                int l_nData = (int)(m_nMax - l_nUnits * i);
                if (f_nTypeOfChart == 1)
                {
                    g.DrawString("" + getLTPPricesionValue(m_nMin, m_nMax, l_nData), this.f, AppConstants.m_objBrushBlack, m_nWidth + 2, m_nHeight / m_nNoOfUnits * i - 2);
                }
                else
                {
                    g.DrawString("" + getVolumePricesionValue(m_nMin, l_nData), this.f, AppConstants.m_objBrushBlack, m_nWidth + 2, m_nHeight / m_nNoOfUnits * i - 2);
                }
            }
            if (f_nTypeOfChart == 1)
            {
                g.DrawString("" + getLTPPricesionValue(m_nMin, m_nMax, m_nMin), this.f, AppConstants.m_objBrushBlack, m_nWidth + 2, m_nHeight - 2);
            }
            else
            {
                g.DrawString("" + getVolumePricesionValue(m_nMin, m_nMin), this.f, AppConstants.m_objBrushBlack, m_nWidth + 2, m_nHeight - 2);
            }
        }         
       
        /// <summary>
        /// Shortens by magnitude using integer division: 250000 becomes 250 and prints as 250K, and
        /// values under 10000 print unchanged.
        /// </summary>
        private string getPricesionValue(int f_nLastValue, int f_nTypeOfChart)
        {
                string l_strLastValue = "";

                int l_nLastValue = f_nTypeOfChart == 2 ? f_nLastValue : f_nLastValue / 1;

                if (l_nLastValue >= 10000 && l_nLastValue < 100000)
                {
                    l_nLastValue = l_nLastValue / 100;

                    l_strLastValue = l_nLastValue.ToString("#0.0") + "K";
                }
                else if (l_nLastValue >= 100000 && l_nLastValue < 1000000)
                {
                    l_nLastValue = l_nLastValue / 1000;

                    l_strLastValue = l_nLastValue + "K";
                
                }
                else if (l_nLastValue >= 1000000 && l_nLastValue < 10000000)
                {
                    l_nLastValue = l_nLastValue / 10000;

                    l_strLastValue = l_nLastValue.ToString("#0.00") + "M";
                }
                else if (l_nLastValue >= 10000000)
                {
                    l_nLastValue = l_nLastValue / 100000;

                    l_strLastValue = l_nLastValue.ToString("#0.0") + "M";
                }
                else
                {
                    l_strLastValue = l_nLastValue.ToString();
                }

                return l_strLastValue;
            
              
        }

        //Used to update the Coordinate, while mouse is moving
        public void update(Graphics graphics)
        {
            // Recreates the axis bitmap at control size. This needs a nonzero size from the
            // two-argument constructor; otherwise m_objGraphics stays null and the drawing block
            // below ends in its catch.
            this.InitializeYAxis();            

            string str = "";
            try
            {
                // Cursor label: a gray box 16 pixels tall and 5 pixels wider than the measured
                // text. If this block throws, the overlay later uses whatever m_objTempImage
                // already held.
                str = getLTPPricesionValue(m_nMin, m_nMax, m_nLTP); ;
                m_objTempImage = new Bitmap(Convert.ToInt32(graphics.MeasureString(str, f).Width) + 5, 16);
                m_objTempGraphics = Graphics.FromImage(m_objTempImage);
                m_objTempGraphics.FillRectangle(AppConstants.m_objBrushGray, 0, 0, Convert.ToInt32(graphics.MeasureString(str, f).Width) + 5, 16);
                m_objTempGraphics.DrawRectangle(AppConstants.m_objPenBlack, 0, 0, Convert.ToInt32(graphics.MeasureString(str, f).Width) + 4, 15);
                m_objTempGraphics.DrawString(str, m_objTempGraphicsFont, AppConstants.m_objBrushBlack, 5, 12);


            }catch(System.Exception e1)
            {
            }
            try
            {

                // Last-tick badge: a blue box 10 pixels wider than the price text. With m_bShowVol
                // it keeps the size of the price text but shows the formatted volume.
                string l_strLastLTP = getLTPPricesionValue(m_nMin, m_nMax, m_nLastTick);
                m_objLastLTPImage = new Bitmap(Convert.ToInt32(graphics.MeasureString(l_strLastLTP, f).Width) + 10, 16);
                m_objLastLTPGraphics = Graphics.FromImage(m_objLastLTPImage);
                m_objLastLTPGraphics.FillRectangle(new SolidBrush(Color.Blue), 0, 0, Convert.ToInt32(graphics.MeasureString(l_strLastLTP, f).Width) + 10, 16);
                m_objLastLTPGraphics.DrawRectangle(AppConstants.m_objPenBlack, 0, 0, Convert.ToInt32(graphics.MeasureString(l_strLastLTP, f).Width) + 9, 15);
                if (!m_bShowVol)
                {

                    m_objLastLTPGraphics.DrawString(l_strLastLTP, m_objTempGraphicsFont, AppConstants.m_objBrushBlack, 5, 12);
                }
                else
                {
                    string l_strVol = getVolumePricesionValue(m_nMin, m_nLastVolume);
                    m_objLastLTPGraphics.DrawString(l_strVol, m_objTempGraphicsFont, AppConstants.m_objBrushBlack, 5, 12);
                }
            }
            catch (System.Exception e2)
            {
            }
            try
            {
                // Clears the whole bitmap to white and draws its left border before laying out the
                // ticks.
                m_objGraphics.FillRectangle(AppConstants.m_objBrushWhite, 0, 0, m_nControlWidth, m_nControlHeight);
                m_objGraphics.DrawLine(AppConstants.m_objPenBlack, 0, 0, 0, m_nControlHeight);
                float y = this.m_nMin;
                float h = this.m_nMax;
                int j = 0;
                this.l_ntemp = 7;
                // Each pass labels value h at row l_ntemp with a 5-pixel tick, then moves down by
                // m_nRatio pixels and lowers h by m_nInitialY; it runs while h is at least the
                // minimum and the row is within the control height.
                while (h >= y && l_ntemp <= m_nControlHeight)
                {
                    string strTemp = getPricesionValue(m_nMin, m_nMax, h);
                    m_objGraphics.DrawString(strTemp, f, AppConstants.m_objBrushBlack, 10, l_ntemp);
                    m_objGraphics.DrawLine(AppConstants.m_objPenBlack, 0, l_ntemp, 5, l_ntemp);
                    l_ntemp = l_ntemp + (int)this.m_nRatio;
                    h = h - m_nInitialY;
                    j++;
                }
                // The finished axis is copied to the caller's surface before the overlays, so the
                // badge and the cursor label land on top.
                graphics.DrawImage(m_objImage, 0, 0);
                if (this.m_bImageDisplay)
                {

                    if (m_bShowVol)
                    {
                        // The badge is shown only when the last value lies inside the axis range.
                        if (m_nLastVolume >= m_nMin && m_nLastVolume <= m_nMax)
                        {
                            // This test reduces to the badge being taller than its offset above
                            // the bottom. With height 200 and a 16-pixel badge, an offset of 10
                            // pins it to the bottom edge, while an offset of 100 puts its top at y
                            // 100.
                            if (m_nHeight - m_nLastVolLoc + m_objLastLTPImage.Height > m_nHeight)
                            {
                                graphics.DrawImage(m_objLastLTPImage, 3, m_nControlHeight - 1 - m_objLastLTPImage.Height);
                            }
                            else
                            {
                                graphics.DrawImage(m_objLastLTPImage, 3, m_nHeight - (int)m_nLastVolLoc);
                            }
                        }
                    }
                    else if (m_nLastTick >= m_nMin && m_nLastTick <= m_nMax)
                    {
                        if ((m_nHeight - m_nLastLTPLoc + m_objLastLTPImage.Height) > m_nHeight)
                        {
                            graphics.DrawImage(m_objLastLTPImage, 3, (m_nControlHeight - m_objLastLTPImage.Height));
                        }
                        else
                        {
                            graphics.DrawImage(m_objLastLTPImage, 3, m_nHeight - (int)m_nLastLTPLoc);
                        }
                    }

                }
                // The cursor label needs both mouse coordinates above zero and both the indicator
                // and display flags set, and it uses the same pin-to-bottom rule as the badge.
                if ((mousex > 0) && (mousey > 0) && this.m_bXIndicator && this.m_bImageDisplay)
                {
                    if (m_nHeight - mousey + m_objTempImage.Height > m_nHeight)
                    {
                        graphics.DrawImage(m_objTempImage, 3, m_nControlHeight - 1 - m_objTempImage.Height);
                    }
                    else
                    {
                        graphics.DrawImage(m_objTempImage, 3, m_nHeight - mousey);
                    }
                }
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }

        /// <summary>
        /// Scales only when the axis range exceeds 6: by float division, 25500 gives 25.5K and
        /// 12500000 gives 12.5M. Values below 20000, or any value in a narrower range, print as
        /// whole numbers.
        /// </summary>
        public string getPricesionValue(float f_nMinValue, float f_nMaxValue, float f_nValue)
        {
            string l_strValue = "";
            // Truncates first, so 101.75 prints as 101.
            f_nValue = (int)f_nValue;

            if (f_nValue >= 20000 && f_nValue < 10000000 && (f_nMaxValue-f_nMinValue)>6)
            {
                f_nValue /= 1000;

                l_strValue = f_nValue + "K";
               

            }
            else if (f_nValue >= 10000000 && (f_nMaxValue - f_nMinValue) > 6)
            {
                f_nValue /= 1000000;

                l_strValue = f_nValue + "M";

            }
            else if ((f_nMaxValue - f_nMinValue) > 6)
            {
                l_strValue = f_nValue + "";               
            }
            else if ((f_nMaxValue - f_nMinValue) <= 6)
            {
                if (!this.m_bShowVol)
                {
                    l_strValue = f_nValue + "";
                }
                else
                {
                    l_strValue = f_nValue + "";
                }

            }

            return l_strValue;
        }

        /// <summary>
        /// Uses the same tiers and truncation as getPricesionValue, applied to the price at the
        /// cursor or at the last tick.
        /// </summary>
        public string getLTPPricesionValue(float f_nMinValue, float f_nMaxValue, float f_nLTP)
        {
            string l_strValue = "";
            f_nLTP = (int)f_nLTP;

            if (f_nLTP >= 20000 && f_nLTP < 10000000 && (f_nMaxValue - f_nMinValue) > 6)
            {
                f_nLTP /= 1000;

                l_strValue = f_nLTP + "K";


            }
            else if (f_nLTP >= 10000000 && (f_nMaxValue - f_nMinValue) > 6)
            {
                f_nLTP /= 1000000;

                l_strValue = f_nLTP + "M";

            }
            else if ((f_nMaxValue - f_nMinValue) > 6)
            {
                l_strValue = f_nLTP + "";
            }
            else if ((f_nMaxValue - f_nMinValue) <= 6)
            {
                if (!this.m_bShowVol)
                {
                    l_strValue = f_nLTP + "";
                }
                else
                {
                    l_strValue = f_nLTP + "";
                }

            }

          

            return l_strValue;
        }

        /// <summary>
        /// Only f_nLastVolume affects the text. Integer division drops the remainder, so 25500
        /// becomes 25K and 12500000 becomes 12M; values below 20000 print as whole numbers.
        /// </summary>
        public string getVolumePricesionValue(float f_nMinValue, float f_nLastVolume)
        {
            string l_strLastValue = "";

            int l_nLastValue = (int)f_nLastVolume;

            if (f_nLastVolume >= 20000 && f_nLastVolume < 10000000)
            {
                l_nLastValue = l_nLastValue / 1000;

                l_strLastValue = l_nLastValue + "K";


            }
            else if (l_nLastValue >= 10000000)
            {
                l_nLastValue = l_nLastValue / 1000000;

                l_strLastValue = l_nLastValue + "M";
            }
            else
            {
                l_strLastValue = l_nLastValue + "";
            }

            return l_strLastValue;


        }

        public string getPricesion(float f_nPricesion)
        {
            string l_strPricesion = "";

            try
            {
                // A multiplier of exactly 1000 maps to K and 1000000 maps to M; anything else,
                // including fractions that truncate to neither, gives an empty string.
                switch ((int)f_nPricesion)
                {
                    case 1000:
                        l_strPricesion = l_strPricesion + "K";
                        break;
                    case 1000000:
                        l_strPricesion = l_strPricesion + "M";
                        break;
                    
                }
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.ToString());
            }
            return l_strPricesion.Trim();
        }
        #endregion
    }
}
