// Stand-in for DocToolkit.DocumentManager, the document manager of the DocToolkit library that
// FormManager names (see DocManager.cs). It plays the same role as DocManager, so it is one.
namespace DocToolkit
{
    public class DocumentManager : DocManager
    {
        public DocumentManager() : base(null)
        {
        }
    }
}
