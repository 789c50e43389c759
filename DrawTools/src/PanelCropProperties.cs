/*
 * Shows the crop tool's options: a mode drop-down plus Crop and Cancel buttons, each forwarding to
 * the CropExtProperties held as the panel's tool properties. The full constructor builds the
 * controls, then InitMembers stores the area, properties, parent and colour, and the drop-down is
 * filled from the CropMode enum. RefreshData selects the current mode with loadingValues raised,
 * so that selection change is not forwarded back, and then clears the flag.
 */
using System;
using System.Windows.Forms;

namespace DrawTools
{
    public class PanelCropProperties : PanelBaseProperties
    {
        private System.Windows.Forms.Label lbCropMode;
        private System.Windows.Forms.ComboBox cbCropMode;
        private System.Windows.Forms.Button btnCrop;
        private System.Windows.Forms.Button btnCancel;
        private System.ComponentModel.IContainer components = null;

        public PanelCropProperties(DrawArea mainDrawArea, ToolProperties drawToolProperties,
                                   Control parent, System.Drawing.Color color)
        {
            InitializeComponent();
            InitMembers(mainDrawArea, drawToolProperties, parent, color);
            InitControlValues();
        }

        public PanelCropProperties()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbCropMode = new System.Windows.Forms.Label();
            this.cbCropMode = new System.Windows.Forms.ComboBox();
            this.btnCrop = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbCropMode
            // 
            this.lbCropMode.Location = new System.Drawing.Point(16, 12);
            this.lbCropMode.Name = "lbCropMode";
            this.lbCropMode.Size = new System.Drawing.Size(72, 23);
            this.lbCropMode.TabIndex = 0;
            this.lbCropMode.Text = "Crop Mode";
            // 
            // cbCropMode
            // 
            this.cbCropMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCropMode.Location = new System.Drawing.Point(88, 8);
            this.cbCropMode.Name = "cbCropMode";
            this.cbCropMode.Size = new System.Drawing.Size(112, 21);
            this.cbCropMode.TabIndex = 1;
            this.cbCropMode.SelectedIndexChanged += new System.EventHandler(this.cbCropMode_SelectedIndexChanged);
            // 
            // btnCrop
            // 
            this.btnCrop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCrop.Location = new System.Drawing.Point(208, 8);
            this.btnCrop.Name = "btnCrop";
            this.btnCrop.Size = new System.Drawing.Size(96, 23);
            this.btnCrop.TabIndex = 2;
            this.btnCrop.Text = "Click To Crop";
            this.btnCrop.Click += new System.EventHandler(this.btnCrop_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(312, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(96, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel Crop";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // PanelCropProperties
            // 
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCrop);
            this.Controls.Add(this.cbCropMode);
            this.Controls.Add(this.lbCropMode);
            this.Name = "PanelCropProperties";
            this.ResumeLayout(false);
        }


        #region Events

        public override void ResetEventHandlers()
        {
            base.ResetEventHandlers();
            if (DrawToolProperies == null)
            {
                return;
            }
        }


        #endregion

        #region Init Members

        public override void RefreshData()
        {
            base.RefreshData();
            loadingValues = true;
            // The cast assumes the tool properties are CropExtProperties; any other type throws
            // InvalidCastException, and null fails on member access.
            ToolProperties.SetComboBoxValue(cbCropMode,
                                            ((CropExtProperties)DrawToolProperies).CurrentCropMode);
            // This is the only place the flag is cleared, so the drop-down and Crop button stay
            // inert until RefreshData has run once.
            loadingValues = false;
        }

        public override void InitControlValues()
        {
            base.InitControlValues();
            lbCropMode.BackColor = GetDefaultBackColor();
            btnCrop.BackColor = GetDefaultButtonColor();
            btnCancel.BackColor = GetDefaultButtonColor();
            // Lists the CropMode values; choosing the current one is left to RefreshData.
            ToolProperties.FillComboBoxValue(cbCropMode, typeof(CropExtProperties.CropMode), null);
        }

        public override void ResizeByResolution()
        {
            base.ResizeByResolution();

            ToolProperties.SetControlWidthAndFont(lbCropMode);
            ToolProperties.SetControlWidthAndFont(btnCancel);
            ToolProperties.SetControlWidthAndFont(btnCrop);
            ToolProperties.SetControlWidthAndFont(cbCropMode);
        }

        #endregion


        private void cbCropMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Skips the change RefreshData makes while setting the selection, so the mode isn't
            // sent back to the properties it came from.
            if (loadingValues)
            {
                return;
            }

            ((CropExtProperties)DrawToolProperies).CurrentCropMode.ChangeEvent(sender, e);
        }
        private void btnCrop_Click(object sender, System.EventArgs e)
        {
            if (loadingValues)
            {
                return;
            }

            ((CropExtProperties)DrawToolProperies).ButtonCropClick(sender, e);
        }

        /// <summary>
        /// Unlike the other handlers, this one has no loadingValues check, so Cancel is forwarded
        /// even before RefreshData has run.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            ((CropExtProperties)DrawToolProperies).ButtonCancelClick(sender, e);
        }

    }
}
