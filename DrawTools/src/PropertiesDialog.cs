/*
 * Edits one colour and one pen width for the GraphicsProperties object handed in through
 * Properties. OnLoad copies the stored values into the controls. The colour button keeps the
 * working colour in a private field and shows it on the swatch panel. OnFormClosing writes values
 * back only when the dialog ends with OK. Properties has to be set before the form loads, because
 * OnLoad reads it directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DrawTools
{
    /// <summary>
    /// Proprietà degli oggetti selezionati: colore e spessore. GraphicsList.ShowPropertiesDialog
    /// passa Properties; con OK i valori cambiati vi sono scritti e marcati Defined, e
    /// ApplyProperties li dà agli oggetti selezionati.
    /// </summary>
    public class PropertiesDialog : Form
    {
        private GraphicsProperties properties;
        /// <summary>
        /// Working colour, kept apart from properties until OK so that Cancel leaves the object
        /// untouched; it keeps its alpha, unlike the swatch.
        /// </summary>
        private Color colore;
        private Panel panelColor = new Panel();
        private Button buttonColor = new Button();
        private NumericUpDown numericPenWidth = new NumericUpDown();

        /// <summary>
        /// Must be assigned before ShowDialog, since both OnLoad and OnFormClosing read it.
        /// </summary>
        public GraphicsProperties Properties
        {
            get { return properties; }
            set { properties = value; }
        }

        public PropertiesDialog()
        {
            Label labelColor = new Label();
            Label labelPenWidth = new Label();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            Text = "Proprietà";
            labelColor.Text = "Colore";
            labelPenWidth.Text = "Spessore";
            buttonColor.Text = "...";
            buttonOk.Text = "OK";
            buttonCancel.Text = "Annulla";
            panelColor.Name = "panelColor";
            buttonColor.Name = "buttonColor";
            numericPenWidth.Name = "numericPenWidth";
            // The range is 1 to 100, and OnLoad clamps the stored width into it, so a width of 0
            // shows as 1 and 250 shows as 100.
            numericPenWidth.Minimum = 1;
            numericPenWidth.Maximum = 100;
            panelColor.BorderStyle = BorderStyle.FixedSingle;
            // These results close the modal form by themselves; OnFormClosing then reads
            // DialogResult to decide whether to write back.
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            labelColor.SetBounds(12, 15, 80, 13);
            panelColor.SetBounds(100, 12, 60, 20);
            buttonColor.SetBounds(166, 11, 30, 22);
            labelPenWidth.SetBounds(12, 45, 80, 13);
            labelColor.AutoSize = labelPenWidth.AutoSize = true;
            numericPenWidth.SetBounds(100, 42, 60, 20);
            buttonOk.SetBounds(40, 80, 75, 23);
            buttonCancel.SetBounds(121, 80, 75, 23);
            buttonColor.Click += new EventHandler(buttonColor_Click);

            ClientSize = new Size(208, 115);
            Controls.AddRange(new Control[] { labelColor, panelColor, buttonColor, labelPenWidth, numericPenWidth, buttonOk, buttonCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            colore = properties.Color;
            // Alpha is forced to 255 so a translucent colour still shows clearly on the panel;
            // only the display is opaque, and colore keeps the original alpha.
            panelColor.BackColor = Color.FromArgb(255, colore);
            // Clamped because NumericUpDown throws ArgumentOutOfRangeException when Value is set
            // outside Minimum..Maximum.
            numericPenWidth.Value = Math.Max(numericPenWidth.Minimum, Math.Min(numericPenWidth.Maximum, properties.PenWidth));
        }

        private void buttonColor_Click(object sender, EventArgs e)
        {
            // The ColorDialog is disposed after each use and starts from colore, so it opens on
            // the current choice.
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.Color = colore;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    colore = dlg.Color;
                    panelColor.BackColor = Color.FromArgb(255, colore);
                }
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Solo i valori cambiati diventano Defined; gli altri restano come GetProperties li ha dati.
            if (DialogResult == DialogResult.OK)
            {
                // Compared by ToArgb because Color equality also checks whether a colour is named,
                // so Color.Red and the same ARGB built with FromArgb would otherwise count as
                // different.
                if (colore.ToArgb() != properties.Color.ToArgb())
                {
                    properties.Color = colore;
                    properties.ColorDefined = true;
                }
                if ((int)numericPenWidth.Value != properties.PenWidth)
                {
                    properties.PenWidth = (int)numericPenWidth.Value;
                    properties.PenWidthDefined = true;
                }
            }
            // The write-back is already done when base raises FormClosing.
            base.OnFormClosing(e);
        }
    }
}
