/*
 * Draws a rectangle with rounded corners as one closed path of four straight edges joined by
 * quarter arcs. The path is filled with the properties' brush, outlined with their pen and
 * optionally rotated about the rectangle's centre. The corner size comes from RoundRaduis in
 * RectangleRoundedProperties.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DrawTools
{
    public class DrawRoundedRectangle: DrawRectangle
    {
        protected override void CreateDrawObjectProperties()
        { this.DrawObjectProperties = new RectangleRoundedProperties(); }

        public DrawRoundedRectangle()
        {
        }

        public DrawRoundedRectangle(float x, float y, float width,
            float height, RectangleRoundedProperties shapeToolProperties)
        {
            this.SetRectangle(x, y, width, height);
            this.DrawObjectProperties = shapeToolProperties;
            this.Initialize();
        }
        
        public override void Draw(System.Drawing.Graphics g,  GraphicsList gr)
        {
            this.SetGraphicProperties(g);

            Pen pen;
            if (DrawObjectProperties != null)
                pen = ((ShapeProperties)this.DrawObjectProperties).GetPen(this, g.PageUnit);
            else
                pen = new Pen(PenColor, PenWidth);

            Brush brush = ((ShapeProperties)DrawObjectProperties).GetBrush(this, g.PageUnit);
            RectangleF r = DrawRectangle.GetNormalizedRectangle(Rectangle);

            // The straight edges stop radius units short of each corner. For example, with left 0,
            // right 100 and radius 10, the top edge runs from x=10 to x=90.
            float radius = (float)((RectangleRoundedProperties)this.DrawObjectProperties).RoundRaduis.PropValue;
            // Create points of rectangle as startpoints, they will later be "rounded off",
            PointF[] points = {
                            new PointF(r.Left + radius, r.Top),
                            new PointF(r.Right - radius, r.Top),
                            new PointF(r.Right, r.Top + radius),
                            new PointF(r.Right, r.Bottom - radius),
                            new PointF(r.Right - radius, r.Bottom),
                            new PointF(r.Left + radius, r.Bottom),
                            new PointF(r.Left, r.Bottom - radius),
                            new PointF(r.Left, r.Top + radius)};


            // Create new path, Fill it and finaly stroke it for outline
            GraphicsPath path = new GraphicsPath();
            path.Reset();
            path.StartFigure();
            path.AddLine(points[0], points[1]);
            // A radius of 0 skips every arc, and the edge points then meet at the corners, giving
            // a plain rectangle.
            if (radius != 0)
                path.AddArc(new RectangleF(r.Right - radius, r.Top , radius, radius), 270, 90);

            path.AddLine(points[2], points[3]);
            if (radius != 0)
                path.AddArc(new RectangleF(r.Right - radius, r.Bottom - radius, radius, radius), 0, 90);

            path.AddLine(points[4], points[5]);
            if (radius != 0)
                path.AddArc(new RectangleF(r.Left, r.Bottom - radius, radius, radius), 90, 90);
            
            path.AddLine(points[6], points[7]);
            if (radius != 0)
                path.AddArc(new RectangleF(r.Left, r.Top, radius, radius), 180, 90);
            path.CloseFigure();


            // Rotate if require:
            if ((int)((RectangleRoundedProperties)this.DrawObjectProperties).Rotate.PropValue != 0)
            {
                // Translating to the centre, rotating and translating back turns the whole
                // Graphics about the rectangle's centre before the path is drawn.
                g.TranslateTransform(r.X + r.Width / 2, r.Y + r.Height / 2);
                g.RotateTransform((int)((ShapeProperties)this.DrawObjectProperties).Rotate.PropValue);
                g.TranslateTransform(-r.X - r.Width / 2, -r.Y - r.Height / 2);
            }

            // The path is filled before it is stroked, so the outline lies on top of the fill.
            g.FillPath(brush, path); 
            g.DrawPath(pen, path);

            pen.Dispose(); 
            brush.Dispose();

            this.ResetGraphicProperties(g);
        }
    }
}
