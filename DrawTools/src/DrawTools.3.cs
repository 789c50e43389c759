/*
 * DrawArea is a drawing surface that fills its client area with white and paints a GraphicsList on
 * it. It paints either every object, or, in fast-drawing mode, a cached background bitmap plus the
 * selected objects. Tool property panels live in m_tools, which is indexed by DrawToolType, and
 * object types are mapped to those panels. The control also stores undo snapshots and builds
 * context menus. DrawObject is the abstract shape base: it tracks selection with change
 * notification, holds a pen width, draws handles, serializes values under keys that carry an order
 * number, and clones through a parameterless constructor followed by Assign. NewGraphicsList must
 * set up Measure before painting, and PrepareBackground must create backgroundGraphics before
 * PrepareBackgroundAndFill draws into it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Reflection;
using System.Globalization;
using Dev4Arabs;

namespace DrawTools
{
	public partial class DrawArea : UserControl
	{
		/// <summary>
		/// Win32 GDI import that returns a bitmap handle compatible with a device context; only
		/// GetBitmap calls it.
		/// </summary>
		[DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		static extern IntPtr CreateCompatibleBitmap(IntPtr hDC, int width, int height);

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Reads the Picture tool's panel by enum index, so m_tools must already hold a Tool at
		/// that position.
		/// </summary>
		public PanelBaseProperties panelPictureProperties
		{
			get
			{
				return m_tools[(int)DrawToolType.Picture].panelProperties;
			}
		}


		public PanelBaseProperties panelPointerProperties
		{
			get
			{
				return m_tools[(int)DrawToolType.Pointer].panelProperties;
			}
		}

		/// <summary>
		/// Values double as indices into m_tools; NumberOfDrawTools stays last, so its value (13)
		/// equals the count of real tools, and new tools must be added before it.
		/// </summary>
		public enum DrawToolType
		{
			Pointer,
			Rectangle,
			RoundedRectangle,
			Ellipse,
			Line,
			Polygon,
			Text,
			Picture,
			Heart,
			Star,
			Crop,
			Pipette,
			NetSelection,
			NumberOfDrawTools
		}

		public DrawArea()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Each menu is set to null after disposal, so a second Dispose call skips it.
			if (disposing)
			{
				if (cropPopupMenu != null)
				{
					cropPopupMenu.Dispose();
					cropPopupMenu = null;
				}

				if (officeMenu != null)
				{
					officeMenu.Dispose();
					officeMenu = null;
				}

				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.Name = "DrawArea";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DrawArea_KeyPress);
            this.Resize += new System.EventHandler(this.DrawArea_Resize);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DrawArea_MouseUp);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawArea_Paint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DrawArea_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DrawArea_MouseDown);
        }
		#endregion

		#region members

        /// <summary>
        /// Created on first use in OnContextCropMenu and then reused; its items are cleared before
        /// each show.
        /// </summary>
        private ContextMenu cropPopupMenu = null;
        private Dev4Arabs.OfficeMenus officeMenu = null;

		/// <summary>
		/// Stays null until NewGraphicsList or the setter assigns it; Paint checks for null before
		/// drawing.
		/// </summary>
		private GraphicsList m_GraphicsList = null;

		private DrawToolType m_ActiveTool;




		private Tool[] m_tools;
		/// <summary>
		/// Ruler sizes that NewGraphicsList copies into the list's Measure.
		/// </summary>
		private float verticalRuleWidth=0.2f;
		private float horizontalRuleHeight=0.2f;


		/// <summary>
		/// Bitmap the size of the control, rebuilt by PrepareBackground; fast-mode Paint draws it
		/// behind the selected objects.
		/// </summary>
		public Image backgroundImage=null;
		public Graphics backgroundGraphics=null;
		#endregion

		/// <summary>
		/// Position at which both context menus open.
		/// </summary>
		private Point lastMousePoint;

		#region properties
		public UserControl Owner
		{ 
			set{m_Owner=value;}
			get{return m_Owner;}
		}


		public DrawToolType ActiveTool
		{
			get{return m_ActiveTool;}
			set{m_ActiveTool=value;}			
		}

		public GraphicsList GraphicsList
		{
			get{return m_GraphicsList;}
			set{m_GraphicsList=value;}
		}

		/// <summary>
		/// Casts the active tool to ToolObject; the cast throws if the Tool at that index is not a
		/// ToolObject.
		/// </summary>
		public ToolObject CurrentActiveObject
		{
			get	{return (ToolObject)m_tools[(int)ActiveTool];}
		}

		#endregion

		#region methods

		public override void Refresh()
		{
            base.Refresh();
		}

		/// <summary>
		/// The white fill comes first, so any area no object covers shows blank.
		/// </summary>
		public void DrawArea_Paint(object sender,System.Windows.Forms.PaintEventArgs e)
		{
			SolidBrush br=new SolidBrush(Color.FromArgb(255,255,255));
			e.Graphics.FillRectangle(br,this.ClientRectangle);
			if (this.GraphicsList != null)
			{
				HeaderCaption.Invalidate();
				try
				{
					if (!fastDrawing)
					{
						this.GraphicsList.Draw(e.Graphics);
					}
					else
					{
						if (firstPaintWhenMove)
							firstPaintWhenMove=false;

						// Fast mode skips redrawing unselected objects and instead uses the bitmap
						// filled by PrepareBackgroundAndFill, redrawing only the selected objects
						// over it.
						this.GraphicsList.DrawSelectedAndBackBitmap(e.Graphics, backgroundImage, Width, Height);
					}
				}
				catch (System.Exception ex)
				{
					// After the message, the whole list is cleared, so later paints draw no
					// objects until new ones are added.
					MessageBox.Show("Error occurred: "+ex.Message,"",MessageBoxButtons.OK,MessageBoxIcon.Error);
					this.GraphicsList.Clear();
				}
			}

			br.Dispose();
		}



		/// <summary>
		/// Always creates a 200×200 bitmap compatible with hdc; the returned handle belongs to the
		/// caller.
		/// </summary>
		private IntPtr GetBitmap(IntPtr hdc) 
		{
			IntPtr hbitmap = CreateCompatibleBitmap(hdc, 200, 200);
			return hbitmap;
		}

        public PanelBaseProperties GetPanelPropertiesByObject(DrawObject drawObject)
        {
            // The tests run in order and the first 'is' match wins, so if one of these types
            // derives from another, its test must come before its base's. Pointer, Pipette and
            // NetSelection have no entry here, and unmatched objects yield null.
            if (drawObject is DrawStar)
                return m_tools[(int)DrawToolType.Star].panelProperties;
            else
            if (drawObject is DrawRoundedRectangle)                              
                return m_tools[(int)DrawToolType.RoundedRectangle].panelProperties;
            else
            if (drawObject is DrawText)
                return m_tools[(int)DrawToolType.Text].panelProperties;
            else
            if (drawObject is DrawPicture)
                return m_tools[(int)DrawToolType.Picture].panelProperties;
            else
            if (drawObject is DrawRectangle)
                return m_tools[(int)DrawToolType.Rectangle].panelProperties;
            else
            if (drawObject is DrawEllipse)
                return m_tools[(int)DrawToolType.Ellipse].panelProperties;
            else 
            if (drawObject is DrawLine)
                return m_tools[(int)DrawToolType.Line].panelProperties;
            else
            if (drawObject is DrawPolygon)
                return m_tools[(int)DrawToolType.Polygon].panelProperties;
            else 
            if (drawObject is DrawHeart)
                return m_tools[(int)DrawToolType.Heart].panelProperties;
            else
            if (drawObject is DrawCropExt)
                return m_tools[(int)DrawToolType.Crop].panelProperties;
            else
                return null;
        }


        /// <summary>
        /// Uses the pointer panel as the neutral panel shown when no object-specific panel applies.
        /// </summary>
        public void DisplayEmptyPanel(Control parent)
        {
            CurrentPanel = panelPointerProperties;
            InitPanelProperties(parent, panelPointerProperties);
            if (CurrentPanel != null)
                CurrentPanel.BringToFront();
        }


		public void SetPanelsPropertiesInfo(Control parent)
		{
			InitPanelProperties(parent,m_tools[(int)DrawToolType.Pointer].panelProperties);
			InitPanelProperties(parent,m_tools[(int)DrawToolType.Rectangle].panelProperties);
			InitPanelProperties(parent,m_tools[(int)DrawToolType.RoundedRectangle].panelProperties);
			InitPanelProperties(parent,m_tools[(int)DrawToolType.Ellipse].panelProperties);
			InitPanelProperties(parent,m_tools[(int)DrawToolType.Line].panelProperties);
			InitPanelProperties(parent,m_tools[(int)DrawToolType.Text].panelProperties);
			InitPanelProperties(parent,m_tools[(int)DrawToolType.Picture].panelProperties);
			InitPanelProperties(parent,m_tools[(int)DrawToolType.Heart].panelProperties);
            InitPanelProperties(parent,m_tools[(int)DrawToolType.Star].panelProperties);
            InitPanelProperties(parent,m_tools[(int)DrawToolType.Crop].panelProperties);
            InitPanelProperties(parent, m_tools[(int)DrawToolType.Pipette].panelProperties);
		}

		/// <summary>
		/// Inserts a clone of the list just after the current undo position (position 3 puts the
		/// snapshot at 4). Call it after a change so the snapshot holds the new state.
		/// </summary>
		public void SetDirty()
		{
			//save the state of the application
			m_GraphicsList.InsertToUndoGraphicsLists(m_GraphicsList.CurrentUndoPos+1,m_GraphicsList.Clone());
			FormManager.DocumentManager.Dirty=true;	
		}


		/// <summary>
		/// Selects the first object whose HitTest returns 0 at the click. If that object was not
		/// already selected, the others are unselected so it becomes the only selection; if it was,
		/// the existing multi-selection stays. A miss clears the selection.
		/// </summary>
		private void OnContextMenu(DrawMouseEventArgs e)
		{
			// the current point
			PointF pt = new PointF(e.X,e.Y);

			int i;
			DrawObject o=null;
			int n = this.GraphicsList.Count;
			for (i = 0; i < n; 
				i++)
				if (this.GraphicsList[i].HitTest(pt) == 0)
				{
					o=(DrawObject)this.GraphicsList[i];
					break;
				}
			if (o!=null)
			{		
				if (!o.Selected)
					this.GraphicsList.UnselectAll();
				o.Selected=true;
			}
			else
				this.GraphicsList.UnselectAll();

			this.Refresh();
			// The context menu is built from the items of the main menu's second entry;
			// OnBeforeContextMenuPopup runs before they are copied and OnAfterChangeEvent after.
			MainMenu mainMenu=FormManager.MainMenu;
			MenuItem menuItem=mainMenu.MenuItems[1];
			MenuItem []items=new MenuItem[menuItem.MenuItems.Count];
			FormManager.OnBeforeContextMenuPopup();
			for (i=0;i<menuItem.MenuItems.Count;++i)
				items[i]=menuItem.MenuItems[i];
			
			FormManager.OnAfterChangeEvent();
			ContextMenu menu=new ContextMenu(items);

			menu.Show(this,this.lastMousePoint);

			// After the menu is shown, its items are merged back into the main menu entry.
			menuItem.MergeMenu(menu);
		}

		/// <summary>
		/// Opens a menu with crop and cancel actions for the first selected object, which is cast
		/// to DrawCropExt; with no selection nothing happens.
		/// </summary>
		private void OnContextCropMenu(DrawMouseEventArgs e)
		{
			// the current point
			PointF pt = new PointF(e.X,e.Y);

			int i;
			DrawObject o=null;
			int n = this.GraphicsList.Count;
			for (i = 0; i < n; 
				i++)
				if (this.GraphicsList[i].Selected)
				{
					o=(DrawObject)this.GraphicsList[i];
					break;
				}
			if (o==null)
				return;
			if (cropPopupMenu == null)
				cropPopupMenu = new System.Windows.Forms.ContextMenu();
			else
				cropPopupMenu.MenuItems.Clear();

			CropExtProperties prop=(CropExtProperties)((DrawCropExt)o).DrawObjectProperties;

            MenuItem item = new MenuItem("Click To Crop", new System.EventHandler(prop.ButtonCropClick));
			cropPopupMenu.MenuItems.Add(item);

            item = new MenuItem("Cancel Crop", new System.EventHandler(prop.ButtonCancelClick));
			cropPopupMenu.MenuItems.Add(item);

			cropPopupMenu.Show(this,this.lastMousePoint);
		}


		/// <summary>
		/// Adopts the given list or creates a new one, then fills its Measure: screen DPI and unit,
		/// drawing DPI and unit, 100% zoom, a zero origin, ruler sizes and calibration factors
		/// (1.04 for screen, 1.0 for printer).
		/// </summary>
		public GraphicsList NewGraphicsList(GraphicsList obj)
		{
            if (obj!=null)
                m_GraphicsList=obj;
            else
            m_GraphicsList=new GraphicsList();

			System.Drawing.Graphics g=this.CreateGraphics();

			m_GraphicsList.Measure.ScreenDpiX=g.DpiX;
			m_GraphicsList.Measure.ScreenDpiY=g.DpiY;
			m_GraphicsList.Measure.ScreenUnit=g.PageUnit;
			
			// Graphics.DpiX and DpiY do not depend on PageUnit, so the drawing DPI equals the
			// screen DPI; only the recorded unit changes to inches.
			g.PageUnit=GraphicsUnit.Inch;

			m_GraphicsList.Measure.DrawDpiX=g.DpiX;
			m_GraphicsList.Measure.DrawDpiY=g.DpiY;
			m_GraphicsList.Measure.DrawUnit=g.PageUnit;

			m_GraphicsList.Measure.DrawZoom=100;
			m_GraphicsList.Measure.ObjectZeroPoint=new Point(0,0);
			m_GraphicsList.Measure.HrullerHeight=this.horizontalRuleHeight;
			m_GraphicsList.Measure.VrullerWidth=this.verticalRuleWidth;

			m_GraphicsList.Measure.XScreenCalibration=1.04f;
			m_GraphicsList.Measure.YScreenCalibration=1.04f;
			m_GraphicsList.Measure.XPrinterCalibration=1.0f;
			m_GraphicsList.Measure.YPrinterCalibration=1.0f;

			// Runs after Measure is fully set, since the draw bounds depend on it.
			ChangeDrawBounds();

			g.Dispose();

			return m_GraphicsList;
		}

		
        public void CloseDocument()
        {
        }

        /// <summary>
        /// Brings the active tool's panel to the front, records it as CurrentPanel, then lets the
        /// tool fill it.
        /// </summary>
        public void DisplayActiveToolProperties(Control aParent, Color aColor, DrawArea drawArea)
		{
			m_tools[(int)m_ActiveTool].panelProperties.BringToFront();
			CurrentPanel=m_tools[(int)m_ActiveTool].panelProperties;
			
			
			m_tools[(int)m_ActiveTool].
				DisplayActiveToolProperties
                (aParent, aColor, drawArea);
			
		}
		
		/// <summary>
		/// The new object becomes the only selection; Capture keeps mouse events going to this
		/// control while the object is being dragged out.
		/// </summary>
		public void AddNewObject(DrawArea drawArea,DrawObject o)
		{
			GraphicsList.UnselectAll();
			o.Selected = true;
			GraphicsList.Add(o);
			Capture=true;
            this.Refresh();
		}

        /// <summary>
        /// In crop mode, Escape cancels the crop on the first selected object, which is cast to
        /// DrawCropExt; with no selection the key is ignored.
        /// </summary>
        private void DrawArea_KeyPress(object sender, KeyPressEventArgs e)
        {
			if (SetDisableFromCrop) //let exit from crop mode via Escape key
			{
				if(Convert.ToChar(Keys.Escape)==e.KeyChar)
				{
					DrawCropExt cropObject=null;
					for (int j = 0; j < GraphicsList.Count; j++)
					{
						if (GraphicsList[j].Selected)
						{
							cropObject=(DrawCropExt)GraphicsList[j];
							break;
						}
					}
			
					if (cropObject==null)
						return;	
				
					CropExtProperties prop=(CropExtProperties)cropObject.DrawObjectProperties;
					prop.ButtonCancelClick(sender,null);				
				}
			}
        }
        private void DrawArea_Resize(object sender, EventArgs e)
        {
            PrepareBackground();
        }

		/// <summary>
		/// Fields are set to null after disposal, so repeated calls are harmless and
		/// PrepareBackground can rebuild them.
		/// </summary>
		public void DisposeBackGround()
		{
			if(backgroundGraphics!=null)
			{
				backgroundGraphics.Dispose();
				backgroundGraphics=null;
			}
			if(backgroundImage!=null)
			{
				backgroundImage.Dispose();
				backgroundImage=null;
			}
		}

        public void PrepareBackground()
        {
            // Skips a zero width or height, because the Bitmap constructor rejects a zero
            // dimension.
            if ((this.Width != 0) && (this.Height != 0))
            {

                DisposeBackGround();

                backgroundImage =  new Bitmap(Width, Height);
                ((Bitmap)backgroundImage).SetResolution(96, 96);
                backgroundGraphics = System.Drawing.Graphics.FromImage(backgroundImage);
                // The white fill matches the fill Paint uses for the control.
                backgroundGraphics.FillRectangle(new SolidBrush(Color.FromArgb(255, 255, 255)), 0, 0, Width, Height);
            }
           
        }

        /// <summary>
        /// Renders every unselected object once into the background bitmap for fast painting;
        /// GraphicsList must be set. The pixel-matrix coefficient is reset to its default for this
        /// pass and then set to DrawDpiX.
        /// </summary>
        public void PrepareBackgroundAndFill()
        {
            PrepareBackground();

            this.GraphicsList.SetDefaultKoefInPixelMatrix();
            this.GraphicsList.SetPixelMatrix(null, false, false);
            this.GraphicsList.DrawAllUnselected(backgroundGraphics);
            this.GraphicsList.koefInPixelMatrix = this.GraphicsList.Measure.DrawDpiX;
        }
        #endregion

    }

	/// <summary>
	/// Clone calls GetConstructor with no arguments, which finds only public constructors, so each
	/// subclass needs a public parameterless constructor.
	/// </summary>
	public abstract class DrawObject :IDisposable 
	{
		#region entries
		private const string entryPenColor = "PenColor";
		private const string entryPenWidth = "PenWidth";
		#endregion

		#region members


		/// <summary>
		/// Shared by all instances; Initialize copies it into each new object's pen width.
		/// </summary>
		private static float lastUsedPenWidth = 0.003937008f;
		public static float LastUsedPenWidth
		{
			get{return lastUsedPenWidth;}
			set{lastUsedPenWidth=value;}
		}
		
		private bool selected;
		public bool Selected
		{
			get{return selected;}
			set
			{
				// objectChanged fires only when the value actually changes, passing "selected".
				if (selected!=value) 
				{
					selected = value;
					if (objectChanged!=null)
						objectChanged("selected");
				}
			}
		}



		private float penWidth;
		public float PenWidth
		{
			get{return penWidth;}
			set{penWidth=value;}
		}


		/// <summary>
		/// Zero means no handles; handles are numbered from 1 to HandleCount, as DrawTracker's loop
		/// shows.
		/// </summary>
		public virtual int HandleCount 
		{
			get {return 0;}
		}
		#endregion

		#region	methods

		protected DrawObject()
		{
		}

		/// <summary>
		/// The finalizer calls Dispose, so subclass Dispose code also runs on the finalizer thread.
		/// </summary>
		~DrawObject()
		{
			Dispose();
		}


		public virtual PointF GetHandle(int handleNumber)
		{
			return new PointF(0,0);
		}
    
		public virtual RectangleF GetHandleRectangle(int handleNumber)
		{
			PointF point = GetHandle(handleNumber);
			// Builds a 0.1-unit square centred on the handle: a handle at (1,2) gives (0.95, 1.95,
			// 0.1, 0.1).
			return new RectangleF(point.X - 0.05f, point.Y - 0.05f, 0.1f, 0.1f);
		}
    
		public virtual void DrawTracker(Graphics g)
		{
			if (Selected)
			{
				SolidBrush sb=new SolidBrush(Color.Black);
				for (int i = 1; i <= HandleCount; i++)
					g.FillRectangle(sb,GetHandleRectangle(i));
				sb.Dispose();
			}
		}

		public virtual int HitTest(PointF point)
		{
			// -1 means no hit; OnContextMenu treats a return of 0 as a hit.
			return -1;
		}
    

		public virtual Cursor GetHandleCursor(int handleNumber)
		{
			return Cursors.Default;
		}
    

		public virtual void Move(float deltaX, float deltaY)
		{
		}


		public virtual void Dump()
		{
			Trace.WriteLine("");
			Trace.WriteLine(this.GetType().Name);
			Trace.WriteLine("Selected = " + this.selected.ToString(CultureInfo.InvariantCulture));
		}

		public virtual void Normalize()
		{
		}


		///<summary>
		///Serializes the object
		///</summary>
		public virtual void SaveToStream(SerializationInfo info,int orderNumber)
		{			
			// Keys carry the order number, such as "PenColor3" for object 3, so many objects can
			// share one SerializationInfo; the color is stored as an ARGB int.
			info.AddValue(String.Format(CultureInfo.InvariantCulture,"{0}{1}",entryPenColor,orderNumber),PenColor.ToArgb());
			info.AddValue(String.Format(CultureInfo.InvariantCulture,"{0}{1}",entryPenWidth,orderNumber),PenWidth);
		}


		///<summary>
		///Deserializes the object
		///</summary>
		public virtual void LoadFromStream(SerializationInfo info,int orderNumber, ArrayList errorLog)
		{
			// PenColor is required, and a missing key throws out of this method; a missing
			// PenWidth is only logged and leaves the current width in place.
			PenColor=Color.FromArgb(info.GetInt32(String.Format(CultureInfo.InvariantCulture,"{0}{1}",entryPenColor,orderNumber)));

            try
			{
                PenWidth = info.GetSingle(String.Format(CultureInfo.InvariantCulture, "{0}{1}", 
					entryPenWidth,orderNumber));
			}
			catch
			{
				DrawObject.AddToErrorLog(errorLog,entryPenWidth);
			}
		}

		/// <summary>
		/// Cloning the delegate makes the copy notify the same handlers as the source.
		/// </summary>
		public virtual void Assign(DrawObject fromObject)
		{
			this.Selected=fromObject.Selected;
			this.DrawObjectProperties.Assign(fromObject.DrawObjectProperties);

			if (fromObject.objectChanged!=null)
				this.objectChanged=(DrawObjectEventHandler)fromObject.objectChanged.Clone();
		}

		public void SetPropertiesInfo(Control parent,Color backColor,DrawArea drawArea)
		{
			DrawObjectProperties.SetPropertiesInfo(parent,backColor,drawArea,drawArea.GetPanelPropertiesByObject(this));
		}

		protected void Initialize()		
		{
			this.penColor=DrawObject.LastUsedPenColor;
			penWidth=DrawObject.LastUsedPenWidth;
		}
		
		/// <summary>
		/// Creates a new instance of the runtime type, then copies state through the virtual
		/// Assign, so subclass overrides of Assign decide what gets copied.
		/// </summary>
		public DrawObject Clone()
		{
			Type newType=this.GetType();
			ConstructorInfo constructorInfo=newType.GetConstructor(new Type[]{});
			DrawObject o=(DrawObject)constructorInfo.Invoke(new object[]{});
			o.Assign(this);
			return o;
		}

		#endregion

	}
}
