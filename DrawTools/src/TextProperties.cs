/*
 * Holds the editable settings of the text drawing tool: content, color, font, size, style flags,
 * alignment, rotation, trimming, rendering hint and text-path layout. Each setting is a lazily
 * created Property paired with a change handler. The handlers read the sending WinForms control,
 * store its value, then mark MainDrawArea dirty and repaint it. The dialog-backed handlers (font,
 * color, text, align, circle) refresh the area themselves only when Settings.RealTimeChanges is
 * off. Size, style flags and the font's family name are combined into fresh Font objects, falling
 * back to DefaultFont's name when a family or style is unavailable. Assign copies another instance
 * and clones its font, while SaveToStream and LoadFromStream write and read the same values under
 * keys suffixed with an order number before handing over to the base class.
 */
#region Using directives

using System;
using System.Drawing;
using System.Drawing.Text;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Globalization;

#endregion

namespace DrawTools
{
	//===============================
	public class TextProperties : ToolProperties
	{
		/// <summary>
		/// These defaults seed each Property the first time its getter is read and are not
		/// consulted after that. The exception is DefaultFont, whose Name is the fallback family
		/// whenever a font has to be rebuilt.
		/// </summary>
		private	Color			DefaultColor = Color.Black;
		private	string			DefaultText = "Sample text";
		private	StringAlignment	DefaultAlign = StringAlignment.Center;
		private	StringAlignment	DefaultLineAlign = StringAlignment.Center;	
		public	Font			DefaultFont = new Font("Arial", 10);		
		private	double			DefaultSize = 10;
		private	bool			DefaultBold = false;
		private	bool			DefaultItalic = false;
		private	bool			DefaultUnderline = false;		
		private	bool			DefaultStrikeOut = false;		
		private	int				DefaultRotate = 0;		
		private	StringTrimming  DefaultStringTrimming = StringTrimming.Word;
		private System.Drawing.Text.TextRenderingHint	DefaultRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
		private TextPathType	DefaultTextType = TextPathType.None;
		private TextStartFrom	DefaultStartFrom = TextStartFrom.Begin;
		private CharRotate		DefaultCharRotate = CharRotate.Right;
		private WordDirection	DefaultWordDirection = WordDirection.LeftToRight;
		/// <summary>
		/// Each Property field stays null until its public getter first runs. A public setter may
		/// also replace it directly, bypassing the default and handler the getter would attach.
		/// </summary>
		private	Property		FColor = null;
		private	Property		FText = null;
		private	Property		FTextAlign = null;
		private	Property		FTextLineAlign = null;
		private	Property		FTextFont = null;		
		private	Property		FSize = null;
		private	Property		FBold = null;
		private	Property		FItalic = null;
		private	Property		FUnderline = null;		
		private	Property		FStrikeOut = null;		
		private	Property		FRotate = null;		
		private	Property		FTextStringTrimming = null;
		private Property		FRenderingHint = null;
		private Property		textType = null;
		private Property		startFrom = null;		
		private Property		textCharRotate = null;
		private Property		textWordDirection = null;
		/// <summary>
		/// The dialogs and the brush set are created in the constructor and kept until
		/// DisposeVirtual. The color dialog also carries the custom colors that are saved and
		/// loaded with the tool.
		/// </summary>
		private CustomUIControls.ColorDialogExt ColorDlg = null;
		private FontPropertiesDlg	FontDlg = null;		
		/// <summary>
		/// Created along with the field and, like the brush set, given the draw area in
		/// SetPropertiesInfo.
		/// </summary>
		private StringFormatExt		textStringFormat = new StringFormatExt();
		private BrushesExt			FTextBrushes = null;
		//===============================
		public TextProperties()
		{
			// Only the dialogs and the text brush set are built here; no Property exists until a
			// getter asks for it.
			ColorDlg = new CustomUIControls.ColorDialogExt();
			FontDlg = new FontPropertiesDlg();
			FTextBrushes = new TextBrushesExt();
		}
		//===============================
		protected override void DisposeVirtual()
		{ 
			// The Font held by TextFont is disposed before the Property itself, because once the
			// field is cleared that Font can no longer be reached. Each block nulls its field
			// after disposing, so a repeated call skips whatever is already released.
			if (FTextFont != null)
			{
				if (FTextFont.PropValue != null) ((Font) FTextFont.PropValue).Dispose();
				FTextFont.Dispose();
				FTextFont = null;
			}

			if (FColor != null)
			{
				FColor.Dispose();
				FColor = null;
			}

			if (FText != null)
			{
				FText.Dispose();
				FText = null;
			}

			if (FTextAlign != null)
			{
				FTextAlign.Dispose();
				FTextAlign = null;
			}

			if (FTextLineAlign != null)
			{
				FTextLineAlign.Dispose();
				FTextLineAlign = null;
			}

			if (FSize != null)
			{
				FSize.Dispose();
				FSize = null;
			}

			if (FBold != null)
			{
				FBold.Dispose();
				FBold = null;
			}

			if (FItalic != null)
			{
				FItalic.Dispose();
				FItalic = null;
			}

			if (FUnderline != null)
			{
				FUnderline.Dispose();
				FUnderline = null;
			}

			if (FStrikeOut != null)
			{
				FStrikeOut.Dispose();
				FStrikeOut = null;
			}

			if (FRotate != null)
			{
				FRotate.Dispose();
				FRotate = null;
			}

			if (FTextStringTrimming != null)
			{
				FTextStringTrimming.Dispose();
				FTextStringTrimming = null;
			}

			if (FRenderingHint != null)
			{
				FRenderingHint.Dispose();
				FRenderingHint = null;
			}

			if (textType != null)
			{
				textType.Dispose();
				textType = null;
			}

			if (startFrom != null)
			{
				startFrom.Dispose();
				startFrom = null;
			}

			if (textCharRotate != null)
			{
				textCharRotate.Dispose();
				textCharRotate = null;
			}

			// Dialogs and brushes are released after the properties; the base class then finishes
			// its own cleanup.
			if (ColorDlg != null)
			{
				ColorDlg.Dispose();
				ColorDlg = null;
			}

			if (FontDlg != null)
			{
				FontDlg.Dispose();
				FontDlg = null;
			}

			if (FTextBrushes != null)
			{
				FTextBrushes.Dispose();
				FTextBrushes = null;
			}

			base.DisposeVirtual();
		}
		//===============================
		~TextProperties()
		{
			// Finalization goes through the base Dispose(bool), passing false.
			Dispose(false);
		}
		//===============================
		public StringFormatExt TextStringFormat
		{
			// Returns the instance itself, so callers edit the same object that Assign and the
			// stream methods update.
			get {return textStringFormat;}
		}		
		//===============================
		public	BrushesExt TextBrushes
		{
			get {return FTextBrushes;}
		}
		//===============================
		public	Property RenderingHint
		{
			get
			{
				// The first read creates the Property with its default value and the handler that
				// writes combo edits back; later reads return that same object. The getters below
				// follow this pattern.
				if (FRenderingHint != null) return FRenderingHint;
				EventHandler E = new EventHandler(ChangeRenderingHint);
				// Create property
				FRenderingHint = new Property(DefaultRenderingHint, E);
				return FRenderingHint;
			}

			// The given Property is stored as-is; no default or handler is applied to it.
			set {FRenderingHint = value;}
		}
		//===============================
		public	Property TextType
		{
			get
			{ 
				if (textType != null) return textType;
				EventHandler E = new EventHandler(ChangeTextType);
				// Create property
				textType = new Property(DefaultTextType, E);
				return textType;
			}

			set {this.textType = value;}
		}
		//===============================
		public	Property TextCharRotate
		{
			get
			{ 
				if (textCharRotate != null) return textCharRotate;
				EventHandler E = new EventHandler(ChangeTextCharRotate);
				// Create property
				textCharRotate = new Property(DefaultCharRotate, E);
				return textCharRotate;
			}

			set {this.textCharRotate = value;}
		}
		//===============================
		public	Property TextWordDirection
		{
			get
			{ 
				if (textWordDirection != null) return textWordDirection;
				EventHandler E = new EventHandler(ChangeTextWordDirection);
				// Create property
				textWordDirection = new Property(DefaultWordDirection, E);
				return textWordDirection;
			}

			set {this.textWordDirection = value;}
		}
		//===============================
		public	Property TextStringTrimming
		{
			get
			{
				if (FTextStringTrimming != null) return FTextStringTrimming;
				EventHandler E = new EventHandler(ChangeTextStringTrimming);
				// Create property
				FTextStringTrimming = new Property(DefaultStringTrimming, E);
				return FTextStringTrimming;
			}

			set {FTextStringTrimming = value;}
		}
		//===============================
		public	Property TextColor
		{
			get
			{
				if (FColor != null) return FColor;
				EventHandler E = new EventHandler(ChangeColor);
				// Create property
				FColor = new Property(DefaultColor, E);
				return FColor;
			}

			set {FColor = value;}
		}
		//===============================
		public	Property Text
		{
			get
			{
				if (FText != null) return FText;
				EventHandler E = new EventHandler(ChangeText);
				// Create property
				FText = new Property(DefaultText, E);
				return FText;
			}

			set {FText = value;}
		}
		//===============================
		public Property TextAlign
		{
			get
			{ 
				if (FTextAlign != null) return FTextAlign;
				EventHandler E = new EventHandler(ChangeTextAlign);
				// Create Property
				FTextAlign = new Property(DefaultAlign, E);
				return FTextAlign;
			}

			set {FTextAlign = value;}
		}
		//===============================
		public Property TextLineAlign
		{
			get
			{ 
				if (FTextLineAlign != null) return FTextLineAlign;
				EventHandler E = new EventHandler(ChangeTextLineAlign);
				// Create Property
				FTextLineAlign = new Property(DefaultLineAlign, E);
				return FTextLineAlign;
			}

			set {FTextLineAlign = value;}
		}
		//===============================
		public Property TextFont
		{
			get
			{
				if (FTextFont != null) return FTextFont;
				EventHandler E = new EventHandler(ChangeTextFont);
				// Create property
				FTextFont = new Property(DefaultFont, E);
				return FTextFont;
			}

			set {FTextFont = value;}
		}
		//------------------
		public	Property TextSize
		{
			get
			{
				if (FSize != null) return FSize;
				EventHandler E = new EventHandler(ChangeTextSize);
				// Like Rotate, TextSize also gets a key-up handler, so text typed into the up-down
				// box is applied on each key release and not only when its Value changes.
				KeyEventHandler K = new KeyEventHandler(KeyUpTextSize);
				// Create Property
				FSize = new Property(DefaultSize, E, K);
				return FSize;
			}

			set {FSize = value;}
		}
		//------------------
		public Property Bold
		{
			get
			{
				if (FBold != null) return FBold;
				EventHandler E = new EventHandler(ChangeBold);
				// Create Property
				FBold = new Property(DefaultBold, E);
				return FBold;
			}

			set {FBold = value;}
		}
		//------------------
		public Property Italic
		{
			get
			{
				if (FItalic != null) return FItalic;
				EventHandler E = new EventHandler(ChangeItalic);
				// Create Property
				FItalic = new Property(DefaultItalic, E);
				return FItalic;
			}

			set {FItalic = value;}
		}
		//------------------
		public Property Underline
		{ 
			get
			{
				if (FUnderline != null) return FUnderline;
				EventHandler E = new EventHandler(ChangeUnderline);
				// Create Property
				FUnderline = new Property(DefaultUnderline, E);
				return FUnderline;
			}

			set {FUnderline = value;}
		}
		//------------------
		public Property StrikeOut
		{
			get
			{ 
				if (FStrikeOut != null) return FStrikeOut;
				EventHandler E = new EventHandler(ChangeStrikeOut);
				// Create Property
				FStrikeOut = new Property(DefaultStrikeOut, E);
				return FStrikeOut;
			}

			set {FStrikeOut = value;}
		}
		//------------------
		public Property Rotate
		{ 
			get
			{ 
				if (FRotate != null) return FRotate;
				EventHandler E = new EventHandler(ChangeRotate);
				KeyEventHandler K = new KeyEventHandler(KeyUpRotate);
				// Create Property
				FRotate = new Property(DefaultRotate, E, K);
				return FRotate;
			}

			set {FRotate = value;}
		}
		//------------------
		public Property StartFrom
		{
			get
			{ 
				if (startFrom != null) return startFrom;
				EventHandler E = new EventHandler(ChangeStartFrom);
				// Create property
				startFrom = new Property(DefaultStartFrom, E);
				return startFrom;
			}

			set {this.startFrom = value;}
		}
		//=========================================
		private void ChangeBold(object Sender, System.EventArgs e)
		{
			// Sender must be a CheckBox, and its Checked state becomes the new flag before the
			// area is marked dirty and repainted. The Italic, Underline and StrikeOut handlers
			// below do the same.
			this.Bold.PropValue = ((System.Windows.Forms.CheckBox) Sender).Checked;
			MainDrawArea.SetDirty();
			MainDrawArea.Refresh();
		}
		//=========================================
		private void ChangeItalic(object Sender, System.EventArgs e)
		{
			this.Italic.PropValue = ((System.Windows.Forms.CheckBox) Sender).Checked;
			MainDrawArea.SetDirty();
			MainDrawArea.Refresh();
		}
		//=========================================
		private void ChangeUnderline(object Sender, System.EventArgs e)
		{
			this.Underline.PropValue = ((System.Windows.Forms.CheckBox) Sender).Checked;
			MainDrawArea.SetDirty();
			MainDrawArea.Refresh();
		}
		//=========================================
		private void ChangeStrikeOut(object Sender, System.EventArgs e)
		{
			this.StrikeOut.PropValue = ((System.Windows.Forms.CheckBox) Sender).Checked;
			MainDrawArea.SetDirty();
			MainDrawArea.Refresh();
		}
		//=========================================
		public void KeyUpRotate(object Sender, System.Windows.Forms.KeyEventArgs e)
		{
			// An empty up-down box is set to "0" before parsing, since Convert.ToInt32 cannot
			// parse an empty string; text that is not yet a whole number, such as a lone minus sign, is skipped.
			if (((System.Windows.Forms.NumericUpDown) Sender).Text.Trim() == "") ((System.Windows.Forms.NumericUpDown) Sender).Text = "0";
			int rotate;
			// int.TryParse uses the current culture. For example, "45" stores 45, while "4.5"
			// fails and leaves Rotate unchanged.
			if (!int.TryParse(((System.Windows.Forms.NumericUpDown) Sender).Text, out rotate)) return;
			this.Rotate.PropValue = rotate;
			MainDrawArea.SetDirty();
			MainDrawArea.Refresh();
		}
		//=========================================
		public void ChangeRotate(object Sender, System.EventArgs e)
		{
			// Convert.ToInt32 rounds the decimal Value to the nearest integer, with halves going
			// to the even neighbour, so 2.5 becomes 2 and 3.5 becomes 4.
			this.Rotate.PropValue = Convert.ToInt32(((System.Windows.Forms.NumericUpDown) Sender).Value);
			MainDrawArea.SetDirty();
			MainDrawArea.Refresh();
		}
		//=========================================
		public void KeyUpTextSize(object Sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Works like KeyUpRotate but parses a double. With a dot-decimal culture, "12.5"
			// stores 12.5, while a lone "-" is rejected and nothing changes.
			if (((System.Windows.Forms.NumericUpDown) Sender).Text.Trim() == "") ((System.Windows.Forms.NumericUpDown) Sender).Text = "0";
			double size;
			if (!double.TryParse(((System.Windows.Forms.NumericUpDown) Sender).Text, out size)) return;
			this.TextSize.PropValue = size;
			MainDrawArea.SetDirty();
			MainDrawArea.Refresh();
		}
		//=========================================
		public void ChangeTextSize(object Sender, System.EventArgs e)
		{
			// Runs when the up-down box commits its Value; the decimal is stored as a double.
			this.TextSize.PropValue = Convert.ToDouble(((System.Windows.Forms.NumericUpDown) Sender).Value);
			MainDrawArea.SetDirty();
			MainDrawArea.Refresh();
		}
		//=========================================
		public void ChangeRenderingHint(object Sender, System.EventArgs e)
		{
			// Passes the enum type and the combo's selected index to GetObjectValueInCombo and
			// stores its result. The combo handlers for trimming, path type, start point,
			// character rotation, word direction and both alignments work the same way.
			this.RenderingHint.PropValue = GetObjectValueInCombo(typeof(System.Drawing.Text.TextRenderingHint),((System.Windows.Forms.ComboBox) Sender).SelectedIndex);
			MainDrawArea.SetDirty();
			MainDrawArea.Refresh();
		}
		//=========================================
		public void ChangeTextStringTrimming(object Sender, System.EventArgs e)
		{
			this.TextStringTrimming.PropValue = GetObjectValueInCombo(typeof(System.Drawing.StringTrimming),((System.Windows.Forms.ComboBox) Sender).SelectedIndex);
			MainDrawArea.SetDirty();
			MainDrawArea.Refresh();
		}
		//=========================================
		public void ChangeTextType(object Sender, System.EventArgs e)
		{
			this.TextType.PropValue = GetObjectValueInCombo(typeof(TextPathType),((System.Windows.Forms.ComboBox) Sender).SelectedIndex);
			MainDrawArea.SetDirty();
			MainDrawArea.Refresh();
		}
		//=========================================
		private void ChangeStartFrom(object Sender, System.EventArgs e)
		{
			// Reads the field directly. This handler is only built inside the StartFrom getter,
			// which fills the field at the same moment.
			this.startFrom.PropValue = GetObjectValueInCombo(typeof(TextStartFrom),((System.Windows.Forms.ComboBox) Sender).SelectedIndex);
			MainDrawArea.SetDirty();
			MainDrawArea.Refresh();
		}
		//=========================================
		private void ChangeTextCharRotate(object Sender, System.EventArgs e)
		{
			// As with StartFrom, the handler is created in the TextCharRotate getter together with
			// the field it writes.
			this.textCharRotate.PropValue = GetObjectValueInCombo(typeof(CharRotate),((System.Windows.Forms.ComboBox) Sender).SelectedIndex);
			MainDrawArea.SetDirty();
			MainDrawArea.Refresh();
		}
		//=========================================
		private void ChangeTextWordDirection(object Sender, System.EventArgs e)
		{
			// Created in the TextWordDirection getter together with the field it writes.
			this.textWordDirection.PropValue = GetObjectValueInCombo(typeof(WordDirection),((System.Windows.Forms.ComboBox) Sender).SelectedIndex);
			MainDrawArea.SetDirty();
			MainDrawArea.Refresh();
		}
		//=========================================
		public FontStyle  GetFontStyle()
		{
			// The style starts at Regular (zero), so assigning Bold is the same as OR-ing it in;
			// each later flag is OR-ed. For example, Bold and Underline set gives Bold |
			// Underline.
			FontStyle lfFontStyle = FontStyle.Regular;
			if (Convert.ToBoolean(this.Bold.PropValue)) lfFontStyle = FontStyle.Bold;
			if (Convert.ToBoolean(this.Italic.PropValue)) lfFontStyle |= FontStyle.Italic;
			if (Convert.ToBoolean(this.Underline.PropValue)) lfFontStyle |= FontStyle.Underline;
			if (Convert.ToBoolean(this.StrikeOut.PropValue)) lfFontStyle |= FontStyle.Strikeout;
			return lfFontStyle;
		}
		//=========================================
		public void RefreshFontValue()
		{
			// TextFont must already hold a Font, since only its family name is reused here; size
			// and style come from the separate properties.
			string fontName = ((System.Drawing.Font) TextFont.PropValue).Name;
			float size = Convert.ToSingle(TextSize.PropValue);
			// Only an exact zero is replaced, because a Font cannot be built with size zero. A
			// TextSize of 0 therefore produces a 1-point font.
			if (size == 0) size = 1;

			FontStyle fontStyle = FontStyle.Regular;
			if (Convert.ToBoolean(Bold.PropValue)) fontStyle = FontStyle.Bold;
			if (Convert.ToBoolean(Italic.PropValue)) fontStyle |= FontStyle.Italic;
			if (Convert.ToBoolean(Underline.PropValue)) fontStyle |= FontStyle.Underline;
			if (Convert.ToBoolean(StrikeOut.PropValue)) fontStyle |= FontStyle.Strikeout;
			
			FontFamily ffamily = null;
			try
			{
				// The FontFamily constructor throws when the named family is not installed, which
				// sends control to the catch fallback.
				ffamily = new FontFamily(fontName);				
				// If the family lacks the requested style combination, the default font's name is
				// used instead, with the same size and style.
				if (ffamily.IsStyleAvailable(fontStyle))
				{
					// The previous Font is disposed before it is replaced, so repeated refreshes
					// do not leave old Font objects undisposed.
					if (TextFont.PropValue != null)
					{
						((Font) TextFont.PropValue).Dispose();
						TextFont.PropValue = null;
					}
					TextFont.PropValue = new Font(ffamily, size, fontStyle);
					ffamily.Dispose();
				}
				else 
				{
					if (TextFont.PropValue != null)
					{
						((Font) TextFont.PropValue).Dispose();
						TextFont.PropValue = null;
					}
					TextFont.PropValue = new Font(DefaultFont.Name, size, fontStyle);
				}
			}
			catch
			{
				// On any failure the current font is released and rebuilt from the default font's
				// name, size and style.
				if (TextFont.PropValue != null)
				{
					((Font) TextFont.PropValue).Dispose();
					TextFont.PropValue = null;
				}
				TextFont.PropValue = new Font(DefaultFont.Name, size, fontStyle);
			}
			finally
			{
				// The temporary family is released whichever path was taken.
				if (ffamily != null) ffamily.Dispose();
			}
		}
		//=========================================
		public Font GetRefreshFont()
		{
			// Unlike RefreshFontValue, this builds and returns a new Font without touching
			// TextFont, and the caller owns and must dispose it. The same zero-size and fallback
			// rules apply.
			string fontName = ((System.Drawing.Font) TextFont.PropValue).Name;
			float size = Convert.ToSingle(TextSize.PropValue);
			if (size == 0) size = 1;

			FontStyle fontStyle = FontStyle.Regular;
			if (Convert.ToBoolean(Bold.PropValue)) fontStyle = FontStyle.Bold;
			if (Convert.ToBoolean(Italic.PropValue)) fontStyle |= FontStyle.Italic;
			if (Convert.ToBoolean(Underline.PropValue)) fontStyle |= FontStyle.Underline;
			if (Convert.ToBoolean(StrikeOut.PropValue)) fontStyle |= FontStyle.Strikeout;
			
			FontFamily ffamily = null;
			try
			{
				ffamily = new FontFamily(fontName);				
				if (ffamily.IsStyleAvailable(fontStyle))
				{
					Font  tempFont = new Font(ffamily, size, fontStyle);
					ffamily.Dispose();
					return tempFont;
				}
				// Reached when the family exists but does not offer the requested style.
				return new Font(DefaultFont.Name, size, fontStyle);
			}
			catch
			{
				return new Font(DefaultFont.Name, size, fontStyle);
			}
			finally
			{
				if (ffamily != null) ffamily.Dispose();
			}
		}
		//=========================================
		public Font GetRefreshFont(float size)
		{
			// Same as GetRefreshFont() except that the size comes from the argument instead of
			// TextSize. Zero is raised to 1, so GetRefreshFont(0) yields a 1-point font in the
			// current family and style.
			Font tempFont = null;

			string fontName = ((System.Drawing.Font) TextFont.PropValue).Name;
			float lfsize = size;
			if (lfsize == 0) lfsize = 1;

			FontStyle fontStyle = FontStyle.Regular;
			if (Convert.ToBoolean(Bold.PropValue)) fontStyle = FontStyle.Bold;
			if (Convert.ToBoolean(Italic.PropValue)) fontStyle |= FontStyle.Italic;
			if (Convert.ToBoolean(Underline.PropValue)) fontStyle |= FontStyle.Underline;
			if (Convert.ToBoolean(StrikeOut.PropValue)) fontStyle |= FontStyle.Strikeout;
			
			FontFamily ffamily = null;
			try
			{
				ffamily = new FontFamily(fontName);				
				if (ffamily.IsStyleAvailable(fontStyle)) tempFont = new Font(ffamily, lfsize, fontStyle);
				else tempFont = new Font(DefaultFont.Name, lfsize, fontStyle);
			}
			catch
			{
				tempFont = new Font(DefaultFont.Name, lfsize, fontStyle);
			}
			finally
			{
				if (ffamily != null) ffamily.Dispose();
			}

			return tempFont;
		}
		//=========================================
		public Font GetRefreshFont(float size, string fontName, FontStyle fontStyle)
		{
			// Uses the given name and style with no availability check or fallback; only the
			// zero-size rule is applied.
			float lfsize = size;
			if (lfsize == 0) lfsize = 1;
			
			return new Font(fontName, lfsize, fontStyle);
		}
		//=========================================
		public void	ChangeTextFont(Object Sender, System.EventArgs e)
		{
			// When FontDlg.Execute returns true, the panel is rebuilt so its controls show the new
			// values. The draw area is refreshed here only when real-time changes are off.
			if (FontDlg.Execute(this))
			{ 
				DisplayActiveToolProperties(Parent, BackColor, MainDrawArea, PanelProperties);
				if (!Settings.RealTimeChanges) RefreshDrawArea();
			}
		}
		//=========================================
		public	Font GetChangeTextFont()
		{
			// Returns a clone of TextFont, which the caller owns, or null when Execute returns
			// false. This method does not refresh the draw area.
			if (FontDlg.Execute(this))
			{ 
				DisplayActiveToolProperties(Parent, BackColor, MainDrawArea, PanelProperties);		
				return (Font) ((Font) TextFont.PropValue).Clone();
			}
			else return null;			
		}
		//=========================================
		private void ChangeTextAlign(Object Sender, System.EventArgs e)
		{
			TextAlign.PropValue = GetObjectValueInCombo(typeof(System.Drawing.StringAlignment),((System.Windows.Forms.ComboBox) Sender).SelectedIndex);
			MainDrawArea.SetDirty();
			MainDrawArea.Refresh();
		}
		//=========================================
		private void ChangeTextLineAlign(Object Sender, System.EventArgs e)
		{
			// Line alignment uses the same StringAlignment enum as TextAlign but is kept in its
			// own property.
			TextLineAlign.PropValue = GetObjectValueInCombo(typeof(System.Drawing.StringAlignment),((System.Windows.Forms.ComboBox) Sender).SelectedIndex);
			MainDrawArea.SetDirty();
			MainDrawArea.Refresh();
		}
		//=========================================
		private void ChangeText(object Sender, System.EventArgs e)
		{
			// Sender must be a TextBox. Every text change is stored and repainted at once.
			Text.PropValue = ((System.Windows.Forms.TextBox) Sender).Text;
			MainDrawArea.SetDirty();
			MainDrawArea.Refresh();
		}
		//=========================================
		public void ChangeColor(Object Sender, System.EventArgs e)
		{
			// The change object pairs TextColor with the draw area and is handed to the dialog
			// along with the real-time flag. This method writes the color itself only when that
			// flag is off.
			ClassChangePropertiesValue change = new ClassChangePropertiesValue(TextColor, MainDrawArea);
			// Custom colors are copied into the dialog before it opens and copied back after it
			// returns true, so they stay in step with the document's format settings.
			MainDrawArea.GraphicsList.Format.AssignCustomLabelColorsToDlg(ColorDlg);
			if (ColorDlg.Execute((Color) TextColor.PropValue, change, Settings.RealTimeChanges))
			{
				((System.Windows.Forms.Button) Sender).BackColor = ColorDlg.SelectedColor;
				MainDrawArea.GraphicsList.Format.AssignCustomLabelColorsFromDlg(ColorDlg);
				if (!Settings.RealTimeChanges)
				{
					TextColor.PropValue = ColorDlg.SelectedColor;
					RefreshDrawArea();
				}
			}		
		}		
			//=========================================
		public void TextClick(Object sender, System.EventArgs e)
		{
			// The text travels in a one-element array; after the dialog returns true,
			// textString[0] is read back as the edited string.
			TextPropertyDlg TextDlg = new TextPropertyDlg();
			string[] textString;			
			if (TextDlg.Execute( this, textString = new string[] {Text.PropValue.ToString()}))
			{
				if (!Settings.RealTimeChanges)
				{
					Text.PropValue = textString[0];
					MainDrawArea.SetDirty();
					MainDrawArea.Refresh();
				}
				// When called from a DrawArea rather than a panel control, that area is also
				// repainted and marked dirty.
				if (sender != null && sender is DrawArea)
				{
					((DrawArea) sender).Refresh();
					((DrawArea) sender).SetDirty();
				}
			}
			// The dialog is disposed whether or not it returned true.
			TextDlg.Dispose();
			TextDlg = null;
		}
		//=========================================
		public void ChangeAlignProperties(Object Sender, System.EventArgs e)
		{
			AlignPropertiesDlg alignPropDlg = new AlignPropertiesDlg();
			// RefreshDrawArea runs only when the dialog returns true and real-time changes are
			// off; the dialog is disposed either way.
			if (alignPropDlg.Execute(this) && !Settings.RealTimeChanges) this.RefreshDrawArea();
			alignPropDlg.Dispose();
			alignPropDlg = null;					
		}
		//=========================================
		public void ChangeCircleProperties(Object Sender, System.EventArgs e)
		{
			// The circle dialog opens only when the text is laid out on a circle; any other path
			// type makes this call do nothing. PropValue is unboxed directly, so it must hold a
			// TextPathType.
			if ((TextPathType) this.TextType.PropValue == TextPathType.Circle)
			{
				CirclePropertiesDlg circlePropDlg = new CirclePropertiesDlg();
				if (circlePropDlg.Execute(this) && !Settings.RealTimeChanges) this.RefreshDrawArea();
				circlePropDlg.Dispose();
				circlePropDlg = null;			
			}
		}
		//=================================================
		public override void DisplayActiveToolProperties(Control aParent, Color aColor, DrawArea drawArea, PanelBaseProperties panelBaseProprties)
		{
			// Forwards to the base class unchanged.
			base.DisplayActiveToolProperties (aParent, aColor, drawArea, panelBaseProprties);
		}
		//=================================================
		public override void SetPropertiesInfo(Control parent, Color backColor, DrawArea drawArea, PanelBaseProperties panelBaseProperties)
		{
			// The base setup runs first, then the brush set and the string format are pointed at
			// the same draw area.
			base.SetPropertiesInfo (parent, backColor, drawArea, panelBaseProperties);
			TextBrushes.SetDrawArea(drawArea);
			TextStringFormat.SetDrawArea(drawArea);
		}
		//=========================================
		public override void Assign(ToolProperties properties)
		{ 
			// The argument must be a TextProperties, since each value is read through that cast.
			// Reading through the getters also creates any missing Property on either side, with
			// its default, before copying.
			base.Assign (properties);
			Text.PropValue = ((TextProperties) properties).Text.PropValue;
			TextAlign.PropValue = ((TextProperties) properties).TextAlign.PropValue;
			TextLineAlign.PropValue = ((TextProperties) properties).TextLineAlign.PropValue;
			// The current font is disposed before the clone replaces it.
			if (TextFont.PropValue != null) ((Font) TextFont.PropValue).Dispose();
			TextFont.PropValue = null;
			// A clone of the source font is taken, so each tool owns and disposes its own font.
			TextFont.PropValue = ((TextProperties) properties).TextFont.PropValue != null ? ((Font) ((TextProperties) properties).TextFont.PropValue).Clone() : null;
			Rotate.PropValue = ((TextProperties) properties).Rotate.PropValue;
			TextSize.PropValue = ((TextProperties) properties).TextSize.PropValue;
			Bold.PropValue = ((TextProperties) properties).Bold.PropValue;
			Italic.PropValue = ((TextProperties) properties).Italic.PropValue;
			Underline.PropValue = ((TextProperties) properties).Underline.PropValue;
			StrikeOut.PropValue = ((TextProperties) properties).StrikeOut.PropValue;
			TextColor.PropValue = ((TextProperties) properties).TextColor.PropValue ;
			TextStringTrimming.PropValue = ((TextProperties) properties).TextStringTrimming.PropValue;
			RenderingHint.PropValue = ((TextProperties) properties).RenderingHint.PropValue;
			TextType.PropValue = ((TextProperties) properties).TextType.PropValue;
			StartFrom.PropValue = ((TextProperties) properties).StartFrom.PropValue;
			TextCharRotate.PropValue = ((TextProperties) properties).TextCharRotate.PropValue;
			TextWordDirection.PropValue = ((TextProperties) properties).TextWordDirection.PropValue;
			// Brushes and string format are copied through their own Assign methods instead of by
			// reference.
			TextBrushes.Assign(((TextProperties) properties).TextBrushes);
			TextStringFormat.Assign(((TextProperties) properties).TextStringFormat);
		}
		//===========================================
		public override void LoadFromStream(SerializationInfo info, int orderNumber, ArrayList errorLog)
		{
			try //TextColor      
			{
				// Each key is the field name followed by orderNumber in invariant culture, for
				// example "TextColor3" for orderNumber 3, matching what SaveToStream writes. A
				// failed read logs the name and keeps the current value.
				TextColor.PropValue = (Color) info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "TextColor", orderNumber ), typeof(Color));
			}
			catch 
			{
				DrawObject.AddToErrorLog(errorLog, "TextColor");
			}
			
