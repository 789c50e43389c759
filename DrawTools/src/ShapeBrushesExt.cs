/*
 * Builds the brush a shape is filled with, choosing the kind from the stored brush type and
 * placing the new brush in the matching holder.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using CustomUIControls;

namespace DrawTools
{
	public class ShapeBrushesExt : BrushesExt
	{
		public ShapeBrushesExt()
		{
		}

		public ShapeBrushesExt(DrawArea drawArea)
		{
			FMainDrawArea = drawArea;
		}

		public override void InitActiveBrush(DrawObject drawObject, Color objectColor, GraphicsUnit pageUnit)
		{
			// Brush types without a case leave every holder unchanged.
			switch ((BrushType)ObjectBrush.PropValue)
			{
				case BrushType.Hatch:
					ObjectHatchBrush.SelfBrush = new HatchBrush(ObjectHatchBrush.LineHatchStyle, ObjectHatchBrush.ForeColor, ObjectHatchBrush.BackColor);
					break;
				
				case BrushType.Solid:
					// Only the solid brush takes the colour passed in; the others use colours kept
					// in their holders.
					ObjectSolidBrush.SelfBrush = new SolidBrush(objectColor);
					break;
				
				case BrushType.LinearGradient:
					try
					{
						// The drawn object must be a DrawRectangle; if the cast or the brush
						// constructor throws, the error is swallowed and the previous gradient
						// brush stays in place.
						ObjectLinearGradientBrush.SelfBrush = new LinearGradientBrush(((DrawRectangle)(drawObject)).RectangleReadOnly,
							ObjectLinearGradientBrush.Color1, ObjectLinearGradientBrush.Color2,  ObjectLinearGradientBrush.GradientMode);
					}
					catch {}
					break;
				
				case BrushType.Texture:
					try
					{
						ObjectTextureBrush.SelfBrush = new TextureBrush(ObjectTextureBrush.LineImage, ObjectTextureBrush.LineWrapMode);
						((TextureBrush)(ObjectTextureBrush.SelfBrush)).ScaleTransform(1,1);
					}
					catch {}
					break;
			}
		}
	}
}
