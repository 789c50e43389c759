/*
 * A fixed-size drawing surface that paints a GraphicsList of DrawObjects on a white background and
 * forwards left-button mouse events to the Tool that ActiveTool selects from a tools array indexed
 * by DrawToolType. One of the two Initialize overloads must run before any mouse or paint event,
 * because they create that array. Only the Form1 overload also creates the GraphicsList and sets
 * the Owner and DocManager that the context menu and SetDirty rely on. After every mouse event and
 * every paint, objectSelectedFocus copies the Testo1 of a selected object into the static
 * Form1.label6. The other overload pairs tools with property panels, and ChangeDrawBounds sizes
 * the drawing clip from the list's Measure.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Xml.Serialization;
using System.Text;
using Microsoft.Win32;
using DocToolkit;


namespace DrawTools
{
	/// <summary>
	/// Summary description for DrawArea.
	/// </summary>
	public class DrawArea: System.Windows.Forms.UserControl
	{
		//  This enum defines the different types of tools that we support. Not that
		//  the tool does not define the type of object that we're drawing, in some
		//  cases we use the same tool (e.g. Ellipse) to represent different types of
		//  graphic objects.
		public enum DrawToolType
			{
				/// <summary>
				/// Ordinals follow declaration order from 0 and are used directly as indexes into
				/// the tools array, so moving or inserting a member before NumberOfDrawTools shifts
				/// every index that the Form1 Initialize writes as a literal number.
				/// </summary>
				Pointer,
				Rectangle,
				Ellipse,
				Line,
				Polygon,
				Text,
				Text1,
				Text2,
				NomeOperatore,
				NomeArticolo,
				DataScadenza,
				DataConfezione,
				PESO,
				Tara,
				Importo,
				Prezzo,
				Data,
				Ora,
				Ingredienti1,
				Ingredienti2,
				Ingredienti3,
				Ingredienti4,
				Ingredienti5,
				Ingredienti6,
				Tracciabilita1,
				Tracciabilita2,
				Tracciabilita3,
				Tracciabilita4,
				Tracciabilita5,
				Tracciabilita6,
				Tracciabilita7,
				Tracciabilita8,
				Tracciabilita9,
				Tracciabilita10,
				BarCode,
				Image,
				Image2,
				Image3,
				Intestazione1,
				Intestazione2,
				Intestazione3,
				Intestazione4,
				Intestazione5,
				DataStrConfezione,
				DataStrScadenza,
				Ingredienti,
				RoundedRectangle,
				Picture,
				Heart,
				Star,
				Crop,
				Pipette,
				/// <summary>
				/// NumberOfDrawTools has ordinal 52 and sizes the tools arrays of both Initialize
				/// methods, so only the members declared before it (0 to 51) have a slot in them.
				/// RoundedRectangle to Pipette (46 to 51) get their tools only from
				/// Initialize(UserControl, FormManager). The members declared after it start at 53.
				/// </summary>
				NumberOfDrawTools,
				/// <summary>
				/// These members sit after NumberOfDrawTools, so their ordinals (53 and up) fall
				/// outside the tools array; the mouse handlers can only index them if the array is
				/// made larger.
				/// </summary>
				NomeArticolo2,
				CodArticolo,
				Lotto,
				DataLotto,
				Testo,
				TabellaNutrizionale1,
				TabellaNutrizionale2,
				TabellaNutrizionale3,
				TabellaNutrizionale4,
				TabellaNutrizionale5,
				TabellaNutrizionale6,
				TabellaNutrizionale7,
				TabellaNutrizionale8,
				TabellaNutrizionale9,
                TabellaNutrizionale10,
				}

         //Variabile dimensione X
        private static int sizeW;

         //Variabile dimensione Y
        private static int sizeH;

        //definizione del nome dell'articolo
        public string _nome1;

        private System.ComponentModel.Container components;

        /// <summary>
        /// Backed by a static field, so every DrawArea instance reads and writes the same width;
        /// SizeH below works the same way.
        /// </summary>
        public int SizeW
        {
          get { return sizeW; }
          set { sizeW = value; }
        } 

      public int SizeH
        {
          get { return sizeH; }
          set { sizeH = value; }
        }   

      //*****************************************************
      //proprietà di accesso ai dati del nome articolo

      public void SetNome1( string  id)
      {
          // Initialize(Form1, DocManager) passes the current value to the ToolImage it builds, so
          // this must be set before that call; a later SetNome1 only changes this field.
          _nome1 = id;
      }

      public string GetNome1()
      {
          return _nome1; 
      }
       //******************************************************
       

		public DrawArea()
		{ 
			InitializeComponent();
			Console.WriteLine("Inizializzazione della schermata di draw tools");
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// DrawArea
			// 
			this.MaximumSize = new Size(384, 160);
            this.MinimumSize = new Size(384, 160);
			this.Name = "DrawArea";
			this.Size = new System.Drawing.Size(384, 160);
			this.Load += new System.EventHandler(this.DrawArea_Load);
			this.DoubleClick += new System.EventHandler(this.DrawArea_DoubleClick);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawArea_Paint);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DrawArea_MouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DrawArea_MouseDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DrawArea_MouseUp);
			this.ResumeLayout(false);
            this.Size = new System.Drawing.Size(10, 160);
            Console.WriteLine("Inizializzazione dei componenti di draw tools");
		}
		#endregion

		
		private Form1 owner;
		private DocToolkit.DocManager docManager;

		public Form1 Owner
		{
			get { return owner;}
			set { owner = value; }
		}

		public DocToolkit.DocManager DocManager
		{
			get { return docManager; }
			set { docManager = value;  }
		}

		private DrawToolType activeTool;
		
		public DrawToolType ActiveTool
		{
			get { return activeTool; }
			set { activeTool = value; }
		}

		private GraphicsList graphicsList;

		public GraphicsList GraphicsList
		{
			get { return graphicsList; }
			set { graphicsList = value; }
		}

		// this is an array of 'Tool' objects that we maintain to handle
		// the mouse events.
		Tool[]	tools;

		//***********************************************
		//**** Funzioni di gestione del disegno

		private void DrawArea_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			//Nel caso in cui si trascini il mouse in basso si ridisegna la scrollbar
            if (Owner != null)
            Form1.panel2.VerticalScroll.Value = Form1.panel2.VerticalScroll.Value;  
		
			// all our drawing code will go here
            System.Drawing.SolidBrush myBrush = new  SolidBrush(Color.FromArgb(255, 255, 255));
			// Filling the whole client area first gives each paint a blank white page; the objects
			// are drawn next and the net selection last, so it lands on top.
			e.Graphics.FillRectangle(myBrush, this.ClientRectangle);
			if (graphicsList != null)
				graphicsList.Draw(e.Graphics);

			DrawNetSelection(e.Graphics);

			myBrush.Dispose();

            //attivazione del focus
            objectSelectedFocus();
		}

		private void DrawArea_DoubleClick(object Sender, EventArgs e)
		{
 		}
	
		private MouseEventArgs evt;

		private void DrawArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// The active tool handles the press before the selection logic below runs, so the
				// hit test here adjusts whatever selection the tool left behind.
				tools[(int) activeTool].OnMouseDown(this, e);
				evt = e;
                
				// With zero or one object the tool alone decides selection; from two objects on,
				// the first object in list order whose HitTest returns 0 is taken as the hit.
				if (GraphicsList.Count > 1)
				{
					DrawObject hitObject = null;

					int size = this.GraphicsList.Count;
                    
					Point p = new Point(e.X,e.Y);
					for (int i = 0; i < size; i++)
					{
						if (this.GraphicsList[i].HitTest(p) == 0)
						{
							hitObject = this.GraphicsList[i];
							break;
						}
					}
				
					if (hitObject !=  null)
					{
						// Clicking an already selected object keeps the rest of a multi-selection,
						// while clicking an unselected one clears the others first; for example,
						// with A and B selected, clicking B leaves both selected, but clicking C
						// leaves only C selected.
						if (hitObject.Selected == false) 
						{
							this.GraphicsList.UnselectAll();
						}
						hitObject.Selected = true;
					
                       //modifica al testo dell'oggetto  selezionato
                        Form1.label6.Text = hitObject.Testo1;                   
					}
					else
					{
						// A click on empty space clears the whole selection.
						this.GraphicsList.UnselectAll();
					}
				}
			}
			else if (e.Button == MouseButtons.Right)
			{
				OnContextMenu(e);
			}
            //si attiva il focus sull'oggetto trovato nel caso venga eseguito un'azione sull'oggetto   
            objectSelectedFocus();
		}
		
		private void DrawArea_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Moves with no button held also reach the tool; drags with any other button only
			// reset the cursor.
			if (e.Button == MouseButtons.Left || e.Button == MouseButtons.None) 
			{
				tools[(int) activeTool].OnMouseMove(this, e);
			}
			else
			{
				this.Cursor = Cursors.Default;
			}
            //si attiva il focus sull'oggetto trovato nel caso venga eseguito un'azione sull'oggetto   
            objectSelectedFocus();
        }

		private void DrawArea_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Only left-button releases are forwarded, matching the presses that reached the
				// tool in MouseDown.
				tools[(int) activeTool].OnMouseUp(this, e);
			}
            //si attiva il focus sull'oggetto trovato nel caso venga eseguito un'azione sull'oggetto   
            objectSelectedFocus();

        }



		public void Initialize(Form1 owner, DocToolkit.DocManager docManager)
		{
			// turn on double buffering for a smooth drawing surface
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer,true);
 			Owner = owner;
			DocManager = docManager;
			activeTool = DrawToolType.Pointer;
			// A new, empty list replaces any earlier one, so calling Initialize again discards
			// every drawn object.
			graphicsList = new GraphicsList();
			//Ampliamento del sistema di gestione dei Tool
			tools = new Tool[(int) DrawToolType.NumberOfDrawTools];
            // The literal indexes equal the enum ordinals (for example 9 is NomeArticolo and 12 is
            // PESO). Slots 18 to 23, 36, 37 and 46 to 51 stay null, so ActiveTool must name one of
            // the filled slots before a mouse event arrives.
            tools[0] = new ToolPointer();
            tools[1] = new ToolRectangle();
            tools[2] = new ToolEllipse();
            tools[3] = new ToolLine();
            tools[4] = new ToolPolygon();
            tools[5] = new ToolText();
            tools[6] = new ToolText1();
            tools[7] = new ToolText2();
            tools[8] = new ToolNomeOperatore();
            tools[10] = new ToolDataScadenza();
            tools[16] = new ToolData();
            tools[17] = new ToolOra();
            tools[11] = new ToolDataConfezione();
            tools[14]  = new ToolImporto();
            tools[13]  = new ToolTara();
            tools[12]  = new ToolPeso();
            tools[15]  = new ToolPrezzo();
            tools[9]  = new ToolNomeArticolo();
            tools[24]  = new ToolTracciabilita1();
            tools[25]  = new ToolTracciabilita2();
            tools[26]  = new ToolTracciabilita3();
            tools[27]  = new ToolTracciabilita4();
            tools[28]  = new ToolTracciabilita5();
            tools[29]  = new ToolTracciabilita6();
            tools[30]  = new ToolTracciabilita7();
            tools[31]  = new ToolTracciabilita8();
            tools[32]  = new ToolTracciabilita9();
            tools[33]  = new ToolTracciabilita10();
            tools[38]  = new ToolIntestazione1();
            tools[39]  = new ToolIntestazione2();
            tools[40]  = new ToolIntestazione3();
            tools[41]  = new ToolIntestazione4();
            tools[42]  = new ToolIntestazione5();
            tools[34]  = new ToolBarCode();
            tools[43] = new ToolDataStrConfezione();
            tools[44] = new ToolDataStrScadenza();
            tools[45] = new ToolIngredienti();

            Console.WriteLine("Nome in drawArea= " + _nome1);
            ToolImage myImage = new ToolImage();
            // The image tool receives whatever _nome1 holds at this moment.
            myImage.SetNome1(_nome1);
            tools[35] = myImage;

            Console.WriteLine("Inizializzazione della schermata di draw tools inizializzazione.......");
		}

		public void SetDirty()
		{
			// DocManager is set only by Initialize(Form1, DocManager), so this needs that overload
			// to have run.
			DocManager.Dirty = true;
		}

		public void DrawNetSelection(Graphics g)
		{
		}

		private void OnContextMenu(System.Windows.Forms.MouseEventArgs e)
		{// invoked when right mouse button is clicked
			// The point is in client coordinates and serves both for the hit test and for placing
			// the menu.
			Point p = new Point(e.X,e.Y);
			int size = this.GraphicsList.Count;
			DrawObject hitObject = null;
			// Unlike MouseDown, this hit test runs for any object count, so a right-click selects
			// even a lone object.
			for (int i = 0; i < size; i++)
			{
				if (this.GraphicsList[i].HitTest(p) == 0)
				{
					hitObject = this.GraphicsList[i];
					break;
				}
			}
			
			if (hitObject != null)
			{
				if (hitObject.Selected == false) 
				{
					this.GraphicsList.UnselectAll();
				}
				hitObject.Selected = true;
			}
			else
			{
				this.GraphicsList.UnselectAll();
			}
			// Refresh paints at once instead of queueing a repaint, so the new selection is
			// visible before the menu opens.
			this.Refresh();



			
			// Requires an Owner whose main menu has at least two items; Owner is set only by the
			// Form1 Initialize overload.
			MainMenu m = Owner.Menu;
			MenuItem mi = m.MenuItems[1];  // this is the 'Edit' Menu
			// we make a copy here of our MenuItems because when we add our menu to
			// the ConextMenu, a Menu item can't be in two different parents. 
			MenuItem[] tmp = new MenuItem[mi.MenuItems.Count];
			for (int i = 0; i < mi.MenuItems.Count; i++)
				tmp[i] = mi.MenuItems[i];
			// Called before the context menu is built and shown, so any state it sets on these
			// items is already in place when the menu appears.
			Owner.SetStateOfControls();
			ContextMenu c = new ContextMenu(tmp);
			c.Show(this, p);
			mi.MergeMenu(c);
		}
		


		public delegate void SetEnableActionsHandler(bool Value);

		public event SetEnableActionsHandler SetEnableActions;
		public void SetEnableControls(bool Value)
		{
			// The event is raised only when it has subscribers; the crop flag is always set to the
			// inverse of Value.
			if (SetEnableActions != null) SetEnableActions(Value);

			if (!Value)
				SetDisableFromCrop = true;
			else
				SetDisableFromCrop = false;
		}

		/// <summary>
		/// True after SetEnableControls(false) and false after SetEnableControls(true).
		/// </summary>
		public bool SetDisableFromCrop = false;

		public bool resizeOrMoveInPointer = false;

		public PanelBaseProperties CurrentPanel = null;

		public bool fastDrawing=false;
		public bool firstPaintWhenMove=true;
        public void InitPanelProperties(Control parent, PanelBaseProperties panelProperties)
        {
            // Only a panel without a parent is attached and sized, so repeated calls leave a panel
            // that is already placed untouched. The parent must be a PictureBox, or the cast below
            // throws.
            if ((panelProperties != null) && (panelProperties.Parent == null))
            {
                panelProperties.Parent = parent;
                panelProperties.Width = parent.Width;
                panelProperties.Height = parent.Height;

                // The panel gets its own clone of the picture, so disposing or replacing the
                // PictureBox image later does not affect the panel's background.
                if (((PictureBox)parent).Image != null)
                    panelProperties.BackgroundImage = (Image)((PictureBox)parent).Image.Clone();

                // After it takes the parent's size, the panel is resized again only when
                // IsResolution800To600 returns true.
                if (ToolProperties.IsResolution800To600())
                    panelProperties.ResizeByResolution();
            }
        }
		private FormManager m_FormManager;
		private UserControl m_Owner;
		private Control header_caption;
		/// <summary>
		/// Scrollbar allowances and margins in the same unit as the value ToInch returns;
		/// ChangeDrawBounds subtracts them from the control size.
		/// </summary>
		private float verticalScrollWidth=0.17f;
		private float horizontalScrollHeight=0.17f;

		private float verticalOffset=0.01f;
		private float horizontalOffset=0.01f;
		public FormManager FormManager
		{ 
			set{m_FormManager=value;}
			get{return m_FormManager;}
		}
		public Control HeaderCaption
		{
			get{return header_caption;}
			set{header_caption=value;}
		}
		public void Initialize(UserControl owner,FormManager frmManager)
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer,true);
			m_Owner=owner;
			m_FormManager=frmManager;
			ActiveTool=DrawToolType.Pointer;

			// The array has 52 slots, which covers Crop (50) and Pipette (51). This overload
			// creates no GraphicsList, so one must be assigned before painting or mouse handling.
			tools = new Tool[(int)DrawToolType.NumberOfDrawTools];
			tools[(int)DrawToolType.Pointer]=new ToolPointer();
			tools[(int)DrawToolType.Rectangle]=new ToolRectangle();
			tools[(int)DrawToolType.RoundedRectangle] = new ToolRoundedRectangle();
			tools[(int)DrawToolType.Ellipse]=new ToolEllipse();
			tools[(int)DrawToolType.Line]=new ToolLine();
			tools[(int)DrawToolType.Polygon] = new ToolPolygon();
			tools[(int)DrawToolType.Text]=new ToolText();
			tools[(int)DrawToolType.Picture]=new ToolPicture();
			tools[(int)DrawToolType.Heart]=new ToolHeart();
			tools[(int)DrawToolType.Star]=new ToolStar();
			tools[(int)DrawToolType.Crop]=new ToolCropExt();
			tools[(int)DrawToolType.Pipette]=new ToolPipette();


			// Every tool created above except Polygon gets a property panel, each built with this
			// control and a white colour.
			tools[(int)DrawToolType.Pointer].panelProperties=new PanelBaseProperties();
			tools[(int)DrawToolType.Rectangle].panelProperties=new PanelShapeProperties(this,null,null,System.Drawing.Color.White);
			tools[(int)DrawToolType.RoundedRectangle].panelProperties=new PanelRoundedRectangleProperties(this,null,null,System.Drawing.Color.White);
			tools[(int)DrawToolType.Ellipse].panelProperties=new PanelShapeProperties(this,null,null,System.Drawing.Color.White);
			tools[(int)DrawToolType.Line].panelProperties=new PanelLineProperties(this,null,null,System.Drawing.Color.White);
			tools[(int)DrawToolType.Text].panelProperties=new PanelTextProperties(this,null,null,System.Drawing.Color.White);
			tools[(int)DrawToolType.Picture].panelProperties=new PanelPictureProperties(this,null,null,System.Drawing.Color.White);
			tools[(int)DrawToolType.Heart].panelProperties=new PanelShapeProperties(this,null,null,System.Drawing.Color.White);
			tools[(int)DrawToolType.Star].panelProperties=new PanelStarProperties(this,null,null,System.Drawing.Color.White);
			tools[(int)DrawToolType.Crop].panelProperties=new PanelCropProperties(this,null,null,System.Drawing.Color.White);
            tools[(int)DrawToolType.Pipette].panelProperties=new PanelPipetteProperties(this,null,null,System.Drawing.Color.White);
		}
		public void ChangeDrawBounds()
		{
			if (this.GraphicsList!=null)
			{

				// The control's pixel size is converted through ToInch so that it shares one unit
				// with the ruler sizes and the offsets.
				PointF btPoint=GraphicsList.Measure.ToInch(GraphicsList.Measure.ScreenUnit,new PointF(Width,Height));

				// Worked example: with btPoint (4.0, 1.67) and both rulers at 0.2, the bounds
				// start at (0.21, 0.21), with width 4.0 - 0.2 - 0.17 - 0.02 = 3.61 and height 1.67
				// - 0.2 - 0.17 - 0.02 = 1.28.
				graphicsList.Measure.DrawClipBounds=new RectangleF(
					graphicsList.Measure.VrullerWidth+horizontalOffset,
					graphicsList.Measure.HrullerHeight+verticalOffset,
					btPoint.X - graphicsList.Measure.HrullerHeight - verticalScrollWidth - 2*verticalOffset,
					btPoint.Y - graphicsList.Measure.VrullerWidth - horizontalScrollHeight - 2*horizontalOffset
					);
			}
		}
        private void DrawArea_Load(object sender, EventArgs e)
        {
            Console.WriteLine("\n\nCaricamento della schermata iniziale di drawArea.... \n\n");
         }


        #region "Gestione del focus"

              private void objectSelectedFocus()
            {
            
                // Every object is checked, so when several are selected the label ends up with the
                // Testo1 of the last selected one in list order; if none is selected the label
                // keeps its text. GraphicsList is read without a null check, so it must be set
                // before any paint or mouse event.
                int size = this.GraphicsList.Count;

                for (int i = 0; i < size; i++)
                {
                    if (this.GraphicsList[i].Selected == true)
                    {                 
                        
                        Form1.label6.Text = this.GraphicsList[i].Testo1;                         
                    }
                }                
            }


        #endregion

 
        private void ScrollableControl1_Scroll(object sender, ScrollEventArgs e)
        {
            // Writes the scroll orientation, type, new value and old value to the console, then
            // shows a message box titled "Scroll Event" built from this builder.
            StringBuilder msg = new StringBuilder();
            
            System.Console.WriteLine("{0} = {1}", "ScrollOrientation",
                e.ScrollOrientation);
            System.Console.WriteLine("{0} = {1}", "Type", e.Type);
            System.Console.WriteLine("{0} = {1}", "NewValue", e.NewValue);
            System.Console.WriteLine("{0} = {1}", "OldValue", e.OldValue);

            MessageBox.Show(msg.ToString(), "Scroll Event");
        }
	}
}
