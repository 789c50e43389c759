/*
 * Declares OpenTool, a delegate that takes nothing and returns an object.
 */
using CustomUIControls;

namespace DrawTools {
  public delegate object OpenTool();	  
}
