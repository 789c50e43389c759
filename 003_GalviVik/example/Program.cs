using System;
using System.Drawing;
using System.Windows.Forms;
using DrawTools;
using GalviVik.SelreTra;

namespace GalviVikExample
{
    /// <summary>
    /// Esempio della libreria GalviVik: un pulsante per ogni finestra, aperta come la aprirebbe il
    /// programma ospite. Le richieste web passano dal proxy di App.config (i server sostitutivi).
    /// </summary>
    public class ExampleForm : Form
    {
        private readonly ListView openLabels = new ListView();   // le etichette già aperte dall'ospite

        public ExampleForm()
        {
            Text = "GalviVik - esempio";
            ClientSize = new Size(240, 12 * 30 + 10);
            Add("Galleria", Gallery);
            Add("Registrazione", delegate { using (RegisterForm f = new RegisterForm()) f.Execute(); });
            Add("Impostazioni", delegate { using (SettingsForm f = new SettingsForm()) f.Execute(); });
            Add("Informazioni", delegate { using (AboutForm f = new AboutForm()) f.ShowDialog(); });
            Add("Nuovo formato", AddFormat);
            Add("Modifica formati", EditFormats);
            Add("Elimina formati", DeleteFormats);
            Add("Nuova etichetta", NewLabel);
            Add("Apri immagine", OpenImage);
            Add("Pubblica etichetta", Upload);
            Add("Condizioni di download", delegate { using (DownloadDeclaimerForm f = new DownloadDeclaimerForm()) f.ShowDialog(); });
            Add("Registrata?", delegate { MessageBox.Show(RegisterClass.IsRegisterApp ? "Registrata" : RegisterClass.RegisterString); });
        }

        private void Add(string text, EventHandler click)
        {
            Button b = new Button();
            b.Text = text;
            b.SetBounds(10, 10 + Controls.Count * 30, 220, 25);
            b.Click += click;
            Controls.Add(b);
        }

        private void Gallery(object sender, EventArgs e)
        {
            Galery galery = new Galery(openLabels.Items);
            string[] files = galery.GetCwrFileNames();
            MessageBox.Show(files == null ? "Nessuna etichetta scelta" : string.Join("\n", files));
        }

        private void AddFormat(object sender, EventArgs e)
        {
            using (LabelAddForm f = new LabelAddForm())
            {
                LabelType label = f.Execute();
                if (label != null)
                    LabelType.InsertCustomFormat(label);
            }
        }

        private void EditFormats(object sender, EventArgs e)
        {
            using (LabelEditForm f = new LabelEditForm())
            {
                if (f.Execute(LabelType.CustomList))
                    LabelType.EditCustomFormat();
                else
                    LabelType.CancelModifyCustomFormat();
            }
        }

        private void DeleteFormats(object sender, EventArgs e)
        {
            using (LabelDeleteForm f = new LabelDeleteForm())
            {
                if (f.Execute(LabelType.CustomList))
                    LabelType.DoAfterDeleteCustomFormats();
                else
                    LabelType.CancelModifyCustomFormat();
            }
        }

        private void NewLabel(object sender, EventArgs e)
        {
            using (NewFileForm f = new NewFileForm())
            {
                if (f.ShowDialog() == DialogResult.OK)
                    MessageBox.Show(f.LabelName + ": " + f.LabelWidth + " x " + f.LabelHeight + " in, " +
                        f.LabelResolution + " dpi, " + f.LabelFormat);
            }
        }

        private void OpenImage(object sender, EventArgs e)
        {
            using (OpenImageForm f = new OpenImageForm())
            {
                Image image = f.Execute();
                if (image != null)
                    MessageBox.Show("Immagine " + image.Width + " x " + image.Height);
            }
        }

        private void Upload(object sender, EventArgs e)
        {
            using (UploadLabelForm f = new UploadLabelForm())
            {
                f.LoadValues();
                if (f.ShowDialog() == DialogResult.OK)
                    MessageBox.Show(f.LabelName + " " + f.Version + ", categoria " + f.CategoryID + ", licenza " + f.LicenceID);
            }
        }

        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new ExampleForm());
        }
    }
}
