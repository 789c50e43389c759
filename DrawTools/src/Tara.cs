using System;
using System.Drawing;

namespace DrawTools
{
    /// <summary>
    /// Campo "TARA": si comporta come Peso, con il suo nome e la sua riga nel file di layout.
    /// </summary>
    [Serializable]
    public class Tara : Peso
    {
        // Testo, misure, scala e stile di Peso sono statici: Tara ne tiene una serie sua.
        private static readonly StatoCampo stato = new StatoCampo(typeof(Peso));

        protected override string NomeCampo { get { return "TARA"; } }

        public Tara()
        {
        }

        public Tara(int x1, int y1, int width1, int height1, string testo5, int a, int b, float grand, float grand1, int f, int g, int tipo)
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
