using System;
using System.Drawing;

namespace DrawTools
{
    /// <summary>
    /// Campo "Nome Operatore": si comporta come NomeArticolo2, con il suo nome e la sua riga nel file di layout.
    /// </summary>
    [Serializable]
    public class NomeOperatore : NomeArticolo2
    {
        // Testo, misure, scala e stile di NomeArticolo2 sono statici: NomeOperatore ne tiene una serie sua.
        private static readonly StatoCampo stato = new StatoCampo(typeof(NomeArticolo2));

        protected override string NomeCampo { get { return "Nome Operatore"; } }

        public NomeOperatore()
        {
        }

        public NomeOperatore(int x1, int y1, int width1, int height1, string testo5, int a, int b, float grand, float grand1, int f, int g, int tipo)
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
