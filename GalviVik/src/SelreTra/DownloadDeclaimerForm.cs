/*
 * Modal dialog that shows a download disclaimer or a label's licence and returns OK only when the
 * agree box is ticked. FillLicence replaces the default text with the label's licence name and
 * shows its licence link. SetBackColor hides the base dialog's own OK and Cancel buttons, so this
 * form's two buttons are the ones used.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ColorButton;

namespace GalviVik.SelreTra
{
	public class DownloadDeclaimerForm : GalviVik.SelreTra.BaseDialogForm
	{
		private System.Windows.Forms.TextBox tbDeclaimer;
		private System.Windows.Forms.CheckBox cbAgree;
		private ColorButton.ColorButton colorButton1;
		private ColorButton.ColorButton colorButton2;
		private System.Windows.Forms.LinkLabel lbUrl;
		private System.Windows.Forms.Label lbLicenceUrl;

		private System.ComponentModel.IContainer components = null;

		public DownloadDeclaimerForm()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tbDeclaimer = new System.Windows.Forms.TextBox();
			this.cbAgree = new System.Windows.Forms.CheckBox();
			this.colorButton1 = new ColorButton.ColorButton();
			this.colorButton2 = new ColorButton.ColorButton();
			this.lbLicenceUrl = new System.Windows.Forms.Label();
			this.lbUrl = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// Layer22_CenterPanel
			// 
			this.Layer22_CenterPanel.Name = "Layer22_CenterPanel";
			this.Layer22_CenterPanel.Size = new System.Drawing.Size(374, 206);
			// 
			// tbDeclaimer
			// 
			this.tbDeclaimer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tbDeclaimer.Location = new System.Drawing.Point(16, 16);
			this.tbDeclaimer.Multiline = true;
			this.tbDeclaimer.Name = "tbDeclaimer";
			this.tbDeclaimer.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbDeclaimer.Size = new System.Drawing.Size(352, 80);
			this.tbDeclaimer.TabIndex = 207;
			this.tbDeclaimer.Text = @"THE DOWNLOAD DISCLAIMER

Download and use at your own risk!
 
Selretra offers this service as a courtesy to members.  Although an
effort  is made to make sure that the designs submitted do not contain
copyrighted material,  we truly have no way to know for sure.
 
All submissions are to be used at your own risk.  The author of the
submission is solely responsible for the design and its content.
 
If anything is found to be copyrighted, Selretra will remove the file
within 48 hours of being notified.  If you see a copyrighted image
used on any of the designs, please contact us at
copyright@downloads.example and it will be removed.  Be sure to let us
know the full title and author of the file.    
 
By downloading, you agree that Selretra, its investors, voulenteers
and employees cannot be held leagally responsible for the content.
 
You must agree to these terms before you can download.";
			// 
			// cbAgree
			// 
			this.cbAgree.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cbAgree.Location = new System.Drawing.Point(17, 181);
			this.cbAgree.Name = "cbAgree";
			this.cbAgree.TabIndex = 206;
			this.cbAgree.Text = "I agree";
			// 
			// colorButton1
			// 
			this.colorButton1.Active = true;
			this.colorButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.colorButton1.ButtonStyle = ColorButton.ColorButton.ButtonStyles.StdButton;
			this.colorButton1.Font = new System.Drawing.Font("Verdana", 8F);
			this.colorButton1.GradientStyle = ColorButton.ColorButton.GradientStyles.ViaTop;
			this.colorButton1.HoverBorderColor = System.Drawing.Color.Wheat;
			this.colorButton1.HoverColorA = System.Drawing.Color.Wheat;
			this.colorButton1.HoverColorB = System.Drawing.Color.White;
			this.colorButton1.Location = new System.Drawing.Point(232, 186);
			this.colorButton1.Name = "colorButton1";
			this.colorButton1.NormalBorderColor = System.Drawing.Color.DarkCyan;
			this.colorButton1.NormalColorA = System.Drawing.Color.PowderBlue;
			this.colorButton1.NormalColorB = System.Drawing.Color.Honeydew;
			this.colorButton1.Size = new System.Drawing.Size(64, 24);
			this.colorButton1.SmoothingQuality = ColorButton.ColorButton.SmoothingQualities.AverageQ;
			this.colorButton1.TabIndex = 207;
			this.colorButton1.Text = "Ok";
			this.colorButton1.Click += new System.EventHandler(this.colorButton1_Click);
			// 
			// colorButton2
			// 
			this.colorButton2.Active = true;
			this.colorButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.colorButton2.ButtonStyle = ColorButton.ColorButton.ButtonStyles.StdButton;
			this.colorButton2.Font = new System.Drawing.Font("Verdana", 8F);
			this.colorButton2.GradientStyle = ColorButton.ColorButton.GradientStyles.ViaTop;
			this.colorButton2.HoverBorderColor = System.Drawing.Color.Wheat;
			this.colorButton2.HoverColorA = System.Drawing.Color.Wheat;
			this.colorButton2.HoverColorB = System.Drawing.Color.White;
			this.colorButton2.Location = new System.Drawing.Point(302, 186);
			this.colorButton2.Name = "colorButton2";
			this.colorButton2.NormalBorderColor = System.Drawing.Color.DarkCyan;
			this.colorButton2.NormalColorA = System.Drawing.Color.PowderBlue;
			this.colorButton2.NormalColorB = System.Drawing.Color.Honeydew;
			this.colorButton2.Size = new System.Drawing.Size(64, 24);
			this.colorButton2.SmoothingQuality = ColorButton.ColorButton.SmoothingQualities.AverageQ;
			this.colorButton2.TabIndex = 208;
			this.colorButton2.Text = "Cancel";
			this.colorButton2.Click += new System.EventHandler(this.colorButton2_Click);
			// 
			// lbLicenceUrl
			// 
			this.lbLicenceUrl.BackColor = System.Drawing.Color.White;
			this.lbLicenceUrl.Location = new System.Drawing.Point(21, 120);
			this.lbLicenceUrl.Name = "lbLicenceUrl";
			this.lbLicenceUrl.Size = new System.Drawing.Size(120, 16);
			this.lbLicenceUrl.TabIndex = 209;
			this.lbLicenceUrl.Text = "Licence Url";
			// 
			// lbUrl
			// 
			this.lbUrl.AutoSize = true;
			this.lbUrl.BackColor = System.Drawing.Color.White;
			this.lbUrl.Location = new System.Drawing.Point(22, 144);
			this.lbUrl.Name = "lbUrl";
			this.lbUrl.Size = new System.Drawing.Size(19, 16);
			this.lbUrl.TabIndex = 210;
			this.lbUrl.TabStop = true;
			this.lbUrl.Text = "Url";
			this.lbUrl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbUrl_LinkClicked);
			// 
			// DownloadDeclaimerForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(384, 222);
			this.Controls.Add(this.lbUrl);
			this.Controls.Add(this.lbLicenceUrl);
			this.Controls.Add(this.colorButton2);
			this.Controls.Add(this.colorButton1);
			this.Controls.Add(this.cbAgree);
			this.Controls.Add(this.tbDeclaimer);
			this.Name = "DownloadDeclaimerForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Information";
			this.Controls.SetChildIndex(this.tbDeclaimer, 0);
			this.Controls.SetChildIndex(this.cbAgree, 0);
			this.Controls.SetChildIndex(this.colorButton1, 0);
			this.Controls.SetChildIndex(this.colorButton2, 0);
			this.Controls.SetChildIndex(this.lbLicenceUrl, 0);
			this.Controls.SetChildIndex(this.lbUrl, 0);
			this.ResumeLayout(false);

		}
		#endregion

		private void colorButton2_Click(object sender, System.EventArgs e)
		{
			// Assigning DialogResult closes a form shown with ShowDialog.
			DialogResult = DialogResult.Cancel;
		}

		private void colorButton1_Click(object sender, System.EventArgs e)
		{
			// If the box is not ticked, the click does nothing and the dialog stays open.
			if (cbAgree.Checked)
				DialogResult = DialogResult.OK;
		}

		public void FillLicence(CwrLabel label)
		{
			tbDeclaimer.Text = 
				"THE DOWNLOAD DISCLAIMER" + "\r\n" + "\r\n" +
				"Licence Name:" + "\r\n"+ "\r\n" +
				label.Licence;
			lbUrl.Text = label.LicenceUrl;
			// Only an empty string hides the link and its caption; a null address leaves both
			// visible.
			if (label.LicenceUrl == "")
			{
				lbUrl.Visible = false;
				lbLicenceUrl.Visible = false;
			}
		}

		protected override void SetBackColor()
		{
			base.SetBackColor();
			cbAgree.BackColor = GetDefaultBackColor();
			// With AcceptButton cleared, Enter accepts nothing, so agreement has to go through the
			// checkbox and the Ok button.
			AcceptButton = null;
			BtnOk.Visible = false;
			BtnCancel.Visible = false;
		}

		private void lbUrl_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			Uri uri;
			// Only absolute http or https addresses are opened through the shell; anything else,
			// such as a file path, is ignored.
			if (Uri.TryCreate(lbUrl.Text, UriKind.Absolute, out uri)
				&& (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
				System.Diagnostics.Process.Start(uri.AbsoluteUri);
		}
	}
}
