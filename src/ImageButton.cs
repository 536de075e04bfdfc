/*
 * Draws a clickable control entirely from an embedded bitmap and shows a pressed state by drawing
 * the image one pixel down and right while the mouse button is held. ButtonImage loads the bitmap
 * and sizes the control to it, the mouse handlers flip m_bShowPressed and repaint, and OnPaint
 * reads that flag. An image must be assigned through ButtonImage before the first paint, because
 * OnPaint draws m_objBitmap without a check.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace SOLRILIN
{
	public class ImageButton : Control 
    {
      #region PRIVATE VARIABLE

      private Bitmap m_objBitmap;
      private string m_strBitmap;
		
      private bool   m_bShowPressed;
      private int    m_nXpos;
      private int    m_nYpos;
      #endregion

      #region GET and SET FOR ButtonImage

      /// <summary>
      /// Set Image Name
      /// </summary>
      public string ButtonImage
      {
         get{ return m_strBitmap; }
         set
         {
            m_strBitmap=value;
            System.Resources.ResourceManager objRM=null;
            objRM=new System.Resources.ResourceManager(typeof(System.Windows.Forms.ContainerControl));

 #region SET IMAGE
            Assembly aAssembly = Assembly.GetExecutingAssembly();
            string strAssemblyName = aAssembly.GetName().Name;
            // The resource name is built as the assembly name, then ".Images.", then the assigned
            // value, so the value must include the file extension and match an embedded resource
            // of exactly that name.
            m_objBitmap = new Bitmap(aAssembly.GetManifestResourceStream(strAssemblyName+".Images."+m_strBitmap));
 #endregion

            // The control takes the bitmap's exact size, so the one-pixel pressed shift clips the
            // image's right column and bottom row.
            this.Width  = m_objBitmap.Width;
            this.Height = m_objBitmap.Height;
            this.Invalidate();
         }
      }
      #endregion
      /// <summary>
		/// CONSTRUCTOR
		/// </summary>
      public ImageButton()
		{
         InitializeComponents();
         m_bShowPressed=false;
      }

      #region OVERRIDE MOUSEDOWN METHOD
      protected override void OnMouseDown(MouseEventArgs e)
      {
         m_bShowPressed=true;
         base.OnMouseDown (e);
         this.Invalidate();            ///Invalidate control to display pressed status
      }
      #endregion

      #region OVERRIDE MOUSEUP METHOD
      protected override void OnMouseUp(MouseEventArgs e)
      {
         m_bShowPressed=false;
         base.OnMouseUp (e);
         this.Invalidate();             ///Invalidate control to display unpressed status
      }
      #endregion

      #region OVERRIDE ONPAINTBACKGROUD METHOD
      /// <summary>
      /// With the erase skipped, pixels the image does not cover keep whatever was drawn there
      /// before, such as the one-pixel strip at the top and left while pressed.
      /// </summary>
      protected override void OnPaintBackground(PaintEventArgs e)
      {
         ///Surpressed background painting
      }
      #endregion

      #region OVERRIDE ONPAINT METHOD
      protected override void OnPaint(PaintEventArgs e)
      {
         Graphics g=e.Graphics;
         m_nXpos=0;
         m_nYpos=0;

         ///Set Pressed Location
         if(m_bShowPressed)
         {
            m_nXpos=m_nXpos+1;
            m_nYpos=m_nYpos+1;
         }

         ////DRAW With given location
         g.DrawImage(m_objBitmap,m_nXpos,m_nYpos);
         base.OnPaint(e);
      }
      #endregion

 #region INITIALIZE COMPONENT
      private void InitializeComponents()
      {
      }
#endregion
   }
}
