/*
 * A strip of WinForms controls for editing text-drawing settings: a text type, brush type,
 * trimming, rendering hint, font, size, rotation, color and buttons that open further editors.
 * Each control's event is forwarded to the TextProperties object held in DrawToolProperies, which
 * makes the actual change. RefreshData copies that object's current values back into the controls,
 * and it raises loadingValues while doing so. Every handler returns early while that flag is set,
 * so filling the controls does not write the same values back. InitControlValues fills the combo
 * lists and sets the colors; ResizeByResolution rescales every control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing.Drawing2D;

namespace DrawTools
{
    /// <summary>
    /// Panel Properties for Text
    /// </summary>
    public class PanelTextProperties : PanelBaseProperties
    {
        #region Windows Form Designer

        private Label lbText;
        private Button btnText;
        private Label lbTextType;
        private ComboBox cbTextType;
        private Button btnTextType;
        private Label lbAlign;
        private Button btnAlign;
        private Label lbFont;
        private Button btnFont;
        private Label lbBrush;
        private ComboBox cbBrush;
        private Button btnBrush;
        private NumericUpDown nbRotate;
        private Label lbColor;
        private Button btnColor;
        private Label lbSize;
        private NumericUpDown nbSize;
        private Label lbStringTrimming;
        private ComboBox cbStringTrimming;
        private ComboBox cbRenderingHint;
        private Label lbRenderingHint;
        private Label lbStringFormat;
        private Button btnStringFormat;
        private Label lbRotate;
        /// <summary>
        /// Owned by components, so it is disposed with it; RefreshData uses it to show the full
        /// font name on btnFont, whose 112-pixel width can cut the name off.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip;


        /// <summary>
        /// Container created in InitializeComponent; toolTip is its only member, and it is released
        /// in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public PanelTextProperties()
        {
            InitializeComponent();
        }

        /// <summary>
        /// InitMembers runs before InitControlValues, then the combo lists are filled with enum
        /// values that RefreshData later selects among.
        /// </summary>
        public PanelTextProperties(DrawArea mainDrawArea, ToolProperties drawToolProperties, Control parent, Color color)
        {
            InitializeComponent();

            InitMembers(mainDrawArea, drawToolProperties, parent, color);
            InitControlValues();
        }


        /// <summary>
        /// Disposing components also disposes toolTip; base.Dispose releases the child controls
        /// added to Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }


        /// <summary>
        /// nbRotate's range is 0 to 10000 with whole numbers; nbSize keeps the default maximum of
        /// 100 but shows two decimal places. BeginInit/EndInit hold both boxes' value checks until
        /// all their properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbText = new System.Windows.Forms.Label();
            this.btnText = new System.Windows.Forms.Button();
            this.lbTextType = new System.Windows.Forms.Label();
            this.cbTextType = new System.Windows.Forms.ComboBox();
            this.btnTextType = new System.Windows.Forms.Button();
            this.lbAlign = new System.Windows.Forms.Label();
            this.btnAlign = new System.Windows.Forms.Button();
            this.lbFont = new System.Windows.Forms.Label();
            this.btnFont = new System.Windows.Forms.Button();
            this.lbBrush = new System.Windows.Forms.Label();
            this.cbBrush = new System.Windows.Forms.ComboBox();
            this.btnBrush = new System.Windows.Forms.Button();
            this.nbRotate = new System.Windows.Forms.NumericUpDown();
            this.lbColor = new System.Windows.Forms.Label();
            this.btnColor = new System.Windows.Forms.Button();
            this.lbSize = new System.Windows.Forms.Label();
            this.nbSize = new System.Windows.Forms.NumericUpDown();
            this.lbStringTrimming = new System.Windows.Forms.Label();
            this.cbStringTrimming = new System.Windows.Forms.ComboBox();
            this.cbRenderingHint = new System.Windows.Forms.ComboBox();
            this.lbRenderingHint = new System.Windows.Forms.Label();
            this.lbStringFormat = new System.Windows.Forms.Label();
            this.btnStringFormat = new System.Windows.Forms.Button();
            this.lbRotate = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.nbRotate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbSize)).BeginInit();
            this.SuspendLayout();
            // 
            // lbText
            // 
            this.lbText.AutoSize = true;
            this.lbText.Location = new System.Drawing.Point(8, 13);
            this.lbText.Name = "lbText";
            this.lbText.Size = new System.Drawing.Size(26, 16);
            this.lbText.TabIndex = 0;
            this.lbText.Text = "Text";
            this.lbText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnText
            // 
            this.btnText.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnText.Location = new System.Drawing.Point(45, 10);
            this.btnText.Name = "btnText";
            this.btnText.Size = new System.Drawing.Size(32, 23);
            this.btnText.TabIndex = 1;
            this.btnText.Text = "...";
            this.btnText.Click += new System.EventHandler(this.btnText_Click);
            // 
            // lbTextType
            // 
            this.lbTextType.AutoSize = true;
            this.lbTextType.Location = new System.Drawing.Point(83, 13);
            this.lbTextType.Name = "lbTextType";
            this.lbTextType.Size = new System.Drawing.Size(54, 16);
            this.lbTextType.TabIndex = 2;
            this.lbTextType.Text = "Text Type";
            // 
            // cbTextType
            // 
            this.cbTextType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTextType.Location = new System.Drawing.Point(144, 10);
            this.cbTextType.Name = "cbTextType";
            this.cbTextType.Size = new System.Drawing.Size(96, 21);
            this.cbTextType.TabIndex = 3;
            this.cbTextType.SelectedIndexChanged += new System.EventHandler(this.cbTextType_SelectedIndexChanged);
            // 
            // btnTextType
            // 
            this.btnTextType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTextType.Location = new System.Drawing.Point(248, 10);
            this.btnTextType.Name = "btnTextType";
            this.btnTextType.Size = new System.Drawing.Size(32, 23);
            this.btnTextType.TabIndex = 4;
            this.btnTextType.Text = "...";
            this.btnTextType.Click += new System.EventHandler(this.btnTextType_Click);
            // 
            // lbAlign
            // 
            this.lbAlign.AutoSize = true;
            this.lbAlign.Location = new System.Drawing.Point(328, 13);
            this.lbAlign.Name = "lbAlign";
            this.lbAlign.Size = new System.Drawing.Size(29, 16);
            this.lbAlign.TabIndex = 5;
            this.lbAlign.Text = "Align";
            this.lbAlign.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnAlign
            // 
            this.btnAlign.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlign.Location = new System.Drawing.Point(365, 10);
            this.btnAlign.Name = "btnAlign";
            this.btnAlign.Size = new System.Drawing.Size(32, 23);
            this.btnAlign.TabIndex = 6;
            this.btnAlign.Text = "...";
            this.btnAlign.Click += new System.EventHandler(this.btnAlign_Click);
            // 
            // lbFont
            // 
            this.lbFont.AutoSize = true;
            this.lbFont.Location = new System.Drawing.Point(408, 13);
            this.lbFont.Name = "lbFont";
            this.lbFont.Size = new System.Drawing.Size(27, 16);
            this.lbFont.TabIndex = 7;
            this.lbFont.Text = "Font";
            this.lbFont.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnFont
            // 
            this.btnFont.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFont.Location = new System.Drawing.Point(440, 10);
            this.btnFont.Name = "btnFont";
            this.btnFont.Size = new System.Drawing.Size(112, 21);
            this.btnFont.TabIndex = 8;
            this.btnFont.Text = "Font";
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // lbBrush
            // 
            this.lbBrush.AutoSize = true;
            this.lbBrush.Location = new System.Drawing.Point(105, 37);
            this.lbBrush.Name = "lbBrush";
            this.lbBrush.Size = new System.Drawing.Size(34, 16);
            this.lbBrush.TabIndex = 9;
            this.lbBrush.Text = "Brush";
            // 
            // cbBrush
            // 
            this.cbBrush.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBrush.Location = new System.Drawing.Point(144, 34);
            this.cbBrush.Name = "cbBrush";
            this.cbBrush.Size = new System.Drawing.Size(96, 21);
            this.cbBrush.TabIndex = 10;
            this.cbBrush.SelectedIndexChanged += new System.EventHandler(this.cbBrush_SelectedIndexChanged);
            // 
            // btnBrush
            // 
            this.btnBrush.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBrush.Location = new System.Drawing.Point(248, 34);
            this.btnBrush.Name = "btnBrush";
            this.btnBrush.Size = new System.Drawing.Size(32, 23);
            this.btnBrush.TabIndex = 11;
            this.btnBrush.Text = "...";
            this.btnBrush.Click += new System.EventHandler(this.btnBrush_Click);
            // 
            // nbRotate
            // 
            this.nbRotate.Location = new System.Drawing.Point(803, 11);
            this.nbRotate.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nbRotate.Name = "nbRotate";
            this.nbRotate.Size = new System.Drawing.Size(64, 20);
            this.nbRotate.TabIndex = 13;
            this.nbRotate.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nbRotate_KeyUp);
            this.nbRotate.Validated += new System.EventHandler(this.nbRotate_Validated);
            this.nbRotate.ValueChanged += new System.EventHandler(this.nbRotate_ValueChanged);
            // 
            // lbColor
            // 
            this.lbColor.AutoSize = true;
            this.lbColor.Location = new System.Drawing.Point(5, 37);
            this.lbColor.Name = "lbColor";
            this.lbColor.Size = new System.Drawing.Size(31, 16);
            this.lbColor.TabIndex = 14;
            this.lbColor.Text = "Color";
            this.lbColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnColor
            // 
            this.btnColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnColor.Location = new System.Drawing.Point(45, 34);
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new System.Drawing.Size(32, 23);
            this.btnColor.TabIndex = 15;
            this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // lbSize
            // 
            this.lbSize.AutoSize = true;
            this.lbSize.Location = new System.Drawing.Point(408, 37);
            this.lbSize.Name = "lbSize";
            this.lbSize.Size = new System.Drawing.Size(26, 16);
            this.lbSize.TabIndex = 16;
            this.lbSize.Text = "Size";
            this.lbSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nbSize
            // 
            this.nbSize.DecimalPlaces = 2;
            this.nbSize.Location = new System.Drawing.Point(440, 35);
            this.nbSize.Name = "nbSize";
            this.nbSize.Size = new System.Drawing.Size(112, 20);
            this.nbSize.TabIndex = 17;
            this.nbSize.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nbSize_KeyUp);
            this.nbSize.ValueChanged += new System.EventHandler(this.nbSize_ValueChanged);
            // 
            // lbStringTrimming
            // 
            this.lbStringTrimming.AutoSize = true;
            this.lbStringTrimming.Location = new System.Drawing.Point(555, 37);
            this.lbStringTrimming.Name = "lbStringTrimming";
            this.lbStringTrimming.Size = new System.Drawing.Size(84, 16);
            this.lbStringTrimming.TabIndex = 18;
            this.lbStringTrimming.Text = "String Trimming";
            this.lbStringTrimming.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbStringTrimming
            // 
            this.cbStringTrimming.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStringTrimming.Location = new System.Drawing.Point(653, 34);
            this.cbStringTrimming.Name = "cbStringTrimming";
            this.cbStringTrimming.Size = new System.Drawing.Size(96, 21);
            this.cbStringTrimming.TabIndex = 19;
            this.cbStringTrimming.SelectedIndexChanged += new System.EventHandler(this.cbStringTrimming_SelectedIndexChanged);
            // 
            // cbRenderingHint
            // 
            this.cbRenderingHint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRenderingHint.Location = new System.Drawing.Point(653, 10);
            this.cbRenderingHint.Name = "cbRenderingHint";
            this.cbRenderingHint.Size = new System.Drawing.Size(96, 21);
            this.cbRenderingHint.TabIndex = 21;
            this.cbRenderingHint.SelectedIndexChanged += new System.EventHandler(this.cbRenderingHint_SelectedIndexChanged);
            // 
            // lbRenderingHint
            // 
            this.lbRenderingHint.AutoSize = true;
            this.lbRenderingHint.Location = new System.Drawing.Point(556, 13);
            this.lbRenderingHint.Name = "lbRenderingHint";
            this.lbRenderingHint.Size = new System.Drawing.Size(80, 16);
            this.lbRenderingHint.TabIndex = 20;
            this.lbRenderingHint.Text = "Rendering Hint";
            this.lbRenderingHint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbStringFormat
            // 
            this.lbStringFormat.AutoSize = true;
            this.lbStringFormat.Location = new System.Drawing.Point(288, 37);
            this.lbStringFormat.Name = "lbStringFormat";
            this.lbStringFormat.Size = new System.Drawing.Size(73, 16);
            this.lbStringFormat.TabIndex = 22;
            this.lbStringFormat.Text = "String Format";
            this.lbStringFormat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnStringFormat
            // 
            this.btnStringFormat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStringFormat.Location = new System.Drawing.Point(365, 34);
            this.btnStringFormat.Name = "btnStringFormat";
            this.btnStringFormat.Size = new System.Drawing.Size(32, 23);
            this.btnStringFormat.TabIndex = 23;
            this.btnStringFormat.Text = "...";
            this.btnStringFormat.Click += new System.EventHandler(this.btnStringFormat_Click);
            // 
            // lbRotate
            // 
            this.lbRotate.AutoSize = true;
            this.lbRotate.Location = new System.Drawing.Point(758, 14);
            this.lbRotate.Name = "lbRotate";
            this.lbRotate.Size = new System.Drawing.Size(38, 16);
            this.lbRotate.TabIndex = 24;
            this.lbRotate.Text = "Rotate";
            this.lbRotate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PanelTextProperties
            // 
            this.Controls.Add(this.lbRotate);
            this.Controls.Add(this.btnStringFormat);
            this.Controls.Add(this.lbStringFormat);
            this.Controls.Add(this.cbRenderingHint);
            this.Controls.Add(this.lbRenderingHint);
            this.Controls.Add(this.cbStringTrimming);
            this.Controls.Add(this.lbStringTrimming);
            this.Controls.Add(this.nbSize);
            this.Controls.Add(this.lbSize);
            this.Controls.Add(this.btnColor);
            this.Controls.Add(this.lbColor);
            this.Controls.Add(this.nbRotate);
            this.Controls.Add(this.btnBrush);
            this.Controls.Add(this.cbBrush);
            this.Controls.Add(this.lbBrush);
            this.Controls.Add(this.btnFont);
            this.Controls.Add(this.lbFont);
            this.Controls.Add(this.btnAlign);
            this.Controls.Add(this.lbAlign);
            this.Controls.Add(this.btnTextType);
            this.Controls.Add(this.cbTextType);
            this.Controls.Add(this.lbTextType);
            this.Controls.Add(this.btnText);
            this.Controls.Add(this.lbText);
            this.Name = "PanelTextProperties";
            this.Size = new System.Drawing.Size(872, 64);
            ((System.ComponentModel.ISupportInitialize)(this.nbRotate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbSize)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Has no body; handlers are wired once in InitializeComponent and stay attached.
        /// </summary>
        public override void ResetEventHandlers()
        {
        }

        public override void RefreshData()
        {
            // Setting SelectedIndex or Value from code raises SelectedIndexChanged and
            // ValueChanged just as user input does; this flag makes every handler below return at
            // once.
            loadingValues = true;
            ToolProperties.SetComboBoxValue(cbTextType, ((TextProperties)DrawToolProperies).TextType);
            ToolProperties.SetComboBoxValue(cbStringTrimming, ((TextProperties)DrawToolProperies).TextStringTrimming);
            ToolProperties.SetComboBoxValue(cbRenderingHint, ((TextProperties)DrawToolProperies).RenderingHint);
            ToolProperties.SetComboBoxValue(cbBrush, ((TextProperties)DrawToolProperies).TextBrushes.ObjectBrush);
            // With no font set, btnFont keeps its earlier text, which is "Font" the first time.
            if (((TextProperties)DrawToolProperies).TextFont.PropValue != null)
            {
                // PropValue must hold a Font here, or the cast throws; the button shows only the
                // font's name.
                btnFont.Text = ((Font)((TextProperties)DrawToolProperies).TextFont.PropValue).Name;
                toolTip.SetToolTip(btnFont, btnFont.Text);
            }
            // NumericUpDown throws ArgumentOutOfRangeException for values outside its range, so
            // rotation must lie within 0 to 10000; the size box grows to a size above its 100.
            nbRotate.Value = Convert.ToDecimal(((TextProperties)DrawToolProperies).Rotate.PropValue);
            // For example, a stored size of 150 raises nbSize.Maximum from 100 to 150 before Value
            // is set. The maximum is never lowered again, so later sizes up to 150 fit without a
            // change.
            decimal textSize = Convert.ToDecimal(((TextProperties)DrawToolProperies).TextSize.PropValue);
            if (textSize > nbSize.Maximum)
                nbSize.Maximum = textSize;
            nbSize.Value = textSize;
            // The color button has no text; its background shows the current text color, so
            // PropValue must be a Color.
            btnColor.BackColor = (Color)((TextProperties)DrawToolProperies).TextColor.PropValue;
            loadingValues = false;
        }

        public override void InitControlValues()
        {
            // Each combo is filled from an enum type, and that enum's values are what
            // SetComboBoxValue selects among in RefreshData.
            ToolProperties.FillComboBoxValue(cbStringTrimming, typeof(StringTrimming), null);
            ToolProperties.FillComboBoxValue(cbBrush, typeof(BrushType), null);
            ToolProperties.FillComboBoxValue(cbRenderingHint, typeof(TextRenderingHint), null);
            ToolProperties.FillComboBoxValue(cbTextType, typeof(TextPathType), null);
            // Labels and buttons take the shared panel colors from the base class.
            lbAlign.BackColor = GetDefaultBackColor();
            lbBrush.BackColor = GetDefaultBackColor();
            lbColor.BackColor = GetDefaultBackColor();
            lbFont.BackColor = GetDefaultBackColor();
            lbRenderingHint.BackColor = GetDefaultBackColor();
            lbSize.BackColor = GetDefaultBackColor();
            lbStringFormat.BackColor = GetDefaultBackColor();
            lbStringTrimming.BackColor = GetDefaultBackColor();
            lbText.BackColor = GetDefaultBackColor();
            lbTextType.BackColor = GetDefaultBackColor();
            lbRotate.BackColor = GetDefaultBackColor();

            btnAlign.BackColor = GetDefaultButtonColor();
            btnBrush.BackColor = GetDefaultButtonColor();
            btnColor.BackColor = GetDefaultButtonColor();
            btnFont.BackColor = GetDefaultButtonColor();
            btnStringFormat.BackColor = GetDefaultButtonColor();
            btnText.BackColor = GetDefaultButtonColor();
            btnTextType.BackColor = GetDefaultButtonColor();
        }

        private void btnText_Click(object sender, EventArgs e)
        {
            if (loadingValues)
                return;

            ((TextProperties)DrawToolProperies).TextClick(sender, e);
        }

        /// <summary>
        /// The back-reference is set before the call so that the string-format editor works on this
        /// panel's TextProperties.
        /// </summary>
        private void btnStringFormat_Click(object sender, EventArgs e)
        {
            if (loadingValues)
                return;

            ((TextProperties)DrawToolProperies).TextStringFormat.TextPropertiesData = ((TextProperties)DrawToolProperies);
            ((TextProperties)DrawToolProperies).TextStringFormat.ChangeTextStringFormat(sender, e);
        }

        /// <summary>
        /// The font change goes through the TextFont property's own ChangeEvent, not through
        /// TextProperties.
        /// </summary>
        private void btnFont_Click(object sender, EventArgs e)
        {
            if (loadingValues)
                return;

            ((TextProperties)DrawToolProperies).TextFont.ChangeEvent(sender, e);

        }

        private void btnAlign_Click(object sender, EventArgs e)
        {
            if (loadingValues)
                return;

            ((TextProperties)DrawToolProperies).ChangeAlignProperties(sender, e);
        }

        /// <summary>
        /// The text-type button calls ChangeCircleProperties, not a method named for the text type.
        /// </summary>
        private void btnTextType_Click(object sender, EventArgs e)
        {
            if (loadingValues)
                return;

            ((TextProperties)DrawToolProperies).ChangeCircleProperties(sender, e);
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            if (loadingValues)
                return;

            ((TextProperties)DrawToolProperies).ChangeColor(sender, e);
        }

        /// <summary>
        /// The button edits the brush settings through TextBrushes, while cbBrush below changes the
        /// brush type through ObjectBrush.
        /// </summary>
        private void btnBrush_Click(object sender, EventArgs e)
        {
            if (loadingValues)
                return;

            ((TextProperties)DrawToolProperies).TextBrushes.ChangeBrushProperties(sender, e);
        }

        /// <summary>
        /// KeyUp passes each key to KeyUpRotate, which lets typed digits reach the model before the
        /// box commits its value.
        /// </summary>
        private void nbRotate_KeyUp(object sender, KeyEventArgs e)
        {
            if (loadingValues)
                return;
            
            ((TextProperties)DrawToolProperies).KeyUpRotate(sender, e);
        }

        /// <summary>
        /// Both Validated and ValueChanged call ChangeRotate. An edit that changes the value and
        /// then leaves the box can reach it twice.
        /// </summary>
        private void nbRotate_Validated(object sender, EventArgs e)
        {
            if (loadingValues)
                return;

            ((TextProperties)DrawToolProperies).ChangeRotate(sender, e);
        }

        private void nbRotate_ValueChanged(object sender, EventArgs e)
        {
            if (loadingValues)
                return;

            ((TextProperties)DrawToolProperies).ChangeRotate(sender, e);
        }

        /// <summary>
        /// nbSize has KeyUp and ValueChanged handlers but no Validated handler, unlike nbRotate.
        /// </summary>
        private void nbSize_KeyUp(object sender, KeyEventArgs e)
        {
            if (loadingValues)
                return;
            
            ((TextProperties)DrawToolProperies).KeyUpTextSize(sender, e);
        }

        private void nbSize_ValueChanged(object sender, EventArgs e)
        {
            if (loadingValues)
                return;

            ((TextProperties)DrawToolProperies).ChangeTextSize(sender, e);
        }

        private void cbRenderingHint_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loadingValues)
                return;

            ((TextProperties)DrawToolProperies).ChangeRenderingHint(sender, e);
        }

        private void cbStringTrimming_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loadingValues)
                return;

            ((TextProperties)DrawToolProperies).ChangeTextStringTrimming(sender, e);
        }

        private void cbTextType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loadingValues)
                return;

            ((TextProperties)DrawToolProperies).ChangeTextType(sender, e);
        }

        /// <summary>
        /// The selected brush type goes to the ObjectBrush property's ChangeEvent, the same object
        /// RefreshData reads to select this combo.
        /// </summary>
        private void cbBrush_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loadingValues)
                return;

            ((TextProperties)DrawToolProperies).TextBrushes.ObjectBrush.ChangeEvent(sender, e);
        }
        /// <summary>
        /// Resize control for 100% resolution 
        /// </summary>
        public override void ResizeByResolution()
        {
            // The base class is rescaled first, then each label, button, numeric box and combo is
            // rescaled one at a time through SetControlWidthAndFont.
            base.ResizeByResolution();

            ToolProperties.SetControlWidthAndFont(lbAlign);
            ToolProperties.SetControlWidthAndFont(lbBrush);
            ToolProperties.SetControlWidthAndFont(lbColor);
            ToolProperties.SetControlWidthAndFont(lbFont);
            ToolProperties.SetControlWidthAndFont(lbRenderingHint);
            ToolProperties.SetControlWidthAndFont(lbRotate);
            ToolProperties.SetControlWidthAndFont(lbSize);
            ToolProperties.SetControlWidthAndFont(lbStringFormat);
            ToolProperties.SetControlWidthAndFont(lbStringTrimming);
            ToolProperties.SetControlWidthAndFont(lbText);
            ToolProperties.SetControlWidthAndFont(lbTextType);
            ToolProperties.SetControlWidthAndFont(btnAlign);
            ToolProperties.SetControlWidthAndFont(btnBrush);
            ToolProperties.SetControlWidthAndFont(btnText);
            ToolProperties.SetControlWidthAndFont(btnTextType);
            ToolProperties.SetControlWidthAndFont(btnColor);
            ToolProperties.SetControlWidthAndFont(btnStringFormat);
            ToolProperties.SetControlWidthAndFont(btnFont);
            ToolProperties.SetControlWidthAndFont(nbSize);
            ToolProperties.SetControlWidthAndFont(nbRotate);
            ToolProperties.SetControlWidthAndFont(cbTextType);
            ToolProperties.SetControlWidthAndFont(cbBrush);
            ToolProperties.SetControlWidthAndFont(cbStringTrimming);
            ToolProperties.SetControlWidthAndFont(cbRenderingHint);
        }
    }
}
