/*
 * Draws a picture object inside a resizable rectangle. The image, colour key, contrast, brightness
 * and rotation are held in PictureProperties. Every Draw overload and DrawForCropBitmap go through
 * BaseDrawPicture, and they differ only in the crop and printing flags they pass. DrawSimple
 * instead paints a dim rectangle while the draw area reports a resize or move. The drawing image
 * is rebuilt from the original on the first paint after FirstPaintImage is set, which
 * RestoreImageSize does. Corner handles resize with the aspect ratio kept, while side handles move
 * one edge freely.
 */
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace DrawTools
{
    /// <summary>
    /// Summary description for DrawPicture.
    /// </summary>
    public class DrawPicture : DrawRectangle
    {
        /// <summary>
        /// The many casts of DrawObjectProperties to PictureProperties in this class depend on the
        /// properties being this type.
        /// </summary>
        protected override void CreateDrawObjectProperties()
        { this.DrawObjectProperties = new PictureProperties(); }

        public DrawPicture()
        {
        }

        public DrawPicture(float x, float y, float width, float height,
            PictureProperties pictureToolProperties)
        {
            Rectangle = new RectangleF(x, y, width, height);
            DrawObjectProperties = pictureToolProperties;
            // Initialize runs after the rectangle and properties are assigned, so it sees the
            // supplied PictureProperties.
            Initialize();
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        /// <summary>
        /// Move the selected handle of the rectangle to the specified point.
        /// Handle 1 is the top-left.
        /// Handle 2 is the top-middle.
        /// Handle 3 is the top-right.
        /// etc clockwise around the rectangle.
        /// </summary>
        /// <param name="point"></param>
        /// <param name="handleNumber"></param>
        public override void MoveHandleTo(PointF point, int handleNumber)
        {
            float width = Rectangle.Width;
            float height = Rectangle.Height;

            float left = Rectangle.Left;
            float top = Rectangle.Top;
            float right = Rectangle.Right;
            float bottom = Rectangle.Bottom;

            // Corner handles 1, 3, 5 and 7 take only point.X and recompute top or bottom from the
            // new width times the old height/width ratio. For example, a 200x100 rectangle with
            // left 0 and bottom 100: dragging handle 1 to x=100 gives top = 100 - 100*100/200 =
            // 50, so 100x50. Handles 2, 4, 6 and 8 move one edge and change the ratio. Any other
            // number leaves the rectangle unchanged.
            switch (handleNumber)
            {
                case 1:
                    left = point.X;
                    // top select to keep image proportion
                    top = bottom - (height * (right - left) / width);
                    break;
                case 2:
                    top = point.Y;
                    break;
                case 3:
                    right = point.X;
                    // top select to keep image proportion
                    top = bottom - (height * (right - left) / width);
                    break;
                case 4:
                    right = point.X;
                    break;

                case 5:
                    right = point.X;
                    // bottom select to keep image proportion
                    bottom = top + (height * (right - left) / width);
                    break;
                case 6:
                    bottom = point.Y;
                    break;
                case 7:
                    left = point.X;
                    // bottom select to keep image proportion
                    bottom = top + (height * (right - left) / width);
                    break;
                case 8:
                    left = point.X;
                    break;
            }

            // Width or height can come out negative when an edge is dragged past its opposite; the
            // drawing code passes the rectangle through GetNormalizedRectangle.
            SetRectangle(left, top, right - left, bottom - top);
        }

        /// <summary>
        /// Restores the size of the rectangle from the picture's pixel size.
        /// </summary>
        public void RestoreImageSize()
        {
            // Size in pixels:
            Graphics grp =  ((PictureProperties)DrawObjectProperties).MainDrawArea.CreateGraphics();

            // Picture pixel sizes are divided by this factor, so an 800x600 picture gives an 8 by
            // 6 rectangle.
            float scaleFactor = 100;

            // Setting FirstPaintImage makes the next paint rebuild the drawing image at the new
            // size; without a picture the rectangle becomes 1 by 1 instead.
            if (((PictureProperties)DrawObjectProperties).Picture != null)
            {
                SetRectangle(Rectangle.Left, Rectangle.Top,
                    ((PictureProperties)DrawObjectProperties).Picture.Width / scaleFactor, 
                    ((PictureProperties)DrawObjectProperties).Picture.Height / scaleFactor);

                ((PictureProperties)DrawObjectProperties).FirstPaintImage = true;
            }
            else
                SetRectangle(Rectangle.Left, Rectangle.Top, 1, 1);

            grp.Dispose();
        }

        /// <summary>
        /// Decreases the image size with 50%.
        /// </summary>
        public void DecreaseImageSizeBy50Percent()
        {
            // Keeps the top-left corner and halves both sides, so 8x6 becomes 4x3 and the area
            // drops to a quarter.
            SetRectangle(Rectangle.Left, Rectangle.Top,
             Rectangle.Width/2, Rectangle.Height/2);
        }

        
        /// <summary>
        /// Applies the base settings first, then forces high-quality smoothing for the picture.
        /// </summary>
        protected override void SetGraphicProperties(Graphics g)
        {
            this.SetBaseGraphicProperties(g);
        
            g.SmoothingMode = SmoothingMode.HighQuality;
        }

        /// <summary>
        /// Shared renderer for every draw path. It builds or refreshes the drawing image, applies
        /// the colour key and contrast/brightness matrix, picks the pixel transform and draws the
        /// image rotated or unrotated. If there is no picture, it draws a hatched placeholder
        /// instead.
        /// </summary>
        private void BaseDrawPicture(Graphics g, GraphicsList gr, bool CallFromCropDrawing, bool IsPrinting)
        {
            this.SetGraphicProperties(g);

            if (((PictureProperties)this.DrawObjectProperties).Picture != null )
            {
                // The normalized rectangle is used both to rebuild the drawing image on first
                // paint and as the destination area.
                RectangleF r = DrawRectangle.GetNormalizedRectangle(this.Rectangle);

                // save original image
                if (((PictureProperties)this.DrawObjectProperties).FirstPaintImage)
                {
                    ((PictureProperties)this.DrawObjectProperties).SetDrawingImageFromOriginal(r,true);
                    ((PictureProperties)this.DrawObjectProperties).FirstPaintImage = false;
                }
                else
                {
                    // After the first paint, a missing drawing image ends the method without
                    // drawing anything.
                    if (((PictureProperties)this.DrawObjectProperties).DrawingImage == null)
                        return;

                    // When the list is drawing into a bitmap, the drawing picture is refreshed
                    // before every draw.
                    if(gr.IsDrawingForBitmap) 
                        ((PictureProperties)this.DrawObjectProperties).RefreshDrawingPicture();
                }
                // Color control, paint colors between lower and upper color transparent if they differ:
                Color lowerColor, upperColor;
                lowerColor = (Color)((PictureProperties)this.DrawObjectProperties).LowerColor.PropValue;
                upperColor = (Color)((PictureProperties)this.DrawObjectProperties).UpperColor.PropValue;

                ImageAttributes imageAttributes = new ImageAttributes();
                // A colour key is set only when the bounds differ; equal lower and upper colours
                // leave the image fully opaque.
                if (lowerColor!=upperColor)
                    imageAttributes.SetColorKey(lowerColor, upperColor, ColorAdjustType.Default);

                float contrast = (float)((PictureProperties)this.DrawObjectProperties).Contrast.PropValue;
                float brightness = (float)((PictureProperties)this.DrawObjectProperties).Brightness.PropValue;

                // A brightness of exactly 0 is replaced by 0.001 before it enters the matrix's
                // translation row.
                if (brightness == 0)
                    brightness = 0.001f;
                
                // x 0 0 0 0
                // 0 x 0 0 0
                // 0 0 x 0 0
                // 0 0 0 1 0
                // c c c 0 1
                // c coefficient for brightness
                ColorMatrix cm = new ColorMatrix(new float[][]{
                                    new float[] {contrast,0 ,0 ,0 ,0},
                                    new float[] {0 ,contrast ,0 ,0 ,0},
                                    new float[] {0 ,0 ,contrast ,0 ,0},
                                    new float[] {0 ,0 ,0 ,1 ,0},
                                    new float[] {brightness ,brightness ,brightness ,0 ,1}
                                });

                // The matrix scales each RGB channel by contrast and then adds brightness, leaving
                // alpha alone. For example, with contrast 1.2 and brightness 0.1, a channel of 0.5
                // becomes 0.5*1.2+0.1 = 0.7.
                imageAttributes.SetColorMatrix(cm);

                // Paint real size;
                RectangleF SrcRect = new RectangleF(0, 0, ((PictureProperties)this.DrawObjectProperties).DrawingImage.Width, ((PictureProperties)this.DrawObjectProperties).DrawingImage.Height);

                // Drawing is done in pixel page units. Printing uses PixelPrintMatrix; otherwise
                // PixelMatrix is built on first need, and crop drawing uses PixelCropMatrix.
                g.PageUnit = GraphicsUnit.Pixel;
                
                if (IsPrinting)
                    g.Transform = gr.PixelPrintMatrix;
                else
                {
                    if (gr.PixelMatrix == null)
                        gr.SetPixelMatrix(g, CallFromCropDrawing, false);

                    if (CallFromCropDrawing)
                        g.Transform = gr.PixelCropMatrix;
                    else
                        g.Transform = gr.PixelMatrix;
                }
            

                int rotate = (int)((PictureProperties)this.DrawObjectProperties).Rotate.PropValue;
                if (rotate != 0)
                {
                    // Special rotate:
                    GraphicsPath mainPath=new GraphicsPath();
                    // The three points are the upper-left, upper-right and lower-left corners of
                    // the rectangle centred on the origin, which is the parallelogram form
                    // DrawImage takes.
                    mainPath.AddPolygon(new PointF[]{ new PointF(-r.Width /2,-r.Height /2),
                        new PointF(r.Width-r.Width /2,-r.Height /2),
                        new PointF(-r.Width /2, r.Height-r.Height /2)});

                    Matrix m=new Matrix();
                    m.Rotate(rotate,MatrixOrder.Append);
                    // With Append order, the rotation about the origin happens first and the move
                    // to the rectangle's centre second, so the picture turns about its own centre.
                    m.Translate(r.Left + r.Width / 2, r.Top + r.Height / 2, MatrixOrder.Append);
                    mainPath.Transform(m);
                    m.Dispose();
                    m=null;

                    PointF[] points=mainPath.PathPoints;
                    
                    // As in the unrotated branch, rectangle coordinates are multiplied by the
                    // factor from GetCurrentScreenDPI to get pixels.
                    float screenDpi=gr.GetCurrentScreenDPI(g);

                    for (int i=0;i<points.Length;i++)
                    {
                        points[i].X = points[i].X * screenDpi;
                        points[i].Y = points[i].Y * screenDpi;
                    }
                    
                    if (gr != null && gr.toolMainDrawArea != null && gr.toolMainDrawArea.fastDrawing && Selected)
                        g.DrawImage(((PictureProperties)this.DrawObjectProperties).DrawingImage, points, SrcRect, GraphicsUnit.Pixel, imageAttributes);
                    else
                        g.DrawImage(((PictureProperties)this.DrawObjectProperties).DrawingImage, points, SrcRect, GraphicsUnit.Pixel, imageAttributes);
                    
                    imageAttributes.Dispose();
                    imageAttributes = null;

                    mainPath.Dispose();
                    mainPath = null;
                }
                else
                {
                    // Param x, y is in screen pixels
                    // What we have is image points from the zoomed image, so we should convert them to compatible screen sizes
                    float screenDpi=gr.GetCurrentScreenDPI(g);

                    // These are the upper-left, upper-right and lower-left destination corners,
                    // scaled to pixels. For example, r = (1,2,3,4) with a factor of 96 gives
                    // (96,192), (384,192) and (96,576).
                    PointF[] destPara = { 
                        new PointF(r.X * screenDpi, r.Y  * screenDpi), 
                        new PointF(r.Right  * screenDpi, r.Y * screenDpi), 
                        new PointF(r.X * screenDpi, r.Bottom * screenDpi),
                    };

                    // While fast drawing is on and this object is selected, compositing is set to
                    // high speed and smoothing is turned off; otherwise every quality setting is
                    // high.
                    if (gr != null && gr.toolMainDrawArea != null && gr.toolMainDrawArea.fastDrawing && Selected)
                    {
                        g.CompositingQuality = CompositingQuality.HighSpeed;
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        g.SmoothingMode = SmoothingMode.None;

                        g.DrawImage(((PictureProperties)this.DrawObjectProperties).DrawingImage, destPara, SrcRect, GraphicsUnit.Pixel, imageAttributes);
                    }
                    else
                    {
                        g.SmoothingMode = SmoothingMode.HighQuality;
                        g.CompositingQuality = CompositingQuality.HighQuality;
                        g.InterpolationMode = InterpolationMode.High;

                        g.DrawImage(((PictureProperties)this.DrawObjectProperties).DrawingImage, destPara, SrcRect, GraphicsUnit.Pixel, imageAttributes);
                    }
                    imageAttributes.Dispose();
                }
            }
            else
            {
                // Without a picture, a grey diagonal hatch fills the normalized rectangle as a
                // placeholder.
                HatchBrush hb=new HatchBrush(HatchStyle.DarkDownwardDiagonal, Color.LightGray, Color.White);
                g.FillRectangle(hb,DrawRectangle.GetNormalizedRectangle(this.Rectangle));
                hb.Dispose();
            }

            this.ResetGraphicProperties(g);
        }

        /// <summary>
        /// While the draw area is resizing or moving, a black fill with alpha 100 replaces the full
        /// picture render.
        /// </summary>
        public override void DrawSimple(Graphics g, GraphicsList gr)
        {
            // If image in rezising or moving mode, draw only a dimmed rectangle.
            if (DrawObjectProperties.MainDrawArea != null && DrawObjectProperties.MainDrawArea.resizeOrMoveInPointer)
            {
                base.SetBaseGraphicProperties(g);

                SolidBrush DimImage=new SolidBrush(Color.FromArgb(100, 0, 0, 0));
                g.FillRectangle(DimImage, DrawRectangle.GetNormalizedRectangle(this.Rectangle));

                DimImage.Dispose();

                this.ResetGraphicProperties(g);
            }
            else
                this.BaseDrawPicture(g, gr, false, false);
        }

        /// <summary>
        /// Passes the crop flag through so the crop transform is chosen; printing stays off.
        /// </summary>
        public override void DrawForCropBitmap(Graphics g,GraphicsList gr, bool CallFromCropDrawing)
        {
            this.BaseDrawPicture(g, gr, CallFromCropDrawing ,false);
        }

        public override void Draw(Graphics g, GraphicsList gr)
        {
            this.BaseDrawPicture(g, gr, false, false);
        }

        /// <summary>
        /// With IsPrinting set, BaseDrawPicture uses the print transform instead of the screen
        /// matrices.
        /// </summary>
        public override void Draw(Graphics g, bool IsPrinting, GraphicsList gr)
        {
            this.BaseDrawPicture(g, gr, false, IsPrinting);
        }


    }
}
