/*
 * Opens a window with a column of sixteen buttons, each opening one GalviVik or DrawTools window
 * the way a host program would, then reporting what came back in a message box. Before any button
 * exists, the constructor saves a sample drawing of a rectangle and an ellipse to a file in the
 * template folder. It also keeps that drawing in a private DrawArea. The preview, drawing-area and
 * browse buttons read that file back, and the label properties button edits the in-memory copy.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using DocToolkit;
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
        private readonly DrawArea drawArea = new DrawArea();      // l'area di disegno dell'ospite
        // Un disegno salvato come lo salva il programma, nella cartella dei modelli.
        private static readonly string sample = Path.Combine(Application.StartupPath, "etichette", "Esempio.cwr");

        public ExampleForm()
        {
            Text = "GalviVik - esempio";
            // Sixteen buttons 30 pixels apart plus a 10-pixel margin: the last button sits at y =
            // 10 + 15 × 30 = 460 and ends at 485, inside the 490-pixel height.
            ClientSize = new Size(240, 16 * 30 + 10);
            // Runs first so the sample file and the template folder exist before any handler reads
            // them.
            SaveSample();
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
            Add("Proprietà etichetta", LabelProperties);
            Add("Area di disegno", ShowImageArea);
            Add("Anteprima etichetta", Preview);
            Add("Sfoglia etichette", Browse);
        }

        /// <summary>
        /// Un rettangolo e un'ellisse, salvati come fa il programma (File > Salva) e tenuti
        /// nell'area di disegno dell'ospite.
        /// </summary>
        private void SaveSample()
        {
            GraphicsList drawing = new GraphicsList();
            drawing.Add(new DrawRectangle(10, 10, 200, 60));
            drawing.Add(new DrawEllipse(30, 20, 80, 40));
            // File.Create needs the folder to exist, and CreateDirectory does nothing if it is
            // already there.
            Directory.CreateDirectory(Path.GetDirectoryName(sample));
            using (Stream stream = File.Create(sample))
                new BinaryFormatter().Serialize(stream, drawing);
            // The same list object that was just serialized also backs drawArea, so
            // LabelProperties edits the drawing in memory, not the file.
            drawArea.GraphicsList = drawing;
            DocumentManager.TemplateFolder = Path.GetDirectoryName(sample);
        }

        private void LabelProperties(object sender, EventArgs e)
        {
            using (LabelPropertiesForm f = new LabelPropertiesForm())
            {
                // Execute returns true only when the dialog is confirmed, and only then are the
                // format name, its size in inches and the resolution read back from drawArea's
                // list.
                if (f.Execute(drawArea))
                    MessageBox.Show(drawArea.GraphicsList.Format.Name + ": " + drawArea.GraphicsList.Format.Rect.Width + " x " +
                        drawArea.GraphicsList.Format.Rect.Height + " in, " + drawArea.GraphicsList.Resolution + " dpi");
            }
        }

        private void ShowImageArea(object sender, EventArgs e)
        {
            Form window = new Form();
            window.Text = "ImageArea - " + Path.GetFileName(sample);
            window.ClientSize = new Size(384, 160);
            // The Label is a new one belonging to no form, passed only to satisfy the constructor.
            ImageArea area = new ImageArea(new FormManager(window), new Label());
            area.Dock = DockStyle.Fill;
            // The drawing is reloaded from the saved file rather than taken from drawArea, so this
            // window shows what the file holds.
            area.DrawArea.GraphicsList = CWRToBitmap.GetGraphicsListFromFile(sample);
            // Solo da vedere: gli strumenti del programma riportano ogni selezione nelle
            // etichette di Form1, che qui non c'è.
            area.DrawArea.Enabled = false;
            window.Controls.Add(area);
            window.Show();
        }

        private void Preview(object sender, EventArgs e)
        {
            Form window = new Form();
            window.Text = "CWRToBitmap - " + Path.GetFileName(sample);
            PictureBox picture = new PictureBox();
            // With AutoSize the picture box takes the bitmap's size, and the window's client area
            // is then set to match it.
            picture.Image = CWRToBitmap.GetBitmapFromCWRFile(sample);
            picture.SizeMode = PictureBoxSizeMode.AutoSize;
            window.Controls.Add(picture);
            window.ClientSize = picture.Image.Size;
            window.Show();
        }

        /// <summary>
        /// ViewerTest si apre sulla cartella dei modelli, che contiene l'esempio; sotto Mono si
        /// ferma già nel costruttore, che prende le icone da shell32.dll di Windows.
        /// </summary>
        private void Browse(object sender, EventArgs e)
        {
            // Execute fills path through the ref parameter, and a non-null result means an
            // etiquette was chosen.
            string path = "";
            try
            {
                using (ViewerTest f = new ViewerTest())
                    MessageBox.Show(f.Execute(ref path) != null ? path : "Nessuna etichetta scelta");
            }
            catch (Exception ex)
            {
                // Any exception from ViewerTest is shown with its type name and message instead of
                // ending the program.
                MessageBox.Show("ViewerTest: " + ex.GetType().Name + ": " + ex.Message);
            }
        }

        private void Add(string text, EventHandler click)
        {
            Button b = new Button();
            b.Text = text;
            // Controls.Count before the add is the button's index, so the third button (Count = 2)
            // goes at y = 10 + 2 × 30 = 70.
            b.SetBounds(10, 10 + Controls.Count * 30, 220, 25);
            b.Click += click;
            Controls.Add(b);
        }

        private void Gallery(object sender, EventArgs e)
        {
            // Galery gets the items of openLabels, and nothing in this example adds to that list,
            // so it stays empty.
            Galery galery = new Galery(openLabels.Items);
            string[] files = galery.GetCwrFileNames();
            // A null array means the gallery closed without a choice.
            MessageBox.Show(files == null ? "Nessuna etichetta scelta" : string.Join("\n", files));
        }

        private void AddFormat(object sender, EventArgs e)
        {
            using (LabelAddForm f = new LabelAddForm())
            {
                LabelType label = f.Execute();
                // Execute returns null when nothing was entered, and only a returned format is
                // inserted into the custom list.
                if (label != null)
                    LabelType.InsertCustomFormat(label);
            }
        }

        private void EditFormats(object sender, EventArgs e)
        {
            using (LabelEditForm f = new LabelEditForm())
            {
                // A confirmed dialog commits the changes made to LabelType.CustomList, and a
                // cancelled one rolls them back.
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
                // As with editing, a confirmed dialog finalises the deletions and a cancelled one
                // restores the custom list.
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
                // LoadValues fills the form before it is shown, and the fields are read back only
                // after OK.
                f.LoadValues();
                if (f.ShowDialog() == DialogResult.OK)
                    MessageBox.Show(f.LabelName + " " + f.Version + ", categoria " + f.CategoryID + ", licenza " + f.LicenceID);
            }
        }

        /// <summary>
        /// Windows Forms dialogs and controls need the main thread in a single-threaded COM
        /// apartment.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new ExampleForm());
        }
    }
}
