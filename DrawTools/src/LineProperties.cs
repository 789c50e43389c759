/*
 * Holds the line settings of a drawing tool: a colour and a smoothing mode kept as lazily created
 * Property objects, plus brushes, pen settings and a colour dialog. The UI handlers change these
 * values and redraw the draw area; Assign copies them from another LineProperties, and
 * SaveToStream and LoadFromStream move them through a SerializationInfo under keys suffixed with
 * orderNumber. GetPen turns the current settings into a GDI+ Pen.
 */
namespace DrawTools
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Globalization;
	using System.Runtime.Serialization;
	using System.Windows.Forms;
	using Microsoft.Win32;
	using CustomUIControls;

	// -----------------------------------------------------------------------
	public class LineProperties : ToolProperties
	{
		#region Fields

		/// <summary>
		/// Used by ChangeLineColor, and its custom colours are saved and loaded along with the line
		/// colour.
		/// </summary>
		private ColorDialogExt ColorDlg;

		private BrushesExt FLineBrushes;
		private PenExt linePen;

		private Color DefaultColor = Color.Black;
		private SmoothingMode DefaultSmoothingMode = SmoothingMode.Default;
		/// <summary>
		/// Stays null until the LineColor getter first runs, which creates it with DefaultColor.
		/// </summary>
		private Property FLineColor = null;
		private Property FLineSmoothingMode = null;

		#endregion

		#region Constructor

		public LineProperties()
			: base()
		{
			ColorDlg = new ColorDialogExt();

			FLineBrushes = new LineBrushesExt();
			linePen = new PenExt();
		}

		// ------------------------------------------------------
		protected override void DisposeVirtual()
		{
			// Both Property objects may still be null if their getters never ran, so each is
			// checked before disposing.
			if (FLineColor != null)
			{
				FLineColor.Dispose();
				FLineColor = null;
			}
			if (FLineSmoothingMode != null)
			{
				FLineSmoothingMode.Dispose();
				FLineSmoothingMode = null;
			}

			ColorDlg.Dispose();
			ColorDlg = null;

			FLineBrushes.Dispose();
			FLineBrushes = null;

			linePen.Dispose();
			linePen = null;

			base.DisposeVirtual();
		}

		/// <summary>
		/// Passes false to Dispose, as is usual in a finalizer.
		/// </summary>
		~LineProperties()
		{
			Dispose(false);
		}

		#endregion

		#region Properties

		// -------------------------
		public BrushesExt LineBrushes
		{
			get { return FLineBrushes; }
		}

		public PenExt LinePen
		{
			get { return linePen; }
		}

		public Property LineSmoothingMode
		{
			get
			{
				// Lazy creation: the first read builds a Property holding DefaultSmoothingMode
				// with ChangeLineSmoothingMode as its handler. If the setter stores null, the next
				// read builds a new default.
				if (FLineSmoothingMode != null)
					return FLineSmoothingMode;
				else
				{
					EventHandler SmoothHandler = new EventHandler(ChangeLineSmoothingMode);

					FLineSmoothingMode = new Property(DefaultSmoothingMode, SmoothHandler);

					return FLineSmoothingMode;
				}
			}
			set
			{
				FLineSmoothingMode = value;
			}
		}

		public Property LineColor
		{
			get
			{
				if (FLineColor != null)
					return FLineColor;
				else
				{
					EventHandler ColorHandler = new EventHandler(ChangeLineColor);

					FLineColor = new Property(DefaultColor, ColorHandler);

					return FLineColor;
				}
			}
			set
			{
				FLineColor = value;
			}
		}

		#endregion

		#region private methods

		// -------------
		private void ChangeLineColor(object Sender, EventArgs e)
		{
			// Passed to Execute together with Settings.RealTimeChanges. When real-time changes are
			// on, this method does not set LineColor after the dialog closes.
			ClassChangePropertiesValue _ChangeObj = new ClassChangePropertiesValue(LineColor, MainDrawArea);

			MainDrawArea.GraphicsList.Format.AssignCustomLabelColorsToDlg(ColorDlg);
			if (ColorDlg.Execute((Color)(LineColor.PropValue), _ChangeObj, Settings.RealTimeChanges))
			{
				((Button)Sender).BackColor = ColorDlg.SelectedColor;
				MainDrawArea.GraphicsList.Format.AssignCustomLabelColorsFromDlg(ColorDlg);
				if (!Settings.RealTimeChanges)
				{
					// With real-time changes off, the colour is applied only here, after the
					// dialog returns true, and then the area is redrawn.
					LineColor.PropValue = ColorDlg.SelectedColor;
					RefreshDrawArea();
				}
			}
		}

		// ----------------
		private void ChangeLineSmoothingMode(object Sender, EventArgs e)
		{
			// The combo's selected index is mapped to a SmoothingMode value; SetDirty comes before
			// Refresh so the repaint uses the new mode.
			LineSmoothingMode.PropValue = GetObjectValueInCombo(typeof(SmoothingMode), ((ComboBox)Sender).SelectedIndex);
			MainDrawArea.SetDirty();
			MainDrawArea.Refresh();
		}

		#endregion

		#region public methods

		// -------------------------------------------
		public override void DisplayActiveToolProperties(Control aParent, Color aColor, DrawArea drawArea, PanelBaseProperties panelBaseProprties)
		{
			base.DisplayActiveToolProperties(aParent, aColor, drawArea, panelBaseProprties);
		}

		// --------------------------------------
		public override void SetPropertiesInfo(Control parent, Color backColor, DrawArea drawArea, PanelBaseProperties panelBaseProperties)
		{
			base.SetPropertiesInfo(parent, backColor, drawArea, panelBaseProperties);

			LineBrushes.SetDrawArea(drawArea);
			LinePen.SetDrawArea(drawArea);
		}

		// ---------------------------------------------
		public override void Assign(ToolProperties properties)
		{
			base.Assign(properties);

			// Casts properties to LineProperties, so any other ToolProperties type throws
			// InvalidCastException here.
			this.LineColor.PropValue = ((LineProperties)properties).LineColor.PropValue;
			this.LineSmoothingMode.PropValue = ((LineProperties)properties).LineSmoothingMode.PropValue;

			this.LineBrushes.Assign(((LineProperties)properties).LineBrushes);
			this.LinePen.Assign(((LineProperties)properties).LinePen);
		}

		// ------------------------------------------
		public override void LoadFromStream(SerializationInfo info, int orderNumber, System.Collections.ArrayList errorLog)
		{
			// Each value is read in its own try, so a missing or wrongly typed key is logged by
			// name and the current value is kept. Keys are the name plus orderNumber, for example
			// "LineColor3" when orderNumber is 3.
			try
			{
				LineColor.PropValue = (Color)info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "LineColor", orderNumber), typeof(Color));
			}
			catch
			{
				DrawObject.AddToErrorLog(errorLog, "LineColor");
			}
			try
			{
				LineSmoothingMode.PropValue = (SmoothingMode)info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "LineSmootingMode", orderNumber), typeof(SmoothingMode));
			}
			catch
			{
				DrawObject.AddToErrorLog(errorLog, "LineSmoothingMode");
			}
			try
			{
				ColorDlg.CustomObjectColors = (int[])info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "LineColorCustomColors", orderNumber), typeof(int[]));
			}
			catch
			{
				DrawObject.AddToErrorLog(errorLog, "LineColorCustomColors");
			}

			// The empty prefix must match the one SaveToStream passes, or the brush keys will not
			// be found.
			LineBrushes.LoadFromStream(info, orderNumber, "", errorLog);
			LinePen.LoadFromStream(info, orderNumber, errorLog);

			base.LoadFromStream(info, orderNumber, errorLog);
		}

		// ---------------------------------------------
		public override void SaveToStream(SerializationInfo info, int orderNumber)
		{
			// The key names and order here must stay in step with LoadFromStream.
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "LineColor", orderNumber), LineColor.PropValue, typeof(Color));
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "LineSmootingMode", orderNumber), LineSmoothingMode.PropValue, typeof(SmoothingMode));
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "LineColorCustomColors", orderNumber), ColorDlg.CustomObjectColors, typeof(int[]));

			LineBrushes.SaveToStream(info, orderNumber, "");
			LinePen.SaveToStream(info, orderNumber);

			base.SaveToStream(info, orderNumber);
		}

		// Returns a pen to draw objects
		public Pen GetPen(DrawLine drawLine, GraphicsUnit pageUnit)
		{
			// The width is converted to double and then cast to float for the Pen constructor.
			double _lineWidth = Convert.ToDouble(LinePen.Width.PropValue);

			LineBrushes.InitActiveBrush(drawLine, (Color)LineColor.PropValue, pageUnit);

			Pen _pen;

			// A brush set up by InitActiveBrush takes priority; the plain LineColor is used only
			// when that brush has no SelfBrush.
			if (LineBrushes.ActiveBrush.SelfBrush != null)
				_pen = new Pen(LineBrushes.ActiveBrush.SelfBrush, (float)_lineWidth);
			else
				_pen = new Pen((Color)LineColor.PropValue, (float)_lineWidth);

			LinePen.SetPenProprties(_pen);

			// A new Pen is made on every call, so the caller owns it and must dispose it.
			return _pen;
		}
		#endregion
	}
}
