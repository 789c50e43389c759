/*
 * Holds a pen colour and width, defaulting to black and 1, each paired with a flag that records
 * whether that value counts as defined.
 */
namespace DrawTools
{
  public class GraphicsProperties
  {
    private System.Drawing.Color penColor;
    private float penWidth;

    /// <summary>
    /// The Defined flags start false, and the PenColor and PenWidth setters do not change them, so
    /// callers must set them on their own.
    /// </summary>
    private bool penColorDefined;
    private bool penWidthDefined;

    public GraphicsProperties()
    {
      penColor = System.Drawing.Color.Black;
      penWidth = 1;

      penColorDefined = false;
      penWidthDefined = false;
   }
    public System.Drawing.Color PenColor
    {
      get
      {
        return penColor;
      }
      set
      {
        penColor = value;
      }
    }

    public float PenWidth
    {
      get
      {
        return penWidth;
      }
      set
      {
        penWidth = value;
      }
    }
    public bool PenColorDefined
    {
      get
      {
        return penColorDefined;
      }
      set
      {
        penColorDefined = value;
      }
    }

    public bool PenWidthDefined
    {
      get
      {
        return penWidthDefined;
      }
      set
      {
        penWidthDefined = value;
      }
    }
  }
}
