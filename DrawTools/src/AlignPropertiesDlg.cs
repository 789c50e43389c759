using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DrawTools
{
	/// <summary>
	/// Edits how text is aligned in its rectangle: horizontally (TextAlign) and vertically
	/// (TextLineAlign), either previewing live or applying on save.
	/// </summary>
	public class AlignPropertiesDlg : BaseDlgForm
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cbTextAlign;
		private System.Windows.Forms.ComboBox cbTextLineAlign;
		private TextProperties textProperties;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private StringAlignment oldTextAlign = StringAlignment.Center;
		private StringAlignment oldTextLineAlign = StringAlignment.Center;
		private bool modifiedData = false;
		private bool inLoading = false;

		public AlignPropertiesDlg()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cbTextAlign = new System.Windows.Forms.ComboBox();
			this.cbTextLineAlign = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 16);
			this.label1.Name = "label1";
			this.label1.TabIndex = 1;
			this.label1.Text = "Horizontal";
			// 
			// cbTextAlign
			// 
			this.cbTextAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTextAlign.Location = new System.Drawing.Point(96, 12);
			this.cbTextAlign.Name = "cbTextAlign";
			this.cbTextAlign.Size = new System.Drawing.Size(121, 21);
			this.cbTextAlign.TabIndex = 2;
			this.cbTextAlign.SelectedIndexChanged += new System.EventHandler(this.cbTextAlign_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 44);
			this.label2.Name = "label2";
			this.label2.TabIndex = 3;
			this.label2.Text = "Vertical";
			// 
			// cbTextLineAlign
			// 
			this.cbTextLineAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTextLineAlign.Location = new System.Drawing.Point(96, 40);
			this.cbTextLineAlign.Name = "cbTextLineAlign";
			this.cbTextLineAlign.Size = new System.Drawing.Size(121, 21);
			this.cbTextLineAlign.TabIndex = 4;
			this.cbTextLineAlign.SelectedIndexChanged += new System.EventHandler(this.cbTextLineAlign_SelectedIndexChanged);
			// 
			// AlignPropertiesDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(296, 181);
			this.Controls.Add(this.cbTextLineAlign);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cbTextAlign);
			this.Controls.Add(this.label1);
			this.Name = "AlignPropertiesDlg";
			this.Text = "Align Properties";
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.cbTextAlign, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.cbTextLineAlign, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		protected override void LoadDetails()
		{
			// The lists hold the StringAlignment values themselves, so SelectedItem casts back to
			// the enum.
			Array enums = Enum.GetValues(typeof(StringAlignment));

			cbTextAlign.Items.Clear();
			for (int i = 0; i < enums.Length; i++) cbTextAlign.Items.Add(enums.GetValue(i));
			cbTextAlign.SelectedItem = textProperties.TextAlign.PropValue;

			cbTextLineAlign.Items.Clear();
			for (int i = 0; i < enums.Length; i++) cbTextLineAlign.Items.Add(enums.GetValue(i));
			cbTextLineAlign.SelectedItem = textProperties.TextLineAlign.PropValue;
		}

		protected override void SaveDetails()
		{
			// In real-time mode the change handlers have already written each selection.
			if (Settings.RealTimeChanges) return;
			textProperties.TextAlign.PropValue = (StringAlignment)cbTextAlign.SelectedItem;
			textProperties.TextLineAlign.PropValue = (StringAlignment)cbTextLineAlign.SelectedItem;
		}

		public bool Execute(TextProperties atextProperties)
		{
			textProperties = atextProperties;

			if (Settings.RealTimeChanges)
			{
				// Snapshot taken only in real-time mode, where the combo handlers write before OK;
				// Cancel restores it.
				oldTextAlign = (StringAlignment)textProperties.TextAlign.PropValue;
				oldTextLineAlign = (StringAlignment)textProperties.TextLineAlign.PropValue;
			}
			// Setting SelectedItem in LoadDetails raises SelectedIndexChanged; the flag keeps those
			// events from writing values while the lists are filled.
			inLoading = true;
			LoadDetails();
			inLoading = false;
			SetFormPosition();

			if (ShowDialog() == DialogResult.OK)
				return true;
			else
			{
				if (Settings.RealTimeChanges)
				{ //undo any changes
					textProperties.TextAlign.PropValue = oldTextAlign;
					textProperties.TextLineAlign.PropValue = oldTextLineAlign;
					// Redraw only if a preview actually changed the drawing.
					if (modifiedData) textProperties.RefreshDrawArea();
				}
				return false;
			}
		}

		/// <summary>
		/// Applies the choice at once and redraws, so the user sees it before confirming.
		/// </summary>
		private void cbTextAlign_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (inLoading || !Settings.RealTimeChanges) return;
			textProperties.TextAlign.PropValue = (StringAlignment)cbTextAlign.SelectedItem;
			textProperties.RefreshDrawArea();
			modifiedData = true;
		}

		private void cbTextLineAlign_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (inLoading || !Settings.RealTimeChanges) return;
			textProperties.TextLineAlign.PropValue = (StringAlignment)cbTextLineAlign.SelectedItem;
			textProperties.RefreshDrawArea();
			modifiedData = true;
		}
	}
}
