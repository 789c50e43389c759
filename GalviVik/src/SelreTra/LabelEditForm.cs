/*
 * Dialog for editing a caller-supplied list of LabelType entries. Execute stores the list, then
 * LoadDetails colours the controls and fills the list view with one item per entry, keeping the
 * entry in the item's Tag, before the form is shown modally. Selecting an item, or releasing the
 * mouse over one, copies its values into the controls. Only ValidateValues writes back, and only
 * for the currently selected item. Margins are kept as integer hundredths of an inch and shown in
 * inches; gaps and size pass through unscaled.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Imaging;
using DrawTools;

namespace GalviVik.SelreTra
{
	/// <summary>
	/// Summary description for LabelEditForm.
	/// </summary>
	public partial class LabelEditForm : BaseDialogForm
	{
		private System.Windows.Forms.ListView lvCustomFormats;
		private System.Windows.Forms.GroupBox gbSize;
		private System.Windows.Forms.NumericUpDown nbHeight;
		private System.Windows.Forms.NumericUpDown nbWidth;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label5;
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
		private System.Windows.Forms.TextBox tbLabelName;
		private System.Windows.Forms.Label lbLabelName;
		private System.Windows.Forms.CheckBox cbLandscape;
		private System.Windows.Forms.CheckBox cbShowBorders;
		private System.Windows.Forms.CheckBox cbPrintMargins;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Entries to edit, set by Execute before LoadDetails runs; each element is cast to
        /// LabelType when read.
        /// </summary>
        private ArrayList customList;
        /// <summary>
        /// Point that MouseUp hit-tests instead of the point where the button is released.
        /// </summary>
        private Point mouseDownPoint;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lvCustomFormats = new System.Windows.Forms.ListView();
			this.gbSize = new System.Windows.Forms.GroupBox();
			this.nbHeight = new System.Windows.Forms.NumericUpDown();
			this.nbWidth = new System.Windows.Forms.NumericUpDown();
			this.label8 = new System.Windows.Forms.Label();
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
			this.gbGaps = new System.Windows.Forms.GroupBox();
			this.nbVertical = new System.Windows.Forms.NumericUpDown();
			this.label6 = new System.Windows.Forms.Label();
			this.nbGorizontal = new System.Windows.Forms.NumericUpDown();
			this.label7 = new System.Windows.Forms.Label();
			this.tbLabelName = new System.Windows.Forms.TextBox();
			this.lbLabelName = new System.Windows.Forms.Label();
			this.cbLandscape = new System.Windows.Forms.CheckBox();
			this.cbShowBorders = new System.Windows.Forms.CheckBox();
			this.cbPrintMargins = new System.Windows.Forms.CheckBox();
			this.Layer22_CenterPanel.SuspendLayout();
			this.gbSize.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nbHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nbWidth)).BeginInit();
			this.gbPrintMargins.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nbBottom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nbRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nbTop)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nbLeft)).BeginInit();
			this.gbGaps.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nbVertical)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nbGorizontal)).BeginInit();
			this.SuspendLayout();
			// 
			// Layer22_CenterPanel
			// 
			this.Layer22_CenterPanel.Controls.Add(this.cbPrintMargins);
			this.Layer22_CenterPanel.Controls.Add(this.cbLandscape);
			this.Layer22_CenterPanel.Controls.Add(this.cbShowBorders);
			this.Layer22_CenterPanel.Controls.Add(this.gbSize);
			this.Layer22_CenterPanel.Controls.Add(this.gbPrintMargins);
			this.Layer22_CenterPanel.Controls.Add(this.gbGaps);
			this.Layer22_CenterPanel.Controls.Add(this.tbLabelName);
			this.Layer22_CenterPanel.Controls.Add(this.lbLabelName);
			this.Layer22_CenterPanel.Name = "Layer22_CenterPanel";
			this.Layer22_CenterPanel.Size = new System.Drawing.Size(446, 443);
			// 
			// lvCustomFormats
			// 
			this.lvCustomFormats.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvCustomFormats.HideSelection = false;
			this.lvCustomFormats.Location = new System.Drawing.Point(24, 32);
			this.lvCustomFormats.MultiSelect = false;
			this.lvCustomFormats.Name = "lvCustomFormats";
			this.lvCustomFormats.Size = new System.Drawing.Size(120, 416);
			this.lvCustomFormats.TabIndex = 205;
			this.lvCustomFormats.View = System.Windows.Forms.View.SmallIcon;
			this.lvCustomFormats.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvCustomFormats_MouseDown);
			this.lvCustomFormats.Click += new System.EventHandler(this.lvCustomFormats_Click);
			this.lvCustomFormats.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvCustomFormats_MouseUp);
			this.lvCustomFormats.SelectedIndexChanged += new System.EventHandler(this.lvCustomFormats_SelectedIndexChanged);
			// 
			// gbSize
			// 
			this.gbSize.Controls.Add(this.nbHeight);
			this.gbSize.Controls.Add(this.nbWidth);
			this.gbSize.Controls.Add(this.label8);
			this.gbSize.Controls.Add(this.label5);
			this.gbSize.Location = new System.Drawing.Point(150, 56);
			this.gbSize.Name = "gbSize";
			this.gbSize.Size = new System.Drawing.Size(186, 78);
			this.gbSize.TabIndex = 213;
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
			this.gbPrintMargins.Location = new System.Drawing.Point(150, 140);
			this.gbPrintMargins.Name = "gbPrintMargins";
			this.gbPrintMargins.Size = new System.Drawing.Size(184, 128);
			this.gbPrintMargins.TabIndex = 214;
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
			this.gbGaps.Location = new System.Drawing.Point(150, 270);
			this.gbGaps.Name = "gbGaps";
			this.gbGaps.Size = new System.Drawing.Size(184, 80);
			this.gbGaps.TabIndex = 215;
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
			// tbLabelName
			// 
			this.tbLabelName.Location = new System.Drawing.Point(215, 22);
			this.tbLabelName.Name = "tbLabelName";
			this.tbLabelName.Size = new System.Drawing.Size(120, 20);
			this.tbLabelName.TabIndex = 211;
			this.tbLabelName.Text = "";
			// 
			// lbLabelName
			// 
			this.lbLabelName.AutoSize = true;
			this.lbLabelName.Location = new System.Drawing.Point(150, 24);
			this.lbLabelName.Name = "lbLabelName";
			this.lbLabelName.Size = new System.Drawing.Size(65, 16);
			this.lbLabelName.TabIndex = 212;
			this.lbLabelName.Text = "Label Name";
			// 
			// cbLandscape
			// 
			this.cbLandscape.Location = new System.Drawing.Point(160, 392);
			this.cbLandscape.Name = "cbLandscape";
			this.cbLandscape.Size = new System.Drawing.Size(136, 24);
			this.cbLandscape.TabIndex = 13;
			this.cbLandscape.Text = "Landscape";
			// 
			// cbShowBorders
			// 
			this.cbShowBorders.Location = new System.Drawing.Point(160, 360);
			this.cbShowBorders.Name = "cbShowBorders";
			this.cbShowBorders.Size = new System.Drawing.Size(136, 24);
			this.cbShowBorders.TabIndex = 12;
			this.cbShowBorders.Text = "Print label borders";
			// 
			// cbPrintMargins
			// 
			this.cbPrintMargins.Location = new System.Drawing.Point(160, 424);
			this.cbPrintMargins.Name = "cbPrintMargins";
			this.cbPrintMargins.Size = new System.Drawing.Size(136, 24);
			this.cbPrintMargins.TabIndex = 14;
			this.cbPrintMargins.Text = "Print margins";
			// 
			// LabelEditForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(456, 459);
			this.Controls.Add(this.lvCustomFormats);
			this.MaximizeBox = false;
			this.Name = "LabelEditForm";
			this.Text = "Edit custom labels";
			this.Controls.SetChildIndex(this.lvCustomFormats, 0);
			this.Layer22_CenterPanel.ResumeLayout(false);
			this.gbSize.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nbHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nbWidth)).EndInit();
			this.gbPrintMargins.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nbBottom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nbRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nbTop)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nbLeft)).EndInit();
			this.gbGaps.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nbVertical)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nbGorizontal)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Gives the static labels, group boxes and check boxes the base form's default back
        /// colour.
        /// </summary>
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
            gbSize.BackColor = GetDefaultBackColor();
            lbLabelName.BackColor = GetDefaultBackColor();
            cbLandscape.BackColor = GetDefaultBackColor();
            cbShowBorders.BackColor = GetDefaultBackColor();
            cbPrintMargins.BackColor = GetDefaultBackColor();
        }

        /// <summary>
        /// Runs from Execute before ShowDialog, and customList must already be set because
        /// FillLabelList reads it.
        /// </summary>
        protected override void LoadDetails()
        {
            SetBackColor();

            this.FillLabelList();
        }

        /// <summary>
        /// Writes the controls into the LabelType of the first selected item, and renames the list
        /// item to match when the checks pass. Returns false when nothing is selected or a check
        /// fails.
        /// </summary>
        private bool SaveSelectedItem()
        {
            if ((lvCustomFormats.SelectedItems.Count > 0) && (SaveLabelFromControls((LabelType)lvCustomFormats.SelectedItems[0].Tag)))
            {
                lvCustomFormats.SelectedItems[0].Text = tbLabelName.Text;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Left empty because edits are written through ValidateValues and SaveSelectedItem
        /// instead.
        /// </summary>
        protected override void SaveChanges()
        {
        }

        /// <summary>
        /// Result equals SaveSelectedItem, so validation also fails when no item is selected.
        /// </summary>
        protected override bool ValidateValues()
        {
            if (SaveSelectedItem())
                return true;
            else
                return false;
        }

        /// <summary>
        /// Appends items in list order without clearing existing ones, so a second call would add
        /// every entry again. The Tag keeps the entry for later loads and saves.
        /// </summary>
        private void FillLabelList()
        {
            for (int i = 0; i < customList.Count; i++)
            {
                ListViewItem lvItem = new ListViewItem(((LabelType)(customList[i])).Name);
                lvItem.Tag = customList[i];
                lvCustomFormats.Items.Add(lvItem);
            }
        }

        /// <summary>
        /// Returns true only when the dialog closes with DialogResult.OK.
        /// </summary>
        public bool Execute(ArrayList customList)
        {
            this.customList = customList;

            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            LoadDetails();

            if (ShowDialog() == DialogResult.OK)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Replaces the control values with the newly selected entry and saves nothing from the
        /// previous one. The count check skips the moment when the selection is momentarily empty.
        /// </summary>
        private void lvCustomFormats_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (lvCustomFormats.SelectedItems.Count > 0)
                this.LoadLabelToControls((LabelType)lvCustomFormats.SelectedItems[0].Tag);
        }

        private void LoadLabelToControls(LabelType EditLabel)
        {
            // Margins are stored in hundredths of an inch, so Bottom 25 becomes 25 / 100 = 0.25.
            // Setting Value outside a control's Minimum..Maximum range (0..1000 for these) throws
            // ArgumentOutOfRangeException.
            nbBottom.Value = Math.Round(Convert.ToDecimal(EditLabel.PrintMargins.Bottom) / 100, 2);
            nbTop.Value = Math.Round(Convert.ToDecimal(EditLabel.PrintMargins.Top) / 100, 2);
            nbLeft.Value = Math.Round(Convert.ToDecimal(EditLabel.PrintMargins.Left) / 100, 2);
            nbRight.Value = Math.Round(Convert.ToDecimal(EditLabel.PrintMargins.Right) / 100, 2);
            // Gaps and size are copied unscaled, and the gap controls keep the default
            // NumericUpDown Maximum of 100.
            nbVertical.Value = Convert.ToDecimal(EditLabel.VerticalGap);
            nbGorizontal.Value = Convert.ToDecimal(EditLabel.GorizontalGap);
            tbLabelName.Text = EditLabel.Name;
            nbWidth.Value = Convert.ToDecimal(EditLabel.Rect.Width);
            nbHeight.Value = Convert.ToDecimal(EditLabel.Rect.Height);
            cbLandscape.Checked = EditLabel.Landscape;
            cbShowBorders.Checked = EditLabel.IsPrintLabelBorder;
            cbPrintMargins.Checked = EditLabel.IsPrintMargins;
        }

        /// <summary>
        /// Runs the name check and the minimum-size checks first. A failed check shows a message
        /// and returns false before any field of label changes; otherwise every control is copied
        /// in.
        /// </summary>
        private bool SaveLabelFromControls(LabelType label)
        {
            // Start validation
            if (label.IsSameNameExists(label.Name, tbLabelName.Text.Trim()))
            {
                MessageBox.Show("The label name is already exists");
                return false;
            }
            else if (nbWidth.Value < Convert.ToDecimal(GraphicsList.MinWidth))
            {
                MessageBox.Show("Please enter a label width > " + GraphicsList.MinWidth.ToString());
                return false;
            }
            else if (nbHeight.Value < Convert.ToDecimal(GraphicsList.MinHeight))
            {
                MessageBox.Show("Please enter a label height > " + GraphicsList.MinHeight);
                return false;
            }

            label.Name = tbLabelName.Text;
            // Converts inches back to hundredths, so 0.25 * 100 = 25. Convert.ToInt32 rounds any
            // leftover fraction to even.
            label.PrintMargins.Top = Convert.ToInt32(nbTop.Value * 100);
            label.PrintMargins.Bottom = Convert.ToInt32(nbBottom.Value * 100);
            label.PrintMargins.Left = Convert.ToInt32(nbLeft.Value * 100);
            label.PrintMargins.Right = Convert.ToInt32(nbRight.Value * 100);
            label.VerticalGap = Convert.ToSingle(nbVertical.Value);
            label.GorizontalGap = Convert.ToSingle(nbGorizontal.Value);
            // Only width and height come from the controls, and the rectangle's origin is reset to
            // 0,0.
            label.Rect = new RectangleF(0, 0, Convert.ToSingle(nbWidth.Value), Convert.ToSingle(nbHeight.Value));
            label.Landscape = cbLandscape.Checked;
            label.IsPrintLabelBorder = cbShowBorders.Checked;
            label.IsPrintMargins = cbPrintMargins.Checked;

            return true;
        }

        private void lvCustomFormats_Click(object sender, System.EventArgs e)
        {
        }

        private void lvCustomFormats_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // This hit-tests at the point stored in mouseDownPoint. Releasing the mouse over empty space leaves
            // the controls unchanged.
            ListViewItem currentItem = this.lvCustomFormats.GetItemAt(mouseDownPoint.X, mouseDownPoint.Y);

            if (currentItem != null)
                this.LoadLabelToControls((LabelType)currentItem.Tag);
        }

        protected override void SetButtonPosition()
        {
            // Places OK 70 pixels plus its own width in from the form's right edge. For example, a
            // form width of 464 and a button width of 75 give Left 319. Cancel sits below OK with
            // a 10-pixel gap.
            BtnOk.Left = this.Width - 70 - BtnOk.Width;
            BtnOk.Top = 10;

            BtnCancel.Left = BtnOk.Left;
            BtnCancel.Top = 10 + BtnOk.Height + 10;
        }
	}
}
