/*
 * An about dialog built on the skinned base dialog. The base constructor builds the frame and
 * buttons first, then this form enlarges the inherited center panel and places a title, a logo, a
 * support caption and a link label over it. On Load, the base handler runs first, skinning the
 * frame and calling the SetBackColor override. This form's own Load handler then stores the link
 * label's text as the link's data, and a click on the link hands that string to Process.Start.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalviVik.SelreTra
{
	/// <summary>
	/// Dialog showing product information and the support link.
	/// </summary>
	public class AboutForm : BaseDialogForm
	{
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel lbLink;
        private System.Windows.Forms.Label lbSupport;
        private System.Windows.Forms.PictureBox pbLogo;
        private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// 建構式
		/// </summary>
		public AboutForm()
		{
			// The base constructor has already run here, so the protected Layer22_CenterPanel
			// exists and can be resized to 366x390 inside the larger 376x406 client area.
			InitializeComponent();
		}

		/// <remarks>
		/// This method is used to clean the resource.
		/// </remarks>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <remarks>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </remarks>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AboutForm));
            this.label1 = new System.Windows.Forms.Label();
            this.lbLink = new System.Windows.Forms.LinkLabel();
            this.lbSupport = new System.Windows.Forms.Label();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // Layer22_CenterPanel
            // 
            this.Layer22_CenterPanel.Name = "Layer22_CenterPanel";
            this.Layer22_CenterPanel.Size = new System.Drawing.Size(366, 390);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.label1.Location = new System.Drawing.Point(80, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 23);
            this.label1.TabIndex = 205;
            this.label1.Text = "SelreTra 7.1";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbLink
            // 
            this.lbLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbLink.Location = new System.Drawing.Point(104, 350);
            this.lbLink.Name = "lbLink";
            this.lbLink.Size = new System.Drawing.Size(224, 23);
            this.lbLink.TabIndex = 207;
            this.lbLink.TabStop = true;
            this.lbLink.Text = "http://www.support-site.example/community/";
            this.lbLink.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbLink.Click += new System.EventHandler(this.lbLink_Click);
            this.lbLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbLink_LinkClicked);
            // 
            // lbSupport
            // 
            this.lbSupport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbSupport.Location = new System.Drawing.Point(16, 350);
            this.lbSupport.Name = "lbSupport";
            this.lbSupport.Size = new System.Drawing.Size(80, 23);
            this.lbSupport.TabIndex = 208;
            this.lbSupport.Text = "Support: ";
            this.lbSupport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pbLogo
            // 
            this.pbLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbLogo.Image")));
            this.pbLogo.Location = new System.Drawing.Point(48, 72);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(224, 272);
            this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbLogo.TabIndex = 209;
            this.pbLogo.TabStop = false;
            // 
            // AboutForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(376, 406);
            this.Controls.Add(this.pbLogo);
            this.Controls.Add(this.lbSupport);
            this.Controls.Add(this.lbLink);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "AboutForm";
            this.Text = "About";
            this.Load += new System.EventHandler(this.AboutForm_Load);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.lbLink, 0);
            this.Controls.SetChildIndex(this.lbSupport, 0);
            this.Controls.SetChildIndex(this.pbLogo, 0);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// The base Load handler calls this after skinning, so all four controls get
        /// GetDefaultBackColor, which is white unless overridden.
        /// </summary>
        protected override void SetBackColor()
        {

            this.label1.BackColor = GetDefaultBackColor();
            this.lbLink.BackColor = GetDefaultBackColor();
            this.lbSupport.BackColor = GetDefaultBackColor();
            this.pbLogo.BackColor = GetDefaultBackColor();
        }

        private void AboutForm_Load(object sender, System.EventArgs e)
        {
            // A LinkLabel starts with a single link covering its whole text, so Links[0] is that
            // link. Its LinkData is the string lbLink_LinkClicked reads back.
            lbLink.Links[0].LinkData = lbLink.Text;
            this.BtnCancel.Visible = false;
        }

        private void lbLink_Click(object sender, System.EventArgs e)
        {
        }

        private void lbLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Determine which link was clicked within the LinkLabel.
            string target = e.Link.LinkData as string;

            // Resolve the target and open.
            lbLink.Links[lbLink.Links.IndexOf(e.Link)].Visited = true;
            // target is the label text stored during Load.
            System.Diagnostics.Process.Start(target);
        }

    }
}
