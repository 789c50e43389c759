/*
 * Maps a three-digit code to a new four-element int array. The first entry is 10, 12 or 15, the
 * middle two are 1 to 3, and the last is 0 to 4. Codes are matched by exact string equality, and
 * any code not listed keeps the defaults {10, 1, 1, 0}.
 */
using System;

namespace DrawTools
{
    class ControlloFontAnteprima
    {
        public int[] controlloFont(string sel)
        {
            // The defaults equal the "001" and "002" entries, so those two codes return the same
            // array as an unknown code.
            int[] l = new int[4];
            l[0] = 10;
            l[1] = 1;
            l[2] = 1;
            l[3] = 0;
            if (sel.Equals("001")) { l[0] = 10; l[1] = 1; l[2] = 1; l[3] = 0; }
            if (sel.Equals("002")) { l[0] = 10; l[1] = 1; l[2] = 1; l[3] = 0; }
            if (sel.Equals("003")) { l[0] = 10; l[1] = 1; l[2] = 2; l[3] = 0; }
            if (sel.Equals("004")) { l[0] = 10; l[1] = 1; l[2] = 2; l[3] = 0; }
            if (sel.Equals("005")) { l[0] = 10; l[1] = 2; l[2] = 1; l[3] = 0;}
            if (sel.Equals("006")) { l[0] = 10; l[1] = 2; l[2] = 2; l[3] = 0; }
            if (sel.Equals("007")) { l[0] = 10; l[1] = 3; l[2] = 3; l[3] = 0; }

            // Within each group the codes share their first and last values and differ only in the
            // middle pair, so "013" yields {12, 2, 1, 1}. A null code throws on the first Equals
            // call.
            if (sel.Equals("010")) { l[0] = 12; l[1] = 1; l[2] = 1; l[3] = 1; }
            if (sel.Equals("011")) { l[0] = 12; l[1] = 1; l[2] = 2; l[3] = 1; }
            if (sel.Equals("012")) { l[0] = 12; l[1] = 1; l[2] = 3; l[3] = 1; }
            if (sel.Equals("013")) { l[0] = 12; l[1] = 2; l[2] = 1; l[3] = 1; }
            if (sel.Equals("014")) { l[0] = 12; l[1] = 2; l[2] = 2; l[3] = 1; }
            if (sel.Equals("015")) { l[0] = 12; l[1] = 2; l[2] = 3; l[3] = 1; }

            if (sel.Equals("020")) { l[0] = 12; l[1] = 1; l[2] = 1; l[3] = 2; }
            
            if (sel.Equals("030")) { l[0] = 15; l[1] = 1; l[2] = 1; l[3] = 3; }
            if (sel.Equals("031")) { l[0] = 15; l[1] = 1; l[2] = 2; l[3] = 3; }
            if (sel.Equals("032")) { l[0] = 15; l[1] = 1; l[2] = 3; l[3] = 3; }
            if (sel.Equals("033")) { l[0] = 15; l[1] = 2; l[2] = 1; l[3] = 3; }
            if (sel.Equals("034")) { l[0] = 15; l[1] = 2; l[2] = 2; l[3] = 3; }
            
            if (sel.Equals("035")) { l[0] = 15; l[1] = 1; l[2] = 1; l[3] = 4; }

            return l;
        }
    }
}
