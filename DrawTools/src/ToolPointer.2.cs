/*
 * Selection tool. A press picks a mode in this order: resize a selected object whose handle was
 * hit, move an object hit in its body, or start a net (rubber-band) selection. When
 * SetDisableFromCrop is set, the selection is left unchanged and no net selection starts. Moves
 * then resize, translate every selected object, or stretch the net rectangle. Release applies the
 * net selection, normalizes a resized object and ends fast drawing. The fields carry mode and
 * points between the handlers.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;
using CustomUIControls;

namespace DrawTools
{
	public class ToolPointer : Tool
	{
		private enum SelectionMode { None, NetSelection, Move, Size };
	
		private SelectionMode selectMode = SelectionMode.None;

		/// <summary>
		/// resizedObject stays set from press to release; on release its non-null value, not the
		/// mode, triggers normalizing.
		/// </summary>
		private DrawObject resizedObject;
    private bool resizeOrMove;
    private int resizedObjectHandle;
		
    private PointF lastPoint, startPoint;

		public override void OnMouseDown(DrawArea drawArea, DrawMouseEventArgs e)
		{
			selectMode = SelectionMode.None;
			PointF point = new PointF(e.X, e.Y);

			int selectionCount = drawArea.GraphicsList.SelectionCount;
			for(int i=0; i < selectionCount; i++)
			{
				DrawObject o = drawArea.GraphicsList.GetSelectedObject(i);
				// A positive HitTest result is a handle number. Only selected objects are checked
				// here, so handles of unselected objects cannot be grabbed.
				int handle = o.HitTest(point);
				if(handle > 0)
				{
					selectMode = SelectionMode.Size;
					resizedObject = o;
					resizedObjectHandle = handle;

          if(!drawArea.SetDisableFromCrop)
          {
					  drawArea.GraphicsList.UnselectAll();
					  o.Selected = true;
          }
					break;
				}
			}

			// Not selecting for resize, check the move option
			if(selectMode == SelectionMode.None)
			{
				int objCount = drawArea.GraphicsList.Count;
				DrawObject o = null;
				for(int i=0; i < objCount; i++)
					if(drawArea.GraphicsList[i].HitTest(point) == 0)
					{
						o = drawArea.GraphicsList[i];
						break;
					}
				if(o != null)
				{
					selectMode = SelectionMode.Move;

          // Without Ctrl, clicking an unselected object clears the other selections; with Ctrl,
          // the object is added to them.
          if ((!drawArea.SetDisableFromCrop) && !((Control.ModifierKeys & Keys.Control) != 0))
					
             if(!o.Selected) 
             {
               drawArea.GraphicsList.UnselectAll();
             }

          if((!o.Selected) && (!drawArea.SetDisableFromCrop))
					{
						o.Selected = true;
						o.DisplayToolObjectProperties();
					}
          else
            if (drawArea.CurrentPanel != drawArea.GetPanelPropertiesByObject(o)) o.DisplayToolObjectProperties();

					drawArea.Cursor = Cursors.SizeAll;
				}
			}

			// Not selecting an object, make a net selection
			if(selectMode == SelectionMode.None && !drawArea.SetDisableFromCrop)
			{
        if( (Control.ModifierKeys & Keys.Control) == 0) 
					drawArea.GraphicsList.UnselectAll();

				selectMode = SelectionMode.NetSelection;
				drawArea.GraphicsList.DrawNetRectangle = true;
			}

			// Both points start at the press, so the net rectangle begins with zero size.
			lastPoint.X = e.X; lastPoint.Y = e.Y; startPoint.X = e.X; startPoint.Y = e.Y;

			drawArea.Capture = true;
			drawArea.GraphicsList.NetRectangle = DrawRectangle.GetNormalizedRectangle(startPoint, lastPoint);
		}

		public override void OnMouseMove(DrawArea drawArea, DrawMouseEventArgs e)
		{
			PointF point = new PointF(e.X, e.Y);

			if(e.Button == MouseButtons.None)
			{
				Cursor cursor = null;
				for(int i=0; i < drawArea.GraphicsList.Count; i++)
				{
					int handle = drawArea.GraphicsList[i].HitTest(point);
					if(handle > 0)
					{
						cursor = drawArea.GraphicsList[i].GetHandleCursor(handle);
						break;
					}
				}
				if(cursor != null)
					drawArea.Cursor = cursor;
				else
					drawArea.Cursor = Cursors.Default;
			}
			else
			{
				if(e.Button == MouseButtons.Left)
				{
					// Deltas are measured from the previous move, not from the press. A move from
					// (10,10) to (13,12) shifts each selected object by (3,2).
					float xDiff = e.X - lastPoint.X;
					float yDiff = e.Y - lastPoint.Y;
					
					lastPoint.X = e.X; lastPoint.Y = e.Y;	

					// Resize
					if(selectMode == SelectionMode.Size && resizedObject != null)
          {
						resizedObject.MoveHandleTo(point, resizedObjectHandle);

            // Keeps the list's crop rectangle in step with a crop object that is being resized.
            if (resizedObject is DrawCropExt)
               drawArea.GraphicsList.CropRectangle = ((DrawCropExt)resizedObject).RectangleReadOnly; 

            drawArea.fastDrawing = true;
						resizeOrMove = true;
            drawArea.resizeOrMoveInPointer = true;
						drawArea.Refresh();
					}
					// Translate
					if(selectMode == SelectionMode.Move)
					{
						int selCount = drawArea.GraphicsList.SelectionCount;
            // A move event with no displacement does not count as a move, so release will not mark
            // the area dirty.
            if((xDiff != 0) || (yDiff != 0))
            {
              resizeOrMove = true;
              drawArea.resizeOrMoveInPointer = true;
            }
						drawArea.fastDrawing = true;
						for(int i=0; i < selCount; i++)
            {
              DrawObject obj = drawArea.GraphicsList.GetSelectedObject(i);
              obj.Move(xDiff, yDiff);

              if (obj is DrawCropExt)
                 drawArea.GraphicsList.CropRectangle = ((DrawCropExt)obj).RectangleReadOnly; 
            }

						drawArea.Cursor = Cursors.SizeAll;
						drawArea.Refresh();
					}
					// Net selection
					if(selectMode == SelectionMode.NetSelection)
					{
						drawArea.GraphicsList.NetRectangle = DrawRectangle.GetNormalizedRectangle(startPoint, lastPoint);
						drawArea.Refresh();
					}
				}
			}
		}

		public override void OnMouseUp(DrawArea drawArea, DrawMouseEventArgs e)
		{
			// Select objects
			if(selectMode == SelectionMode.NetSelection)
			{
				drawArea.GraphicsList.SelectInRectangle(drawArea.GraphicsList.NetRectangle);
				selectMode = SelectionMode.None;
				drawArea.GraphicsList.DrawNetRectangle = false;
			}
					
			// After a resize, a picture rebuilds its drawn image from the original at the new
			// rectangle.
			if(resizedObject != null)
			{
        drawArea.SetDirty();
				resizedObject.Normalize();
        if (resizedObject is DrawPicture)
           ((PictureProperties)((DrawPicture)resizedObject).DrawObjectProperties).SetDrawingImageFromOriginal(((DrawPicture)resizedObject).RectangleReadOnly, true); 
      	resizedObject = null;
			}

      // Dirty is set only when a move actually displaced objects. Both branches reset the
      // fast-drawing flags.
      if (selectMode == SelectionMode.Move && resizeOrMove)
      {
          drawArea.SetDirty();
	
          resizeOrMove = false;
          drawArea.resizeOrMoveInPointer = false;
	  		  drawArea.firstPaintWhenMove = true;
		  		drawArea.fastDrawing = false;
      }
      else
      {
	  		  drawArea.firstPaintWhenMove = true;
		  		drawArea.fastDrawing = false;
      }

			drawArea.Capture = false;
			drawArea.Refresh();
		}
	}
}
