// Stand-in for DocToolkit.DocumentManager, the document manager of the DocToolkit library that
// FormManager names (see DocManager.cs). It plays the same role as DocManager, so it is one.
// TemplateFolder is the folder of label templates that ViewerTest opens on.
using System.Windows.Forms;

namespace DocToolkit
{
    public class DocumentManager : DocManager
    {
        public DocumentManager() : base(null)
        {
        }

        private static string templateFolder = Application.StartupPath + "\\Templates";

        public static string TemplateFolder
        {
            get { return templateFolder; }
            set { templateFolder = value; }
        }
    }
}
