namespace DrawTools {
public class LinearGradient : BrushExt { public System.Drawing.Color Color1, Color2; public System.Drawing.Drawing2D.LinearGradientMode GradientMode; }
public class PathGradient : BrushExt {}
public class Texture : BrushExt { public System.Drawing.Image LineImage; public System.Drawing.Drawing2D.WrapMode LineWrapMode; }
public class BrushLinearGradientDlg : BaseBrushDlg {}
public class BrushHatchDlg : BaseBrushDlg {}
public class BrushTextureDlg : BaseBrushDlg {}
public class PipetteProperties : ToolProperties { public void RefreshProperties(System.Drawing.Color c, int x, int y){} public System.Drawing.Color PipetteColor; }
public class PanelPipetteProperties : PanelBaseProperties { public PanelPipetteProperties(DrawArea a, object b, object c, System.Drawing.Color d){} }
public class ToleranceColorsDlg : System.Windows.Forms.Form { public bool Execute(PictureProperties p){return false;} }
public class AlignPropertiesDlg : System.Windows.Forms.Form { public bool Execute(TextProperties p){return false;} }
}
