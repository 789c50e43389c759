/*
 * Hosts the editing controls shared by shape tools: pen width and dash style, contour and fill
 * brush and colour, smoothing mode and rotation. Each control is linked to a sub-property of the
 * ShapeProperties object held in the inherited DrawToolProperies. Data flows two ways: RefreshData
 * copies property values into the controls with loadingValues raised. When the flag is down, each
 * control event forwards its sender and args to the matching property's ChangeEvent, KeyEvent or
 * change method. InitControlValues fills the lists and colours once after construction, and
 * ResizeByResolution rescales every control.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using DocToolkit;
using CustomUIControls;
using System.Windows.Forms;

namespace DrawTools
{
    public class PanelShapeProperties : PanelBaseProperties
    {
        private NumericUpDown nbWidth;
        private Label lbWidth;
        private Button btnDashStyle;
        private ComboBox cbDashStyle;
        private Label lbDushStyle;
        private ComboBox cbSmoothingMode;
        private Label lbSmoothingMOde;
        private Button btnBrush;
        private Label lbContourBrush;
        private Label lbFillBrush;
        private ComboBox cbContourBrush;
        private ComboBox cbFillBrush;
        private Button btnContourColor;
        private Label lbContourColor;
        private Button btnResetContourColor;
        private Button btnResetFillColor;
        private Button btnFllColor;
        private Label lbFillColor;
        private Button btnFillBrush;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Protected so derived panels can reposition them; the rounded rectangle panel shifts both
        /// right to fit its radius field.
        /// </summary>
        protected NumericUpDown nbRotate;
        protected Label lbRotate;

        public PanelShapeProperties(
            DrawArea mainDrawArea,
            ToolProperties drawToolProperties,
            Control parent,
            Color color)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The controls must exist before InitMembers and InitControlValues touch them, hence
            // this order.
            InitMembers(mainDrawArea, drawToolProperties, parent, color);
            InitControlValues();
        }

        /// <summary>
        /// Builds the controls only, leaving the panel unbound.
        /// </summary>
        public PanelShapeProperties()
        {
            InitializeComponent();
        }
        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout has two rows, at y 10 and y 34. Rotate is a whole-number box from 0 to 10000
        /// (default minimum, no decimal places), while width shows two decimals. Every combo box is
        /// a DropDownList, so only listed values can be picked.
        /// </summary>
        private void InitializeComponent()
        {
            this.nbWidth = new System.Windows.Forms.NumericUpDown();
            this.lbWidth = new System.Windows.Forms.Label();
            this.btnDashStyle = new System.Windows.Forms.Button();
            this.cbDashStyle = new System.Windows.Forms.ComboBox();
            this.lbDushStyle = new System.Windows.Forms.Label();
            this.cbSmoothingMode = new System.Windows.Forms.ComboBox();
            this.lbSmoothingMOde = new System.Windows.Forms.Label();
            this.btnBrush = new System.Windows.Forms.Button();
            this.cbContourBrush = new System.Windows.Forms.ComboBox();
            this.lbContourBrush = new System.Windows.Forms.Label();
            this.btnFillBrush = new System.Windows.Forms.Button();
            this.cbFillBrush = new System.Windows.Forms.ComboBox();
            this.lbFillBrush = new System.Windows.Forms.Label();
            this.btnContourColor = new System.Windows.Forms.Button();
            this.lbContourColor = new System.Windows.Forms.Label();
            this.btnResetContourColor = new System.Windows.Forms.Button();
            this.btnResetFillColor = new System.Windows.Forms.Button();
            this.btnFllColor = new System.Windows.Forms.Button();
            this.lbFillColor = new System.Windows.Forms.Label();
            this.lbRotate = new System.Windows.Forms.Label();
            this.nbRotate = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.nbWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbRotate)).BeginInit();
            this.SuspendLayout();
            // 
            // nbWidth
            // 
            this.nbWidth.DecimalPlaces = 2;
            this.nbWidth.Location = new System.Drawing.Point(72, 10);
            this.nbWidth.Name = "nbWidth";
            this.nbWidth.Size = new System.Drawing.Size(96, 20);
            this.nbWidth.TabIndex = 21;
            this.nbWidth.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nbWidth_KeyUp);
            this.nbWidth.ValueChanged += new System.EventHandler(this.nbWidth_ValueChanged);
            // 
            // lbWidth
            // 
            this.lbWidth.AutoSize = true;
            this.lbWidth.Location = new System.Drawing.Point(30, 13);
            this.lbWidth.Name = "lbWidth";
            this.lbWidth.Size = new System.Drawing.Size(33, 16);
            this.lbWidth.TabIndex = 20;
            this.lbWidth.Text = "Width";
            // 
            // btnDashStyle
            // 
            this.btnDashStyle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDashStyle.Location = new System.Drawing.Point(176, 34);
            this.btnDashStyle.Name = "btnDashStyle";
            this.btnDashStyle.Size = new System.Drawing.Size(32, 23);
            this.btnDashStyle.TabIndex = 36;
            this.btnDashStyle.Text = "...";
            this.btnDashStyle.Click += new System.EventHandler(this.btnDashStyle_Click);
            // 
            // cbDashStyle
            // 
            this.cbDashStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDashStyle.Location = new System.Drawing.Point(72, 34);
            this.cbDashStyle.Name = "cbDashStyle";
            this.cbDashStyle.Size = new System.Drawing.Size(96, 21);
            this.cbDashStyle.TabIndex = 35;
            this.cbDashStyle.SelectedIndexChanged += new System.EventHandler(this.cbDashStyle_SelectedIndexChanged);
            // 
            // lbDushStyle
            // 
            this.lbDushStyle.AutoSize = true;
            this.lbDushStyle.Location = new System.Drawing.Point(5, 37);
            this.lbDushStyle.Name = "lbDushStyle";
            this.lbDushStyle.Size = new System.Drawing.Size(59, 16);
            this.lbDushStyle.TabIndex = 34;
            this.lbDushStyle.Text = "Dash Style";
            this.lbDushStyle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbSmoothingMode
            // 
            this.cbSmoothingMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSmoothingMode.Location = new System.Drawing.Point(706, 10);
            this.cbSmoothingMode.Name = "cbSmoothingMode";
            this.cbSmoothingMode.Size = new System.Drawing.Size(104, 21);
            this.cbSmoothingMode.TabIndex = 38;
            this.cbSmoothingMode.SelectedIndexChanged += new System.EventHandler(this.cbSmoothingMode_SelectedIndexChanged);
            // 
            // lbSmoothingMOde
            // 
            this.lbSmoothingMOde.AutoSize = true;
            this.lbSmoothingMOde.Location = new System.Drawing.Point(611, 13);
            this.lbSmoothingMOde.Name = "lbSmoothingMOde";
            this.lbSmoothingMOde.Size = new System.Drawing.Size(90, 16);
            this.lbSmoothingMOde.TabIndex = 37;
            this.lbSmoothingMOde.Text = "Smoothing Mode";
            // 
            // btnBrush
            // 
            this.btnBrush.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBrush.Location = new System.Drawing.Point(369, 10);
            this.btnBrush.Name = "btnBrush";
            this.btnBrush.Size = new System.Drawing.Size(32, 23);
            this.btnBrush.TabIndex = 41;
            this.btnBrush.Text = "...";
            this.btnBrush.Click += new System.EventHandler(this.btnBrush_Click);
            // 
            // cbContourBrush
            // 
            this.cbContourBrush.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbContourBrush.Location = new System.Drawing.Point(270, 10);
            this.cbContourBrush.Name = "cbContourBrush";
            this.cbContourBrush.Size = new System.Drawing.Size(96, 21);
            this.cbContourBrush.TabIndex = 40;
            this.cbContourBrush.SelectedIndexChanged += new System.EventHandler(this.cbContourBrush_SelectedIndexChanged);
            // 
            // lbContourBrush
            // 
            this.lbContourBrush.AutoSize = true;
            this.lbContourBrush.Location = new System.Drawing.Point(186, 13);
            this.lbContourBrush.Name = "lbContourBrush";
            this.lbContourBrush.Size = new System.Drawing.Size(77, 16);
            this.lbContourBrush.TabIndex = 39;
            this.lbContourBrush.Text = "Contour Brush";
            // 
            // btnFillBrush
            // 
            this.btnFillBrush.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFillBrush.Location = new System.Drawing.Point(369, 34);
            this.btnFillBrush.Name = "btnFillBrush";
            this.btnFillBrush.Size = new System.Drawing.Size(32, 23);
            this.btnFillBrush.TabIndex = 44;
            this.btnFillBrush.Text = "...";
            this.btnFillBrush.Click += new System.EventHandler(this.btnFillBrush_Click);
            // 
            // cbFillBrush
            // 
            this.cbFillBrush.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFillBrush.Location = new System.Drawing.Point(270, 34);
            this.cbFillBrush.Name = "cbFillBrush";
            this.cbFillBrush.Size = new System.Drawing.Size(96, 21);
            this.cbFillBrush.TabIndex = 43;
            this.cbFillBrush.SelectedIndexChanged += new System.EventHandler(this.cbFillBrush_SelectedIndexChanged);
            // 
            // lbFillBrush
            // 
            this.lbFillBrush.AutoSize = true;
            this.lbFillBrush.Location = new System.Drawing.Point(211, 37);
            this.lbFillBrush.Name = "lbFillBrush";
            this.lbFillBrush.Size = new System.Drawing.Size(51, 16);
            this.lbFillBrush.TabIndex = 42;
            this.lbFillBrush.Text = "Fill Brush";
            // 
            // btnContourColor
            // 
            this.btnContourColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnContourColor.Location = new System.Drawing.Point(487, 10);
            this.btnContourColor.Name = "btnContourColor";
            this.btnContourColor.Size = new System.Drawing.Size(32, 23);
            this.btnContourColor.TabIndex = 46;
            this.btnContourColor.Text = "...";
            this.btnContourColor.Click += new System.EventHandler(this.btnContourColor_Click);
            // 
            // lbContourColor
            // 
            this.lbContourColor.AutoSize = true;
            this.lbContourColor.Location = new System.Drawing.Point(406, 13);
            this.lbContourColor.Name = "lbContourColor";
            this.lbContourColor.Size = new System.Drawing.Size(75, 16);
            this.lbContourColor.TabIndex = 45;
            this.lbContourColor.Text = "Contour Color";
            // 
            // btnResetContourColor
            // 
            this.btnResetContourColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResetContourColor.Location = new System.Drawing.Point(524, 10);
            this.btnResetContourColor.Name = "btnResetContourColor";
            this.btnResetContourColor.Size = new System.Drawing.Size(80, 23);
            this.btnResetContourColor.TabIndex = 47;
            this.btnResetContourColor.Text = "Reset Color";
            this.btnResetContourColor.Click += new System.EventHandler(this.btnResetContourColor_Click);
            // 
            // btnResetFillColor
            // 
            this.btnResetFillColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResetFillColor.Location = new System.Drawing.Point(524, 34);
            this.btnResetFillColor.Name = "btnResetFillColor";
            this.btnResetFillColor.Size = new System.Drawing.Size(80, 23);
            this.btnResetFillColor.TabIndex = 50;
            this.btnResetFillColor.Text = "Reset Color";
            this.btnResetFillColor.Click += new System.EventHandler(this.btnResetFillColor_Click);
            // 
            // btnFllColor
            // 
            this.btnFllColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFllColor.Location = new System.Drawing.Point(487, 34);
            this.btnFllColor.Name = "btnFllColor";
            this.btnFllColor.Size = new System.Drawing.Size(32, 23);
            this.btnFllColor.TabIndex = 49;
            this.btnFllColor.Text = "...";
            this.btnFllColor.Click += new System.EventHandler(this.btnFllColor_Click);
            // 
            // lbFillColor
            // 
            this.lbFillColor.AutoSize = true;
            this.lbFillColor.Location = new System.Drawing.Point(430, 37);
            this.lbFillColor.Name = "lbFillColor";
            this.lbFillColor.Size = new System.Drawing.Size(49, 16);
            this.lbFillColor.TabIndex = 48;
            this.lbFillColor.Text = "Fill Color";
            // 
            // lbRotate
            // 
            this.lbRotate.AutoSize = true;
            this.lbRotate.Location = new System.Drawing.Point(659, 37);
            this.lbRotate.Name = "lbRotate";
            this.lbRotate.Size = new System.Drawing.Size(38, 16);
            this.lbRotate.TabIndex = 51;
            this.lbRotate.Text = "Rotate";
            // 
            // nbRotate
            // 
            this.nbRotate.Location = new System.Drawing.Point(706, 34);
            this.nbRotate.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nbRotate.Name = "nbRotate";
            this.nbRotate.Size = new System.Drawing.Size(104, 20);
            this.nbRotate.TabIndex = 52;
            this.nbRotate.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nbRotate_KeyUp);
            this.nbRotate.ValueChanged += new System.EventHandler(this.nbRotate_ValueChanged);
            // 
            // PanelShapeProperties
            // 
            this.Controls.Add(this.nbRotate);
            this.Controls.Add(this.lbRotate);
            this.Controls.Add(this.btnResetFillColor);
            this.Controls.Add(this.btnFllColor);
            this.Controls.Add(this.lbFillColor);
            this.Controls.Add(this.btnResetContourColor);
            this.Controls.Add(this.btnContourColor);
            this.Controls.Add(this.lbContourColor);
            this.Controls.Add(this.btnFillBrush);
            this.Controls.Add(this.cbFillBrush);
            this.Controls.Add(this.lbFillBrush);
            this.Controls.Add(this.btnBrush);
            this.Controls.Add(this.cbContourBrush);
            this.Controls.Add(this.lbContourBrush);
            this.Controls.Add(this.cbSmoothingMode);
            this.Controls.Add(this.lbSmoothingMOde);
            this.Controls.Add(this.btnDashStyle);
            this.Controls.Add(this.cbDashStyle);
            this.Controls.Add(this.lbDushStyle);
            this.Controls.Add(this.nbWidth);
            this.Controls.Add(this.lbWidth);
            this.Name = "PanelShapeProperties";
            this.Size = new System.Drawing.Size(880, 64);
            ((System.ComponentModel.ISupportInitialize)(this.nbWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbRotate)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// There is nothing to reset at this level; the derived override calls this first.
        /// </summary>
        public override void ResetEventHandlers()
        {
        }

        public override void RefreshData()
        {
            // Setting Value or a combo selection raises the controls' change events; the flag
            // makes every handler return early, so loading is not sent back as an edit.
            loadingValues = true;
            // The finally clears the flag even when a cast or setter throws; left raised, it would
            // make the panel ignore all later user input.
            try
            {

            ToolProperties.SetComboBoxValue(cbSmoothingMode, ((ShapeProperties)DrawToolProperies).ShapeSmoothingMode);
            ToolProperties.SetComboBoxValue(cbFillBrush, ((ShapeProperties)DrawToolProperies).FillBrushes.ObjectBrush);
            ToolProperties.SetComboBoxValue(cbContourBrush, ((ShapeProperties)DrawToolProperies).ShapeBrushes.ObjectBrush);
            ToolProperties.SetComboBoxValue(cbDashStyle, ((ShapeProperties)DrawToolProperies).ShapePen.LineDashStyle);
            // NumericUpDown.Value throws if the number lies outside Minimum..Maximum; width keeps
            // the default 0 to 100 range.
            nbWidth.Value = Convert.ToDecimal(((ShapeProperties)DrawToolProperies).ShapePen.Width.PropValue);
            // For the same reason, the rotation must lie within 0 to 10000.
            nbRotate.Value = (int)((ShapeProperties)DrawToolProperies).Rotate.PropValue;

            // The colour buttons show the current colour as their background, replacing the
            // default button colour set in InitControlValues.
            btnFllColor.BackColor = (Color)((ShapeProperties)DrawToolProperies).FillColor.PropValue;

            btnContourColor.BackColor = (Color)((ShapeProperties)DrawToolProperies).ShapeColor.PropValue;
            }
            finally
            {
            loadingValues = false;
            }
        }
        public override void InitControlValues()
        {
            nbWidth.Increment = Convert.ToDecimal(0.01f);
            // Fills the list from the SmoothingMode enum. The third argument carries values
            // singled out for the helper: Invalid here and Custom for dash style, while the brush
            // lists pass null.
            ToolProperties.FillComboBoxValue(cbSmoothingMode, typeof(System.Drawing.Drawing2D.SmoothingMode), new object[] { SmoothingMode.Invalid });

            ToolProperties.FillComboBoxValue(cbContourBrush, typeof(BrushType), null);
            ToolProperties.FillComboBoxValue(cbFillBrush, typeof(BrushType), null);

            ToolProperties.FillComboBoxValue(cbDashStyle, typeof(DashStyle), new object[] { DashStyle.Custom });

            lbRotate.BackColor = GetDefaultBackColor();
            lbContourBrush.BackColor = GetDefaultBackColor();

            lbContourColor.BackColor = GetDefaultBackColor();
            lbDushStyle.BackColor = GetDefaultBackColor();
            lbFillBrush.BackColor = GetDefaultBackColor();

            lbFillColor.BackColor = GetDefaultBackColor();
            lbSmoothingMOde.BackColor = GetDefaultBackColor();
            lbWidth.BackColor = GetDefaultBackColor();

            // RefreshData later overwrites the backgrounds of the two colour buttons with the
            // actual colours.
            btnBrush.BackColor = GetDefaultButtonColor();
            btnFillBrush.BackColor = GetDefaultButtonColor();
            btnContourColor.BackColor = GetDefaultButtonColor();
            btnDashStyle.BackColor = GetDefaultButtonColor();
            btnFllColor.BackColor = GetDefaultButtonColor();
            btnResetContourColor.BackColor = GetDefaultButtonColor();
            btnResetFillColor.BackColor = GetDefaultButtonColor();
        }

        public override void ResizeByResolution()
        {
            // Base scaling runs first, then each control is sized and given its font individually.
            base.ResizeByResolution();

            ToolProperties.SetControlWidthAndFont(lbRotate);
            ToolProperties.SetControlWidthAndFont(lbContourBrush);

            ToolProperties.SetControlWidthAndFont(lbContourColor);
            ToolProperties.SetControlWidthAndFont(lbDushStyle);
            ToolProperties.SetControlWidthAndFont(lbFillBrush);

            ToolProperties.SetControlWidthAndFont(lbFillColor);
            ToolProperties.SetControlWidthAndFont(lbSmoothingMOde);
            ToolProperties.SetControlWidthAndFont(lbWidth);

            ToolProperties.SetControlWidthAndFont(btnBrush);
            ToolProperties.SetControlWidthAndFont(btnContourColor);
            ToolProperties.SetControlWidthAndFont(btnDashStyle);

            ToolProperties.SetControlWidthAndFont(btnFillBrush);
            ToolProperties.SetControlWidthAndFont(btnFllColor);
            ToolProperties.SetControlWidthAndFont(btnResetContourColor);

            ToolProperties.SetControlWidthAndFont(btnResetFillColor);
            ToolProperties.SetControlWidthAndFont(nbWidth);
            ToolProperties.SetControlWidthAndFont(nbRotate);
            ToolProperties.SetControlWidthAndFont(cbDashStyle);
            ToolProperties.SetControlWidthAndFont(cbFillBrush);
            ToolProperties.SetControlWidthAndFont(cbContourBrush);

            ToolProperties.SetControlWidthAndFont(cbSmoothingMode);
        }
        /// <summary>
        /// Button handlers pass the click to the property object's own change method, with sender
        /// and args unchanged.
        /// </summary>
        private void btnDashStyle_Click(object sender, EventArgs e)
        {
            if (loadingValues) return;
            ((ShapeProperties)DrawToolProperies).ShapePen.ChangeDashProperties(sender, e);
        }
        private void btnContourColor_Click(object sender, EventArgs e)
        {
            if (loadingValues) return;
            ((ShapeProperties)DrawToolProperies).ShapeColor.ChangeEvent.Invoke(sender, e);
        }

        private void btnFllColor_Click(object sender, EventArgs e)
        {
            if (loadingValues) return;
            ((ShapeProperties)DrawToolProperies).FillColor.ChangeEvent.Invoke(sender, e);
        }

        private void btnBrush_Click(object sender, EventArgs e)
        {
            if (loadingValues) return;
            ((ShapeProperties)DrawToolProperies).ShapeBrushes.ChangeBrushProperties(sender, e);
        }

        private void btnFillBrush_Click(object sender, EventArgs e)
        {
            if (loadingValues) return;
            ((ShapeProperties)DrawToolProperies).FillBrushes.ChangeBrushProperties(sender, e);
        }

        /// <summary>
        /// Both KeyUp and ValueChanged are forwarded, so typed input reaches the width property
        /// through KeyEvent as well as ChangeEvent.
        /// </summary>
        private void nbWidth_KeyUp(object sender, KeyEventArgs e)
        {
            if (loadingValues) return;
            ((ShapeProperties)DrawToolProperies).ShapePen.Width.KeyEvent.Invoke(sender, e);
        }

        private void nbWidth_ValueChanged(object sender, EventArgs e)
        {
            if (loadingValues) return;
            ((ShapeProperties)DrawToolProperies).ShapePen.Width.ChangeEvent.Invoke(sender, e);
        }
        private void nbRotate_KeyUp(object sender, KeyEventArgs e)
        {
            if (loadingValues) return;
            ((ShapeProperties)DrawToolProperies).Rotate.KeyEvent.Invoke(sender, e);
        }

        private void nbRotate_ValueChanged(object sender, EventArgs e)
        {
            if (loadingValues) return;
            ((ShapeProperties)DrawToolProperies).Rotate.ChangeEvent.Invoke(sender, e);
        }

        /// <summary>
        /// Reset goes through a ShapeProperties method rather than a ChangeEvent delegate.
        /// </summary>
        private void btnResetFillColor_Click(object sender, EventArgs e)
        {
            if (loadingValues) return;
            ((ShapeProperties)DrawToolProperies).ResetFillColor(sender, e);
        }

        private void btnResetContourColor_Click(object sender, EventArgs e)
        {
            if (loadingValues) return;

            ((ShapeProperties)DrawToolProperies).ResetConturColor(sender, e);
        }

        /// <summary>
        /// Selection handlers fire on every index change, including those made by RefreshData, so
        /// the guard is what separates loading from a user choice.
        /// </summary>
        private void cbDashStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loadingValues) return;

            ((ShapeProperties)DrawToolProperies).ShapePen.LineDashStyle.ChangeEvent.Invoke(sender, e);
        }

        private void cbFillBrush_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loadingValues) return;

            ((ShapeProperties)DrawToolProperies).FillBrushes.ObjectBrush.ChangeEvent.Invoke(sender, e);
        }

        private void cbContourBrush_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loadingValues) return;

            ((ShapeProperties)DrawToolProperies).ShapeBrushes.ObjectBrush.ChangeEvent.Invoke(sender, e);
        }

        private void cbSmoothingMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loadingValues) return;

            ((ShapeProperties)DrawToolProperies).ShapeSmoothingMode.ChangeEvent.Invoke(sender, e);
        }
    }
}
