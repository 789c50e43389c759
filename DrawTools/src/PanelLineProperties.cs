/*
 * A WinForms panel that edits a line tool's pen, brush, colour and smoothing settings. The first
 * constructor builds the controls, binds the panel to a DrawArea and ToolProperties through
 * InitMembers, then fills the combo boxes from enum types. RefreshData copies the current
 * LineProperties values into the controls while loadingValues is set. The change handlers check
 * that flag, so they ignore updates the panel makes itself and forward only user edits to the
 * matching LineProperties member. Every handler casts DrawToolProperies to LineProperties, so a
 * LineProperties instance has to be bound before the user edits anything.
 */
using CustomUIControls;using System.Runtime.InteropServices;using System.Windows.Forms;using System.ComponentModel;using System.Collections;using System.Drawing;using System.Data;using System.Drawing.Drawing2D;using System;
namespace DrawTools 
{
public class PanelLineProperties : DrawTools.PanelBaseProperties
{

        #region FuncOverriding

        /// <summary>Checks if resources in use should be released</summary>
        /// <param name="disposing">True if resources in use should be released, else False</param>
        protected override void Dispose(bool disposing)
        {
            // components is only ever assigned null in the code shown, so this guard skips and
            // disposal goes straight to the base class.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
           
        }
        
        #endregion

  #region Variables
      //<summary>Required designer variable</summary>
        private System.ComponentModel.IContainer components = null;

        
        /// <summary>
        /// Shows the pen width with two decimal places (set in InitializeComponent), and
        /// RefreshData sets its step to 0.01.
        /// </summary>
        private NumericUpDown nbWidth;
        private Label lbWidth;
        private Label lbStartCap;
        private ComboBox cbStartCap;
        private Button btnBrush;
        private ComboBox cbBrush;
        private Label lbBrush;
        private Label lbSmoothingMOde;
        private ComboBox cbSmoothingMode;
        private Button btnColor;
        private Label lbColor;
        private ComboBox cbEndCap;
        private Label lbEndCap;
        private Label lbDushStyle;
        private ComboBox cbDashStyle;
        private Button btnDashStyle;
      
      #endregion

      #region Constructors
      
        /// <summary>Constructor</summary>
        public PanelLineProperties(DrawArea mainDrawArea, ToolProperties drawToolProperties, Control parent, System.Drawing.Color color)
            : base()
        {
            // Controls are created first because InitMembers and InitControlValues reach them;
            // running those calls earlier would hit null fields.
            InitializeComponent();
            //init it
            InitMembers(mainDrawArea, drawToolProperties, parent, color);
            //call to init default values
            InitControlValues();
        }



        /// <summary>Constructor</summary>
        public PanelLineProperties()
            : base()
        {
            // Builds the controls only: no tool properties are bound and the combo boxes stay
            // empty.
            InitializeComponent();
         }

        #endregion

        #region  Functions
        /// <summary>
        /// Empty override: no event handlers are detached or reattached for this panel.
        /// </summary>
        public override void ResetEventHandlers()
        {

        }

