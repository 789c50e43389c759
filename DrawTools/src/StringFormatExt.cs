/*
 * StringFormatExt holds nine boolean text-layout options for a text object. It copies them between
 * instances, writes and reads them through a SerializationInfo under keys suffixed with an order
 * number, and folds them into a StringFormatFlags value for drawing. It also places a button that
 * opens StringFormatDlg on this object; when Execute returns true and real-time changes are off,
 * it marks the draw area dirty and redraws it, so SetDrawArea must be called before that button is
 * used. TextBrushesExt rebuilds the GDI+ brush for the selected brush type, sizing linear
 * gradients from the text object's rectangle.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Collections;
using System.Globalization;
using System.Runtime.Serialization;

namespace DrawTools
{
	// An StringFormatExt object is a TextStringFormat subobject used in DrawText object
	public class StringFormatExt
	{
		private TextProperties textProperties;
		/// <summary>
		/// Stays null until SetDrawArea is called, and ChangeTextStringFormat dereferences it
		/// whenever the dialog returns true and real-time changes are off.
		/// </summary>
		private DrawArea FMainDrawArea = null;

		/// <summary>
		/// Every option starts false, so a fresh instance gives GetFormatFlags a result of 0; each
		/// trailing hex value is the StringFormatFlags bit that option maps to.
		/// </summary>
		private bool directionRightToLeft = false; // 0x00000001
		private bool directionVertical = false; // 0x00000002
		private bool displayFormatControl = false; // 0x00000020
		private bool fitBlackBox = false; // 0x00000004
		private bool lineLimit = false; // 0x00002000
		private bool measureTrailingSpace = false; // 0x00000800
		private bool noClip = false; // 0x00004000
		private bool noFontFallback = false; // 0x00000400
		private bool noWrap = false; // 0x00001000

		public StringFormatExt()
		{			
		}

		public TextProperties TextPropertiesData { get { return textProperties; } set { textProperties = value; } }

		public DrawArea MainDrawArea { get { return FMainDrawArea; } }

		#region  Open Properties

		// 0x00000001 
		public bool DirectionRightToLeft { get { return directionRightToLeft; } set { directionRightToLeft = value; } }
		// 0x00000002
        public bool DirectionVertical { get { return directionVertical; } set { directionVertical = value; } }
		// 0x00000020
        public bool DisplayFormatControl { get { return displayFormatControl; } set { displayFormatControl = value; } }
		// 0x00000004
        public bool FitBlackBox { get { return fitBlackBox; } set { fitBlackBox = value; } }
		// 0x00002000
        public bool LineLimit { get { return lineLimit; } set { lineLimit = value; } }
		// 0x00000800
        public bool MeasureTrailingSpace { get { return measureTrailingSpace; } set { measureTrailingSpace = value; } }
		// 0x00004000
        public bool NoClip { get { return noClip; } set { noClip = value; } }
		// 0x00000400
        public bool NoFontFallback { get { return noFontFallback; } set { noFontFallback = value; } }
		// 0x00001000
        public bool NoWrap { get { return noWrap; } set { noWrap = value; } }

		#endregion  Open Properties

		// Assign new object value
		public void Assign(StringFormatExt formatExt)
		{
			// Only the nine options are copied; the target keeps its own textProperties and draw
			// area, and a null argument throws NullReferenceException here.
			DirectionRightToLeft = formatExt.DirectionRightToLeft;
			DirectionVertical = formatExt.DirectionVertical;
			DisplayFormatControl = formatExt.DisplayFormatControl;
			FitBlackBox = formatExt.FitBlackBox;
			LineLimit = formatExt.LineLimit;
			MeasureTrailingSpace = formatExt.MeasureTrailingSpace;
			NoClip = formatExt.NoClip;
			NoFontFallback = formatExt.NoFontFallback;
			NoWrap = formatExt.NoWrap;
		}

		#region  Save to  Stream

		// Save text StringFormat parameters to a stream
		public void SaveToStream(SerializationInfo info, int orderNumber)
		{
			// Keys are the option name followed by the order number, for example "NoClip3" for
			// orderNumber 3, so several objects can share one SerializationInfo; LoadFromStream
			// must build the same keys.
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "DirectionRightToLeft", orderNumber), DirectionRightToLeft, typeof(bool));
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "DirectionVertical", orderNumber), DirectionVertical, typeof(bool));
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "DisplayFormatControl", orderNumber), DisplayFormatControl, typeof(bool));
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "FitBlackBox", orderNumber), FitBlackBox, typeof(bool));
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "LineLimit", orderNumber), LineLimit, typeof(bool));
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "MeasureTrailingSpace", orderNumber), MeasureTrailingSpace, typeof(bool));
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "NoClip", orderNumber), NoClip, typeof(bool));
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "NoFontFallback", orderNumber), NoFontFallback, typeof(bool));
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "NoWrap", orderNumber), NoWrap, typeof(bool));
		}

		#endregion Save to  Stream

		#region  Load from  Stream

		// Load Text Brush StringFormat parameters from a stream
		public void LoadFromStream(SerializationInfo info, int orderNumber, ArrayList errorLog)
		{
			// Each value is read in its own try block, so a missing or mistyped entry adds one
			// name to errorLog and leaves that option at its current value while the remaining
			// options still load.
			try
			{
				DirectionRightToLeft = (bool)info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "DirectionRightToLeft", orderNumber), typeof(bool));
			}
			catch
			{
				DrawObject.AddToErrorLog(errorLog, "DirectionRightToLeft");
			}

			try
			{
				DirectionVertical = (bool)info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "DirectionVertical", orderNumber), typeof(bool));
			}
			catch
			{
				DrawObject.AddToErrorLog(errorLog, "DirecyionVertical");
			}

			try
			{
				DisplayFormatControl = (bool)info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "DisplayFormatControl", orderNumber), typeof(bool));
			}
			catch
			{
				DrawObject.AddToErrorLog(errorLog, "DisplayFormatControl");
			}
			
			try
			{
				FitBlackBox = (bool)info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "FitBlackBox", orderNumber), typeof(bool));
			}
			catch
			{
				DrawObject.AddToErrorLog(errorLog, "FitBlackBox");
			}
			
			try
			{
				LineLimit = (bool)info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "LineLimit", orderNumber), typeof(bool));
			}
			catch
			{
				DrawObject.AddToErrorLog(errorLog, "LineLimit");
			}
			
			try
			{
				MeasureTrailingSpace = (bool)info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "MeasureTrailingSpace", orderNumber), typeof(bool));
			}
			catch
			{
				DrawObject.AddToErrorLog(errorLog, "MeasureTrailingSpace");
			}
			
			try 
			{
				NoClip = (bool)info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "NoClip", orderNumber), typeof(bool));
			}
			catch
			{
				DrawObject.AddToErrorLog(errorLog, "NoClip");
			}

			try 
			{
				NoFontFallback = (bool)info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "NoFontFallback", orderNumber), typeof(bool));
			}
			catch
			{
				DrawObject.AddToErrorLog(errorLog, "NoFontFallback");
			}

			try 
			{
				NoWrap = (bool)info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "NoWrap", orderNumber), typeof(bool));
			}
			catch
			{
				DrawObject.AddToErrorLog(errorLog, "NoWrap");
			}
		}

		#endregion  Load from  Stream

		/// <summary> Get StringFormat flags </summary>
		/// <returns>StringFormatFlags value</returns>
		public StringFormatFlags GetFormatFlags()
		{
			// Starts from no flags and ORs in one bit per enabled option; for example NoWrap plus
			// LineLimit gives 0x1000 | 0x2000 = 0x3000.
			StringFormatFlags stringFormatFlags = (StringFormatFlags) 0;
			if (DirectionRightToLeft) stringFormatFlags = stringFormatFlags | StringFormatFlags.DirectionRightToLeft; // 0x00000001
			if (DirectionVertical) stringFormatFlags = stringFormatFlags | StringFormatFlags.DirectionVertical; // 0x00000002
			if (DisplayFormatControl) stringFormatFlags = stringFormatFlags | StringFormatFlags.DisplayFormatControl; // 0x00000020
			if (FitBlackBox) stringFormatFlags = stringFormatFlags | StringFormatFlags.FitBlackBox; // 0x00000004
			if (LineLimit) stringFormatFlags = stringFormatFlags | StringFormatFlags.LineLimit; // 0x00002000
			if (MeasureTrailingSpace) stringFormatFlags = stringFormatFlags | StringFormatFlags.MeasureTrailingSpaces; // 0x00000800
			if (NoClip) stringFormatFlags = stringFormatFlags | StringFormatFlags.NoClip; // 0x00004000
			if (NoFontFallback) stringFormatFlags = stringFormatFlags | StringFormatFlags.NoFontFallback; // 0x00000400
			if (noWrap) stringFormatFlags = stringFormatFlags | StringFormatFlags.NoWrap; // 0x00001000

			return stringFormatFlags;
		}

		#region  Edit

		public void DisplayStringFormatButton(Control parent, Color color, int row, int column, int shiftByX)
		{
			// Each call creates a button and adds ChangeTextStringFormat to its Click event.
			Button btn = ToolProperties.GetButton(parent, color, row, column);
			btn.Click += new EventHandler(ChangeTextStringFormat);
			// At 800x600 the left shift is scaled by ToolProperties.resKoef and rounded to whole
			// pixels; with a factor of 0.8, a shiftByX of 10 moves the button 8 pixels left
			// instead of 10.
			if (ToolProperties.IsResolution800To600()) btn.Left -= Convert.ToInt32(Math.Round(shiftByX * ToolProperties.resKoef));
			else 
				btn.Left -= shiftByX;
		}

		// Open Text StringFormat dialog box
		public void ChangeTextStringFormat(Object Sender, EventArgs e)
		{
			StringFormatDlg stringFormatDlg = new StringFormatDlg();
			// With real-time changes on, nothing is refreshed here.
			if (stringFormatDlg.Execute(this) && !Settings.RealTimeChanges)
			{
				MainDrawArea.SetDirty();
				MainDrawArea.Refresh();
			}
			// The dialog is disposed whether or not Execute returned true.
			stringFormatDlg.Dispose();
			stringFormatDlg = null;
		}

		#endregion  Edit

		public void SetDrawArea(DrawArea drawArea)
		{
			FMainDrawArea = drawArea;
		}
	}

	#region TextBrushesExt

	public class TextBrushesExt : BrushesExt
	{
		public TextBrushesExt()
		{
		}

		/// <summary>
		/// Sets the draw area field inherited from BrushesExt, so this instance is tied to that
		/// area from construction.
		/// </summary>
		public TextBrushesExt(DrawArea drawArea)
		{
			FMainDrawArea = drawArea;
		}
			
		/// <summary>
		/// Rebuilds only the SelfBrush that belongs to the brush type in ObjectBrush.PropValue and
		/// leaves the other brush objects as they were; the solid brush takes the objectColor
		/// argument, not a stored color.
		/// </summary>
		public override void InitActiveBrush(DrawObject drawObject, Color objectColor, GraphicsUnit pageUnit)
		{

			switch ((BrushType)ObjectBrush.PropValue)
			{
				case BrushType.Hatch:
					ObjectHatchBrush.SelfBrush = new HatchBrush(ObjectHatchBrush.LineHatchStyle, ObjectHatchBrush.ForeColor, ObjectHatchBrush.BackColor);
					break;
				case BrushType.Solid:
					ObjectSolidBrush.SelfBrush = new SolidBrush(objectColor);
					break;
				case BrushType.LinearGradient:
					try 
					{
						// The cast requires a DrawText; any other object throws here, the empty
						// catch swallows the exception, and the earlier gradient brush stays in
						// place.
						RectangleF rect = ((DrawText)drawObject).RectangleReadOnly;
						// For millimeter pages every coordinate and size is multiplied by
						// GraphicsList.InchConst before the gradient is built, so the gradient
						// spans the rectangle in the units drawing uses.
						if (pageUnit == GraphicsUnit.Millimeter)
							rect = new RectangleF(rect.X * GraphicsList.InchConst, rect.Y * GraphicsList.InchConst, rect.Width * GraphicsList.InchConst, rect.Height * GraphicsList.InchConst);

						// LinearGradientBrush throws on a rectangle with zero width or height;
						// that failure is also swallowed, leaving the previous SelfBrush.
						ObjectLinearGradientBrush.SelfBrush = new LinearGradientBrush(rect, ObjectLinearGradientBrush.Color1, ObjectLinearGradientBrush.Color2, ObjectLinearGradientBrush.GradientMode);
					}
					catch{}
					break;
				case BrushType.Texture:
                    try
                    {
						// A failure to build the texture brush, for example from a missing image,
						// is swallowed and the previous SelfBrush is kept; ScaleTransform(1, 1)
						// applies an identity scale.
						ObjectTextureBrush.SelfBrush = new TextureBrush(ObjectTextureBrush.LineImage, ObjectTextureBrush.LineWrapMode);
				        ((TextureBrush)ObjectTextureBrush.SelfBrush).ScaleTransform(1, 1);
                    }
                    catch{}
					break;
			}			
		}		
	}
	#endregion TextBrushesExt
}
