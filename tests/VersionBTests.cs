using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DrawTools;
using Xunit;

namespace DrawTools.Tests
{
    /// <summary>Version B's property model, brushes and dialogs, as their own callers use them.</summary>
    public class VersionBTests : IDisposable
    {
        public void Dispose()
        {
            Programma.Chiudi();
        }

        [Fact]
        public void DashDialogSavesOnOkOnlyAndReopensWhereItWasLeft()
        {
            Programma.Avvia();
            PenExt pen = new PenExt();
            pen.SetDrawArea(Form1.drawArea);
            Point? opened = null;
            Func<DialogResult, Func<Form, DialogResult>> answer = result => f =>
            {
                opened = opened ?? f.Location;
                f.Controls.OfType<ComboBox>().Single().SelectedItem = DashCap.Triangle;
                f.Location = new Point(40, 30);
                return result;
            };

            Programma.Dialoghi(() => pen.ChangeDashProperties(null, EventArgs.Empty), answer(DialogResult.Cancel));
            Assert.Equal(DashCap.Flat, pen.LineDashCap.PropValue);

            opened = null;
            Programma.Dialoghi(() => pen.ChangeDashProperties(null, EventArgs.Empty), answer(DialogResult.OK));
            Assert.Equal(DashCap.Triangle, pen.LineDashCap.PropValue);
            Assert.Equal(new Point(40, 30), opened);
        }
    }
}
