/*
 * Exercises the label designer through Programma. Most tests open a new Form1 and drive its static
 * drawArea, combo box and menu, then check the objects on the canvas and the rows of the layout
 * file on disk. Dialogs are answered from a timer through Programma.Dialoghi while the called
 * method waits on them. Dispose closes the window after each test, but the layout file, Form1's
 * static members and static fields such as Data.altezza are shared, so each test reads the state
 * it needs at its start.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DrawTools;
using Xunit;

namespace DrawTools.Tests
{
    public class ProgrammaTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test and disposes it afterwards, so the window is
        /// closed before the next test opens its own, even when an assertion has failed.
        /// </summary>
        public void Dispose()
        {
            Programma.Chiudi();
        }

        /// <summary>
        /// Tail expected after the two-digit row number on a row that holds no field: the second
        /// row, when empty, reads "02" + Vuota.
        /// </summary>
        private const string Vuota = "00000000001000000000000";

        [Fact]
        public void NuovoLayoutScriveLe53RigheVuote()
        {
            Programma.Avvia();
            // The file is spoiled first, so the checks pass only if pulitura rewrites it whole
            // instead of keeping what is there.
            File.WriteAllText(Programma.FileLayout, "rotto");
            new PulituraFile().pulitura();
            string[] righe = Programma.Layout();
            // Rows are numbered from 01, so index i starts with i+1 in two digits: righe[52]
            // starts with "53". Row 25 is the one row checked that has a different tail.
            Assert.Equal(53, righe.Length);
            Assert.Equal("01" + Vuota, righe[0]);
            Assert.Equal("25" + "00000000116000000000000", righe[24]);
            Assert.Equal("53" + Vuota, righe[52]);
        }

        [Fact]
        public void AllAvvioLaTelaEPronta()
        {
            Form1 form = Programma.Avvia();
            Assert.Equal(DrawArea.DrawToolType.Pointer, Form1.drawArea.ActiveTool);
            Assert.Equal(0, Form1.drawArea.GraphicsList.Count);
            // 384 by 160 is the canvas size. The send test expects a bitmap 160 rows high as well.
            Assert.Equal(new Size(384, 160), Form1.drawArea.Size);
            Assert.Equal(17, Form1.comboBox1.Items.Count);
            Assert.Equal("ARIAL BOLD 20  1x2   8,1 mm.", Form1.comboBox1.Items[16]);
            // Menu texts may carry the ampersand that marks the access key, so it is removed
            // before comparing.
            Assert.Equal("Modifica", form.Menu.MenuItems[1].Text.Replace("&", ""));
        }

        [Fact]
        public void OgniCampoAggiuntoScriveLaSuaRiga()
        {
            Form1 form = Programma.Avvia();
            foreach (string campo in Form1.campi)
            {
                string[] prima = Programma.Layout();
                form.AggiungiCampo(campo);
                // The newest object is always at index 0, so every field added lands at the front
                // of the list.
                Assert.Equal(campo, Form1.drawArea.GraphicsList[0].Testo1);
                Assert.True(Form1.drawArea.GraphicsList[0].Selected, campo);
                string[] dopo = Programma.Layout();
                // Indexes 0 to 52 need both files to have 53 rows. A shorter file throws here
                // instead of failing the assertion.
                var cambiate = Enumerable.Range(0, 53).Where(i => prima[i] != dopo[i]).ToList();
                Assert.True(cambiate.Count == 1, campo + ": righe cambiate " + cambiate.Count);
                // Characters 2 to 9, right after the row number, of the one changed row must read
                // "00010001", whatever field was added.
                Assert.Equal("00010001", dopo[cambiate[0]].Substring(2, 8));
            }
            // No field replaced another: the count equals the number of names.
            Assert.Equal(Form1.campi.Length, Form1.drawArea.GraphicsList.Count);
        }

        [Fact]
        public void OgniStrumentoAggiungeIlSuoOggetto()
        {
            Form1 form = Programma.Avvia();
            // Row 0 of strumenti is skipped. Column 0 holds the tool type, and column 2, when not
            // null, holds the text the new object must carry.
            for (int i = 1; i < Form1.strumenti.GetLength(0); i++)
            {
                DrawArea.DrawToolType tipo = (DrawArea.DrawToolType)Form1.strumenti[i, 0];
                // A new list each time makes index 0 the object just drawn and a count of 1
                // meaningful.
                Form1.drawArea.GraphicsList = new GraphicsList();
                form.ScegliStrumento(tipo);
                Assert.Equal(tipo, Form1.drawArea.ActiveTool);
                // The drag runs up and to the left, from (120, 90) to (60, 40), so the object is
                // drawn backwards.
                Programma.Trascina(Form1.drawArea, 120, 90, 60, 40);
                Assert.True(Form1.drawArea.GraphicsList.Count == 1, tipo.ToString());
                DrawObject o = Form1.drawArea.GraphicsList[0];
                Assert.True(o.Selected, tipo.ToString());
                Assert.Equal(DrawArea.DrawToolType.Pointer, Form1.drawArea.ActiveTool);
                // For objects with eight handles, handle 1 must end up above and left of handle 5
                // after the backwards drag.
                if (o.HandleCount == 8)
                    Assert.True(o.GetHandle(1).X <= o.GetHandle(5).X && o.GetHandle(1).Y <= o.GetHandle(5).Y, tipo + " non normalizzato");
                if (Form1.strumenti[i, 2] != null)
                    Assert.Equal(Form1.strumenti[i, 2], o.Testo1);
            }
            // Immagine e codice a barre seguono un trascinamento a piccoli passi oltre i 15 px.
            foreach (DrawArea.DrawToolType tipo in new[] { DrawArea.DrawToolType.Image, DrawArea.DrawToolType.BarCode })
            {
                Form1.drawArea.GraphicsList = new GraphicsList();
                form.ScegliStrumento(tipo);
                Programma.Mouse(Form1.drawArea, "OnMouseDown", MouseButtons.Left, 100, 50);
                // Six moves of 10 px take the pointer from x=100 to x=160. The object must reach
                // that last position, not stop at an earlier one.
                for (int x = 110; x <= 160; x += 10)
                    Programma.Mouse(Form1.drawArea, "OnMouseMove", MouseButtons.Left, x, 50);
                Programma.Mouse(Form1.drawArea, "OnMouseUp", MouseButtons.Left, 160, 50);
                DrawObject o = Form1.drawArea.GraphicsList[0];
                Assert.True(o.GetHandle(1).X == 160 || o.GetHandle(5).X == 160, tipo + " non segue");
            }
        }

        [Fact]
        public void RettangoloDiSelezioneScegliICampiCheTocca()
        {
            Form1 form = Programma.Avvia();
            form.ScegliStrumento(DrawArea.DrawToolType.Rectangle);
            Programma.Trascina(Form1.drawArea, 20, 20, 60, 50);
            form.ScegliStrumento(DrawArea.DrawToolType.Rectangle);
            Programma.Trascina(Form1.drawArea, 200, 100, 240, 130);
            // After each drawing the tool is back to Pointer, so this drag is a selection box from
            // (10, 10) to (100, 80). It touches the first rectangle (20..60, 20..50) but not the
            // second (200..240, 100..130).
            Programma.Trascina(Form1.drawArea, 10, 10, 100, 80);
            // Index 0 is the newest object, the second rectangle, so it must stay unselected while
            // index 1, the first one drawn, is selected.
            Assert.False(Form1.drawArea.GraphicsList[0].Selected);
            Assert.True(Form1.drawArea.GraphicsList[1].Selected);
        }

        [Fact]
        public void ControlloFontDaLeMisureCheIlDrawDelCampoAspetta()
        {
            Programma.Avvia();
            // Indice 6: "ARIAL 16       2x2   4,4 mm.", codice 012; Peso disegna in Arial 16 l'altezza 38.
            string[] r = new ControlloFont().check("PESO", "ARIAL 12       1x1   1,8 mm.", 6, "0000", "0000", "0000");
            Assert.Equal(new[] { "2", "2", "16", "146", "38", "0", "1" }, r);
            // The check also writes its code into the first layout row, at characters 10 to 12.
            Assert.Equal("012", Programma.Layout()[0].Substring(10, 3));
            // Grassetto dall'indice 9; senza scelta vale la descrizione data.
            Assert.Equal(new[] { "1", "1", "12", "55", "15", "1", "2" }, new ControlloFont().check("PESO", "", 9, "0000", "0000", "0000"));
            // Un codice letto dal layout torna lo stesso codice.
            ControlloFont cf = new ControlloFont();
            foreach (string codice in new[] { "007", "033" })
                Assert.Equal(codice, cf.controlloFont(cf.controlloFont1(codice, "PESO"), "PESO"));
        }

        [Fact]
        public void ModificaSenzaSelezioneEProprietaApplicate()
        {
            Form1 form = Programma.Avvia();
            // With an empty canvas every item of the Modifica menu must be disabled.
            form.SetStateOfControls();
            MenuItem modifica = form.Menu.MenuItems[1];
            foreach (MenuItem voce in modifica.MenuItems)
                Assert.False(voce.Enabled, voce.Text);

            form.AggiungiCampo("PESO");
            DrawObject peso = Form1.drawArea.GraphicsList[0];
            form.SetStateOfControls();
            Assert.True(modifica.MenuItems[0].Enabled);
            // The properties dialog is found through Controls.Find with searchAllChildren, so the
            // control may sit inside a container. OK must apply its value to the selected field.
            Programma.Dialoghi(() => Form1.drawArea.GraphicsList.ShowPropertiesDialog(form), f =>
            {
                ((NumericUpDown)f.Controls.Find("numericPenWidth", true)[0]).Value = 5;
                return DialogResult.OK;
            });
            Assert.Equal(5, peso.PenWidth);
        }

        [Fact]
        public void LeEtichetteDelleProprietaContengonoIlTesto()
        {
            // Each dialog is created but never shown, and its labels' preferred sizes must fit in
            // their actual sizes. The using block disposes each dialog.
            foreach (Form f in new Form[] { new PropertiesDialog(), new PropertiesText() })
                using (f)
                    foreach (Label l in f.Controls.OfType<Label>())
                        Assert.True(l.PreferredSize.Height <= l.Height && l.PreferredSize.Width <= l.Width, l.Text);
        }

        [Fact]
        public void NuovoRidisegnaSubitoLaTela()
        {
            Form1 form = Programma.Avvia();
            bool ridisegnata = false;
            // The handler is hooked before NewDocument, so the flag proves the canvas was
            // invalidated during the call itself.
            Form1.drawArea.Invalidated += delegate { ridisegnata = true; };
            Assert.True(form.docManager.NewDocument());
            Assert.True(ridisegnata);
        }

        [Fact]
        public void DisegnoSalvatoERiaperto()
        {
            Form1 form = Programma.Avvia();
            foreach (string campo in new[] { "PESO", "Data", "Tracciabilita 2", "BarCode" })
                form.AggiungiCampo(campo);
            Programma.Trascina(Form1.drawArea, 5, 5, 5, 5);
            string file = Path.GetFullPath("disegno.dtl");
            Assert.True(form.docManager.SaveDocument(file));
            // A successful save clears Dirty.
            Assert.False(form.docManager.Dirty);
            // NewDocument replaces the list, so the old one is kept here for the comparison after
            // reopening.
            var prima = Form1.drawArea.GraphicsList;
            Assert.True(form.docManager.NewDocument());
            Assert.Equal(0, Form1.drawArea.GraphicsList.Count);
            // Come in un avvio nuovo: nessun campo ha ancora dato le misure alla sua classe.
            Data.altezza = Data.larghezza = Peso.altezza = Peso.larghezza = 0;
            Assert.True(form.docManager.OpenDocument(file));
            var dopo = Form1.drawArea.GraphicsList;
            form.Etichetta().Dispose();
            Assert.Equal(prima.Count, dopo.Count);
            // Objects are compared in order, one by one: type, text, image and the two corner
            // handles 1 and 5.
            for (int i = 0; i < prima.Count; i++)
            {
                Assert.Equal(prima[i].GetType(), dopo[i].GetType());
                Assert.Equal(prima[i].Testo1, dopo[i].Testo1);
                Assert.Equal(prima[i].Immagine, dopo[i].Immagine);
                Assert.Equal(prima[i].GetHandle(1), dopo[i].GetHandle(1));
                Assert.Equal(prima[i].GetHandle(5), dopo[i].GetHandle(5));
            }

            File.WriteAllText("nondisegno.dtl", "non è un disegno");
            // Opening a file that is not a drawing must fail with exactly one message, and that
            // message names the file.
            var testi = Programma.Dialoghi(() => Assert.False(form.docManager.OpenDocument(Path.GetFullPath("nondisegno.dtl"))), f => DialogResult.OK);
            Assert.Single(testi);
            Assert.Contains("nondisegno.dtl", testi[0]);
            // The failed open leaves both the loaded list and the document's file name as they
            // were.
            Assert.Same(dopo, Form1.drawArea.GraphicsList);
            Assert.Equal(file, form.docManager.FileName);

            // Un file con un tipo che nessun disegno contiene non viene letto, e il tipo non si crea.
            Estraneo.Scrivi("estraneo.dtl");
            Programma.Dialoghi(() => Assert.False(form.docManager.OpenDocument(Path.GetFullPath("estraneo.dtl"))), f => DialogResult.OK);
            // Scrivi resets Creato, and only Estraneo's serialization constructor sets it. It
            // stays false only if the reader refuses the file before building the object.
            Assert.False(Estraneo.Creato);
        }

        [Fact]
        public void CampoEliminatoRimetteLaRigaVuota()
        {
            Form1 form = Programma.Avvia();
            form.AggiungiCampo("TARA");
            // Adding TARA fills the second row (number 02). Deleting the selection must put back
            // its empty form.
            Assert.NotEqual("02" + Vuota, Programma.Layout()[1]);
            new CancellaCampiClick().cancellaSelezione();
            Assert.Equal(0, Form1.drawArea.GraphicsList.Count);
            Assert.Equal("02" + Vuota, Programma.Layout()[1]);
        }

        [Fact]
        public void LayoutSalvatoConIlNumeroDato()
        {
            Form1 form = Programma.Avvia();
            form.AggiungiCampo("PESO");
            string copia = Path.GetFullPath(@"C:/WaageEtichetta - Dati/123.txt");
            // The copy is deleted first, so a file left by an earlier run cannot pass the final
            // comparison.
            File.Delete(copia);
            bool rifiutata = false;
            Programma.Dialoghi(() => form.SalvaLayout(), f =>
            {
                TextBox box = f.Controls.OfType<TextBox>().Single();
                var tasto = new KeyPressEventArgs('a');
                // The key press is raised directly on the box. The box must mark the letter as
                // handled and allow at most three characters.
                typeof(Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(box, new object[] { tasto });
                rifiutata = tasto.Handled && box.MaxLength == 3;
                box.Text = "123";
                return DialogResult.OK;
            });
            Assert.True(rifiutata);
            // Saving under number 123 must write a copy in the data folder that equals the current
            // layout line by line.
            Assert.Equal(Programma.Layout(), File.ReadAllLines(copia));
        }

        [Fact]
        public void EtichettaSpeditaAllaBilancia()
        {
            Form1 form = Programma.Avvia();
            var ascolto = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 1234);
            ascolto.Start();
            try
            {
                // 999 is above 255, so the address is not a valid IPv4 address. One message must
                // be shown and no connection may reach the listener.
                var testi = Programma.Dialoghi(() => Assert.False(form.Invia("999.0.0.1")), f => DialogResult.OK);
                Assert.Contains("non valido", testi.Single());
                Assert.False(ascolto.Pending());

                form.AggiungiCampo("PESO");
                Programma.Trascina(Form1.drawArea, 5, 5, 5, 5);
                DrawObject peso = Form1.drawArea.GraphicsList[0];
                // Corners of the PESO field, taken from handles 1 and 5.
                Rectangle campo = Rectangle.FromLTRB(peso.GetHandle(1).X, peso.GetHandle(1).Y, peso.GetHandle(5).X, peso.GetHandle(5).Y);
                // The field's frame is drawn on its border.
                campo.Inflate(2, 2);
                // The receive runs on another task, started before sending, because Invia runs on
                // the test's thread and returns only when its send is done.
                var ricevuta = System.Threading.Tasks.Task.Run(() => ScaleStandIn.Scale.Receive(ascolto));
                // Ping1 gives the echo 5 ms, which a busy machine may miss: the send is tried again.
                bool inviata = false;
                for (int prova = 0; prova < 5 && !inviata; prova++)
                    Programma.Dialoghi(() => inviata = form.Invia("127.0.0.1"), f => DialogResult.OK);
                Assert.True(inviata);
                // Result waits for the receiving task and gives the bitmap it read.
                using (Bitmap bmp = ricevuta.Result)
                {
                    Assert.Equal(160, bmp.Height);
                    int scuri = 0;
                    for (int y = 0; y < bmp.Height; y++)
                        for (int x = 0; x < bmp.Width; x++)
                            if (bmp.GetPixel(x, y).ToArgb() == Color.Black.ToArgb() && !(x == 7 && y == 0))
                            {
                                // Every black pixel must fall inside the field's frame, and more
                                // than 20 must be found, so an empty image fails too.
                                Assert.True(campo.Contains(x, y), x + "," + y);
                                scuri++;
                            }
                    Assert.True(scuri > 20);
                }
            }
            finally
            {
                // The listener is stopped even when an assertion fails, so port 1234 is free for
                // the next run.
                ascolto.Stop();
            }
        }
    }
}
