using System;

namespace DrawTools
{
    /// <summary>
    /// Testo libero: è DrawText1 senza misure proprie. Il riquadro prende la larghezza e l'altezza
    /// comuni a tutti i testi, che così restano come sono.
    /// </summary>
    public class DrawText2 : DrawText1
    {
        public DrawText2()
        {
        }

        public DrawText2(int x, int y, int width, int height, string testo5)
            : base(x, y, width, height, testo5, larghezza, altezza)
        {
        }
    }
}
