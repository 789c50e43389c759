/*
 * Collects a name, a preset, a size and a resolution for a new label, and converts what the user
 * typed into inches and pixels per inch. On load the unit combos are filled before the preset
 * combo, because choosing a preset copies its size and unit into those controls. When the user
 * changes the width or height unit, both numbers are rescaled together by the static recalc
 * helpers. The FInLoading flag makes the change handlers ignore values that the code sets itself.
 * SaveChanges, an override of the base dialog, fills the fields that callers read back through the
 * public properties.
 */
using System;
using System.Drawing;
using DrawTools;

namespace GalviVik.SelreTra
{
    /// <summary>
    /// Whenever the user changes one unit combo, the form switches the width and height combos to
    /// that same unit.
    /// </summary>
    public class NewFileForm : BaseDialogForm
    {
        public NewFileForm()
        {
            InitializeComponent();
        }

        #region Windows Form Designer generated code
        private System.Windows.Forms.Label lbName;
        private System.Windows.Forms.Label lbPreset;
        private System.Windows.Forms.Label lbWidth;
        private System.Windows.Forms.Label lbHeight;
        private System.Windows.Forms.Label lbResolution;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.ComboBox cbPreset;
        private System.Windows.Forms.ComboBox cbWidthDim;
        private System.Windows.Forms.ComboBox cbHeightDim;
        private System.Windows.Forms.ComboBox cbResolutionDim;
        private System.Windows.Forms.NumericUpDown nbWidth;
        private System.Windows.Forms.NumericUpDown nbHeight;
        private System.Windows.Forms.NumericUpDown nbResolution;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Set to true while code fills or rewrites the controls, so the value-changed handlers
        /// skip their recalculation. Load, SetResultValues and the preset handler all raise it.
        /// </summary>
        private bool FInLoading = false;
        /// <summary>
        /// Index of the resolution unit just before the user opened the list. It stays -1 until the
        /// first DropDown.
        /// </summary>
        private int OldResolutionDim = -1;
        /// <summary>
        /// Multiplying millimetres by this gives inches, and dividing inches by it gives
        /// millimetres; for example 100 mm × InchConst ≈ 3.937 in. It equals 1/25.4, the divisor
        /// SaveChanges uses.
        /// </summary>
        private static decimal InchConst = Convert.ToDecimal(0.03937007874015748);
        /// <summary>
        /// Last unit seen in each size combo. The handlers compare it with the new selection so a
        /// recalculation runs only on a real change of unit.
        /// </summary>
        private System.Drawing.GraphicsUnit OldHeightDim = System.Drawing.GraphicsUnit.Inch;
        private System.Drawing.GraphicsUnit OldWidthDim = System.Drawing.GraphicsUnit.Inch;
        /// <summary>
        /// Item texts of cbResolutionDim. Their order, per inch at index 0 and per millimetre at
        /// index 1, is what GetGraphicUnitRes and SaveChanges rely on.
        /// </summary>
        private string PixelsOnInch = "pixels/inch";
        private string PixelsOnMillimeter = "pixels/millimeter";
        /// <summary>
        /// Results of SaveChanges. Width and height are always stored in inches.
        /// </summary>
        private float labelWidth = 0;
        private float labelHeight = 0;
        private string labelName = "";
        private DrawTools.LabelType labelFormat = null;
        /// <summary>
        /// Pixels per inch, written only by SaveChanges.
        /// </summary>
        private int labelResolution = 0;
        /// <summary>
        /// Holds a width, a height and a unit for each. The recalc helpers take and return it, and
        /// a new instance is 0 by 0 in Inch.
        /// </summary>
        public class DimensionValues
        {
            private decimal FWidth = new decimal(0);
            private decimal FHeight = new decimal(0);
            private System.Drawing.GraphicsUnit FDimHeight = System.Drawing.GraphicsUnit.Inch;
            private System.Drawing.GraphicsUnit FDimWidth = System.Drawing.GraphicsUnit.Inch;
            public DimensionValues()
            {
            }
            public DimensionValues(decimal aWidth, decimal aHeight, System.Drawing.GraphicsUnit aDimHeight, System.Drawing.GraphicsUnit aDimWidth)
            {
                FWidth = aWidth;
                FHeight = aHeight;
                FDimHeight = aDimHeight;
                FDimWidth = aDimWidth;
            }
            public decimal Width
            {
                get
                {
                    return FWidth;
                }
                set
                {
                    FWidth = value;
                }
            }
            public decimal Height
            {
                get
                {
                    return FHeight;
                }
                set
                {
                    FHeight = value;
                }
            }

