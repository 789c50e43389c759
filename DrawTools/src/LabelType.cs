/*
 * Keeps the catalogue of label formats: a fixed set of standard sizes built in code, plus
 * user-defined ones stored with BinaryFormatter in a file in the startup folder.
 * GetSupportedFormat fills the static list with the standard formats and then clones of what the
 * file holds, while customList keeps its own clones for editing. Editing calls change CustomList,
 * save it, then reset the cached list so the next read rebuilds from the file. Each label also
 * carries print settings written to SerializationInfo under index-suffixed keys, and CustomFormats
 * is the file's container.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections;
using System.Drawing.Printing;

namespace DrawTools
{
    //___________________________________

    //   LabelType
    //___________________________________

    public partial class LabelType : IDisposable
    {
        #region constants
        //___________________

        //   Private Members.
        //___________________

        const string CurrentVersion = "1";

        /// <summary>
        /// Key stems for StandardSaveToStream, which appends the order number, so the third label's
        /// width is stored under LabelWidth2.
        /// </summary>
        const string entryWidth = "LabelWidth";
        const string entryHeight = "LabelHeight";
        const string entryUnit = "LabelUnit";
        const string entryType = "LabelType";

        #endregion

        #region data

        //___________________

        //   Public Members.
        //___________________


        #endregion

        static private ArrayList customList = new ArrayList();

        /// <summary>
        /// Shared container that each save refills with clones and each successful load replaces.
        /// </summary>
        private static CustomFormats cf = new CustomFormats();

        #region private members

        //___________________

        //   Private Members.
        //___________________
        private RectangleF rect;
        private GraphicsUnit unit;
        private string name;
        private string version;

        /// <summary>
        /// Cached catalogue of standard formats followed by custom ones; null means
        /// GetSupportedFormat must rebuild it from code and the file.
        /// </summary>
        static private ArrayList list;
        
        /// <summary>
        /// The one file read by LoadCustomFormat and overwritten by SaveCustomFormats.
        /// </summary>
        private static string CustomFileName = Application.StartupPath + "\\Custom.pcf";
        #endregion
        #region Dispose
        /// <summary>
        /// Performs the on disposal.
        /// </summary>
        public void Dispose()
        {
        }
        #endregion

        #region accessors

        private Margins printMargins = new Margins(0,0,0,0);
        private float verticalGap = 0.0F;
        private float gorizontalGap = 0.0F;
        /// <summary>
        /// Palette of 25 slots. AssignCustomLabelColorsToDlg shows Empty entries as White, and
        /// AddToLabelColors treats White and Empty slots as free.
        /// </summary>
        private Color[] customLabelColors = new Color[25];
        private LabelSize labelSize = LabelSize.None;

        bool isPrintLabelBorder = false;
        bool isPrintMargins = false;

        bool landscape = false;
        public bool Landscape
        {
            get
            {
                return landscape;
            }
            set
            {
                landscape = value;
            }
        }

        public bool IsPrintLabelBorder
        {
            get
            {
                return isPrintLabelBorder;
            }
            set
            {
                isPrintLabelBorder = value;
            }
        }

        public bool IsPrintMargins
        {
            get
            {
                return isPrintMargins;
            }
            set
            {
                isPrintMargins = value;
            }
        }

        public string Version
        {
            get
            {
                return version;
            }
        }

        /// <summary>
        /// Returns the Margins object itself, so callers change margins in place; there is no
        /// setter.
        /// </summary>
        public Margins PrintMargins
        {
          get
          {
            return printMargins;
          }
        }

        public float VerticalGap
        {
            get
            {
                return verticalGap;
            }
            set
            {
                verticalGap = value;
            }
        }

        public float GorizontalGap
        {
            get
            {
                return gorizontalGap;
            }
            set
            {
                gorizontalGap = value;
            }
        }

        /// <summary>
        /// The getter hands out the array itself, not a copy, so writing to its elements changes
        /// this label.
        /// </summary>
        public Color[] CustomLabelColors
        {
            get
            {
                return customLabelColors;
            }
            set
            {
                customLabelColors = value;
            }
        }

        // Property rect.
        public RectangleF Rect
        {
          get
          {
            return rect;
          }
          set
          {
            rect = value;
          }
      }

        // Property unit.
      public GraphicsUnit Unit
      {
        get
        {
          return unit;
        }
        set
        {
          unit = value;
        }
      }

        // Property name.
        public string Name
        {
          get
          {
            return name;
          }
          set
          {
            name = value;
          }
      }

        // Property LabelSize.
        public LabelSize LBSize
      {
        get
        {
          return labelSize;
        }
        set
        {
          labelSize = value;
        }
      }

        // Property list.
      public static ArrayList List
      {
        // Each read goes through GetSupportedFormat, so the first read after RefreshFormats
        // reloads the file and returns a new list.
        get
        {
          return GetSupportedFormat();
        }
      }

        // Property customList.
        public static ArrayList CustomList
        {
            // Unlike List, this does not trigger loading; it stays empty until GetSupportedFormat
            // has run.
            get
            {
                return customList;
            }
        }

        #endregion

        #region operations
        //___________________

        //   Public Members.
        //___________________

        /// <summary>
        /// Determines whether [is same name exists] [the specified old name].
        /// </summary>
        /// <param name="oldName">The old name.</param>
        /// <param name="newName">The new name.</param>
        /// <returns></returns>
        public bool IsSameNameExists(string oldName, string newName)
        {

            // Makes sure both lists are loaded before comparing.
            GetSupportedFormat();

            // The match ignores case and skips the label's own old name. Renaming "Foo" to "FOO"
            // matches only "foo", which equals the old name, so it returns false; renaming it to
            // "Bar" while "bar" exists returns true.
            for (int i = 0; i < customList.Count; i++)
                if (((LabelType)customList[i]).Name.ToLower() == newName.ToLower() &&
                    ((LabelType)customList[i]).Name.ToLower().ToLower() != oldName.ToLower())
                    return true;

            // Standard formats are checked as well, so a custom name cannot take a standard one
            // such as "None".
            for (int i = 0; i < list.Count; i++)
                if (((LabelType)list[i]).Name.ToLower() == newName.ToLower() &&
                    ((LabelType)list[i]).Name.ToLower() != oldName.ToLower())
                    return true;

            return false;
        }
        //___________________

        //   Private Members.
        //___________________

        // Constructor
        public LabelType()
        {
            // The rect keeps its default empty value here.
            name = "";
            unit = GraphicsUnit.Inch;
        
        }



        /// <summary>
        /// Gets the supported format.
        /// </summary>
        /// <returns></returns>
        public static ArrayList GetSupportedFormat()
        {
            // Built once, until RefreshFormats clears it. Standard formats are added first, so
            // lookups by name or size find them before custom ones.
            if (list == null)
            {
                list = new ArrayList();

                AddStandardFormat();

                // customList is emptied before loading so that a rebuild does not add the file's
                // entries a second time.
                customList.Clear();

                LoadCustomFormat();
            }
 
            return list;
        }

        private static void RefreshFormats()
        {
            if (list != null)
                list = null;
        }

        public static LabelType GetLabel(string labelName)
        {
          // Exact, case-sensitive match on Name, taking the first hit in list order; returns null
          // when nothing matches.
          for(int i = 0; i < List.Count ; i++)
            if(((LabelType)List[i]).Name == labelName)
              return (LabelType)List[i];

          return null;
        }

        public static LabelType GetDefaultLabel()
        {
            // Finds the "None" entry that AddStandardFormat adds first; returns null only if no
            // entry has that name.
            for (int i = 0; i < List.Count; i++)
                if (((LabelType)List[i]).Name == "None")
                    return (LabelType)List[i];

            return null;
        }

        public static LabelType GetLabel(LabelSize labelSize)
        {
            // Custom formats come out of Clone with LabelSize.None, so asking for None returns the
            // standard None entry, which comes first in the list.
            for (int i = 0; i < List.Count; i++)
                if (((LabelType)List[i]).LBSize == labelSize)
                    return (LabelType)List[i];

            return null;
        }

        // Adds standart label to list.
        private static void AddLabel(string name, GraphicsUnit unit, float width, float height)
        {
            // The unit argument is not passed on; the label is created in inches.
            LabelType label = new LabelType(name, GraphicsUnit.Inch, width, height);
            list.Add(label);

        }

        /// <summary>
        /// Adds the label.
        /// </summary>
        /// <param name="labelSize">Size of the label.</param>
        /// <param name="name">The name.</param>
        /// <param name="unit">The unit.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <param name="margins">The margins.</param>
        /// <param name="hgap">The hgap.</param>
        /// <param name="vgap">The vgap.</param>
        private static void AddLabel(LabelSize labelSize, string name, GraphicsUnit unit, 
            float width, float height, Margins margins, float hgap, float vgap)
        {
            // Also creates the label in inches whatever unit is given. The result is appended to
            // the cached list, which must already exist.
            LabelType label = new LabelType(labelSize, name, GraphicsUnit.Inch, width, height, margins,hgap,vgap);           
            list.Add(label);

        }

		/// <summary>
		/// Inserts the custom format.
		/// </summary>
		/// <param name="customFormat">The custom format.</param>
        public static void InsertCustomFormat(LabelType customFormat)
        {

            // Loading first fills customList from the file, so the save below keeps those entries
            // next to the new one.
            GetSupportedFormat();

            // Add custom to list.
            customList.Add(customFormat);          

            // and save
            SaveCustomFormats(CustomList);

            // Drops the cache, so the next List read reloads from the file and later lookups
            // return new clones, not customFormat itself.
            RefreshFormats();
        }

		/// <summary>
		/// Edits the custom format.
		/// </summary>
        public static void EditCustomFormat()
        {

            // Callers change entries in CustomList before calling; those objects are what gets
            // saved.
            GetSupportedFormat();

            // and save
            SaveCustomFormats(CustomList);

            RefreshFormats();
        }

		/// <summary>
		/// Cancels the modify custom format.
		/// </summary>
        public static void CancelModifyCustomFormat()
        {
            // Discarding and rebuilding replaces customList with fresh clones from the file, which
            // undoes unsaved edits to its entries.
            RefreshFormats();
            GetSupportedFormat();
        }

		/// <summary>
		/// Deletes the custom format.
		/// </summary>
		/// <param name="label">The label.</param>
		public static void DeleteCustomFormat(LabelType label)
        {
            // Removes the label from memory only; DoAfterDeleteCustomFormats then writes the file
            // and resets the cache.
            customList.Remove(label);
        }

		/// <summary>
		/// Does the after delete custom formats.
		/// </summary>
        public static void DoAfterDeleteCustomFormats()
        {
            SaveCustomFormats(CustomList);

            RefreshFormats();
        }
        /// <summary>
        /// Creates a clone of the current item
        /// </summary>
        /// <returns></returns>
        public LabelType Clone()
        {
            // The clone gets LabelSize.None and inches whatever this label holds. Margins and
            // palette are copied, so the clone can change them without touching this label.
            LabelType lt = new LabelType(LabelSize.None, name, GraphicsUnit.Inch,
                rect.Width, rect.Height, (Margins)printMargins.Clone(), 
                GorizontalGap, VerticalGap);
            lt.Landscape = Landscape;
            lt.IsPrintLabelBorder = IsPrintLabelBorder;
            lt.IsPrintMargins = IsPrintMargins;
            lt.CustomLabelColors = (Color[])customLabelColors.Clone();
            
            return lt;
        }
        /// <summary>
        /// Saves the custom formats.
        /// </summary>
        /// <param name="list">The list.</param>
        private static void SaveCustomFormats(ArrayList list)
        {
            // FileMode.Create empties any existing file first. With an empty list nothing is
            // serialized and the file stays empty, so the next load fails to read it and ends with
            // no custom formats.
            using (Stream stream = new FileStream(CustomFileName,
                        FileMode.Create,
                        FileAccess.Write))
            {
                IFormatter formatter = new BinaryFormatter();

                // The shared container is refilled with clones, so it never holds the caller's
                // objects.
                cf.customList.Clear();
                for (int i = 0; i < list.Count; i++)
                    cf.customList.Add(((LabelType)list[i]).Clone());
                
                if (cf.customList.Count > 0)
                    formatter.Serialize(stream, cf);
            }
        }
        /// <summary>
        /// Loads the custom format.
        /// </summary>
        static private void LoadCustomFormat()
        {

            try
            {
                // A missing, empty or unreadable file, or a type the binder refuses, ends in the
                // empty catch, leaving only the standard formats in list.
                using (Stream stream = new FileStream(CustomFileName,
                    FileMode.Open,
                    FileAccess.Read))
                {
                    IFormatter formatter = new BinaryFormatter();
                    // The binder limits which types the formatter will create while reading.
                    formatter.Binder = new CustomFormatsBinder();

                    cf = (CustomFormats)formatter.Deserialize(stream);
                }

                for (int i = 0; i < cf.customList.Count; i++)
                {
                    // Each stored label is cloned twice, so list and customList hold different
                    // objects; editing a CustomList entry leaves the List entry unchanged until it
                    // is saved and reloaded.
                    list.Add(((LabelType)cf.customList[i]).Clone());
                    customList.Add(((LabelType)cf.customList[i]).Clone());

                }
            }
            catch { }
        }

        /// <summary>
        /// Restricts reading of the custom formats file to the types it holds.
        /// </summary>
        private sealed class CustomFormatsBinder : SerializationBinder
        {
            /// <summary>
            /// StandardSaveToStream stores labels as plain fields, so reading a file needs only the
            /// container, the size enum, colours and primitive types.
            /// </summary>
            private static readonly Type[] allowedTypes = new Type[]
            {
                typeof(CustomFormats), typeof(LabelSize), typeof(Color), typeof(Color[]),
                typeof(string), typeof(bool), typeof(int), typeof(float)
            };

            /// <summary>
            /// Compares the full type name only and ignores the assembly name; any other type
            /// throws, and LoadCustomFormat's catch absorbs that.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                foreach (Type type in allowedTypes)
                    if (type.FullName == typeName)
                        return type;

                throw new SerializationException("Unexpected type in custom formats file: " + typeName);
            }
        }

        /// <summary>
        /// Size of the None format in inches. AddStandardFormat reads it, so a change applies only
        /// when List is next rebuilt.
        /// </summary>
        public static float NoneWidth = 7.93f;
        public static float NoneHeight = 10.3f;
        /// <summary>
        /// Adds the standard format.
        /// </summary>
        static private void AddStandardFormat()
        {
            // Widths and heights are in inches. Margins are in hundredths of an inch, as
            // System.Drawing.Printing.Margins uses, so 75 means three quarters of an inch and gaps
            // of .1f mean a tenth of an inch.
            AddLabel(LabelSize.None, "None", GraphicsUnit.Inch, NoneWidth, NoneHeight, 
                new Margins(0,0,0,0),0.0F,0.0F);
            AddLabel(LabelSize.StandardCandyWrapper, "Standard Candy Wrapper", GraphicsUnit.Inch, 5.2f, 5.5f,
                new Margins(75, 75, 50, 50), .1f, .1f);         
            AddLabel(LabelSize.Rolos, "Rolos", GraphicsUnit.Inch, 4.3f, 3.5f,
                new Margins(75, 75, 25, 25), .1f, .1f);         
            AddLabel(LabelSize.BreathSavers, "Breath Savers", GraphicsUnit.Inch, 2.5f, 3f,
                new Margins(75, 75, 25, 25), .1f, .1f);
            AddLabel(LabelSize.Trident, "Trident", GraphicsUnit.Inch, 3.2f, 4.3f,
                new Margins(75, 75, 25, 25), .1f, .1f);
            AddLabel(LabelSize.MiniBars, "MiniBars", GraphicsUnit.Inch, 1.45f, 2.99f,
                new Margins(75, 75, 25, 25), .1f, .1f);         
            AddLabel(LabelSize.KitkatSnack, "KitkatSnack", GraphicsUnit.Inch, 2.75f, 3.75f,
                new Margins(75, 75, 25, 25), .1f, .1f);         
            AddLabel(LabelSize.StandardClosedEndWrapper, "Standard Closed End Wrapper", GraphicsUnit.Inch, 6.7f, 5.5f,
                new Margins(75, 75, 50, 50), .1f, .1f);         
            AddLabel(LabelSize.MiniClosedEndWrapper, "Mini Closed End Wrapper", GraphicsUnit.Inch, 2.6f, 3f,
                new Margins(75, 75, 25, 25), .1f, .1f);         
            AddLabel(LabelSize.Mentos, "Mentos", GraphicsUnit.Inch, 5.3f, 3.2f,
                new Margins(12, 12, 12,12), .1f, .1f);         
            AddLabel(LabelSize.MMiniTubes, "M&M Mini Tubes", GraphicsUnit.Inch, 3.2f, 4.5f,
                new Margins(12, 12, 12, 12), .1f, .1f);         
            AddLabel(LabelSize.MatchBookFavors, "MatchBook Favors", GraphicsUnit.Inch, 2f, 5f,
                new Margins(12, 12, 12, 12), .1f, .1f);         
            AddLabel(LabelSize.BumperSticker4x6, "4 x 6 Bumper Sticker", GraphicsUnit.Inch, 6, 4f,
                new Margins(12, 12, 12, 12), .1f, .1f);         
            AddLabel(LabelSize.PlayDohParty, "Play Doh Party", GraphicsUnit.Inch, 4.5f, 0.72f,
                new Margins(12, 12, 12, 12), .1f, .1f);          
            AddLabel(LabelSize.LifeSavers, "Generic Roll Candy", GraphicsUnit.Inch, 3.43f, 3.15f,
                new Margins(12, 12, 12, 12), .1f, .1f);          
            AddLabel(LabelSize.PaintCan1qt, "1 qt. Paint Can", GraphicsUnit.Inch, 13.5F, 4.5F,
                new Margins(12, 12, 12, 12), .1f, .1f);          
            AddLabel(LabelSize.StickOfGum, "Stick of Gum", GraphicsUnit.Inch, 3f, 2.5f,
                new Margins(12, 12, 12, 12), .1f, .1f);          
            AddLabel(LabelSize.SodaPopLabel, "Soda Pop Label", GraphicsUnit.Inch, 4.5f, 8.75f,
                new Margins(12, 12, 12, 12), .1f, .1f);          
            AddLabel(LabelSize.MMBag, "M & M Bag", GraphicsUnit.Inch, 3f, 3.5f, new Margins(12, 12, 12, 12), .1f, .1f);
            AddLabel(LabelSize.HersheysSymphony1and5oz, "1.5 oz. Hershey's Symphony", GraphicsUnit.Inch, 4.375f, 4.5f,
                new Margins(12, 12, 12, 12), .1f, .1f);          
            AddLabel(LabelSize.Matchbox, "Matchbox", GraphicsUnit.Inch, 2.0f, 4.5f,
                new Margins(12, 12, 12, 12), .1f, .1f);          
            AddLabel(LabelSize.MrGoodbar, "Mr. Goodbar", GraphicsUnit.Inch, 6.25f, 6.75f,
                new Margins(12, 12, 12, 12), .1f, .1f);        
        }

        /// <summary>
        /// Stand save to stream.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="orderNumber">The order number.</param>
        public void StandardSaveToStream(System.Runtime.Serialization.SerializationInfo info, int orderNumber)
        {
            // Each key is a stem plus the order number, formatted with the invariant culture, so
            // label 0 writes LabelWidth0, PrintLeft0 and so on. The unit is written as its enum
            // name, and the label name under the LabelType stem.
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryWidth, orderNumber),
                            rect.Width);
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", "IsPrintLabelBorder", orderNumber),
                            isPrintLabelBorder, typeof(bool));
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", "IsPrintMargins", orderNumber),
                            isPrintMargins, typeof(bool));
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", "Landscape", orderNumber),
                            Landscape, typeof(bool));
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryHeight, orderNumber),
                            rect.Height);
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryUnit, orderNumber),
                            unit.ToString());
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryType, orderNumber),
                            name);
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", "LBSize", orderNumber),
                LBSize, typeof(LabelSize));
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", "PrintLeft", orderNumber),
                printMargins.Left);
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", "PrintRight", orderNumber),
                printMargins.Right);
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", "PrintTop", orderNumber),
                printMargins.Top);
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", "PrintBottom", orderNumber),
                printMargins.Bottom);
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", "VerticalGap", orderNumber),
                VerticalGap);
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", "GorizontalGap", orderNumber),
                GorizontalGap);
            // Passing the type explicitly records it even when the value is null.
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", "Version", orderNumber),
                version, typeof(string));
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", "LabelCustomColors", orderNumber),
                CustomLabelColors, typeof(Color[]));            
        }
        
        /// <summary>
        /// Assigns the custom label colors from DLG.
        /// </summary>
        /// <param name="dialog">The dialog.</param>
        public void AssignCustomLabelColorsFromDlg(CustomUIControls.ColorDialogExt dialog)
        {
            // Copies as many entries as customLabelColors holds, so the dialog's colorCCL must be
            // at least that long.
            for (int i = 0; i < customLabelColors.Length; i++)
                customLabelColors[i] = dialog.colorCCL[i];
        }

        /// <summary>
        /// Assigns the custom label colors to DLG.
        /// </summary>
        /// <param name="dialog">The dialog.</param>
        public void AssignCustomLabelColorsToDlg(CustomUIControls.ColorDialogExt dialog)
        {
            for (int i = 0; i < customLabelColors.Length; i++)
            {
                dialog.colorCCL[i] = customLabelColors[i];
                dialog.panelCCL[i].BackColor = customLabelColors[i];
                // Empty slots are shown and stored in the dialog as White, so a later
                // AssignCustomLabelColorsFromDlg writes White back, not Empty.
                if (dialog.colorCCL[i] == System.Drawing.Color.Empty)
                {
                    dialog.colorCCL[i] = Color.White;
                    dialog.panelCCL[i].BackColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Adds to label colors.
        /// </summary>
        /// <param name="newColor">The new color.</param>
        public void AddToLabelColors(Color newColor)
        {
            // Scanning from the start, the first slot that equals newColor or is White or Empty
            // decides. Adding Blue to [Red, White, Empty] fills index 1; adding Red changes
            // nothing.
            for (int i = 0; i < customLabelColors.Length; i++)
            {
                if (customLabelColors[i] == newColor)
                    return;
                else if (customLabelColors[i] == Color.White ||
                    customLabelColors[i] == Color.Empty)
                {
                    customLabelColors[i] = newColor;
                    return;
                }
            }

            // If every slot holds some other colour, slot 0 is overwritten.
            customLabelColors[0] = newColor;
        }
        /// <summary>
        /// Saves to stream.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="orderNumber">The order number.</param>
        public void SaveToStream(System.Runtime.Serialization.SerializationInfo info, int orderNumber)
        {
            // The argument is replaced, so every label written this way uses the suffix 10000, as
            // in LabelWidth10000.
            orderNumber = 10000;

            StandardSaveToStream(info, orderNumber);
        }

        /// <summary>
        /// Loads from stream.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="orderNumber">The order number.</param>
        public virtual void LoadFromStream(System.Runtime.Serialization.SerializationInfo info, int orderNumber)
        {
            // Uses the same fixed suffix 10000 as SaveToStream, so it reads the keys that method
            // writes.
            orderNumber = 10000;

            StandardLoadFromStream(info, orderNumber);
        }

        /// <summary>
        /// Converts to string.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns Name, so controls that show items through ToString display the label name.
            return Name;
        }

        #endregion
    }
    #region CustomFormats
    /// <summary>
    /// Container serialized to the custom formats file. It writes only a count and each label's
    /// fields, not LabelType objects.
    /// </summary>
    [Serializable]
    public class CustomFormats : ISerializable
    {
        public ArrayList customList = new ArrayList();

        public CustomFormats()
        {
        }
        #region ISerializable Members

        /// <summary>
        /// Gets the object data.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        public virtual void GetObjectData(
           SerializationInfo info, StreamingContext context)
        {
            // On load the count is read first, to know how many index-suffixed key sets follow.
            info.AddValue("CustomFormatsCount" ,customList.Count);

            for (int i = 0; i < customList.Count; i++)
                ((LabelType)customList[i]).StandardSaveToStream(info, i);
        }
        protected CustomFormats(SerializationInfo info, StreamingContext context)
        {          
            int count = 
                info.GetInt32("CustomFormatsCount");
            // Index i matches the suffix used when saving, so label i reads keys such as
            // LabelWidth followed by i.
            for (int i = 0; i < count; i++)
            {
                LabelType lt = new LabelType();
                lt.StandardLoadFromStream(info, i);
                customList.Add (lt);
            }

        }

        #endregion
    }
    #endregion
}
