using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace DrawTools
{
    /// <summary>
    /// Immagine presa da un file (logo, codice a barre) e disegnata nel suo rettangolo. Con il
    /// disegno si salva il nome del file; l'immagine si rilegge da lì.
    /// </summary>
    public class DrawImage : DrawObject
    {
        private const string entryRectangle = "Rect";
        private const string entryFile = "File";

        private Rectangle rectangle;
        private string file;
        private Image immagine;

        protected Rectangle Rectangle
        {
            get { return rectangle; }
            set { rectangle = value; }
        }

        public DrawImage()
        {
            rectangle = new Rectangle(130, 250, 50, 50);
            Initialize();
        }

        /// <summary>
        /// L'angolo è x, y; il riquadro prende le misure dell'immagine (50x50 se il file non c'è).
        /// </summary>
        public DrawImage(int x, int y, int width, int height, string file)
        {
            Carica(file);
            rectangle = new Rectangle(x, y, immagine != null ? immagine.Width : 50, immagine != null ? immagine.Height : 50);
            Initialize();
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
                g.DrawImage(immagine, rectangle);
            else
            {
                Pen pen = new Pen(Color.Gray, 1);
                g.DrawRectangle(pen, rectangle);
                pen.Dispose();
            }
        }

        public override int HandleCount
        {
            get { return 8; }
        }

        /// <summary>
        /// Maniglie da 1 a 8 in senso orario dall'angolo in alto a sinistra.
        /// </summary>
        public override Point GetHandle(int handleNumber)
        {
            int xCenter = rectangle.X + rectangle.Width / 2;
            int yCenter = rectangle.Y + rectangle.Height / 2;
            switch (handleNumber)
            {
                case 2: return new Point(xCenter, rectangle.Y);
                case 3: return new Point(rectangle.Right, rectangle.Y);
                case 4: return new Point(rectangle.Right, yCenter);
                case 5: return new Point(rectangle.Right, rectangle.Bottom);
                case 6: return new Point(xCenter, rectangle.Bottom);
                case 7: return new Point(rectangle.X, rectangle.Bottom);
                case 8: return new Point(rectangle.X, yCenter);
                default: return new Point(rectangle.X, rectangle.Y);
            }
        }

        public override int HitTest(Point point)
        {
            if (Selected)
            {
                for (int i = 1; i <= HandleCount; i++)
                {
                    if (GetHandleRectangle(i).Contains(point))
                        return i;
                }
            }
            if (PointInObject(point))
                return 0;
            return -1;
        }

        protected override bool PointInObject(Point point)
        {
            return rectangle.Contains(point);
        }

        public override Cursor GetHandleCursor(int handleNumber)
        {
            switch (handleNumber)
            {
                case 1:
                case 5:
                    return Cursors.SizeNWSE;
                case 2:
                case 6:
                    return Cursors.SizeNS;
                case 3:
                case 7:
                    return Cursors.SizeNESW;
                case 4:
                case 8:
                    return Cursors.SizeWE;
                default:
                    return Cursors.Default;
            }
        }

        public override void MoveHandleTo(Point point, int handleNumber)
        {
            int left = rectangle.Left, top = rectangle.Top, right = rectangle.Right, bottom = rectangle.Bottom;
            if (handleNumber == 1 || handleNumber == 7 || handleNumber == 8) left = point.X;
            if (handleNumber == 3 || handleNumber == 4 || handleNumber == 5) right = point.X;
            if (handleNumber == 1 || handleNumber == 2 || handleNumber == 3) top = point.Y;
            if (handleNumber == 5 || handleNumber == 6 || handleNumber == 7) bottom = point.Y;
            rectangle = new Rectangle(left, top, right - left, bottom - top);
        }

        public override bool IntersectsWith(Rectangle rectangle)
        {
            return this.rectangle.IntersectsWith(rectangle);
        }

        public override void Move(int deltaX, int deltaY)
        {
            rectangle.X += deltaX;
            rectangle.Y += deltaY;
            Form1.SetX(rectangle.X.ToString());
            Form1.label3.Text = rectangle.X.ToString();
            Form1.label5.Text = rectangle.Y.ToString();
        }

        public override void Normalize()
        {
            rectangle = DrawRectangle.GetNormalizedRectangle(rectangle);
        }

        public override void SaveToStream(SerializationInfo info, int orderNumber)
        {
            info.AddValue(String.Format(CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber), rectangle);
            info.AddValue(String.Format(CultureInfo.InvariantCulture, "{0}{1}", entryFile, orderNumber), file);
            base.SaveToStream(info, orderNumber);
        }

        public override void LoadFromStream(SerializationInfo info, int orderNumber)
        {
            rectangle = (Rectangle)info.GetValue(String.Format(CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber), typeof(Rectangle));
            Carica(info.GetString(String.Format(CultureInfo.InvariantCulture, "{0}{1}", entryFile, orderNumber)));
            base.LoadFromStream(info, orderNumber);
        }
    }
}
