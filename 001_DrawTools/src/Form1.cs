using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace DrawTools
{
    /// <summary>
    /// Finestra principale del programma: la tela dell'etichetta (drawArea dentro panel2), le
    /// etichette di stato e la scelta del font.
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

        private DocToolkit.DocManager docManager;
        private MainMenu mainMenu1;
        private MenuItem menuEdit;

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
            docManager = new DocToolkit.DocManager();
            drawArea.SetNome1("");
            drawArea.Initialize(this, docManager);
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
        }

        private void InitializeComponent()
        {
            mainMenu1 = new MainMenu();
            menuEdit = new MenuItem("&Modifica");
            mainMenu1.MenuItems.AddRange(new MenuItem[] { new MenuItem("&File"), menuEdit });
            Menu = mainMenu1;

            label3 = new Label();
            label5 = new Label();
            label6 = new Label();
            label11 = new Label();
            label20 = new Label();
            comboBox1 = new ComboBox();
            panel2 = new Panel();
            drawArea = new DrawArea();

            label3.Location = new Point(410, 10);
            label3.Size = new Size(60, 20);
            label5.Location = new Point(480, 10);
            label5.Size = new Size(60, 20);
            label6.Location = new Point(410, 40);
            label6.Size = new Size(200, 20);
            label11.Location = new Point(410, 70);
            label11.Size = new Size(60, 20);
            label11.Text = "20";
            label20.Location = new Point(480, 70);
            label20.Size = new Size(60, 20);

            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox1.Location = new Point(10, 200);
            comboBox1.Size = new Size(250, 21);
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
            panel2.Location = new Point(10, 10);
            panel2.Size = new Size(390, 180);
            drawArea.Location = new Point(0, 0);
            panel2.Controls.Add(drawArea);

            ClientSize = new Size(640, 240);
            Controls.AddRange(new Control[] { panel2, label3, label5, label6, label11, label20, comboBox1 });
            Text = "Etichetta";
        }
    }
}
