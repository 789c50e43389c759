/*
 * Converts between three kinds of font identifiers: the text labels a user picks, three-digit font
 * codes and list positions. It also turns a code into a six-number parameter array and rewrites a
 * three-character barcode field in a fixed-layout text file. The methods share no state, and none
 * calls another. Each lookup is a run of independent equality checks over a default, so any
 * unmatched input falls back to that default. A component named "BarCode" skips the lookup and
 * gets a fixed answer instead.
 */
using System;
using System.IO;
using System.Text;

namespace DrawTools
{
    partial class ControlloFont
    {
        /// <summary>
        /// Returns the three-digit code for a font label. An unknown label gives "001", and a
        /// "BarCode" component always gives "200" whatever the label.
        /// </summary>
        public string controlloFont(string sel, string componente)
        {
            string font = "001";
            if (!(componente == "BarCode"))
            {
                // These checks are not chained with else, so every one runs. The labels are all
                // different, so at most one can match. Equals compares ordinally and is
                // case-sensitive, so the spacing inside a label must match exactly. sel must be
                // non-null here.
                if (sel.Equals("ARIAL 12       1x1   1,8 mm.")) { font = "001"; }
                if (sel.Equals("ARIAL 16       1x1   2,2 mm.")) { font = "003"; }
                if (sel.Equals("ARIAL 20       1x1   2,7 mm.")) { font = "005"; }
                if (sel.Equals("ARIAL 12       1x2   3,6 mm.")) { font = "006"; }
                if (sel.Equals("8x14 - 3x3")) { font = "007"; }
                if (sel.Equals("ARIAL 12       2x2   3,6 mm.")) { font = "010"; }
                if (sel.Equals("ARIAL 16       1x2   4,4 mm.")) { font = "011"; }
                if (sel.Equals("ARIAL 16       2x2   4,4 mm.")) { font = "012"; }
                if (sel.Equals("ARIAL 20       1x2   5,4 mm.")) { font = "013"; }
                if (sel.Equals("ARIAL 20       2x2   5,4 mm.")) { font = "014"; }
                if (sel.Equals("ARIAL BOLD 12  1x1   1,8 mm.")) { font = "015"; }
                if (sel.Equals("ARIAL BOLD 16  1x1   2,2 mm.")) { font = "020"; }
                if (sel.Equals("ARIAL BOLD 12  1x2   3,6 mm.")) { font = "030"; }
                if (sel.Equals("ARIAL BOLD 12  2x2   3,6 mm.")) { font = "031"; }
                if (sel.Equals("ARIAL BOLD 16  1x2   4,4 mm.")) { font = "032"; }
                if (sel.Equals("15x25 - 2x1")) { font = "033"; }
                if (sel.Equals("ARIAL BOLD 20  1x2   8,1 mm.")) { font = "042"; }
                if (sel.Equals("ARIAL BOLD 20  1x1   5,4 mm.")) { font = "041"; }
                if (sel.Equals("ARIAL BOLD 16  2x2   4,4 mm.")) { font = "040"; }
            }
            else
            {
                font = "200";
            }

            return font;
        }

        /// <summary>
        /// Does the reverse of controlloFont, turning a code back into its label. An unknown code
        /// gives "Font1", and a "BarCode" component always gets the ARIAL 12 1x1 label.
        /// </summary>
        public string controlloFont1(string sel, string componente)
        {
            string font = "Font1";
            if (!(componente == "BarCode"))
            {
                if (sel.Equals("001")) { font = "ARIAL 12       1x1   1,8 mm."; }
                if (sel.Equals("003")) { font = "ARIAL 16       1x1   2,2 mm."; }
                if (sel.Equals("005")) { font = "ARIAL 20       1x1   2,7 mm."; }
                if (sel.Equals("006")) { font = "ARIAL 12       1x2   3,6 mm."; }
                if (sel.Equals("007")) { font = "8x14 - 3x3"; }
                if (sel.Equals("010")) { font = "ARIAL 12       2x2   3,6 mm."; }
                if (sel.Equals("011")) { font = "ARIAL 16       1x2   4,4 mm."; }
                if (sel.Equals("012")) { font = "ARIAL 16       2x2   4,4 mm."; }
                if (sel.Equals("013")) { font = "ARIAL 20       1x2   5,4 mm."; }
                if (sel.Equals("014")) { font = "ARIAL 20       2x2   5,4 mm."; }
                if (sel.Equals("015")) { font = "ARIAL BOLD 12  1x1   1,8 mm."; }
                if (sel.Equals("020")) { font = "ARIAL BOLD 16  1x1   2,2 mm."; }
                if (sel.Equals("030")) { font = "ARIAL BOLD 12  1x2   3,6 mm."; }
                if (sel.Equals("031")) { font = "ARIAL BOLD 12  2x2   3,6 mm."; }
                if (sel.Equals("032")) { font = "ARIAL BOLD 16  1x2   4,4 mm."; }
                if (sel.Equals("033")) { font = "15x25 - 2x1"; }
                // Codes "034" and "035" share labels with "031" and "032". Sending "034" through
                // here and then through controlloFont therefore gives back "031".
                if (sel.Equals("034")) { font = "ARIAL BOLD 12  2x2   3,6 mm."; }
                if (sel.Equals("035")) { font = "ARIAL BOLD 16  1x2   4,4 mm."; }
                if (sel.Equals("040")) { font = "ARIAL BOLD 16  2x2   4,4 mm."; }
                if (sel.Equals("041")) { font = "ARIAL BOLD 20  1x1   5,4 mm."; }
                if (sel.Equals("042")) { font = "ARIAL BOLD 20  1x2   8,1 mm."; }
            }
            else
            {
                font = "ARIAL 12       1x1   1,8 mm.";
            }
            return font;
        }

