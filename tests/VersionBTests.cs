/*
 * Checks three pieces apart from the label canvas: PenExt's dash dialog, Measure's conversion
 * between object and drawing coordinates, and BrushesExt saving to and loading from a
 * SerializationInfo under a number and a suffix. Only the dash test opens the window, because the
 * pen is tied to Form1.drawArea. Dispose closes it after each test.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.Serialization;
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
            // Builds a responder that records where the dialog first appears, picks Triangle,
            // moves the dialog to (40, 30) and closes it with the given result.
            Func<DialogResult, Func<Form, DialogResult>> answer = result => f =>
            {
                opened = opened ?? f.Location;
                f.Controls.OfType<ComboBox>().Single().SelectedItem = DashCap.Triangle;
                f.Location = new Point(40, 30);
                return result;
            };

            Programma.Dialoghi(() => pen.ChangeDashProperties(null, EventArgs.Empty), answer(DialogResult.Cancel));
            // Cancel keeps the pen's cap at Flat, although Triangle was chosen in the dialog.
            Assert.Equal(DashCap.Flat, pen.LineDashCap.PropValue);

            opened = null;
            Programma.Dialoghi(() => pen.ChangeDashProperties(null, EventArgs.Empty), answer(DialogResult.OK));
            Assert.Equal(DashCap.Triangle, pen.LineDashCap.PropValue);
            // The second dialog opens at (40, 30), where the cancelled one was left, so the
            // position is kept even after Cancel.
            Assert.Equal(new Point(40, 30), opened);
        }

        [Fact]
        public void MeasureTurnsTheDrawPointBackIntoTheObjectPoint()
        {
            Measure measure = new Measure();
            measure.DrawUnit = GraphicsUnit.Inch;
            measure.DrawZoom = 150;
            measure.XScreenCalibration = 1.25f;
            measure.ObjectZeroPoint = new PointF(1, 0.5f);
            // The conversion to drawing coordinates and back must return (2, 3) to within four
            // decimal places, with unit, zoom, calibration and zero point all set to values other
            // than their defaults.
            PointF back = measure.DrawToObject(measure.ObjectToDraw(new PointF(2, 3)));
            Assert.Equal(2, back.X, 4);
            Assert.Equal(3, back.Y, 4);
        }

        [Fact]
        public void BrushSetKeepsItsGradientThroughSaveAndLogsWhatIsMissing()
        {
            BrushesExt saved = new BrushesExt();
            saved.ObjectBrush.PropValue = BrushType.LinearGradient;
            saved.ObjectLinearGradientBrush.Color1 = Color.Red;
            saved.ObjectLinearGradientBrush.GradientMode = LinearGradientMode.Vertical;
            saved.ObjectTextureBrush.LineWrapMode = WrapMode.Clamp;
            SerializationInfo info = new SerializationInfo(typeof(BrushesExt), new FormatterConverter());
            // Values are saved under the number 3 and the suffix "Fill". Loading must use the same
            // pair to find them.
            saved.SaveToStream(info, 3, "Fill");

            BrushesExt loaded = new BrushesExt();
            ArrayList errors = new ArrayList();
            loaded.LoadFromStream(info, 3, "Fill", errors);
            Assert.Empty(errors);
            // The loaded brush type chooses the active brush: with LinearGradient it is the same
            // linear gradient object, not a copy.
            Assert.Same(loaded.ObjectLinearGradientBrush, loaded.ActiveBrush);
            Assert.Equal(Color.Red, loaded.ObjectLinearGradientBrush.Color1);
            Assert.Equal(LinearGradientMode.Vertical, loaded.ObjectLinearGradientBrush.GradientMode);
            Assert.Equal(WrapMode.Clamp, loaded.ObjectTextureBrush.LineWrapMode);

            // Nothing was saved under another number: each key is logged and the values stay.
            loaded.LoadFromStream(info, 4, "Fill", errors);
            // A missing key is logged as snotfound plus the property name plus the suffix, so
            // "Color1" becomes "Color1Fill".
            Assert.Contains(DrawObject.snotfound + "Color1Fill", errors.Cast<string>());
            Assert.Contains(DrawObject.snotfound + "LineWrapModeFill", errors.Cast<string>());
            Assert.Equal(Color.Red, loaded.ObjectLinearGradientBrush.Color1);
        }
    }
}
