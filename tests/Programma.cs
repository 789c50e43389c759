using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using DrawTools;

namespace DrawTools.Tests
{
    /// <summary>Starts the program as Main does and drives its canvas and its dialogs.</summary>
    static class Programma
    {
        public static readonly string FileLayout = Path.GetFullPath(@"C:/WaageEtichetta - Dati/WriteLines.txt");

        static Programma()
        {
            // The data folder is there before the program starts, as on the scale's PC.
            Directory.CreateDirectory(Path.GetDirectoryName(FileLayout));
        }

        private static Form1 aperta;

        public static Form1 Avvia()
        {
            Chiudi();
            Form1 form = aperta = new Form1();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Disposes the window, which lets go of the dialogs it owned: left to the finalizer,
        /// their disposal reaches the window's disposed fonts.
        /// </summary>
        public static void Chiudi()
        {
            if (aperta != null)
                aperta.Dispose();
            aperta = null;
        }

        public static string[] Layout()
        {
            return File.ReadAllLines(FileLayout);
        }

        /// <summary>Presses at (x1, y1), drags to (x2, y2) and releases, as the mouse would.</summary>
        public static void Trascina(DrawArea area, int x1, int y1, int x2, int y2)
        {
            Mouse(area, "OnMouseDown", MouseButtons.Left, x1, y1);
            Mouse(area, "OnMouseMove", MouseButtons.Left, x2, y2);
            Mouse(area, "OnMouseUp", MouseButtons.Left, x2, y2);
        }

        public static void Mouse(Control c, string evento, MouseButtons b, int x, int y)
        {
            typeof(Control).GetMethod(evento, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(c, new object[] { new MouseEventArgs(b, 1, x, y, 0) });
        }

        /// <summary>
        /// Runs azione; each modal window it opens is handed to risposta, which may fill it and
        /// gives the result that closes it. Returns the texts of the windows shown.
        /// </summary>
        public static List<string> Dialoghi(Action azione, Func<Form, DialogResult> risposta)
        {
            List<string> testi = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in new List<Form>(EnumerableForms()))
                {
                    if (!f.Modal || f.Tag == (object)"visto")
                        continue;
                    f.Tag = "visto";
                    testi.Add(Testi(f));
                    f.DialogResult = risposta(f);
                }
            };
            timer.Start();
            try { azione(); }
            finally { timer.Stop(); timer.Dispose(); }
            return testi;
        }

        private static IEnumerable<Form> EnumerableForms()
        {
            foreach (Form f in Application.OpenForms)
                yield return f;
        }

        private static string Testi(Control c)
        {
            // Mono's message box paints its text itself and keeps it in a field.
            FieldInfo messaggio = c.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            string s = c.Text + (messaggio != null ? " " + messaggio.GetValue(c) : "");
            foreach (Control figlio in c.Controls)
                s += " " + Testi(figlio);
            return s;
        }
    }

    /// <summary>A type of the tests, foreign to any drawing: it notes when a reader builds it.</summary>
    [Serializable]
    public class Estraneo : ISerializable
    {
        public static bool Creato;

        public Estraneo() { }

        protected Estraneo(SerializationInfo info, StreamingContext context)
        {
            Creato = true;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context) { }

        /// <summary>Writes a file that holds one Estraneo, as the drawing files are written.</summary>
        public static void Scrivi(string file)
        {
            Creato = false;
            using (Stream stream = File.Create(file))
                new BinaryFormatter().Serialize(stream, new object[] { new Estraneo() });
        }
    }
}
