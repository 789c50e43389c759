// Stand-in for DocToolkit.PersistWindowState of the DocToolkit library (not in the repo nor served
// by a registry): keeps a form's place, size and state under HKEY_CURRENT_USER\registryPath.
using System.Windows.Forms;
using Microsoft.Win32;

namespace DocToolkit
{
    public class PersistWindowState
    {
        private readonly string registryPath;
        private readonly Form form;

        public PersistWindowState(string registryPath, Form form)
        {
            this.registryPath = registryPath;
            this.form = form;
            form.Load += new System.EventHandler(OnLoad);
            form.FormClosed += new FormClosedEventHandler(OnClosed);
        }

        private void OnLoad(object sender, System.EventArgs e)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(registryPath))
            {
                if (key == null)
                    return;
                form.StartPosition = FormStartPosition.Manual;
                form.SetBounds((int)key.GetValue("Left", form.Left), (int)key.GetValue("Top", form.Top),
                    (int)key.GetValue("Width", form.Width), (int)key.GetValue("Height", form.Height));
                form.WindowState = (FormWindowState)(int)key.GetValue("WindowState", (int)form.WindowState);
            }
        }

        private void OnClosed(object sender, FormClosedEventArgs e)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(registryPath))
            {
                // A minimized or maximized window keeps the bounds it had when it was normal.
                System.Drawing.Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
                key.SetValue("Left", bounds.Left);
                key.SetValue("Top", bounds.Top);
                key.SetValue("Width", bounds.Width);
                key.SetValue("Height", bounds.Height);
                key.SetValue("WindowState", form.WindowState == FormWindowState.Minimized ? (int)FormWindowState.Normal : (int)form.WindowState);
            }
        }
    }
}
