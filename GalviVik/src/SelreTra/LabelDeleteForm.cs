/*
 * A modal dialog that lists the custom label types it is given as checkable items. When the dialog
 * is confirmed, SaveChanges passes each checked item to LabelType.DeleteCustomFormat. Execute
 * stores the list, fills the box, and returns true only when the dialog result is OK.
 */
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DrawTools;

namespace GalviVik.SelreTra
{
    /// <summary>
    /// Summary description for LabelDeleteForm.
    /// </summary>
    public class LabelDeleteForm : BaseDialogForm
    {
        private System.Windows.Forms.CheckedListBox cbDeleted;

        ArrayList customList;
        private System.ComponentModel.IContainer components = null;

        public LabelDeleteForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.cbDeleted = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // Layer22_CenterPanel
            // 
            this.Layer22_CenterPanel.Name = "Layer22_CenterPanel";
            // 
            // cbDeleted
            // 
            this.cbDeleted.Location = new System.Drawing.Point(32, 24);
            this.cbDeleted.Name = "cbDeleted";
            this.cbDeleted.Size = new System.Drawing.Size(224, 289);
            this.cbDeleted.TabIndex = 206;
            // 
            // LabelDeleteForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(376, 333);
            this.Controls.Add(this.cbDeleted);
            this.Name = "LabelDeleteForm";
            this.Text = "Delete label";
            this.Controls.SetChildIndex(this.cbDeleted, 0);
            this.ResumeLayout(false);

        }

        protected override void SetBackColor()
        {
            cbDeleted.BackColor = base.GetDefaultBackColor();
        }

        protected override void LoadDetails()
        {
            SetBackColor();
            FillLabelList();
        }

        private void FillLabelList()
        {
            // customList must already be set, so this runs only after Execute has stored the list.
            // The items are the LabelType objects themselves, so the text shown for each comes
            // from its ToString.
            for (int i = 0; i < customList.Count; i++)
                cbDeleted.Items.Add((LabelType) customList[i]);
        }

        protected override void SaveChanges()
        {
            // Only the checked entries are deleted; unchecked ones are left as they are.
            for (int i = 0; i < cbDeleted.CheckedItems.Count; i++)
                LabelType.DeleteCustomFormat((LabelType)cbDeleted.CheckedItems[i]);
        }

        public bool Execute(ArrayList customList)
        {
            // This must come before LoadDetails, which reads customList to fill the box.
            this.customList = customList;
            this.StartPosition = FormStartPosition.CenterParent;
            LoadDetails();
            if (this.ShowDialog() == DialogResult.OK)
                return true;
            else
                return false;
        }

    }
}
