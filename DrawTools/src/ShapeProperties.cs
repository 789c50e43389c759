/*
 * Holds a shape tool's drawing settings (outline and fill colour, smoothing mode, rotation,
 * outline and fill brushes and a pen) and turns them into GDI+ Pen and Brush objects for drawing.
 * Each setting is a Property created lazily on first read, carrying the handler that is wired to
 * its panel control; the handlers update the value and redraw MainDrawArea. Assign copies another
 * instance. SaveToStream and LoadFromStream write and read the same keys, each suffixed with
 * orderNumber, and then hand off to the brushes, the pen and the base class. CropExtProperties
 * adds a crop shape and the buttons that apply or cancel a crop.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Windows.Forms;
using CustomUIControls;
using System.Globalization;


namespace DrawTools
{
	#region ShapeProperties
	public class ShapeProperties: ToolProperties
	{
		// default variables
		private Color DefaultColor = Color.Black;
		/// <summary>
		/// Empty, not a real colour, so a new shape starts with no fill colour set.
		/// </summary>
		private Color DefaultFillColor = Color.Empty;
		private int DefaultRotate = 0;
		private SmoothingMode DefaultSmoothingMode = SmoothingMode.Default;
		
		// controls & dialogs
		private ColorDialogExt ColorDlg;
		private ColorDialogExt ColorFillDlg;
		private BrushesExt shapeBrushes;
		private BrushesExt fillBrushes;
		private PenExt shapePen;

		//properties
		private Property shapeColor = null;
		private Property fillColor = null;
		private Property shapeSmoothingMode = null;
		private Property rotate = null;

		public ShapeProperties()
		{
			ColorDlg = new ColorDialogExt();
			ColorFillDlg = new ColorDialogExt();

			// Outline and fill keep separate brush sets, so changing one brush type does not
			// affect the other.
			fillBrushes = new ShapeBrushesExt();
			shapeBrushes = new ShapeBrushesExt();

			shapePen = new PenExt();
		}

		protected override void DisposeVirtual()
		{
			if (shapeColor != null)
			{
				shapeColor.Dispose();
				shapeColor = null;
			}
			if (fillColor != null)
			{
				fillColor.Dispose();
				fillColor = null;
			}
			if (shapeSmoothingMode != null)
			{
				shapeSmoothingMode.Dispose();
				shapeSmoothingMode = null;
			}
			if (rotate != null)
			{
				rotate.Dispose();
				rotate = null;
			}
			// These five objects are created in the constructor and are never null before this
			// point, so they are disposed without checks.
			ColorDlg.Dispose(); ColorDlg = null;
			ColorFillDlg.Dispose(); ColorFillDlg = null;
			shapeBrushes.Dispose(); shapeBrushes = null;
			fillBrushes.Dispose(); fillBrushes = null;
			shapePen.Dispose(); shapePen = null;
			base.DisposeVirtual();
		}
		~ShapeProperties()
        {
            Dispose(false);
        }

		#region Properties

        public BrushesExt ShapeBrushes
		{
			get { return shapeBrushes;}
		}

		public BrushesExt FillBrushes
		{
			get { return fillBrushes;}
		}
		public PenExt ShapePen
		{
			get {return shapePen;}
		}
	
		public Property ShapeSmoothingMode 
		{
			get 
			{
				if (shapeSmoothingMode != null) 
					return shapeSmoothingMode;
				// The getter creates the Property on first use with the handler attached, so any
				// reader (Assign, LoadFromStream, drawing) gets a live instance and never null.
				EventHandler f = ChangeShapeSmoothingMode;
                shapeSmoothingMode = new Property(DefaultSmoothingMode, f);
                return shapeSmoothingMode;
			}
			set {shapeSmoothingMode = value;}
		}
		
		public Property Rotate
		{
			get 
			{
				if (rotate != null) 
					return rotate;
				EventHandler f1 = ChangeRotate;
				KeyEventHandler g= KeyUpRotate;
				// Rotate alone also takes a key handler, so typed text is applied on key-up and
				// not only when the spin value changes.
				rotate = new Property(DefaultRotate, f1, g);
				return rotate;
			}
			set {rotate = value;}
		}

		public Property ShapeColor 
		{
			get 
			{
				if (shapeColor != null) 
					return shapeColor;
				EventHandler f = ChangeShapeColor;
				shapeColor = new Property(DefaultColor, f);
				return shapeColor;
			}
			set {shapeColor = value;}
		}

		public Property FillColor 
		{
			get 
			{
				if (fillColor != null)
						return fillColor;
				EventHandler f = ChangeFillColor;
				fillColor = new Property(DefaultFillColor, f);
				return fillColor;
			}
			set {fillColor = value;}
		}

		#endregion
		
		private void KeyUpRotate(object Sender, KeyEventArgs e)
		{
			// An emptied box is treated as 0, so clearing the field resets the rotation instead of
			// being ignored.
			if (((NumericUpDown)Sender).Text.Trim() == "")
				((NumericUpDown)Sender).Text = "0";
			int aRotate;
			// Text such as "12a" fails to parse, and the method then returns with the rotation and
			// the drawing left unchanged.
			if (!Int32.TryParse(((NumericUpDown)Sender).Text, out aRotate))
				return;
			Rotate.PropValue =  aRotate;
			MainDrawArea.SetDirty();
			MainDrawArea.Refresh();
		}
		
		private void ChangeRotate(object Sender, EventArgs e)
		{
			// Convert.ToInt32 rounds the decimal spin value to the nearest even integer, so 2.5
			// gives 2 and 3.5 gives 4.
			Rotate.PropValue =  Convert.ToInt32(((NumericUpDown)Sender).Value);
			MainDrawArea.SetDirty();
			MainDrawArea.Refresh();
		}

		private void ChangeShapeColor(object Sender, EventArgs e)
		{
			// Passed to the colour dialog so that, in real-time mode, the dialog can write the
			// colour it picks into ShapeColor while it is open.
			DrawTools.ClassChangePropertiesValue aProperty=new ClassChangePropertiesValue(
				this.ShapeColor, MainDrawArea);

			// The custom label colours are loaded into the dialog before it opens and read back
			// after OK, so colours added there are shared through the graphics list format.
			MainDrawArea.GraphicsList.Format.AssignCustomLabelColorsToDlg(ColorDlg);
			if (ColorDlg.Execute((Color)ShapeColor.PropValue, 
				aProperty, Settings.RealTimeChanges))
			{
				((Button)Sender).BackColor = ColorDlg.SelectedColor;
				MainDrawArea.GraphicsList.Format.AssignCustomLabelColorsFromDlg(ColorDlg);

				// In real-time mode the value was already written during the dialog; here the
				// chosen colour is committed only after OK.
				if (!Settings.RealTimeChanges)
				{
					ShapeColor.PropValue = ColorDlg.SelectedColor;
					RefreshDrawArea();
				}
			}
		}
		
		private void ChangeFillColor(object Sender, EventArgs e)
		{
			ClassChangePropertiesValue aProperty=new ClassChangePropertiesValue(this.FillColor, MainDrawArea);

			MainDrawArea.GraphicsList.Format.AssignCustomLabelColorsToDlg(ColorFillDlg);
			if (ColorFillDlg.Execute((Color)FillColor.PropValue, 
				aProperty, Settings.RealTimeChanges))
			{
				((Button)Sender).BackColor = ColorFillDlg.SelectedColor;
				MainDrawArea.GraphicsList.Format.AssignCustomLabelColorsFromDlg(ColorFillDlg);

				if (!Settings.RealTimeChanges)
				{
					FillColor.PropValue = ColorFillDlg.SelectedColor;
					RefreshDrawArea();
				}
			}

		}

		private void ChangeShapeSmoothingMode(object Sender, EventArgs e)
		{
			// The combo index is mapped to a SmoothingMode value, so the combo's item order must
			// follow the one GetObjectValueInCombo expects.
			ShapeSmoothingMode.PropValue = GetObjectValueInCombo(typeof(System.Drawing.Drawing2D.SmoothingMode),
				((ComboBox)Sender).SelectedIndex);
			MainDrawArea.SetDirty();
			MainDrawArea.Refresh();
		}

		public void ResetConturColor(object sender, EventArgs e)
		{
			ShapeColor.PropValue= Color.Empty;
			MainDrawArea.Refresh();
			// Rebuilds the properties panel so that the colour button reflects the cleared colour.
			DisplayActiveToolProperties(this.Parent, this.BackColor, 
				this.MainDrawArea, this.PanelProperties);
		}
        
		public void ResetFillColor(object sender, EventArgs e)
		{
			FillColor.PropValue=Color.Empty;
			MainDrawArea.Refresh();
			DisplayActiveToolProperties(this.Parent, this.BackColor, 
				this.MainDrawArea, this.PanelProperties);
		}

		private void DisplayResetConturColor(Control parent, Color color, int row, int column, int shiftByX)
		{
			Button aButton=GetButton(parent, color, row, column);
			aButton.Text="Reset Color";
			aButton.Width=100;
			SetControlWidth(aButton);
			// At 800x600 the left shift is scaled by resKoef; for example, shiftByX 40 with
			// resKoef 0.8 moves the button 32 pixels left.
			if (IsResolution800To600())
				aButton.Left=aButton.Left-Convert.ToInt32(Math.Round(shiftByX*resKoef));
			else
				aButton.Left=aButton.Left-shiftByX;
			// Unlike ChangeShapeColor, the reset skips SetDirty and only refreshes.
			aButton.Click+= new EventHandler(this.ResetConturColor);
		}

		private void DisplayResetFillColor(Control parent, Color color, int row, int column, int shiftByX)
		{
			Button aButton=GetButton(parent, color, row, column);
			aButton.Text="Reset Color";
			aButton.Width=100;
			SetControlWidth(aButton);
			if (IsResolution800To600())
				aButton.Left=aButton.Left-Convert.ToInt32(Math.Round(shiftByX*resKoef));
			else
				aButton.Left=aButton.Left-shiftByX;
			aButton.Click+= new EventHandler(this.ResetFillColor);
		}

		public override void DisplayActiveToolProperties(Control aParent, Color aColor, 
			DrawArea drawArea, PanelBaseProperties panelBaseProprties)
		{
			base.DisplayActiveToolProperties(aParent, aColor, drawArea, panelBaseProprties);
		}

		public override void SetPropertiesInfo(Control parent, Color backColor, 
			DrawArea drawArea, PanelBaseProperties panelBaseProperties)
		{
			// The base runs first, then each brush set and the pen receive the same draw area so
			// they can redraw it on their own changes.
			base.SetPropertiesInfo(parent, backColor, drawArea, panelBaseProperties);
			ShapeBrushes.SetDrawArea(drawArea);
            FillBrushes.SetDrawArea(drawArea); 
			ShapePen.SetDrawArea(drawArea);
        }


		public override void Assign(ToolProperties properties)
		{
			// The casts throw InvalidCastException if properties is not a ShapeProperties or a
			// subclass of it.
			base.Assign (properties);
			ShapePen.Assign(((ShapeProperties)properties).ShapePen);
			ShapeBrushes.Assign(((ShapeProperties)properties).ShapeBrushes);
			FillBrushes.Assign(((ShapeProperties)properties).FillBrushes);
			
			// Values are copied into this object's own Property instances rather than sharing the
			// source's, so the two objects stay independent.
			ShapeColor.PropValue=	((ShapeProperties)properties).ShapeColor.PropValue;
			FillColor.PropValue=((ShapeProperties)properties).FillColor.PropValue;
			ShapeSmoothingMode.PropValue=((ShapeProperties)properties).ShapeSmoothingMode.PropValue;
			Rotate.PropValue=((ShapeProperties)properties).Rotate.PropValue;
		}
		public override void LoadFromStream(SerializationInfo info, int orderNumber, ArrayList errorLog)
		{
			try
			{
				// Keys are the name followed by orderNumber under InvariantCulture, for example
				// "ShapeColor3", so several objects can share one SerializationInfo.
				ShapeColor.PropValue=(Color)info.GetValue(String.Format(
					CultureInfo.InvariantCulture, "{0}{1}", 
					"ShapeColor", orderNumber), typeof(Color));
			}
			catch
			{DrawObject.AddToErrorLog(errorLog, "ShapeColor");}

			// Each value is read in its own try block, so one missing key does not stop the rest.
			// A failure here leaves Rotate at its current value with no error-log entry.
			try
			{
				Rotate.PropValue=(int)info.GetValue(String.Format(
					CultureInfo.InvariantCulture, "{0}{1}", 
					"Rotate", orderNumber), typeof(int));
			}
			catch
			{}

			try
			{
				FillColor.PropValue=(Color)info.GetValue(String.Format(
					CultureInfo.InvariantCulture, "{0}{1}", 
					"FillColor", orderNumber), typeof(Color));
			}
			catch
			{DrawObject.AddToErrorLog(errorLog, "FillColor");}

			try
			{
				// The key string must match the one written in SaveToStream character for
				// character, or the value is never found.
				ShapeSmoothingMode.PropValue=(SmoothingMode)info.GetValue(String.Format(
					CultureInfo.InvariantCulture, "{0}{1}", 
					"ShapeSmootingMode", orderNumber), typeof(SmoothingMode));
			}
			catch
			{DrawObject.AddToErrorLog(errorLog, "ShapeSmoothingMode");}

			try
			{
				// Restores the custom colours shown in the outline colour dialog.
				ColorDlg.CustomObjectColors = (int[])info.GetValue(String.Format(
					CultureInfo.InvariantCulture, "{0}{1}", 
					"ShapeColorCustomColors", orderNumber), typeof(int[]));
			}
			catch
			{DrawObject.AddToErrorLog(errorLog, "ShapeColorCustomColors");}

			try
			{
				ColorFillDlg.CustomObjectColors = (int[])info.GetValue(String.Format(
					CultureInfo.InvariantCulture, "{0}{1}", 
					"FillColorCustomColors", orderNumber), typeof(int[]));
			}
			catch
			{DrawObject.AddToErrorLog(errorLog, "FillColorCustomColors");}

			// The prefixes "ConturBrush" and "FillBrush" must match those passed in SaveToStream.
			ShapeBrushes.LoadFromStream(info, orderNumber, "ConturBrush", errorLog);
			FillBrushes.LoadFromStream(info, orderNumber, "FillBrush", errorLog);
			ShapePen.LoadFromStream(info, orderNumber, errorLog);
			base.LoadFromStream(info, orderNumber, errorLog);
		}

		public  override void SaveToStream(SerializationInfo info, int orderNumber)
		{
			// Six values are written here, then the brushes, the pen and the base class, in the
			// same order LoadFromStream reads them.
			info.AddValue(String.Format(CultureInfo.InvariantCulture, 
				"{0}{1}", "ShapeColor", orderNumber), ShapeColor.PropValue, 
				typeof(System.Drawing.Color));
			info.AddValue(String.Format(CultureInfo.InvariantCulture, 
				"{0}{1}", "Rotate", orderNumber), Rotate.PropValue, 
				typeof(int));
			info.AddValue(String.Format(CultureInfo.InvariantCulture, 
				"{0}{1}", "FillColor", orderNumber), FillColor.PropValue, 
				typeof(System.Drawing.Color));
			info.AddValue(String.Format(CultureInfo.InvariantCulture, 
				"{0}{1}", "ShapeSmootingMode", orderNumber), 
				ShapeSmoothingMode.PropValue, 
				typeof(SmoothingMode));
			info.AddValue(String.Format(CultureInfo.InvariantCulture, 
				"{0}{1}", "ShapeColorCustomColors", orderNumber), 
				(int[])ColorDlg.CustomObjectColors, typeof(int[]));
			info.AddValue(String.Format(CultureInfo.InvariantCulture, 
				"{0}{1}", "FillColorCustomColors", orderNumber), 
				(int[])ColorFillDlg.CustomObjectColors, typeof(int[]));
			ShapeBrushes.SaveToStream(info, orderNumber, "ConturBrush");
            FillBrushes.SaveToStream(info, orderNumber, "FillBrush"); 
			ShapePen.SaveToStream(info, orderNumber);
            base.SaveToStream(info, orderNumber);
		}

		#region helper methods - mainly for drawing with pens and brushes
		public Pen GetPen(DrawRectangle drawRect, GraphicsUnit pageUnit)
		{
			double aPenWidth=Convert.ToDouble(ShapePen.Width.PropValue);
			// The brush is prepared for this rectangle and colour first, so a patterned or
			// gradient brush is used as the pen's fill when one exists. Otherwise a plain colour
			// pen is made.
			ShapeBrushes.InitActiveBrush(drawRect, (Color)ShapeColor.PropValue, pageUnit);
			Pen aPen;
			if (ShapeBrushes.ActiveBrush.SelfBrush != null)
				aPen=new Pen(ShapeBrushes.ActiveBrush.SelfBrush, (float)aPenWidth);
			else
				aPen=new Pen((Color)ShapeColor.PropValue, (float)aPenWidth);
			// Applies the width-independent pen settings (such as dash and caps) held in ShapePen
			// to the new pen.
			ShapePen.SetPenProprties(aPen);
			return aPen;
		}

		public Brush GetBrush(DrawRectangle drawRect, GraphicsUnit pageUnit)
		{
			FillBrushes.InitActiveBrush(drawRect, (Color)FillColor.PropValue, pageUnit);
			// Returns the active brush object itself when present, or else a newly created
			// SolidBrush in the fill colour.
			if (FillBrushes.ActiveBrush.SelfBrush != null)
				return FillBrushes.ActiveBrush.SelfBrush ;

			return new SolidBrush((Color)FillColor.PropValue);
		}

		#endregion

	}
	#endregion

	#region CropExtProperties
	public class CropExtProperties: ShapeProperties
	{
		/// <summary>
		/// Declaration order sets the values 0 to 4, which ChangeCurrentCropMode relies on when it
		/// maps a combo index to a mode.
		/// </summary>
		public enum CropMode
		{
			Rectangle = 0,
			Star, 
			Circle,
			Heart,
			None
		}

		private CropMode DefaultCropMode = CropMode.Rectangle;
		private Property currentCropMode;

		protected override void DisposeVirtual()
		{
			if (currentCropMode != null)
			{
				currentCropMode.Dispose();
				currentCropMode = null;
			}
			base.DisposeVirtual();
		}
		~CropExtProperties()
        {
            Dispose(false);
        }

		public CropExtProperties() : base()
		{
		}


		#region Properties

		public Property CurrentCropMode 
		{
			get 
			{
				if (currentCropMode != null) 
					return currentCropMode;
				EventHandler f = ChangeCurrentCropMode;
				currentCropMode = new Property(DefaultCropMode, f);
				return currentCropMode;
			}
			set {currentCropMode = value;}
		}

		#endregion

		public void ButtonCropClick(object sender, EventArgs e)
		{
			// The crop flag and mode are set before BuildCrop, which reads them. The crop
			// properties are then cleared, and the tool returns to Pointer.
			MainDrawArea.GraphicsList.DrawCrop=true;
			MainDrawArea.GraphicsList.DrawCropMode=(CropMode)CurrentCropMode.PropValue;
			MainDrawArea.SetEnableControls(true);
			MainDrawArea.GraphicsList.BuildCrop(MainDrawArea);
			MainDrawArea.GraphicsList.ClearCropProperties();
			MainDrawArea.ActiveTool=DrawArea.DrawToolType.Pointer;
			MainDrawArea.SetDirty();
			MainDrawArea.Refresh();
		}

		public void ButtonCancelClick(object sender, EventArgs e)
		{
			// The cancel path re-enables the controls and clears the crop properties without
			// building a crop, then returns to the Pointer tool.
			CropMode aDrawCropMode =(CropMode)CurrentCropMode.PropValue;
			MainDrawArea.SetEnableControls(true);
			MainDrawArea.GraphicsList.ClearCropProperties();
			MainDrawArea.Refresh();
			MainDrawArea.ActiveTool=DrawArea.DrawToolType.Pointer;
		}
		private void ChangeCurrentCropMode(object Sender, EventArgs e)
		{
			// Changing the mode only redraws; the crop is built later by ButtonCropClick.
			CurrentCropMode.PropValue = GetObjectValueInCombo(typeof(CropMode),
				((ComboBox)Sender).SelectedIndex);
			MainDrawArea.Refresh();
		}

		public override void DisplayActiveToolProperties(Control aParent, Color aColor, 
			DrawArea drawArea, PanelBaseProperties panelBaseProprties)
		{
			base.DisplayActiveToolProperties(aParent, aColor, drawArea, panelBaseProprties);
		}


		public override void Assign(ToolProperties properties)
		{
			base.Assign (properties);
			// The base copies every shape setting first; only the crop mode is added here.
			CurrentCropMode.PropValue = ((CropExtProperties)properties).CurrentCropMode.PropValue;
		}
	}
	#endregion
}
