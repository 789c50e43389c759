/*
 * Creates a LabelType from a name, unit and size, optionally with label size, margins and gaps,
 * and restores one from a SerializationInfo. Each key read is the entry name followed by the order
 * number in invariant culture, so "PrintLeft" with order number 3 is read as "PrintLeft3", and
 * several labels can share one SerializationInfo.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Runtime.Serialization;

namespace DrawTools
{
    // The other half of LabelType: its constructors and the reading of what StandardSaveToStream writes.
    public partial class LabelType
    {
        public LabelType(string name, GraphicsUnit unit, float width, float height)
        {
            this.name = name;
            this.unit = unit;
            // The label rectangle always starts at 0, 0; only the width and height come from the
            // caller.
            this.rect = new RectangleF(0, 0, width, height);
            // New labels get CurrentVersion; a loaded label takes the stored version string.
            this.version = CurrentVersion;
        }

        public LabelType(LabelSize labelSize, string name, GraphicsUnit unit, float width, float height,
            Margins margins, float hgap, float vgap)
            : this(name, unit, width, height)
        {
            this.labelSize = labelSize;
            this.printMargins = margins;
            this.gorizontalGap = hgap;
            this.verticalGap = vgap;
        }

        /// <summary>
        /// Reads back the keys StandardSaveToStream writes for the same order number.
        /// </summary>
        public void StandardLoadFromStream(SerializationInfo info, int orderNumber)
        {
            // No read here is guarded: a missing key throws partway through, and the fields set
            // before it stay overwritten.
            float width = info.GetSingle(Key(entryWidth, orderNumber));
            float height = info.GetSingle(Key(entryHeight, orderNumber));
            rect = new RectangleF(0, 0, width, height);
            // The unit is stored as its enum name, so Enum.Parse throws if the text names no
            // GraphicsUnit member.
            unit = (GraphicsUnit)Enum.Parse(typeof(GraphicsUnit), info.GetString(Key(entryUnit, orderNumber)));
            name = info.GetString(Key(entryType, orderNumber));
            isPrintLabelBorder = info.GetBoolean(Key("IsPrintLabelBorder", orderNumber));
            isPrintMargins = info.GetBoolean(Key("IsPrintMargins", orderNumber));
            landscape = info.GetBoolean(Key("Landscape", orderNumber));
            labelSize = (LabelSize)info.GetValue(Key("LBSize", orderNumber), typeof(LabelSize));
            // Margins takes left, right, top, bottom in that order, which matches the order of the
            // keys read here.
            printMargins = new Margins(info.GetInt32(Key("PrintLeft", orderNumber)),
                info.GetInt32(Key("PrintRight", orderNumber)),
                info.GetInt32(Key("PrintTop", orderNumber)),
                info.GetInt32(Key("PrintBottom", orderNumber)));
            verticalGap = info.GetSingle(Key("VerticalGap", orderNumber));
            gorizontalGap = info.GetSingle(Key("GorizontalGap", orderNumber));
            version = info.GetString(Key("Version", orderNumber));
            customLabelColors = (Color[])info.GetValue(Key("LabelCustomColors", orderNumber), typeof(Color[]));
        }

        private static string Key(string entry, int orderNumber)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}{1}", entry, orderNumber);
        }
    }
}
