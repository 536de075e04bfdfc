/*
 * Draws a single text string into an off-screen bitmap loaded from an embedded resource, then
 * copies that bitmap onto the control when it paints. One Graphics object, made from the bitmap in
 * the constructor, is reused both for painting and for measuring text. The colour setters update
 * the shared brushes but don't repaint. Only setting LabelText calls Refresh, so font, colour and
 * position changes appear on the next paint.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace SOLRILIN
{
	public class GenLabel : Control
	{
		Graphics objOldGraphics;
		Bitmap	 objBitmap;
		float	 fXPos = 0;
		float	 fYPos = 0;
		string	 strLabelData = "";
		string	 strApplicationName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
		
		Font	 objFont = new Font("Tahoma",8,FontStyle.Bold);
		Color	 objBackColor = Color.Black;
		Color	 objForeColor = Color.Blue;

		SolidBrush objSolidbrushBackColor = new SolidBrush(Color.Black);
		SolidBrush objSolidbrushForeColor = new SolidBrush(Color.White);
		public GenLabel()
		{
			ResourceManager objResourceManager = new ResourceManager(typeof(ContainerControl));
			// The resource name is the assembly name plus a fixed suffix; for example, assembly
			// "App" gives "App.bmpGenLabel.bmp". The bitmap's size sets the whole drawing area.
			objBitmap = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(strApplicationName + ".bmpGenLabel.bmp"));
			objOldGraphics = Graphics.FromImage(objBitmap);
		}
		/// <summary>
		/// *** Property
		/// </summary>
		public Font LabelFont
		{
			get
			{
				return objFont;
			}
			set
			{
				objFont = value;
			}
		}
		/// <summary>
		/// *** Property
		/// </summary>
		public Color LabelBackColor
		{
			get
			{
				return objBackColor;
			}
			set
			{
				objBackColor = value;
				objSolidbrushBackColor.Color = objBackColor;
			}
		}
		/// <summary>
		/// *** Property
		/// </summary>
		public Color LabelForeColor
		{
			get
			{
				return objForeColor;
			}
			set
			{
				objForeColor = value;
				objSolidbrushForeColor.Color = objForeColor;
			}
		}
		/// <summary>
		/// *** Property
		/// </summary>
		public string LabelText
		{
			get
			{
				return strLabelData;
			}
			set
			{
				try
				{
					strLabelData = value;
					// Refresh forces an immediate repaint; any exception from it is swallowed, and
					// the new text stays stored.
					this.Refresh();
				}
				catch(Exception)
				{}
			}
		}
		/// <summary>
		/// *** Property
		/// </summary>
		public float LabelX
		{
			get
			{
				return fXPos;
			}
			set
			{
				fXPos = value;
			}
		}
		/// <summary>
		/// *** Property
		/// </summary>
		public float LabelY
		{
			get
			{
				return fYPos;
			}
			set
			{
				fYPos = value;
			}
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics objGraphics = objOldGraphics;
			// Filling the whole bitmap first erases the previous text; without it, new text would
			// be drawn over the old.
			objGraphics.FillRectangle(objSolidbrushBackColor,0,0,objBitmap.Width,objBitmap.Height);
			objGraphics.DrawString(strLabelData,objFont,objSolidbrushForeColor,fXPos,fYPos);
			e.Graphics.DrawImage(objBitmap,0,0);
		}
		public float GetLabelStringWidth()
		{
			SizeF objSizeF;
			Graphics objGraphics = objOldGraphics;
			// Measures with the bitmap's Graphics and current font, so the width is known without
			// painting and can be used to choose LabelX.
			objSizeF	= objGraphics.MeasureString(strLabelData ,objFont);
			return objSizeF.Width;
		}
	} 
}
