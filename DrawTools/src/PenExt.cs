/*
 * PenExt keeps six pen settings (width, dash style, dash cap, dash offset, start cap, end cap) as
 * Property objects that are created on first read, each bound to a handler. That handler writes
 * the edited control value back, marks the DrawArea dirty and refreshes it, so SetDrawArea must be
 * called before any handler or ChangeDashProperties runs. Assign, LoadFromStream and SaveToStream
 * move these values between pens or a SerializationInfo. SetPenProprties applies the dash and cap
 * values to a GDI+ Pen.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.Serialization;


namespace DrawTools
{
    public class PenExt : IDisposable
    {
        /// <summary>
        /// Stays null until SetDrawArea is called; every handler below dereferences it.
        /// </summary>
        DrawArea FMainDrawArea;

        /// <summary>
        /// Starting values given to each Property when its getter first creates it.
        /// </summary>
        private DashStyle DefaultDashStyle = DashStyle.Solid;
        private System.Drawing.Drawing2D.DashCap DefaultDashCap = System.Drawing.Drawing2D.DashCap.Flat;
        private LineCap DefaultStartCap = LineCap.Flat;
        private LineCap DefaultEndCap = LineCap.Flat;
        private double DefaultDashOffset = 0;
        private double DefaultWidth = .05;

        /// <summary>
        /// Each stays null until its public getter is first read, which creates it with the default
        /// above and its change handler.
        /// </summary>
        private Property FDashStyle = null;
        private Property FDashCap = null;
        private Property FDashOffset = null;
        private Property FStartCap = null;
        private Property FEndCap = null;
        private Property width = null;

        public PenExt()
        {
        }

        public DrawArea MainDrawArea { get { return FMainDrawArea; } }

        #region external properties
        public Property Width
        {
            get
            {
                // Width is the only property that also gets a KeyUp handler, so text typed into
                // the box is applied before the control commits its Value.
                if (width == null)
                {
                    EventHandler ChangeHandler = new EventHandler(ChangeWidth);
                    KeyEventHandler KeyUpHandler = new KeyEventHandler(KeyUpWidth);
                    width = new Property(DefaultWidth, ChangeHandler, KeyUpHandler);
                }
                return width;
            }
            // The setter stores the given Property as is, with whatever handlers it carries, in
            // place of the lazily created one.
            set { width = (Property)value; }
        }
        public Property LineDashStyle
        {
            get
            {
                if (FDashStyle == null)
                {
                    EventHandler ListChangeHandler = new EventHandler(ChangeLineDashStyle);
                    FDashStyle = new Property(DefaultDashStyle, ListChangeHandler);
                }
                return FDashStyle;
            }
            set { FDashStyle = (Property)value; }
        }
        public Property LineDashCap
        {
            get
            {
                if (FDashCap == null)
                {
                    EventHandler ListChangeHandler = new EventHandler(ChangeLineDashCap);
                    FDashCap = new Property(DefaultDashCap, ListChangeHandler);
                }
                return FDashCap;
            }
            set { FDashCap = (Property)value; }
        }
        public Property DashOffset
        {
            get
            {
                if (FDashOffset == null)
                {
                    EventHandler ChangeHandler = new EventHandler(ChangeDashOffset);
                    FDashOffset = new Property(DefaultDashOffset, ChangeHandler);
                }
                return FDashOffset;
            }
            set { FDashOffset = (Property)value; }
        }
        public Property StartCap
        {
            get
            {
                if (FStartCap == null)
                {
                    EventHandler ListChangeHandler = new EventHandler(ChangeStartCap);
                    FStartCap = new Property(DefaultStartCap, ListChangeHandler);
                }
                return FStartCap;
            }
            set { FStartCap = (Property)value; }
        }
        public Property EndCap
        {
            get
            {
                if (FEndCap == null)
                {
                    EventHandler ListChangeHandler = new EventHandler(ChangeEndCap);
                    FEndCap = new Property(DefaultEndCap, ListChangeHandler);
                }
                return FEndCap;
            }
            set { FEndCap = (Property)value; }
        }
        #endregion

        #region event handlers
        /// <summary>
        /// Empty text is replaced by "0", so clearing the box sets width 0. Text that fails
        /// double.TryParse, which uses the current culture, leaves the width unchanged and skips
        /// the redraw. For example, "1.5" gives 1.5.
        /// </summary>
        private void KeyUpWidth(object Sender, KeyEventArgs e)
        {
            if (((NumericUpDown)Sender).Text.Trim() == "")
                ((NumericUpDown)Sender).Text = "0";
            double typedWidth;
            if (!double.TryParse(((NumericUpDown)Sender).Text, out typedWidth))
                return;
            Width.PropValue = typedWidth;
            MainDrawArea.SetDirty();
            MainDrawArea.Refresh();
        }

        private void ChangeWidth(object Sender, EventArgs e)
        {
            // NumericUpDown.Value is a decimal, so it is converted to the double that the Property
            // was created with.
            Width.PropValue = Convert.ToDouble(((NumericUpDown)Sender).Value);
            MainDrawArea.SetDirty();
            MainDrawArea.Refresh();
        }
        private void ChangeStartCap(object Sender, EventArgs e)
        {
            // This assumes the combo items are listed in the same order that Enum.GetValues
            // returns for LineCap.
            StartCap.PropValue = GetObjectValueInCombo(typeof(LineCap), ((ComboBox)Sender).SelectedIndex);
            MainDrawArea.SetDirty();
            MainDrawArea.Refresh();
        }
        private void ChangeLineDashStyle(object Sender, EventArgs e)
        {
            LineDashStyle.PropValue = GetObjectValueInCombo(typeof(DashStyle), ((ComboBox)Sender).SelectedIndex);
            MainDrawArea.SetDirty();
            MainDrawArea.Refresh();
        }
        private void ChangeLineDashCap(object Sender, EventArgs e)
        {
            LineDashCap.PropValue = GetObjectValueInCombo(typeof(System.Drawing.Drawing2D.DashCap), ((ComboBox)Sender).SelectedIndex);
            MainDrawArea.SetDirty();
            MainDrawArea.Refresh();
        }
        private void ChangeDashOffset(object Sender, EventArgs e)
        {
            DashOffset.PropValue = Convert.ToDouble(((NumericUpDown)Sender).Value);
            MainDrawArea.SetDirty();
            MainDrawArea.Refresh();
        }
        private void ChangeEndCap(object Sender, EventArgs e)
        {
            EndCap.PropValue = GetObjectValueInCombo(typeof(LineCap), ((ComboBox)Sender).SelectedIndex);
            MainDrawArea.SetDirty();
            MainDrawArea.Refresh();
        }
        #endregion

        #region dialogs
        /// <summary>
        /// Opens the dash dialog for this pen. The extra redraw happens only when the dialog
        /// reports a change and Settings.RealTimeChanges is false. When real-time changes are on,
        /// no redraw is done here. The dialog is disposed after Execute returns.
        /// </summary>
        public void ChangeDashProperties(object Sender, EventArgs e)
        {
            DashPropertiesDlg DashPropertiesDlg = new DashPropertiesDlg();
            bool changed = DashPropertiesDlg.Execute(this, MainDrawArea);
            if (changed && Settings.RealTimeChanges == false)
            {
                MainDrawArea.SetDirty();
                MainDrawArea.Refresh();
            }
            DashPropertiesDlg.Dispose();
        }
        #endregion

        #region file operations
        /// <summary>
        /// Copies values, not Property objects, so this pen keeps its own handlers. Reading the
        /// getters creates any missing Property on either pen before the copy.
        /// </summary>
        public virtual void Assign(PenExt pen)
        {
            this.DashOffset.PropValue = pen.DashOffset.PropValue;
            this.LineDashStyle.PropValue = pen.LineDashStyle.PropValue;
            this.LineDashCap.PropValue = pen.LineDashCap.PropValue;
            this.EndCap.PropValue = pen.EndCap.PropValue;
            this.StartCap.PropValue = pen.StartCap.PropValue;
            this.Width.PropValue = pen.Width.PropValue;
        }

        /// <summary>
        /// Keys are the field name plus orderNumber, for example "Width3" for pen 3, so several
        /// pens can share one SerializationInfo. Each field has its own try, so a missing or
        /// mistyped entry only adds its name to errorLog. That field keeps its current value and
        /// the remaining fields still load.
        /// </summary>
        public virtual void LoadFromStream(SerializationInfo info, int orderNumber, System.Collections.ArrayList errorLog)
        {
            // InvariantCulture keeps the digits of orderNumber the same whatever the user's
            // locale, so keys match the ones written by SaveToStream.
            try { Width.PropValue = (double)info.GetValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", "Width", orderNumber), 0.0.GetType()); }
            catch { DrawObject.AddToErrorLog(errorLog, "Width"); }

            try { LineDashStyle.PropValue = (DashStyle)info.GetValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", "LineDashStyle", orderNumber), DashStyle.Solid.GetType()); }
            catch { DrawObject.AddToErrorLog(errorLog, "LineDashStyle"); }

            // DashCap.Round.GetType() is just the DashCap type; the Round member has no effect on
            // the value read.
            try { LineDashCap.PropValue = (DashCap)info.GetValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", "LineDashCap", orderNumber), DashCap.Round.GetType()); }
            catch { DrawObject.AddToErrorLog(errorLog, "LineDashCap"); }

            try { StartCap.PropValue = (LineCap)info.GetValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", "StartCap", orderNumber), LineCap.Flat.GetType()); }
            catch { DrawObject.AddToErrorLog(errorLog, "StartCap"); }

            try { EndCap.PropValue = (LineCap)info.GetValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", "EndCap", orderNumber), LineCap.Flat.GetType()); }
            catch { DrawObject.AddToErrorLog(errorLog, "EndCap"); }

            try { DashOffset.PropValue = (double)info.GetValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", "DashOffset", orderNumber), 0.0.GetType()); }
            catch { DrawObject.AddToErrorLog(errorLog, "DashOffset"); }
        }

        /// <summary>
        /// Key names and types must match the ones LoadFromStream reads. SerializationInfo.AddValue
        /// throws if the same name is added twice, so two pens saved into one info need different
        /// orderNumbers.
        /// </summary>
        public virtual void SaveToStream(SerializationInfo info, int orderNumber)
        {
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", "Width", orderNumber), Width.PropValue, 0.0.GetType());
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", "LineDashStyle", orderNumber), LineDashStyle.PropValue, DashStyle.Solid.GetType());
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", "LineDashCap", orderNumber), LineDashCap.PropValue, DashCap.Round.GetType());
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", "StartCap", orderNumber), StartCap.PropValue, LineCap.Flat.GetType());
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", "EndCap", orderNumber), EndCap.PropValue, LineCap.Flat.GetType());
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", "DashOffset", orderNumber), DashOffset.PropValue, 0.0.GetType());
        }
        #endregion

        #region pen properties
        /// <summary>
        /// Enum.GetValues returns members sorted by underlying value, and this indexes into that
        /// array. A selectedIndex of -1, when nothing is selected, or one past the end makes
        /// GetValue throw IndexOutOfRangeException.
        /// </summary>
        public object GetObjectValueInCombo(Type type, int selectedIndex)
        {
            return Enum.GetValues(type).GetValue(selectedIndex);
        }

        #endregion


        #region misc
        public void SetDrawArea(DrawArea drawArea)
        {
            FMainDrawArea = drawArea;
        }

        /// <summary>
        /// Width is not applied here, only the dash offset, dash cap, start and end caps, and dash
        /// style. The enum casts unbox PropValue, so each Property must hold a value of that exact
        /// enum type. The defaults, LoadFromStream and GetObjectValueInCombo all store such values.
        /// </summary>
        public void SetPenProprties(Pen pen)
        {
            pen.DashOffset = (float)Convert.ToDouble(DashOffset.PropValue);
            pen.DashCap = (DashCap)LineDashCap.PropValue;
            pen.EndCap = (LineCap)EndCap.PropValue;
            pen.StartCap = (LineCap)StartCap.PropValue;
            pen.DashStyle = (DashStyle)LineDashStyle.PropValue;
        }
        #endregion

        #region for the user interface

        /// <summary>
        /// Each call creates a new button through ToolProperties.GetButton and attaches
        /// ChangeDashProperties to its Click event.
        /// </summary>
        public void DisplayDashButton(Control parent, Color color, int row, int column)
        {
            Button button = ToolProperties.GetButton(parent, color, row, column);
            button.Click += new EventHandler(ChangeDashProperties);
        }
        /// <summary>
        /// Same as the overload above, then moves the button shiftByX pixels to the left of where
        /// GetButton placed it.
        /// </summary>
        public void DisplayDashButton(Control parent, Color color, int row, int column, int shiftByX)
        {
            Button button = ToolProperties.GetButton(parent, color, row, column);
            button.Click += new EventHandler(ChangeDashProperties);
            button.Left -= shiftByX;
        }

        #endregion

        /// <summary>
        /// Calls Dispose on every Property field that is not null. A Property that was never
        /// read through its getter is still null here and is skipped.
        /// </summary>
        public void Dispose()
        {
            // Only the Dispose call depends on the if. The null assignment after it always runs,
            // so a later getter read creates a fresh Property with default values and handlers.
            if (FDashStyle != null) FDashStyle.Dispose(); FDashStyle = null;
            if (FDashCap != null) FDashCap.Dispose(); FDashCap = null;
            if (FDashOffset != null) FDashOffset.Dispose(); FDashOffset = null;
            if (FStartCap != null) FStartCap.Dispose(); FStartCap = null;
            if (FEndCap != null) FEndCap.Dispose(); FEndCap = null;
            if (width != null) width.Dispose(); width = null;
        }
    }
}
