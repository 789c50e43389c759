/*
 * Drives the label program's code through xUnit facts. Gallery and registration tests reach the
 * network only through StandIn, which points the process-wide WebRequest proxy at a local
 * GalleryServer and puts the old proxy back when disposed. Calls that show modal forms run inside
 * WithDialogs, whose timer keeps handing every open form to a callback that fills it in, confirms
 * it or closes it. Settings and custom label formats are persisted state, so those facts change
 * them, reload them to check, and then restore or delete what they changed.
 */
using System;
using System.Collections;
using System.DirectoryServices;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using DrawTools;
using GalviVik.SelreTra;
using Xunit;

// GalviVik's jobs: the gallery against its stand-in, custom label formats, settings,
// the refused registration, NewFileForm's units, and the screens on a drawing area or a saved drawing.
public class GalviVikTests
{
    // Starts the gallery stand-in on a free port and sends every web request through it as a proxy.
    private sealed class StandIn : IDisposable
    {
        /// <summary>
        /// The server is built with the data folder beside the test binaries.
        /// </summary>
        private readonly GalleryServer.GalleryServer server =
            new GalleryServer.GalleryServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"));
        /// <summary>
        /// The field initializer runs before the constructor body replaces the default proxy, so
        /// this holds the earlier proxy for Dispose to restore.
        /// </summary>
        private readonly IWebProxy proxy = WebRequest.DefaultWebProxy;

        public StandIn()
        {
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + server.Start(0));
        }

