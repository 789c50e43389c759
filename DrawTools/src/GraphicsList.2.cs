/*
 * Holds the ordered drawing objects of one label and draws, prints, serializes, reorders and
 * snapshots them. Index 0 is the front of the z-order: Add inserts there, and the main drawing
 * loops run from the last index down to 0, so earlier items paint over later ones. Each rendering
 * path first builds a Graphics transform in inches from the shared measure settings (zero point,
 * zoom, clip offset, screen calibration) and rebuilds a pixel matrix that the objects can use.
 * Serialization writes a count, then the label format and resolution under key suffix 0, then each
 * object's type name and data under suffixes 1..n. The deserializing constructor reads them back
 * in that same order. Undo history is a list of whole GraphicsList instances, trimmed from the
 * oldest end.
 */
using System;
using System.Collections;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.Runtime.Serialization;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using DocToolkit;

namespace DrawTools
{
	/// <summary>
	/// GraphicsList is a collection of DrawObjects.
	/// </summary>
	[Serializable()]
	public class GraphicsList: ISerializable, IDocumentInterface, IDisposable
	{
		#region Constants
		/// <summary>
		/// Maximum length of the undo list. InsertToUndoGraphicsLists removes the oldest entry as
		/// soon as the count goes above this value.
		/// </summary>
		private const int DefaultUndoCount = 20;

		public const int DefaultResolution = 600;
        public static float MinWidth = 0.5f;
        public static float MinHeight = 0.5f;

        private static  Color matteColor=Color.White;
        private static  Color transparentmatteColor=Color.Transparent;


		#endregion
		#region Properties

		/// <summary>
		/// DrawObject items in z-order. Index 0 is drawn last by DrawBase, DrawForBitmap and Print,
		/// so it appears on top.
		/// </summary>
		private ArrayList graphicsList;

		/// <summary>
		/// Index of the current snapshot in the undo list. It is -1 until the first
		/// InsertToUndoGraphicsLists call, which sets it to 1.
		/// </summary>
		int currentUndoPos = -1;


		/// <summary>
		/// Static variable to define MatteColor
		/// </summary>
		public static Color MatteColor
		{
			get {return matteColor;}
		}

		public static Color TransparentMatteColor
		{
			get {return transparentmatteColor;}
		}
        

		
		/// <summary>
		/// Name of the GraphicsList
		/// </summary>
		private string name="";
		public string Name
		{
			get {return name;}
			set {name = value;}
		}
		
		/// <summary>
		/// Returns the live undo list itself, so changes made through it affect this object's
		/// history directly.
		/// </summary>
		public ArrayList UndoGraphicsLists
		{
			get {return undoGraphicsLists;}
		}
		
		/// <summary>
		/// The setter accepts any value without checking it against the undo list length.
		/// </summary>
		public int CurrentUndoPos
		{
			get {return currentUndoPos;}
			set {currentUndoPos = value;}
		}
		
		/// <summary>
		/// Flag to indicate whether the document has been modified
		/// </summary>
		private bool dirty = false;
		
		/// <summary>
		/// Flag to indicate whether the surface grid should be drawn
		/// </summary>
		private bool grid = false;
		
		/// <summary>
		/// Flag to indicate whether the net selection rectangle should be drawn
		/// </summary>
		private bool m_DrawNetRectangle = false;
		
		
		/// <summary>
		/// Flag to indicate whether the surface grid should be drawn
		/// </summary>
		public bool Grid
		{
			get {return grid;}
			set {grid = value;}
		}


		/// <summary>
		/// GraphicsList property
		/// </summary>
		public bool Dirty
		{
			get {return dirty;}
			set {dirty = value;}
		}

		
		/// <summary>
		/// Rubber-band rectangle in the current page units. DrawNetSelection draws it only while
		/// DrawNetRectangle is true.
		/// </summary>
		private RectangleF m_NetRectangle;
		public RectangleF NetRectangle
		{
			get {return m_NetRectangle;}
			set {m_NetRectangle = value;}
		}
		
		public bool DrawNetRectangle
		{
			get {return m_DrawNetRectangle;}
			set {m_DrawNetRectangle = value;}
		}
			
		#endregion

		
		
		/// <summary>
		/// Raised by DrawObjectChanged when an object reports a "selected" change; nothing in this
		/// class sets it back to false.
		/// </summary>
		public bool SelectedObjectChanged=false;
		#region Constructors
		/// <summary>
		/// GraphicsList constructor
		/// </summary>
		public GraphicsList()
		{

			// The collection of graphics objects
			this.graphicsList = new ArrayList();
		}


		#region Serialize/Deserialize

		/// <summary>
		/// Rebuilds the list from the entries written by GetObjectData. A missing resolution or
		/// format-name entry is recorded in errorList instead of being thrown.
		/// </summary>
		protected GraphicsList ( SerializationInfo info, StreamingContext context )
		{
			// The collection of graphics objects

			this.measure = new Measure();
			this.graphicsList = new ArrayList();
			ArrayList  errorList = new ArrayList();

			// The stored count includes the extra slot used by the format entries. For example, a
			// stored Count of 4 means three objects, at suffixes 1 to 3.
			int count = info.GetInt32(entryCount);
			try
			{
				resolution = info.GetInt32(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryResolution, 0));
			}
			catch
			{
				DrawObject.AddToErrorLog (errorList, entryResolution);
			}

			string labelFormat = "";
			try
			{
				labelFormat = info.GetString(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryFormat, 0));
			}
			catch
			{
				DrawObject.AddToErrorLog (errorList, entryFormat);
			}

			LabelType label = LabelType.GetLabel (labelFormat);
			// If no label type matches the stored name, the default label is used as a template
			// and renamed "None". In both cases the format's own fields are read at index 10000,
			// the same index GetObjectData writes them to.
			if (label == null)
			{
				format = LabelType.GetDefaultLabel().Clone();
				format.LoadFromStream(info, 10000);
				format.Name = "None";
			}
			else
			{
				format = label.Clone();
				format.LoadFromStream(info, 10000);
			}

