using System;
using System.Drawing;
using System.Drawing.Text;
using System.Reflection;
using System.Windows.Forms;

namespace DrawTools
{
    /// <summary>
    /// Finestra principale del programma: la tela dell'etichetta (drawArea dentro panel2), le
    /// etichette di stato, la scelta del font e i comandi dei menu.
    /// </summary>
    public class Form1 : Form
    {
        public static Label label3;
        public static Label label5;
        public static Label label6;
        public static Label label11;
        public static Label label20;
        public static ComboBox comboBox1;
        public static DrawArea drawArea;
        public static Panel panel2;
        public static PrivateFontCollection pfc = new PrivateFontCollection();

        /// <summary>File di layout che riceve la bilancia e cartella dove si salva con nome.</summary>
        public const string FileLayout = @"C:\WaageEtichetta - Dati\WriteLines.txt";
        public const string CartellaDati = @"C:\WaageEtichetta - Dati";

        // Campi che AggiungiElemento.aggiungi sa aggiungere.
        internal static readonly string[] campi = {
            "PESO", "TARA", "PREZZO", "IMPORTO", "Nome Operatore", "Nome Articolo", "Nome Articolo 2",
            "Cod Articolo", "Data Confezione", "Data Scadenza", "Data", "Ora", "DataStrConfezione",
            "DataStrScadenza", "Lotto", "Data Lotto", "Testo", "BarCode", "Ingredienti",
            "Tabella Nutrizionale 1", "Tabella Nutrizionale 2", "Tabella Nutrizionale 3", "Tabella Nutrizionale 4",
            "Tabella Nutrizionale 5", "Tabella Nutrizionale 6", "Tabella Nutrizionale 7", "Tabella Nutrizionale 8",
            "Tabella Nutrizionale 9", "Tabella Nutrizionale 10",
            "Tracciabilita 1", "Tracciabilita 2", "Tracciabilita 3", "Tracciabilita 4", "Tracciabilita 5",
            "Tracciabilita 6", "Tracciabilita 7", "Tracciabilita 8", "Tracciabilita 9", "Tracciabilita 10",
            "Intestazione Linea 1", "Intestazione Linea 2", "Intestazione Linea 3", "Intestazione Linea 4",
            "Intestazione Linea 5" };

        // Strumenti con un posto in DrawArea.tools[]: tipo, classe dello strumento, campo che crea.
        internal static readonly object[,] strumenti = {
            { DrawArea.DrawToolType.Pointer, null, null },
            { DrawArea.DrawToolType.Rectangle, null, null },
            { DrawArea.DrawToolType.Ellipse, null, null },
            { DrawArea.DrawToolType.Line, null, null },
            { DrawArea.DrawToolType.Polygon, null, null },
            { DrawArea.DrawToolType.Text, null, null },
            { DrawArea.DrawToolType.Text1, null, null },
            { DrawArea.DrawToolType.Text2, null, null },
            { DrawArea.DrawToolType.Image, null, null },
            { DrawArea.DrawToolType.PESO, typeof(ToolPeso), "PESO" },
            { DrawArea.DrawToolType.Tara, typeof(ToolTara), "TARA" },
            { DrawArea.DrawToolType.Prezzo, typeof(ToolPrezzo), "PREZZO" },
            { DrawArea.DrawToolType.Importo, typeof(ToolImporto), "IMPORTO" },
            { DrawArea.DrawToolType.NomeOperatore, typeof(ToolNomeOperatore), "Nome Operatore" },
            { DrawArea.DrawToolType.NomeArticolo, typeof(ToolNomeArticolo), "Nome Articolo" },
            { DrawArea.DrawToolType.DataConfezione, typeof(ToolDataConfezione), "Data Confezione" },
            { DrawArea.DrawToolType.DataScadenza, typeof(ToolDataScadenza), "Data Scadenza" },
            { DrawArea.DrawToolType.Data, typeof(ToolData), "Data" },
            { DrawArea.DrawToolType.Ora, typeof(ToolOra), "Ora" },
            { DrawArea.DrawToolType.DataStrConfezione, typeof(ToolDataStrConfezione), "DataStrConfezione" },
            { DrawArea.DrawToolType.DataStrScadenza, typeof(ToolDataStrScadenza), "DataStrScadenza" },
            { DrawArea.DrawToolType.Ingredienti, typeof(ToolIngredienti), "Ingredienti" },
            { DrawArea.DrawToolType.BarCode, typeof(ToolBarCode), "BarCode" },
            { DrawArea.DrawToolType.Tracciabilita1, typeof(ToolTracciabilita1), "Tracciabilita 1" },
            { DrawArea.DrawToolType.Tracciabilita2, typeof(ToolTracciabilita2), "Tracciabilita 2" },
            { DrawArea.DrawToolType.Tracciabilita3, typeof(ToolTracciabilita3), "Tracciabilita 3" },
            { DrawArea.DrawToolType.Tracciabilita4, typeof(ToolTracciabilita4), "Tracciabilita 4" },
            { DrawArea.DrawToolType.Tracciabilita5, typeof(ToolTracciabilita5), "Tracciabilita 5" },
            { DrawArea.DrawToolType.Tracciabilita6, typeof(ToolTracciabilita6), "Tracciabilita 6" },
            { DrawArea.DrawToolType.Tracciabilita7, typeof(ToolTracciabilita7), "Tracciabilita 7" },
            { DrawArea.DrawToolType.Tracciabilita8, typeof(ToolTracciabilita8), "Tracciabilita 8" },
            { DrawArea.DrawToolType.Tracciabilita9, typeof(ToolTracciabilita9), "Tracciabilita 9" },
            { DrawArea.DrawToolType.Tracciabilita10, typeof(ToolTracciabilita10), "Tracciabilita 10" },
            { DrawArea.DrawToolType.Intestazione1, typeof(ToolIntestazione1), "Intestazione Linea 1" },
            { DrawArea.DrawToolType.Intestazione2, typeof(ToolIntestazione2), "Intestazione Linea 2" },
            { DrawArea.DrawToolType.Intestazione3, typeof(ToolIntestazione3), "Intestazione Linea 3" },
            { DrawArea.DrawToolType.Intestazione4, typeof(ToolIntestazione4), "Intestazione Linea 4" },
            { DrawArea.DrawToolType.Intestazione5, typeof(ToolIntestazione5), "Intestazione Linea 5" } };

