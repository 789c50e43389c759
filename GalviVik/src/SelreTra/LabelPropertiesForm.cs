/*
 * A Windows Forms dialog for editing the label format held by a DrawArea's GraphicsList: print
 * margins, gaps, border, margin and landscape flags, label type, size and print resolution.
 * Execute stores the DrawArea, LoadDetails fills the controls from the current format, and
 * SaveChanges writes a fresh format back, cloned from the selected label type and then overwritten
 * with the control values. The inLoading flag is shared by the loaders and the change handlers, so
 * that programmatic changes to combos and numbers do not set off unit conversions. Width, height
 * and resolution can be shown in inches or millimetres and are converted when the unit combo
 * changes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DrawTools;
using System.Drawing.Printing;

namespace GalviVik.SelreTra
{
    public class LabelPropertiesForm : BaseDialogForm
    {
        #region Controls
        private GroupBox gbGaps;
        private NumericUpDown nbVertical;
        private Label label6;
        private NumericUpDown nbGorizontal;
        private Label label7;
        private ComboBox cbLabelTypes;
        private Label label5;
        private GroupBox gbPrintMargins;
        private NumericUpDown nbBottom;
        private Label label4;
        private NumericUpDown nbRight;
        private Label label3;
        private NumericUpDown nbTop;
        private Label label2;
        private NumericUpDown nbLeft;
        private Label label1;
        private CheckBox cbShowBorders;
        private ComboBox cbResolutionDim;
        private Label lbResolution;
        private NumericUpDown nbResolution;
        private NumericUpDown nbHeight;
        private NumericUpDown nbWidth;
        private ComboBox cbHeightDim;
        private ComboBox cbWidthDim;
        private Label lbHeight;
        private Label lbWidth;
        #endregion Controls
        #region Variables
        /// <summary>
        /// Set by Execute before LoadDetails runs; EditLabel, LoadDetails and SaveChanges all read
        /// or write through it.
        /// </summary>
        private DrawArea drawArea;
        private string PixelsOnInch = "pixels/inch";
        private string PixelsOnMillimeter = "pixels/millimeter";
        /// <summary>
        /// True until LoadDetails finishes, and set again while handlers fill controls, so that
        /// SelectedIndexChanged events fired by those writes return early.
        /// </summary>
        private bool inLoading = true;
        /// <summary>
        /// Millimetres per inch inverted, about 0.03937; RecalcResolution multiplies or divides by
        /// it.
        /// </summary>
        protected Decimal InchConst = Convert.ToDecimal(1 / 25.4);
        /// <summary>
        /// Index of the resolution unit at the moment the drop-down opened; -1 until it is first
        /// opened.
        /// </summary>
        private int OldResolutionDim = -1;
        /// <summary>
        /// Unit shown before the user opened the height or width drop-down, so that reselecting the
        /// same unit causes no conversion.
        /// </summary>
        private GraphicsUnit OldHeightDim = GraphicsUnit.Inch;
        private GraphicsUnit OldWidthDim = GraphicsUnit.Inch;
        private CheckBox cbLandscape;
        private CheckBox cbPrintMargins;
        private System.ComponentModel.IContainer components = null;
        #endregion Variables
        #region Properties
        public LabelType EditLabel
        {
            get { return drawArea.GraphicsList.Format; }
        }
        #endregion Properties
        public LabelPropertiesForm()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.gbGaps = new System.Windows.Forms.GroupBox();
            this.nbVertical = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.nbGorizontal = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.cbLabelTypes = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.gbPrintMargins = new System.Windows.Forms.GroupBox();
            this.nbBottom = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.nbRight = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.nbTop = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.nbLeft = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.cbShowBorders = new System.Windows.Forms.CheckBox();
            this.cbResolutionDim = new System.Windows.Forms.ComboBox();
            this.lbResolution = new System.Windows.Forms.Label();
            this.nbResolution = new System.Windows.Forms.NumericUpDown();
            this.nbHeight = new System.Windows.Forms.NumericUpDown();
            this.nbWidth = new System.Windows.Forms.NumericUpDown();
            this.cbHeightDim = new System.Windows.Forms.ComboBox();
            this.cbWidthDim = new System.Windows.Forms.ComboBox();
            this.lbHeight = new System.Windows.Forms.Label();
            this.lbWidth = new System.Windows.Forms.Label();
            this.cbLandscape = new System.Windows.Forms.CheckBox();
            this.cbPrintMargins = new System.Windows.Forms.CheckBox();
            this.Layer22_CenterPanel.SuspendLayout();
            this.gbGaps.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nbVertical)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbGorizontal)).BeginInit();
            this.gbPrintMargins.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nbBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbResolution)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // Layer22_CenterPanel
            // 
            this.Layer22_CenterPanel.Controls.Add(this.cbPrintMargins);
            this.Layer22_CenterPanel.Controls.Add(this.cbLandscape);
            this.Layer22_CenterPanel.Controls.Add(this.nbHeight);
            this.Layer22_CenterPanel.Controls.Add(this.nbWidth);
            this.Layer22_CenterPanel.Controls.Add(this.cbHeightDim);
            this.Layer22_CenterPanel.Controls.Add(this.cbWidthDim);
            this.Layer22_CenterPanel.Controls.Add(this.lbHeight);
            this.Layer22_CenterPanel.Controls.Add(this.lbWidth);
            this.Layer22_CenterPanel.Controls.Add(this.nbResolution);
            this.Layer22_CenterPanel.Controls.Add(this.cbResolutionDim);
            this.Layer22_CenterPanel.Controls.Add(this.lbResolution);
            this.Layer22_CenterPanel.Controls.Add(this.gbGaps);
            this.Layer22_CenterPanel.Controls.Add(this.cbLabelTypes);
            this.Layer22_CenterPanel.Controls.Add(this.label5);
            this.Layer22_CenterPanel.Controls.Add(this.gbPrintMargins);
            this.Layer22_CenterPanel.Name = "Layer22_CenterPanel";
            this.Layer22_CenterPanel.Size = new System.Drawing.Size(416, 333);
            // 
            // gbGaps
            // 
            this.gbGaps.Controls.Add(this.nbVertical);
            this.gbGaps.Controls.Add(this.label6);
            this.gbGaps.Controls.Add(this.nbGorizontal);
            this.gbGaps.Controls.Add(this.label7);
            this.gbGaps.Location = new System.Drawing.Point(230, 80);
            this.gbGaps.Name = "gbGaps";
            this.gbGaps.Size = new System.Drawing.Size(184, 80);
            this.gbGaps.TabIndex = 10;
            this.gbGaps.TabStop = false;
            this.gbGaps.Text = "Gaps (Inch)";
            // 
            // nbVertical
            // 
            this.nbVertical.DecimalPlaces = 2;
            this.nbVertical.Location = new System.Drawing.Point(80, 48);
            this.nbVertical.Name = "nbVertical";
            this.nbVertical.Size = new System.Drawing.Size(88, 20);
            this.nbVertical.TabIndex = 11;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(16, 48);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(48, 16);
            this.label6.TabIndex = 6;
            this.label6.Text = "Vertical";
            // 
            // nbGorizontal
            // 
            this.nbGorizontal.DecimalPlaces = 2;
            this.nbGorizontal.Location = new System.Drawing.Point(80, 24);
            this.nbGorizontal.Name = "nbGorizontal";
            this.nbGorizontal.Size = new System.Drawing.Size(88, 20);
            this.nbGorizontal.TabIndex = 10;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(16, 24);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 16);
            this.label7.TabIndex = 4;
            this.label7.Text = "Horizontal";
            // 
            // cbLabelTypes
            // 
            this.cbLabelTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLabelTypes.Location = new System.Drawing.Point(12, 40);
            this.cbLabelTypes.Name = "cbLabelTypes";
            this.cbLabelTypes.Size = new System.Drawing.Size(221, 21);
            this.cbLabelTypes.TabIndex = 5;
            this.cbLabelTypes.SelectedIndexChanged += new System.EventHandler(this.cbLabelTypes_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(12, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 16);
            this.label5.TabIndex = 207;
            this.label5.Text = "Type of Label";
            // 
            // gbPrintMargins
            // 
            this.gbPrintMargins.Controls.Add(this.nbBottom);
            this.gbPrintMargins.Controls.Add(this.label4);
            this.gbPrintMargins.Controls.Add(this.nbRight);
            this.gbPrintMargins.Controls.Add(this.label3);
            this.gbPrintMargins.Controls.Add(this.nbTop);
            this.gbPrintMargins.Controls.Add(this.label2);
            this.gbPrintMargins.Controls.Add(this.nbLeft);
            this.gbPrintMargins.Controls.Add(this.label1);
            this.gbPrintMargins.Location = new System.Drawing.Point(12, 80);
            this.gbPrintMargins.Name = "gbPrintMargins";
            this.gbPrintMargins.Size = new System.Drawing.Size(210, 150);
            this.gbPrintMargins.TabIndex = 5;
            this.gbPrintMargins.TabStop = false;
            this.gbPrintMargins.Text = "Print Margins (Inch)";
            // 
            // nbBottom
            // 
            this.nbBottom.DecimalPlaces = 2;
            this.nbBottom.Location = new System.Drawing.Point(56, 96);
            this.nbBottom.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nbBottom.Name = "nbBottom";
            this.nbBottom.Size = new System.Drawing.Size(88, 20);
            this.nbBottom.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 96);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 16);
            this.label4.TabIndex = 6;
            this.label4.Text = "Bottom";
            // 
            // nbRight
            // 
            this.nbRight.DecimalPlaces = 2;
            this.nbRight.Location = new System.Drawing.Point(57, 72);
            this.nbRight.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nbRight.Name = "nbRight";
            this.nbRight.Size = new System.Drawing.Size(88, 20);
            this.nbRight.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "Right";
            // 
            // nbTop
            // 
            this.nbTop.DecimalPlaces = 2;
            this.nbTop.Location = new System.Drawing.Point(57, 48);
            this.nbTop.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nbTop.Name = "nbTop";
            this.nbTop.Size = new System.Drawing.Size(88, 20);
            this.nbTop.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "Top";
            // 
            // nbLeft
            // 
            this.nbLeft.DecimalPlaces = 2;
            this.nbLeft.Location = new System.Drawing.Point(57, 24);
            this.nbLeft.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nbLeft.Name = "nbLeft";
            this.nbLeft.Size = new System.Drawing.Size(88, 20);
            this.nbLeft.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Left";
            // 
            // cbShowBorders
            // 
            this.cbShowBorders.Location = new System.Drawing.Point(245, 168);
            this.cbShowBorders.Name = "cbShowBorders";
            this.cbShowBorders.Size = new System.Drawing.Size(136, 24);
            this.cbShowBorders.TabIndex = 12;
            this.cbShowBorders.Text = "Print label borders";
            // 
            // cbResolutionDim
            // 
            this.cbResolutionDim.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbResolutionDim.Location = new System.Drawing.Point(190, 280);
            this.cbResolutionDim.Name = "cbResolutionDim";
            this.cbResolutionDim.Size = new System.Drawing.Size(105, 21);
            this.cbResolutionDim.TabIndex = 19;
            this.cbResolutionDim.DropDown += new System.EventHandler(this.cbResolutionDim_DropDown);
            this.cbResolutionDim.SelectedIndexChanged += new System.EventHandler(this.cbResolutionDim_SelectedIndexChanged);
            // 
            // lbResolution
            // 
            this.lbResolution.Location = new System.Drawing.Point(30, 280);
            this.lbResolution.Name = "lbResolution";
            this.lbResolution.Size = new System.Drawing.Size(63, 23);
            this.lbResolution.TabIndex = 206;
            this.lbResolution.Text = "Resolution";
            // 
            // nbResolution
            // 
            this.nbResolution.DecimalPlaces = 3;
            this.nbResolution.Location = new System.Drawing.Point(100, 280);
            this.nbResolution.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.nbResolution.Name = "nbResolution";
            this.nbResolution.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nbResolution.Size = new System.Drawing.Size(72, 20);
            this.nbResolution.TabIndex = 16;
            this.nbResolution.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // nbHeight
            // 
            this.nbHeight.DecimalPlaces = 3;
            this.nbHeight.Location = new System.Drawing.Point(100, 258);
            this.nbHeight.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.nbHeight.Name = "nbHeight";
            this.nbHeight.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nbHeight.Size = new System.Drawing.Size(72, 20);
            this.nbHeight.TabIndex = 15;
            // 
            // nbWidth
            // 
            this.nbWidth.DecimalPlaces = 3;
            this.nbWidth.Location = new System.Drawing.Point(100, 234);
            this.nbWidth.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.nbWidth.Name = "nbWidth";
            this.nbWidth.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nbWidth.Size = new System.Drawing.Size(72, 20);
            this.nbWidth.TabIndex = 14;
            // 
            // cbHeightDim
            // 
            this.cbHeightDim.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbHeightDim.Location = new System.Drawing.Point(190, 258);
            this.cbHeightDim.Name = "cbHeightDim";
            this.cbHeightDim.Size = new System.Drawing.Size(105, 21);
            this.cbHeightDim.TabIndex = 18;
            this.cbHeightDim.DropDown += new System.EventHandler(this.cbHeightDim_DropDown);
            this.cbHeightDim.SelectedValueChanged += new System.EventHandler(this.cbHeightDim_SelectedValueChanged);
            // 
            // cbWidthDim
            // 
            this.cbWidthDim.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWidthDim.Location = new System.Drawing.Point(190, 234);
            this.cbWidthDim.Name = "cbWidthDim";
            this.cbWidthDim.Size = new System.Drawing.Size(105, 21);
            this.cbWidthDim.TabIndex = 17;
            this.cbWidthDim.DropDown += new System.EventHandler(this.cbWidthDim_DropDown);
            this.cbWidthDim.SelectedValueChanged += new System.EventHandler(this.cbWidthDim_SelectedValueChanged);
            // 
            // lbHeight
            // 
            this.lbHeight.AutoSize = true;
            this.lbHeight.Location = new System.Drawing.Point(30, 258);
            this.lbHeight.Name = "lbHeight";
            this.lbHeight.Size = new System.Drawing.Size(37, 16);
            this.lbHeight.TabIndex = 207;
            this.lbHeight.Text = "Height";
            // 
            // lbWidth
            // 
            this.lbWidth.AutoSize = true;
            this.lbWidth.Location = new System.Drawing.Point(30, 234);
            this.lbWidth.Name = "lbWidth";
            this.lbWidth.Size = new System.Drawing.Size(33, 16);
            this.lbWidth.TabIndex = 206;
            this.lbWidth.Text = "Width";
            // 
            // cbLandscape
            // 
            this.cbLandscape.Location = new System.Drawing.Point(235, 184);
            this.cbLandscape.Name = "cbLandscape";
            this.cbLandscape.Size = new System.Drawing.Size(136, 24);
            this.cbLandscape.TabIndex = 13;
            this.cbLandscape.Text = "Landscape";
            // 
            // cbPrintMargins
            // 
            this.cbPrintMargins.Location = new System.Drawing.Point(235, 208);
            this.cbPrintMargins.Name = "cbPrintMargins";
            this.cbPrintMargins.Size = new System.Drawing.Size(136, 24);
            this.cbPrintMargins.TabIndex = 13;
            this.cbPrintMargins.Text = "Print margins";
            // 
            // LabelPropertiesForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(426, 349);
            this.Controls.Add(this.cbShowBorders);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "LabelPropertiesForm";
            this.Text = "Label Properties";
            this.Controls.SetChildIndex(this.cbShowBorders, 0);
            this.Layer22_CenterPanel.ResumeLayout(false);
            this.gbGaps.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nbVertical)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbGorizontal)).EndInit();
            this.gbPrintMargins.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nbBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbResolution)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbWidth)).EndInit();
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Adds every LabelType name in list order, so a combo index equals the LabelType.List
        /// index, and selects the entry whose name matches the current format. If no name matches,
        /// entry 0 is selected; if several match, the last one wins.
        /// </summary>
        private void FillLabelTypes()
        {
            int i = 0;
            for (int k = 0; k < LabelType.List.Count; k++)
            {
                if (((LabelType)LabelType.List[k]).Name == this.EditLabel.Name)
                    i = k;
                this.cbLabelTypes.Items.Add(((LabelType)LabelType.List[k]).Name);
            }
            cbLabelTypes.SelectedIndex = i;
        }
        protected override void SetBackColor()
        {
            label1.BackColor = GetDefaultBackColor();
            label2.BackColor = GetDefaultBackColor();
            label3.BackColor = GetDefaultBackColor();
            label4.BackColor = GetDefaultBackColor();
            label5.BackColor = GetDefaultBackColor();
            label6.BackColor = GetDefaultBackColor();
            label7.BackColor = GetDefaultBackColor();
            gbGaps.BackColor = GetDefaultBackColor();
            gbPrintMargins.BackColor = GetDefaultBackColor();
            cbShowBorders.BackColor = GetDefaultBackColor();
            cbPrintMargins.BackColor = GetDefaultBackColor();
            cbLandscape.BackColor = GetDefaultBackColor();
            lbResolution.BackColor = GetDefaultBackColor();
            lbWidth.BackColor = GetDefaultBackColor();
            lbHeight.BackColor = GetDefaultBackColor();
        }
        protected override void LoadDetails()
        {
            SetBackColor();
            // Margins are stored as integers and shown as inches with two decimals; for example, a
            // stored 25 shows as 0.25.
            nbBottom.Value = Math.Round(Convert.ToDecimal(this.EditLabel.PrintMargins.Bottom) / 100, 2);
            nbTop.Value = Math.Round(Convert.ToDecimal(this.EditLabel.PrintMargins.Top) / 100, 2);
            nbLeft.Value = Math.Round(Convert.ToDecimal(this.EditLabel.PrintMargins.Left) / 100, 2);
            nbRight.Value = Math.Round(Convert.ToDecimal(this.EditLabel.PrintMargins.Right) / 100, 2);
            nbVertical.Value = Convert.ToDecimal(this.EditLabel.VerticalGap);
            nbGorizontal.Value = Convert.ToDecimal(this.EditLabel.GorizontalGap);
            cbShowBorders.Checked = this.EditLabel.IsPrintLabelBorder;
            cbPrintMargins.Checked = this.EditLabel.IsPrintMargins;
            cbLandscape.Checked = this.EditLabel.Landscape;

            // Setting SelectedIndex here fires cbLabelTypes_SelectedIndexChanged, but inLoading is
            // still true, so the loaded margins are not overwritten by the type's defaults.
            FillLabelTypes();

            cbHeightDim.Items.Add(GraphicsUnit.Inch);
            cbHeightDim.Items.Add(GraphicsUnit.Millimeter);
            // Both size units start as Inch, and Rect is loaded unconverted to match, because
            // SaveChanges stores Rect in inches.
            cbHeightDim.SelectedIndex = 0;
            cbWidthDim.Items.Add(GraphicsUnit.Inch);
            cbWidthDim.Items.Add(GraphicsUnit.Millimeter);
            cbWidthDim.SelectedIndex = 0;
            cbResolutionDim.Items.Add(PixelsOnInch);
            cbResolutionDim.Items.Add(PixelsOnMillimeter);
            cbResolutionDim.SelectedIndex = 0;
            nbResolution.Value = drawArea.GraphicsList.Resolution;
            nbWidth.Value = Convert.ToDecimal(this.EditLabel.Rect.Width);
            nbHeight.Value = Convert.ToDecimal(this.EditLabel.Rect.Height);
            // Cleared only after every control is filled, so later user edits trigger conversions.
            inLoading = false;
        }

        /// <summary>
        /// Replaces the format with a clone of the selected label type, so any property not set
        /// below comes from that type rather than from the previous format.
        /// </summary>
        protected override void SaveChanges()
        {
            drawArea.GraphicsList.Format = LabelType.GetLabel(cbLabelTypes.Items[cbLabelTypes.SelectedIndex].ToString()).Clone();
            // Inverse of LoadDetails: 0.25 inch becomes 25.
            drawArea.GraphicsList.Format.PrintMargins.Top = Convert.ToInt32(nbTop.Value * 100);
            drawArea.GraphicsList.Format.PrintMargins.Bottom = Convert.ToInt32(nbBottom.Value * 100);
            drawArea.GraphicsList.Format.PrintMargins.Left = Convert.ToInt32(nbLeft.Value * 100);
            drawArea.GraphicsList.Format.PrintMargins.Right = Convert.ToInt32(nbRight.Value * 100);
            drawArea.GraphicsList.Format.VerticalGap = Convert.ToSingle(this.nbVertical.Value);
            drawArea.GraphicsList.Format.GorizontalGap = Convert.ToSingle(this.nbGorizontal.Value);
            drawArea.GraphicsList.Format.IsPrintLabelBorder = cbShowBorders.Checked;
            drawArea.GraphicsList.Format.IsPrintMargins = cbPrintMargins.Checked;
            drawArea.GraphicsList.Format.Landscape = cbLandscape.Checked;

            float w, h;

            // Only the width unit combo decides the conversion; for example, 50.8 mm becomes 2
            // inches.
            if ((GraphicsUnit)cbWidthDim.SelectedItem == GraphicsUnit.Millimeter)
            {
                w = Convert.ToSingle(nbWidth.Value) / 25.4f;
                h = Convert.ToSingle(nbHeight.Value) / 25.4f;
            }
            else
            {
                w = Convert.ToSingle(nbWidth.Value);
                h = Convert.ToSingle(nbHeight.Value);
            }
            drawArea.GraphicsList.Format.Rect = new RectangleF(0, 0, w, h);
            // Resolution is stored per inch: 8 pixels/millimetre times 25.4 gives 203.2, which is
            // rounded to 203.
            if (cbResolutionDim.SelectedIndex == 1) 
                drawArea.GraphicsList.Resolution = Convert.ToInt32(Math.Round(nbResolution.Value * Convert.ToDecimal(25.4)));
            else 
                drawArea.GraphicsList.Resolution = Convert.ToInt32(Math.Round(nbResolution.Value));
        }

        /// <summary>
        /// The DrawArea is assigned before LoadDetails because EditLabel reads its format. The
        /// method returns true only when the dialog closes with OK.
        /// </summary>
        public bool Execute(DrawArea adrawArea)
        {
            drawArea = adrawArea;
            StartPosition = FormStartPosition.CenterScreen;
            LoadDetails();
            if (ShowDialog() == DialogResult.OK) return true;
            else return false;
        }

        protected override void SetButtonPosition()
        {
            // Places OK 70 pixels in from the form's right edge and puts Cancel directly below it
            // with a 10-pixel gap.
            BtnOk.Left = Width  - 70 - BtnOk.Width;
            BtnOk.Top = 10;
            BtnCancel.Left = BtnOk.Left;
            BtnCancel.Top = 10 + BtnOk.Height + 10;
        }

        /// <summary>
        /// Maps a resolution combo index to a unit; any index other than 1, including -1, gives
        /// Inch.
        /// </summary>
        private GraphicsUnit GetGraphicUnitRes(int index)
        {
            switch (index)
            {
                case 0: return GraphicsUnit.Inch;
                case 1: return GraphicsUnit.Millimeter;
                default: return GraphicsUnit.Inch;
            }
        }

        private void cbResolutionDim_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the conversion while loading, when the value is zero, or when the index equals
            // the one recorded as the drop-down opened.
            if (inLoading || nbResolution.Value == new Decimal(0) || cbResolutionDim.SelectedIndex == OldResolutionDim)
                return;

            nbResolution.Value = RecalcResolution(GetGraphicUnitRes(cbResolutionDim.SelectedIndex), nbResolution.Value);
        }

        /// <summary>
        /// Converts a resolution to the new unit: switching to Inch multiplies by 25.4 (8 becomes
        /// 203.2), and switching to Millimeter multiplies by about 0.03937 (300 becomes about
        /// 11.811). Other units give 0.
        /// </summary>
        public decimal RecalcResolution(GraphicsUnit aNewType, decimal aOldValue)
        {
            switch (aNewType) 
            {
                case GraphicsUnit.Inch: return aOldValue / InchConst;
                case GraphicsUnit.Millimeter: return aOldValue * InchConst;
                default: return 0;
            }
        }

        private void cbResolutionDim_DropDown(object sender, EventArgs e)
        {
            OldResolutionDim = cbResolutionDim.SelectedIndex;
        }

        private void cbWidthDim_DropDown(object sender, EventArgs e)
        {
            try
            {
                // Unboxing a null SelectedItem throws, so the catch falls back to Inch.
                OldWidthDim = (GraphicsUnit)cbWidthDim.SelectedItem;
            }
            catch
            {
                OldWidthDim = GraphicsUnit.Inch;
            }
        }

        private void cbHeightDim_DropDown(object sender, EventArgs e)
        {
            try
            {
                OldHeightDim = (GraphicsUnit)cbHeightDim.SelectedItem;
            }
            catch
            {
                OldHeightDim = GraphicsUnit.Inch;
            }
        }

        /// <summary>
        /// Writes converted values back with inLoading set, so the index changes do not re-enter
        /// the conversion handlers. The finally block clears the flag even if a value exceeds a
        /// control's Maximum and the assignment throws.
        /// </summary>
        private void SetResultValues(NewFileForm.DimensionValues aValues)
        {
            inLoading = true;
            try
            {
                nbWidth.Value = aValues.Width;
                nbHeight.Value = aValues.Height;
                cbWidthDim.SelectedIndex = cbWidthDim.Items.IndexOf(aValues.DimWidth);
                cbHeightDim.SelectedIndex = cbHeightDim.Items.IndexOf(aValues.DimHeight);
                // Records the new units as the baseline for the next comparison.
                OldWidthDim = aValues.DimWidth;
                OldHeightDim = aValues.DimHeight;
            }
            finally
            {
                inLoading = false;
            }
        }

        private void cbWidthDim_SelectedValueChanged(object sender, EventArgs e)
        {
            // Does nothing while loading or when the selected unit equals the one recorded before
            // the drop-down opened.
            if (inLoading || (GraphicsUnit)cbWidthDim.SelectedItem == OldWidthDim)
                return;

            // Packs the current numbers and the selected units, and the NewFileForm helper returns
            // the converted dimensions.
            NewFileForm.DimensionValues v = new NewFileForm.DimensionValues(nbWidth.Value, nbHeight.Value, (GraphicsUnit)cbWidthDim.SelectedItem, (GraphicsUnit)cbHeightDim.SelectedItem);
            NewFileForm.DimensionValues r = NewFileForm.RecalcWhenWidthDim((GraphicsUnit)cbWidthDim.SelectedItem, v);
            this.SetResultValues(r);
        }

        private void cbHeightDim_SelectedValueChanged(object sender, EventArgs e)
        {
            if (inLoading || (GraphicsUnit)cbHeightDim.SelectedItem == OldHeightDim)
                return;

            // The height unit passed in is OldHeightDim, the unit the current numbers were entered
            // in, while the target unit is passed separately.
            NewFileForm.DimensionValues v = new NewFileForm.DimensionValues(nbWidth.Value, nbHeight.Value, (GraphicsUnit)cbWidthDim.SelectedItem, OldHeightDim);
            NewFileForm.DimensionValues r = NewFileForm.RecalcWhenHeightDim((GraphicsUnit)cbHeightDim.SelectedItem, v);
            this.SetResultValues(r);
        }

        protected override bool ValidateValues()
        {
            // Compares the raw numbers against the GraphicsList minimums, whatever unit is
            // selected.
            if (nbWidth.Value < Convert.ToDecimal(GraphicsList.MinWidth)) 
            {
                MessageBox.Show("Please enter a label width > " + GraphicsList.MinWidth.ToString());
                return false;
            }
            else if (nbHeight.Value < Convert.ToDecimal(GraphicsList.MinHeight))
            {
                MessageBox.Show("Please enter a label height > " + GraphicsList.MinHeight.ToString());
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Loads the chosen type's size, unit, margins and gaps into the controls; the combo index
        /// is used directly as a LabelType.List index because FillLabelTypes added the names in
        /// list order.
        /// </summary>
        private void cbLabelTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (inLoading) return;
            if (this.cbLabelTypes.SelectedIndex > -1)
            {
                // Initial page setup inLoading = true to prevent calculations to dimentions on this 
                inLoading = true;
                LabelType label = (LabelType)LabelType.List[cbLabelTypes.SelectedIndex];
                this.nbWidth.Value = Convert.ToDecimal(label.Rect.Width);
                this.nbHeight.Value = Convert.ToDecimal(label.Rect.Height);
                // If the type's Unit is not among the combo items, IndexOf returns -1 and the
                // selection is cleared.
                this.cbWidthDim.SelectedIndex = this.cbWidthDim.Items.IndexOf(label.Unit);
                this.cbHeightDim.SelectedIndex = this.cbHeightDim.Items.IndexOf(label.Unit);
                // Keeps the baseline units in step with the combos, so the next user unit change
                // converts from the type's unit.
                OldWidthDim = OldHeightDim = label.Unit;
                this.nbLeft.Value = Math.Round(Convert.ToDecimal(label.PrintMargins.Left) / 100, 2);
                this.nbTop.Value = Math.Round(Convert.ToDecimal(label.PrintMargins.Top) / 100, 2);
                this.nbRight.Value = Math.Round(Convert.ToDecimal(label.PrintMargins.Right) / 100, 2);
                this.nbBottom.Value = Math.Round(Convert.ToDecimal(label.PrintMargins.Bottom) / 100, 2);

                this.nbVertical.Value = Convert.ToDecimal(label.VerticalGap);
                this.nbGorizontal.Value = Convert.ToDecimal(label.GorizontalGap);
                this.inLoading = false;
            }
        }
    }
}