        /// <summary>Refreshes form data</summary>
        public override void RefreshData()
        {
            // Assigning SelectedItem-style values and nbWidth.Value raises SelectedIndexChanged
            // and ValueChanged; the flag makes those handlers return instead of writing the same
            // values back, and finally clears it even if a cast or conversion throws.
            loadingValues = true;
            try
            {
            ToolProperties.SetComboBoxValue(cbStartCap, ((LineProperties)(this.DrawToolProperies)).LinePen.StartCap);
            ToolProperties.SetComboBoxValue(cbEndCap, ((LineProperties)(this.DrawToolProperies)).LinePen.EndCap);
            ToolProperties.SetComboBoxValue(cbSmoothingMode, ((LineProperties)(this.DrawToolProperies)).LineSmoothingMode);
            ToolProperties.SetComboBoxValue(cbDashStyle, ((LineProperties)(this.DrawToolProperies)).LinePen.LineDashStyle);
            ToolProperties.SetComboBoxValue(cbBrush, ((LineProperties)(this.DrawToolProperies)).LineBrushes.ObjectBrush);
            // A step of 0.01 matches the two decimal places, so the up arrow takes 1.00 to 1.01.
            nbWidth.Increment = Convert.ToDecimal(0.01F);
            // NumericUpDown keeps its default 0 to 100 range here, so a stored width outside that
            // range makes this assignment throw.
            nbWidth.Value = Convert.ToDecimal(((LineProperties)(this.DrawToolProperies)).LinePen.Width.PropValue);
            // The button's back colour serves as the colour swatch and replaces the default button
            // colour set by InitControlValues.
            btnColor.BackColor = (System.Drawing.Color)((LineProperties)(this.DrawToolProperies)).LineColor.PropValue;
            }
            finally
            {
            loadingValues = false;
            }
        }

        /// <summary>Inits values of some controls</summary>
        public override void InitControlValues()
        {

            // Each list is built from an enum type; for the GDI+ enums one member (Invalid or
            // Custom) is passed as the third argument, while BrushType passes null.
            ToolProperties.FillComboBoxValue(cbBrush, typeof(BrushType), null);
            ToolProperties.FillComboBoxValue(cbSmoothingMode, typeof(System.Drawing.Drawing2D.SmoothingMode), new object[] { System.Drawing.Drawing2D.SmoothingMode.Invalid });
            ToolProperties.FillComboBoxValue(cbStartCap, typeof(System.Drawing.Drawing2D.LineCap), new object[] { System.Drawing.Drawing2D.LineCap.Custom });
            ToolProperties.FillComboBoxValue(cbEndCap, typeof(System.Drawing.Drawing2D.LineCap), new object[] { System.Drawing.Drawing2D.LineCap.Custom });
            ToolProperties.FillComboBoxValue(cbDashStyle, typeof(System.Drawing.Drawing2D.DashStyle), new object[] { System.Drawing.Drawing2D.DashStyle.Custom });

            // Labels get the panel's default back colour and buttons the default button colour;
            // btnColor keeps this only until RefreshData paints the line colour.
            lbColor.BackColor = GetDefaultBackColor();
            lbBrush.BackColor = GetDefaultBackColor();
            lbDushStyle.BackColor = GetDefaultBackColor();
            lbEndCap.BackColor = GetDefaultBackColor();
            lbSmoothingMOde.BackColor = GetDefaultBackColor();
            lbStartCap.BackColor = GetDefaultBackColor();
            lbWidth.BackColor = GetDefaultBackColor();
            btnDashStyle.BackColor = GetDefaultButtonColor();
            btnBrush.BackColor = GetDefaultButtonColor();
            btnColor.BackColor = GetDefaultButtonColor();
          }

        public override void ResizeByResolution()
        {
            // Base scaling runs first, then each of the sixteen child controls has its width and
            // font adjusted.
            base.ResizeByResolution();
            ToolProperties.SetControlWidthAndFont(this.lbBrush);
            ToolProperties.SetControlWidthAndFont(this.lbColor);
            ToolProperties.SetControlWidthAndFont(this.lbDushStyle);
            ToolProperties.SetControlWidthAndFont(this.lbEndCap);
            ToolProperties.SetControlWidthAndFont(this.lbSmoothingMOde);
            ToolProperties.SetControlWidthAndFont(this.lbStartCap);
            ToolProperties.SetControlWidthAndFont(this.lbWidth);
            ToolProperties.SetControlWidthAndFont(this.nbWidth);
            ToolProperties.SetControlWidthAndFont(this.cbBrush);
            ToolProperties.SetControlWidthAndFont(this.cbDashStyle);
            ToolProperties.SetControlWidthAndFont(this.cbEndCap);
            ToolProperties.SetControlWidthAndFont(this.cbSmoothingMode);
            ToolProperties.SetControlWidthAndFont(this.cbStartCap);
            ToolProperties.SetControlWidthAndFont(this.btnBrush);
            ToolProperties.SetControlWidthAndFont(this.btnColor);
            ToolProperties.SetControlWidthAndFont(this.btnDashStyle);
        }
        #endregion
        #region Handlers

