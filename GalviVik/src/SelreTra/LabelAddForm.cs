/*
 * A modal dialog that defines a new custom label type from a name, a width and height, four print
 * margins, two gaps and three print options. Execute shows the dialog and returns the LabelType
 * instance held by this form when the result is OK, or null otherwise. ValidateValues sets that
 * instance's name and rejects bad input, and SaveChanges copies the control values into it. The
 * returned object therefore holds what these overrides of BaseDialogForm stored before the dialog
 * closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DrawTools;

namespace GalviVik.SelreTra
{
    /// <summary>
    /// Summary description for LabelAddForm.
    /// </summary>
    public class LabelAddForm : BaseDialogForm
    {
        private System.Windows.Forms.GroupBox gbPrintMargins;
        private System.Windows.Forms.NumericUpDown nbBottom;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown nbRight;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown nbTop;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown nbLeft;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gbGaps;
        private System.Windows.Forms.NumericUpDown nbVertical;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown nbGorizontal;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lbLabelName;
        private System.Windows.Forms.TextBox tbLabelName;
        private System.Windows.Forms.GroupBox gbSize;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown nbHeight;
        private System.Windows.Forms.NumericUpDown nbWidth;
        private System.Windows.Forms.CheckBox cbLandscape;
        private System.Windows.Forms.CheckBox cbShowBorders;
        private System.Windows.Forms.CheckBox cbPrintMargins;

        private System.ComponentModel.IContainer components = null;

        // The new label type being defined
        LabelType newLabelType = new LabelType();

        /// <summary>
        /// Constructor
        /// </summary>
        public LabelAddForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.gbPrintMargins = new System.Windows.Forms.GroupBox();
            this.nbBottom = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.nbRight = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.nbTop = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.nbLeft = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.gbGaps = new System.Windows.Forms.GroupBox();
            this.nbVertical = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.nbGorizontal = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.lbLabelName = new System.Windows.Forms.Label();
            this.tbLabelName = new System.Windows.Forms.TextBox();
            this.gbSize = new System.Windows.Forms.GroupBox();
            this.nbHeight = new System.Windows.Forms.NumericUpDown();
            this.nbWidth = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cbLandscape = new System.Windows.Forms.CheckBox();
            this.cbShowBorders = new System.Windows.Forms.CheckBox();
            this.cbPrintMargins = new System.Windows.Forms.CheckBox();
            this.Layer22_CenterPanel.SuspendLayout();
            this.gbPrintMargins.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nbBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbLeft)).BeginInit();
            this.gbGaps.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nbVertical)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbGorizontal)).BeginInit();
            this.gbSize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nbHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // Layer22_CenterPanel
            // 
            this.Layer22_CenterPanel.Controls.Add(this.cbPrintMargins);
            this.Layer22_CenterPanel.Controls.Add(this.cbLandscape);
            this.Layer22_CenterPanel.Controls.Add(this.cbShowBorders);
            this.Layer22_CenterPanel.Controls.Add(this.gbPrintMargins);
            this.Layer22_CenterPanel.Controls.Add(this.gbGaps);
            this.Layer22_CenterPanel.Name = "Layer22_CenterPanel";
            this.Layer22_CenterPanel.Size = new System.Drawing.Size(368, 421);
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
            this.gbPrintMargins.Location = new System.Drawing.Point(25, 120);
            this.gbPrintMargins.Name = "gbPrintMargins";
            this.gbPrintMargins.Size = new System.Drawing.Size(184, 128);
            this.gbPrintMargins.TabIndex = 3;
            this.gbPrintMargins.TabStop = false;
            this.gbPrintMargins.Text = "Print Margins (Inch)";
            // 
            // nbBottom
            // 
            this.nbBottom.DecimalPlaces = 2;
            this.nbBottom.Location = new System.Drawing.Point(57, 96);
            this.nbBottom.Maximum = new System.Decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nbBottom.Name = "nbBottom";
            this.nbBottom.Size = new System.Drawing.Size(88, 20);
            this.nbBottom.TabIndex = 7;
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
            this.nbRight.Maximum = new System.Decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nbRight.Name = "nbRight";
            this.nbRight.Size = new System.Drawing.Size(88, 20);
            this.nbRight.TabIndex = 5;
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
            this.nbTop.Maximum = new System.Decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nbTop.Name = "nbTop";
            this.nbTop.Size = new System.Drawing.Size(88, 20);
            this.nbTop.TabIndex = 4;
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
            this.nbLeft.Maximum = new System.Decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nbLeft.Name = "nbLeft";
            this.nbLeft.Size = new System.Drawing.Size(88, 20);
            this.nbLeft.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Left";
            // 
            // gbGaps
            // 
            this.gbGaps.Controls.Add(this.nbVertical);
            this.gbGaps.Controls.Add(this.label6);
            this.gbGaps.Controls.Add(this.nbGorizontal);
            this.gbGaps.Controls.Add(this.label7);
            this.gbGaps.Location = new System.Drawing.Point(25, 250);
            this.gbGaps.Name = "gbGaps";
            this.gbGaps.Size = new System.Drawing.Size(184, 80);
            this.gbGaps.TabIndex = 8;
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
            this.nbGorizontal.TabIndex = 9;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(16, 24);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 16);
            this.label7.TabIndex = 4;
            this.label7.Text = "Horizontal";
            // 
            // lbLabelName
            // 
            this.lbLabelName.AutoSize = true;
            this.lbLabelName.Location = new System.Drawing.Point(32, 16);
            this.lbLabelName.Name = "lbLabelName";
            this.lbLabelName.Size = new System.Drawing.Size(65, 16);
            this.lbLabelName.TabIndex = 205;
            this.lbLabelName.Text = "Label Name";
            // 
            // tbLabelName
            // 
            this.tbLabelName.Location = new System.Drawing.Point(104, 16);
            this.tbLabelName.Name = "tbLabelName";
            this.tbLabelName.Size = new System.Drawing.Size(160, 20);
            this.tbLabelName.TabIndex = 0;
            this.tbLabelName.Text = "";
            // 
            // gbSize
            // 
            this.gbSize.Controls.Add(this.nbHeight);
            this.gbSize.Controls.Add(this.nbWidth);
            this.gbSize.Controls.Add(this.label8);
            this.gbSize.Controls.Add(this.label5);
            this.gbSize.Location = new System.Drawing.Point(35, 50);
            this.gbSize.Name = "gbSize";
            this.gbSize.Size = new System.Drawing.Size(186, 78);
            this.gbSize.TabIndex = 1;
            this.gbSize.TabStop = false;
            this.gbSize.Text = "Size (Inch)";
            // 
            // nbHeight
            // 
            this.nbHeight.DecimalPlaces = 2;
            this.nbHeight.Location = new System.Drawing.Point(58, 46);
            this.nbHeight.Maximum = new System.Decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nbHeight.Name = "nbHeight";
            this.nbHeight.Size = new System.Drawing.Size(88, 20);
            this.nbHeight.TabIndex = 2;
            // 
            // nbWidth
            // 
            this.nbWidth.DecimalPlaces = 2;
            this.nbWidth.Location = new System.Drawing.Point(58, 22);
            this.nbWidth.Maximum = new System.Decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nbWidth.Name = "nbWidth";
            this.nbWidth.Size = new System.Drawing.Size(88, 20);
            this.nbWidth.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(14, 49);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(37, 16);
            this.label8.TabIndex = 1;
            this.label8.Text = "Height";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(33, 16);
            this.label5.TabIndex = 0;
            this.label5.Text = "Width";
            // 
            // cbLandscape
            // 
            this.cbLandscape.Location = new System.Drawing.Point(32, 368);
            this.cbLandscape.Name = "cbLandscape";
            this.cbLandscape.Size = new System.Drawing.Size(136, 24);
            this.cbLandscape.TabIndex = 14;
            this.cbLandscape.Text = "Landscape";
            // 
            // cbShowBorders
            // 
            this.cbShowBorders.Location = new System.Drawing.Point(32, 336);
            this.cbShowBorders.Name = "cbShowBorders";
            this.cbShowBorders.Size = new System.Drawing.Size(136, 24);
            this.cbShowBorders.TabIndex = 13;
            this.cbShowBorders.Text = "Print label borders";
            // 
            // cbPrintMargins
            // 
            this.cbPrintMargins.Location = new System.Drawing.Point(32, 400);
            this.cbPrintMargins.Name = "cbPrintMargins";
            this.cbPrintMargins.Size = new System.Drawing.Size(136, 24);
            this.cbPrintMargins.TabIndex = 15;
            this.cbPrintMargins.Text = "Print margins";
            // 
            // LabelAddForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(378, 437);
            this.Controls.Add(this.gbSize);
            this.Controls.Add(this.tbLabelName);
            this.Controls.Add(this.lbLabelName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "LabelAddForm";
            this.Text = "Add custom label";
            this.Controls.SetChildIndex(this.lbLabelName, 0);
            this.Controls.SetChildIndex(this.tbLabelName, 0);
            this.Controls.SetChildIndex(this.gbSize, 0);
            this.Layer22_CenterPanel.ResumeLayout(false);
            this.gbPrintMargins.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nbBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbLeft)).EndInit();
            this.gbGaps.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nbVertical)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbGorizontal)).EndInit();
            this.gbSize.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nbHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbWidth)).EndInit();
            this.ResumeLayout(false);

        }

        //==============
        protected override void SaveChanges()
        {
            // Update settings to label (validated) 
            newLabelType.PrintMargins.Top = Convert.ToInt32(nbTop.Value * 100);
            // Margins are stored as whole hundredths of an inch, so 0.75 inch becomes 75. The
            // boxes allow two decimals, so the product is already a whole number.
            newLabelType.PrintMargins.Bottom = Convert.ToInt32(nbBottom.Value * 100);
            newLabelType.PrintMargins.Left = Convert.ToInt32(nbLeft.Value * 100);
            newLabelType.PrintMargins.Right = Convert.ToInt32(nbRight.Value * 100);
            // Gaps and size stay in inches as floats, unlike the margins. The gap boxes set no
            // Maximum, so they are capped at the NumericUpDown default of 100, while the other
            // boxes allow up to 1000.
            newLabelType.VerticalGap = Convert.ToSingle(nbVertical.Value);
            newLabelType.GorizontalGap = Convert.ToSingle(nbGorizontal.Value);
            // The label rectangle always starts at 0,0. A 2.5 by 1 inch entry gives width 2.5 and
            // height 1.
            newLabelType.Rect = new RectangleF(0, 0,Convert.ToSingle(nbWidth.Value),Convert.ToSingle(nbHeight.Value));
            newLabelType.Landscape = cbLandscape.Checked;
            newLabelType.IsPrintLabelBorder = cbShowBorders.Checked;
            newLabelType.IsPrintMargins = cbPrintMargins.Checked;
        }

        //==============
        public LabelType Execute()
        {
            // Execute dialog; if "OK" is returned
            // then return the new label type
            this.StartPosition = FormStartPosition.CenterParent;
            // The same newLabelType instance is returned, so it holds whatever ValidateValues and
            // SaveChanges stored in it.
            if (this.ShowDialog() == DialogResult.OK)
            {
                return newLabelType;
            }
            else
                return null;
        }

        //==============
        protected override bool ValidateValues()
        {
            // Validate data entry here
            newLabelType.Name = tbLabelName.Text;
            // The name is assigned before this check, so a rejected name stays on newLabelType. A
            // name made only of spaces is rejected.
            if (newLabelType.Name.Trim() == "")
            {
                MessageBox.Show("Please enter a label name");
                return false;
            }
            // The check uses "less than", so a width exactly equal to MinWidth is accepted. The
            // same holds for the height check below.
            if (nbWidth.Value < Convert.ToDecimal(GraphicsList.MinWidth))
            {
                MessageBox.Show("Please enter a label width > " + GraphicsList.MinWidth.ToString());
                return false;
            }
            // The duplicate-name check runs only after both size checks pass, because it is
            // chained with else-if to the height check.
            if (nbHeight.Value < Convert.ToDecimal(GraphicsList.MinHeight))
            {
                MessageBox.Show("Please enter a label height > " + GraphicsList.MinHeight.ToString());
                return false;
            }
            else if (newLabelType.IsSameNameExists("",newLabelType.Name))
            {
                MessageBox.Show("The label name is already exists");
                return false;
            }

            // Returning true lets the dialog go on to SaveChanges.
            return true;
        }

        /// <summary>
        /// Only the labels, group boxes and check boxes get the base default color. The numeric
        /// boxes, the name text box, label5 and label8 keep their own colors.
        /// </summary>
        protected override void SetBackColor()
        {
            // Set all the control backcolor
            label1.BackColor = base.GetDefaultBackColor();
            label2.BackColor = base.GetDefaultBackColor();
            label3.BackColor = base.GetDefaultBackColor();
            label4.BackColor = base.GetDefaultBackColor();
            label6.BackColor = base.GetDefaultBackColor();
            label7.BackColor = base.GetDefaultBackColor();
            lbLabelName.BackColor = base.GetDefaultBackColor();
            gbGaps.BackColor = base.GetDefaultBackColor();
            gbPrintMargins.BackColor = base.GetDefaultBackColor();
            gbSize.BackColor = base.GetDefaultBackColor();
            cbShowBorders.BackColor = base.GetDefaultBackColor();
            cbPrintMargins.BackColor = base.GetDefaultBackColor();
            cbLandscape.BackColor = base.GetDefaultBackColor();
        }
    }
}
