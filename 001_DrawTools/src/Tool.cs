using System.Windows.Forms;

namespace DrawTools {
/// <summary>
/// Base for every mouse tool. Each mouse handler does nothing unless a tool overrides it.
/// </summary>
public abstract class Tool
{
	protected float X = 0f, Y = 0f;
	/// <summary>
	/// Stores the last pointer position so move handlers can skip events where the pointer has not
	/// moved.
	/// </summary>
	protected virtual void KeepPosition(DrawMouseEventArgs e)
	{
		X = e.X;
		Y = e.Y;
	}

	public virtual void OnMouseDown(DrawArea drawArea, DrawMouseEventArgs e) {}
	public virtual void OnMouseMove(DrawArea drawArea, DrawMouseEventArgs e) {}
	public virtual void OnMouseUp(DrawArea drawArea, DrawMouseEventArgs e) {}

  public  PanelBaseProperties panelProperties;
  public virtual void DisplayActiveToolProperties(Control aParent, System.Drawing.Color aColor, DrawArea drawArea) {}
}
}
