/*
 * Holds the ordered list of drawing objects for a label layout and the state around it: selection,
 * z-order, crop settings, the pixel transform, rulers, label format, undo lists and a starting
 * snapshot. Index 0 is the front of the list. Add inserts there, and Draw paints from the last
 * index down, so the front object is painted last and ends on top. Most operations work on the
 * selected objects: deletion, z-order moves, and GetProperties, which gathers their values for a
 * dialog before ApplyProperties writes the edited values back. A list is saved through
 * ISerializable as a count plus one type name and data block per object, and it can also be
 * rebuilt from an XML layout file.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.IO;
using System.Xml;

namespace DrawTools
{
	[Serializable()]
	public class GraphicsList : System.Runtime.Serialization.ISerializable, IDisposable
	{
		/// <summary>
		/// Serialization keys. The count is stored under "Count", and each object's type name under
		/// "Type" followed by its index, for example "Type0" and "Type1".
		/// </summary>
		private const string entryCount = "Count";
		private const string entryType = "Type";
        public static float MinWidth = 0.5f;
        public static float MinHeight = 0.5f;

		// list of DrawObject-derived objects
		private ArrayList graphicsList;
        /// <summary>
        /// Static, so every GraphicsList shares it. GetSelectedObject overwrites it with the Testo1
        /// of each object it visits, not only the selected ones.
        /// </summary>
        public static string selezionato = "";
        /// <summary>
        /// Static backing field for Salvataggio, so all instances share one value. Draw turns an
        /// empty value into "NO". The font file is read for a selected object only while the value
        /// is not "SI".
        /// </summary>
        private static string salvataggio = "";
        public string Salvataggio
        {
            get {
                return salvataggio;
            }
            
            set {
                salvataggio = value;
            }
        }
        /// <summary>
        /// Millimetres per inch, for converting between inch-based and metric values.
        /// </summary>
        public static float InchConst = 25.4f;
        /// <summary>
        /// Private and read only through IsDrawingForBitmap. No member of this class assigns it, so
        /// it stays false.
        /// </summary>
        private bool isDrawingForBitmap=false;
        public bool IsDrawingForBitmap
        {
            get { return isDrawingForBitmap; }
        }
        private PanelBaseProperties toolPanelBaseProperties;
        public PanelBaseProperties ToolPanelBaseProperties
        {
            get { return toolPanelBaseProperties; }
            set { toolPanelBaseProperties = value; }
        }


        private System.Windows.Forms.Control toolParent;
        public System.Windows.Forms.Control ToolParent
        {
            get { return toolParent; }
            set { toolParent = value; }
        }

        private System.Drawing.Color toolBackColor;
        public System.Drawing.Color ToolBackColor
        {
            get { return toolBackColor; }
            set { toolBackColor = value; }
        }

        public DrawArea toolMainDrawArea;
        public DrawArea ToolMainDrawArea
        {
            get { return toolMainDrawArea; }
            set { toolMainDrawArea = value; }
        }
		/// <summary>
		/// Flag to indicate whether the drawArea in Crop modus
		/// </summary>
		private bool m_BeforeGetCrop = false;
		
		/// <summary>
		/// Flag to indicate which crop mode shouyld be drawn
		/// </summary>
		private CropExtProperties.CropMode m_CropMode = CropExtProperties.CropMode.None;

		/// <summary>
		/// Flag to indicate whether the crop in Crop modus
		/// </summary>
		private bool m_DrawCrop = false;
		/// <summary>
		/// Rulers and measure
		/// </summary>
		private Measure measure;
		public Measure Measure
		{
			get {return measure;}
			set {measure = value;}
		}
		
		/// <summary>
		/// Label Format object
		/// </summary>
		private LabelType format;
		public LabelType Format
		{
			get {return format;}
			set {format = value;}
		}
		public bool BeforeGetCrop
		{
			get {return m_BeforeGetCrop;}
			set {m_BeforeGetCrop = value;}
		}
		
		private RectangleF m_CropRectangle;
		public RectangleF CropRectangle
		{
			get {return m_CropRectangle;}
			set {m_CropRectangle = value;}
		}
		
		public CropExtProperties.CropMode DrawCropMode
		{
			get {return m_CropMode;}
			set {m_CropMode = value;}
		}
		
		public bool DrawCrop
		{
			get {return m_DrawCrop;}
			set {m_DrawCrop = value;}
		}
		/// <summary>
		/// Transforms shared with the drawing code. Of these four, only PixelMatrix is built here,
		/// by SetPixelMatrix.
		/// </summary>
		public System.Drawing.Drawing2D.Matrix MatrixPrint = null;
		public System.Drawing.Drawing2D.Matrix PixelCropMatrix = null;
		public System.Drawing.Drawing2D.Matrix PixelMatrix = null;
		public System.Drawing.Drawing2D.Matrix PixelPrintMatrix = null;
		/// <summary>
		/// DPI used by SetPixelMatrix. A value of 0 means fall back to Measure.DrawDpiX, and
		/// SetDefaultKoefInPixelMatrix fixes it at 96.
		/// </summary>
		public float koefInPixelMatrix=0;
		/// <summary>
		/// Returns only the horizontal resolution of the given surface; DpiY is not consulted, and
		/// the g argument is otherwise unused.
		/// </summary>
		public float GetCurrentScreenDPI(Graphics g)
		{
			return g.DpiX;
		}

		public void SetDefaultKoefInPixelMatrix()
		{
			koefInPixelMatrix=96f;//dpi;
		}

		/// <summary>
		/// Rebuilds PixelMatrix from scratch on every call, so nothing carries over from earlier
		/// calls. The g argument is not used. Matrix.Translate and Scale prepend by default, so the
		/// first translation listed ends up applied last to a point.
		/// </summary>
		public void SetPixelMatrix(Graphics g, bool CallFromCropDrawing, bool CallForSaveAsImage)
		{
			PixelMatrix = new System.Drawing.Drawing2D.Matrix();
			
			float dpi=koefInPixelMatrix;
			// If koefInPixelMatrix is still 0, the measure's drawing DPI is used instead, so
			// measure must not be null here.
			if (dpi==0) dpi=measure.DrawDpiX;
			// The clip bounds are converted to a pixel offset at the current zoom. For example,
			// Left = 2, dpi = 96 and DrawZoom = 200 give 2 * 100 * 96 / 200 = 96.
			float leftMM=measure.DrawClipBounds.Left * 100f * dpi / this.Measure.DrawZoom;
			float topMM=measure.DrawClipBounds.Top * 100f * dpi / this.Measure.DrawZoom;

			// When saving as an image, both translations and the screen calibration are skipped,
			// leaving at most the zoom scale.
			if (!CallForSaveAsImage)  PixelMatrix.Translate(this.Measure.ObjectZeroPoint.X * dpi, this.Measure.ObjectZeroPoint.Y * dpi);
			// Crop drawing skips the zoom scale; DrawZoom is a percentage, so 200 becomes a factor
			// of 2.
			if (!CallFromCropDrawing) PixelMatrix.Scale(this.Measure.DrawZoom / 100f, this.Measure.DrawZoom / 100f);
			if (!CallForSaveAsImage)
			{
				PixelMatrix.Translate(leftMM,topMM);
				PixelMatrix.Scale(this.Measure.XScreenCalibration, this.Measure.YScreenCalibration);
			}
			
		}
		
		/// <summary>
		/// Removes crop objects from the list, clears the crop flag and rectangle, and leaves the
		/// crop mode at Rectangle rather than at the None the field starts with.
		/// </summary>
		public void ClearCropProperties()
		{	
			for (int i=0; i< Count; i++)
				if (this.graphicsList[i] is DrawCropExt) Remove(i); //удаляем стрелку Crop
			DrawCrop=false;
			CropRectangle=new RectangleF(0,0,0,0);
			
			DrawCropMode = CropExtProperties.CropMode.Rectangle;
		}
		/// <summary>
		/// Control.Refresh repaints synchronously, so paint code sees BeforeGetCrop as true only
		/// during this one repaint. The flag is then reset.
		/// </summary>
		public void BuildCrop(DrawArea drawArea)
		{
			BeforeGetCrop=true;
			drawArea.Refresh();
			BeforeGetCrop=false;
		}
		
		/// <summary>
		/// Remove a specific object using its index
		/// </summary>
		public void Remove(int index)
		{
			((DrawObject)(this.graphicsList[index])).Dispose();
			// The object is disposed before it leaves the list, so the caller must not keep using
			// it.
			this.graphicsList.RemoveAt(index);
		}
		/// <summary>
		/// Earlier states of the drawing, held as whole GraphicsList instances; DisposeVirtual
		/// disposes each one.
		/// </summary>
		ArrayList undoGraphicsLists = new  ArrayList();

		/// <summary>
		/// Resolution property
		/// </summary>
		private int resolution;
		public int Resolution
		{
			get {return resolution;}
			set {resolution = value;}
		}

		#region Dispose
		/// <summary>
		/// Flag to detect reduncant calls
		/// </summary>
		private bool disposed = false;

		/// <summary>
		/// Dispose object
		/// </summary>
		private void Dispose(bool disposing)
		{
			// Only the first call does any work. A call from the finalizer (disposing = false)
			// only sets the flag, because other managed objects may already be finalized.
			if(!this.disposed)
			{
				if(disposing)
				{
					#region Dispose
					this.DisposeVirtual();

					#endregion
				}
			}
			disposed = true;         
		}

		/// <summary>
		/// Destructor
		/// </summary>
		~GraphicsList()
		{
			// The finalizer passes false, so DisposeVirtual never runs from garbage collection.
			Dispose(false);
		}

		/// <summary>
		/// Virtual method Dispose
		/// </summary>
		protected virtual void DisposeVirtual()
		{
			// The label format is disposed first, then measure is dropped. Every DrawObject, the
			// start snapshot and every undo list are disposed in turn.
			format.Dispose();
			format = null;
			measure = null;

			for(int i=0 ; i<graphicsList.Count ; i++)
 			{
 				((DrawObject)(graphicsList[i])).Dispose();
				graphicsList[i] = null;
			}
			graphicsList.Clear();

            if (startGraphicsList != null)
            {
                startGraphicsList.Dispose();
                startGraphicsList = null;
            }
			for(int i=0 ; i<undoGraphicsLists.Count ; i++)
			{
				((GraphicsList)(undoGraphicsLists[i])).Dispose();
				undoGraphicsLists[i] = null;			
			}
			undoGraphicsLists.Clear();
			startGraphicsList = null;
			// Afterwards graphicsList and undoGraphicsLists are null, so any later call that
			// touches them throws NullReferenceException.
			graphicsList = null;
			undoGraphicsLists = null;
		}

		/// <summary>
		/// Public method Dispose
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}
		#endregion
		public GraphicsList startGraphicsList = null;

		/// <summary>
		/// Reads an XML layout from stream node by node. DrawItem parses each node and adds
		/// finished items to this list. After reading, the stream is closed and the file at
		/// fileName is deleted.
		/// </summary>
		public void LoadFromFile(string fileName, Stream stream)
		{
			XmlTextReader r = new XmlTextReader(stream);
			// With no resolver, external DTDs and entities referenced by the file are not fetched.
			r.XmlResolver = null;
			try
			{
				DrawItem item = new DrawItem();
				while (r.Read())
				{
					item.ParceNode(r, this);
				}
				//последний элемент цикл не заканчивает (событие EndElement не происходит)
				item.AddToGraphicList(this);
			}
			finally
			{
				//закрываем читателя
				r.Close();
			}
			// If reading throws, the finally only closes the reader; these two lines are skipped,
			// so the stream stays open and the file is kept.
			stream.Close();
			File.Delete(fileName);
		}

		/// <summary>
		/// Starts empty, with a fresh Measure and the first entry of LabelType.List as the format,
		/// so that list must not be empty when a GraphicsList is created.
		/// </summary>
		public GraphicsList()
		{
			graphicsList = new ArrayList();
			this.measure = new Measure();
			this.format = (LabelType)LabelType.List[0];
		}
		
        // Serialization 
        #region Serialization
		protected GraphicsList(SerializationInfo info,
				StreamingContext context) : this()
		{
			// Replaces the empty list that this() created; the Measure and format from the default
			// constructor are kept.
			graphicsList = new ArrayList();

			int count = info.GetInt32(entryCount);
			string type;
			DrawObject obj;
			for (int i = 0; i < count; i++)
			{
				// Each type name is read back under the same "Type" plus index key that
				// GetObjectData wrote.
				type = info.GetString(System.String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryType, i));
				// The full type name is looked up in the executing assembly, so only DrawObject
				// types defined there can be restored. An unknown name gives null, and the next
				// call then throws.
				obj = (DrawObject)Assembly.GetExecutingAssembly().CreateInstance(type);
				obj.LoadFromStream(info, i);					
				graphicsList.Add(obj);
			}
		}

		

		/// <summary>
		/// Code access security demand: callers need the permission to act as a serialization
		/// formatter.
		/// </summary>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand,SerializationFormatter=true)]
		public virtual void GetObjectData(SerializationInfo info,
				StreamingContext context)
		{
			// The count is written before the per-object entries, and the constructor reads it
			// first to know how many entries follow.
			info.AddValue(entryCount, graphicsList.Count);
            
            int i = 0;
            Console.WriteLine("%%%%%%%%%%%%%Testo in Graphic List: "+DrawObject.lastTesto1);
			// save the type and data of each DrawObject
			foreach (DrawObject obj in graphicsList)
			{
				// The saved index matches the position in the list, so z-order survives a save and
				// reload.
				info.AddValue(System.String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryType, i), obj.GetType().FullName);
				obj.SaveToStream(info, i);
                Console.WriteLine("NOME: " + obj.Nome);
				i++;
			}
		}

		/// <summary>
		/// Restricts reading of a saved drawing to the types a drawing holds: the program's own and
		/// those of System.Drawing. Any other type stops the reading before it is built.
		/// </summary>
		public sealed class DrawingBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				// The full display name is reduced to its simple name, so version, culture and
				// public key token play no part in the match.
				string name = new AssemblyName(assemblyName).Name;
				foreach (Assembly assembly in new Assembly[] { typeof(GraphicsList).Assembly, typeof(Point).Assembly })
				{
					// A type is returned only when its assembly's simple name matches the
					// requested one and that assembly really defines typeName.
					Type type = assembly.GetName().Name == name ? assembly.GetType(typeName) : null;
					if (type != null)
						return type;
				}
				// Reached when neither assembly matches or defines the type, so the object is
				// never created.
				throw new SerializationException("Unexpected type in drawing file: " + typeName);
			}
		}
		#endregion 

		// Draw the DrawObjects in this list
		public void Draw(Graphics g)
		{
			int i;
			int nCount;
			DrawObject obj;

			nCount = graphicsList.Count;
            
            // Walks from the back of the list to index 0, so the front object is painted over
            // everything else.
            for (i = nCount - 1; i >= 0; i--)
			{
				obj = (DrawObject)graphicsList[i];			
				obj.Draw(g);								
				if (obj.Selected == true)
				{
					// Selected objects also get their tracker and push their Testo1 to
					// Form1.label6.
					obj.DrawTracker(g);
                    Form1.label6.Text = obj.Testo1;
                        // An empty flag is treated as "NO", so the font file is read unless the
                        // flag has been set to "SI".
                        if (salvataggio.Equals(string.Empty))
                        {
                            salvataggio = "NO";
                        }
                        if (!salvataggio.Equals("SI")){
                            LetturaFontFile f = new LetturaFontFile();
                            f.leggi(obj.Testo1);
                            salvataggio = "NO";
                        }
				}
			}				
		}
       
		// Clear the list
		public bool Clear()
		{
			// Returns true only if there was something to remove. The objects are dropped without
			// Dispose.
			bool bResult = (graphicsList.Count > 0);
			graphicsList.Clear();
			return bResult;
		}

		// Get the number of DrawObjects in the list
		public int Count
		{
			get {return graphicsList.Count;}
		}

		// Get DrawObject at index
		public DrawObject this[int index]
		{
			get 
			{
				// Out-of-range indexes, including on an empty list, return null instead of
				// throwing.
				if (index < 0 || index >= graphicsList.Count)
					return null;
				return (DrawObject)graphicsList[index];
			}
		}

		// Get number of selected DrawObjects in the list
		public int SelectionCount
		{
			get
			{
				int nCount = 0;
				foreach (DrawObject obj in graphicsList)
				{
					if (obj.Selected)
						nCount++;
				}			
				return nCount;
			}
		}

		/// <summary>
		/// Returns the selected object at the given 0-based position among selected objects, or
		/// null if fewer are selected. Each call scans from the start of the list and updates
		/// selezionato and the Form1 label for every object it passes.
		/// </summary>
		public DrawObject GetSelectedObject(int index)
		{
			int nCount = -1;
            
			foreach (DrawObject obj in graphicsList)
			{
                selezionato = obj.Testo1;
                Form1.SetLabel6(obj.Testo1.ToString());

                if (obj.Selected)
				{
					nCount++;
					if (nCount == index)
                    {
                        Form1.label6.Text = obj.Testo1;
						return obj;
                    }
				}
            }
			return null;
		}

		// Add a new DrawObject to this list
		public void Add(DrawObject obj)
		{
			// Inserting at index 0 makes the new object the front one, which the tools then reach
			// as GraphicsList[0].
			graphicsList.Insert(0, (DrawObject)obj);
		}

        
		
		// Select all DrawObjects that are within the rectangle provided
		public void SelectInRectangle(Rectangle rectangle)
		{
			// Clears any earlier selection first, so only objects that intersect the rectangle
			// remain selected.
			UnselectAll();

			foreach (DrawObject obj in graphicsList)
			{
				if (obj.IntersectsWith(rectangle))
					obj.Selected = true;
			}
		}

		// Unselect all objects
		public void UnselectAll()
		{
			foreach (DrawObject obj in graphicsList)
			{
				obj.Selected = false;
			}
		}
        /// <summary>
        /// Selects every object except those whose Testo1 is exactly "*". Those are marked Immagine
        /// "SI" and left unselected; all others get Immagine "NO" and are selected, which
        /// overwrites any earlier Immagine value.
        /// </summary>
        public void SelectAll()
        {
            foreach (DrawObject obj in graphicsList)
            {
                if (obj.Testo1.Equals("*"))
                {
                    obj.Immagine = "SI";
                }
                else
                {
                    obj.Immagine = "NO";
                }

                if (obj.Immagine.Equals("NO")){
                    obj.Selected = true;
                }
                else {

                    obj.Selected = false;
                }
            }
        }
		// Remove selected objects from the list
		public bool DeleteSelection()
		{
			bool bResult = false;
			
			int nCount = graphicsList.Count;			
			// Walks backwards so that RemoveAt does not shift items that have not been checked
			// yet. The removed objects are not disposed.
			for (int i = nCount - 1; i >= 0; i--)
			{
				if (((DrawObject)graphicsList[i]).Selected == true)
				{
					graphicsList.RemoveAt(i);
					bResult = true;
				}
			}
			return bResult;
		}

		// Set Z-Order to top of list for selected objects
		public bool MoveSelectionToFront()
		{
			int i;
			int nCount;
			ArrayList selectedObjects = new ArrayList();

			nCount = graphicsList.Count;
			
			// Remove selected objects from list and put them in selectedObjects list
			for (i = nCount - 1; i >= 0; i--)
			{
				// Collected from back to front, so selectedObjects holds the selection in reverse
				// list order.
				if (((DrawObject)graphicsList[i]).Selected == true)
				{
					selectedObjects.Add(graphicsList[i]);
					graphicsList.RemoveAt(i);
				}
			}

			// Put objects at top in same order
			nCount = selectedObjects.Count;
			// Inserting each collected object at 0 restores the original relative order. For
			// example, [A, B*, C, D*] collects [D, B], D is inserted and then B, giving [B, D, A,
			// C].
			for (i = 0; i < nCount; i++)
			{
				graphicsList.Insert(0, selectedObjects[i]);
			}
			return nCount > 0;
		}

		// Set Z-Order to bottom of list for selected objects
		public bool MoveSelectionToBack()
		{
			int i;
			int nCount;
			ArrayList selectedObjects = new ArrayList();

			nCount = graphicsList.Count;

			// Remove selected objects from list and put them in selectedObjects ArrayList
			for (i = nCount - 1; i >= 0; i--)
			{
				if (((DrawObject)graphicsList[i]).Selected == true)
				{
					selectedObjects.Add(graphicsList[i]);
					graphicsList.RemoveAt(i);
				}
			}

			// Put objects at back in same order
			nCount = selectedObjects.Count;
			// Appending in reverse keeps the relative order. For example, [A, B*, C, D*] collects
			// [D, B] and becomes [A, C, B, D].
			for (i = nCount - 1; i >= 0; i--)
			{
				graphicsList.Add(selectedObjects[i]);
			}	
			return nCount > 0;
		}

		#region GetSelectionProperties / ApplySelectionProperties
		/// <summary>
		/// Builds a GraphicsProperties from the first selected object. Only colour and pen width
		/// are checked against the other selected objects. With nothing selected, it returns an
		/// object with no value marked as defined.
		/// </summary>
		private GraphicsProperties GetProperties()
		{
			GraphicsProperties properties = new GraphicsProperties();
            Console.WriteLine("\n\nAvvio la lettura delle proprietò dell'oggetto selezionato.....");
			//valori delle proprietà che prendo da graphics list
			int colorArgb;
			int penWidth;
			string testo;
			string testo1;
            string font;
            string size;
            string orie;
            bool grassetto;
            bool soto;
            string nome;
            string immag;
            //valori boolean
            bool defColor;
			bool defPenWidth;
			bool defText;
			bool defcheckBo;
			bool defTesto1;
            bool defFont;
            bool defSize;
            bool defOrie;
            bool defGrass;
            bool defSoto;
            bool defNome;

			// Each GetSelectedObject call rescans the list, so the comparison loop below costs
			// about the square of the list size.
			int count = this.SelectionCount;
			if (count < 1)
				return properties;

			// Get properties of first selected QuickObject
			DrawObject obj = GetSelectedObject(0);
			// Form1.label6 also shows this object's Testo1.
			colorArgb = obj.Color.ToArgb();
			penWidth = obj.PenWidth;
			testo = obj.Testo;
			testo1 = obj.Testo1;
            font = obj.Font;
            size = obj.Size;
            orie = obj.Orie;
            grassetto = obj.Grassetto;
            soto = obj.Sottolineato;
            nome = obj.Nome;
            immag = obj.Immagine;
            Form1.label6.Text = obj.Testo1;

            // Testo1, font, size and orientation count as defined from the first object alone.
            // Testo, name, bold and underline start false and are never set true, so they are
            // never offered to the dialog.
            defColor = true;
			defPenWidth = true;
			defText = false;
			defcheckBo = true;
			defTesto1 = true;
            defFont = true;
            defSize = true;
            defOrie = true;
            defGrass = false;
            defSoto = false;
            defNome = false;



			// Get common properties of other selected objects (if any)
			for (int i = 1; i < count; i++)
			{
				// A single mismatch with the first object's colour or pen width leaves that value
				// undefined, so the dialog does not show a common value for it.
				if (GetSelectedObject(i).Color.ToArgb() != colorArgb)
					defColor = false;
				if (GetSelectedObject(i).PenWidth != penWidth)
					defPenWidth = false;
			}

			// If still defined, set value and flag in properties object
			if (defColor)
			{
				properties.ColorDefined = true;
				properties.Color = Color.FromArgb(colorArgb);
			}
			if (defPenWidth)
			{
				properties.PenWidthDefined = true;
				properties.PenWidth = penWidth;
			}
			if (defText)
			{
				properties.TestoDefined = true;
				properties.Testo = testo;
			}
            if(defNome)
            {
                properties.NomeDefined = true;
                properties.Nome = nome;
            }
			if (defTesto1)
			{
				properties.TestoDefined1 = true;
				properties.Testo1 = testo1;
			}
            if (defFont)
            {
                properties.FontDefined = true;
                properties.Font = font;
            }
            if (defSize)
            {
                properties.SizeDefined = true;
                properties.Size = size;
            }
            if(defOrie)
            {
                properties.OrieDefined = true;
                properties.Orie = orie;
            }
            if (defGrass)
            {
                properties.GrassDefined = true;
                properties.Grassetto = grassetto;
            }
            if (defSoto)
            {
                properties.SottoDefined = true;
                properties.Sottolineato = soto;
            }
			return properties;
		}

		/// <summary>
		/// Writes every property marked as defined to every selected object. It also copies each
		/// value into the matching DrawObject.Last* static field.
		/// </summary>
		private void ApplyProperties(GraphicsProperties properties)
		{
			foreach (DrawObject obj in graphicsList)
			{
				if (obj.Selected == true)
				{
					if (properties.ColorDefined == true)
					{
						obj.Color = properties.Color;
                        //AGGIUNGO---->
                        DrawObject.LastUsedColor = properties.Color;
					}
					if (properties.PenWidthDefined == true)
					{
						obj.PenWidth = properties.PenWidth;
                        //AGGIUNGO---->
                        DrawObject.LastUsedPenWidth = properties.PenWidth;

                    }
                    if (properties.TestoDefined == true)
                    {
                        obj.Testo = properties.Testo;
                        //AGGIUNGO---->
                        DrawObject.LastTesto = properties.Testo;

                    }
                    if(properties.NomeDefined == true)
                    {
                        obj.Nome = properties.Nome;
                        DrawObject.LastNome = properties.Nome;
                    }
                    if (properties.TestoDefined1 == true)
                    {
                        obj.Testo1 = properties.Testo1;
                        //AGGIUNGO---->
                        DrawObject.LastTesto1 = properties.Testo1;

                    }
                    if (properties.FontDefined == true)
                    {
                        obj.Font = properties.Font;
                        //AGGIUNGO---->
                        DrawObject.LastFont = properties.Font;

                    }
                    if (properties.SizeDefined == true)
                    {
                        obj.Size = properties.Size;
                        //AGGIUNGO---->
                        DrawObject.LastSize = properties.Size;
                    }
                    if (properties.OrieDefined == true)
                    {
                        obj.Orie = properties.Orie;
                        //AGGIUNGO---->
                        DrawObject.LastOrie = properties.Orie;
                    }
                    if (properties.GrassDefined == true)
                    {
                        obj.Grassetto = properties.Grassetto;
                        Console.WriteLine("\n\n*-*-*-*-*-*----*-*-");
                        Console.WriteLine("Stampo il grasseto definito in graphics list : " + properties.GrassDefined);
						Console.WriteLine("Stampo il grasseto in graphics list : " + properties.Grassetto);
						//AGGIUNGO---->
                        DrawObject.LastGrassetto = properties.Grassetto;
                    }
                    if (properties.SottoDefined == true)
                    {
                        obj.Sottolineato = properties.Sottolineato;
                        //AGGIUNGO---->
                        DrawObject.LastSottolineato = properties.Sottolineato;
                    }


                }
			}
		}
        #endregion

        // Set selected objects properties
        public bool ShowPropertiesDialog(IWin32Window parent)
		{
			// Get selection count
			if (SelectionCount < 1)
				return false;

			// Build properties object with common values
			GraphicsProperties properties = GetProperties();

			// Initialize dialog from properties object
			PropertiesDialog propertiesDialog = new PropertiesDialog();
			// The dialog edits this same properties object, and ApplyProperties reads the edited
			// values from it once OK is pressed.
			propertiesDialog.Properties = properties;

			// User clicked Cancel button or closed dialog
			if (propertiesDialog.ShowDialog(parent) != DialogResult.OK)
				return false;
        
			// Apply new property values to selected objects
			// Only defined properties are applied
			ApplyProperties(properties);
			return true;
		}

		// Show properties of the selected object
		public bool ShowTextProperties(IWin32Window parent)
		{
			// Get selection count
			if (SelectionCount < 1)
				return false;

			// Build properties object with common values
			GraphicsProperties properties = GetProperties();

			// Initialize dialog from properties object
			PropertiesText propertiesDialog = new PropertiesText();
			// Same flow as ShowPropertiesDialog, but with the text properties dialog; Cancel or
			// closing the dialog leaves the objects unchanged.
			propertiesDialog.Properties = properties;

			// User clicked Cancel button or closed dialog
			if (propertiesDialog.ShowDialog(parent) != DialogResult.OK)
				return false;

			// Apply new property values to selected objects
			// Only defined properties are applied
			ApplyProperties(properties);
			return true;
		}
	}
}
