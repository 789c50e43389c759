/*
 * Hosts one DrawArea that is created in the constructor and then kept filling this control's
 * client area. On Load it is sized to the client rectangle and then initialized with this control
 * and the FormManager passed to the constructor. Every Resize repeats the sizing, and every
 * SizeChanged asks the draw area to recompute its drawing bounds.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DrawTools;

namespace GalviVik.SelreTra
{
    /// Hosts the DrawArea control for drawing graphics.
    public class ImageArea : System.Windows.Forms.UserControl
    {
        public DrawTools.DrawArea DrawArea
        {
            get { return m_drawArea; }
        }

        public string FileName
        {
            get { return m_fileName; }
            set
            {
                // An empty string is ignored and the previous name is kept; null is not equal to
                // string.Empty, so null would be stored.
                if (value != string.Empty)
                    m_fileName = value;
            }
        }

        private DrawTools.FormManager m_formManager = null;
        private DrawTools.DrawArea m_drawArea = null;
        private string m_fileName = string.Empty;

        private System.ComponentModel.Container components = null;

        public ImageArea(DrawTools.FormManager formManager, Control headerCaption)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            
            m_formManager = formManager;
            m_drawArea = new DrawArea();
            // 300 by 300 is only a starting size; ResizeDrawArea replaces it with the client size
            // on Load.
            m_drawArea.Width = 300;
            m_drawArea.Height = 300;
            m_drawArea.HeaderCaption = headerCaption;
            this.Controls.Add(m_drawArea);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Name = "ImageArea";
            this.Text = "ImageArea";
            this.Resize += new EventHandler(ImageArea_Resize);
            this.SizeChanged += new EventHandler(ImageArea_SizeChanged);
            this.Load += new EventHandler(ImageArea_Load);
        }

        private void ResizeDrawArea()
        {
            Point pos = new Point();
            pos.X = 0;
            pos.Y = 0;
            m_drawArea.Location = pos;
            m_drawArea.Width = this.ClientRectangle.Width;
            m_drawArea.Height = this.ClientRectangle.Height;
        }

        private void ImageArea_Load(object sender, System.EventArgs e)
        {
            // Sizing runs before Initialize, so the draw area already has the client size when it
            // is initialized.
            ResizeDrawArea();
            m_drawArea.Initialize(this, m_formManager);
        }

        private void ImageArea_SizeChanged(object sender, System.EventArgs e)
        {
            // DrawArea returns the same object as m_drawArea.
            DrawArea.ChangeDrawBounds();
        }

        private void ImageArea_Resize(object sender, System.EventArgs e)
        {
            ResizeDrawArea();
        }
    }
}
