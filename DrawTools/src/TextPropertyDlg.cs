/*
 * A modal dialog edits the string held in the first slot of a caller's array. Execute loads it
 * into a multiline text box, shows the dialog and returns true on OK. With real-time changes on,
 * each edit is written straight into the text property and redrawn, and any other result restores
 * the value captured before showing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DrawTools
{
	public class TextPropertyDlg : BaseDlgForm
	{
		private System.Windows.Forms.TextBox tbText;
		/// <summary>
		/// Only element 0 is read and written, so the array must be non-empty.
		/// </summary>
		private string[] text;

		private System.ComponentModel.Container components = null;
		private TextProperties textProperties=null;
		private string oldValue=string.Empty;
		bool modifiedText=false;
		private bool inLoading=false;

		public TextPropertyDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tbText = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// tbText
			// 
			this.tbText.Location = new System.Drawing.Point(0, 0);
			this.tbText.Multiline = true;
			this.tbText.Name = "tbText";
			this.tbText.Size = new System.Drawing.Size(296, 136);
			this.tbText.TabIndex = 101;
			this.tbText.Text = "textBox1";
			this.tbText.TextChanged += new System.EventHandler(this.tbText_TextChanged);
			// 
			// TextPropertyDlg
			// 
			this.AcceptButton = null;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(296, 181);
			this.Controls.Add(this.tbText);
			this.KeyPreview = false;
			this.Name = "TextPropertyDlg";
			this.Text = "Text Property";
			this.Controls.SetChildIndex(this.tbText, 0);
			this.ResumeLayout(false);

		}
		#endregion

		protected override void LoadDetails()
		{
			this.tbText.Text = this.text[0];
		}

		protected override void SaveDetails()
		{
			this.text[0] = tbText.Text;
		}

		public bool Execute(TextProperties textProperties, string[] atext)
		{
			this.text = atext;
			if (Settings.RealTimeChanges)
			{
				this.textProperties=textProperties;
				this.oldValue=(string)textProperties.Text.PropValue ;
			}
			// Setting the box's text fires TextChanged, so this flag stops the load from counting
			// as an edit.
			inLoading=true;
			LoadDetails();
			inLoading=false;
			SetFormPosition();
			if (this.ShowDialog()== DialogResult.OK)
				return true;
			if (Settings.RealTimeChanges)
			{
				textProperties.Text.PropValue=oldValue;
				// A redraw is needed only if an edit was written.
				if (modifiedText)
				{
					textProperties.MainDrawArea.SetDirty();
					textProperties.MainDrawArea.Refresh();
				}
			}
			return false;
		}

		private void tbText_TextChanged(object sender, System.EventArgs e)
		{
			if (inLoading) return;
			// textProperties is assigned only when this setting was on in Execute.
			if (!Settings.RealTimeChanges) return;
			textProperties.Text.PropValue=null;// no need to keep undo lists
			textProperties.Text.PropValue=tbText.Text;
			textProperties.RefreshDrawArea();
			modifiedText=true;
		}
	}
}
