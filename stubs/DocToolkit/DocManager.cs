// Stand-in for DocToolkit.DocManager, the document-manager library the program names but that is
// not in the repo nor served by a registry. Written from the program's callers: the dirty flag,
// and New / Open / Save / Save As of one document file, asking before changes are lost. The
// document itself is written and read by the owner through SaveEvent and LoadEvent.
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace DocToolkit
{
    public class SerializationEventArgs : EventArgs
    {
        public SerializationEventArgs(IFormatter formatter, Stream stream)
        {
            Formatter = formatter;
            Stream = stream;
        }

        public IFormatter Formatter { get; private set; }
        public Stream Stream { get; private set; }
    }

    public delegate void SaveEventHandler(object sender, SerializationEventArgs e);
    public delegate void LoadEventHandler(object sender, SerializationEventArgs e);

    public enum SaveType { Save, SaveAs }

    public class DocManager
    {
        private readonly Form owner;
        private bool dirty;
        private string fileName;

        public event SaveEventHandler SaveEvent;
        public event LoadEventHandler LoadEvent;
        public event EventHandler ClearEvent;
        public event EventHandler DocChangedEvent;

        public string FileDialogFilter = "All files (*.*)|*.*";
        public string NewDocName = "Untitled";

        public DocManager(Form owner)
        {
            this.owner = owner;
        }

        public bool Dirty
        {
            get { return dirty; }
            set { dirty = value; OnDocChanged(); }
        }

        public string FileName
        {
            get { return fileName; }
        }

        /// <summary>Title for the owner window: the file name and a star while changed.</summary>
        public string Title
        {
            get { return Path.GetFileName(fileName ?? NewDocName) + (dirty ? " *" : ""); }
        }

        public bool NewDocument()
        {
            if (!CloseDocument())
                return false;
            if (ClearEvent != null)
                ClearEvent(this, EventArgs.Empty);
            fileName = null;
            Dirty = false;
            return true;
        }

        /// <summary>Opens file, or asks for one when file is null. A file that can't be read
        /// leaves the current document as it was.</summary>
        public bool OpenDocument(string file)
        {
            if (!CloseDocument())
                return false;
            if (file == null)
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = FileDialogFilter;
                if (dlg.ShowDialog(owner) != DialogResult.OK)
                    return false;
                file = dlg.FileName;
            }
            try
            {
                using (Stream stream = File.OpenRead(file))
                {
                    if (LoadEvent != null)
                        LoadEvent(this, new SerializationEventArgs(new BinaryFormatter(), stream));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(owner, "Impossibile aprire " + file + ": " + ex.Message, owner != null ? owner.Text : "",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            fileName = file;
            Dirty = false;
            return true;
        }

        public bool SaveDocument(SaveType type)
        {
            string file = fileName;
            if (type == SaveType.SaveAs || file == null)
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = FileDialogFilter;
                dlg.FileName = Path.GetFileName(file ?? NewDocName);
                if (dlg.ShowDialog(owner) != DialogResult.OK)
                    return false;
                file = dlg.FileName;
            }
            return SaveDocument(file);
        }

        public bool SaveDocument(string file)
        {
            try
            {
                using (Stream stream = File.Create(file))
                {
                    if (SaveEvent != null)
                        SaveEvent(this, new SerializationEventArgs(new BinaryFormatter(), stream));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(owner, "Impossibile salvare " + file + ": " + ex.Message, owner != null ? owner.Text : "",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            fileName = file;
            Dirty = false;
            return true;
        }

        /// <summary>Asks to save a changed document; false when the user cancels.</summary>
        public bool CloseDocument()
        {
            if (!dirty)
                return true;
            DialogResult res = MessageBox.Show(owner, "Salvare le modifiche a " + Path.GetFileName(fileName ?? NewDocName) + "?",
                owner != null ? owner.Text : "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (res == DialogResult.Cancel)
                return false;
            if (res == DialogResult.Yes)
                return SaveDocument(SaveType.Save);
            return true;
        }

        private void OnDocChanged()
        {
            if (DocChangedEvent != null)
                DocChangedEvent(this, EventArgs.Empty);
        }
    }
}
