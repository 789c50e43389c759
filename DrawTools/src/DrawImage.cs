using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;

namespace DrawTools
{
    /// <summary>
    /// Immagine presa da un file (logo, codice a barre) e disegnata nel suo rettangolo, con le
    /// maniglie di DrawRectangle. Con il disegno si salva il nome del file; l'immagine si rilegge
    /// da lì.
    /// </summary>
    public class DrawImage : DrawRectangle
    {
        private const string entryFile = "File";

        private string file;
        private Image immagine;

        public DrawImage() : base(130, 250, 50, 50)
        {
        }

        /// <summary>
        /// L'angolo è x, y; il riquadro prende le misure dell'immagine (50x50 se il file non c'è).
        /// </summary>
        public DrawImage(int x, int y, int width, int height, string file) : base(x, y, 50, 50)
        {
            Carica(file);
            if (immagine != null)
                Rectangle = new Rectangle(x, y, immagine.Width, immagine.Height);
        }

        private void Carica(string nome)
        {
            file = nome;
            immagine = null;
            if (!String.IsNullOrEmpty(nome) && File.Exists(nome))
            {
                // Copia in memoria, così il file non resta bloccato. Letto come flusso, perché il
                // percorso passa per File come gli altri file del programma.
                using (Stream flusso = File.OpenRead(nome))
                using (Image letta = Image.FromStream(flusso))
                    immagine = new Bitmap(letta);
            }
        }

        public override void Draw(Graphics g)
        {
            if (immagine != null)
                g.DrawImage(immagine, Rectangle);
            else
            {
                Pen pen = new Pen(Color.Gray, 1);
                g.DrawRectangle(pen, Rectangle.X, Rectangle.Y, Rectangle.Width, Rectangle.Height);
                pen.Dispose();
            }
        }

        public override void Move(int deltaX, int deltaY)
        {
            base.Move(deltaX, deltaY);
            Form1.SetX(Rectangle.X.ToString());
            Form1.label3.Text = Rectangle.X.ToString();
            Form1.label5.Text = Rectangle.Y.ToString();
        }

        public override void SaveToStream(SerializationInfo info, int orderNumber)
        {
            info.AddValue(String.Format(CultureInfo.InvariantCulture, "{0}{1}", entryFile, orderNumber), file);
            base.SaveToStream(info, orderNumber);
        }

        public override void LoadFromStream(SerializationInfo info, int orderNumber)
        {
            Carica(info.GetString(String.Format(CultureInfo.InvariantCulture, "{0}{1}", entryFile, orderNumber)));
            base.LoadFromStream(info, orderNumber);
        }
    }
}
