/*
 * Base class for tool property panels. It holds the drawing area, the tool's properties, a button
 * colour and a loadingValues flag that subclasses raise while they push values into their
 * controls. Subclasses call InitMembers to set these up, which then calls the virtual
 * InitControlValues. The other virtual hooks have empty bodies here.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DrawTools
{
    public class PanelBaseProperties : UserControl
    {
        public DrawArea MainDrawArea
        {
            get { return mainDrawArea; }
            set { mainDrawArea = value; }
        }

        public ToolProperties DrawToolProperies
        {
            get { return drawToolProperties; }
            set { drawToolProperties = value; }
        }

        /// <summary>
        /// Starts true, so subclass handlers that check it ignore control events until a subclass
        /// clears it.
        /// </summary>
        protected bool loadingValues = true;

        private DrawArea mainDrawArea = null;
        private ToolProperties drawToolProperties = null;

        /// <summary>
        /// Returned by GetDefaultButtonColor; it stays Blue unless InitMembers supplies another
        /// colour.
        /// </summary>
        private Color color = Color.Blue;

        private System.ComponentModel.Container components = null;

        public PanelBaseProperties()
        {
            InitializeComponent();
        }

        protected void InitMembers(DrawArea mainDrawArea, ToolProperties drawToolProperties,
                                   Control parent, Color color)
        {
            InitializeComponent();
            this.mainDrawArea = mainDrawArea;
            this.color = color;
            this.drawToolProperties = drawToolProperties;
            Parent = parent;
            // Runs last so overrides already see the area, properties, parent and colour.
            InitControlValues();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

      private void InitializeComponent()
      {
        this.Name = "PanelBaseProperties";
        this.Size = new System.Drawing.Size(640, 64);
      }

      protected virtual Color GetDefaultBackColor()
        {
            return Color.Transparent;
        }

        protected virtual Color GetDefaultButtonColor()
        {
            return color;
        }

        public virtual void RefreshData()
        {

        }

        public virtual void InitControlValues()
        {

        }

        public virtual void SetNewToolProperties(ToolProperties properties)
        {
            // Called before the swap, so overrides still see the old properties when they unhook.
            ResetEventHandlers();
            drawToolProperties = properties;
        }

        public virtual void ResetEventHandlers()
        {

        }

        public virtual void ResizeByResolution()
        {

        }
    }
}
