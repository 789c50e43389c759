/*
 * Builds the brush that fills a line. It picks the type selected in ObjectBrush and stores the new
 * brush in the SelfBrush of the matching sub-object.
 */
using System.Drawing;
using DocToolkit;
using Microsoft.Win32;

namespace DrawTools
{
  /// <summary>
  /// Summary of LineBrushesExt.
  /// </summary>
  public class LineBrushesExt : BrushesExt
  {
    #region Constructors
    public LineBrushesExt()
    {
        
    }

    public LineBrushesExt(DrawArea drawArea) :
      base ()
    {
      FMainDrawArea = drawArea;
    }
    #endregion
    #region Brush Operations
    public override void InitActiveBrush(DrawObject drawObject, Color objectColor, GraphicsUnit pageUnit)
    {
      // Only these four types are handled, and any other value leaves every SelfBrush as it was.
      // Solid uses the objectColor argument, not a stored colour.
      switch ((BrushType)ObjectBrush.PropValue)
      {
        case BrushType.Hatch: ObjectHatchBrush.SelfBrush = new
          System.Drawing.Drawing2D.HatchBrush(
          ObjectHatchBrush.LineHatchStyle,
          ObjectHatchBrush.ForeColor, ObjectHatchBrush.BackColor);
          break;
        case BrushType.Solid: ObjectSolidBrush.SelfBrush = new
          System.Drawing.SolidBrush(objectColor);
          break;
        case BrushType.LinearGradient: 
          // The gradient runs from the line's start point to its end point, so drawObject must be
          // a DrawLine. If the cast or the brush creation throws, the previous SelfBrush stays.
          try
          {
            ObjectLinearGradientBrush.SelfBrush = new System.Drawing.Drawing2D.LinearGradientBrush(
              ((DrawLine)drawObject).StartPoint, ((DrawLine)drawObject).EndPoint,
              ObjectLinearGradientBrush.Color1, ObjectLinearGradientBrush.Color2);
          }
          catch
          {
          }

          break;
        case BrushType.Texture :
          try
          {
            ObjectTextureBrush.SelfBrush = new System.Drawing.TextureBrush(ObjectTextureBrush.LineImage,
              ObjectTextureBrush.LineWrapMode);
            ((System.Drawing.TextureBrush)ObjectTextureBrush.SelfBrush).ScaleTransform(1, 1);
          }
          catch
          {
          }
          break;
      }
    }
    #endregion
  }
}