        internal DocToolkit.DocManager docManager;
        private MainMenu mainMenu1;
        private MenuItem menuDelete, menuSelectAll, menuFront, menuBack, menuProperties, menuTextProperties;
        private TextBox textBoxIP;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new Form1());
        }

        public Form1()
        {
            InitializeComponent();
            new CheckFont().LoadFont();
            docManager = new DocToolkit.DocManager(this);
            docManager.FileDialogFilter = "Etichetta (*.dtl)|*.dtl|Tutti i file (*.*)|*.*";
            docManager.NewDocName = "Etichetta.dtl";
            docManager.SaveEvent += delegate (object s, DocToolkit.SerializationEventArgs e) { e.Formatter.Serialize(e.Stream, drawArea.GraphicsList); };
            docManager.LoadEvent += delegate (object s, DocToolkit.SerializationEventArgs e) { e.Formatter.Binder = new GraphicsList.DrawingBinder(); drawArea.GraphicsList = (GraphicsList)e.Formatter.Deserialize(e.Stream); drawArea.Refresh(); };
            docManager.ClearEvent += delegate { drawArea.GraphicsList = new GraphicsList(); NuovoLayout(); drawArea.Refresh(); };
            docManager.DocChangedEvent += delegate { Text = "Etichetta - " + docManager.Title; };
            drawArea.SetNome1(Application.StartupPath + "\\bmp\\barCode.bmp");
            drawArea.Initialize(this, docManager);
            // La tela parte vuota, e così il file di layout (la cartella dei dati c'è già).
            NuovoLayout();
            Text = "Etichetta - " + docManager.Title;
        }

        public static void SetX(string x)
        {
            label3.Text = x;
        }

        public static void SetLabel6(string testo)
        {
            label6.Text = testo;
        }

        public void SetStateOfControls()
        {
            bool selezione = drawArea.GraphicsList.SelectionCount > 0;
            menuDelete.Enabled = selezione;
            menuFront.Enabled = selezione;
            menuBack.Enabled = selezione;
            menuProperties.Enabled = selezione;
            menuTextProperties.Enabled = selezione;
            menuSelectAll.Enabled = drawArea.GraphicsList.Count > 0;
        }

        /// <summary>Scrive il file di layout vuoto (53 righe).</summary>
        public void NuovoLayout()
        {
            new PulituraFile().pulitura();
        }

        /// <summary>Aggiunge il campo nel punto di partenza, con il font scelto in comboBox1.</summary>
        public void AggiungiCampo(string campo)
        {
            new AggiungiElemento().aggiungi(campo);
        }

        /// <summary>Attiva lo strumento; quelli dei campi prendono prima nome, misure e font.</summary>
        public void ScegliStrumento(DrawArea.DrawToolType tipo)
        {
            for (int i = 0; i < strumenti.GetLength(0); i++)
            {
                Type tool = (Type)strumenti[i, 1];
                string campo = (string)strumenti[i, 2];
                if ((DrawArea.DrawToolType)strumenti[i, 0] != tipo || tool == null)
                    continue;
                DrawObject.lastTesto1 = campo;
                ControlloFont cf = new ControlloFont();
                string[] r = cf.check(campo, cf.controlloFont1("001", campo), comboBox1.SelectedIndex, "0000", "0000", "0000");
                Imposta(tool, "SetNome1", campo);
                Imposta(tool, "SetAltez", Convert.ToInt32(r[3]));
                Imposta(tool, "SetLarg", Convert.ToInt32(r[4]));
                Imposta(tool, "SetGra", (float)Convert.ToDouble(r[0]));
                Imposta(tool, "SetGra2", (float)Convert.ToDouble(r[1]));
                Imposta(tool, "SetFf", Convert.ToInt32(r[2]));
            }
            drawArea.ActiveTool = tipo;
        }

        private static void Imposta(Type tool, string metodo, object valore)
        {
            MethodInfo m = tool.GetMethod(metodo, BindingFlags.Public | BindingFlags.Static);
            if (m != null)
                m.Invoke(null, new object[] { valore });
        }

        /// <summary>L'etichetta come la vede la bilancia: sfondo bianco e campi, senza selezione.</summary>
        public Bitmap Etichetta()
        {
            Bitmap bmp = new Bitmap(drawArea.Width, drawArea.Height);
            drawArea.GraphicsList.UnselectAll();
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                drawArea.GraphicsList.Draw(g);
            }
            return bmp;
        }

        /// <summary>
        /// Spedisce l'etichetta alla bilancia all'indirizzo dato: righe di 48 byte, un bit per
        /// pixel, 1 per il nero. Un indirizzo non valido o che non risponde non viene contattato.
        /// </summary>
        public bool Invia(string indirizzo)
        {
            if (!new ControlloIP().IsValidIp(indirizzo))
            {
                MessageBox.Show(this, "Indirizzo non valido: " + indirizzo, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (!new Ping1().Avvio(indirizzo))
            {
                MessageBox.Show(this, "La bilancia " + indirizzo + " non risponde", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            Tcp1 t = new Tcp1();
            using (Bitmap bmp = Etichetta())
            {
                int[,] mat = new int[bmp.Height, t.Col];
                for (int y = 0; y < bmp.Height; y++)
                    for (int x = 0; x < Math.Min(bmp.Width, t.Col * 8); x++)
                        if (bmp.GetPixel(x, y).GetBrightness() < 0.5f)
                            mat[y, x / 8] |= 0x80 >> (x % 8);
                t.Mat = mat;
            }
            t.Etichetta = label11.Text;
            t.Server = indirizzo;
            Trasferimento finestra = new Trasferimento();
            finestra.Show(this);
            try
            {
                t.tcp(indirizzo, "OK");
            }
            finally
            {
                finestra.Close();
            }
            return true;
        }

        private void InitializeComponent()
        {
            mainMenu1 = new MainMenu();
            MenuItem menuFile = new MenuItem("&File");
            menuFile.MenuItems.AddRange(new MenuItem[] {
                new MenuItem("&Nuovo", delegate { docManager.NewDocument(); }, Shortcut.CtrlN),
                new MenuItem("&Apri...", delegate { docManager.OpenDocument(null); }, Shortcut.CtrlO),
                new MenuItem("&Salva", delegate { docManager.SaveDocument(DocToolkit.SaveType.Save); }, Shortcut.CtrlS),
                new MenuItem("Salva &con nome...", delegate { docManager.SaveDocument(DocToolkit.SaveType.SaveAs); }),
                new MenuItem("-"),
                new MenuItem("Salva &layout con nome...", delegate { SalvaLayout(); }),
                new MenuItem("&Ricostruisci i campi dal layout", delegate { new CancellaCampiClick().cancella(label6.Text); }),
                new MenuItem("Correggi la riga del codice a &barre", delegate { new ControlloFont().checkBarCode(FileLayout, comboBox1.Text, comboBox1.SelectedIndex); }),
                new MenuItem("Salva &bitmap...", delegate { SalvaBitmap(); }),
                new MenuItem("&Invia alla bilancia", delegate { Invia(textBoxIP.Text); }),
                new MenuItem("-"),
                new MenuItem("&Esci", delegate { Close(); }) });

            menuDelete = new MenuItem("&Elimina", delegate { new CancellaCampiClick().cancellaSelezione(); }, Shortcut.Del);
            menuSelectAll = new MenuItem("Seleziona &tutto", delegate { drawArea.GraphicsList.SelectAll(); drawArea.Refresh(); }, Shortcut.CtrlA);
            menuFront = new MenuItem("Porta in &primo piano", delegate { if (drawArea.GraphicsList.MoveSelectionToFront()) Cambiato(); });
            menuBack = new MenuItem("Porta in &fondo", delegate { if (drawArea.GraphicsList.MoveSelectionToBack()) Cambiato(); });
            menuProperties = new MenuItem("&Proprietà...", delegate { if (drawArea.GraphicsList.ShowPropertiesDialog(this)) Cambiato(); });
            menuTextProperties = new MenuItem("Proprietà del te&sto...", delegate { if (drawArea.GraphicsList.ShowTextProperties(this)) Cambiato(); });
            MenuItem menuEdit = new MenuItem("&Modifica", new MenuItem[] { menuDelete, menuSelectAll, menuFront, menuBack, menuProperties, menuTextProperties });
            menuEdit.Popup += delegate { SetStateOfControls(); };

            MenuItem menuCampi = new MenuItem("&Campi");
            foreach (string campo in campi)
            {
                string c = campo;
                menuCampi.MenuItems.Add(c, delegate { AggiungiCampo(c); });
            }
            MenuItem menuStrumenti = new MenuItem("&Strumenti");
            for (int i = 0; i < strumenti.GetLength(0); i++)
            {
                DrawArea.DrawToolType tipo = (DrawArea.DrawToolType)strumenti[i, 0];
                menuStrumenti.MenuItems.Add(tipo.ToString(), delegate { ScegliStrumento(tipo); });
            }
            mainMenu1.MenuItems.AddRange(new MenuItem[] { menuFile, menuEdit, menuCampi, menuStrumenti });
            Menu = mainMenu1;

            label3 = new Label();
            label5 = new Label();
            label6 = new Label();
            label11 = new Label();
            label20 = new Label();
            comboBox1 = new ComboBox();
            panel2 = new Panel();
            drawArea = new DrawArea();
            textBoxIP = new TextBox();
            Label labelIP = new Label();

            label3.SetBounds(410, 10, 60, 20);
            label5.SetBounds(480, 10, 60, 20);
            label6.SetBounds(410, 40, 220, 20);
            // Lunghezza dell'etichetta in mm: 160 px a 8 px/mm.
            label11.SetBounds(410, 70, 60, 20);
            label11.Text = "20";
            label20.SetBounds(480, 70, 60, 20);
            labelIP.SetBounds(280, 203, 80, 20);
            labelIP.Text = "IP bilancia";
            textBoxIP.SetBounds(360, 200, 150, 21);

            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox1.SetBounds(10, 200, 250, 21);
            comboBox1.Items.AddRange(new object[] {
                "ARIAL 12       1x1   1,8 mm.",
                "ARIAL 16       1x1   2,2 mm.",
                "ARIAL 20       1x1   2,7 mm.",
                "ARIAL 12       1x2   3,6 mm.",
                "ARIAL 12       2x2   3,6 mm.",
                "ARIAL 16       1x2   4,4 mm.",
                "ARIAL 16       2x2   4,4 mm.",
                "ARIAL 20       1x2   5,4 mm.",
                "ARIAL 20       2x2   5,4 mm.",
                "ARIAL BOLD 12  1x1   1,8 mm.",
                "ARIAL BOLD 16  1x1   2,2 mm.",
                "ARIAL BOLD 12  1x2   3,6 mm.",
                "ARIAL BOLD 12  2x2   3,6 mm.",
                "ARIAL BOLD 16  1x2   4,4 mm.",
                "ARIAL BOLD 16  2x2   4,4 mm.",
                "ARIAL BOLD 20  1x1   5,4 mm.",
                "ARIAL BOLD 20  1x2   8,1 mm."});
            comboBox1.SelectedIndex = 0;

            panel2.AutoScroll = true;
            panel2.SetBounds(10, 10, 390, 180);
            drawArea.Location = new Point(0, 0);
            panel2.Controls.Add(drawArea);

            ClientSize = new Size(640, 240);
            Controls.AddRange(new Control[] { panel2, label3, label5, label6, label11, label20, comboBox1, labelIP, textBoxIP });
        }

        private void Cambiato()
        {
            drawArea.SetDirty();
            drawArea.Refresh();
        }

        /// <summary>Copia il file di layout nella cartella dei dati con il numero dato dall'utente.</summary>
        internal void SalvaLayout()
        {
            string[] t = new InputBox().InputBox1("Salva layout", "Numero dell'etichetta (fino a 3 cifre):");
            if (t[0].Length > 0)
                new CopiaFile().Copia(t[0], CartellaDati);
        }

        private void SalvaBitmap()
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Bitmap (*.bmp)|*.bmp";
            if (dlg.ShowDialog(this) != DialogResult.OK)
                return;
            using (Bitmap bmp = Etichetta())
                new Salvataggio().Salva(bmp, dlg.FileName);
        }
    }
}
