/*
 * Clears the lock flag of one label field. The name in s is compared with a fixed list of field
 * names, and the tool class for the matching field has its static SetBlocco called with "NO". A
 * name outside the list only produces the console line and changes nothing.
 */
using System;

namespace DrawTools
{
    class ImpostaBlocco
    {
        /// <summary>
        /// Each test uses string.Equals, an exact and case-sensitive ordinal match, so "peso" or
        /// "PESO " match nothing. The tests are separate ifs rather than else-if, but no two listed
        /// names are equal, so one call changes at most one tool. A null s throws
        /// NullReferenceException at the first Equals, after the console line has been written.
        /// </summary>
        public void imposta(String s)
        {
            Console.WriteLine("Il parametro da modificare è: " + s);
            if (s.Equals("PESO")) {
                ToolPeso.SetBlocco("NO");
            }

            if (s.Equals("TARA")) {
                ToolTara.SetBlocco("NO");
            }

            if (s.Equals("PREZZO")) {
                ToolPrezzo.SetBlocco("NO");
            }

            if (s.Equals("IMPORTO")) {
                ToolImporto.SetBlocco("NO");
            }

            if (s.Equals("NomeOperatore")) {
                ToolNomeOperatore.SetBlocco("NO");
            }

            if (s.Equals("DataConfezione")) {
                ToolDataConfezione.SetBlocco("NO");
            }

            if (s.Equals("DataScadenza")) {
                ToolDataScadenza.SetBlocco("NO");
            }

            if (s.Equals("NomeArticolo")) {
                ToolNomeArticolo.SetBlocco("NO");
            }
            // Because Equals compares whole strings, this stays apart from "NomeArticolo" above,
            // so the two item-name fields are unlocked separately.
            if (s.Equals("NomeArticolo 2"))
            {
                ToolNomeArticolo2.SetBlocco("NO");
            }

            if (s.Equals("Cod Articolo")) {
                ToolCodArticolo.SetBlocco("NO");
            }

            if (s.Equals("Lotto")) {
                ToolLotto.SetBlocco("NO");
            }

            if (s.Equals("Testo")) {
                ToolTesto.SetBlocco("NO");
            }

            if (s.Equals("Data Lotto")) {
                ToolDataLotto.SetBlocco("NO");
            }

            // The order of these checks does not matter. "Tabella Nutrizionale 1" cannot match
            // "Tabella Nutrizionale 10" because whole strings are compared, so placing 10 before 2
            // changes nothing.
            if (s.Equals("Tabella Nutrizionale 1"))
            {
                ToolTabellaNutrizionale1.SetBlocco("NO");
            }

            if (s.Equals("Tabella Nutrizionale 10"))
            {
                ToolTabellaNutrizionale10.SetBlocco("NO");
            }

            if (s.Equals("Tabella Nutrizionale 2"))
            {
                ToolTabellaNutrizionale2.SetBlocco("NO");
            }

            if (s.Equals("Tabella Nutrizionale 3"))
            {
                ToolTabellaNutrizionale3.SetBlocco("NO");
            }

            if (s.Equals("Tabella Nutrizionale 4"))
            {
                ToolTabellaNutrizionale4.SetBlocco("NO");
            }

            if (s.Equals("Tabella Nutrizionale 5"))
            {
                ToolTabellaNutrizionale5.SetBlocco("NO");
            }

            if (s.Equals("Tabella Nutrizionale 6"))
            {
                ToolTabellaNutrizionale6.SetBlocco("NO");
            }

            if (s.Equals("Tabella Nutrizionale 7"))
            {
                ToolTabellaNutrizionale7.SetBlocco("NO");
            }

            if (s.Equals("Tabella Nutrizionale 8"))
            {
                ToolTabellaNutrizionale8.SetBlocco("NO");
            }

            if (s.Equals("Tabella Nutrizionale 9"))
            {
                ToolTabellaNutrizionale9.SetBlocco("NO");
            }

            // The ten traceability names, numbered 1 to 10, each map to their own tool class.
            // "Tracciabilita 1" and "Tracciabilita 10" stay distinct for the same whole-string
            // reason.
            if (s.Equals("Tracciabilita 1"))
            {
                ToolTracciabilita1.SetBlocco("NO");
            }
            if (s.Equals("Tracciabilita 2"))
            {
                ToolTracciabilita2.SetBlocco("NO");
            }
            if (s.Equals("Tracciabilita 3"))
            {
                ToolTracciabilita3.SetBlocco("NO");
            }
            if (s.Equals("Tracciabilita 4"))
            {
                ToolTracciabilita4.SetBlocco("NO");
            }
            if (s.Equals("Tracciabilita 5"))
            {
                ToolTracciabilita5.SetBlocco("NO");
            }
            if (s.Equals("Tracciabilita 6"))
            {
                ToolTracciabilita6.SetBlocco("NO");
            }
            if (s.Equals("Tracciabilita 7"))
            {
                ToolTracciabilita7.SetBlocco("NO");
            }
            if (s.Equals("Tracciabilita 8"))
            {
                ToolTracciabilita8.SetBlocco("NO");
            }
            if (s.Equals("Tracciabilita 9"))
            {
                ToolTracciabilita9.SetBlocco("NO");
            }
            if (s.Equals("Tracciabilita 10"))
            {
                ToolTracciabilita10.SetBlocco("NO");
            }

            if (s.Equals("Data")) {
                ToolData.SetBlocco("NO");
            }

            if (s.Equals("BarCode")) {
                ToolBarCode.SetBlocco("NO");
            }

            if (s.Equals("Ora")) {
                ToolOra.SetBlocco("NO");
            }

            // The header names take the form "Intestazione Linea N" while the tool classes are
            // named ToolIntestazioneN, so the string passed in must contain the word Linea.
            if (s.Equals("Intestazione Linea 1")) {
                ToolIntestazione1.SetBlocco("NO");
            }

            if (s.Equals("Intestazione Linea 2")) {
                ToolIntestazione2.SetBlocco("NO");
            }

            if (s.Equals("Intestazione Linea 3")) {
                ToolIntestazione3.SetBlocco("NO");
            }

            if (s.Equals("Intestazione Linea 4")) {
                ToolIntestazione4.SetBlocco("NO");
            }

            if (s.Equals("Intestazione Linea 5")) {
                ToolIntestazione5.SetBlocco("NO");
            }

            // DataStrConfezione and DataStrScadenza are separate entries from DataConfezione and
            // DataScadenza and unlock different tools.
            if (s.Equals("DataStrConfezione")) {
                ToolDataStrConfezione.SetBlocco("NO");
            }
            if (s.Equals("DataStrScadenza")) {
                ToolDataStrScadenza.SetBlocco("NO");
            }
            // This is the last check, and with no match no tool's flag is touched.
            if (s.Equals("Ingredienti"))
            {
                ToolIngredienti.SetBlocco("NO");
            }
        }
    }
}
