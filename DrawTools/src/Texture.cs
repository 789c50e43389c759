using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Runtime.Serialization;

namespace DrawTools
{
	/// <summary>
	/// Texture fill: LineImage repeated over the area as LineWrapMode says.
	/// </summary>
	public class Texture : BrushExt
	{
		/// <summary>
		/// Owned by this brush: Assign takes a copy and Dispose releases it.
		/// </summary>
		private Image FLineImage = null;
		private WrapMode FLineWrapMode = WrapMode.Tile;

		public Texture(){}

		public Image LineImage 
		{
			get 
			{ 
				return FLineImage; 
			}
			set 
			{ 
				FLineImage = value; 
			}
		}

		public WrapMode LineWrapMode 
		{
			get 
			{ 
				return FLineWrapMode; 
			}
			set 
			{ 
				FLineWrapMode = value; 
			}
		}

		/// <summary>
		/// brush must be a Texture, or the casts below throw InvalidCastException. The image is
		/// cloned, so the two brushes never share one Image.
		/// </summary>
		public override void Assign(BrushExt brush)
		{
			base.Assign (brush);

			if (LineImage != null) LineImage.Dispose();
			if (((Texture)brush).LineImage != null)
				LineImage = (Image)((Texture)brush).LineImage.Clone();
			else
				LineImage = null;
			LineWrapMode = ((Texture)brush).LineWrapMode;
		}

		/// <summary>
		/// Each field is read inside its own try, so a missing value keeps its default and is
		/// logged.
		/// </summary>
		public override void LoadFromStream(SerializationInfo info, int orderNumber, string objectName, ArrayList errorLog) 
		{
			base.LoadFromStream(info, orderNumber, objectName, errorLog);
			try {
				this.LineImage = (System.Drawing.Image)info.GetValue("LineImage" + objectName + orderNumber.ToString(CultureInfo.InvariantCulture), typeof(System.Drawing.Image));
			} catch {
				DrawObject.AddToErrorLog(errorLog, "LineImage" + objectName);
			}
			try {
				this.LineWrapMode = (System.Drawing.Drawing2D.WrapMode)info.GetValue("LineWrapMode" + objectName + orderNumber.ToString(CultureInfo.InvariantCulture), typeof(System.Drawing.Drawing2D.WrapMode));
			} catch {
				DrawObject.AddToErrorLog(errorLog, "LineWrapMode" + objectName);
			}
		}

		/// <summary>
		/// A texture without an image is saved as null.
		/// </summary>
		public override void SaveToStream(SerializationInfo info, int orderNumber, string objectName) 
		{
			base.SaveToStream(info, orderNumber, objectName);
			info.AddValue("LineImage" + objectName + orderNumber.ToString(CultureInfo.InvariantCulture), LineImage, typeof(System.Drawing.Image));
			info.AddValue("LineWrapMode" + objectName + orderNumber.ToString(CultureInfo.InvariantCulture), LineWrapMode, typeof(System.Drawing.Drawing2D.WrapMode));
		}

		/// <summary>
		/// Only the image is released; SelfBrush and BrushForm are not disposed here.
		/// </summary>
		public override void Dispose() 
		{
			if (FLineImage != null)
			{
				FLineImage.Dispose();
				FLineImage = null;
			}
		}
	}
}