        private void btnDashStyle_Click(object sender, System.EventArgs e)
        {
            // Each handler follows the same pattern: return while RefreshData is loading,
            // otherwise pass sender and event args to the LineProperties member that owns the
            // setting.
            if (loadingValues) return;
            ((LineProperties)(this.DrawToolProperies)).LinePen.ChangeDashProperties(sender, e);
        }

        private void btnColor_Click(object sender, System.EventArgs e)
        {
            if (loadingValues) return;
            ((LineProperties)(this.DrawToolProperies)).LineColor.ChangeEvent(sender, e);
        }

        private void btnBrush_Click(object sender, System.EventArgs e)
        {
            if (loadingValues) return;
            ((LineProperties)(this.DrawToolProperies)).LineBrushes.ChangeBrushProperties(sender, e);
        }

        /// <summary>
        /// Width has two routes: ValueChanged here for arrow and committed changes, and KeyUp below
        /// for keystrokes, since typed text in a NumericUpDown does not raise ValueChanged until it
        /// is validated.
        /// </summary>
        private void nbWidth_ValueChanged(object sender, System.EventArgs e)
        {
             if (loadingValues) return;
            ((LineProperties)(this.DrawToolProperies)).LinePen.Width.ChangeEvent(sender, e);
        }

        private void nbWidth_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
             if (loadingValues) return;
            ((LineProperties)(this.DrawToolProperies)).LinePen.Width.KeyEvent(sender, e);
        }

        private void cbDashStyle_SelectedIndexChanged(object sender, System.EventArgs e)
        {
             if (loadingValues) return;
            ((LineProperties)(this.DrawToolProperies)).LinePen.LineDashStyle.ChangeEvent(sender, e);
        }

        private void cbEndCap_SelectedIndexChanged(object sender, System.EventArgs e)
        {
             if (loadingValues) return;
            ((LineProperties)(this.DrawToolProperies)).LinePen.EndCap.ChangeEvent(sender, e);
        }

