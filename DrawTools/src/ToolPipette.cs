/*
 * Color picker tool. Every mouse move reads the screen pixel under the cursor through Win32 calls,
 * stores it with its screen coordinates in PipetteProperties and redisplays that panel. A press
 * adds the stored PipetteColor to the label colors of the list's Format. Release does nothing.
 */
using System;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;

namespace DrawTools
{
	public class ToolPipette : ToolObject
  {
    [DllImport("user32.dll")]
    extern static IntPtr GetDC(IntPtr hwnd);

    [DllImport("user32.dll")]
    extern static int ReleaseDC(IntPtr hwnd, IntPtr hdc);

    [DllImport("gdi32.dll")]
    extern static int GetPixel(IntPtr hdc, int x, int y);

    [DllImport("user32.dll")]
    private static extern int GetCursorPos(
        ref Point lpPoint
        );


    private PipetteProperties pipetteProperties = new PipetteProperties();
		public  PipetteProperties ToolPipetteProperties
		{
			get { return pipetteProperties; }
		}

		public ToolPipette()
		{
			Cursor = new Cursor(this.GetType(), "Pipette.cur");
		}

		public override void OnMouseMove(DrawArea drawArea, DrawMouseEventArgs e)
    {
      drawArea.Cursor = Cursor;
      base.OnMouseMove(drawArea, e);
      // GetDC with a zero handle returns the whole screen's device context. The sampled pixel can
      // therefore lie outside the draw area. The context is released right after the read.
      IntPtr hdcDesk = GetDC(IntPtr.Zero);
      Point ScreenPos=new Point(0,0);

        
        GetCursorPos(ref ScreenPos);
      int p = GetPixel(hdcDesk, ScreenPos.X, ScreenPos.Y);
      ReleaseDC(IntPtr.Zero, hdcDesk);

      // GetPixel returns a COLORREF laid out as 0x00BBGGRR, which FromWin32 turns into a Color.
      Color clr = ColorTranslator.FromWin32(p);
      ToolPipetteProperties.RefreshProperties(clr, ScreenPos.X, ScreenPos.Y);
      ToolPipetteProperties.DisplayActiveToolProperties(ToolPipetteProperties.Parent, ToolPipetteProperties.BackColor, ToolPipetteProperties.MainDrawArea, ToolPipetteProperties.PanelProperties); 
		}

    public override void OnMouseUp(DrawArea drawArea, DrawMouseEventArgs e){}
    public override void OnMouseDown(DrawArea drawArea, DrawMouseEventArgs e)
    {
      drawArea.GraphicsList.Format.AddToLabelColors(ToolPipetteProperties.PipetteColor);
    }
    
    public override void DisplayActiveToolProperties(Control aParent, Color aColor, DrawArea drawArea)
    {
      ToolPipetteProperties.DisplayActiveToolProperties(aParent, aColor, drawArea, panelProperties);
    }

	}
}
