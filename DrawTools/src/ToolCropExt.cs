/*
 * Draws a crop rectangle. A press records the start point. The first left-drag move away from the
 * stored position adds a DrawCropExt, shows its properties and disables the area's controls. Every
 * move then sets the list's CropRectangle from the start to the current point. Release normalizes
 * GraphicsList[0] and switches back to the pointer tool. needToAddCrop and cropDrawing carry this
 * state between the three handlers.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DrawTools
{
	public class ToolCropExt : ToolRectangle
	{
		/// <summary>
		/// ToolRectangle builds ToolShapeProperties through this factory, so this tool's settings
		/// are CropExtProperties.
		/// </summary>
		protected override ShapeProperties GetNewShapeProperties()
		{ 
			return new CropExtProperties();
		}

    private bool needToAddCrop;
    private bool cropDrawing;

    private PointF lastPoint, startPoint;

    public override void OnMouseDown(DrawArea drawArea, DrawMouseEventArgs e)
		{
			KeepPosition(e);

			lastPoint.X = e.X; lastPoint.Y = e.Y; startPoint.X = e.X; startPoint.Y = e.Y;

      needToAddCrop = true;
		}

    public override void OnMouseMove(DrawArea drawArea, DrawMouseEventArgs e)
    {          
      if (e.Button == MouseButtons.Left)
			{			
				if((e.X != X) || (e.Y != Y))
          if (needToAddCrop)
          {
            CropExtProperties newSP = new CropExtProperties();
            newSP.Assign(ToolShapeProperties);

            // The object starts at 0.05 by 0.05; base.OnMouseMove then sizes it by moving handle
            // 5.
            DrawCropExt o = new DrawCropExt(e.X, e.Y, (float)0.05, (float)0.05, newSP);
			      AddNewObject(drawArea, o);
            o.DisplayToolObjectProperties();
            SetDrawingValues(newSP.MainDrawArea);
            ((CropExtProperties)(newSP)).MainDrawArea.SetEnableControls(false);
            needToAddCrop = false;
            cropDrawing = true;
          }        
      }

      lastPoint.X = e.X; lastPoint.Y = e.Y; 

      drawArea.GraphicsList.CropRectangle = DrawRectangle.GetNormalizedRectangle(startPoint, lastPoint); 
      base.OnMouseMove(drawArea, e);
    }

    public override void OnMouseUp(DrawArea drawArea, DrawMouseEventArgs e)
    {
      // Cleared so that a press released without a drag adds no crop object.
      needToAddCrop = false;

      if (cropDrawing)
      {
        // Make sure that the new object is normalized
        drawArea.GraphicsList[0].Normalize();

        // Switch back to the pointer tool
        drawArea.ActiveTool = DrawArea.DrawToolType.Pointer;
        cropDrawing = false;
      }

      drawArea.firstPaintWhenMove = true;
      drawArea.fastDrawing = false;

      drawArea.Capture = false;
      drawArea.Refresh();
      drawArea.SetDirty();
    }

  }
}
