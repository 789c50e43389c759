/*
 * Shows the pipette reading in a colour swatch and a text label, both refreshed from the
 * PipetteProperties the panel was built with.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DrawTools
{
  /// <summary>
  /// Shows what the pipette reads: the colour under the cursor, its RGB values and the screen
  /// point it was read at.
  /// </summary>
  public class PanelPipetteProperties : PanelBaseProperties
  {
    private System.Windows.Forms.Label lbColor;
    private System.Windows.Forms.Panel pnColor;
    private System.Windows.Forms.Label lbValues;

    public PanelPipetteProperties(DrawArea mainDrawArea, ToolProperties drawToolProperties, Control parent, Color color) : base()
    {
      InitializeComponent();
      InitMembers(mainDrawArea, drawToolProperties, parent, color);
    }

    private void InitializeComponent()
    {
      this.lbColor = new System.Windows.Forms.Label();
      this.pnColor = new System.Windows.Forms.Panel();
      this.lbValues = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // lbColor
      // 
      this.lbColor.AutoSize = true;
      this.lbColor.Location = new System.Drawing.Point(8, 13);
      this.lbColor.Name = "lbColor";
      this.lbColor.Text = "Color";
      // 
      // pnColor
      // 
      this.pnColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pnColor.Location = new System.Drawing.Point(56, 10);
      this.pnColor.Name = "pnColor";
      this.pnColor.Size = new System.Drawing.Size(40, 21);
      // 
      // lbValues
      // 
      this.lbValues.AutoSize = true;
      this.lbValues.Location = new System.Drawing.Point(104, 13);
      this.lbValues.Name = "lbValues";
      // 
      // PanelPipetteProperties
      // 
      this.Controls.Add(this.lbColor);
      this.Controls.Add(this.pnColor);
      this.Controls.Add(this.lbValues);
      this.Name = "PanelPipetteProperties";
      this.ResumeLayout(false);
    }

    public override void RefreshData()
    {
      base.RefreshData();
      // The tool properties must be PipetteProperties, or this cast throws InvalidCastException.
      PipetteProperties pipette = (PipetteProperties)DrawToolProperies;
      pnColor.BackColor = pipette.PipetteColor;
      // Red 255, green 128, blue 0 read at 40, 12 shows as "R 255  G 128  B 0   X 40  Y 12".
      lbValues.Text = string.Format("R {0}  G {1}  B {2}   X {3}  Y {4}", pipette.PipetteColor.R, pipette.PipetteColor.G,
        pipette.PipetteColor.B, pipette.ScreenPosition.X, pipette.ScreenPosition.Y);
    }
  }
}