			// Starts at 1 because suffix 0 holds the format and resolution entries, not an object.
			for (int i=1;i<count;i++)
			{
				string type = info.GetString(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryType, i));
				// The type name is resolved only in the executing assembly and must be a concrete
				// DrawObject subclass. Any other name aborts the whole load with a
				// SerializationException.
				Type objectType = Assembly.GetExecutingAssembly().GetType(type);
				if (objectType == null || objectType.IsAbstract || !typeof(DrawObject).IsAssignableFrom(objectType))
					throw new SerializationException(string.Format(CultureInfo.InvariantCulture, "Unknown drawing object type '{0}'.", type));
				// Activator.CreateInstance(Type) needs a public parameterless constructor on every
				// DrawObject subclass that can be stored.
				object o = Activator.CreateInstance(objectType);
				((DrawObject)o).LoadFromStream(info, i, errorList);
				// Errors are reported at most once per object, and the log is cleared so the next
				// object starts fresh. Errors from the resolution and format reads are still in
				// the log at this point, so they surface with the first object.
				if (errorList.Count > 0)
				{
					MessageBox.Show ("Label has some loading error.");
					errorList.Clear();
				}
				((DrawObject)o).ObjectChanged = new DrawObjectEventHandler(DrawObjectChanged);
				// Objects are appended rather than added through Add. This keeps the stream order,
				// which matches the saved order because GetObjectData writes index 0 first.
				this.graphicsList.Add(o);
			}
		}

		/// <summary>
		/// Passes the UI context to the draw area's panels first, then to every object in list
		/// order.
		/// </summary>
		public void SetPropertiesInfo (Control parent, Color backColor, DrawArea drawArea)
		{
			drawArea.SetPanelsPropertiesInfo (parent);
			for (int i=0; i<this.graphicsList.Count; i++)
			{
				((DrawObject)this.graphicsList[i]).SetPropertiesInfo(parent, backColor, drawArea);
			}
		}

		/// <summary>
		/// Serialize a GraphicsList
		/// </summary>
		public virtual void GetObjectData ( SerializationInfo info, StreamingContext context )
		{
			// Count + 1 is stored so that the reader's loop from 1 to count-1 covers every object.
			// For example, 3 objects give a Count of 4, with objects at Type1 to Type3.
			info.AddValue (entryCount, this.graphicsList.Count + 1);
			int count = 0;
			info.AddValue ( string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryFormat, count), this.format.Name);
			info.AddValue ( string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryResolution, count), resolution);
			count++;
			// The format is written at the fixed index 10000, which is kept apart from the object
			// indices 1..n. The constructor reads it back with the same number.
			this.format.SaveToStream(info, 10000);
			for (int i=0; i<this.graphicsList.Count; i++)
			{
				// The full type name is what the constructor resolves, so renaming or moving a
				// DrawObject subclass makes previously saved data fail to load.
				info.AddValue ( string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryType, count), ((DrawObject)(this.graphicsList[i])).GetType().FullName);
				((DrawObject)(this.graphicsList[i])).SaveToStream(info, count);
				count++;
			}
		}
		/// <summary>
		/// Key prefixes; each is joined with a numeric suffix. Changing any of these strings makes
		/// existing serialized data unreadable.
		/// </summary>
		private const string entryCount ="Count";
		private const string entryType ="Type";
		private const string entryFormat ="LabelFormat";
		private const string entryResolution ="Resolution";

		#endregion Serialize/Deserialize
		#endregion

		#region Public Methods

		/// <summary>
		/// Builds the on-screen page transform in inches. Matrix.Translate and Matrix.Scale prepend
		/// by default, so the last call acts on points first. A point is scaled by screen
		/// calibration, shifted by the offset, scaled by zoom/100, then shifted by the zero point.
		/// For example, with calibration 1, offset 1, zoom 200 and zero point 0.5, x=0 becomes 1,
		/// then 2, then 2.5 inches. Crop drawing skips the zoom step, and save-as-image skips both
		/// the zero point and calibration.
		/// </summary>
		public void SetCommonGraphicsProperties(Graphics g, float offsetX, float offsetY, bool CallFromCropDrawing, bool CallForSaveAsImage)
		{
			System.Drawing.Drawing2D.Matrix matrix=new System.Drawing.Drawing2D.Matrix();
			g.PageUnit = GraphicsUnit.Inch;
			if (!CallForSaveAsImage) matrix.Translate(this.Measure.ObjectZeroPoint.X, this.Measure.ObjectZeroPoint.Y);
			if (!CallFromCropDrawing) matrix.Scale(this.Measure.DrawZoom / 100f, this.Measure.DrawZoom / 100f);
			matrix.Translate(offsetX, offsetY);
			if (!CallForSaveAsImage) matrix.Scale(this.Measure.XScreenCalibration, this.Measure.YScreenCalibration);
			g.Transform=matrix;
			
			if (CallFromCropDrawing)
			{
				// For crop drawing, PixelCropMatrix is rebuilt in device pixels with the same
				// steps multiplied by dpi. The old matrix is disposed first to release its GDI+
				// handle.
				float dpi=GetCurrentScreenDPI(g);
				if ( PixelCropMatrix != null) PixelCropMatrix.Dispose();
				PixelCropMatrix = new System.Drawing.Drawing2D.Matrix();
				PixelCropMatrix.Translate(this.Measure.ObjectZeroPoint.X * dpi, this.Measure.ObjectZeroPoint.Y * dpi);
				PixelCropMatrix.Translate(offsetX*dpi, offsetY*dpi);
				PixelCropMatrix.Scale(this.Measure.XScreenCalibration, this.Measure.YScreenCalibration);
				// The zero-point term is divided by calibration because this translation is
				// applied before the calibration scale. After that scale it becomes exactly
				// -ZeroPoint*dpi, which cancels the zero-point translation added first. The ruler
				// margin and crop origin are left as the net shift.
				float x=-this.Measure.VrullerWidth*dpi - CropRectangle.X*dpi - measure.ObjectZeroPoint.X*dpi/measure.XScreenCalibration;
				float y=-this.Measure.HrullerHeight*dpi - CropRectangle.Y*dpi - measure.ObjectZeroPoint.Y*dpi/measure.YScreenCalibration;
				PixelCropMatrix.Translate(x,y);
			}
		}

		/// <summary>
		/// Works like SetCommonGraphicsProperties without the zoom step, plus a scale that fits the
		/// label into pixel bounds. The factor is bounds pixels divided by (label inches × dpi).
		/// For example, a 2 in label at 96 dpi in 384 px bounds gives 384/192 = 2.
		/// </summary>
		public void SetCommonGraphicsPropertiesWithImageBounds(Graphics g, float offsetX, float offsetY, bool CallFromCropDrawing, bool CallForSaveAsImage, Rectangle bounds)
		{
			System.Drawing.Drawing2D.Matrix matrix=new System.Drawing.Drawing2D.Matrix();
			g.PageUnit = GraphicsUnit.Inch; 
			if (!CallForSaveAsImage) matrix.Translate(this.Measure.ObjectZeroPoint.X, this.Measure.ObjectZeroPoint.Y);
			matrix.Translate(offsetX, offsetY);
			if (!CallForSaveAsImage) matrix.Scale(this.Measure.XScreenCalibration, this.Measure.YScreenCalibration);
 
			// A zero width or height in bounds, as returned by GetDefaultImageBounds, skips the
			// fit scale and so avoids a zero factor.
			if (bounds.Width!=0 && bounds.Height!=0 ) 
                matrix.Scale((float)bounds.Width / (Format.Rect.Width * GetCurrentScreenDPI(g)), (float)bounds.Height / (Format.Rect.Height * GetCurrentScreenDPI(g)));
			g.Transform=matrix;

			if (CallFromCropDrawing)
			{
				float dpi=GetCurrentScreenDPI(g);
				if ( PixelCropMatrix != null) PixelCropMatrix.Dispose();
				PixelCropMatrix = new System.Drawing.Drawing2D.Matrix();
				PixelCropMatrix.Translate(this.Measure.ObjectZeroPoint.X * dpi, this.Measure.ObjectZeroPoint.Y * dpi);
				PixelCropMatrix.Translate(offsetX*dpi, offsetY*dpi);
				PixelCropMatrix.Scale(this.Measure.XScreenCalibration, this.Measure.YScreenCalibration);
                float x = -this.Measure.VrullerWidth*dpi - CropRectangle.X*dpi -
				          measure.ObjectZeroPoint.X*dpi/measure.XScreenCalibration;
				float y = -this.Measure.HrullerHeight*dpi - CropRectangle.Y*dpi -
				          measure.ObjectZeroPoint.Y*dpi/measure.YScreenCalibration;
				PixelCropMatrix.Translate(x,y);
			}
		}
		
		/// <summary>
		/// Uses the same chain as the inch transform, but with the zero point and clip offset
		/// converted to millimetres. It does not change PageUnit, so the result only matches when
		/// the caller has already set the Graphics to millimetres.
		/// </summary>
		public void SetMillimeterGraphicsProperties(Graphics g)
		{
			float inchConst=25.4f;
			// Converts the clip offset to unzoomed millimetres. For example, with Left 0.5 and
			// zoom 100, the result is 0.5 × 100 × 25.4 / 100 = 12.7.
			float leftMM=measure.DrawClipBounds.Left * 100f * inchConst / this.Measure.DrawZoom;
			float topMM=measure.DrawClipBounds.Top * 100f * inchConst / this.Measure.DrawZoom;

			System.Drawing.Drawing2D.Matrix matrix=new System.Drawing.Drawing2D.Matrix();
			matrix.Translate(this.Measure.ObjectZeroPoint.X * inchConst, this.Measure.ObjectZeroPoint.Y * inchConst);
			matrix.Scale(this.Measure.DrawZoom / 100f, this.Measure.DrawZoom / 100f);
			matrix.Translate(leftMM, topMM);
			matrix.Scale(this.Measure.XScreenCalibration, this.Measure.YScreenCalibration);
			g.Transform=matrix;
		}

		/// <summary>
		/// Renders every object into an image-sized Graphics without zero point or calibration,
		/// scaled to bounds. The isDrawingForBitmap flag is raised only while the loop runs.
		/// </summary>
		public void DrawForBitmap(Graphics g, Rectangle bounds)
		{
            isDrawingForBitmap = true;
			SetCommonGraphicsPropertiesWithImageBounds(g, 0f, 0f, false, true, bounds);
			SetPixelMatrixImageBounds(g, false, true, bounds);

			// Runs back to front so index 0 is painted last and ends up on top.
			for ( int i = this.graphicsList.Count - 1 ; i>=0 ; i-- )
			{
				DrawObject o = (DrawObject)this.graphicsList[i];
				o.Draw(g, this);
			}

			if (this.Grid) DrawGrid(g, "inch");
            isDrawingForBitmap=false;
		}

		
		/// <summary>
		/// Builds PixelMatrix in pixels. When saving as an image, only the fit-to-bounds scale is
		/// applied. leftMM and topMM evaluate to clip bounds × dpi because the two factors of 100
		/// cancel.
		/// </summary>
		public void SetPixelMatrixImageBounds(Graphics g, bool CallFromCropDrawing, bool CallForSaveAsImage, Rectangle bounds)
		{
			PixelMatrix = new System.Drawing.Drawing2D.Matrix();
			
			float inch=100;
			float dpi=GetCurrentScreenDPI(g);

			float leftMM=measure.DrawClipBounds.Left * inch * dpi / inch;
			float topMM=measure.DrawClipBounds.Top * inch * dpi / inch;

			if (!CallForSaveAsImage)  PixelMatrix.Translate(this.Measure.ObjectZeroPoint.X * dpi, this.Measure.ObjectZeroPoint.Y * dpi);

            if (bounds.Width != 0 && bounds.Height != 0)
                PixelMatrix.Scale((float)bounds.Width / (Format.Rect.Width * GetCurrentScreenDPI(g)), (float)bounds.Height / (Format.Rect.Height * GetCurrentScreenDPI(g)));
			if (!CallForSaveAsImage)
			{
				PixelMatrix.Translate(leftMM,topMM);
				PixelMatrix.Scale(this.Measure.XScreenCalibration, this.Measure.YScreenCalibration);
			}
			
		}
		
		/// <summary>
		/// Shared rendering path for the screen and for crop capture. On screen, the clip offset is
		/// divided by zoom/100; for example, Left 1.5 at zoom 150 becomes 1.0 in. In crop mode the
		/// offset is passed raw because the zoom step is skipped, and the output is shifted and
		/// clipped to the crop shape. Rulers, the label border and the crop outline are drawn only
		/// on screen. Because the crop outline is skipped in crop mode, DrawCurrentCrop cannot call
		/// back into itself through this method.
		/// </summary>
		private void DrawBase(Graphics g, bool CallFromCropDrawing, System.Drawing.Drawing2D.GraphicsPath grp)
		{
			SetPixelMatrix(g, CallFromCropDrawing, false);
		    if (!CallFromCropDrawing) SetCommonGraphicsProperties(g, measure.DrawClipBounds.Left*100f/this.Measure.DrawZoom , measure.DrawClipBounds.Top*100f/this.Measure.DrawZoom, CallFromCropDrawing, false);
		    else SetCommonGraphicsProperties(g, measure.DrawClipBounds.Left , measure.DrawClipBounds.Top, CallFromCropDrawing, false);
			if (CallFromCropDrawing)
			{
				// Applies the same shift as the PixelCropMatrix, in inches. The zero point is
				// divided by calibration so it cancels against the transform that was already set.
				float x=-this.Measure.VrullerWidth - CropRectangle.X - measure.ObjectZeroPoint.X/measure.XScreenCalibration;
				float y=-this.Measure.HrullerHeight - CropRectangle.Y - measure.ObjectZeroPoint.Y/measure.YScreenCalibration;
				g.TranslateTransform(x, y);
				if (grp!=null)
				{
					// The crop path is used as the clip and then disposed here, so callers must
					// not use grp after this call.
					g.SetClip(grp);                
					grp.Dispose();
				}
			}
			AddClipRegion(g);
			
			for ( int i = this.graphicsList.Count - 1 ; i>=0 ; i-- )
			{
				DrawObject o = (DrawObject)this.graphicsList[i];
				
				o.DrawForCropBitmap(g, this, CallFromCropDrawing);
				// Trackers are left out while BeforeGetCrop is set, so selection handles do not
				// appear in the captured crop bitmap.
				if (o.Selected && !BeforeGetCrop)o.DrawTracker(g);
			}

			if (Grid) DrawGrid(g, "inch");

			if (!CallFromCropDrawing) 
			{
				DrawRulers(g, "inch");
				DrawLabelBorder(g, 0.01f);
			}
			if (DrawNetRectangle) DrawNetSelection (g);
			if (DrawCrop && !CallFromCropDrawing) DrawCurrentCrop (g);
		}

        /// <summary>
        /// Entry point for normal on-screen drawing, without crop capture.
        /// </summary>
        public void Draw(Graphics g)
        {
            DrawBase(g, false, null);
        }

        /// <summary>
        /// Paints the supplied background at pixel size before any page transform is set. It then
        /// switches to the inch transform and draws only the selected objects over it.
        /// Settings.GreyGhost selects the simpler DrawSimple rendering.
        /// </summary>
        public void DrawSelectedAndBackBitmap(Graphics g, Image backgroundImage, int Width, int Height)
        {
            if (backgroundImage != null)
                g.DrawImage(backgroundImage, new RectangleF(0, 0, Width, Height));

            SetCommonGraphicsProperties(g, measure.DrawClipBounds.Left*100f/this.Measure.DrawZoom , measure.DrawClipBounds.Top*100f/this.Measure.DrawZoom, false, false);

            float left = -measure.VrullerWidth * 100f / measure.DrawZoom - measure.ObjectZeroPoint.X * 100f / (measure.DrawZoom * this.Measure.XScreenCalibration);
            float top = -measure.HrullerHeight * 100f / measure.DrawZoom - measure.ObjectZeroPoint.Y * 100f / (measure.DrawZoom * this.Measure.YScreenCalibration);
            float width = (float) Width / measure.DrawZoom + 0.005f;
            float height = (float) Height / measure.DrawZoom + 0.005f;
            RectangleF rect =new   RectangleF(left, top, width, height);

            DrawLabelBorder(g, 0.01f);

            // koefInPixelMatrix takes this Graphics' DPI just before SetPixelMatrix is called
            // without a Graphics.
            this.koefInPixelMatrix=GetCurrentScreenDPI(g);
            SetPixelMatrix(null, false, false);
            // This loop runs forward, so index 0 is drawn first, underneath later selected items.
            // That is the opposite of DrawBase's order.
            for (int i = 0; i<this.graphicsList.Count; i++)
            {
                if (((DrawObject)this.graphicsList[i]).Selected)
                {
                    if (Settings.GreyGhost) ((DrawObject)this.graphicsList[i]).DrawSimple(g, this);
                    else ((DrawObject)this.graphicsList[i]).Draw(g, this);
                }
            }

            if (DrawCrop) DrawCurrentCrop(g);

            if (this.Grid) DrawGrid(g, "inch");
            DrawRulers(g, "inch");
        }

		/// <summary>
		/// Draws the complement of DrawSelectedAndBackBitmap's pass: unselected objects only, back
		/// to front, with the same transform, so the two passes line up.
		/// </summary>
		public void DrawAllUnselected(Graphics g)
		{
			SetCommonGraphicsProperties(g, measure.DrawClipBounds.Left*100f/this.Measure.DrawZoom , measure.DrawClipBounds.Top*100f/this.Measure.DrawZoom, false, false);
			for ( int i = this.graphicsList.Count - 1 ; i>=0 ; i-- )
			{
				if (!((DrawObject)this.graphicsList[i]).Selected) ((DrawObject)this.graphicsList[i]).Draw(g, this);
			}
		}
		
		/// <summary>
		/// margBounds is in hundredths of an inch, as shown by the division by 100 (850 becomes 8.5
		/// in). If the label overflows the printable area from (startX, startY), the clip shrinks
		/// to the remaining space in each direction. For example, a 3×2 label at startX 6 on an 8.5
		/// in page is clipped to a width of 2.5. The Graphics state is saved and restored so the
		/// clip does not leak to the caller.
		/// </summary>
		public void Print(Graphics g, float startX, float startY, Rectangle margBounds)
		{
			isDrawingForBitmap = true;
			System.Drawing.Drawing2D.GraphicsState initialState=g.Save();
			System.Drawing.RectangleF newFormat = new RectangleF(0,0,0,0);

			float iWidth=(float) margBounds.Width/100;
			float iHeight=(float) margBounds.Height/100;
			if (startX+Format.Rect.Width<=iWidth)
			{
				if (startY+Format.Rect.Height<=iHeight)
				{
					newFormat=new RectangleF(Format.Rect.X,Format.Rect.Y,Format.Rect.Width,Format.Rect.Height);
				}
				else
				{
					newFormat=new RectangleF(Format.Rect.X,Format.Rect.Y,iWidth-startX ,iHeight-startY);
				}			
			}
			else
			{
				newFormat=new RectangleF(Format.Rect.X,Format.Rect.Y,iWidth-startX ,iHeight-startY);
			} 

			float iNewFormatWidth;
			// Takes the smaller of the label size and the remaining space in each dimension. So
			// when only the height overflows, the width stays at the label's own width.
			if (Format.Rect.Width> newFormat.Width) iNewFormatWidth=newFormat.Width;
			else iNewFormatWidth=Format.Rect.Width;
			float iNewFormatHeight;
			if (Format.Rect.Height> newFormat.Height) iNewFormatHeight=newFormat.Height;
			else iNewFormatHeight=Format.Rect.Height;

			RectangleF formatRect = new RectangleF(Format.Rect.X,Format.Rect.Y, iNewFormatWidth,iNewFormatHeight);
			
			//формируем clip-регион
			g.SetClip(formatRect);

			//печатаем границу этикетки
			if (Format.IsPrintLabelBorder) DrawLabelBorder(g, 0.01f) ;

			for (int i=this.graphicsList.Count-1; i>=0 ; i--)
			{
				DrawObject o = (DrawObject)this.graphicsList[i];
				o.Draw(g,true , this);
			}
			g.Restore(initialState);
			isDrawingForBitmap = false;
		}
		
		/// <summary>
		/// The parameter named dpi is used as the pen width in page units. The rectangle starts at
		/// -width and grows by width, so the outline sits just outside the label's left and top
		/// edges. InchConst scales the rectangle when the page unit is millimetres.
		/// </summary>
		public void DrawLabelBorder(Graphics g, float dpi)
		{
			float width=dpi;
			Pen mypen=new Pen(Color.Red, width);
			mypen.DashStyle = DashStyle.Solid;
			//рисуем границу этикетки
			if (g.PageUnit==GraphicsUnit.Millimeter)
			{
				g.DrawRectangle(mypen, -width*InchConst, -width*InchConst, (format.Rect.Width+width)*InchConst, (format.Rect.Height+width) * InchConst);
			}
			else g.DrawRectangle(mypen, -width, -width, format.Rect.Width+width, format.Rect.Height+width);

			mypen.Dispose();
		}

		private void AddClipRegion (Graphics g)
		{
		}
		
		/// <summary>
		/// The ruler methods install their own transforms, so the caller's transform is saved and
		/// restored here. Labels use a 0.1 in font, enlarged by 50/zoom below zoom 60; for example,
		/// zoom 25 gives 0.2 in. The pen width is 0.1 mm expressed in inches.
		/// </summary>
		private void DrawRulers (Graphics g, string ruleUnit)
		{
			System.Drawing.Drawing2D.Matrix saveMatrix = g.Transform ;

			Pen mypen = new Pen(Color.Black, 0.1f/25.4f);
			
			float width=0.1f;
			if (measure.DrawZoom<60)width = width*50/measure.DrawZoom;
			Font myfont = new Font("arial", width, GraphicsUnit.Inch );
			
			DrawHRuler(g, ruleUnit, mypen,myfont);
			DrawVRuler(g, ruleUnit, mypen, myfont);

			g.Transform = saveMatrix;
			mypen.Dispose();
			myfont.Dispose();
		}
		
		private void DrawHRuler(Graphics g,  string ruleUnit, Pen mypen, Font myfont)
		{
			// Uses the same X chain as the page transform so ticks line up with objects, while Y
			// is left unscaled so the ruler height stays fixed at any zoom.
			System.Drawing.Drawing2D.Matrix matrix=new System.Drawing.Drawing2D.Matrix();
			matrix.Translate(this.Measure.ObjectZeroPoint.X, 0);
			matrix.Scale(this.Measure.DrawZoom / 100f, 1);
			matrix.Translate(measure.DrawClipBounds.Left * 100f / this.Measure.DrawZoom , 0);
			matrix.Scale(this.Measure.XScreenCalibration, 1);
			g.Transform=matrix;
			 
			int j=0;
			if (ruleUnit=="inch")
			{
				// Visible width in unzoomed inches, less the zero point.
				float cellWidth = measure.DrawClipBounds.Width*100/this.Measure.DrawZoom - measure.ObjectZeroPoint.X;
				for (float i=0 ; i<cellWidth; i=i+0.1f)
				{
					float x=i;
					// j counts 0.1 in steps, and j/10 is integer division. It equals
					// Math.Round(i*10)/10 only on whole inches, where a long tick and a label are
					// drawn. For example, j=10 at i≈1.0 gives 1 == 1.0, while j=13 at i≈1.3 gives
					// 1 vs 1.3. Rounding i*10 absorbs float drift from repeated 0.1 additions.
					// Short ticks appear only at zoom 40 and above.
					if (j/10==Math.Round(i*10)/10)
					{
						g.DrawLine(mypen,x,0,x,measure.HrullerHeight);
						g.DrawString((j/10).ToString(), myfont,Brushes.Black,x+(0.02f)*this.Measure.DrawZoom / 100f ,0);
					} 
					else if (this.Measure.DrawZoom>=40) g.DrawLine(mypen, x,measure.HrullerHeight/2,x,measure.HrullerHeight);
					j++;
				}
			} 
			else
			{
				// In millimetre mode, i steps in whole millimetres and x converts back to inches.
				// Since j equals i, the test holds on every tenth millimetre (i=20 gives 2 == 2;
				// i=15 gives 1.5 vs 2), and the label j/10 shows centimetres.
				float cellWidth = measure.DrawClipBounds.Width*100*25.4f/this.Measure.DrawZoom - measure.ObjectZeroPoint.X*25.4f;
				for (int i=0 ; i<cellWidth ; i=i+1)
				{
					float x=i/25.4f;
					
					if (j/10f==Math.Round(i/10f))
					{
						g.DrawLine(mypen,x,0,x,measure.HrullerHeight);
						g.DrawString((j/10).ToString(), myfont,Brushes.Black,x+(0.02f)*this.Measure.DrawZoom / 100f,0);
					} 
					else if (this.Measure.DrawZoom>=40) g.DrawLine(mypen, x,measure.HrullerHeight/2,x,measure.HrullerHeight);
					j++;
				}
			}
		}

		private void DrawVRuler(Graphics g, string ruleUnit, Pen mypen, Font myfont)
		{
			// Mirrors DrawHRuler on the Y axis, leaving X unscaled so the ruler keeps a fixed
			// width.
			System.Drawing.Drawing2D.Matrix matrix=new System.Drawing.Drawing2D.Matrix();
			matrix.Translate(0, this.Measure.ObjectZeroPoint.Y);
			matrix.Scale(1, this.Measure.DrawZoom / 100f);
			matrix.Translate(0, measure.DrawClipBounds.Top * 100f / this.Measure.DrawZoom);
			matrix.Scale(1, this.Measure.XScreenCalibration);
			g.Transform=matrix;
		   
			int j=0;
			if (ruleUnit=="inch")
			{
				// Visible height in unzoomed inches, less the zero point. It uses the same tick
				// test as the horizontal ruler.
				float Height = measure.DrawClipBounds.Height*100/this.Measure.DrawZoom - measure.ObjectZeroPoint.Y;
				for (float i=0 ; i<Height; i=i+0.1f)
				{
					float y=i ;
					if (j/10==Math.Round(i*10)/10)
					{
						g.DrawLine(mypen,0, y ,measure.VrullerWidth, y);
							g.DrawString((j/10).ToString(),myfont,Brushes.Black, 0,y+(0.02f)* this.Measure.DrawZoom / 100f);
					}
					else if (this.Measure.DrawZoom>=40) g.DrawLine(mypen,(measure.VrullerWidth)/2, y ,measure.VrullerWidth, y);
					j++;
				}
			} 
			else
			{
				float Height = measure.DrawClipBounds.Height*100*25.4f/this.Measure.DrawZoom - measure.ObjectZeroPoint.Y*25.4f;
				for (int i=0 ;i<Height ; i=i+1)
				{
					float y=i/25.4f;
					if (j/10.0f==Math.Round(i/10f))
					{
						g.DrawLine(mypen,0,y,measure.VrullerWidth,y);
						g.DrawString((j/10).ToString(), myfont,Brushes.Black,0,y+(0.02f)*this.Measure.DrawZoom / 100f);
					} 
					else if( this.Measure.DrawZoom>=40) g.DrawLine(mypen,(measure.VrullerWidth)/2,y,measure.VrullerWidth,y);
					j++;
				}	
			}
		}

		private void DrawGrid(Graphics g, string ruleUnit)
		{
		    // The pen width equals one device pixel after the zoom scale. For example, zoom 100 at
		    // DpiX 96 gives about 0.0104 in. Only the "inch" unit draws anything; lines fall on
		    // whole inches, where j/10 matches the rounded position.
		    float dpi = 100/(this.Measure.DrawZoom * g.DpiX);
			Pen dashedPen = new Pen(Color.Navy, dpi);
			dashedPen.DashStyle = DashStyle.Dot;
			dashedPen.DashPattern = new float[] {dpi,dpi} ;

			int j=0;
			if (ruleUnit=="inch")
			{
				// The first loop draws horizontal lines down the visible height, and the second
				// draws vertical lines across the visible width.
				float cellWidth = measure.DrawClipBounds.Height*100/this.Measure.DrawZoom - measure.ObjectZeroPoint.Y;
				for (float i=0 ; i<cellWidth ; i=i+0.1f, j++)
				{
					if (j/10==Math.Round(i*10)/10) 
						g.DrawLine(dashedPen, 0, i, (measure.DrawClipBounds.Width-measure.ObjectZeroPoint.X)*100/this.Measure.DrawZoom,i);
					
				}
				cellWidth = measure.DrawClipBounds.Width*100/this.Measure.DrawZoom - measure.ObjectZeroPoint.X;
				j=0;
				for (float i=0 ; i<cellWidth ; i=i+0.1f, j++)
				{
					if (j/10==Math.Round(i*10)/10) 
						g.DrawLine(dashedPen, i, 0, i, (measure.DrawClipBounds.Height-measure.ObjectZeroPoint.Y)*100/this.Measure.DrawZoom);
				}
			} 
		}


		
		/// <summary>
		/// Does nothing unless DrawNetRectangle is set. The 0.01 pen is a thin line in inch page
		/// units.
		/// </summary>
		public void DrawNetSelection(Graphics g)
		{
			if (!DrawNetRectangle) return;
			Pen myPen=new Pen(System.Drawing.Color.Black);
			myPen.Width=0.01f;
			g.DrawRectangle(myPen, NetRectangle.Left, NetRectangle.Top, NetRectangle.Width, NetRectangle.Height);
		}

		/// <summary>
		/// Outlines and fills the crop shape in translucent black (alpha 70). Star and heart paths
		/// come back from their drawing helpers; an unhandled mode leaves grp null and nothing is
		/// filled. When BeforeGetCrop is set, the crop area is rendered into a bitmap through
		/// DrawBase in crop mode and added as a new picture object.
		/// </summary>
		public void DrawCurrentCrop (Graphics g)
		{
			if (!DrawCrop) return;
			System.Drawing.Drawing2D.GraphicsPath grp=null;
			System.Drawing.Brush mybrush = new SolidBrush(Color.FromArgb(70,0,0,0));
			System.Drawing.Pen mypen=new Pen(mybrush, 0.01f);
			
			switch (DrawCropMode)
			{
				case CropExtProperties.CropMode.Rectangle:
				{
					grp=new System.Drawing.Drawing2D.GraphicsPath();
					grp.AddRectangle(CropRectangle);
					g.DrawPath(mypen, grp);
					break;
				}
				case CropExtProperties.CropMode.Circle:
				{
					grp=new System.Drawing.Drawing2D.GraphicsPath();
					grp.AddEllipse(CropRectangle);
					g.DrawPath(mypen, grp);
					break;
				}
				case CropExtProperties.CropMode.Star :
				{
					grp = DrawStar.DrawStar5Peaks(g, CropRectangle, 5, null, mypen, null);
					break;
				}
				case CropExtProperties.CropMode.Heart :
				{
					grp = DrawHeart.DrawHeartBase(g, null, mypen, CropRectangle);
					break;
				}				
			}
			if (grp!=null) g.FillPath(mybrush, grp);

			if (BeforeGetCrop)
			{
				// Uses 100 pixels per inch, so 1.25 in becomes 125 px. A width or height that
				// rounds to 0 makes the Bitmap constructor throw ArgumentException.
				int width=Convert.ToInt32(Math.Round(CropRectangle.Width * 100));
				int height=Convert.ToInt32(Math.Round(CropRectangle.Height * 100));
				Bitmap bmp = new Bitmap(width, height );

				// This local 96 sets only the bitmap's DPI; it is not the serialized resolution
				// field.
				float resolution = 96;
				bmp.SetResolution(resolution, resolution);
				Graphics gr=Graphics.FromImage(bmp);
				// DrawBase clips to grp and disposes it.
				this.DrawBase(gr, true, grp);
				gr.Dispose();

				if (grp!=null) grp.Dispose();

				PictureProperties tmpProperties=new PictureProperties();
				tmpProperties.SetPropertiesInfo (ToolParent, ToolBackColor, ToolMainDrawArea, ToolMainDrawArea.panelPictureProperties);
				float margWidth=0.2f;
				// Places the picture 0.2 in right of and below the crop rectangle's corner, at the
				// crop rectangle's size.
				DrawPicture tmpPicture=new DrawPicture(CropRectangle.X+margWidth, CropRectangle.Y+margWidth, CropRectangle.Width, CropRectangle.Height, tmpProperties);
				// The image is cloned so the picture keeps its own copy after bmp is disposed
				// below.
				tmpProperties.Picture=(Image) (bmp.Clone());

				// Everything is deselected first so that only the new picture, which Add puts at
				// the front, ends up selected.
				for (int i=0; i<this.Count;i++)
				{
					((DrawObject)graphicsList[i]).Selected=false;
				}
				tmpPicture.Selected=true;
				tmpPicture.DisplayToolObjectProperties();
				Add(tmpPicture);

				bmp.Dispose();
			}

			mypen.Dispose();
			mybrush.Dispose();

		}

		
		
		/// <summary>
		/// Clear the collection
		/// </summary>
		public bool Clear()
		{
			// The returned value is true whenever the list had any item, selected or not.
			bool hadSelections = this.graphicsList.Count > 0;

			// Ensure that resources are freed for each item
			for ( int i = 0 ; i<this.graphicsList.Count ; i++ )
 			{
 				((DrawObject)(this.graphicsList[i])).Dispose();
				this.graphicsList[i] = null;
			}

			this.graphicsList.Clear();

			return hadSelections;
		}
		
		
		/// <summary>
		/// Provide access to the GraphicsList count
		/// </summary>
		public int Count
		{
			get {return this.graphicsList.Count;}
		}
		
		
		/// <summary>
		/// Provide a collection class for accessing the items in the GraphicsList
		/// </summary>
		public DrawObject this[int index]
		{
			get
			{
				// An out-of-range index returns null instead of throwing.
				if ((index < 0) || (index >= this.graphicsList.Count))
					return null;
				else
					return (DrawObject)this.graphicsList[index];
			}
		}
		
		
		/// <summary>
		/// Number of selected items in the collection
		/// </summary>
		public int SelectionCount
		{
			get
			{
				int howManySelected = 0;
				for ( int i = 0 ; i<this.graphicsList.Count ; i++ )
				{
					if (((DrawObject)(this.graphicsList[i])).Selected )
						howManySelected++;
				}
				return howManySelected;
			}
		}
		
		
		/// <summary>
		/// Retrieve an object using its index within the selected items
		/// </summary>
		public DrawObject GetSelectedObject(int index)
		{
			// index counts only selected items, from 0 in list order. For example, with selected
			// items at positions 2 and 5, index 1 returns the item at 5. Every call scans from the
			// start.
			int selectionCount = -1;
			for ( int i = 0 ; i<this.graphicsList.Count ; i++ )
			{
				if (((DrawObject)(this.graphicsList[i])).Selected)
				{
					selectionCount++;
					if (selectionCount == index)
						return ((DrawObject)(this.graphicsList[i]));
				}
			}
			return null;
		}
		
		
		/// <summary>
		/// Add an item to the collection
		/// </summary>
		public void Add(DrawObject obj)
		{
			// Hooks the change handler and inserts at 0, making the object topmost and first in
			// selection order.
			obj.ObjectChanged = new DrawObjectEventHandler(DrawObjectChanged);
			this.graphicsList.Insert(0,obj);
		}
		
		
		/// <summary>
		/// Determine which items are within a rectangle and select them
		/// </summary>
		public void SelectInRectangle(RectangleF rectangle)
		{
			// First unselect all items
			UnselectAll();
			
			// Now find those within the rectangle
			for ( int i = 0 ; i<this.graphicsList.Count ; i++ )
			{
				// Any intersection selects an object, so partial overlap with the rectangle is
				// enough.
				if (((DrawObject)(this.graphicsList[i])).IntersectsWith(rectangle))
					((DrawObject)(this.graphicsList[i])).Selected = true;
			}
		}
		
		
		/// <summary>
		/// Unselect all objects
		/// </summary>
		public void UnselectAll()
		{
			for ( int i = 0 ; i<this.graphicsList.Count ; i++ )
				((DrawObject)(this.graphicsList[i])).Selected = false;
		}

		/// <summary>
		/// Select all objects
		/// </summary>
		public void SelectAll()
		{
			for ( int i = 0 ; i<this.graphicsList.Count ; i++ )
				((DrawObject)(this.graphicsList[i])).Selected = true;
		}
		
		
		/// <summary>
		/// Delete all of the selected objects in the collection
		/// </summary>
		public bool DeleteSelection()
		{
			bool anyDeleted = false;
			int count = this.graphicsList.Count;
			// Iterates from the end so that RemoveAt does not shift the indices still to be
			// visited.
			for ( int i = count-1 ; i>=0 ; i-- )
			{
				if (((DrawObject)(this.graphicsList[i])).Selected)
				{
					((DrawObject)(this.graphicsList[i])).Dispose();
					this.graphicsList.RemoveAt(i);
					anyDeleted = true;
				}
			}
            // Runs even when nothing was deleted, and requires toolMainDrawArea to be set.
            toolMainDrawArea.DisplayEmptyPanel(this.toolParent);

			return anyDeleted;
		}
		
		
		/// <summary>
		/// Move all of the selected items to the front of the collection
		/// </summary>
		public bool MoveSelectionToFront()
		{
			// Items are collected from the end and each is inserted at 0, which restores their
			// relative order. For example, selected A at 1 and B at 3 are collected as [B, A],
			// then B and A are each inserted at 0, giving A, B at the front.
			ArrayList itemsToMove = new ArrayList();
			int count = this.graphicsList.Count;
			
			// Remove them all
			for ( int i = count-1 ; i>=0 ; i-- )
			{
				if (((DrawObject)(this.graphicsList[i])).Selected)
				{
					itemsToMove.Add(this.graphicsList[i]);
					this.graphicsList.RemoveAt(i);
				}
			}
			
			// Add them to the front in reverse order
			count = itemsToMove.Count;
			for ( int i = 0 ; i<count ; i++ )
				this.graphicsList.Insert(0,itemsToMove[i]);
			
			return (count > 0);
		}
		
		/// <summary>
		/// Move all of the selected items to the frontOne of the collection
		/// </summary>
		public bool MoveSelectionToFrontOne()
		{
			// Each selected item not already at 0 swaps with its predecessor. Both are replaced by
			// clones and the originals are disposed, so references held elsewhere end up pointing
			// at disposed objects. The forward loop moves a run of consecutive selected items one
			// step as a block; for example, [U, S1, S2] becomes [S1, S2, U].
			int count = this.graphicsList.Count;
			bool technicalneed = false;
			
			// Move
			for ( int i = 0; i<=count-1 ; i++ )
			{
				if (((DrawObject)(this.graphicsList[i])).Selected && i>0)
				{
					technicalneed = true;
					DrawObject one = ((DrawObject)(this.graphicsList[i-1])).Clone();
					DrawObject two = ((DrawObject)(this.graphicsList[i])).Clone();
					((DrawObject)(graphicsList[i-1])).Dispose();
					graphicsList.RemoveAt(i-1);
					graphicsList.Insert(i-1, two);
					((DrawObject)(graphicsList[i])).Dispose();
					graphicsList.RemoveAt(i);
					graphicsList.Insert(i, one);
				}
			}
	
			return ( technicalneed);
		}

		/// <summary>
		/// Move all of the selected items to the back of the collection
		/// </summary>
		public bool MoveSelectionToBack()
		{
			// Collected from the end, then appended in reverse, so the selected items keep their
			// relative order at the back.
			ArrayList itemsToMove = new ArrayList();
			int count = this.graphicsList.Count;
			
			// Remove them all
			for ( int i = count-1 ; i>=0 ; i-- )
			{
				if (((DrawObject)(this.graphicsList[i])).Selected)
				{
					itemsToMove.Add(this.graphicsList[i]);
					this.graphicsList.RemoveAt(i);
				}
			}
			
			// Add them to the back in reverse order
			count = itemsToMove.Count;
			for ( int i = count-1 ; i>=0 ; i-- )
				this.graphicsList.Add(itemsToMove[i]);
			
			return (count > 0);
		}
		
		
		/// <summary>
		/// Move all of the selected items one step to the back of the collection
		/// </summary>
		public bool MoveSelectionToBackOne()
		{
			// Mirrors MoveSelectionToFrontOne, looping from the end so a run of selected items
			// moves one step toward the back. It returns true if any selected item was not already
			// last.
			int count = this.graphicsList.Count;
			bool technicalneed = false;
			
			// Move
			for ( int i = count-1; i>=0 ; i-- )
			{
				if (((DrawObject)(this.graphicsList[i])).Selected && i<count-1)
				{
					technicalneed=true;
					DrawObject one = ((DrawObject)(this.graphicsList[i+1])).Clone();
					DrawObject two = ((DrawObject)(this.graphicsList[i])).Clone();
					((DrawObject)(graphicsList[i+1])).Dispose();
					graphicsList.RemoveAt(i+1);
					graphicsList.Insert(i+1, two);
					((DrawObject)(graphicsList[i])).Dispose();
					graphicsList.RemoveAt(i);
					graphicsList.Insert(i, one);
				}
			}

			return (technicalneed);
		}
		
		
		/// <summary>
		/// Get a GraphicsProperties instance which can be used to determine whether to
		/// display pen / brush properties for the selected set of DrawObjects
		/// </summary>
		public GraphicsProperties GetProperties()
		{
			// The two flags stay true only when every selected object matches the first one, and
			// only then is that value reported as defined. An empty selection returns a default
			// instance. Colours are compared through ToArgb, so equal ARGB values count as the
			// same colour.
			GraphicsProperties properties = new GraphicsProperties();
			
			int selectionCount = SelectionCount;
			if (selectionCount < 1)
				return properties;  // Not defined
			
			DrawObject firstObject = GetSelectedObject(0);
			int penColor = firstObject.PenColor.ToArgb();
			float penWidth = firstObject.PenWidth;
			bool penColorDifferent = true;
			bool penWidthDifferent = true;
			
			
			// Compare with other selected objects
			for (int i=1 ; i<selectionCount ; i++)
			{
				if (GetSelectedObject(i).PenColor.ToArgb() != penColor)
					penColorDifferent = false;

				if (GetSelectedObject(i).PenWidth != penWidth)
					penWidthDifferent = false;
			
			}
			
			if (penColorDifferent)
			{
				properties.PenColorDefined = true;
				properties.PenColor = Color.FromArgb(penColor);
			}
			if (penWidthDifferent)
			{
				properties.PenWidthDefined = true;
				properties.PenWidth = penWidth;
			}
			return properties;
		}
		
		
		/// <summary>
		/// Set properties of all selected items based on whether the defined flags and then the values
		/// in the GraphicsProperties argument
		/// </summary>
		private void ApplyProperties(GraphicsProperties properties)
		{
			// When at least one object is selected, the applied values are also stored in the
			// static DrawObject.LastUsedPenColor and LastUsedPenWidth.
			for ( int i = 0 ; i<graphicsList.Count ; i++ )
			{
				if (((DrawObject)(graphicsList[i])).Selected)
				{
					if (properties.PenColorDefined)
					{
						((DrawObject)(graphicsList[i])).PenColor = properties.PenColor;
						DrawObject.LastUsedPenColor = properties.PenColor;
					}
					if (properties.PenWidthDefined)
					{
						((DrawObject)(graphicsList[i])).PenWidth = properties.PenWidth;
						DrawObject.LastUsedPenWidth = properties.PenWidth;
					}
				}
			}
		}

		#region DocToolkit support

		private void SetZoom(float sender)
		{
			// Writes only when the zoom actually changes.
			if (sender != this.Measure.DrawZoom)
				measure.DrawZoom = sender;
		}

		public void SetZeroPoint(PointF sender)
		{
			if (!sender.Equals(measure.ObjectZeroPoint))
				measure.ObjectZeroPoint = new PointF(sender.X, sender.Y);
		}

		/// <summary>
		/// These IDocumentInterface methods forward to Name and Dirty.
		/// </summary>
		public string GetDocumentName()
		{
			return Name;			
		}
		
		public void SetDocumentName(string name)
		{
			Name = name;
		}
		
		public bool GetDocumentDirty()
		{
			return Dirty;
		}
		
		public void SetDocumentDirty(bool dirtyValue)
		{
			Dirty = dirtyValue;
		}
        
		#endregion
        /// <summary>
        /// Assign copies the measure settings and clones every object. The label format,
        /// resolution, name and undo state are not copied.
        /// </summary>
        public GraphicsList Clone()
        {
            GraphicsList copy=new GraphicsList();
            copy.Assign(this, false);
            return copy;		
        }

        /// <summary>
        /// Same as Clone, but keeps only the selected objects, still in list order.
        /// </summary>
        public GraphicsList CloneSelected()
        {
            GraphicsList copy = new GraphicsList();
            copy.Assign(this, true);
            return copy;		
        }

        /// <summary>
        /// The first call seeds slot 0 with a baseline: a clone of startGraphicsList, or an empty
        /// copy of this list that keeps its measure settings. It then puts g at slot 1. Later calls
        /// insert g at toPos without removing any entries. Once the list exceeds DefaultUndoCount,
        /// the oldest entry is disposed and removed and the position is decremented, so it still
        /// points at the same snapshot. For example, 21 entries with position 20 become 20 entries
        /// with position 19.
        /// </summary>
        public void InsertToUndoGraphicsLists(int toPos, GraphicsList g)
		{
			if (undoGraphicsLists.Count==0)
			{
                if (startGraphicsList != null)
                    undoGraphicsLists.Insert(0, startGraphicsList.Clone());
                else
                {
                    // Clone then Clear keeps the measure settings but no objects.
                    GraphicsList startg = Clone();
                    startg.Clear();
                    undoGraphicsLists.Insert(0, startg);
                }
				undoGraphicsLists.Insert(1,g);
				currentUndoPos=1;
			}
			
			else
			{
				undoGraphicsLists.Insert(toPos,g);
				currentUndoPos=toPos;
			}
			if (UndoGraphicsLists.Count>DefaultUndoCount) //20 копий достаточно
			{
				((GraphicsList)undoGraphicsLists[0]).Dispose();
				undoGraphicsLists[0]=null;
				undoGraphicsLists.RemoveAt(0);
				currentUndoPos--;
				
				// Forces a collection so the dropped snapshot's memory is reclaimed right away.
				GC.Collect();
			}
		}
		
		public void Assign(GraphicsList fromList,  bool isSelected)
		{
			// Clear disposes this list's objects first, so passing this same list as fromList
			// leaves it empty.
			this.Clear();
			this.Measure.ScreenDpiX=fromList.Measure.ScreenDpiX;
			this.Measure.ScreenDpiY=fromList.Measure.ScreenDpiY;
			this.Measure.ScreenUnit=fromList.Measure.ScreenUnit;
			this.Measure.DrawDpiX=fromList.Measure.DrawDpiX;
			this.Measure.DrawDpiY=fromList.Measure.DrawDpiY;
			this.Measure.DrawUnit=fromList.Measure.DrawUnit;
			this.Measure.DrawZoom=fromList.Measure.DrawZoom;
			this.Measure.ObjectZeroPoint=new PointF(fromList.Measure.ObjectZeroPoint.X, fromList.Measure.ObjectZeroPoint.Y);
			this.Measure.HrullerHeight=fromList.Measure.HrullerHeight;
			this.Measure.VrullerWidth=fromList.Measure.VrullerWidth;
			this.Measure.XScreenCalibration=fromList.Measure.XScreenCalibration;
			this.Measure.YScreenCalibration=fromList.Measure.YScreenCalibration;
			this.Measure.XPrinterCalibration=fromList.Measure.XPrinterCalibration;
			this.Measure.YPrinterCalibration=fromList.Measure.YPrinterCalibration;

			// Clones are appended in source order, which preserves z-order.
			for (int i=0; i<fromList.Count; i++)
			{
				if (isSelected)
				{
				   if (fromList[i].Selected) this.graphicsList.Add((DrawObject)fromList[i].Clone());
				}
				if (!(isSelected)) this.graphicsList.Add((DrawObject)fromList[i].Clone());
			}
		}

		public void DrawObjectChanged(string name)
		{
			// Only the "selected" change name is acted on; other names are ignored.
			if (name=="selected") SelectedObjectChanged=true;
		}

        /// <summary>
        /// An empty rectangle. Passing it to the bounds-taking methods turns off their
        /// fit-to-bounds scaling, because they require a non-zero width and height.
        /// </summary>
        public static Rectangle GetDefaultImageBounds()
        {
            return new Rectangle(0, 0, 0, 0);
        }

        #endregion
	}
}
