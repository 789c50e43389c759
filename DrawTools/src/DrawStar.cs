/*
 * Draws a star with a configurable number of peaks inside the object's rectangle. Draw calls
 * DrawBase, which takes the pen, brush and peak count from the StarProperties in
 * DrawObjectProperties and passes the normalized rectangle to the static DrawStar5Peaks. That
 * method builds the outline, applies the Rotate property to the Graphics, fills and strokes the
 * outline, and returns the path for the caller to dispose.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DrawTools
{
    public class DrawStar : DrawRectangle
    {
        public DrawStar()
        {

        }

        public DrawStar(float x, float y, float width, float height, StarProperties starToolProperties)
        {
            SetRectangle(x, y, width, height);
            DrawObjectProperties = starToolProperties;
            this.Initialize();
        }

        /// <summary>
        /// Points run clockwise from the top. Because w1 and w2 are zero, x = centreX +
        /// radius·sin(θ) and y = centreY − radius·cos(θ). Example: 5 peaks in an 80×80 rectangle
        /// put tips every 72° at radius 40, with valleys midway between them at radius 10.
        /// </summary>
        public static GraphicsPath DrawStar5Peaks(Graphics g, RectangleF rec, int CountPeaks,
            Brush brush, Pen pen, StarProperties properties)
        {
            int n1 = CountPeaks;
            float r1 = Math.Min(rec.Width, rec.Height) / 8;
            // This equals 2π / CountPeaks radians. With zero or fewer peaks the loop never runs
            // and the figure stays empty.
            double r = Math.PI * 2.0 * 180 / (n1 * 180);
            float w1 = 0;
            float h1 = Math.Min(rec.Height / 2, rec.Width / 2); 
            float w2 = 0;
            float h2 = r1;
            GraphicsPath pathPeak = new GraphicsPath();
            pathPeak.StartFigure();
            for (int i = 1; i <= n1; i++)
            {
                float x1 = Convert.ToSingle(rec.Left + rec.Width / 2 + w1 * Math.Cos(i * r) + h1 * Math.Sin(i * r));
                float y1 = Convert.ToSingle(rec.Top + rec.Height / 2 - h1 * Math.Cos(i * r) + w1 * Math.Sin(i * r));

                float x2 = Convert.ToSingle(rec.Left + rec.Width / 2 + w2 * Math.Cos((i * r) - r / 2) + h2 * Math.Sin((i * r) - r / 2));
                float y2 = Convert.ToSingle(rec.Top + rec.Height / 2 - h2 * Math.Cos((i * r) - r / 2) + w2 * Math.Sin((i * r) - r / 2));

                float x3 = Convert.ToSingle(rec.Left + rec.Width / 2 + w2 * Math.Cos((i * r) + r / 2) + h2 * Math.Sin((i * r) + r / 2));
                float y3 = Convert.ToSingle(rec.Top + rec.Height / 2 - h2 * Math.Cos((i * r) + r / 2) + w2 * Math.Sin((i * r) + r / 2));

                // A peak's closing valley is the same point as the next peak's opening valley, so
                // the segments join into one outline.
                pathPeak.AddLine(x2, y2, x1, y1);
                pathPeak.AddLine(x1, y1, x3, y3);

            }
            pathPeak.CloseFigure();
            if (properties != null)
            {
                if ((int)properties.Rotate.PropValue != 0)
                {
                    // Rotates about the rectangle centre. The change is made to g's own transform
                    // and is not undone before the method returns.
                    g.TranslateTransform(rec.X + rec.Width / 2, rec.Y + rec.Height / 2);
                    g.RotateTransform(((int)properties.Rotate.PropValue));
                    g.TranslateTransform(-rec.X - rec.Width / 2, -rec.Y - rec.Height / 2);
                }
            }
            if (brush != null)
                g.FillPath(brush, pathPeak);
            g.DrawPath(pen, pathPeak);
            return pathPeak;
        }

        private void DrawBase(Graphics g, bool isPrinting)
        {
            SetGraphicProperties(g);
            Pen prnPen;
            if (DrawObjectProperties != null)
                prnPen = ((StarProperties)DrawObjectProperties).GetPen(this, g.PageUnit);
            else
                prnPen = new Pen(PenColor, PenWidth);

            Brush brush = ((StarProperties)DrawObjectProperties).GetBrush(this, g.PageUnit);
            RectangleF normrect = GetNormalizedRectangle(Rectangle);
            GraphicsPath p = DrawStar5Peaks(g, normrect, Convert.ToInt32(((StarProperties)DrawObjectProperties).CountPics.PropValue), brush, prnPen, ((StarProperties)DrawObjectProperties));
            p.Dispose();
            prnPen.Dispose();
            brush.Dispose();
            ResetGraphicProperties(g);
        }


        public override void Draw(Graphics g, GraphicsList gr)
        {
            DrawBase(g, false);
        }

        protected override void CreateDrawObjectProperties()
        {
            DrawObjectProperties = new StarProperties();
        }


    }
}