        /// <summary>
        /// Maps a list position to a code. For example, 4 gives "010". Any position outside 0 to
        /// 16, negative ones included, gives "001". Codes "007" and "033" have no position here.
        /// </summary>
        public string controllo(int sel)
        {
            string font = "001";
            if (sel == 0) { font = "001"; }
            if (sel == 1) { font = "003"; }
            if (sel == 2) { font = "005"; }
            if (sel == 3) { font = "006"; }
            if (sel == 4) { font = "010"; }
            if (sel == 5) { font = "011"; }
            if (sel == 6) { font = "012"; }
            if (sel == 7) { font = "013"; }
            if (sel == 8) { font = "014"; }
            if (sel == 9) { font = "015"; }
            if (sel == 10) { font = "020"; }
            if (sel == 11) { font = "030"; }
            if (sel == 12) { font = "031"; }
            if (sel == 13) { font = "032"; }
            if (sel == 14) { font = "040"; }
            if (sel == 15) { font = "041"; }
            if (sel == 16) { font = "042"; }
            return font;
        }

        /// <summary>
        /// Builds a six-element parameter array from a code. Slots that are not set keep the int
        /// default of 0, so slot 5 is always 0. Slots 3 and 4 are 10 only for "001".
        /// </summary>
        public int[] letturaFont(string let)
        {
            int[] let_font = new int[6];
            if (let.Equals("001")) { let_font[0] = 1; let_font[1] = 1; let_font[2] = 10; let_font[3] = 10; let_font[4] = 10; let_font[5] = 0; }
            if (let.Equals("002")) { let_font[0] = 1; let_font[1] = 2; let_font[2] = 10; let_font[5] = 0; }
            if (let.Equals("003")) { let_font[0] = 2; let_font[1] = 1; let_font[2] = 10; let_font[5] = 0; }
            if (let.Equals("004")) { let_font[0] = 2; let_font[1] = 2; let_font[2] = 10; let_font[5] = 0; }
            if (let.Equals("005")) { let_font[0] = 3; let_font[1] = 3; let_font[2] = 10; let_font[5] = 0; }
            if (let.Equals("006")) { let_font[0] = 1; let_font[1] = 1; let_font[2] = 14; let_font[5] = 0; }
            if (let.Equals("007")) { let_font[0] = 1; let_font[1] = 2; let_font[2] = 14; let_font[5] = 0; }
            // This else belongs only to the "008" check. For any code other than "008", it sets 1,
            // 1, 10 unless the code is one of "001" to "007". For example, "012" gives
            // {1,1,10,0,0,0}.
            if (let.Equals("008")) { let_font[0] = 2; let_font[1] = 2; let_font[2] = 14; let_font[5] = 0; }
            else if (!(let.Equals("001") || let.Equals("002") || let.Equals("003") || let.Equals("004") || let.Equals("005") || let.Equals("006") || let.Equals("007"))) { let_font[0] = 1; let_font[1] = 1; let_font[2] = 10; let_font[5] = 0; }
            return let_font;
        }

        public String[] checkBarCode(string file, string font, int selezione)
        {
            string[] AltezzaAmpiezza = new string[5];
            // Reads the whole file. The file must have at least 53 lines, or the indexing below
            // throws.
            string[] text = System.IO.File.ReadAllLines(@file);
            string uno = text[24];
            StringBuilder pulisco = new StringBuilder(uno);
            // Takes the three characters starting at column 10 of line index 24. That line must be
            // at least 13 characters long, or Substring throws.
            string val1 = uno.Substring(10, 3);//Leggiamo il valore del codice a barre
            // Slots 3 and 4 get the value as read, before any replacement. Slots 0 to 2 stay null.
            AltezzaAmpiezza[3] = val1;
            AltezzaAmpiezza[4] = val1;
            pulisco.Remove(10, 3);//Lo pulisco
            // A field of "000" is written back as "116". The returned slots still hold "000".
            if (val1.Equals("000")) { val1 = "116"; }
            pulisco.Insert(10, val1);//Lo reinserisco
            string[] lines = {text[0],text[1],text[2],text[3],text[4],text[5],text[6],text[7],text[8],text[9],
                                  text[10],text[11],text[12],text[13],text[14],text[15],text[16],text[17],text[18],text[19],
                                  text[20],text[21],text[22],text[23],pulisco.ToString(),text[25],text[26],text[27],text[28],text[29],
                                  text[30],text[31],text[32],text[33],text[34],text[35],text[36],text[37],text[38],text[39],text[40],
                                  text[41],text[42],text[43],text[44],text[45],text[46],text[47],text[48],text[49],text[50],
                                  text[51],text[52]
            };
            //E la ritorniamo in WriteLines.txt
            System.IO.File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", lines);
            return AltezzaAmpiezza;//i valori ampiezza e altezza ritornano indietro
        }//Fine procedura01
    }
}
