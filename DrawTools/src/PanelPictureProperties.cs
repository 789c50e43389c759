/*
 * A WinForms panel for editing the properties of a picture object. RefreshData copies the
 * PictureProperties values for flip, transparency, rotation, tolerance colors, brightness and
 * contrast into the controls, and the event handlers pass user edits back. While loadingValues is
 * set, the handlers return at once, so values being loaded are not sent back to the model. Most
 * edits go through the matching property's ChangeEvent or KeyEvent. The three tolerance-color
 * buttons instead change LowerColor and UpperColor themselves, then mark MainDrawArea dirty and
 * redraw it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DrawTools 
{
    public class PanelPictureProperties : PanelBaseProperties 
    {
        private System.Windows.Forms.CheckBox cbTransparent;
        private System.Windows.Forms.Label lbTransparentColor;
        private System.Windows.Forms.Button btnTransparentColor;
        private System.Windows.Forms.NumericUpDown nbRotate;
        private System.Windows.Forms.Label lbRotate;
        private System.Windows.Forms.CheckBox cbFlipY;
        private System.Windows.Forms.Label lbDarkerColor;
        private System.Windows.Forms.Button btnDarkerColor;
        private System.Windows.Forms.Button btnLighterColor;
        private System.Windows.Forms.Label lbLighterColor;
        private System.Windows.Forms.Button btnResetColors;
        private System.Windows.Forms.Label lbBrightness;
        private System.Windows.Forms.Label lbContrast;
        private System.Windows.Forms.TrackBar trBrightness;
        private System.Windows.Forms.TrackBar trContrast;
        private System.Windows.Forms.CheckBox cbFlipX;
        private System.Windows.Forms.Button BtnRestoreBrightness;
        private System.Windows.Forms.Button btnRestoreContrast;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Scale factor between the float Brightness value and the integer track bar. The bar's
        /// range of -25..25 covers Brightness values from -1.0 to 1.0.
        /// </summary>
        private int DefBrightness = 25;
        /// <summary>
        /// Scale factor for Contrast. The bar's range of -10..40 divided by 5 covers Contrast
        /// values from -2.0 to 8.0.
        /// </summary>
        private int DefContrast = 5;

        public PanelPictureProperties(DrawArea mainDrawArea, ToolProperties drawToolProperties, Control parent, Color color) 
        {
            // The controls must exist before InitControlValues sets their colors, so
            // InitializeComponent runs first.
            InitializeComponent();
            InitMembers(mainDrawArea, drawToolProperties, parent, color);
            InitControlValues();
        }

        public PanelPictureProperties() 
        {
            // Builds the controls only. InitMembers and InitControlValues are not called, so no
            // draw area or properties are set.
            InitializeComponent();
        }

        protected override void Dispose( bool disposing )
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.cbTransparent = new System.Windows.Forms.CheckBox();
            this.lbTransparentColor = new System.Windows.Forms.Label();
            this.btnTransparentColor = new System.Windows.Forms.Button();
            this.nbRotate = new System.Windows.Forms.NumericUpDown();
            this.lbRotate = new System.Windows.Forms.Label();
            this.cbFlipX = new System.Windows.Forms.CheckBox();
            this.cbFlipY = new System.Windows.Forms.CheckBox();
            this.lbDarkerColor = new System.Windows.Forms.Label();
            this.btnDarkerColor = new System.Windows.Forms.Button();
            this.btnLighterColor = new System.Windows.Forms.Button();
            this.lbLighterColor = new System.Windows.Forms.Label();
            this.btnResetColors = new System.Windows.Forms.Button();
            this.lbBrightness = new System.Windows.Forms.Label();
            this.trBrightness = new System.Windows.Forms.TrackBar();
            this.trContrast = new System.Windows.Forms.TrackBar();
            this.lbContrast = new System.Windows.Forms.Label();
            this.BtnRestoreBrightness = new System.Windows.Forms.Button();
            this.btnRestoreContrast = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nbRotate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trContrast)).BeginInit();
            this.SuspendLayout();
            // 
            // cbTransparent
            // 
            this.cbTransparent.Location = new System.Drawing.Point(2, 10);
            this.cbTransparent.Name = "cbTransparent";
            this.cbTransparent.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbTransparent.Size = new System.Drawing.Size(123, 24);
            this.cbTransparent.TabIndex = 0;
            this.cbTransparent.Text = "  Is Transparent";
            this.cbTransparent.Click += new System.EventHandler(this.cbTransparent_Click);
            // 
            // lbTransparentColor
            // 
            this.lbTransparentColor.Location = new System.Drawing.Point(135, 14);
            this.lbTransparentColor.Name = "lbTransparentColor";
            this.lbTransparentColor.Size = new System.Drawing.Size(96, 23);
            this.lbTransparentColor.TabIndex = 1;
            this.lbTransparentColor.Text = "Transparent Color";
            // 
            // btnTransparentColor
            // 
            this.btnTransparentColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTransparentColor.Location = new System.Drawing.Point(240, 10);
            this.btnTransparentColor.Name = "btnTransparentColor";
            this.btnTransparentColor.Size = new System.Drawing.Size(32,23);
            this.btnTransparentColor.TabIndex = 2;
            this.btnTransparentColor.Text = "...";
            this.btnTransparentColor.Click += new System.EventHandler(this.btnTransparentColor_Click);
            // 
            // nbRotate
            // 
            this.nbRotate.Location = new System.Drawing.Point(331, 10);
            this.nbRotate.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nbRotate.Name = "nbRotate";
            this.nbRotate.Size = new System.Drawing.Size(80, 20);
            this.nbRotate.TabIndex = 15;
            this.nbRotate.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nbRotate_KeyUp);
            this.nbRotate.Validated += new System.EventHandler(this.nbRotate_Validated);
            this.nbRotate.ValueChanged += new System.EventHandler(this.nbRotate_ValueChanged);
            // 
            // lbRotate
            // 
            this.lbRotate.Location = new System.Drawing.Point(283, 13);
            this.lbRotate.Name = "lbRotate";
            this.lbRotate.Size = new System.Drawing.Size(40, 23);
            this.lbRotate.TabIndex = 14;
            this.lbRotate.Text = "Rotate";
            // 
            // cbFlipX
            // 
            this.cbFlipX.Location = new System.Drawing.Point(408, 10);
            this.cbFlipX.Name = "cbFlipX";
            this.cbFlipX.RightToLeft = RightToLeft.Yes;
            this.cbFlipX.Size = new System.Drawing.Size(64, 24);
            this.cbFlipX.TabIndex = 16;
            this.cbFlipX.Text = "Flip X";
            this.cbFlipX.Click += new System.EventHandler(this.cbFlipX_Click);
            // 
            // cbFlipY
            // 
            this.cbFlipY.Location = new System.Drawing.Point(408, 34);
            this.cbFlipY.Name = "cbFlipY";
            this.cbFlipY.RightToLeft = RightToLeft.Yes;
            this.cbFlipY.Size = new System.Drawing.Size(64, 24);
            this.cbFlipY.TabIndex = 17;
            this.cbFlipY.Text = "Flip Y";
            this.cbFlipY.Click += new System.EventHandler(this.cbFlipY_Click);
            // 
            // lbDarkerColor
            // 
            this.lbDarkerColor.Location = new System.Drawing.Point(16, 39);
            this.lbDarkerColor.Name = "lbDarkerColor";
            this.lbDarkerColor.Size = new System.Drawing.Size(81, 23);
            this.lbDarkerColor.TabIndex = 18;
            this.lbDarkerColor.Text = "Darker Color";
            // 
            // btnDarkerColor
            // 
            this.btnDarkerColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDarkerColor.Location = new System.Drawing.Point(89, 34);
            this.btnDarkerColor.Name = "btnDarkerColor";
            this.btnDarkerColor.Size = new System.Drawing.Size(32, 23);
            this.btnDarkerColor.TabIndex = 19;
            this.btnDarkerColor.Text = "...";
            this.btnDarkerColor.Click += new System.EventHandler(this.btnDarkerColor_Click);
            // 
            // btnLighterColor
            // 
            this.btnLighterColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLighterColor.Location = new System.Drawing.Point(240, 34);
            this.btnLighterColor.Name = "btnLighterColor";
            this.btnLighterColor.Size = new System.Drawing.Size(32, 23);
            this.btnLighterColor.TabIndex = 21;
            this.btnLighterColor.Text = "...";
            this.btnLighterColor.Click += new System.EventHandler(this.btnLighterColor_Click);
            // 
            // lbLighterColor
            // 
            this.lbLighterColor.Location = new System.Drawing.Point(160, 38);
            this.lbLighterColor.Name = "lbLighterColor";
            this.lbLighterColor.Size = new System.Drawing.Size(92, 23);
            this.lbLighterColor.TabIndex = 20;
            this.lbLighterColor.Text = "Lighter Color";
            // 
            // btnResetColors
            // 
            this.btnResetColors.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResetColors.Location = new System.Drawing.Point(275, 34);
            this.btnResetColors.Name = "btnResetColors";
            this.btnResetColors.Size = new System.Drawing.Size(136, 23);
            this.btnResetColors.TabIndex = 22;
            this.btnResetColors.Text = "Reset Colors";
            this.btnResetColors.Click += new System.EventHandler(this.btnResetColors_Click);
            // 
            // lbBrightness
            // 
            this.lbBrightness.Location = new System.Drawing.Point(480, 14);
            this.lbBrightness.Name = "lbBrightness";
            this.lbBrightness.Size = new System.Drawing.Size(72, 23);
            this.lbBrightness.TabIndex = 23;
            this.lbBrightness.Text = "Brightness";
            // 
            // trBrightness
            // 
            this.trBrightness.AutoSize = false;
            this.trBrightness.Location = new System.Drawing.Point(544, 8);
            this.trBrightness.Maximum = 25;
            this.trBrightness.Minimum = -25;
            this.trBrightness.Name = "trBrightness";
            this.trBrightness.Size = new System.Drawing.Size(248, 24);
            this.trBrightness.TabIndex = 24;
            this.trBrightness.Tag = "25";
            this.trBrightness.ValueChanged += new System.EventHandler(this.trBrightness_ValueChanged);
            // 
            // trContrast
            // 
            this.trContrast.AutoSize = false;
            this.trContrast.Location = new System.Drawing.Point(544, 32);
            this.trContrast.Maximum = 40;
            this.trContrast.Minimum = -10;
            this.trContrast.Name = "trContrast";
            this.trContrast.Size = new System.Drawing.Size(248, 24);
            this.trContrast.TabIndex = 26;
            this.trContrast.Tag = "5";
            this.trContrast.ValueChanged += new System.EventHandler(this.trContrast_ValueChanged);
            // 
            // lbContrast
            // 
            this.lbContrast.Location = new System.Drawing.Point(491, 38);
            this.lbContrast.Name = "lbContrast";
            this.lbContrast.Size = new System.Drawing.Size(56, 23);
            this.lbContrast.TabIndex = 25;
            this.lbContrast.Text = "Contrast";
            // 
            // BtnRestoreBrightness
            // 
            this.BtnRestoreBrightness.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnRestoreBrightness.Location = new System.Drawing.Point(800, 8);
            this.BtnRestoreBrightness.Name = "BtnRestoreBrightness";
            this.BtnRestoreBrightness.TabIndex = 27;
            this.BtnRestoreBrightness.Text = "Restore";
            this.BtnRestoreBrightness.Click += new System.EventHandler(BtnRestoreBrightness_Click);
            // 
            // btnRestoreContrast
            // 
            this.btnRestoreContrast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRestoreContrast.Location = new System.Drawing.Point(800, 35);
            this.btnRestoreContrast.Name = "btnRestoreContrast";
            this.btnRestoreContrast.TabIndex = 28;
            this.btnRestoreContrast.Text = "Restore";
            this.btnRestoreContrast.Click += new System.EventHandler(this.btnRestoreContrast_Click);
            // 
            // PanelPictureProperties
            // 
            this.Controls.Add(this.btnRestoreContrast);
            this.Controls.Add(this.BtnRestoreBrightness);
            this.Controls.Add(this.trContrast);
            this.Controls.Add(this.lbContrast);
            this.Controls.Add(this.trBrightness);
            this.Controls.Add(this.lbBrightness);
            this.Controls.Add(this.btnResetColors);
            this.Controls.Add(this.btnLighterColor);
            this.Controls.Add(this.lbLighterColor);
            this.Controls.Add(this.btnDarkerColor);
            this.Controls.Add(this.lbDarkerColor);
            this.Controls.Add(this.cbFlipY);
            this.Controls.Add(this.cbFlipX);
            this.Controls.Add(this.nbRotate);
            this.Controls.Add(this.lbRotate);
            this.Controls.Add(this.btnTransparentColor);
            this.Controls.Add(this.lbTransparentColor);
            this.Controls.Add(this.cbTransparent);
            this.Name = "PanelPictureProperties";
            this.Size = new System.Drawing.Size(896, 64);
            ((System.ComponentModel.ISupportInitialize)(this.nbRotate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trContrast)).EndInit();
            this.ResumeLayout(false);

        }

        public override void ResetEventHandlers()
        {
            if (DrawToolProperies == null)
                return;
        }

        /// <summary>
        /// Loads the model into the controls. Setting nbRotate.Value and the track bar values
        /// raises ValueChanged, and the loadingValues flag makes those handlers return instead of
        /// writing the values straight back.
        /// </summary>
        public override void RefreshData()
        {
            loadingValues = true;
            cbFlipX.Checked = (bool)((PictureProperties)DrawToolProperies).FlipX.PropValue;
            cbFlipY.Checked = (bool)((PictureProperties)DrawToolProperies).FlipY.PropValue;
            cbTransparent.Checked = (bool)((PictureProperties)DrawToolProperies).IsTransparentColor.PropValue;
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside its 0..10000
            // range.
            nbRotate.Value = Convert.ToDecimal(((PictureProperties)DrawToolProperies).Rotate.PropValue);
            btnTransparentColor.BackColor = (Color)((PictureProperties)DrawToolProperies).TransparentColor.PropValue;
            btnLighterColor.BackColor = (Color)((PictureProperties)DrawToolProperies).UpperColor.PropValue;
            btnDarkerColor.BackColor = (Color)((PictureProperties)DrawToolProperies).LowerColor.PropValue;
            // The float is multiplied by the scale factor and rounded to an integer, so a
            // brightness of 0.4 becomes 10. A stored value above 1.0 or below -1.0 falls outside
            // -25..25, and the TrackBar throws.
            trBrightness.Value = Convert.ToInt32(Math.Round((float)((PictureProperties)DrawToolProperies).Brightness.PropValue * DefBrightness));
            // A contrast of 1.2 becomes 1.2 × 5 = 6, and 0.5 gives 2.5, which rounds to the even
            // value 2. A value outside -2..8 makes the TrackBar throw.
            trContrast.Value = Convert.ToInt32(Math.Round((float)((PictureProperties)DrawToolProperies).Contrast.PropValue * DefContrast));
            loadingValues = false;
        }


        /// <summary>
        /// Labels and the transparency check box get the default back color, while buttons, flip
        /// boxes and track bars get the button color. RefreshData later overwrites the three color
        /// buttons with the stored colors.
        /// </summary>
        public override void InitControlValues()
        {
            lbBrightness.BackColor = GetDefaultBackColor();
            lbContrast.BackColor = GetDefaultBackColor();
            lbDarkerColor.BackColor = GetDefaultBackColor();
            lbLighterColor.BackColor = GetDefaultBackColor();
            lbTransparentColor.BackColor = GetDefaultBackColor();
            lbRotate.BackColor = GetDefaultBackColor();
            cbTransparent.BackColor = GetDefaultBackColor();

            btnDarkerColor.BackColor = GetDefaultButtonColor();
            btnLighterColor.BackColor = GetDefaultButtonColor();
            btnResetColors.BackColor = GetDefaultButtonColor();
            btnTransparentColor.BackColor = GetDefaultButtonColor();
            cbFlipY.BackColor = GetDefaultButtonColor();
            cbFlipX.BackColor = GetDefaultButtonColor();
            trBrightness.BackColor = GetDefaultButtonColor();
            trContrast.BackColor = GetDefaultButtonColor();
            BtnRestoreBrightness.BackColor = GetDefaultButtonColor();
            btnRestoreContrast.BackColor = GetDefaultButtonColor();
        }

        #region Event hanlders
        /// <summary>
        /// Clears both tolerance colors in the model and on their buttons. It then calls SetDirty
        /// and Refresh so the picture is redrawn without them.
        /// </summary>
        public void reset_Click(object sender, System.EventArgs e)
        {
            ((PictureProperties)DrawToolProperies).LowerColor.PropValue = Color.Empty;
            ((PictureProperties)DrawToolProperies).UpperColor.PropValue = Color.Empty;
            btnDarkerColor.BackColor = Color.Empty;
            btnLighterColor.BackColor = Color.Empty;
            MainDrawArea.SetDirty();
            MainDrawArea.Refresh();
        }
        /// <summary>
        /// The dialog edits the PictureProperties object directly. Only when Execute returns true
        /// are the buttons updated from LowerColor and UpperColor and the draw area redrawn.
        /// </summary>
        public void TransparentColors_Click(object sender, System.EventArgs e)
        {
            ToleranceColorsDlg dlg = new ToleranceColorsDlg();
            if (dlg.Execute((PictureProperties)DrawToolProperies))
            {
                btnDarkerColor.BackColor = (Color)((PictureProperties)DrawToolProperies).LowerColor.PropValue;
                btnLighterColor.BackColor = (Color)((PictureProperties)DrawToolProperies).UpperColor.PropValue;
                MainDrawArea.SetDirty();
                MainDrawArea.Refresh();
            }
        }
        #endregion

        public override void ResizeByResolution()
        {
            // The base panel resizes first, then each listed control has its width and font
            // adjusted.
            base.ResizeByResolution();
            ToolProperties.SetControlWidthAndFont(lbBrightness);
            ToolProperties.SetControlWidthAndFont(lbContrast);
            ToolProperties.SetControlWidthAndFont(lbDarkerColor);
            ToolProperties.SetControlWidthAndFont(lbLighterColor);
            ToolProperties.SetControlWidthAndFont(lbRotate);
            ToolProperties.SetControlWidthAndFont(lbTransparentColor);
            ToolProperties.SetControlWidthAndFont(trContrast);
            ToolProperties.SetControlWidthAndFont(trBrightness);
            ToolProperties.SetControlWidthAndFont(cbTransparent);
            ToolProperties.SetControlWidthAndFont(cbFlipX);
            ToolProperties.SetControlWidthAndFont(cbFlipY);
            ToolProperties.SetControlWidthAndFont(btnDarkerColor);
            ToolProperties.SetControlWidthAndFont(btnLighterColor);
            ToolProperties.SetControlWidthAndFont(btnResetColors);
            ToolProperties.SetControlWidthAndFont(btnTransparentColor);
            ToolProperties.SetControlWidthAndFont(nbRotate);
        }

        /// <summary>
        /// Sets the bar from DefaultBrightness through the same scaling as RefreshData. Because
        /// loadingValues is false here, the resulting ValueChanged forwards the new value to
        /// Brightness.ChangeEvent. If the bar already holds that value, no event fires.
        /// </summary>
        private void BtnRestoreBrightness_Click(object sender, System.EventArgs e)
        {
            trBrightness.Value = Convert.ToInt32(Math.Round((float)((PictureProperties)DrawToolProperies).DefaultBrightness * DefBrightness));
        }

        private void btnRestoreContrast_Click(object sender, System.EventArgs e)
        {
            // Same path as the brightness restore: DefaultContrast × 5, rounded, then ValueChanged
            // updates Contrast.
            trContrast.Value = Convert.ToInt32(Math.Round((float)((PictureProperties)DrawToolProperies).DefaultContrast * DefContrast));
        }

        #region Events
        private void btnTransparentColor_Click(object sender, System.EventArgs e)
        {
            // Every handler in this region starts with the same guard, so no model change or
            // dialog is triggered while RefreshData is loading values.
            if (loadingValues)
                return;
            ((PictureProperties)DrawToolProperies).TransparentColor.ChangeEvent(sender, e);
        }

        private void btnDarkerColor_Click(object sender, System.EventArgs e)
        {
            if (loadingValues)
                return;
            // The darker and lighter buttons open the same dialog, which edits both colors at
            // once.
            TransparentColors_Click(sender, e);
        }

        private void btnLighterColor_Click(object sender, System.EventArgs e)
        {
            if (loadingValues)
                return;
            TransparentColors_Click(sender, e);
        }

        private void btnResetColors_Click(object sender, System.EventArgs e)
        {
            if (loadingValues)
                return;
            // Resets both tolerance colors, not only one.
            reset_Click(sender, e);
        }

        private void cbFlipX_Click(object sender, System.EventArgs e)
        {
            if (loadingValues)
                return;
            ((PictureProperties)DrawToolProperies).FlipX.ChangeEvent(sender, e);

        }

        private void cbFlipY_Click(object sender, System.EventArgs e)
        {
            if (loadingValues)
                return;
            ((PictureProperties)DrawToolProperies).FlipY.ChangeEvent(sender, e);
        }

        private void cbTransparent_Click(object sender, System.EventArgs e)
        {
            if (loadingValues)
                return;
            ((PictureProperties)DrawToolProperies).IsTransparentColor.ChangeEvent(sender, e);
        }

        /// <summary>
        /// Key presses go to Rotate.KeyEvent, so typed digits reach the model before the control
        /// loses focus.
        /// </summary>
        private void nbRotate_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (loadingValues)
                return;
            ((PictureProperties)DrawToolProperies).Rotate.KeyEvent(sender, e);
        }

        /// <summary>
        /// Rotate is forwarded on Validated as well as on ValueChanged. Committing a typed value
        /// can therefore call Rotate.ChangeEvent more than once.
        /// </summary>
        private void nbRotate_Validated(object sender, System.EventArgs e)
        {
            if (loadingValues)
                return;
            ((PictureProperties)DrawToolProperies).Rotate.ChangeEvent(sender, e);
        }

        private void nbRotate_ValueChanged(object sender, System.EventArgs e)
        {
            if (loadingValues)
                return;
            ((PictureProperties)DrawToolProperies).Rotate.ChangeEvent(sender, e);
        }

        /// <summary>
        /// The track bar itself is passed as sender, and the integer it holds still carries the
        /// DefBrightness scaling.
        /// </summary>
        private void trBrightness_ValueChanged(object sender, System.EventArgs e)
        {
            if (loadingValues)
                return;
            ((PictureProperties)DrawToolProperies).Brightness.ChangeEvent(sender, e);
        }

        /// <summary>
        /// Same as brightness, with the bar's integer carrying the DefContrast scaling.
        /// </summary>
        private void trContrast_ValueChanged(object sender, System.EventArgs e)
        {
            if (loadingValues)
                return;
            ((PictureProperties)DrawToolProperies).Contrast.ChangeEvent(sender, e);
        }
        #endregion

    }
}
