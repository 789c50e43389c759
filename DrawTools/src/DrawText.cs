/*
 * Draws a text object in one of several layouts, chosen by the TextType property of its
 * TextProperties. The layouts are a plain string in the rectangle, the same string rotated about
 * the rectangle centre, characters placed one by one along an arc or a wave, and characters laid
 * around a circle. Draw routes to DrawBase, which sets the rendering hint, builds the StringFormat
 * and brush, dispatches to one layout method and then disposes what it built. Printing switches
 * the page unit to millimetres, installs the GraphicsList print matrix and scales coordinates by
 * GraphicsList.InchConst. The layout methods are virtual, so a subclass can replace how glyphs
 * reach the page.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;


namespace DrawTools
{
	public class DrawText : DrawRectangle
	{
        #region Объявление переменных

        /// <summary>
        /// Holds the last result of GetRealRect and is refreshed before each hit or intersection
        /// test.
        /// </summary>
        private RectangleF realRect;
        
        private string text = "Sample text";
        private Font font = new Font("Arial", 10);


        /// <summary>
        /// GetTextExtentPoint32 fills this with the string's width in cx and height in cy, in
        /// logical units of the device context.
        /// </summary>
        public struct SIZE
        {
            public int cx;
            public int cy;
        }

        [DllImport("gdi32.dll")]
        public static extern int GetTextExtentPoint32(IntPtr hdc, String str, int len, ref SIZE size);

        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hdc);
        #endregion

        #region Свойства класса
        
        protected string Text
        {
            get { return text; }
            set { text = value; }
        }
		
        protected Font Font
        {
            get { return font; }
            set { font = value; }
        }
        #endregion

        /// <summary>
        /// Only the font field is disposed here; fonts built for drawing are disposed in the
        /// methods that create them.
        /// </summary>
        ~DrawText()
        {
            font.Dispose();
        }

        #region Конструкторы класса

		
        public DrawText()
		{
		}

		
        public DrawText(float x, float y, float width, float height, TextProperties toolTextProperties)
		{
			Rectangle = new RectangleF(x, y, width, height);
            DrawObjectProperties = toolTextProperties;
            Initialize();
		}
        #endregion

        #region Сервисные функции

        /// <summary>
        /// Recomputes realRect on every call instead of relying on an earlier value.
        /// </summary>
        private bool IsContains(PointF point)
        {
            realRect = GetRealRect();
            if (realRect.Contains(point)) return true;
            else return false;

        }
        /// <summary>
        /// Scales every coordinate of the normalized rectangle by GraphicsList.InchConst, giving
        /// the rectangle that is used once printing has set the page unit to millimetres.
        /// </summary>
        protected RectangleF GetMillimeterRect()
        {
            RectangleF normrect = GetNormalizedRectangle(Rectangle);
            RectangleF procRect = new RectangleF(normrect.X * (GraphicsList.InchConst), normrect.Y * (GraphicsList.InchConst), normrect.Width * (GraphicsList.InchConst), normrect.Height * (GraphicsList.InchConst));
            return procRect;
        }

        protected override void SetGraphicProperties(Graphics g)
        {
            SetBaseGraphicProperties(g);
            // The stored property value is cast straight to TextRenderingHint, so it must hold one
            // of that enum's values.
            g.TextRenderingHint = (System.Drawing.Text.TextRenderingHint)((TextProperties)DrawObjectProperties).RenderingHint.PropValue;
        }

        public override void Draw(Graphics g, bool IsPrinting, GraphicsList gr)
        {
            DrawBase(g, IsPrinting, gr);
        }

        public override void Draw(Graphics g, GraphicsList gr)
        {
            DrawBase(g, false, gr);
        }



        /// <summary>
        /// The caller owns the returned StringFormat and must dispose it, as DrawBase does.
        /// </summary>
        protected StringFormat GetStringFormat()
        {
            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = (StringAlignment)((TextProperties)DrawObjectProperties).TextAlign.PropValue;
            strFormat.LineAlignment = (StringAlignment)((TextProperties)DrawObjectProperties).TextLineAlign.PropValue;
            strFormat.FormatFlags = ((TextProperties)DrawObjectProperties).TextStringFormat.GetFormatFlags();
            strFormat.Trimming = (StringTrimming)((TextProperties)DrawObjectProperties).TextStringTrimming.PropValue;
            return strFormat;
        }

        protected Brush GetBrush(GraphicsUnit pageUnit)
        {
            return ((TextProperties)DrawObjectProperties).GetTextBrush(this, pageUnit);
        }

        protected void DrawBase(Graphics g, bool IsPrinting, GraphicsList gr)
        {

            SetGraphicProperties(g);
            StringFormat stringFormat = GetStringFormat();
            Brush brush = GetBrush(g.PageUnit);
            int rot = (int)(((TextProperties)DrawObjectProperties).Rotate.PropValue);
            // Rotation only counts for plain (None) text; the curved layouts ignore it here and
            // DrawCircle reads it as a start angle.
            if ((rot != 0) && (TextPathType)(((TextProperties)DrawObjectProperties).TextType.PropValue) == TextPathType.None)
                DrawRotate(g, brush, rot, stringFormat, IsPrinting, gr);
            else
            {
                // Each type is tested on its own. A value that matches none of the four draws
                // nothing, but the brush and format are still disposed.
                if ((TextPathType)(((TextProperties)DrawObjectProperties).TextType.PropValue) == TextPathType.Wave)
                    DrawWave(g, brush, IsPrinting, gr);
                if ((TextPathType)(((TextProperties)DrawObjectProperties).TextType.PropValue) == TextPathType.Arc)
                    DrawArc(g, brush, IsPrinting, gr);
                if ((TextPathType)(((TextProperties)DrawObjectProperties).TextType.PropValue) == TextPathType.Circle)
                    DrawCircle(g, brush, IsPrinting, gr);
                if ((TextPathType)(((TextProperties)DrawObjectProperties).TextType.PropValue) == TextPathType.None)
                    DrawSimple(g, IsPrinting, brush, stringFormat, gr);
            }
            brush.Dispose();
            stringFormat.Dispose();
           
            ResetGraphicProperties(g);
        }
        #region Обычный

        protected virtual void DrawSimple(Graphics g, bool IsPrinting, Brush brush, StringFormat format, GraphicsList gr)
        {
            Font font;
            font = ((TextProperties)DrawObjectProperties).GetRefreshFont();

            // When printing, the page unit is switched to millimetres first and the brush is
            // rebuilt, because GetTextBrush is given the page unit. The text then goes into the
            // InchConst-scaled rectangle under the print matrix.
            if (IsPrinting)
            {
                g.PageUnit = GraphicsUnit.Millimeter;
                brush.Dispose();
                brush = GetBrush(g.PageUnit);
                g.Transform = gr.MatrixPrint;
                    g.DrawString((string)((TextProperties)DrawObjectProperties).Text.PropValue, font,
                                 brush, GetMillimeterRect(), format);
            }  
            else
                g.DrawString((string)((TextProperties)DrawObjectProperties).Text.PropValue, font,
                             brush, GetNormalizedRectangle(Rectangle), format);
            font.Dispose();
        }

        /// <summary>
        /// Rotates about the rectangle centre: the origin is moved to the centre and rotated, and
        /// the text is drawn in a rectangle of the same size centred on that origin. Prepend makes
        /// both steps act before any transform already on g, such as the print matrix.
        /// </summary>
        protected virtual void DrawRotate(Graphics g, Brush brush, int rotate, StringFormat format, bool IsPrinting, GraphicsList gr)
        {
            RectangleF normrect = GetNormalizedRectangle(Rectangle);
            Font font = ((TextProperties)DrawObjectProperties).GetRefreshFont();
            if (IsPrinting)
            {
                g.PageUnit = GraphicsUnit.Millimeter;
                g.Transform = gr.MatrixPrint;
                g.TranslateTransform(normrect.X * GraphicsList.InchConst + (normrect.Width * GraphicsList.InchConst / 2), normrect.Y * GraphicsList.InchConst + (normrect.Height * GraphicsList.InchConst / 2), MatrixOrder.Prepend);
                g.RotateTransform(rotate, MatrixOrder.Prepend);
                g.DrawString((string)((TextProperties)DrawObjectProperties).Text.PropValue, font, brush, new RectangleF(-normrect.Width * GraphicsList.InchConst / 2, -normrect.Height * GraphicsList.InchConst / 2, normrect.Width * GraphicsList.InchConst, normrect.Height * GraphicsList.InchConst), format);
                // The print branch leaves g with an identity transform instead of restoring an
                // earlier state.
                g.ResetTransform();
            }
            else
            {
                GraphicsState gs = g.Save();
                g.TranslateTransform(normrect.X + normrect.Width / 2, normrect.Y + normrect.Height / 2, MatrixOrder.Prepend);
                g.RotateTransform(rotate, MatrixOrder.Prepend);
                g.DrawString((string)((TextProperties)DrawObjectProperties).Text.PropValue, font, brush, new RectangleF(-normrect.Width / 2, -normrect.Height / 2, normrect.Width, normrect.Height), format);
                // ResetTransform clears g's transform; Restore then brings back the caller's state.
                g.ResetTransform();
                g.Restore(gs);
            }
            font.Dispose();
        }

        #endregion

        #region Дифференцированный

        /// <summary>
        /// Shared by the Arc and Wave layouts. A leading space is added, so n characters become n+1
        /// slots and cs = π/(n+1). Horizontal positions follow w1·(1−cos(i·cs)), running from the
        /// left edge rightwards and crowding near both ends. Arc uses h1·(1−sin(i·cs)), which rises
        /// in the middle, and Wave uses half of h1·(1−sin(2i·cs)), one full period. Example: "AB"
        /// gives cs = 60°; slots 1 and 2 sit at 0.5·w1 and 1.5·w1, both at 0.134·h1 from the top
        /// for Arc.
        /// </summary>
        protected virtual void DrawDiff(Graphics g, Brush brush, TextPathType type, bool IsPrinting, GraphicsList gr)
        {
            string Str = (string)((TextProperties)DrawObjectProperties).Text.PropValue;

            Font font = ((TextProperties)DrawObjectProperties).GetRefreshFont();
            RectangleF normrect = GetNormalizedRectangle(Rectangle);
            if (normrect.Width == 0 || normrect.Height == 0)
                return;
            Str = " " + Str;
            int countChar = Str.Length;

            float w1 = (normrect.Right - normrect.Left) / 2;
            float h1 = (normrect.Bottom - normrect.Top) / 1.2f;
            float cs = Convert.ToSingle(Math.PI / countChar);

            for (int i = 0; i < Str.Length; i++)
            {
                float w = Convert.ToSingle(w1 * (1 - Math.Cos(i * cs)));
                float h = 0;
                if (type == TextPathType.Wave)
                    h = Convert.ToSingle(h1 * (1 - Math.Sin(i * 2 * cs)) / 2);
                else
                    h = Convert.ToSingle(h1 * (1 - Math.Sin(i * cs)));
                if (IsPrinting)
                {
                    g.PageUnit = GraphicsUnit.Millimeter;
                    g.Transform = gr.MatrixPrint;
                    // Each character is placed by its top-left point, scaled by InchConst when
                    // printing.
                    g.DrawString(Str[i].ToString(), font, brush, (w + normrect.X) * GraphicsList.InchConst, (h + normrect.Y) * GraphicsList.InchConst);
                }
                else
                    g.DrawString(Str[i].ToString(), font, brush, w + normrect.X, h + normrect.Y);
            }
            font.Dispose();
        }

        private void DrawWave(Graphics g, Brush brush, bool IsPrinting, GraphicsList gr)
        {
            DrawDiff(g, brush, TextPathType.Wave, IsPrinting, gr);
        }

        private void DrawArc(Graphics g, Brush brush, bool IsPrinting, GraphicsList gr)
        {
            DrawDiff(g, brush, TextPathType.Arc, IsPrinting, gr);
        }

        /// <summary>
        /// Advances the shared Tsangle before drawing, so even the first character is one step past
        /// the start. The step fontsize / Carcd is in degrees, because Carcd is the circumference
        /// length per degree. CharRotate.Right steps the other way. The character is drawn at the
        /// fixed point (xoffset, yoffset) on the circle and swung into place by rotating about the
        /// circle centre by −Tsangle−90°.
        /// </summary>
        protected virtual void DrawCircle(Graphics g, ref float Tsangle, float fontsize, float Carcd, RectangleF Rect, float Cx, float Cy, char ch, Brush brush, float xoffset,
                                              float yoffset, float angle, bool IsPrinting, GraphicsList gr, Font font)
        {
            if ((CharRotate)((TextProperties)DrawObjectProperties).TextCharRotate.PropValue == CharRotate.Right)
                Tsangle = Tsangle - fontsize / Carcd;
            else
                Tsangle = Tsangle + fontsize / Carcd;
            GraphicsState gs = g.Save();
            if (IsPrinting)
            {
                g.PageUnit = GraphicsUnit.Millimeter;
                g.Transform = gr.MatrixPrint;
                g.TranslateTransform(Rect.X * GraphicsList.InchConst, Rect.Y * GraphicsList.InchConst, MatrixOrder.Prepend);
                g.TranslateTransform(Cx * GraphicsList.InchConst, (Cy) * GraphicsList.InchConst);
                g.RotateTransform(-Tsangle-90);
                g.TranslateTransform(-(fontsize) * GraphicsList.InchConst / 2, -(fontsize) * GraphicsList.InchConst / 2);
                g.DrawString(ch.ToString(), font, brush, (xoffset) * GraphicsList.InchConst, (yoffset) * GraphicsList.InchConst);
            }
            else
            {
                // Moves to the rectangle origin and then to the circle centre, rotates, and pulls
                // back half a character cell before drawing.
                g.TranslateTransform(Rect.X, Rect.Y, MatrixOrder.Prepend);
                g.TranslateTransform(Cx, Cy);
                g.RotateTransform(-Tsangle-90);
                g.TranslateTransform(-(fontsize) / 2, -(fontsize) / 2);
                g.DrawString(ch.ToString(), font, brush, xoffset, yoffset);
            }
            // Restoring after each character keeps one character's rotation from reaching the
            // next.
            g.ResetTransform();
            g.Restore(gs);
        }

        /// <summary>
        /// The circle is centred in the rectangle with a radius of half its width; the height only
        /// sets the centre. Example: a 100-wide rectangle gives radius 50, circumference ≈ 314.16
        /// and Carcd ≈ 0.873. Tsangle starts at the negated Rotate value and is passed by ref, so
        /// each character continues from where the previous one stopped.
        /// </summary>
        protected virtual void DrawCircle(Graphics g, Brush brush, bool IsPrinting, GraphicsList gr)
        {
            string str = (string)((TextProperties)DrawObjectProperties).Text.PropValue;
            RectangleF normrect = GetNormalizedRectangle(Rectangle);
            if (normrect.Width == 0 || normrect.Height == 0)
                return;
            float wind = normrect.Width;
            float hind = normrect.Height;


            float Cx = wind / 2;
            float Cy = hind / 2;

            float Rad = Cx;
            float ccd = (float)(Math.PI * 2 * Rad);
            float carcd = ccd / 360;
            float Tsangle = -(int)((TextProperties)DrawObjectProperties).Rotate.PropValue;

           
            // An angle of −90° puts the start point straight above the centre, with xoffset ≈ 0
            // and yoffset = −Rad.
            float xang = -90;
            float angle = xang / 180 * Convert.ToSingle(Math.PI);
            float xoffset = Convert.ToSingle(Math.Cos(angle)) * Rad;
            float yoffset = Convert.ToSingle(Math.Sin(angle)) * Rad;
            Font font = ((TextProperties)DrawObjectProperties).GetRefreshFont();

            float charSize = font.Size/100;
            // StartFrom.End walks the string backwards, so the last character is placed first.
            if ((TextStartFrom)((TextProperties)DrawObjectProperties).StartFrom.PropValue == TextStartFrom.End)
            {
                for (int i = str.Length - 1; i >= 0; i--)
                    DrawCircle(g, ref  Tsangle, charSize, carcd, normrect, Cx, Cy, str[i], brush, xoffset,
                                              yoffset, xang, IsPrinting, gr, font);

            }
            else
            {

                for (int i = 0; i < str.Length; i++)
                    DrawCircle(g, ref  Tsangle, charSize, carcd, normrect, Cx, Cy, str[i], brush, xoffset,
                                              yoffset, xang, IsPrinting, gr, font);

            }
            font.Dispose();
        }
        #endregion
        #endregion

        #region Переопределяемые методы
        /// <summary>
        /// Only the Circle layout adds a test against the real rectangle. Every other layout, and a
        /// miss in that test, falls back to the base test.
        /// </summary>
        public override bool PointInObject(PointF point)
        {
            if ((TextPathType)((TextProperties)DrawObjectProperties).TextType.PropValue == TextPathType.Circle)
                if (IsContains(point))
                    return true;
                else return base.PointInObject(point);
            else return base.PointInObject(point);

        }

        /// <summary>
        /// Uses the real rectangle for all layouts and refreshes realRect on the way.
        /// </summary>
        public override bool IntersectsWith(RectangleF rectangle)
        {
            realRect = GetRealRect();
            return realRect.IntersectsWith(rectangle);
        }
        /// <summary>
        /// A double-click is handed to the TextClick handler of the properties object.
        /// </summary>
        public override void OnMouseDblClick(DrawArea drawArea, DrawMouseEventArgs e)
        {
            ((TextProperties)DrawObjectProperties).TextClick(drawArea,new EventArgs());
        }
        #endregion

        #region Переоределяемые абстрактные методы
        /// <summary>
        /// Supplies TextProperties, the type that every cast in this class expects.
        /// </summary>
        protected override void CreateDrawObjectProperties()
        {
            DrawObjectProperties = new TextProperties();
        }
        #endregion
    }
}
