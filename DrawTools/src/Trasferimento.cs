/*
 * Builds a fixed-size, centred dialog with a progress bar above a status label that starts as
 * "Trasmissione in corso...". The two controls are kept in static fields, so they can be reached
 * without holding the window.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DrawTools
{
    /// <summary>
    /// Finestra di avanzamento della spedizione dell'etichetta alla bilancia (Tcp1.tcp).
    /// </summary>
    public class Trasferimento : Form
    {
        /// <summary>
        /// Each new Trasferimento replaces both static fields, so they always point to the controls
        /// of the window built last.
        /// </summary>
        public static ProgressBar progressBar1;
        public static Label label5;

        public Trasferimento()
        {
            progressBar1 = new ProgressBar();
            label5 = new Label();
            progressBar1.SetBounds(12, 12, 360, 23);
            label5.SetBounds(12, 45, 360, 20);
            label5.Text = "Trasmissione in corso...";
            ClientSize = new Size(384, 75);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            Text = "Trasferimento";
            Controls.AddRange(new Control[] { progressBar1, label5 });
        }
    }
}
