/*
 * Drawing tool that places a NomeArticolo field where the mouse is pressed. The field's name,
 * size, scale and font settings come from static fields that other code fills through the paired
 * Set and Get methods. Because the fields are static, every instance of the tool uses the same
 * values. While the left button stays down, moving the mouse drags a handle of the front object in
 * the drawing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

//parametri passati
//nome
//altezza
//largezza
//grassetto
//sottolineato
//granzezza in orizzontale
//grandezza in verticale
//tipo del font
namespace DrawTools
{
    public class ToolCodArticolo : ToolObject
    {
        /// <summary>
        /// Static, so one set of values serves every ToolCodArticolo. Only gg and tipo have no
        /// setter here and keep their initial values unless assigned directly.
        /// </summary>
        public static int altez = 0;
        public static int larg = 0;
        public static float gra = 1;
        public static float gra2 = 1;
        public static int ff = 12;       
        public static int gg = 0;
        public static int tipo = 1;
        public static string _nome1;
        /// <summary>
        /// Starts as "NO" and is only stored and returned by this class; no member here reads it.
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
        //costruttore
        public ToolCodArticolo()
        {
            //cursore del rettangolo
            Cursor = new Cursor(GetType(), "Rectangle.cur");
        }
        /// <summary>
        /// Creates the field at the click point, using the current static values, and adds it
        /// through AddNewObject.
        /// </summary>
        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            Console.WriteLine("Nome 1 in toolText1: "+_nome1);
            AddNewObject(drawArea, new NomeArticolo(e.X, e.Y, e.X + 1, e.Y + 1, _nome1,altez,larg,gra,gra2,ff,gg,tipo));
            Console.WriteLine("%%%%%%%%%%%%%%%%%Selezionato: " + _nome1);
        }
        // capisco se sto muovendo il mouse
        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            // Reapplies the tool's cursor on every move, so the drawing area keeps showing it.
            drawArea.Cursor = Cursor;
            //se sto tenendo premuto il tasto sinistro del mouse 
            if (e.Button == MouseButtons.Left)
            {
                //mi registro il punto nel quale l eseguo
                Point point = new Point(e.X, e.Y);
                //richiamo il metodo in grafics list per spostarla dell indice
                drawArea.GraphicsList[0].MoveHandleTo(point, 5);
                //aggiorno il ricettore
                drawArea.Refresh();
            }
        }
        /// <summary>
        /// Repaints the drawing area, nothing more.
        /// </summary>
        public void aggiorna(DrawArea drawArea)
        {
            drawArea.Refresh();
        }
    }
}
