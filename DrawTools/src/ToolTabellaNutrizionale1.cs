/*
 * A drawing tool that places a NomeArticolo object on a DrawArea with a mouse click, using
 * settings held in static fields. Callers set those fields through the Set methods before a click.
 * Every instance and every click reads the same shared values, so a change applies to the next
 * object placed. Dragging with the left button held moves a handle of the first object in
 * GraphicsList.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DrawTools
{
    public class ToolTabellaNutrizionale1 : ToolObject
    {
		/// <summary>
		/// These static values are shared by every instance and are read at click time to build the
		/// new object.
		/// </summary>
		public static int altez = 0;
		public static int larg = 0;
		public static float gra = 1;
		public static float gra2 = 1;
		public static int ff = 12;
		public static int gg = 0;
		public static int tipo = 1;

		/// <summary>
		/// Defaults to "NO" and is only stored and returned by this class.
		/// </summary>
		public static string blocco = "NO";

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

		public static string _nome1;
		public static void SetNome1(string id)
		{
			_nome1 = id;
		}
		public static string GetNome1()
		{
			return _nome1;
		}

		public static string imm;
		public static void SetImm(string im)
		{
			imm = im;
		}
		public static string GetImm()

		{
			return imm;
		}

		public ToolTabellaNutrizionale1() 
        {
            Cursor = new Cursor(GetType(), "Rectangle.cur");
        }

        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
			System.Console.WriteLine("Nome 1 in toolText1: " + _nome1);
			// The new object spans one pixel from the click point and takes _nome1 and the current
			// static settings; gg and tipo have no Set method here, so they stay 0 and 1 unless
			// assigned directly.
			AddNewObject(drawArea, new NomeArticolo (e.X, e.Y, (e.X + 1), (e.Y + 1), _nome1, altez, larg, gra, gra2, ff, gg, tipo));
			System.Console.WriteLine("%%%%%%%%%%%%%%%%%Selezionato: " + _nome1);
		}

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
		{

			drawArea.Cursor = Cursor;
			if (e.Button == MouseButtons.Left)
			{
				Point point = new Point(e.X, e.Y);
				// Runs only while the left button is held: handle 5 of GraphicsList[0] follows the
				// pointer, and Refresh repaints the area.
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
