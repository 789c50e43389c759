/*
 * Windows Forms panel that adds a peak-count number box to the shared shape-properties panel. The
 * full constructor creates the controls, binds the panel to the draw area and tool properties,
 * then sets control values. RefreshData copies the CountPics value into the box while
 * loadingValues is true, so the two handlers ignore that programmatic change and forward only user
 * edits to CountPics.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DrawTools
{
  public class PanelStarProperties : PanelShapeProperties
  {
    private NumericUpDown nbCountPeaks;
    private System.Windows.Forms.Label lbCountPeaks;
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Controls are created before InitMembers and InitControlValues, which refer to them.
    /// </summary>
    public PanelStarProperties(DrawArea mainDrawArea, ToolProperties drawToolProperties, Control parent, Color color) : base()
    {
      InitializeComponent();
      InitMembers(mainDrawArea, drawToolProperties, parent, color);
      InitControlValues();
    }


    public PanelStarProperties() : base()
    {
      // This call is required by the Windows Form Designer.
      InitializeComponent();
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.lbCountPeaks = new System.Windows.Forms.Label();
      this.nbCountPeaks = new System.Windows.Forms.NumericUpDown();
      ((System.ComponentModel.ISupportInitialize)(this.nbRotate)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nbCountPeaks)).BeginInit();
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
      // lbCountPeaks
      // 
      this.lbCountPeaks.AutoSize = true;
      this.lbCountPeaks.Location = new System.Drawing.Point(628, 37);
      this.lbCountPeaks.Name = "lbCountPeaks";
      this.lbCountPeaks.Size = new System.Drawing.Size(69, 16);
      this.lbCountPeaks.TabIndex = 51;
      this.lbCountPeaks.Text = "Count Peaks";
      // 
      // nbCountPeaks
      // 
      this.nbCountPeaks.Location = new System.Drawing.Point(706, 34);
      this.nbCountPeaks.Name = "nbCountPeaks";
      this.nbCountPeaks.Size = new System.Drawing.Size(69, 20);
      this.nbCountPeaks.TabIndex = 52;
      this.nbCountPeaks.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nbCountPeaks_KeyUp);
      this.nbCountPeaks.ValueChanged += new System.EventHandler(this.nbCountPeaks_ValueChanged);
      // 
      // PanelStarProperties
      // 
      this.Controls.Add(this.nbCountPeaks);
      this.Controls.Add(this.lbCountPeaks);
      this.Name = "PanelStarProperties";
      this.Size = new System.Drawing.Size(896, 64);
      this.Controls.SetChildIndex(this.lbRotate, 0);
      this.Controls.SetChildIndex(this.nbRotate, 0);
      this.Controls.SetChildIndex(this.lbCountPeaks, 0);
      this.Controls.SetChildIndex(this.nbCountPeaks, 0);
      ((System.ComponentModel.ISupportInitialize)(this.nbRotate)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nbCountPeaks)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    public override void ResetEventHandlers()
    {
      base.ResetEventHandlers();
      if (DrawToolProperies == null)
        return;
    }

    public override void RefreshData()
    {
      base.RefreshData();
      loadingValues = true;
      // The cast requires DrawToolProperies to be a StarProperties, and a value outside the box's
      // Minimum–Maximum range throws ArgumentOutOfRangeException.
      nbCountPeaks.Value = Convert.ToDecimal(((StarProperties)DrawToolProperies).CountPics.PropValue);
      loadingValues = false;
    }

    public override void InitControlValues()
    {
      base.InitControlValues();
      lbCountPeaks.BackColor = GetDefaultBackColor();
    }

    public override void ResizeByResolution()
    {
      base.ResizeByResolution();
      // The label and the number box are resized the same way as the base panel's controls.
      ToolProperties.SetControlWidthAndFont(lbCountPeaks);
      ToolProperties.SetControlWidthAndFont(nbCountPeaks);
    }
    
    private void nbCountPeaks_KeyUp(object sender, KeyEventArgs e)
    {
      if (loadingValues)
        return;
      ((StarProperties)DrawToolProperies).CountPics.KeyEvent(sender, e);
    }

    /// <summary>
    /// Typed or spun changes are passed on to CountPics.
    /// </summary>
    private void nbCountPeaks_ValueChanged(object sender, EventArgs e)
    {
      if (loadingValues)
        return;
      ((StarProperties)DrawToolProperies).CountPics.ChangeEvent(sender, e);
    }    
  }
}
