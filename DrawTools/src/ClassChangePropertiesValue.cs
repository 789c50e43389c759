/*
 * Links a Property to a DrawArea for the color dialog. A new value is written, marked dirty and
 * repainted. A reset only writes the old value back and repaints.
 */
using System.Windows.Forms;
using CustomUIControls;

namespace DrawTools {
public class ClassChangePropertiesValue : CustomUIControls.ColorDialogExt.IChangePropertiesValue
{
	public Property property;
	private DrawArea MainDrawArea;

	public ClassChangePropertiesValue(Property property, DrawArea MainDrawArea)
	{
		this.property = property;
		this.MainDrawArea = MainDrawArea;
  }

  /// <summary>
  /// No SetDirty call here, so restoring an earlier value does not add a dirty mark.
  /// </summary>
  public void ResetPropertyValue(object oldValue)
	{
		property.PropValue = oldValue;
		MainDrawArea.Refresh();
  }

  public void ChangePropertiesValue(object Value)
	{
		property.PropValue = Value;
		MainDrawArea.SetDirty();
		MainDrawArea.Refresh();
  }  

}
}
