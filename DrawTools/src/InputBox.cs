using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;


namespace DrawTools
{
    class InputBox   //funzione inputbox
    {
        /// <summary>
        /// Shows a modal dialog and returns a two-element array. Only the first element is set; the
        /// second is always null.
        /// </summary>
        public string[] InputBox1(string title, string promptText)
        {
            //Dimensiona inputbox
            Form form = new Form();
            Label label = new Label();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();
            string[] t = new string[2];

            form.Text = title;
            label.Text = promptText;
            buttonOk.Text = "OK";
            buttonCancel.Text = "Annulla";

            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;
            label.SetBounds(9, 15, 372, 13);
            textBox.SetBounds(12, 36, 372, 20);
            buttonOk.SetBounds(228, 72, 75, 23);
            buttonCancel.SetBounds(309, 72, 75, 23);

            label.AutoSize = true;
            textBox.Anchor = textBox.Anchor | AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // Together with the digit filter below, this limits typed input to at most three
            // digits.
            textBox.MaxLength = 3;
            textBox.KeyPress += new KeyPressEventHandler(textBox_KeyPress);

            // Controls are laid out for this width first. The next resize then moves the
            // right-anchored buttons and stretches the text box.
            form.ClientSize = new Size(396, 107);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
            // The width is at least 300, or the prompt's right edge plus 10: a label ending at 409
            // gives 419.
            form.ClientSize = new Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            // Enter acts as OK and Esc acts as Cancel.
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;
            form.TopMost = true;
            form.ActiveControl = textBox;
            DialogResult result = form.ShowDialog();  // Mostra a video inputbox e aspetta l'INPUT dell'utente



            if (result == DialogResult.OK)   //se preme ok allora mostra il valore inserito in inputbox
            {
                t[0] = textBox.Text;  // il primo elemento del vettore di stringhe è il numero inserito dall'utente
            }
            else
            {
                // OK on an empty box also returns an empty string, so callers cannot tell it apart
                // from Cancel.
                t[0] = ""; //se preme annulla il risultato è una STRINGA VUOTA
            }
            form.Dispose(); // libera la memoria allocata per il form
            return t;  //ATTENZIONE!!! VA RESTITUITO t E NON t[0] !!!
        }
        private void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters such as Backspace are still allowed.
            e.Handled = !Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar);   //consenti solo numeri
        }

    }

}
