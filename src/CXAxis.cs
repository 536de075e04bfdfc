/*
 * Draws the horizontal time axis of a chart: a black baseline along the bottom edge, a start label
 * at the left, an end label right-aligned under the baseline, and light-gray vertical grid lines
 * that split the width into equal units. Callers store the two labels and the unit count with
 * AssignValues, and the drawing size through the constructor or setInitialValue. They must do this
 * before either paintXAxis overload runs, because painting reads those fields directly. getDate
 * turns a count of seconds into the text used for such labels.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using SOLRILIN;

namespace SOLRILIN
{
    public class CXAxis
    {
        #region Private Fields

        #region string
        private string m_strStartDate;
        private string m_strEndDate;
        private string m_strDate = "";
        #endregion

        #region Font
        Font f = new Font("Tahoma", 7.5f, FontStyle.Regular);
        #endregion

        #region Graphics
        private Graphics m_objGraphics;
        #endregion

        #region Bool
        private bool m_bImageDisplay = false;
        private bool m_bXIndicator = false;
        private bool m_bIntraDayFlag = true;
        #endregion

        #region int
        private int m_nNoOfUnits;
        private int m_nRatio;
        private int m_nYAxisData;
        private int m_nStartX;
        private int m_nStartY;
        private int m_nWidth;
        private int m_nHeight;
        private int m_nIncrementor = 1;
        #endregion
       
        #endregion

        #region Constructor
        public CXAxis()
        {            
        }
        public CXAxis(int f_nStartX, int f_nStartY, int f_nWidth, int f_nHeight)
        {
            this.m_nStartX = f_nStartX;
            this.m_nStartY = f_nStartY;
            this.m_nWidth = f_nWidth;
            this.m_nHeight = f_nHeight;
        }
        #endregion

        #region Public Routines
        /// <summary>
        /// Only stores the values; nothing is redrawn until a paintXAxis overload is called.
        /// </summary>
        public void AssignValues(string f_strStartDate, string f_strEndDate, int f_nNoOfUnits)
        {
            try
            {
                this.m_strStartDate = f_strStartDate;
                this.m_strEndDate = f_strEndDate;
                this.m_nNoOfUnits = f_nNoOfUnits;
            }
            catch (Exception e)
            {
            }
        }

        public void setIntradayFlag(bool f_bIntraDayFlag)
        {
            this.m_bIntraDayFlag = f_bIntraDayFlag;
        }

        public void setInitialValue(int f_nStartX, int f_nStartY, int f_nWidth, int f_nHeight)
        {
            this.m_nStartX = f_nStartX;
            this.m_nStartY = f_nStartY;
            this.m_nWidth = f_nWidth;
            this.m_nHeight = f_nHeight;
        }

        //Draws Xaxis
        public void paintXAxis(Graphics g, int f_nWidth, int f_nHeight)
        {
            g.DrawLine(AppConstants.m_objPenBlack, 0, f_nHeight, f_nWidth, f_nHeight);

            // Both labels are drawn only when neither is empty; a null label, left when
            // AssignValues was never called, makes Equals throw here.
            if (!this.m_strStartDate.Equals(string.Empty) && !this.m_strEndDate.Equals(string.Empty))
            {
                g.DrawString(m_strStartDate, this.f, AppConstants.m_objBrushBlack, 2, f_nHeight);
                // The end label's x is the width minus its measured text width, so its right edge
                // lines up with the right end of the axis.
                g.DrawString(m_strEndDate, f, AppConstants.m_objBrushBlack, f_nWidth - g.MeasureString(m_strEndDate, this.f).Width, f_nHeight);            
            }

            // Integer division: width 500 and 6 units give 83, so lines fall at 0, 83, ..., 415; a
            // unit count of zero throws DivideByZeroException.
            this.m_nRatio = f_nWidth / m_nNoOfUnits;
            for (int i = 0; i < m_nNoOfUnits; i++)
            {
                // Grid lines stop one pixel above the baseline drawn at f_nHeight.
                g.DrawLine(new Pen(Color.LightGray), m_nRatio * i,0, m_nRatio * i, f_nHeight -1);
            }
         
        }

        //Draws Xaxis
        public void paintXAxis(Graphics g)
        {
            // Same drawing as the overload above, but it uses the size stored by the constructor
            // or setInitialValue.
            int l_nHeight = this.m_nHeight;
            int l_nWidth = this.m_nWidth;
            g.DrawLine(AppConstants.m_objPenBlack, 0, l_nHeight, l_nWidth, l_nHeight);

            if (!this.m_strStartDate.Equals(string.Empty) && !this.m_strEndDate.Equals(string.Empty))
            {
                g.DrawString(m_strStartDate, this.f, AppConstants.m_objBrushBlack, 2, l_nHeight);
                g.DrawString(m_strEndDate, f, AppConstants.m_objBrushBlack, l_nWidth - g.MeasureString(m_strEndDate, this.f).Width, l_nHeight);
            }

            this.m_nRatio = l_nWidth / m_nNoOfUnits;
            for (int i = 0; i < m_nNoOfUnits; i++)
            {
                g.DrawLine(new Pen(Color.LightGray), m_nRatio * i, 0, m_nRatio * i, l_nHeight - 1);
            }
           

        }

        public string getDate(long f_nDate, int f_nChartTime)
        {
            string sDate=string.Empty;
            // The value counts seconds from midnight on 1 January 1980; 3600 gives 01:00 on that
            // day.
            System.DateTime dt1 = new System.DateTime(1980, 1, 1);
            dt1 = dt1.AddSeconds((double)f_nDate);
            // Chart time 0 gives hour and minute text; any other value gives a day-month-year form
            // such as 01Jan80, whose month name follows the current culture.
            if(f_nChartTime==0)
            { 
                sDate=dt1.ToString("HH:mm" );
            }
            else
            {
                sDate=dt1.ToString("ddMMMyy" );
            }
            return sDate;
        }

        protected void paint(Graphics graphics)
        {                 
        }
        #endregion
        #region private Routines
        #endregion

    }
}
