/*
 * Tool that, on mouse down, adds a new NomeArticolo built from the pointer position and from
 * static settings that other code sets through the paired Set and Get methods. These statics are
 * shared by every instance. While the left button is held, each mouse move drags handle 5 of the
 * first object in the drawing area's list to the pointer and repaints.
 */
using System;

using System.Windows.Forms;
using System.Windows;
using System.Drawing;

namespace DrawTools
{
	public class ToolTabellaNutrizionale4 : ToolObject
	{
		public static string blocco = "NO";
        public static int altez = 0;
		public static int larg = 0;
        
		public static int ff = 12;
		public static int gg = 0;
		public static int tipo = 1;
		public static float gra = 1f;
		public static float gra2 = 1f;
		public static string _nome1;
        public static string imm;
		
		public static void SetBlocco(string id)
		{
			blocco = id;
		}
		public static string GetBlocco()
		{
			return blocco;
		}

		public static void SetAltez(int id)
		{
			altez = id;
		}
		public static int GetAltez()
		{
			return altez;
		}

		public static void SetLarg(int id)
		{
			larg = id;
		}
		public static int GetLarg()
		{
			return larg;
		}

		public static void SetGra(float id)
		{
			gra = id;
		}
		public static float GetGra()
		{
			return gra;
		}


		public static void SetGra2(float id)
		{
			gra2 = id;
		}
		public static float GetGra2()
		{
			return gra2;
		}


		public static void SetFf(int id)
		{
			ff = id;
		}
		public static int GetFf()
		{
			return ff;
		}

		public static void SetNome1(string id)
		{
			_nome1 = id;
		}
		public static string GetNome1()
		{
			return _nome1;
		}


		public static void SetImm(string im)
		{
			imm = im;
		}
		public static string GetImm()
		{
			return imm;
		}


		public ToolTabellaNutrizionale4()
		{
			// Loads the cursor from the embedded resource "Rectangle.cur" scoped to this type's
			// namespace.
			this.Cursor = new Cursor(GetType(), "Rectangle.cur");
		}

		public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
		{
			Console.WriteLine("Nome 1 in toolText1: " + _nome1);
			// The object starts as a one-unit box at the pointer, and its name, sizes, scales and
			// style are taken from the statics at the moment of the click.
			AddNewObject(drawArea, new NomeArticolo(e.X, e.Y, e.X+1, e.Y+1, _nome1,altez,larg,gra,gra2,ff,gg,tipo));
			Console.WriteLine("%%%%%%%%%%%%%%%%%Selezionato: " + _nome1);	
		}

		public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
		{
			
			drawArea.Cursor = this.Cursor;

			if (e.Button == MouseButtons.Left)
			{
				Point p = new Point(e.X, e.Y);
				
				// Handle 5 is the bottom-right corner in the draw objects shown, so the drag
				// resizes from that corner.
				drawArea.GraphicsList[0].MoveHandleTo(p, 5);
				drawArea.Refresh();
			}
		}


		public void aggiorna(DrawArea drawArea)
		{
		    
            drawArea.Refresh();
        }
		
	}
}