			try //Text      
			{
				Text.PropValue = (string) info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "Text", orderNumber ), typeof(string));
			}
			catch 
			{
				DrawObject.AddToErrorLog(errorLog, "Text");
			}
			
			try //TextAlign      
			{
				TextAlign.PropValue = (StringAlignment) info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "TextAlign", orderNumber ), typeof(StringAlignment));
			}
			catch 
			{
				DrawObject.AddToErrorLog(errorLog, "TextAlign");
			}
			
			try //TextLineAlign      
			{
				TextLineAlign.PropValue = (StringAlignment) info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "TextLineAlign", orderNumber ), typeof(StringAlignment));
			}
			catch 
			{
				DrawObject.AddToErrorLog(errorLog, "TextLIneAlign");
			}
			
			try //TextType      
			{
				TextType.PropValue = (TextPathType) info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "TextType", orderNumber ), typeof(TextPathType));
			}
			catch 
			{
				DrawObject.AddToErrorLog(errorLog, "TextType");
			}

			try //TextCharRotate      
			{
				TextCharRotate.PropValue = (CharRotate) info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "TextCharRotate", orderNumber ), typeof(CharRotate));
			}
			catch 
			{
				DrawObject.AddToErrorLog(errorLog, "TextCharRotate");
			}

			try //TextWordDirection      
			{
				// For TextWordDirection, a failed read adds nothing to the error log and keeps the
				// current value.
				TextWordDirection.PropValue = (WordDirection) info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "TextWordDirection", orderNumber ), typeof(WordDirection));
			}
			catch 
			{
			}

			try //StartFrom      
			{
				StartFrom.PropValue = (TextStartFrom) info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "StartFrom", orderNumber ), typeof(TextStartFrom));
			}
			catch 
			{
				DrawObject.AddToErrorLog(errorLog, "StartFrom");
			}
			
	
			// TextSize, the four style flags and Rotate are read without a try block. A missing or
			// mistyped entry therefore throws out of the method, and the fields after it,
			// including the font and the base values, are not loaded.
			TextSize.PropValue = (double) info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "TextSize", orderNumber ), typeof(double));
			
			Bold.PropValue = (bool) info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "Bold", orderNumber ), typeof(System.Boolean));
			Italic.PropValue = (bool) info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "Italic", orderNumber ), typeof(System.Boolean));
			StrikeOut.PropValue = (bool) info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "StrikeOut", orderNumber ), typeof(System.Boolean));
			Underline.PropValue = (bool) info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "Underline", orderNumber ), typeof(System.Boolean));
			
			Rotate.PropValue = (int) info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "Rotate", orderNumber ), typeof(int));
			
			try //TextFont      
			{
				// This read comes after TextSize, so the fallback below can use the size just
				// loaded.
				TextFont.PropValue = (Font) info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "TextFont", orderNumber ), typeof(Font));
			}
			catch 
			{
				DrawObject.AddToErrorLog(errorLog, "TextFont");
				// In the fallback a zero size becomes 10 and a regular-style font of the default
				// family is built. For example, a loaded size of 0 gives TextSize 10 and a
				// 10-point font.
				if (Convert.ToSingle(TextSize.PropValue) == 0) TextSize.PropValue = 10;
				TextFont.PropValue = new Font(DefaultFont.Name, Convert.ToSingle(TextSize.PropValue));
			}

			try //TextStringTrimming      
			{
				TextStringTrimming.PropValue = (StringTrimming) info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "TextStringTrimming", orderNumber ), typeof(StringTrimming));
			}
			catch 
			{
				DrawObject.AddToErrorLog(errorLog, "TextStringTrimming");
			}
			
			try  //RenderingHint      
			{
				RenderingHint.PropValue = (TextRenderingHint) info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "RenderingHint", orderNumber ), typeof(TextRenderingHint));
			}
			catch 
			{
				DrawObject.AddToErrorLog(errorLog, "RenderingHint");
			}
			
			try //TextColorCustomColors      
			{
				// The color dialog's custom colors are stored with the tool, so they survive a
				// save and reload.
				ColorDlg.CustomObjectColors = (int[]) info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "TextColorCustomColors", orderNumber ), typeof(int[]));
			}
			catch 
			{
				DrawObject.AddToErrorLog(errorLog, "TextColorCustomColors");
			}
			//Custom Text Brushes
			this.TextBrushes.LoadFromStream(info, orderNumber, "", errorLog);
			
			//Custom Text StringFormat
			textStringFormat.LoadFromStream(info, orderNumber, errorLog);

			// The base class loads its own values last.
			base.LoadFromStream(info, orderNumber, errorLog);
		}
		//===========================================
		public override void SaveToStream(SerializationInfo info, int orderNumber)
		{
			// These keys mirror LoadFromStream exactly; renaming one on either side makes that
			// value fail to load.
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "TextColor", orderNumber ), this.TextColor.PropValue, typeof(Color));
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "Text", orderNumber ), this.Text.PropValue, typeof(System.String));
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "TextAlign", orderNumber ), this.TextAlign.PropValue, typeof(StringAlignment));
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "TextLineAlign", orderNumber ), this.TextLineAlign.PropValue, typeof(StringAlignment));
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "TextType", orderNumber ), this.TextType.PropValue, typeof(TextPathType));
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "TextCharRotate", orderNumber ), this.TextCharRotate.PropValue, typeof(CharRotate));
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "TextWordDirection", orderNumber ), this.TextWordDirection.PropValue, typeof(WordDirection));
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "StartFrom", orderNumber ), this.StartFrom.PropValue, typeof(TextStartFrom));

			
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "TextSize", orderNumber ), this.TextSize.PropValue, typeof(double));
			
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "Bold", orderNumber ), this.Bold.PropValue, typeof(System.Boolean));
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "Italic", orderNumber ), this.Italic.PropValue, typeof(System.Boolean));
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "StrikeOut", orderNumber ), this.StrikeOut.PropValue, typeof(System.Boolean));
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "Underline", orderNumber ), this.Underline.PropValue, typeof(System.Boolean));
			
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "Rotate", orderNumber ), this.Rotate.PropValue, typeof(int));
			
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "TextFont", orderNumber ), this.TextFont.PropValue, typeof(Font));
			
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "TextStringTrimming", orderNumber ), this.TextStringTrimming.PropValue, typeof(StringTrimming));
			
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "RenderingHint", orderNumber ), this.RenderingHint.PropValue, typeof(TextRenderingHint));
			
			// The dialog's custom colors are written as an int array, matching the int[] read in
			// LoadFromStream.
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "TextColorCustomColors", orderNumber ), (object) this.ColorDlg.CustomObjectColors, typeof(int[]));
			//Custom Text Brushes
			this.TextBrushes.SaveToStream(info, orderNumber, "");
			
			//Custom Text StringFormat
			textStringFormat.SaveToStream(info, orderNumber);
			// The base class writes its own values after the text settings.
			base.SaveToStream (info, orderNumber);
		}
		//===========================================================================
		public Brush GetTextBrush(DrawText drawText, GraphicsUnit pageUnit)
		{
			
			// The active brush is prepared from the current color and the page unit. If it
			// supplies its own brush, that instance is returned; otherwise a new SolidBrush of
			// TextColor is created here.
			TextBrushes.InitActiveBrush(drawText, (Color) TextColor.PropValue, pageUnit);
			if (TextBrushes.ActiveBrush.SelfBrush != null) return TextBrushes.ActiveBrush.SelfBrush;
			return new SolidBrush((Color) TextColor.PropValue);
		}
	}
}
