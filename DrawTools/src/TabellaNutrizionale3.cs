using System;
using System.Drawing;

namespace DrawTools
{
    /// <summary>
    /// Campo "Tabella Nutrizionale 3": si comporta come TabellaNutrizionale6, con il suo nome e la sua riga nel file di layout.
    /// </summary>
    public class TabellaNutrizionale3 : TabellaNutrizionale6
    {
        // Testo, misure, scala e stile di TabellaNutrizionale6 sono statici: TabellaNutrizionale3 ne tiene una serie sua.
        private static readonly StatoCampo stato = new StatoCampo(typeof(TabellaNutrizionale6));

        protected override string NomeCampo { get { return "Tabella Nutrizionale 3"; } }

        public TabellaNutrizionale3()
        {
        }

        public TabellaNutrizionale3(int x1, int y1, int width1, int height1, string testo5, int a, int b, float grand, float grand1, int f, int g, int tipo)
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
