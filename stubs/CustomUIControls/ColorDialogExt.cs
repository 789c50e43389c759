// Stand-in for CustomUIControls.ColorDialogExt, an extended colour dialog library (not in the repo
// nor served by a registry). Only what its callers use: the custom-colour slots and the panels
// that show them (LabelType), and the colour pick of the property classes, which hands each
// chosen colour to an IChangePropertiesValue.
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

        /// <summary>
        /// What the dialog reports a chosen colour to: ChangePropertiesValue applies a value,
        /// ResetPropertyValue puts an old one back.
        /// </summary>
        public interface IChangePropertiesValue
        {
            void ResetPropertyValue(object oldValue);
            void ChangePropertiesValue(object Value);
        }

        public Color SelectedColor
        {
            get { return Color; }
        }

        public int[] CustomObjectColors
        {
            get { return CustomColors; }
            set { CustomColors = value; }
        }

        /// <summary>
        /// Shows the dialog on the current colour. On OK the chosen colour is SelectedColor and,
        /// with real-time changes, it is applied through change at once.
        /// </summary>
        public bool Execute(Color current, IChangePropertiesValue change, bool realTimeChanges)
        {
            Color = current;
            if (ShowDialog() != DialogResult.OK)
                return false;
            if (realTimeChanges && change != null)
                change.ChangePropertiesValue(SelectedColor);
            return true;
        }
    }
}
