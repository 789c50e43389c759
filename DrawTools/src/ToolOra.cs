/*
 * Places an Ora at the mouse-down point from static settings shared by every ToolOra and set
 * through the static setters beforehand. While the left button is held, it forwards each pointer
 * position to the object at index 0 of the drawing area's list. blocco has its own setter and
 * getter, starts as "NO", and is not passed to the new object.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace DrawTools
{    
	public class ToolOra : DrawTools.ToolObject {

		public static int altez=0;
		public static int larg=0;
		public static float gra =1f;
		public static float gra2=1f;
		public static int ff=12;
		public static int gg=0;
		public static string _nome1;
		public static string imm;

		        //metodi di accesso alla variabili 
		        public static void SetBlocco(String id)
				{blocco = id;
				}  
				public static String GetBlocco()
				{return blocco;
				} 
				        //metodi di accesso alla variabili 
		        public static void SetAltez(int id)
				{ altez = id;
				} 
				public static int GetAltez()
				{return altez;
				}
		        
		        public static void SetLarg(int id)
				{larg=id;
				}
				public static int GetLarg()
				{return larg;
				}
		        
		        public static void SetGra(float id)
				{gra = id;
				}
				public static float GetGra()
				{return gra;
				} 
		        
		        public static void SetGra2(float id)
				{gra2 = id;
				}
				public static float GetGra2()
				{return gra2;
				}
		        
		        public static void SetFf(int id)
				{ff = id;
				}
				public static int GetFf()
				{return ff;
				}
		        
		        public static void SetNome1(String id)
				{ _nome1= id;
				}
				public static String GetNome1()
				{return _nome1;
				} 
				
				public static void SetImm(String im)
				{ imm= im;
				}
				public static String GetImm()
				{return imm;
				}
				
		
				public static int tipo =1;
		/// <summary>
		/// Shared by all instances; it holds "NO" until SetBlocco changes it.
		/// </summary>
		public static string blocco="NO";

		public ToolOra() {
			// The cursor is loaded from a "Rectangle.cur" resource found relative to this type's
			// namespace.
			Cursor = new Cursor(GetType(), "Rectangle.cur");
			
		}
		
		public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e) {
			
			
			Console.WriteLine("Nome 1 in Tara: "+_nome1);
			// The new object receives the click point, that point plus one pixel, and the static
			// settings as they are at the moment of the click, so later setter calls do not affect
			// it.
			AddNewObject(drawArea, new Ora(e.X, e.Y, e.X + 1, e.Y + 1,_nome1, altez, larg,gra ,gra2, ff, gg, tipo));
			Console.WriteLine("%%%%%%%%%%%%%%%%%Selezionato: "+_nome1);
		}
		
		public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e) {
			drawArea.Cursor = Cursor;
			// if left button pressed, modify last control (size/shape changes as mouse moves)
			if (e.Button == MouseButtons.Left ) {
				Point point = new Point(e.X, e.Y);
				// Each mouse move with the left button down sends the pointer to handle 5 of the
				// object at index 0 and repaints.
				drawArea.GraphicsList[0].MoveHandleTo(point, 5);
				drawArea.Refresh();
			}
		}
		
		
		public void aggiorna(DrawArea drawArea)
		{
			
			drawArea.Refresh();
		}
	}
	    
}
