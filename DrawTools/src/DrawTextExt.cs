/*
 * Replaces the text layouts of DrawText with glyph outlines. Each layout turns its characters into
 * a GraphicsPath with AddString, positions the path with a Matrix instead of the Graphics
 * transform, and fills it with anti-aliasing. The font family comes from the refreshed font's name
 * and the style from GetFontStyle. The em size comes from font.GetHeight(g), so sizes follow g's
 * current unit. Dispatch, the rendering hint, the string format and the brush still come from the
 * inherited DrawBase.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace DrawTools
{
	public class DrawTextExt : DrawText
	{

        #region Конструкторы класса

		
        public DrawTextExt()
		{
		}

		
        public DrawTextExt(float x, float y, float width, float height, TextProperties toolTextProperties)
		{
			Rectangle = new RectangleF(x, y, width, height);
            DrawObjectProperties = toolTextProperties;
            Initialize();
		}
        #endregion

        #region Переоределяемые методы

        /// <summary>
        /// Saving the state first lets Restore undo the AntiAlias setting. The path is laid out
        /// directly in the normalized rectangle with the inherited string format.
        /// </summary>
        protected override void DrawSimple(Graphics g, bool IsPrinting, Brush brush, StringFormat format, GraphicsList gr)
        {         
            GraphicsState gs = g.Save();
            GraphicsPath pat = new GraphicsPath();
            Font font = ((TextProperties)DrawObjectProperties).GetRefreshFont();
            FontFamily fam = new FontFamily(font.Name);
            float fontHeight = font.GetHeight(g);

            FontStyle fs = ((TextProperties)DrawObjectProperties).GetFontStyle();
            pat.AddString((string)((TextProperties)DrawObjectProperties).Text.PropValue, fam, (int)fs, fontHeight, GetNormalizedRectangle(Rectangle), format);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            font.Dispose();
            fam.Dispose();
            g.FillPath(brush, pat);
            pat.Dispose();
            g.Restore(gs);
        }

        protected override void DrawRotate(Graphics g, Brush brush, int rotate, StringFormat format, bool IsPrinting, GraphicsList gr)
        {
            RectangleF normrect = GetNormalizedRectangle(Rectangle);
            GraphicsPath pat = new GraphicsPath();
            Font font = ((TextProperties)DrawObjectProperties).GetRefreshFont();
            FontFamily fam = new FontFamily(font.Name);
            float fontHeight = font.GetHeight(g);
            FontStyle fs = ((TextProperties)DrawObjectProperties).GetFontStyle();
            pat.AddString((string)((TextProperties)DrawObjectProperties).Text.PropValue, fam, (int)fs, fontHeight, new RectangleF(-normrect.Width / 2, -normrect.Height / 2, normrect.Width, normrect.Height), format);
            font.Dispose();
            fam.Dispose();
            
            // The text was laid out in a rectangle centred on the origin. With Prepend, the
            // rotation applies to the points first and the translation then moves them to the
            // rectangle centre.
            Matrix m = new Matrix();
            m.Translate(normrect.X + normrect.Width / 2, normrect.Y + normrect.Height / 2, MatrixOrder.Prepend);
            m.Rotate(rotate, MatrixOrder.Prepend);
            pat.Transform(m);

            GraphicsState gs = g.Save();
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.FillPath(brush, pat);
                // ResetTransform clears g's transform; Restore then brings back the caller's state.
                g.ResetTransform();
                g.Restore(gs);
                pat.Dispose();
        }

        #region Дифференцированный

        /// <summary>
        /// Uses the same arc and wave positions as the base class. Each character becomes its own
        /// path at its top-left point and is filled at once. GenericTypographic leaves out the
        /// extra padding of the default format.
        /// </summary>
        protected override void DrawDiff(Graphics g, Brush brush, TextPathType type, bool IsPrinting, GraphicsList gr)
        {
            string Str = (string)((TextProperties)DrawObjectProperties).Text.PropValue;

            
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
                GraphicsPath pat = new GraphicsPath();
                FontStyle fs = ((TextProperties)DrawObjectProperties).GetFontStyle();
                Font font = ((TextProperties)DrawObjectProperties).GetRefreshFont();
                float fontHeight = font.GetHeight(g);
                FontFamily fam = new FontFamily(font.Name);

                pat.AddString(Str[i].ToString(), fam, (int)fs, fontHeight, new PointF(w + normrect.X, h + normrect.Y), StringFormat.GenericTypographic);
                fam.Dispose();
            font.Dispose();

            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.FillPath(brush, pat);
            pat.Dispose(); 
            }
        }
        #endregion
        #region Кружочком
        /// <summary>
        /// Steps Tsangle as the base class does, then measures the character with GDI's
        /// GetTextExtentPoint32 on g's device context. The handle is released before any further
        /// GDI+ call on g, as GetHdc requires. A character narrower than the fontsize cell is
        /// shifted right by half the difference to centre it; for example, fontsize 12 and width 8
        /// move it by 2. xoffset is a copy, so the shift does not carry over to the next character.
        /// </summary>
        protected override void DrawCircle(Graphics g, ref float Tsangle, float fontsize, float Carcd, RectangleF Rect, float Cx, float Cy, char ch, Brush brush, float xoffset,
                                              float yoffset, float angle, bool IsPrinting, GraphicsList gr, Font font)
        {


            if ((CharRotate)((TextProperties)DrawObjectProperties).TextCharRotate.PropValue == CharRotate.Right)
                Tsangle = Tsangle - fontsize / Carcd;
            else
                Tsangle = Tsangle + fontsize / Carcd;

            GraphicsState gs = g.Save();
            GraphicsState gs2 = g.Save();
            
            GraphicsPath pat = new GraphicsPath();
            FontFamily fam = new FontFamily(font.Name);
            FontStyle fs = ((TextProperties)DrawObjectProperties).GetFontStyle();
            string TestS = ch.ToString();        
            IntPtr thedc;
            SIZE s;
            s.cx = 0;
            s.cy = 0;
            thedc = g.GetHdc();
            GetTextExtentPoint32(thedc, TestS, TestS.Length, ref s);

            g.ReleaseHdc(thedc);

            // The extent comes back in device units and is divided by GetCurrentScreenDPI so it
            // can be compared with fontsize.
            float w1 = s.cx / gr.GetCurrentScreenDPI(g);

            if (fontsize > (w1))
                xoffset += (fontsize - (w1)) / 2;
            pat.AddString(ch.ToString(), fam, (int)fs, fontsize, new PointF(xoffset, yoffset), StringFormat.GenericTypographic);
            fam.Dispose();
            // Applied to each point in turn, the matrix pulls back half a cell, rotates by
            // −Tsangle−90° about the origin, and then moves to the circle centre. Only the first
            // Translate is appended; the others are prepended by default.
            Matrix m = new Matrix();
            m.Translate(Rect.X + Cx, Rect.Y + Cy, MatrixOrder.Append);
            m.Rotate(-Tsangle-90);
            m.Translate(-(fontsize) / 2, -(fontsize) / 2);
            pat.Transform(m);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.FillPath(brush, pat);
            g.ResetTransform();
                
            pat.Dispose();
            // Restoring the inner saved state brings back the smoothing mode and transform that
            // were in place before this call.
            g.Restore(gs2);
        }

        /// <summary>
        /// Laid out like the base version, with two differences. WordDirection.RightToLeft flips
        /// the start angle to +90°, which puts the start point below the centre at (0, +Rad). The
        /// per-character step uses font.GetHeight(g). Example: radius 50 gives Carcd ≈ 0.873, so a
        /// 15-unit line height advances each character by about 17.2°.
        /// </summary>
        protected override void DrawCircle(Graphics g, Brush brush, bool IsPrinting, GraphicsList gr)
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


            float xang = -90;

            switch ((WordDirection)((TextProperties)DrawObjectProperties).TextWordDirection.PropValue)
            {
                case WordDirection.LeftToRight:
                    xang *= 1;
                    break;
                case WordDirection.RightToLeft:
                    xang *= -1;
                    break;
            }


            float angle = xang / 180 * Convert.ToSingle(Math.PI);
            float xoffset = Convert.ToSingle(Math.Cos(angle)) * Rad;
            float yoffset = Convert.ToSingle(Math.Sin(angle)) * Rad;
            Font font = ((TextProperties)DrawObjectProperties).GetRefreshFont();
            float charSize = font.GetHeight(g);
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
    }
}
