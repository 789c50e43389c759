/*
 * Extends the shape properties panel with a rounded-corner radius field. It builds the extra label
 * and number box, moves the inherited rotate controls right to make room, and wires the radius box
 * to the tool's RectangleRoundedProperties. Each override calls its base version first, so the
 * shared controls are set up or reloaded before the radius ones. The inherited loadingValues flag
 * keeps RefreshData from sending loaded values back as edits.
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
    public class PanelRoundedRectangleProperties : PanelShapeProperties
    {
        private NumericUpDown nbRoundRadius;
        private Label lbRoundRadius;

        public PanelRoundedRectangleProperties(
            DrawArea mainDrawArea, 
            ToolProperties drawToolProperties,
            Control parent,
            Color color)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Binding happens after the controls exist and before InitControlValues, which sets
            // increments and colours on those controls.
            InitMembers(mainDrawArea, drawToolProperties, parent, color);
            InitControlValues();
        }

        /// <summary>
        /// Builds the controls only; nothing is bound and InitControlValues is not run.
        /// </summary>
        public PanelRoundedRectangleProperties()
        {
            InitializeComponent();
        }
        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbRoundRadius = new System.Windows.Forms.Label();
            this.nbRoundRadius = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.nbRotate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbRoundRadius)).BeginInit();
            this.SuspendLayout();
            // 
            // nbRotate
            // 
            this.nbRotate.Location = new System.Drawing.Point(824, 34);
            this.nbRotate.Name = "nbRotate";
            this.nbRotate.Size = new System.Drawing.Size(54, 20);
            // 
            // lbRotate
            // 
            this.lbRotate.Location = new System.Drawing.Point(780, 37);
            this.lbRotate.Name = "lbRotate";
            // 
            // lbRoundRadius
            // 
            this.lbRoundRadius.AutoSize = true;
            this.lbRoundRadius.Location = new System.Drawing.Point(616, 37);
            this.lbRoundRadius.Name = "lbRoundRadius";
            this.lbRoundRadius.Size = new System.Drawing.Size(76, 16);
            this.lbRoundRadius.TabIndex = 51;
            this.lbRoundRadius.Text = "Round Radius";
            // 
            // nbRoundRadius
            // 
            this.nbRoundRadius.DecimalPlaces = 2;
            this.nbRoundRadius.Location = new System.Drawing.Point(706, 34);
            this.nbRoundRadius.Name = "nbRoundRadius";
            this.nbRoundRadius.Size = new System.Drawing.Size(69, 20);
            this.nbRoundRadius.TabIndex = 52;
            this.nbRoundRadius.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nbRoundRadius_KeyUp);
            this.nbRoundRadius.ValueChanged += new System.EventHandler(this.nbRoundRadius_ValueChanged);
            // 
            // PanelRoundedRectangleProperties
            // 
            this.Controls.Add(this.nbRoundRadius);
            this.Controls.Add(this.lbRoundRadius);
            this.Name = "PanelRoundedRectangleProperties";
            this.Controls.SetChildIndex(this.lbRotate, 0);
            this.Controls.SetChildIndex(this.nbRotate, 0);
            this.Controls.SetChildIndex(this.lbRoundRadius, 0);
            this.Controls.SetChildIndex(this.nbRoundRadius, 0);
            ((System.ComponentModel.ISupportInitialize)(this.nbRotate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbRoundRadius)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        public override void ResetEventHandlers()
        {
            base.ResetEventHandlers();

            if (DrawToolProperies == null) return;
        }
        public override void RefreshData()
        {
            base.RefreshData();
            // base.RefreshData clears the flag at its end, so it is raised again before the radius
            // is set; otherwise the ValueChanged handler would forward the loaded value as a user
            // change.
            loadingValues = true;

            // NumericUpDown.Value throws if the number lies outside Minimum..Maximum, and the
            // radius box keeps the default 0 to 100 range.
            nbRoundRadius.Value = Convert.ToDecimal(((RectangleRoundedProperties)DrawToolProperies).RoundRaduis.PropValue);

            loadingValues = false;
        }


        public override void InitControlValues()
        {
            base.InitControlValues();
            // Matches DecimalPlaces 2, so one arrow step moves the last shown digit, for example
            // from 1.25 to 1.26.
            nbRoundRadius.Increment = Convert.ToDecimal(0.01f);
            lbRoundRadius.BackColor = GetDefaultBackColor();
        }

        public override void ResizeByResolution()
        {
            base.ResizeByResolution();

            ToolProperties.SetControlWidthAndFont(lbRoundRadius);
            ToolProperties.SetControlWidthAndFont(nbRoundRadius);
        }
        private void nbRoundRadius_KeyUp(object sender, KeyEventArgs e)
        {
            if (loadingValues) return;
            ((RectangleRoundedProperties)DrawToolProperies).RoundRaduis.KeyEvent.Invoke(sender, e);
        }

        private void nbRoundRadius_ValueChanged(object sender, EventArgs e)
        {
            if (loadingValues) return;
            ((RectangleRoundedProperties)DrawToolProperies).RoundRaduis.ChangeEvent.Invoke(sender, e);
        }
    }
}
