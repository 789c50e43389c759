// Stand-in for DocToolkit.DocManager, the document-manager library the program names but that is
// not in the repo nor served by a registry. Only the members the program calls.
namespace DocToolkit
{
    public class DocManager
    {
        private bool dirty;

        public bool Dirty
        {
            get { return dirty; }
            set { dirty = value; }
        }
    }
}
