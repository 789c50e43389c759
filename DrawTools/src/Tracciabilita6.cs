using System;
using System.Drawing;

namespace DrawTools
{
    /// <summary>
    /// Campo "Tracciabilita 6": si comporta come Tracciabilita5, con il suo nome e la sua riga nel file di layout.
    /// </summary>
    public class Tracciabilita6 : Tracciabilita5
    {
        // Testo, misure, scala e stile di Tracciabilita5 sono statici: Tracciabilita6 ne tiene una serie sua.
        private static readonly StatoCampo stato = new StatoCampo(typeof(Tracciabilita5));

        protected override string NomeCampo { get { return "Tracciabilita 6"; } }

        public Tracciabilita6()
        {
        }

        public Tracciabilita6(int x1, int y1, int width1, int height1, string testo5, int a, int b, float grand, float grand1, int f, int g, int tipo)
            : base(stato.Entra(x1), y1, width1, height1, testo5, a, b, grand, grand1, f, g, tipo)
        {
            stato.Esci();
        }

        public override void Draw(Graphics g)
        {
            stato.Esegui(() => base.Draw(g));
        }

        public override void Move(int deltaX, int deltaY)
        {
            stato.Esegui(() => base.Move(deltaX, deltaY));
        }
    }
}
