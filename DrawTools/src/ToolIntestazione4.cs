/*
 * Provides a drawing tool that creates an Intestazione4 object at the point where the mouse is
 * pressed on a DrawArea. The object's settings come from public static fields with static setters
 * and getters, so all instances of the tool share them, and callers must set them before the
 * click. OnMouseDown reads those fields, builds the object around the click point and passes it to
 * AddNewObject. OnMouseMove, while the left button is held, moves handle 5 of the first object in
 * the DrawArea's GraphicsList to the pointer and repaints, giving the rubber-band effect.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace DrawTools {
     public class ToolIntestazione4 : ToolObject {
        public static string _nome1;
        public static string imm;
        public static void SetBlocco(string id) {
            blocco = id;
        }
        public static string GetBlocco() {
            return blocco;
        }
        public static int altez = 0;
        public static int larg = 0;
        public static float gra = 1;
        public static float gra2 = 1;
        public static int ff = 12;
        /// <summary>
        /// No setters exist for gg and tipo; they keep these defaults unless the public fields are
        /// written directly.
        /// </summary>
        public static int gg = 0;
        public static int tipo = 1;
        public static string blocco = "NO";
        public static void SetAltez(int id) {
            altez = id;
        }
        public static int GetAltez() {
            return altez;
        }
        public static void SetLarg(int id) {
            larg = id;
        }
        public static int GetLarg() {
            return larg;
        }
        public static void SetGra(float id) {
            gra = id;
        }
        public static float GetGra() {
            return gra;
        }
        public static void SetGra2(float id) {
            gra2 = id;
        }
        public static float GetGra2() {
            return gra2;
        }
        public static void SetFf(int id) {
            ff = id;
        }
        public static int GetFf() {
            return ff;
        }
        public static void SetNome1(string id) {
            _nome1 = id;
        }
        public static string GetNome1() {
            return _nome1;
        }
        public static void SetImm(string im) {
            imm = im;
        }
        public static string GetImm() {
            return imm;
        }
        public ToolIntestazione4() {
            Console.WriteLine("Sono nella classe tool Intestazione11111111111.....");
            // The cursor comes from the Rectangle.cur resource found through this type.
            Cursor = new Cursor(GetType(), "Rectangle.cur");
        }

        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e) {
            Console.WriteLine("Nome 1 in toolText1: "+_nome1);
            // The second point is the click point shifted by one pixel on each axis; the remaining
            // arguments are the current values of the static fields.
            AddNewObject(drawArea, new Intestazione4(e.X, e.Y, e.X + 1, e.Y + 1,_nome1, altez, larg,gra,gra2,ff,gg,tipo));
            Console.WriteLine("%%%%%%%%%%%%%%%%%Selezionato: " + _nome1);
        }

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e) {
            drawArea.Cursor = Cursor;
            // Only a left-button drag changes the drawing, though the cursor is set on every move.
            if (e.Button == MouseButtons.Left) {
                Point point;
                // Set point to cordinates of the mouse
                point = new Point(e.X, e.Y);

                // Collapse rectangle that is being modified to point
                drawArea.GraphicsList[0].MoveHandleTo(point, 5);

                // Refresh drawArea so the rubber band is drawn again.
                drawArea.Refresh();
            }
        }

        /// <summary>
        /// Only repaints the area passed in.
        /// </summary>
        public void aggiorna(DrawArea drawArea) {
            drawArea.Refresh();
        }
    }
}
