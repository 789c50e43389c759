/*
 * Edits the text settings of the GraphicsProperties object given through Properties, using a text
 * box, a font list, a size spinner, an orientation list and two three-state boxes. OnLoad fills
 * the controls from Properties. When the dialog ends with OK, OnFormClosing compares each control
 * with the stored value, then writes and flags the ones that differ. Bold and underline use the
 * Defined flags in both directions: an undefined value shows as the indeterminate state, and a box
 * left indeterminate writes nothing. Properties must be set before the form loads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DrawTools
{
    /// <summary>
    /// Proprietà del testo degli oggetti selezionati: testo, carattere, dimensione, orientamento,
    /// grassetto e sottolineato. GraphicsList.ShowTextProperties passa Properties; con OK i valori
    /// cambiati vi sono scritti e marcati Defined, e ApplyProperties li dà agli oggetti selezionati.
    /// </summary>
    public class PropertiesText : Form
    {
        private GraphicsProperties properties;
        private TextBox textTesto = new TextBox();
        /// <summary>
        /// Left with the default editable style, so a font name that is not in the installed list
        /// can still be shown or typed.
        /// </summary>
        private ComboBox comboFont = new ComboBox();
        private NumericUpDown numericSize = new NumericUpDown();
        private ComboBox comboOrie = new ComboBox();
        private CheckBox checkGrassetto = new CheckBox();
        private CheckBox checkSottolineato = new CheckBox();

        public GraphicsProperties Properties
        {
            get { return properties; }
            set { properties = value; }
        }

        public PropertiesText()
        {
            Label labelTesto = new Label();
            Label labelFont = new Label();
            Label labelSize = new Label();
            Label labelOrie = new Label();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            Text = "Proprietà testo";
            labelTesto.Text = "Testo";
            labelFont.Text = "Carattere";
            labelSize.Text = "Dimensione";
            labelOrie.Text = "Orientamento";
            checkGrassetto.Text = "Grassetto";
            checkSottolineato.Text = "Sottolineato";
            buttonOk.Text = "OK";
            buttonCancel.Text = "Annulla";
            textTesto.Name = "textTesto";
            comboFont.Name = "comboFont";
            numericSize.Name = "numericSize";
            comboOrie.Name = "comboOrie";
            checkGrassetto.Name = "checkGrassetto";
            checkSottolineato.Name = "checkSottolineato";

            // Fills the list with installed family names as plain text; no Font object is created
            // here.
            foreach (FontFamily family in FontFamily.Families)
                comboFont.Items.Add(family.Name);
            // The range is 1 to 200; OnLoad clamps a stored size into it, so 250 shows as 200.
            numericSize.Minimum = 1;
            numericSize.Maximum = 200;
            // DropDownList limits the choice to the two items below, so once OnLoad has set an
            // index, SelectedItem in OnFormClosing is always one of them.
            comboOrie.DropDownStyle = ComboBoxStyle.DropDownList;
            comboOrie.Items.AddRange(new object[] { "Orizzontale", "Verticale" });
            // Indeterminate: valore non definito, che OK lascia com'è negli oggetti.
            checkGrassetto.ThreeState = true;
            checkSottolineato.ThreeState = true;
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            labelTesto.SetBounds(12, 15, 90, 13);
            textTesto.SetBounds(110, 12, 180, 20);
            labelFont.SetBounds(12, 45, 90, 13);
            comboFont.SetBounds(110, 42, 180, 21);
            labelSize.SetBounds(12, 75, 90, 13);
            numericSize.SetBounds(110, 72, 60, 20);
            labelOrie.SetBounds(12, 105, 90, 13);
            comboOrie.SetBounds(110, 102, 120, 21);
            labelTesto.AutoSize = labelFont.AutoSize = labelSize.AutoSize = labelOrie.AutoSize = true;
            checkGrassetto.SetBounds(12, 132, 100, 20);
            checkSottolineato.SetBounds(120, 132, 110, 20);
            buttonOk.SetBounds(134, 165, 75, 23);
            buttonCancel.SetBounds(215, 165, 75, 23);

            ClientSize = new Size(302, 200);
            Controls.AddRange(new Control[] { labelTesto, textTesto, labelFont, comboFont, labelSize, numericSize,
                labelOrie, comboOrie, checkGrassetto, checkSottolineato, buttonOk, buttonCancel });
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
            int size;
            textTesto.Text = properties.Testo1;
            // Setting Text rather than SelectedIndex shows the stored name even when it is not an
            // installed family.
            comboFont.Text = properties.Font;
            // Only a whole-number size is shown, clamped into 1..200 because NumericUpDown rejects
            // out-of-range values; a size such as "10.5" fails the parse and the spinner is not
            // set from it.
            if (int.TryParse(properties.Size, out size))
                numericSize.Value = Math.Max(numericSize.Minimum, Math.Min(numericSize.Maximum, size));
            // Come in DrawText1: ogni valore diverso da "Orizzontale" è verticale.
            comboOrie.SelectedIndex = properties.Orie == "Orizzontale" ? 0 : 1;
            checkGrassetto.CheckState = Stato(properties.GrassDefined, properties.Grassetto);
            checkSottolineato.CheckState = Stato(properties.SottoDefined, properties.Sottolineato);
        }

        /// <summary>
        /// Maps the Defined flag and the value to a check state. Undefined gives Indeterminate
        /// whatever the value, so (false, true) shows Indeterminate and (true, false) shows
        /// Unchecked.
        /// </summary>
        private static CheckState Stato(bool definito, bool valore)
        {
            if (!definito)
                return CheckState.Indeterminate;
            return valore ? CheckState.Checked : CheckState.Unchecked;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Solo i valori cambiati diventano Defined; gli altri restano come GetProperties li ha dati.
            if (DialogResult == DialogResult.OK)
            {
                // String == is ordinal and case-sensitive, so changing only the letter case counts
                // as a change.
                if (textTesto.Text != properties.Testo1)
                {
                    properties.Testo1 = textTesto.Text;
                    properties.TestoDefined1 = true;
                }
                if (comboFont.Text != properties.Font)
                {
                    properties.Font = comboFont.Text;
                    properties.FontDefined = true;
                }
                // Size is stored as text, so the spinner's integer is compared as a string: a
                // stored "12" matches 12, while a stored "012" differs and is rewritten as "12".
                string size = ((int)numericSize.Value).ToString();
                if (size != properties.Size)
                {
                    properties.Size = size;
                    properties.SizeDefined = true;
                }
                string orie = (string)comboOrie.SelectedItem;
                // The stored value is normalised as in OnLoad before the comparison. Any stored
                // string other than "Orizzontale" counts as "Verticale", so keeping Verticale on
                // an object stored with an empty string writes nothing.
                if (orie != (properties.Orie == "Orizzontale" ? "Orizzontale" : "Verticale"))
                {
                    properties.Orie = orie;
                    properties.OrieDefined = true;
                }
                // Unlike the other controls, any definite state is written and flagged even when
                // it equals the stored value; only an indeterminate box is skipped.
                if (checkGrassetto.CheckState != CheckState.Indeterminate)
                {
                    // Checked is also true for Indeterminate, but that state has been excluded
                    // above, so here it reflects only Checked.
                    properties.Grassetto = checkGrassetto.Checked;
                    properties.GrassDefined = true;
                }
                if (checkSottolineato.CheckState != CheckState.Indeterminate)
                {
                    properties.Sottolineato = checkSottolineato.Checked;
                    properties.SottoDefined = true;
                }
            }
            base.OnFormClosing(e);
        }
    }
}
