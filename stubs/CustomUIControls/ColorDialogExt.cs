// Stand-in for CustomUIControls.ColorDialogExt, an extended colour dialog library (not in the repo
// nor served by a registry). Only what LabelType uses: the custom-colour slots and the panels
// that show them.
using System.Drawing;
using System.Windows.Forms;

namespace CustomUIControls
{
    public class ColorDialogExt : ColorDialog
    {
        private const int SlotCount = 25;

        public Color[] colorCCL = new Color[SlotCount];
        public Panel[] panelCCL = new Panel[SlotCount];

        public ColorDialogExt()
        {
            for (int i = 0; i < SlotCount; i++)
                panelCCL[i] = new Panel();
        }
    }
}
