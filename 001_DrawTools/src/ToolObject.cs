using System.Windows.Forms;

namespace DrawTools {
public abstract class ToolObject : Tool
{
	private Cursor cursor;
	protected Cursor Cursor { get{ return cursor; } set{ cursor = value; } }

	/// <summary>
	/// Treats GraphicsList[0] as the object just drawn. It is normalized before the pointer tool
	/// becomes active again.
	/// </summary>
	public override void OnMouseUp(DrawArea drawArea, DrawMouseEventArgs e)
	{
		// Make sure that the new object is normalized
		drawArea.GraphicsList[0].Normalize();

		// Switch back to the pointer tool
		drawArea.ActiveTool = DrawArea.DrawToolType.Pointer;
		drawArea.firstPaintWhenMove = true;
		drawArea.fastDrawing = false;

		drawArea.Capture = false;
		drawArea.Refresh();
    drawArea.SetDirty();
	}
	
	protected void AddNewObject(DrawArea drawArea, DrawObject o)
	{
		drawArea.AddNewObject(drawArea, o);
	}

  /// <summary>
  /// Turns fast drawing on for the drag. OnMouseUp turns it off again.
  /// </summary>
  protected void SetDrawingValues(DrawArea drawArea)
  {
		drawArea.firstPaintWhenMove = true;
		drawArea.fastDrawing = true;
  }
}
}