        private void cbStartCap_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (loadingValues) return;
            ((LineProperties)(this.DrawToolProperies)).LinePen.StartCap.ChangeEvent(sender, e);
        }

        /// <summary>
        /// The list selects the brush type through ObjectBrush, while btnBrush opens the brush
        /// details through ChangeBrushProperties on the same LineBrushes object.
        /// </summary>
        private void cbBrush_SelectedIndexChanged(object sender, System.EventArgs e)
        {
             if (loadingValues) return;
            ((LineProperties)(this.DrawToolProperies)).LineBrushes.ObjectBrush.ChangeEvent(sender, e);
        }

        private void cbSmoothingMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (loadingValues) return;
            ((LineProperties)(this.DrawToolProperies)).LineSmoothingMode.ChangeEvent(sender, e);
        }


        #endregion
        #region Designer generated code
        /// <summary>Required method for Designer support - do not modify</summary>
	private void InitializeComponent()
	{
            this.nbWidth = new NumericUpDown();
            this.lbWidth = new Label();
            this.lbStartCap = new Label();
            this.cbStartCap = new ComboBox();
            this.btnBrush = new Button();
            this.cbBrush = new ComboBox();
            this.lbBrush = new Label();
            this.lbSmoothingMOde = new Label();
            this.cbSmoothingMode = new ComboBox();
            this.btnColor = new Button();
            this.lbColor = new Label();
            this.cbEndCap = new ComboBox();
            this.lbEndCap = new Label();
            this.lbDushStyle = new Label();
            this.cbDashStyle = new ComboBox();
            this.btnDashStyle = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.nbWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // nbWidth
            // 
            this.nbWidth.DecimalPlaces = 2;
            this.nbWidth.Location = new System.Drawing.Point(64, 10);
            this.nbWidth.Name = "nbWidth";
            this.nbWidth.Size = new System.Drawing.Size(72, 20);
            this.nbWidth.TabIndex = 19;
            this.nbWidth.KeyUp += nbWidth_KeyUp;
            this.nbWidth.ValueChanged += nbWidth_ValueChanged;
            // 
            // lbWidth
            // 
            this.lbWidth.AutoSize = true;
            this.lbWidth.Location = new System.Drawing.Point(18, 13);
            this.lbWidth.Name = "lbWidth";
            this.lbWidth.Size = new System.Drawing.Size(33, 16);
            this.lbWidth.TabIndex = 18;
            this.lbWidth.Text = "Width";
            // 
            // lbStartCap
            // 
            this.lbStartCap.AutoSize = true;
            this.lbStartCap.Location = new System.Drawing.Point(144, 13);
            this.lbStartCap.Name = "lbStartCap";
            this.lbStartCap.Size = new System.Drawing.Size(52, 16);
            this.lbStartCap.TabIndex = 20;
            this.lbStartCap.Text = "Start Cap";
            // 
            // cbStartCap
            // 
            this.cbStartCap.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbStartCap.Location = new System.Drawing.Point(204, 10);
            this.cbStartCap.Name = "cbStartCap";
            this.cbStartCap.Size = new System.Drawing.Size(104, 21);
            this.cbStartCap.TabIndex = 21;
            this.cbStartCap.SelectedIndexChanged += cbStartCap_SelectedIndexChanged;
            // 
            // btnBrush
            // 
            this.btnBrush.FlatStyle = FlatStyle.Popup;
            this.btnBrush.Location = new System.Drawing.Point(512, 10);
            this.btnBrush.Name = "btnBrush";
            this.btnBrush.Size = new System.Drawing.Size(32, 23);
            this.btnBrush.TabIndex = 24;
            this.btnBrush.Text = "...";
            this.btnBrush.Click += btnBrush_Click;
            // 
            // cbBrush
            // 
            this.cbBrush.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbBrush.Location = new System.Drawing.Point(388, 10);
            this.cbBrush.Name = "cbBrush";
            this.cbBrush.Size = new System.Drawing.Size(120, 21);
            this.cbBrush.TabIndex = 23;
            this.cbBrush.SelectedIndexChanged += cbBrush_SelectedIndexChanged;
            // 
            // lbBrush
            // 
            this.lbBrush.AutoSize = true;
            this.lbBrush.Location = new System.Drawing.Point(348, 13);
            this.lbBrush.Name = "lbBrush";
            this.lbBrush.Size = new System.Drawing.Size(34, 16);
            this.lbBrush.TabIndex = 22;
            this.lbBrush.Text = "Brush";
            // 
            // lbSmoothingMOde
            // 
            this.lbSmoothingMOde.AutoSize = true;
            this.lbSmoothingMOde.Location = new System.Drawing.Point(552, 13);
            this.lbSmoothingMOde.Name = "lbSmoothingMOde";
            this.lbSmoothingMOde.Size = new System.Drawing.Size(90, 16);
            this.lbSmoothingMOde.TabIndex = 25;
            this.lbSmoothingMOde.Text = "Smoothing Mode";
            // 
            // cbSmoothingMode
            // 
            this.cbSmoothingMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSmoothingMode.Location = new System.Drawing.Point(656, 10);
            this.cbSmoothingMode.Name = "cbSmoothingMode";
            this.cbSmoothingMode.Size = new System.Drawing.Size(120, 21);
            this.cbSmoothingMode.TabIndex = 26;
            this.cbSmoothingMode.SelectedIndexChanged += cbSmoothingMode_SelectedIndexChanged;
            // 
            // btnColor
            // 
            this.btnColor.FlatStyle = FlatStyle.Popup;
            this.btnColor.Location = new System.Drawing.Point(64, 34);
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new System.Drawing.Size(32, 23);
            this.btnColor.TabIndex = 28;
            this.btnColor.Text = "...";
            this.btnColor.Click += btnColor_Click;
            // 
            // lbColor
            // 
            this.lbColor.AutoSize = true;
            this.lbColor.Location = new System.Drawing.Point(19, 38);
            this.lbColor.Name = "lbColor";
            this.lbColor.Size = new System.Drawing.Size(31, 16);
            this.lbColor.TabIndex = 27;
            this.lbColor.Text = "Color";
            // 
            // cbEndCap
            // 
            this.cbEndCap.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbEndCap.Location = new System.Drawing.Point(204, 35);
            this.cbEndCap.Name = "cbEndCap";
            this.cbEndCap.Size = new System.Drawing.Size(104, 21);
            this.cbEndCap.TabIndex = 30;
            this.cbEndCap.SelectedIndexChanged += cbEndCap_SelectedIndexChanged;
            // 
            // lbEndCap
            // 
            this.lbEndCap.AutoSize = true;
            this.lbEndCap.Location = new System.Drawing.Point(147, 38);
            this.lbEndCap.Name = "lbEndCap";
            this.lbEndCap.Size = new System.Drawing.Size(48, 16);
            this.lbEndCap.TabIndex = 29;
            this.lbEndCap.Text = "End Cap";
            // 
            // lbDushStyle
            // 
            this.lbDushStyle.AutoSize = true;
            this.lbDushStyle.Location = new System.Drawing.Point(322, 38);
            this.lbDushStyle.Name = "lbDushStyle";
            this.lbDushStyle.Size = new System.Drawing.Size(59, 16);
            this.lbDushStyle.TabIndex = 31;
            this.lbDushStyle.Text = "Dash Style";
            // 
            // cbDashStyle
            // 
            this.cbDashStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbDashStyle.Location = new System.Drawing.Point(387, 35);
            this.cbDashStyle.Name = "cbDashStyle";
            this.cbDashStyle.Size = new System.Drawing.Size(121, 21);
            this.cbDashStyle.TabIndex = 32;
            this.cbDashStyle.SelectedIndexChanged += cbDashStyle_SelectedIndexChanged;
            // 
            // btnDashStyle
            // 
            this.btnDashStyle.FlatStyle = FlatStyle.Popup;
            this.btnDashStyle.Location = new System.Drawing.Point(512, 35);
            this.btnDashStyle.Name = "btnDashStyle";
            this.btnDashStyle.Size = new System.Drawing.Size(32, 23);
            this.btnDashStyle.TabIndex = 33;
            this.btnDashStyle.Text = "...";
            this.btnDashStyle.Click += btnDashStyle_Click;
            // 
            // PanelLineProperties
            // 
            this.Controls.Add(this.btnDashStyle);
            this.Controls.Add(this.cbDashStyle);
            this.Controls.Add(this.lbDushStyle);
            this.Controls.Add(this.cbEndCap);
            this.Controls.Add(this.lbEndCap);
            this.Controls.Add(this.btnColor);
            this.Controls.Add(this.lbColor);
            this.Controls.Add(this.cbSmoothingMode);
            this.Controls.Add(this.lbSmoothingMOde);
            this.Controls.Add(this.btnBrush);
            this.Controls.Add(this.cbBrush);
            this.Controls.Add(this.lbBrush);
            this.Controls.Add(this.cbStartCap);
            this.Controls.Add(this.lbStartCap);
            this.Controls.Add(this.nbWidth);
            this.Controls.Add(this.lbWidth);
            this.Name = "PanelLineProperties";
            this.Size = new System.Drawing.Size(776, 64);
            ((System.ComponentModel.ISupportInitialize)(this.nbWidth)).EndInit();
            this.ResumeLayout(false);

	}
	#endregion
}

}
