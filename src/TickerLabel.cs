using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLRILIN
{	
	// Deriving from the control class so as to make the display easier.
	public class TickerLabel : System.Windows.Forms.Control
	{
		// Private Data Members.

		// Keeps the x cordinate of the ticker label.
		private int m_nXpos = 0;

		// Keeps the y cordinate of the ticker label.
		private int m_nYpos = 0;

		// Keeps the ticker data .
		private string m_strTickerData=string.Empty;

		// Keeps the name of the application. 
		private string m_strApplicationName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;

		/// <summary>
		/// Brushes and fonts are created once per control and reused on every update rather than
		/// per call.
		/// </summary>
		SolidBrush m_objSBrushBlack = new SolidBrush(Color.Black);

		SolidBrush m_objSBrushWhite = new SolidBrush(Color.White);

		SolidBrush m_objSBrushBlue = new SolidBrush(Color.Blue);

		SolidBrush m_objSBrushRed = new SolidBrush(Color.Red);

		Font m_objFont = new Font("Tahoma",8,FontStyle.Bold);

		Font m_objSmallFont = new Font("Tahoma",7,FontStyle.Bold);


        /*
        Summary :- Setup the ticker data
        */
		public void setTickerData(string f_strIndexValue)
		{						
			// Any drawing failure is logged and swallowed, so a caller updating the ticker is
			// never interrupted by it.
			try
			{				
				// Copy the Ticker Data in the local Buffer.
				m_strTickerData = f_strIndexValue; 

				// Create a reference to the form, which is to be drawn.
				System.Drawing.Graphics g =  this.CreateGraphics();

                // Paints a white 124 by 16 block over the old text first, so a shorter new value
                // leaves none of the previous characters showing.
                g.FillRectangle(m_objSBrushWhite, 0, 0, 124, 16);	

                g.DrawString(f_strIndexValue, m_objSmallFont, m_objSBrushRed, m_nXpos, m_nYpos);

			}
			catch(System.Exception objException)
			{
				AppConstants.WriteLog("Ticker Label setTickerData"+objException.ToString());
			}
		}
	}
}
