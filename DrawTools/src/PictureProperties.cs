/*
 * Keeps the settings of a picture drawing object: the source image, a derived drawing image, and
 * Property objects for smoothing, transparency, flips, rotation, tolerance, color bounds, contrast
 * and brightness. Each Property is created by its getter on first use, with a default value and,
 * for most, a UI change handler. The handlers store the new value, mark MainDrawArea dirty and
 * refresh it. Those for transparency, tolerance and flips also rebuild the drawing image through
 * RefreshDrawingPicture and SetDrawingImageFromOriginal before the refresh. Assign copies the
 * settings from another instance, and LoadFromStream and SaveToStream use the same names with an
 * order number appended as keys. DisposeVirtual releases the images, the dialog and every Property
 * that was created.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime;
using System.Globalization;
using DrawTools;
using GalviVik.RecipesMaker;

namespace DrawTools
{
	public class PictureProperties : ToolProperties
	{
		/// <summary>
		/// One color dialog per instance, used to pick the transparent color; its CustomColors are
		/// written and read by SaveToStream and LoadFromStream.
		/// </summary>
		private ColorDialog ColorDlg;

		/// <summary>
		/// Initial values handed to each Property when its getter first creates it.
		/// </summary>
		private SmoothingMode DefaultSmoothingMode = SmoothingMode.AntiAlias;

		private bool DefaultIsTransparentColor = false;
		private Color DefaultTransparentColor = Color.Black;

		private int DefaultRotate = 0;
		private bool DefaultFlipX = false;
		private bool DefaultFlipY = false;

		private int DefaultTolerance = 0;
		private Color DefaultLowerColor = Color.Empty;
		private Color DefaultUpperColor = Color.Empty;

		/// <summary>
		/// These are also the targets that RestoreContrast and RestoreBrightness reset to.
		/// </summary>
		public float DefaultContrast = 1;
		public float DefaultBrightness = 0.001f;

        /// <summary>
        /// Source image, owned by this instance: DisposeVirtual disposes it, and Assign replaces it
        /// with a clone of the other instance's image.
        /// </summary>
        private Image picture = null;
        /// <summary>
        /// Derived copy of the picture with transparency and flips applied;
        /// SetDrawingImageFromOriginal rebuilds it and disposes the previous one.
        /// </summary>
        private Image drawingImage = null;

        /// <summary>
        /// Only stored and exposed through FirstPaintImage; nothing in this class reads or clears
        /// it.
        /// </summary>
        private bool firstPaintImage = true;

        public PictureProperties()
        {
            this.ColorDlg = new ColorDialog ();
        }

		/// <summary>
		/// Each Property is null-checked because its getter creates it lazily, so one that was
		/// never read is still null; base cleanup runs last.
		/// </summary>
		protected override void  DisposeVirtual()
		{
			if(picture!=null){
				picture.Dispose();
				picture=null;
			}

			if(drawingImage!=null){
				drawingImage.Dispose();
				drawingImage=null;
			}

			ColorDlg.Dispose();
			ColorDlg=null;

			if(pictureSmoothingMode!=null){
				pictureSmoothingMode.Dispose();
				pictureSmoothingMode=null;
			}

			if(isTransparentColor!=null){
				isTransparentColor.Dispose();
				isTransparentColor=null;
			}

			if(transparentColor!=null){
				transparentColor.Dispose();
				transparentColor=null;
			}

			if(rotate!=null){
				rotate.Dispose();
				rotate=null;
			}

			if(flipx!=null){
				flipx.Dispose();
				flipx=null;
			}
			
			if(flipy!=null){
				flipy.Dispose();
				flipy=null;
			}
			
			if(tolerance!=null){
				tolerance.Dispose();
				tolerance=null;
			}
			
			if(lowerColor!=null){
				lowerColor.Dispose();
				lowerColor=null;
			}
			
			if(upperColor!=null){
				upperColor.Dispose();
				upperColor=null;
			}
			
			if(contrast!=null){
				contrast.Dispose();
				contrast=null;
			}
			
			if(brightness!=null){
				brightness.Dispose();
				brightness=null;
			}

			base.DisposeVirtual();
		}

		/// <summary>
		/// Finalizer path: passes false to Dispose, the usual flag for cleanup that runs from the
		/// finalizer rather than from an explicit Dispose call.
		/// </summary>
		~PictureProperties()
		{
			Dispose(false);
		}

        /// <summary>
        /// The setter stores the reference without disposing the previous image, so a caller
        /// replacing it disposes the old one first, as Assign does.
        /// </summary>
        public Image Picture
        {
            get { return picture; }
            set { picture = value; }
        }

        /// <summary>
        /// Same rule as Picture: setting this does not dispose the old image, so
        /// SetDrawingImageFromOriginal disposes it before assigning.
        /// </summary>
        public Image DrawingImage
        {
            get { return drawingImage; }
            set { drawingImage = value; }
        }

        public bool FirstPaintImage
        {
            get { return firstPaintImage; }
            set { firstPaintImage = value; }
        }

		private Property contrast = null;

		/// <summary>
		/// Lazy pattern shared by every Property getter: created on first read with its default,
		/// here 1, and ChangeContrast. The setter swaps in another Property without disposing the
		/// current one.
		/// </summary>
		public Property Contrast
		{
			get
			{
				if(contrast==null){
                    EventHandler e = new EventHandler(ChangeContrast);
					contrast=new Property(DefaultContrast,e);
				}

				return contrast;
			}

			set{contrast=value;}
		}

		private Property brightness = null;

		public Property Brightness
		{
			get
			{
				if(brightness==null){
                    EventHandler e = new EventHandler(ChangeBrightness);
					brightness=new Property(DefaultBrightness,e);
				}

				return brightness;
			}

			set{brightness=value;}
		}

		private Property lowerColor = null;

		/// <summary>
		/// Created with a null handler, so this value changes only through Assign, LoadFromStream
		/// or direct writes to PropValue.
		/// </summary>
		public Property LowerColor
		{
			get
			{
				if(lowerColor==null)
					lowerColor=new Property(DefaultLowerColor, (EventHandler)null);

				return lowerColor;
			}

			set{lowerColor=value;}
		}

		private Property upperColor = null;

		public Property UpperColor
		{
			get
			{
				if(upperColor==null)
					upperColor=new Property(DefaultUpperColor, (EventHandler)null);

				return upperColor;
			}

			set{upperColor=value;}
		}

		private Property tolerance = null;

		/// <summary>
		/// Gets both a change handler and a key-up handler, so typing in the numeric box updates
		/// the value as well as the spinner arrows.
		/// </summary>
		public Property Tolerance
		{
			get
			{
				if(tolerance==null){
                    EventHandler e = new EventHandler(ChangeTolerance);
                    KeyEventHandler hk = new KeyEventHandler(KeyUpTolerance);
                    tolerance = new Property(DefaultTolerance, e, hk); 
				}

				return tolerance;
			}

			set{tolerance=value;}
		}

		private Property pictureSmoothingMode = null;

		public Property PictureSmoothingMode
		{
			get
			{
				if(pictureSmoothingMode==null){
                    EventHandler e = new EventHandler(ChangePictureSmoothingMode);
					pictureSmoothingMode=new Property(DefaultSmoothingMode, e);
				}

				return pictureSmoothingMode;
			}

			set{pictureSmoothingMode=value;}
		}

		private Property isTransparentColor = null;

		public Property IsTransparentColor
		{
			get
			{
				if(isTransparentColor==null){
                    EventHandler e = new EventHandler(ChangeIsTransparentColor);
					isTransparentColor=new Property(DefaultIsTransparentColor, e);
				}

				return isTransparentColor;
			}

			set{isTransparentColor=value;}
		}

		private Property transparentColor = null;

		public Property TransparentColor
		{
			get
			{
				if(transparentColor==null){
                    EventHandler e = new EventHandler(ChangeTransparentColor);
					transparentColor=new Property(DefaultTransparentColor, e);
				}

				return transparentColor;
			}

			set{transparentColor=value;}
		}

		private Property rotate = null;

		/// <summary>
		/// Like Tolerance, wired for both value changes and key-up events.
		/// </summary>
		public Property Rotate
		{
			get
			{
				if(rotate==null){
                    EventHandler e = new EventHandler(ChangeRotate);
                    KeyEventHandler hk = new KeyEventHandler(KeyUpRotate);
                    rotate = new Property(DefaultRotate, e, hk);				
				}

				return rotate;
			}

			set{rotate=value;}
		}

		private Property flipx = null;

		public Property FlipX
		{
			get
			{
				if(flipx==null){
                    EventHandler e = new EventHandler(ChangeFlipX);
                    flipx = new Property(DefaultFlipX, e);
				}

				return flipx;
			}

			set{flipx=value;}
		}

		private Property flipy = null;

		public Property FlipY
		{
			get
			{
				if(flipy==null){
                    EventHandler e = new EventHandler(ChangeFlipY);
                    flipy = new Property(DefaultFlipY, e);
				}

				return flipy;
			}

			set{flipy=value;}
		}

        /// <summary>
        /// Rebuilds DrawingImage from Picture at a requested size, then applies transparency and
        /// flips to it. If Picture is null it returns at once and leaves DrawingImage as it was.
        /// </summary>
        public void SetDrawingImageFromOriginal(RectangleF rect, bool needToMulKoef)
        {
            if (Picture == null) return;

            // Screen graphics, used for its DPI and as the resolution source for the new Bitmap;
            // it is disposed before drawing starts.
            Graphics  g = Graphics.FromHwnd(IntPtr.Zero);

            int segmentWidth;
            int segmentHeight;
            // With the flag set, the rect size is multiplied by DPI: 2.5 × 96 gives 240 px.
            // Without it the size is taken as pixels, so 240.4 gives 240. Math.Round rounds
            // midpoints to even, so 240.5 also gives 240.
            if (needToMulKoef)
            {
                segmentWidth = Convert.ToInt32(Math.Round(rect.Width * g.DpiX));
                segmentHeight = Convert.ToInt32(Math.Round(rect.Height * g.DpiY));
            }
            else
            {
                segmentWidth = Convert.ToInt32(Math.Round(rect.Width));
                segmentHeight = Convert.ToInt32(Math.Round(rect.Height));
            }

            Bitmap tmpImage;
            // While the graphics list is drawing for a bitmap, the picture's own size is used and
            // rect is ignored.
            if (MainDrawArea != null && MainDrawArea.GraphicsList.IsDrawingForBitmap)
                tmpImage = new Bitmap(Picture.Width, Picture.Height, g);
            else
                tmpImage = new Bitmap(segmentWidth, segmentHeight, g);

            g.Dispose();
            g = null;
            g = Graphics.FromImage(tmpImage);
            // Scales the whole picture to fill the temporary bitmap.
            g.DrawImage(Picture, 0, 0, tmpImage.Width, tmpImage.Height);
            g.Dispose();
            g = null;

            if (DrawingImage != null)
            {
                DrawingImage.Dispose();
                DrawingImage = null;
            }

            // A clone is stored so that tmpImage can be disposed at the end while DrawingImage
            // stays valid.
            DrawingImage = (Image)tmpImage.Clone();

            // Only transparency and flips are applied here; rotation, tolerance, contrast and
            // brightness are not.
            if ((bool)IsTransparentColor.PropValue)
                ((Bitmap)this.drawingImage).MakeTransparent((Color)TransparentColor.PropValue);

            // If both flips are set, FlipX followed by FlipY gives a 180° turn of the image.
            if ((bool)FlipX.PropValue)
                ((Image)(Bitmap)this.drawingImage).RotateFlip(RotateFlipType.RotateNoneFlipX);
            if ((bool)FlipY.PropValue)
                ((Image)(Bitmap)this.drawingImage).RotateFlip(RotateFlipType.RotateNoneFlipY);

            tmpImage.Dispose();
            tmpImage = null;
        }

        /// <summary>
        /// Rebuilds at the current drawing image's size, or at the picture's size if there is no
        /// drawing image, passing false so the size is read as pixels. Because the image is
        /// disposed here, a null Picture leaves DrawingImage null, since the rebuild then returns
        /// early.
        /// </summary>
        public void RefreshDrawingPicture()
        {
            float pictureWidth;
            float pictureHeight;
            if (drawingImage != null)
            {
                pictureWidth = drawingImage.Width;
                pictureHeight = drawingImage.Height;
            }
            else
            {
                pictureWidth = picture.Width;
                pictureHeight = picture.Height;
            }

            if (drawingImage != null)
            {
                drawingImage.Dispose();
                drawingImage = null;
            }

            SetDrawingImageFromOriginal(new RectangleF(0, 0, pictureWidth, pictureHeight), false);
        }

		void ChangePictureSmoothingMode(object Sender,EventArgs e)
		{		
            // The combo's selected index is mapped to a SmoothingMode value; the drawing image is
            // not rebuilt.
            PictureSmoothingMode.PropValue = ToolProperties.GetObjectValueInCombo(typeof(SmoothingMode),
                ((ComboBox)Sender).SelectedIndex);

			MainDrawArea.SetDirty ();
            MainDrawArea.Refresh();
		}

		void ChangeIsTransparentColor(object Sender,EventArgs e)
		{
			IsTransparentColor.PropValue=((CheckBox)Sender).Checked;

			MainDrawArea.SetDirty ();

			this.RefreshDrawingPicture ();

            MainDrawArea.Refresh();
		}

		void ChangeContrast(object Sender,EventArgs e)
		{			
			// Trackbar steps are scaled by 1/5: a value of 5 gives 1.0, the default, and 10 gives
			// 2.0.
			Contrast.PropValue=((TrackBar)Sender).Value/5.0f;

			MainDrawArea.SetDirty ();

			MainDrawArea.Refresh();
		}

		void ChangeBrightness(object Sender,EventArgs e)
		{			
			// Trackbar steps are scaled by 1/25: a value of 25 gives 1.0.
			Brightness.PropValue=((TrackBar)Sender).Value/25.0f;

			MainDrawArea.SetDirty ();

			MainDrawArea.Refresh();
		}

		void ChangeTransparentColor(object Sender,EventArgs e)
		{
			// The dialog opens preset to the current color; on Cancel nothing changes and nothing
			// is redrawn.
			ColorDlg.Color=(Color)TransparentColor.PropValue;

            if (ColorDlg.ShowDialog() == DialogResult.OK)
			{
                ((Button)Sender).BackColor = ColorDlg.Color;
				TransparentColor.PropValue=ColorDlg.Color;

				MainDrawArea.SetDirty ();

				this.RefreshDrawingPicture ();

                MainDrawArea.Refresh();
			}
		}
		

		void KeyUpRotate(object Sender, KeyEventArgs e)
		{		
			// Reads Text rather than Value, so the typed number is applied on each key release;
			// empty text becomes "0" first.
			if (((NumericUpDown)Sender).Text.Trim () =="") ((NumericUpDown)Sender).Text = "0";			

			// Partial text such as a lone sign or separator is not a number yet; wait for more input.
			int typedRotate;
			if (!int.TryParse (((NumericUpDown)Sender).Text, out typedRotate)) return;

			Rotate.PropValue=typedRotate;

			MainDrawArea.SetDirty ();

            MainDrawArea.Refresh();
		}

		void ChangeRotate(object Sender, EventArgs e)
		{
            Rotate.PropValue = Convert.ToInt32(((NumericUpDown)Sender).Value);

			MainDrawArea.SetDirty ();

            MainDrawArea.Refresh();
		}

		void KeyUpTolerance(object Sender, KeyEventArgs e)
		{		
			// Empty text is reset to "0" before Value is read, then the drawing image is rebuilt
			// as in ChangeTolerance.
			if (((NumericUpDown)Sender).Text.Trim () =="") ((NumericUpDown)Sender).Text = "0";			

			Tolerance.PropValue=Convert.ToInt32 (((NumericUpDown)Sender).Value);

			MainDrawArea.SetDirty ();

			this.RefreshDrawingPicture ();

            MainDrawArea.Refresh();
		}

		void ChangeTolerance(object Sender, EventArgs e)
		{
            Tolerance.PropValue = Convert.ToInt32(((NumericUpDown)Sender).Value);

			MainDrawArea.SetDirty ();

			this.RefreshDrawingPicture ();

            MainDrawArea.Refresh();
		}

		void ChangeFlipX(object Sender,EventArgs e)
		{
            // A null Sender is accepted: the current FlipX value is kept and the image is still
            // rebuilt and redrawn.
            if (Sender != null)
                FlipX.PropValue = ((CheckBox)Sender).Checked;

			MainDrawArea.SetDirty ();

			this.RefreshDrawingPicture ();

            MainDrawArea.Refresh();
		}

		void ChangeFlipY(object Sender,EventArgs e)
		{
            // Same null-Sender behaviour as ChangeFlipX.
            if (Sender != null)
                FlipY.PropValue = ((CheckBox)Sender).Checked;

			MainDrawArea.SetDirty ();

			this.RefreshDrawingPicture ();

            MainDrawArea.Refresh();
		}

		  
		public override void DisplayActiveToolProperties(Control aParent, Color aColor, 
			DrawArea drawArea, PanelBaseProperties panelBaseProprties)
		{
			base.DisplayActiveToolProperties (aParent, aColor, drawArea, panelBaseProprties);
		}

		/// <summary>
		/// The argument is cast to PictureProperties, so any other ToolProperties throws
		/// InvalidCastException. Values are copied into this instance's own Property objects, so
		/// its handlers stay bound here. DrawingImage and FirstPaintImage are not copied.
		/// </summary>
		public override void Assign(ToolProperties properties)
		{
			base.Assign(properties);
            PictureSmoothingMode.PropValue = ((PictureProperties)properties).PictureSmoothingMode.PropValue;

			this.IsTransparentColor.PropValue=((PictureProperties)properties).IsTransparentColor.PropValue;
			this.TransparentColor.PropValue=((PictureProperties)properties).TransparentColor.PropValue;

			this.Rotate.PropValue=((PictureProperties)properties).Rotate.PropValue;			
			this.FlipX.PropValue=((PictureProperties)properties).FlipX.PropValue;
			this.FlipY.PropValue=((PictureProperties)properties).FlipY.PropValue;
		
			// The source picture is cloned so that each instance owns and disposes its own image;
			// a null source picture keeps this one's image.
			if(((PictureProperties)properties).picture!=null){
			
				if(picture!=null){
					picture.Dispose();
					picture=null;
				}

				Picture=(Image)((PictureProperties)properties).picture.Clone();
			}

			this.Tolerance.PropValue=((PictureProperties)properties).Tolerance.PropValue;
			this.LowerColor.PropValue=((PictureProperties)properties).LowerColor.PropValue;
			this.UpperColor.PropValue=((PictureProperties)properties).UpperColor.PropValue;

			this.Contrast.PropValue=((PictureProperties)properties).Contrast.PropValue;
			this.Brightness.PropValue=((PictureProperties)properties).Brightness.PropValue;
		}

        /// <summary>
        /// Each key is the name followed by the order number, for example "Contrast3". Every read
        /// has its own try, so a missing or mistyped entry keeps the current value. Only failures
        /// for Image, IsTransparentColor, TransparentColor, CustomColors, Rotate and the flips go
        /// to errorLog.
        /// </summary>
        public override void LoadFromStream(SerializationInfo info, int orderNumber, ArrayList errorLog)
		{          
			try{				
                // Assigned to the field directly, so DrawingImage is not rebuilt here.
                this.picture = (Image)info.GetValue (String.Format (CultureInfo.InvariantCulture, "{0}{1}","Image",orderNumber), typeof(Bitmap));
			}
			catch{
				DrawObject.AddToErrorLog (errorLog, "Image");
			}

			try{				
                this.Contrast.PropValue = (float)info.GetValue (String.Format (CultureInfo.InvariantCulture, "{0}{1}","Contrast",orderNumber), typeof(float));
			}
			catch{
			}

			try{				
                this.Brightness.PropValue = (float)info.GetValue (String.Format (CultureInfo.InvariantCulture, "{0}{1}","Brightness",orderNumber), typeof(float));
			}
			catch{
			}

			try{				
                this.IsTransparentColor.PropValue = (bool)info.GetValue (String.Format (CultureInfo.InvariantCulture, "{0}{1}","IsTransparentColor",orderNumber), typeof(bool));
			}
			catch{
				DrawObject.AddToErrorLog(errorLog, "IsTransparentColor");
			}

			try{				
                this.TransparentColor.PropValue = (Color)info.GetValue (String.Format (CultureInfo.InvariantCulture, "{0}{1}","TransparentColor",orderNumber), typeof(Color));
			}
			catch{
				DrawObject.AddToErrorLog(errorLog, "TransparentColor");
			}

			try{				
                this.LowerColor.PropValue = (Color)info.GetValue (String.Format (CultureInfo.InvariantCulture, "{0}{1}","LowerColor",orderNumber), typeof(Color));
			}
			catch{
			}

			try{				
                this.UpperColor.PropValue = (Color)info.GetValue (String.Format (CultureInfo.InvariantCulture, "{0}{1}","UpperColor",orderNumber), typeof(Color));
			}
			catch{
			}
		
			try{				
                this.ColorDlg.CustomColors = (int[])info.GetValue (String.Format (CultureInfo.InvariantCulture, "{0}{1}","TransparentColorCustomColors",orderNumber), typeof(int[]));
			}
			catch{
				DrawObject.AddToErrorLog(errorLog, "TransparentColorCustomColors");
			}

			try{				
                this.Rotate.PropValue = (int)info.GetValue (String.Format (CultureInfo.InvariantCulture, "{0}{1}","Rotate",orderNumber), typeof(int));
			}
			catch{
				DrawObject.AddToErrorLog(errorLog, "Rotate");
			}

			try{				
                this.Tolerance.PropValue = (int)info.GetValue (String.Format (CultureInfo.InvariantCulture, "{0}{1}","Tolerance",orderNumber), typeof(int));
			}
			catch{
			}

			try{				
                this.FlipX.PropValue = (bool)info.GetValue (String.Format (CultureInfo.InvariantCulture, "{0}{1}","FlipX",orderNumber), typeof(bool));
			}
			catch{
				DrawObject.AddToErrorLog(errorLog, "FlipX");
			}

			try{				
                this.FlipY.PropValue = (bool)info.GetValue (String.Format (CultureInfo.InvariantCulture, "{0}{1}","FlipY",orderNumber), typeof(bool));
			}
			catch{
				DrawObject.AddToErrorLog(errorLog, "FlipY");
			}

			base.LoadFromStream (info, orderNumber, errorLog);
		}

        /// <summary>
        /// Writes the same keys that LoadFromStream reads. The cast types there must match the
        /// types stored here, such as float for Contrast.
        /// </summary>
        public override void SaveToStream(SerializationInfo info, int orderNumber)
		{
			// A null picture writes no Image key, and a later LoadFromStream then logs "Image".
			if (this.picture != null)
			using (Bitmap clonePicture = new Bitmap (this.picture, 
				   new Size (this.picture.Width, this.picture.Height)))
			{
				// Stores a clone of the temporary copy, because the using block disposes
				// clonePicture before serialization reads the value.
				info.AddValue (String.Format (CultureInfo.InvariantCulture, "{0}{1}","Image",orderNumber),clonePicture.Clone(), typeof(Bitmap));
			}

            info.AddValue(String.Format(CultureInfo.InvariantCulture, "{0}{1}", "Contrast", orderNumber), this.Contrast.PropValue, typeof(float));
            info.AddValue (String.Format (CultureInfo.InvariantCulture, "{0}{1}","Brightness",orderNumber),Brightness.PropValue, typeof(float));
            info.AddValue (String.Format (CultureInfo.InvariantCulture, "{0}{1}","IsTransparentColor",orderNumber),IsTransparentColor.PropValue, typeof(bool));
            info.AddValue (String.Format (CultureInfo.InvariantCulture, "{0}{1}","TransparentColor",orderNumber),TransparentColor.PropValue, typeof(Color));
            info.AddValue (String.Format (CultureInfo.InvariantCulture, "{0}{1}","LowerColor",orderNumber),LowerColor.PropValue, typeof(Color));
            info.AddValue (String.Format (CultureInfo.InvariantCulture, "{0}{1}","UpperColor",orderNumber),UpperColor.PropValue, typeof(Color));
            info.AddValue (String.Format (CultureInfo.InvariantCulture, "{0}{1}","TransparentColorCustomColors",orderNumber),
				this.ColorDlg.CustomColors, typeof(int[]));
            info.AddValue (String.Format (CultureInfo.InvariantCulture, "{0}{1}","Rotate",orderNumber),Rotate.PropValue, typeof(int));            
            info.AddValue (String.Format (CultureInfo.InvariantCulture, "{0}{1}","Tolerance",orderNumber),Tolerance.PropValue, typeof(int));
            info.AddValue (String.Format (CultureInfo.InvariantCulture, "{0}{1}","FlipX",orderNumber),FlipX.PropValue, typeof(bool));
            info.AddValue (String.Format (CultureInfo.InvariantCulture, "{0}{1}","FlipY",orderNumber),FlipY.PropValue, typeof(bool));

			base.SaveToStream(info,orderNumber);
		}
		
        /// <summary>
        /// Resets to the default and redraws; the drawing image is not rebuilt, since brightness is
        /// not applied to it.
        /// </summary>
        public void RestoreBrightness()
        {
            Brightness.PropValue = DefaultBrightness;

            MainDrawArea.SetDirty();

            MainDrawArea.Refresh();
        }

        /// <summary>
        /// Same as RestoreBrightness, using DefaultContrast, which is 1.
        /// </summary>
        public void RestoreContrast()
        {            
            Contrast.PropValue = DefaultContrast;
            
            MainDrawArea.SetDirty();

            MainDrawArea.Refresh();
        }
	}
}
