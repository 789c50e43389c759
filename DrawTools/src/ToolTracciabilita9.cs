/*
 * Implements the placement tool for Tracciabilita9 objects. Static fields, reachable through
 * paired setters and getters, carry the settings for the next object. A click builds a
 * Tracciabilita9 at the mouse position with those settings and hands it to AddNewObject. Mouse
 * movement with the left button down moves handle 5 of the list's first entry and refreshes the
 * view.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DrawTools
{
	//
	// Rappresenta un tool di tipo Tracciabilita9
	//
	public class ToolTracciabilita9 : ToolObject
	{

        /// <summary>
        /// Because these are static, every ToolTracciabilita9 shares them. altez and larg give the
        /// new object's height and width, and gra and gra2 its two scale factors.
        /// </summary>
        public static int altez = 0;
        public static int larg = 0;
        public static float gra = (float)1.0;
        public static float gra2 = (float)1.0;
        public static int ff = 12;
        /// <summary>
        /// gg and tipo have no setters; they hold 0 and 1 unless the public fields are assigned
        /// from outside.
        /// </summary>
        public static int gg = 0;
        public static int tipo = 1;
        public static string _nome1;
        /// <summary>
        /// blocco starts at "NO"; in this class, blocco and imm are only stored and read back
        /// through their accessors.
        /// </summary>
        public static string blocco = "NO";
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

        /// <summary>
        /// The custom cursor is read from the Rectangle.cur resource relative to this type, and
        /// construction throws if it is missing.
        /// </summary>
        public ToolTracciabilita9()
		{
			// Cursore personalizzato
			Cursor = new System.Windows.Forms.Cursor(this.GetType(), "Rectangle.cur");
		}

		//
		// Al click del mouse crea un nuovo oggetto Tracciabilita9 con le dimensioni
		// impostate e lo aggiunge alla lista.
		//
		public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
		{
            Console.WriteLine("Nome 1 in toolText9: " + _nome1);
            // Uses the click point, a point one pixel down and right of it, and the static values
            // current at click time.
            AddNewObject(drawArea, new Tracciabilita9 (e.X, e.Y, e.X+1, e.Y+1,_nome1, altez, larg, gra, gra2, ff, gg, tipo));
            Console.WriteLine("%%%%%%%%%%%%%%%%%Selezionato: " + _nome1);
        }

		//
		// Durante il movimento del mouse sposta l'handle 5 del primo oggetto
		// della lista.
		//
		public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
		{
			// Cursore personalizzato
			drawArea.Cursor = this.Cursor;
			if (e.Button == MouseButtons.Left)
			{
				Point point = new Point(e.X, e.Y);

				// Each left-button move sends the pointer to handle 5 of the object at index 0 of
				// the list, followed by a repaint.
				drawArea.GraphicsList[0].MoveHandleTo(point, 5);
				drawArea.Refresh();
			}

		}
        //
        //FUNZIONE PER AGGIORNARE L'AREA DI DISEGNO
        //
        public void aggiorna(DrawArea drawArea)
        {
            // Public helper that only triggers a repaint of the area.
            drawArea.Refresh();
        }

    }

}
