/*
 * Deletes the selected drawing objects and, when a field name is shown in Form1.label6, passes
 * that name on to clean up after the field; it also rebuilds objects from a fixed-width coordinate
 * text file. cancellaSelezione acts only when GraphicsList.DeleteSelection returns true: it marks
 * the drawing area dirty, repaints, calls SetBlocco("NO") on the tool class whose field name
 * matches, then calls ImpostaBlocco.imposta and PuliziaFile.pulisci, and clears label6. cancella
 * parses each line of the file into columns and adds a Peso object through AddNewObject for code
 * "01". The methods share only static members of Form1: label6, drawArea and comboBox1.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;

using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;

namespace DrawTools
{
    class CancellaCampiClick
    {


        public void cancellaSelezione()
        {

            // Read before the Refresh below, because a repaint can overwrite label6
            // (Tracciabilita9.Draw writes GraphicsList.selezionato into it), and the name must be
            // the one shown before deletion.
            String te = DrawTools.Form1.label6.Text; //informazioni elemento selezionato

            Console.WriteLine("Avviare la cancellazione dell'oggetto!!!!");
            // When DeleteSelection returns false nothing else happens: no repaint, no SetBlocco
            // call, no file cleanup, and label6 keeps its text.
            if (!(Form1.drawArea.GraphicsList.DeleteSelection()))
            {

            }
            else
            {
                Form1.drawArea.SetDirty();
                Form1.drawArea.Refresh();

                Console.WriteLine("Avvio della pulizia del file");
                if (te.Length > 1)
                {
                    Console.WriteLine("***********************");
                    Console.WriteLine("Il campo letto: " + te);
                    Console.WriteLine("***********************");

                    // Each test is an exact, case-sensitive match, and the names are all distinct,
                    // so at most one SetBlocco call runs. For example, "Tracciabilita 9" reaches
                    // only ToolTracciabilita9.SetBlocco("NO"). A name that matches none of them
                    // still goes on to imposta and pulisci below.
                    if (te.Equals("Data Scadenza"))
                    {
                        ToolDataScadenza.SetBlocco("NO");
                    }

                    if (te.Equals("Data Confezione"))
                    {
                        ToolDataConfezione.SetBlocco("NO");
                    }

                    if (te.Equals("PESO"))
                    {
                        ToolPeso.SetBlocco("NO");
                    }

                    if (te.Equals("TARA"))
                    {
                        ToolTara.SetBlocco("NO");
                    }

                    if (te.Equals("PREZZO"))
                    {
                        ToolPrezzo.SetBlocco("NO");
                    }

                    if (te.Equals("IMPORTO"))
                    {
                        ToolImporto.SetBlocco("NO");
                    }

                    if (te.Equals("Nome Operatore"))
                    {
                        ToolNomeOperatore.SetBlocco("NO");
                    }

                    if (te.Equals("Nome Articolo"))
                    {
                        ToolNomeArticolo.SetBlocco("NO");
                    }

                    if (te.Equals("Tracciabilita 1"))
                    {
                        ToolTracciabilita1.SetBlocco("NO");
                    }

                    if (te.Equals("Tracciabilita 2"))
                    {
                        ToolTracciabilita2.SetBlocco("NO");
                    }

                    if (te.Equals("Tracciabilita 3"))
                    {
                        ToolTracciabilita3.SetBlocco("NO");
                    }

                    if (te.Equals("Tracciabilita 4"))
                    {
                        ToolTracciabilita4.SetBlocco("NO");
                    }

                    if (te.Equals("Tracciabilita 5"))
                    {
                        ToolTracciabilita5.SetBlocco("NO");
                    }

                    if (te.Equals("Tracciabilita 6"))
                    {
                        ToolTracciabilita6.SetBlocco("NO");
                    }

                    if (te.Equals("Tracciabilita 7"))
                    {
                        ToolTracciabilita7.SetBlocco("NO");
                    }

                    if (te.Equals("Tracciabilita 8"))
                    {
                        ToolTracciabilita8.SetBlocco("NO");
                    }

                    if (te.Equals("Tracciabilita 9"))
                    {
                        ToolTracciabilita9.SetBlocco("NO");
                    }

                    if (te.Equals("Tracciabilita 10"))
                    {
                        ToolTracciabilita10.SetBlocco("NO");
                    }

                    if (te.Equals("BarCode"))
                    {
                        ToolBarCode.SetBlocco("NO");
                    }

                    if (te.Equals("Data"))
                    {
                        ToolData.SetBlocco("NO");
                    }

                    if (te.Equals("Ora"))
                    {
                        ToolOra.SetBlocco("NO");
                    }

                    if (te.Equals("Intestazione Linea 1"))
                    {
                        ToolIntestazione1.SetBlocco("NO");
                    }

                    if (te.Equals("Intestazione Linea 2"))
                    {
                        ToolIntestazione2.SetBlocco("NO");
                    }

                    if (te.Equals("Intestazione Linea 3"))
                    {
                        ToolIntestazione3.SetBlocco("NO");
                    }

                    if (te.Equals("Intestazione Linea 4"))
                    {
                        ToolIntestazione4.SetBlocco("NO");
                    }

                    if (te.Equals("Intestazione Linea 5"))
                    {
                        ToolIntestazione5.SetBlocco("NO");
                    }

                    if (te.Equals("DataStrConfezione"))
                    {
                        ToolDataStrConfezione.SetBlocco("NO");
                    }

                    if (te.Equals("DataStrScadenza"))
                    {
                        ToolDataStrScadenza.SetBlocco("NO");
                    }

                    if (te.Equals("Ingredienti"))
                    {
                        ToolIngredienti.SetBlocco("NO");
                    }

                    if (te.Equals("Nome Articolo 2"))
                    {
                        ToolNomeArticolo2.SetBlocco("NO");
                    }

                    if (te.Equals("Cod Articolo"))
                    {
                        ToolCodArticolo.SetBlocco("NO");
                    }

                    if (te.Equals("Lotto"))
                    {
                        ToolLotto.SetBlocco("NO");
                    }

                    if (te.Equals("Data Lotto"))
                    {
                        ToolDataLotto.SetBlocco("NO");
                    }

                    if (te.Equals("Testo"))
                    {
                        ToolTesto.SetBlocco("NO");
                    }

                    if (te.Equals("Tabella Nutrizionale 1"))
                    {
                        ToolTabellaNutrizionale1.SetBlocco("NO");
                    }

                    if (te.Equals("Tabella Nutrizionale 2"))
                    {
                        ToolTabellaNutrizionale2.SetBlocco("NO");
                    }

                    if (te.Equals("Tabella Nutrizionale 3"))
                    {
                        ToolTabellaNutrizionale3.SetBlocco("NO");
                    }

                    if (te.Equals("Tabella Nutrizionale 4"))
                    {
                        ToolTabellaNutrizionale4.SetBlocco("NO");
                    }

                    if (te.Equals("Tabella Nutrizionale 5"))
                    {
                        ToolTabellaNutrizionale5.SetBlocco("NO");
                    }

                    if (te.Equals("Tabella Nutrizionale 6"))
                    {
                        ToolTabellaNutrizionale6.SetBlocco("NO");
                    }

                    if (te.Equals("Tabella Nutrizionale 7"))
                    {
                        ToolTabellaNutrizionale7.SetBlocco("NO");
                    }

                    if (te.Equals("Tabella Nutrizionale 8"))
                    {
                        ToolTabellaNutrizionale8.SetBlocco("NO");
                    }

                    if (te.Equals("Tabella Nutrizionale 9"))
                    {
                        ToolTabellaNutrizionale9.SetBlocco("NO");
                    }

                    if (te.Equals("Tabella Nutrizionale 10"))
                    {
                        ToolTabellaNutrizionale10.SetBlocco("NO");
                    }

                    /***************PULISCI IL FILE*****************************/
                    ImpostaBlocco ib = new ImpostaBlocco();
                    // Runs after the matching SetBlocco call, and pulisci runs after imposta; both
                    // receive the same label text.
                    ib.imposta(te);

                    PuliziaFile pf = new PuliziaFile();
                    pf.pulisci(te);
                }
                // Cleared whenever a deletion took place, even when the name was too short for
                // cleanup, so a repeated delete with nothing newly drawn skips the cleanup branch.
                Form1.label6.Text = "";
            }
        }

        /// <summary>
        /// The argument is only logged; the work depends entirely on the contents of the file.
        /// </summary>
        public void cancella(String te)
        {

            Console.WriteLine("Elemento da eliminare: " + te);

            Console.WriteLine("Lettura delle coordinate del campo: " + te);
            // The whole file is read at once; a missing file makes File.ReadAllLines throw before
            // any object is added.
            string[] lines = System.IO.File.ReadAllLines("C:\\WaageEtichetta - Dati\\WriteLines.txt");

            Console.WriteLine("******** Stampo il file da aprire per le coordinate ****");
            // Buffer sizes match the column widths: code 2, x 4, y 4, font 3, then two 4-wide
            // fields and a final field copied with 3 characters into a 4-character buffer.
            char[] c = new char[2];
            char[] c1 = new char[4];
            char[] c2 = new char[4];

            char[] c3 = new char[3];

            char[] c4 = new char[4];
            char[] c5 = new char[4];
            char[] c6 = new char[4];

            StringBuilder riga = new StringBuilder();


            // Each line is fixed-width: columns 0-1 code, 2-5 x, 6-9 y, 10-12 font, 13-16, 17-20
            // and 21-23. A line shorter than these columns makes CopyTo throw, and a non-digit in
            // a numeric field makes Convert.ToInt32 throw.
            for (int i = 0; i < lines.Length; i++)
            {

                riga.Clear();
                riga.Append(lines[i]);

                // The code is copied before any dash is replaced, so it keeps its raw characters.
                riga.CopyTo(0, c, 0, 2);
                // Replace works on the whole builder, turning every '-' into '0' so the numeric
                // fields parse; for example, an x field of "-120" becomes "0120", which gives 120.
                riga = riga.Replace("-", "0");
                string l = new string(c);

                riga.CopyTo(2, c1, 0, 4);
                riga = riga.Replace("-", "0");
                int x1 = Convert.ToInt32(new string(c1));

                riga.CopyTo(6, c2, 0, 4);
                int y1 = Convert.ToInt32(new string(c2));

                riga.CopyTo(10, c3, 0, 3);

                riga = riga.Replace("-", "0");

                // The raw three characters, not their integer value, are what controlloFont1
                // receives below.
                string font = new string(c3);

                int f1 = Convert.ToInt32(new string(c3));

                riga.CopyTo(13, c4, 0, 4);
                riga = riga.Replace("-", "0");
                string gr = new string(c4);
                int gr1 = Convert.ToInt32(new string(c4));

                riga.CopyTo(17, c5, 0, 4);
                riga = riga.Replace("-", "0");
                string gra = new string(c5);
                int gra1 = Convert.ToInt32(new string(c5));

                riga.CopyTo(21, c6, 0, 3);    //Tipologia carattere 1 o 2
                riga = riga.Replace("-", "0");
                string tipo = new string(c6);
                int tipo1 = Convert.ToInt32(new string(c6));

                // The name stays "0" unless the code matches.
                string a = "0";

                // Only code "01" with both coordinates non-zero creates an object; every other
                // line is parsed and skipped.
                if ((l.Equals("01") && (x1 != 0) && (y1 != 0)))
                {

                    a = "PESO";
                    // The static DrawObject.lastTesto1 is set before the object is built.
                    DrawTools.DrawObject.lastTesto1 = a;
                    ControlloFont cft = new ControlloFont();
                    string ritorno = cft.controlloFont1(font, a);

                    // check receives the selected index of comboBox1 together with three "0000"
                    // strings. From the returned array, ret[0] and ret[1] are parsed as doubles
                    // with the current culture and narrowed to float, while ret[2] through ret[6]
                    // are parsed as ints.
                    string[] ret = cft.check(a, ritorno, Form1.comboBox1.SelectedIndex, "0000", "0000", "0000");

                    // x1 + 1 and y1 + 1 fill the second corner arguments, so the corner lies one
                    // pixel from the start point; the sizes and scales come from ret.
                    AddNewObject(Form1.drawArea, new DrawTools.Peso(x1, y1, x1 + 1, y1 + 1, a, System.Convert.ToInt32(ret[3]), System.Convert.ToInt32(ret[4]), (float)System.Convert.ToDouble(ret[0]), (float)System.Convert.ToDouble(ret[1]), System.Convert.ToInt32(ret[2]), System.Convert.ToInt32(ret[5]), System.Convert.ToInt32(ret[6])));

                }


            }

        }



        /// <summary>
        /// Unselects everything first, so the new object ends up as the only selected one. The area
        /// then takes mouse capture, repaints, and is marked dirty.
        /// </summary>
        protected void AddNewObject(DrawArea drawArea, DrawObject o)
        {
            drawArea.GraphicsList.UnselectAll(); // Unselect all other objects
            o.Selected = true;
            drawArea.GraphicsList.Add(o);
            drawArea.Capture = true;
            drawArea.Refresh();
            drawArea.SetDirty();
        }


    }



}
