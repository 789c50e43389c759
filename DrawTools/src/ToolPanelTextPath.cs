/*
 * Declares enums for laying text along a path: character rotation, word direction, start side and
 * path shape. It also declares two delegates that receive only the sender.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Drawing.Design;
using CustomUIControls;
using System.Drawing.Printing;

namespace DrawTools {
public enum CharRotate {Left, Right};
public enum WordDirection {LeftToRight, RightToLeft};
public enum TextStartFrom { Begin, End };
/// <summary>
/// None is listed first, so an unset TextPathType means no path.
/// </summary>
public enum TextPathType { None, Arc, Wave, Circle };
	
//===============================================
public delegate void BeforeContextMenuPopupHandler(object sender);
//===============================================
public delegate void AfterChangeEventHandler(object sender);
///////////////////////////////////////////////
}
