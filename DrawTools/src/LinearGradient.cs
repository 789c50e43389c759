/*
 * Describes a linear gradient brush by two colours and a LinearGradientMode, starting as white to
 * black, horizontal. Assign, LoadFromStream and SaveToStream each let BrushExt handle its own part
 * first, then deal with the three gradient fields. Each key joins the field name, objectName and
 * order number, so "Color1" for object "Fill" at order 2 is stored as "Color1Fill2".
 */
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Runtime.Serialization;

namespace DrawTools
{
	/// <summary>
	/// Linear gradient fill: blends Color1 into Color2 in the direction given by GradientMode.
	/// </summary>
	public class LinearGradient : BrushExt
	{
		/// <summary>
		/// These defaults are what a load leaves in place when a value cannot be read.
		/// </summary>
		private Color FColor1 = Color.White;
		private Color FColor2 = Color.Black;
		private LinearGradientMode FGradientMode = LinearGradientMode.Horizontal;

		public LinearGradient(){}

		public Color Color1 
		{
			get 
			{ 
				return FColor1; 
			}
			set 
			{ 
				FColor1 = value; 
			}
		}

		public Color Color2 
		{
			get 
			{ 
				return FColor2; 
			}
			set 
			{ 
				FColor2 = value; 
			}
		}

		public LinearGradientMode GradientMode 
		{
			get 
			{ 
				return FGradientMode; 
			}
			set 
			{ 
				FGradientMode = value; 
			}
		}

		/// <summary>
		/// brush must be a LinearGradient, or the casts below throw InvalidCastException.
		/// </summary>
		public override void Assign(BrushExt brush)
		{
			// base.Assign runs before the casts, so a brush of another kind reaches the base copy
			// before the first cast throws.
			base.Assign (brush);

			Color1 = ((LinearGradient)brush).Color1;
			Color2 = ((LinearGradient)brush).Color2;
			GradientMode = ((LinearGradient)brush).GradientMode;
		}

		/// <summary>
		/// Each field is read inside its own try, so a missing value keeps its default and is
		/// logged.
		/// </summary>
		public override void LoadFromStream(SerializationInfo info, int orderNumber, string objectName, ArrayList errorLog) 
		{
			base.LoadFromStream(info, orderNumber, objectName, errorLog);
			try {
				this.Color1 = (System.Drawing.Color)info.GetValue("Color1" + objectName + orderNumber.ToString(CultureInfo.InvariantCulture), typeof(System.Drawing.Color));
			} catch {
				// Any exception from the read or the cast lands here; the log entry names the
				// field and the object, but not the order number.
				DrawObject.AddToErrorLog(errorLog, "Color1" + objectName);
			}
			try {
				this.Color2 = (System.Drawing.Color)info.GetValue("Color2" + objectName + orderNumber.ToString(CultureInfo.InvariantCulture), typeof(System.Drawing.Color));
			} catch {
				DrawObject.AddToErrorLog(errorLog, "Color2" + objectName);
			}
			try {
				this.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)info.GetValue("GradientMode" + objectName + orderNumber.ToString(CultureInfo.InvariantCulture), typeof(System.Drawing.Drawing2D.LinearGradientMode));
			} catch {
				DrawObject.AddToErrorLog(errorLog, "GradientMode" + objectName);
			}
		}

		/// <summary>
		/// The keys written here must match the ones LoadFromStream builds; the explicit types
		/// store the values as Color and LinearGradientMode.
		/// </summary>
		public override void SaveToStream(SerializationInfo info, int orderNumber, string objectName) 
		{
			base.SaveToStream(info, orderNumber, objectName);
			info.AddValue("Color1" + objectName + orderNumber.ToString(CultureInfo.InvariantCulture), Color1, typeof(System.Drawing.Color));
			info.AddValue("Color2" + objectName + orderNumber.ToString(CultureInfo.InvariantCulture), Color2, typeof(System.Drawing.Color));
			info.AddValue("GradientMode" + objectName + orderNumber.ToString(CultureInfo.InvariantCulture), GradientMode, typeof(System.Drawing.Drawing2D.LinearGradientMode));
		}
	}
}
