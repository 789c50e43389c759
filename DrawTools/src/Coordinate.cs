/*
 * Maps a field label to a fixed pair of integers, chosen by exact, case-sensitive string
 * comparison, with a catch-all pair for any other text.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;




namespace DrawTools
{
   class Coordinate
    {
         /// <summary>
         /// Returns a new two-element array on each call; a null label throws, because Equals is
         /// called on it. For example "Ora" gives {50, 17}.
         /// </summary>
         public int [] coordinate(String testo)
        {
            int[] coord=new int [2];
            if (testo.Equals("PESO")||testo.Equals("TARA"))
            {
                coord[0] = 55;
                coord[1] = 15;
            }
            else if (testo.Equals("IMPORTO") || testo.Equals("PREZZO"))
            {
                coord[0] = 50;
                coord[1] = 15;
            }
            else if (testo.Equals("Data") || testo.Equals("Data Scadenza") ||testo.Equals("Data Confezione"))
            {
                coord[0] = 100;
                coord[1] = 17;
            }
            else if (testo.Equals("Ora"))
            {
                coord[0] = 50;
                coord[1] = 17;
            }
            else
            {
                // Any label not matched above, including other casings such as "peso", gets {216,
                // 15}.
                coord[0] = 216;
                coord[1] = 15;
            }
            return coord;
        }
    }
}