            public System.Drawing.GraphicsUnit DimHeight
            {
                get
                {
                    return FDimHeight;
                }
                set
                {
                    FDimHeight = value;
                }
            }
            public System.Drawing.GraphicsUnit DimWidth
            {
                get
                {
                    return FDimWidth;
                }
                set
                {
                    FDimWidth = value;
                }
            }

        }
        /// <summary>
        /// Converts the width to aNewType and scales the height by the same ratio, so the aspect is
        /// kept; both units in the result become aNewType. Only Width and Height of aOldValues are
        /// read. Example: 100 by 50 mm switched to Inch gives width ≈ 3.937 and height 50 × 3.937 /
        /// 100 ≈ 1.969. A unit other than Inch or Millimeter leaves the result width at 0.
        /// </summary>
        public static NewFileForm.DimensionValues RecalcWhenWidthDim(System.Drawing.GraphicsUnit aNewType, NewFileForm.DimensionValues aOldValues)
        {
            NewFileForm.DimensionValues result = new NewFileForm.DimensionValues();
            result.DimHeight = aNewType;
            result.DimWidth = aNewType;
            switch (aNewType)
            {
                case System.Drawing.GraphicsUnit.Inch:
                    #region Inch
                    result.Width = aOldValues.Width * InchConst;
                    break;
                    #endregion
                case System.Drawing.GraphicsUnit.Millimeter:
                    #region Millimeter
                    result.Width = aOldValues.Width / InchConst;
                    break;
                #endregion
            }
            // The height is scaled by newWidth / oldWidth, so a zero old width has to be excluded
            // before dividing.
            if (aOldValues.Width != 0)
                result.Height = (aOldValues.Height * result.Width) / aOldValues.Width;
            else
                result.Width = 0;
            return result;
        }
        /// <summary>
        /// Mirror of RecalcWhenWidthDim, driven by the height. Example: 3 by 2 in switched to
        /// Millimeter gives height 2 / InchConst = 50.8 and width 3 × 50.8 / 2 = 76.2.
        /// </summary>
        public static NewFileForm.DimensionValues RecalcWhenHeightDim(System.Drawing.GraphicsUnit aNewType, NewFileForm.DimensionValues aOldValues)
        {
            NewFileForm.DimensionValues result = new NewFileForm.DimensionValues();
            result.DimHeight = aNewType;
            result.DimWidth = aNewType;
            switch (aNewType)
            {
                case System.Drawing.GraphicsUnit.Inch:
                    #region Inch
                    result.Height = aOldValues.Height * InchConst;
                    break;
                    #endregion
                case System.Drawing.GraphicsUnit.Millimeter:
                    #region Millimeter
                    result.Height = aOldValues.Height / InchConst;
                    break;
                #endregion
           }
            if (aOldValues.Height != 0)
                result.Width = (aOldValues.Width * result.Height) / aOldValues.Height;
            else
                result.Width = 0;
            return result;
        }
        /// <summary>
        /// Converts a pixel density into the density for aNewType. Example: 10 px/mm to Inch gives
        /// 10 / InchConst = 254 px/inch, and 300 px/inch to Millimeter gives 300 × InchConst ≈
        /// 11.811 px/mm. Any other unit returns 0.
        /// </summary>
        public decimal RecalcResolution(System.Drawing.GraphicsUnit aNewType, decimal aOldValue)
        {
            switch (aNewType)
            {
                case System.Drawing.GraphicsUnit.Inch:
                    #region Inch
                    return aOldValue/InchConst;
                #endregion
                case System.Drawing.GraphicsUnit.Millimeter:
                    #region Millimeter
                    return aOldValue*InchConst;
                #endregion
                default:
                    return 0;
           }
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbName = new System.Windows.Forms.Label();
            this.lbPreset = new System.Windows.Forms.Label();
            this.lbWidth = new System.Windows.Forms.Label();
            this.lbHeight = new System.Windows.Forms.Label();
            this.lbResolution = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.cbPreset = new System.Windows.Forms.ComboBox();
            this.cbWidthDim = new System.Windows.Forms.ComboBox();
            this.cbHeightDim = new System.Windows.Forms.ComboBox();
            this.cbResolutionDim = new System.Windows.Forms.ComboBox();
            this.nbWidth = new System.Windows.Forms.NumericUpDown();
            this.nbHeight = new System.Windows.Forms.NumericUpDown();
            this.nbResolution = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.nbWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbResolution)).BeginInit();
            this.SuspendLayout();
            // 
            // Layer22_CenterPanel
            // 
            this.Layer22_CenterPanel.Name = "Layer22_CenterPanel";
            this.Layer22_CenterPanel.Size = new System.Drawing.Size(384, 207);
            // 
            // lbName
            // 
            this.lbName.Location = new System.Drawing.Point(16, 24);
            this.lbName.Name = "lbName";
            this.lbName.TabIndex = 2;
            this.lbName.Text = "Name:";
            // 
            // lbPreset
            // 
            this.lbPreset.Location = new System.Drawing.Point(16, 64);
            this.lbPreset.Name = "lbPreset";
            this.lbPreset.TabIndex = 3;
            this.lbPreset.Text = "Preset:";
            // 
            // lbWidth
            // 
            this.lbWidth.Location = new System.Drawing.Point(16, 104);
            this.lbWidth.Name = "lbWidth";
            this.lbWidth.TabIndex = 4;
            this.lbWidth.Text = "Width";
            // 
            // lbHeight
            // 
            this.lbHeight.Location = new System.Drawing.Point(16, 144);
            this.lbHeight.Name = "lbHeight";
            this.lbHeight.TabIndex = 5;
            this.lbHeight.Text = "Height";
            // 
            // lbResolution
            // 
            this.lbResolution.Location = new System.Drawing.Point(16, 184);
            this.lbResolution.Name = "lbResolution";
            this.lbResolution.TabIndex = 6;
            this.lbResolution.Text = "Resolution";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(88, 21);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(192, 20);
            this.tbName.TabIndex = 7;
            this.tbName.Text = "";
            // 
            // cbPreset
            // 
            this.cbPreset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPreset.Location = new System.Drawing.Point(88, 61);
            this.cbPreset.Name = "cbPreset";
            this.cbPreset.Size = new System.Drawing.Size(192, 21);
            this.cbPreset.TabIndex = 8;
            this.cbPreset.SelectedIndexChanged += new System.EventHandler(this.cbPreset_SelectedIndexChanged);
            // 
            // cbWidthDim
            // 
            this.cbWidthDim.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWidthDim.Location = new System.Drawing.Point(184, 101);
            this.cbWidthDim.Name = "cbWidthDim";
            this.cbWidthDim.Size = new System.Drawing.Size(96, 21);
            this.cbWidthDim.TabIndex = 20;
            this.cbWidthDim.DropDown += new System.EventHandler(this.cbWidthDim_DropDown);
            this.cbWidthDim.SelectedValueChanged += new System.EventHandler(this.cbWidthDim_SelectedValueChanged);
            // 
            // cbHeightDim
            // 
            this.cbHeightDim.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbHeightDim.Location = new System.Drawing.Point(184, 141);
            this.cbHeightDim.Name = "cbHeightDim";
            this.cbHeightDim.Size = new System.Drawing.Size(96, 21);
            this.cbHeightDim.TabIndex = 30;
            this.cbHeightDim.DropDown += new System.EventHandler(this.cbHeightDim_DropDown);
            this.cbHeightDim.SelectedValueChanged += new System.EventHandler(this.cbHeightDim_SelectedValueChanged);
            // 
            // cbResolutionDim
            // 
            this.cbResolutionDim.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbResolutionDim.Location = new System.Drawing.Point(184, 181);
            this.cbResolutionDim.Name = "cbResolutionDim";
            this.cbResolutionDim.Size = new System.Drawing.Size(96, 21);
            this.cbResolutionDim.TabIndex = 40;
            this.cbResolutionDim.DropDown += new System.EventHandler(this.cbResolutionDim_DropDown);
            this.cbResolutionDim.SelectedValueChanged += new System.EventHandler(this.cbResolutionDim_SelectedValueChanged);
            // 
            // nbWidth
            // 
            this.nbWidth.DecimalPlaces = 3;
            this.nbWidth.Location = new System.Drawing.Point(88, 101);
            this.nbWidth.Maximum = new System.Decimal(new int[] {
																	5000,
																	0,
																	0,
																	0});
            this.nbWidth.Name = "nbWidth";
            this.nbWidth.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nbWidth.Size = new System.Drawing.Size(72, 20);
            this.nbWidth.TabIndex = 15;
            // 
            // nbHeight
            // 
            this.nbHeight.DecimalPlaces = 3;
            this.nbHeight.Location = new System.Drawing.Point(88, 141);
            this.nbHeight.Maximum = new System.Decimal(new int[] {
																	 5000,
																	 0,
																	 0,
																	 0});
            this.nbHeight.Name = "nbHeight";
            this.nbHeight.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nbHeight.Size = new System.Drawing.Size(72, 20);
            this.nbHeight.TabIndex = 16;
            // 
            // nbResolution
            // 
            this.nbResolution.DecimalPlaces = 3;
            this.nbResolution.Location = new System.Drawing.Point(88, 181);
            this.nbResolution.Maximum = new System.Decimal(new int[] {
																		  5000,
																		  0,
																		  0,
																		  0});
            this.nbResolution.Name = "nbResolution";
            this.nbResolution.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nbResolution.Size = new System.Drawing.Size(72, 20);
            this.nbResolution.TabIndex = 17;
            // 
            // NewFileForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(394, 223);
            this.Controls.Add(this.nbResolution);
            this.Controls.Add(this.nbHeight);
            this.Controls.Add(this.nbWidth);
            this.Controls.Add(this.cbResolutionDim);
            this.Controls.Add(this.cbHeightDim);
            this.Controls.Add(this.cbWidthDim);
            this.Controls.Add(this.cbPreset);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lbResolution);
            this.Controls.Add(this.lbHeight);
            this.Controls.Add(this.lbWidth);
            this.Controls.Add(this.lbPreset);
            this.Controls.Add(this.lbName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "NewFileForm";
            this.Text = "New";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.NewFileForm_Load);
            this.Controls.SetChildIndex(this.lbName, 0);
            this.Controls.SetChildIndex(this.lbPreset, 0);
            this.Controls.SetChildIndex(this.lbWidth, 0);
            this.Controls.SetChildIndex(this.lbHeight, 0);
            this.Controls.SetChildIndex(this.lbResolution, 0);
            this.Controls.SetChildIndex(this.tbName, 0);
            this.Controls.SetChildIndex(this.cbPreset, 0);
            this.Controls.SetChildIndex(this.cbWidthDim, 0);
            this.Controls.SetChildIndex(this.cbHeightDim, 0);
            this.Controls.SetChildIndex(this.cbResolutionDim, 0);
            this.Controls.SetChildIndex(this.nbWidth, 0);
            this.Controls.SetChildIndex(this.nbHeight, 0);
            this.Controls.SetChildIndex(this.nbResolution, 0);
            ((System.ComponentModel.ISupportInitialize)(this.nbWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbResolution)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Releases the designer container only on an explicit dispose, before the base class
            // cleans up.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #region Procedures
        /// <summary>
        /// Items are boxed GraphicsUnit values, not strings, so the handlers can cast SelectedItem
        /// back and IndexOf can find a unit by value. Selecting Inch here fires
        /// SelectedValueChanged, which is why Load calls this with FInLoading raised.
        /// </summary>
        private void FillDimCombo(System.Windows.Forms.ComboBox aCombo)
        {
            aCombo.Items.Add(System.Drawing.GraphicsUnit.Inch);
            aCombo.Items.Add(System.Drawing.GraphicsUnit.Millimeter);
            aCombo.SelectedIndex = aCombo.Items.IndexOf(System.Drawing.GraphicsUnit.Inch);
        }
        /// <summary>
        /// Preset names are added in LabelType.List order, so a combo index is also a list index in
        /// the preset handler and in SaveChanges.
        /// </summary>
        private void FillPresetCombo(System.Windows.Forms.ComboBox aCombo)
        {
            for (int i = 0; i < DrawTools.LabelType.List.Count; i++)
            {
                aCombo.Items.Add(((LabelType)LabelType.List[i]).Name);
            }
            // Needs at least two presets, or setting the index throws. The change fires
            // cbPreset_SelectedIndexChanged, which loads the size of that preset.
            aCombo.SelectedIndex = 1;
        }
        #endregion
        #region Event handlers
        /// <summary>
        /// The size combos must be filled before the preset combo, because the preset handler looks
        /// up preset.Unit in their items. The preset handler also clears FInLoading itself before
        /// the last line here runs.
        /// </summary>
        private void NewFileForm_Load(object sender, System.EventArgs e)
        {
            FInLoading = true;
            cbResolutionDim.Items.Add(PixelsOnInch);
            cbResolutionDim.Items.Add(PixelsOnMillimeter);
            cbResolutionDim.SelectedIndex = 0;
            FillDimCombo(cbHeightDim);
            FillDimCombo(cbWidthDim);
            FillPresetCombo(cbPreset);
            FInLoading = false;
        }
        /// <summary>
        /// Maps a resolution combo index to a unit. Any index other than 1, including -1, counts as
        /// Inch.
        /// </summary>
        private System.Drawing.GraphicsUnit GetGraphicUnitRes(int index)
        {
            switch (index)
            {
                case 0:
                    return System.Drawing.GraphicsUnit.Inch;
                case 1:
                    return System.Drawing.GraphicsUnit.Millimeter;
                default:
                    return System.Drawing.GraphicsUnit.Inch;
            }
        }
        /// <summary>
        /// Converts only on a user change: not while loading, not for a zero value, and only when
        /// the index differs from the one saved on DropDown.
        /// </summary>
        private void cbResolutionDim_SelectedValueChanged(object sender, System.EventArgs e)
        {
            if (!FInLoading && nbResolution.Value != 0 && cbResolutionDim.SelectedIndex != OldResolutionDim)
            {
                nbResolution.Value = RecalcResolution(GetGraphicUnitRes(cbResolutionDim.SelectedIndex), nbResolution.Value);
            }
        }
        /// <summary>
        /// Captures the unit before the user picks, so the change handler can tell whether it
        /// really changed.
        /// </summary>
        private void cbResolutionDim_DropDown(object sender, System.EventArgs e)
        {
            OldResolutionDim = cbResolutionDim.SelectedIndex;
        }
        /// <summary>
        /// Writes a recalc result back to the controls. The flag stops the combo changes below from
        /// re-entering the size handlers and recalculating a second time. The finally block clears
        /// the flag even if a value outside the control range of 0 to 5000 makes NumericUpDown
        /// throw.
        /// </summary>
        private void SetResultValues(NewFileForm.DimensionValues aValues)
        {
            FInLoading = true;
            try
            {
                nbWidth.Value = aValues.Width;
                nbHeight.Value = aValues.Height;
                cbWidthDim.SelectedIndex = cbWidthDim.Items.IndexOf(aValues.DimWidth);
                cbHeightDim.SelectedIndex = cbHeightDim.Items.IndexOf(aValues.DimHeight);
            }
            finally
            {
                FInLoading = false;
            }
        }
        /// <summary>
        /// On a user change of the width unit, takes the current numbers and converts them to the
        /// newly chosen unit.
        /// </summary>
        private void cbWidthDim_SelectedValueChanged(object sender, System.EventArgs e)
        {
            if (!FInLoading && ((System.Drawing.GraphicsUnit)(cbWidthDim.SelectedItem)) != OldWidthDim)
            {
                NewFileForm.DimensionValues oldValue = new NewFileForm.DimensionValues(nbWidth.Value, nbHeight.Value, (System.Drawing.GraphicsUnit)cbWidthDim.SelectedItem, (System.Drawing.GraphicsUnit)cbHeightDim.SelectedItem);
                NewFileForm.DimensionValues newValue = RecalcWhenWidthDim((System.Drawing.GraphicsUnit)cbWidthDim.SelectedItem, oldValue);
                SetResultValues(newValue);
            }
            // Runs even while loading, so after SetResultValues or a preset the next comparison
            // starts from the unit on screen. The type test skips a null selection.
            if (cbWidthDim.SelectedItem is System.Drawing.GraphicsUnit)
                OldWidthDim = (System.Drawing.GraphicsUnit)cbWidthDim.SelectedItem;
        }
        /// <summary>
        /// Mirror of the width handler for the height unit. The recalc helpers read only the
        /// numbers, not the units packed into oldValue.
        /// </summary>
        private void cbHeightDim_SelectedValueChanged(object sender, System.EventArgs e)
        {
            if (!FInLoading && ((System.Drawing.GraphicsUnit)(cbHeightDim.SelectedItem)) != OldHeightDim)
            {
                NewFileForm.DimensionValues oldValue = new NewFileForm.DimensionValues(nbWidth.Value, nbHeight.Value, (System.Drawing.GraphicsUnit)cbWidthDim.SelectedItem, OldHeightDim);
                NewFileForm.DimensionValues newValue = RecalcWhenHeightDim((System.Drawing.GraphicsUnit)cbHeightDim.SelectedItem, oldValue);
                SetResultValues(newValue);
            }
            if (cbHeightDim.SelectedItem is System.Drawing.GraphicsUnit)
                OldHeightDim = (System.Drawing.GraphicsUnit)cbHeightDim.SelectedItem;
        }
        /// <summary>
        /// Records the unit before the user picks. Casting a null SelectedItem to the enum throws,
        /// so that case falls back to Inch.
        /// </summary>
        private void cbWidthDim_DropDown(object sender, System.EventArgs e)
        {
            try
            {
                OldWidthDim = (System.Drawing.GraphicsUnit)cbWidthDim.SelectedItem;
            }
            catch
            {
                OldWidthDim = System.Drawing.GraphicsUnit.Inch;
            }
        }
        private void cbHeightDim_DropDown(object sender, System.EventArgs e)
        {
            try
            {
                OldHeightDim = (System.Drawing.GraphicsUnit)cbHeightDim.SelectedItem;
            }
            catch
            {
                OldHeightDim = System.Drawing.GraphicsUnit.Inch;
            }
        }

        /// <summary>
        /// Copies the chosen preset's Rect size and Unit into both size controls, and resets the
        /// resolution to 600 pixels per inch. FInLoading is raised so none of these writes triggers
        /// a unit conversion.
        /// </summary>
        private void cbPreset_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cbPreset.SelectedIndex > -1)
            {
                FInLoading = true;
                DrawTools.LabelType preset = ((DrawTools.LabelType)DrawTools.LabelType.List[cbPreset.SelectedIndex]);
                nbWidth.Value = System.Convert.ToDecimal(preset.Rect.Width);
                nbHeight.Value = System.Convert.ToDecimal(preset.Rect.Height);
                cbWidthDim.SelectedIndex = cbWidthDim.Items.IndexOf(preset.Unit);
                cbHeightDim.SelectedIndex = cbHeightDim.Items.IndexOf(preset.Unit);
                cbResolutionDim.SelectedIndex = 0;
                nbResolution.Value = new decimal(600);
                FInLoading = false;

            }
        }
        #endregion
        #region Properties

        /// <summary>
        /// Whenever a preset is selected, SaveChanges replaces this with a Clone of that preset
        /// rather than the list entry itself.
        /// </summary>
        public DrawTools.LabelType LabelFormat
        {
            get
            {
                return labelFormat;
            }
            set
            {
                labelFormat = value;
            }
        }
        /// <summary>
        /// Read-only. The value is in pixels per inch once SaveChanges has run.
        /// </summary>
        public int LabelResolution
        {
            get
            {
                return labelResolution;
            }
        }
        public string LabelName
        {
            get
            {
                return labelName;
            }
            set
            {
                labelName = value;
            }
        }
        #endregion
        #region Validate values
        /// <summary>
        /// Rejects a width or height below the GraphicsList minimum with a message box and returns
        /// false. The width is checked first, so at most one message shows per call.
        /// </summary>
        protected override bool ValidateValues()
        {
            if (this.nbWidth.Value < System.Convert.ToDecimal(DrawTools.GraphicsList.MinWidth))
            {
                System.Windows.Forms.MessageBox.Show("Please enter a label width > " + DrawTools.GraphicsList.MinWidth.ToString());
                return false;
            }
            if (this.nbHeight.Value < System.Convert.ToDecimal(DrawTools.GraphicsList.MinHeight))
            {
                System.Windows.Forms.MessageBox.Show("Please enter a label height > " + DrawTools.GraphicsList.MinHeight.ToString());
                return false;
            }
            return true;
        }
        #endregion
        #region Save changes
        /// <summary>
        /// Converts the sizes to inches, for example 100 mm / 25.4 ≈ 3.937. A unit other than these
        /// two leaves the previous value in place. A per-millimetre resolution is multiplied by
        /// 25.4 and rounded, so 12 px/mm becomes 304.8, then 305; Math.Round on a decimal rounds
        /// halves to even.
        /// </summary>
        protected override void SaveChanges()
        {
            if (((System.Drawing.GraphicsUnit)cbWidthDim.SelectedItem) == System.Drawing.GraphicsUnit.Millimeter)
                labelWidth = System.Convert.ToSingle(this.nbWidth.Value / 25.4m);
            if (((System.Drawing.GraphicsUnit)cbWidthDim.SelectedItem) == System.Drawing.GraphicsUnit.Inch)
                labelWidth = System.Convert.ToSingle(this.nbWidth.Value);
            if (((System.Drawing.GraphicsUnit)cbHeightDim.SelectedItem) == System.Drawing.GraphicsUnit.Millimeter)
                labelHeight = System.Convert.ToSingle(this.nbHeight.Value / 25.4m);
            if (((System.Drawing.GraphicsUnit)cbHeightDim.SelectedItem) == System.Drawing.GraphicsUnit.Inch)
                labelHeight = System.Convert.ToSingle(this.nbHeight.Value);
            labelName = this.tbName.Text.Trim();
            if (cbPreset.SelectedIndex >= 0)
                labelFormat = ((DrawTools.LabelType)DrawTools.LabelType.List[cbPreset.SelectedIndex]).Clone();
            if (cbResolutionDim.SelectedIndex == 1)
                labelResolution = System.Convert.ToInt32(Math.Round(nbResolution.Value * 25.4m));
            else
                labelResolution = System.Convert.ToInt32(Math.Round(nbResolution.Value));
        }
        #endregion
        /// <summary>
        /// The skin+language initialization
        /// </summary>
        protected override void SkinInitialize()
        {
            // The base initialisation runs first; after it each label is passed through
            // ProcessedLabel.
            base.SkinInitialize();
            ProcessedLabel(lbHeight);
            ProcessedLabel(lbName);
            ProcessedLabel(lbPreset);
            ProcessedLabel(lbResolution);
            ProcessedLabel(lbWidth);
        }

        /// <summary>
        /// Width in inches as set by SaveChanges. It can also be assigned directly.
        /// </summary>
        public float LabelWidth
        {
            get { return labelWidth; }
            set { labelWidth = value; }
        }

        public float LabelHeight
        {
            get { return labelHeight; }
            set { labelHeight = value; }
        }
    }
}