        public void Dispose()
        {
            // The proxy is restored before the server stops, so no request can be routed to a
            // server that has already stopped.
            WebRequest.DefaultWebProxy = proxy;
            server.Stop();
        }
    }

    // Runs call while a WinForms timer hands each open dialog (message boxes too) to answer.
    private static T WithDialogs<T>(Func<T> call, Action<Form> answer)
    {
        // This is the WinForms timer, which ticks only while a message loop runs, such as a modal
        // dialog's loop. Dialogs opened by call are therefore answered while call is blocked, and
        // disposing the timer stops the polling once call returns.
        using (Timer timer = new Timer { Interval = 200 })
        {
            // The open forms are copied into an array first because answer may close them, which
            // would change OpenForms during the loop. answer runs every 200 ms on every open form,
            // so callbacks must tolerate being called again on the same form.
            timer.Tick += delegate { foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) answer(f); };
            timer.Start();
            return call();
        }
    }

    [Fact]
    public void GalleryFiltersAndPagesOnTheStandIn()
    {
        using (new StandIn())
        {
            ArrayList categories = WithDialogs(Category.LoadCategories, f => f.Close());
            Assert.Equal(new[] { "All...", "Alimentari", "Salumi", "Formaggi", "Pasticceria" },
                categories.Cast<Category>().Select(c => c.Name));

            int count = 0;
            // Alimentari with its subcategories, by name, second page of two.
            ArrayList page = WithDialogs(() => new Filter(1, "", "", "", 0, 0, 0, new SortBy("Name", "Name"),
                SortDirection.Ascending, 2, 2, false).Apply(ref count), f => f.Close());
            // count receives the number of matches across all pages (4), while page holds only the
            // two labels on the requested page.
            Assert.Equal(4, count);
            Assert.Equal(new[] { "Prosciutto crudo", "Salame nostrano" }, page.Cast<CwrLabel>().Select(l => l.Name));

            // By owner, most voted first, then from a date on.
            page = WithDialogs(() => new Filter(-1, "", "verdi", "", 0, 0, 0, new SortBy("votos", "Votes"),
                SortDirection.Descending, 20, 0, false).Apply(ref count), f => f.Close());
            Assert.Equal(new[] { "Torta della nonna", "Gorgonzola" }, page.Cast<CwrLabel>().Select(l => l.Name));
            Assert.Equal("Pasticceria", ((CwrLabel)page[0]).CategoryName);
            Assert.Equal("torta.cwr", ((CwrLabel)page[0]).FileName);
            page = WithDialogs(() => new Filter(-1, "", "verdi", "", 2007, 2, 21, new SortBy("", ""),
                SortDirection.Ascending, 20, 0, true).Apply(ref count), f => f.Close());
            // With the year, month and day arguments and the final flag set, only one of the
            // owner's two labels remains.
            Assert.Equal(1, count);
            Assert.Equal("Torta della nonna", ((CwrLabel)page[0]).Name);
        }
    }

    [Fact]
    public void CustomFormatAddedEditedAndDeletedSurvivesReload()
    {
        // Each step saves Custom.pcf, and the next List access reloads the formats from it.
        LabelType.InsertCustomFormat(new LabelType("Prova 60x40", GraphicsUnit.Inch, 2.36f, 1.57f));
        // The width comes back in the inch value the format was created with.
        Assert.Equal(2.36f, LabelType.GetLabel("Prova 60x40").Rect.Width);

        LabelType custom = LabelType.CustomList.Cast<LabelType>().Single(l => l.Name == "Prova 60x40");
        // The entry in CustomList is changed in place. EditCustomFormat takes no argument, so it
        // saves whatever the list holds at that point.
        custom.Name = "Prova 58x40";
        custom.Rect = new RectangleF(0, 0, 2.28f, 1.57f);
        LabelType.EditCustomFormat();
        // After the rename, the old name no longer resolves.
        Assert.Null(LabelType.GetLabel("Prova 60x40"));
        Assert.Equal(2.28f, LabelType.GetLabel("Prova 58x40").Rect.Width);

        LabelType.DeleteCustomFormat(LabelType.CustomList.Cast<LabelType>().Single(l => l.Name == "Prova 58x40"));
        // Both delete calls run before the lookup, so the check sees the state after the deletion
        // has been completed.
        LabelType.DoAfterDeleteCustomFormats();
        Assert.Null(LabelType.GetLabel("Prova 58x40"));
    }

    [Fact]
    public void SettingsRoundTrip()
    {
        // The persisted values are read first so the originals can be restored at the end.
        Settings.GetAllValues();
        bool grey = Settings.GreyGhost, outside = Settings.PrintOutsideBorders, realTime = Settings.RealTimeChanges;
        Settings.GreyGhost = !grey;
        Settings.PrintOutsideBorders = !outside;
        Settings.RealTimeChanges = !realTime;
        Settings.SetAllValues();
        // The in-memory values are reset to the originals right after saving. The next
        // GetAllValues therefore shows the flipped values only if it really reads them back from
        // storage.
        Settings.GreyGhost = grey;
        Settings.PrintOutsideBorders = outside;
        Settings.RealTimeChanges = realTime;

        Settings.GetAllValues();
        Assert.Equal(new[] { !grey, !outside, !realTime },
            new[] { Settings.GreyGhost, Settings.PrintOutsideBorders, Settings.RealTimeChanges });
        Settings.GreyGhost = grey;
        Settings.PrintOutsideBorders = outside;
        Settings.RealTimeChanges = realTime;
        // The originals are written back, so the persisted settings end the test unchanged.
        Settings.SetAllValues();
    }

    [Fact]
    public void RefusedRegistrationLeavesTheProgramUnregistered()
    {
        using (new StandIn())
        using (RegisterForm form = new RegisterForm())
        {
            // OK on the registration dialog sends the check; the refusal's message box is closed.
            bool registered = WithDialogs(form.Execute, f =>
            {
                // Setting DialogResult closes the modal form with OK. Any other form, such as the
                // refusal message, is simply closed.
                if (f is RegisterForm) f.DialogResult = DialogResult.OK; else f.Close();
            });
            Assert.False(registered);
            Assert.False(RegisterClass.IsRegisterApp);
            // A refusal must leave both the in-memory flag and the file on disk untouched.
            Assert.False(File.Exists(RegisterClass.RegisterFileName));
        }
    }

    [Fact]
    public void NewFileFormConvertsUnits()
    {
        NewFileForm.DimensionValues mm = NewFileForm.RecalcWhenWidthDim(GraphicsUnit.Millimeter,
            new NewFileForm.DimensionValues(2m, 1m, GraphicsUnit.Inch, GraphicsUnit.Inch));
        // At 25.4 mm per inch, 2 in and 1 in become 50.8 mm and 25.4 mm. Rounding to three places
        // absorbs conversion error.
        Assert.Equal(new[] { 50.8m, 25.4m }, new[] { Math.Round(mm.Width, 3), Math.Round(mm.Height, 3) });
        NewFileForm.DimensionValues inch = NewFileForm.RecalcWhenHeightDim(GraphicsUnit.Inch, mm);
        Assert.Equal(new[] { 2m, 1m }, new[] { Math.Round(inch.Width, 3), Math.Round(inch.Height, 3) });
        using (NewFileForm form = new NewFileForm())
        {
            // 600 per inch divided by 25.4 gives 23.622 per millimetre.
            Assert.Equal(23.622m, Math.Round(form.RecalcResolution(GraphicsUnit.Millimeter, 600m), 3));
            // The width unit changed twice from the keyboard, without opening the list.
            form.Show();
            ComboBox widthDim = (ComboBox)form.Controls.Find("cbWidthDim", true)[0];
            NumericUpDown width = (NumericUpDown)form.Controls.Find("nbWidth", true)[0];
            decimal before = width.Value;
            // Flipping the index between 0 and 1 twice returns to the starting unit, so the width
            // must be unchanged if the back-and-forth conversion doesn't drift.
            for (int i = 0; i < 2; i++)
                widthDim.SelectedIndex = 1 - widthDim.SelectedIndex;
            Assert.Equal(before, width.Value);
        }
    }

    [Fact]
    public void LabelPropertiesOkSetsTheDrawingsFormatAndResolution()
    {
        DrawArea area = new DrawArea();
        area.GraphicsList = new GraphicsList();
        // A format other than the new list's current one is chosen so the change can be seen.
        LabelType chosen = LabelType.List.Cast<LabelType>().First(l => l.Name != area.GraphicsList.Format.Name);
        bool ok = WithDialogs(() => new LabelPropertiesForm().Execute(area), f =>
        {
            // The timer also fires before the dialog is visible and for other forms, so those
            // ticks do nothing.
            if (!(f is LabelPropertiesForm) || !f.Visible)
                return;
            ComboBox types = (ComboBox)f.Controls.Find("cbLabelTypes", true)[0];
            types.SelectedIndex = types.Items.IndexOf(chosen.Name);
            ((ComboBox)f.Controls.Find("cbResolutionDim", true)[0]).SelectedIndex = 1;   // pixels/mm
            ((NumericUpDown)f.Controls.Find("nbResolution", true)[0]).Value = 12;
            ((Button)f.Controls.Find("colorButtonOk", true)[0]).PerformClick();
        });
        Assert.True(ok);
        Assert.Equal(chosen.Name, area.GraphicsList.Format.Name);
        Assert.Equal(chosen.Rect.Size, area.GraphicsList.Format.Rect.Size);
        // The drawing must hold its own copy of the format rather than the list's entry.
        Assert.NotSame(chosen, area.GraphicsList.Format);
        // 12 pixels/mm times 25.4 is 304.8, which is stored as 305.
        Assert.Equal(305, area.GraphicsList.Resolution);   // 12 x 25.4 per inch

        // The height unit changed three times from the keyboard, without opening the list.
        Assert.True(WithDialogs(() => new LabelPropertiesForm().Execute(area), f =>
        {
            if (!(f is LabelPropertiesForm) || !f.Visible)
                return;
            ComboBox heightDim = (ComboBox)f.Controls.Find("cbHeightDim", true)[0];
            for (int i = 0; i < 3; i++)
                heightDim.SelectedIndex = 1 - heightDim.SelectedIndex;
            ((Button)f.Controls.Find("colorButtonOk", true)[0]).PerformClick();
        }));
        // Three toggles end on the other unit. The height must still equal the chosen format's
        // height to two decimals.
        Assert.Equal(Math.Round(chosen.Rect.Height, 2), Math.Round(area.GraphicsList.Format.Rect.Height, 2));
    }

    [Fact]
    public void CwrToBitmapDrawsADrawingSavedByTheProgramAtItsLabelSize()
    {
        DrawTools.Tests.Programma.Avvia().docManager.NewDocument();
        Form1.drawArea.ActiveTool = DrawArea.DrawToolType.Rectangle;
        DrawTools.Tests.Programma.Trascina(Form1.drawArea, 10, 10, 210, 70);
        string file = Path.GetFullPath("rettangolo.cwr");
        // The document is saved to an absolute path in the working directory, and SaveDocument
        // must report success.
        Assert.True(Form1.drawArea.Owner.docManager.SaveDocument(file));
        // The program is closed before the file is read, so the bitmap is built from the saved
        // file alone.
        DrawTools.Tests.Programma.Chiudi();
        RectangleF label = LabelType.GetDefaultLabel().Rect;
        using (Bitmap bitmap = CWRToBitmap.GetBitmapFromCWRFile(file))
        {
            // The bitmap measures the default label's size times 100, rounded. For example, a 2.36
            // by 1.57 label gives a 236 by 157 bitmap.
            Assert.Equal(new Size((int)Math.Round(label.Width * 100), (int)Math.Round(label.Height * 100)), bitmap.Size);
            Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(10, 40).ToArgb());
            // Pixel (10,40) lies on the rectangle's left edge. Pixel (100,40) lies inside the
            // rectangle and must have zero alpha, because the background isn't filled.
            Assert.Equal(0, bitmap.GetPixel(100, 40).A);
        }
        DrawTools.Tests.Estraneo.Scrivi("estraneo.cwr");
        // For the file written by Estraneo.Scrivi, GetBitmapFromCWRFile returns null rather than a
        // bitmap.
        Assert.Null(CWRToBitmap.GetBitmapFromCWRFile(Path.GetFullPath("estraneo.cwr")));
        Assert.False(DrawTools.Tests.Estraneo.Creato);
    }

    [Fact]
    public void ImageAreaShowsADrawingInAWindowOfItsOwn()
    {
        // The client size matches the bitmap rendered below.
        using (Form window = new Form { ClientSize = new Size(384, 160) })
        {
            ImageArea area = new ImageArea(new FormManager(window), new Label()) { Dock = DockStyle.Fill };
            GraphicsList drawing = new GraphicsList();
            drawing.Add(new DrawRectangle(10, 10, 100, 50));
            area.DrawArea.GraphicsList = drawing;
            window.Controls.Add(area);
            window.Show();
            // DoEvents lets Load and the first layout run before the mouse event is sent.
            Application.DoEvents();
            // Initialized on Load: the pointer tool follows the mouse.
            DrawTools.Tests.Programma.Mouse(area.DrawArea, "OnMouseMove", MouseButtons.None, 10, 30);
            using (Bitmap bitmap = new Bitmap(384, 160))
            {
                area.DrawArea.DrawToBitmap(bitmap, new Rectangle(0, 0, 384, 160));
                // Pixel (10,30) lies on the rectangle's left edge at x=10. Pixel (50,30) lies
                // inside the rectangle, where the area's white background shows.
                Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(10, 30).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(50, 30).ToArgb());
            }
        }
    }
}
