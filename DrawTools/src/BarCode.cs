using System;
using System.Drawing;
using System.Text;

namespace DrawTools
{
    /// <summary>
    /// Campo "BarCode": l'immagine del codice a barre (bmp\barCode.bmp) in un riquadro a x b, con la
    /// sua riga nel file di layout, scritta alla creazione e a ogni spostamento come per gli altri
    /// campi.
    /// </summary>
    public class BarCode : DrawImage
    {
        /// <summary>
        /// Come negli altri campi, Draw ci copia la selezione e Move scrive la riga solo se è
        /// "BarCode".
        /// </summary>
        public static string testo;

        public BarCode()
        {
        }

        public BarCode(int x1, int y1, int width1, int height1, string file, int a, int b)
            : base(x1, y1, width1, height1, file)
        {
            Rectangle = new Rectangle(x1, y1, a, b);
            testo = file;
            ScriviRiga();
        }

        public override void Draw(Graphics g)
        {
            Form1.label6.Text = GraphicsList.selezionato;
            testo = GraphicsList.selezionato;
            base.Draw(g);
        }

        public override void Move(int deltaX, int deltaY)
        {
            base.Move(deltaX, deltaY);
            Form1.SetLabel6(Rectangle.X.ToString());
            if (testo.Equals("BarCode"))
                ScriviRiga();
        }

        private void ScriviRiga()
        {
            // X e Y a quattro cifre, con zeri a sinistra come negli altri campi.
            StringBuilder sbx = new StringBuilder(Rectangle.X.ToString().PadLeft(4, '0'));
            StringBuilder sby = new StringBuilder(Rectangle.Y.ToString().PadLeft(4, '0'));
            new CoordinateTxt().scrivi("BarCode", sbx, sby, "0000", "0000", "0000");
        }
    }
}
