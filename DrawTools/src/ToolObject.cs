/*
 * Base for tools that create objects. It holds the tool's cursor and passes each new object to
 * DrawArea.AddNewObject.
 */
using System.Windows.Forms;

namespace DrawTools {
public abstract class ToolObject : Tool
{
	private Cursor cursor;
	protected Cursor Cursor { get{ return cursor; } set{ cursor = value; } }

	protected void AddNewObject(DrawArea drawArea, DrawObject o)
	{
		drawArea.AddNewObject(drawArea, o);
	}
}
}
