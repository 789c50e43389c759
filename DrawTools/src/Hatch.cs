/*
 * Holds hatch brush settings: a hatch style with foreground and background colors, plus two color
 * dialogs whose custom color palettes are saved, loaded and copied along with the colors. The
 * defaults are a cross pattern in yellow on red. Assign copies everything from another Hatch.
 * LoadFromStream reads each value on its own, so one bad key only logs an error and leaves that
 * value as it was.
 */
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace DrawTools
{
	/// <summary>
	/// Summary description for Hatch.
	/// </summary>
	public class Hatch : BrushExt
	{
		private HatchStyle FLineHatchStyle = HatchStyle.Cross;
        private Color FBackColor = Color.Red;
		private Color FForeColor = Color.Yellow;
	
		/// <summary>
		/// Each color has its own dialog, so the two custom color lists are kept apart and each is
		/// persisted under its own key.
		/// </summary>
		private ColorDialog colorBackDlg  = new ColorDialog();
		private ColorDialog colorForeDlg = new ColorDialog();

		public Hatch(){}

		public ColorDialog ColorBackDlg 
		{
			get 
			{
				return colorBackDlg;
			}
		}

		public ColorDialog ColorForeDlg 
		{
			get 
			{
				return colorForeDlg;
			}
		}

		public HatchStyle LineHatchStyle 
		{
			get 
			{ 
				return FLineHatchStyle; 
			}
			set 
			{ 
				FLineHatchStyle = value; 
			}
		}

		public Color ForeColor 
		{
			get 
			{ 
				return FForeColor; 
			}
			set 
			{ 
				FForeColor = value; 
			}
		}

		public Color BackColor 
		{
			get 
			{ 
				return FBackColor; 
			}
			set 
			{ 
				FBackColor = value; 
			}
		}

		/// <summary>
		/// The argument must be a Hatch, since any other BrushExt kind makes these casts throw
		/// InvalidCastException. The colors, the style and both custom color palettes are all
		/// copied.
		/// </summary>
		public override void Assign(BrushExt brush)
		{
			base.Assign (brush);

			BackColor = ((Hatch)brush).BackColor;
			ForeColor = ((Hatch)brush).ForeColor;
			LineHatchStyle = ((Hatch)brush).LineHatchStyle;

			ColorBackDlg.CustomColors = (int[])((Hatch)brush).ColorBackDlg.CustomColors.Clone();
			ColorForeDlg.CustomColors = (int[])((Hatch)brush).ColorForeDlg.CustomColors.Clone();
		}

		/// <summary>
		/// Keys follow the pattern name + objectName + orderNumber, as written by SaveToStream.
		/// Each value has its own try block, so a missing or mistyped entry logs one error and the
		/// rest still load. A failed value keeps its current setting, which is the default for a
		/// new Hatch.
		/// </summary>
		public override void LoadFromStream(SerializationInfo info, int orderNumber, string objectName, ArrayList errorLog) 
		{
			base.LoadFromStream(info, orderNumber, objectName, errorLog);
			try {
				this.BackColor = (System.Drawing.Color)info.GetValue("BackColor" + objectName + orderNumber.ToString(CultureInfo.InvariantCulture), typeof(System.Drawing.Color));
			} catch {
				DrawObject.AddToErrorLog(errorLog, "BackColor" + objectName);
			}
			try {
                this.ForeColor = (System.Drawing.Color)info.GetValue("ForeColor" + objectName + orderNumber.ToString(CultureInfo.InvariantCulture), typeof(System.Drawing.Color));
			} catch {
				DrawObject.AddToErrorLog(errorLog, "ForeColor" + objectName);
			}
			try {
                this.LineHatchStyle = (System.Drawing.Drawing2D.HatchStyle)info.GetValue("LineHatchStyle" + objectName + orderNumber.ToString(CultureInfo.InvariantCulture), typeof(System.Drawing.Drawing2D.HatchStyle));
			} catch {
				DrawObject.AddToErrorLog(errorLog, "LinrHatchStyle" + objectName);
			}
			try {
				// This error entry and the next are logged without objectName, so the same failure
				// on different objects produces the same text.
				this.ColorForeDlg.CustomColors = (int[])info.GetValue("ColorForeCustomColors" + objectName + orderNumber.ToString(CultureInfo.InvariantCulture), typeof(int[]));
			} catch {
				DrawObject.AddToErrorLog(errorLog, "ColorForeCustomColors");
			}
			try {
                this.ColorBackDlg.CustomColors = (int[])info.GetValue("ColorBackCustomColors" + objectName + orderNumber.ToString(CultureInfo.InvariantCulture), typeof(int[]));
			} catch {
				DrawObject.AddToErrorLog(errorLog, "ColorBackCustomColors");
			}
		}

		/// <summary>
		/// Key names must match LoadFromStream exactly. For example, objectName "Fill" with
		/// orderNumber 2 stores the background color under "BackColorFill2".
		/// </summary>
		public override void SaveToStream(SerializationInfo info, int orderNumber, string objectName) 
		{
			base.SaveToStream(info, orderNumber, objectName);
			info.AddValue("BackColor" + objectName + orderNumber.ToString(CultureInfo.InvariantCulture), BackColor, typeof(System.Drawing.Color));
            info.AddValue("ForeColor" + objectName + orderNumber.ToString(CultureInfo.InvariantCulture), ForeColor, typeof(System.Drawing.Color));
            info.AddValue("LineHatchStyle" + objectName + orderNumber.ToString(CultureInfo.InvariantCulture), LineHatchStyle, typeof(System.Drawing.Drawing2D.HatchStyle));
            info.AddValue("ColorForeCustomColors" + objectName + orderNumber.ToString(CultureInfo.InvariantCulture), ColorForeDlg.CustomColors, typeof(int[]));
            info.AddValue("ColorBackCustomColors" + objectName + orderNumber.ToString(CultureInfo.InvariantCulture), ColorBackDlg.CustomColors, typeof(int[]));
		}

		/// <summary>
		/// Releases the two color dialogs this brush owns.
		/// </summary>
		public override void Dispose() 
		{
			if(colorBackDlg != null) colorBackDlg.Dispose();
			if(colorForeDlg != null) colorForeDlg.Dispose();
		}
	}
}
