/*
 * Edits three text-layout settings of a TextProperties object through drop-down lists, one list
 * per enum. Execute stores the object, fills each list with every value of its enum, selects the
 * current value and shows the dialog modally. When Settings.RealTimeChanges is on, each selection
 * change writes straight to the object and redraws, and Execute takes a snapshot first so that a
 * non-OK close can restore the old values. Otherwise SaveDetails copies the choices across. The
 * inLoading flag stops the change handlers from writing while the lists are being filled.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using DrawTools;

#endregion

namespace DrawTools
{
	public class CirclePropertiesDlg : BaseDlgForm
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cbStartFrom;
		private System.Windows.Forms.ComboBox cbCharRotate;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cbWordDirection;
		private TextProperties textProperties;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Snapshot taken in Execute only when changes apply live, and written back if the dialog
		/// is not confirmed with OK.
		/// </summary>
		private TextStartFrom oldStartFrom = TextStartFrom.Begin;
		private CharRotate oldCharRotate = CharRotate.Left;
		private WordDirection oldWordDirection = WordDirection.LeftToRight;
		/// <summary>
		/// Set by any live change, so a cancel only redraws when something was actually written.
		/// </summary>
		private bool modifiedData = false;
		/// <summary>
		/// True only while Execute runs LoadDetails, because setting SelectedItem there raises
		/// SelectedIndexChanged, and without this guard the handlers would write and redraw during
		/// loading.
		/// </summary>
		private bool inLoading = false;

		public CirclePropertiesDlg()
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
			this.cbStartFrom = new System.Windows.Forms.ComboBox();
			this.cbCharRotate = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.cbWordDirection = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 23);
			this.label1.TabIndex = 101;
			this.label1.Text = "Start From";
			// 
			// cbStartFrom
			// 
			this.cbStartFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbStartFrom.Location = new System.Drawing.Point(96, 12);
			this.cbStartFrom.Name = "cbStartFrom";
			this.cbStartFrom.Size = new System.Drawing.Size(121, 21);
			this.cbStartFrom.TabIndex = 102;
			this.cbStartFrom.SelectedIndexChanged += new System.EventHandler(this.cbStartFrom_SelectedIndexChanged);
			// 
			// cbCharRotate
			// 
			this.cbCharRotate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCharRotate.Location = new System.Drawing.Point(96, 40);
			this.cbCharRotate.Name = "cbCharRotate";
			this.cbCharRotate.Size = new System.Drawing.Size(121, 21);
			this.cbCharRotate.TabIndex = 104;
			this.cbCharRotate.SelectedIndexChanged += new System.EventHandler(this.cbCharRotate_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 43);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 23);
			this.label2.TabIndex = 103;
			this.label2.Text = "Char Rotate";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(12, 72);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 23);
			this.label3.TabIndex = 105;
			this.label3.Text = "Word Direction";
			// 
			// cbWordDirection
			// 
			this.cbWordDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbWordDirection.Location = new System.Drawing.Point(96, 68);
			this.cbWordDirection.Name = "cbWordDirection";
			this.cbWordDirection.Size = new System.Drawing.Size(121, 21);
			this.cbWordDirection.TabIndex = 106;
			this.cbWordDirection.SelectedIndexChanged += new System.EventHandler(this.cbWordDirection_SelectedIndexChanged);
			// 
			// CirclePropertiesDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(234, 136);
			this.Controls.Add(this.cbWordDirection);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cbCharRotate);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cbStartFrom);
			this.Controls.Add(this.label1);
			this.Name = "CirclePropertiesDlg";
			this.Text = "Arc Properties";
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.cbStartFrom, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.cbCharRotate, 0);
			this.Controls.SetChildIndex(this.label3, 0);
			this.Controls.SetChildIndex(this.cbWordDirection, 0);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Lists follow Enum.GetValues order; textProperties must already have been assigned by
		/// Execute.
		/// </summary>
		protected override void LoadDetails()
		{
			cbStartFrom.Items.Clear();
			Array enums = Enum.GetValues(typeof(TextStartFrom));
			for (int i = 0; i < enums.Length; i++) cbStartFrom.Items.Add(enums.GetValue(i));
			cbStartFrom.SelectedItem = textProperties.StartFrom.PropValue;

			cbCharRotate.Items.Clear();
			enums = Enum.GetValues(typeof(CharRotate));
			for (int i = 0; i < enums.Length; i++) cbCharRotate.Items.Add(enums.GetValue(i));
			cbCharRotate.SelectedItem = textProperties.TextCharRotate.PropValue;

			cbWordDirection.Items.Clear();
			enums = Enum.GetValues(typeof(WordDirection));
			for (int i = 0; i < enums.Length; i++) cbWordDirection.Items.Add(enums.GetValue(i));
			cbWordDirection.SelectedItem = textProperties.TextWordDirection.PropValue;
		}

		protected override void SaveDetails()
		{
			// With live changes the object already holds the choices, so nothing is copied.
			if (Settings.RealTimeChanges) return;
			textProperties.StartFrom.PropValue = (TextStartFrom)cbStartFrom.SelectedItem;
			textProperties.TextCharRotate.PropValue = (CharRotate)cbCharRotate.SelectedItem;
			textProperties.TextWordDirection.PropValue = (WordDirection)cbWordDirection.SelectedItem;
		}


		/// <summary>
		/// Returns true only for an OK close; any other result undoes live edits and returns false.
		/// </summary>
		public bool Execute(TextProperties atextProperties)
		{
			textProperties = atextProperties;

			// The snapshot must precede showing the dialog, since the handlers overwrite these
			// values as the user picks.
			if (Settings.RealTimeChanges)
			{
				oldStartFrom = (TextStartFrom)textProperties.StartFrom.PropValue;
				oldCharRotate = (CharRotate)textProperties.TextCharRotate.PropValue;
				oldWordDirection = (WordDirection)textProperties.TextWordDirection.PropValue;
			}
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
					textProperties.StartFrom.PropValue = oldStartFrom;
					textProperties.TextCharRotate.PropValue = oldCharRotate;
					textProperties.TextWordDirection.PropValue = oldWordDirection;
					if (modifiedData) textProperties.RefreshDrawArea();
				}
				return false;
			}
		}

		/// <summary>
		/// Skipped while loading or when changes are not live; otherwise it writes, redraws and
		/// marks the data modified.
		/// </summary>
		private void cbStartFrom_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (inLoading || !Settings.RealTimeChanges) return;
			textProperties.StartFrom.PropValue = (TextStartFrom)cbStartFrom.SelectedItem;
			textProperties.RefreshDrawArea();
			modifiedData = true;
		}

		/// <summary>
		/// Same guard and steps as the start-from handler.
		/// </summary>
		private void cbCharRotate_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (inLoading || !Settings.RealTimeChanges) return;
			textProperties.TextCharRotate.PropValue = (CharRotate)cbCharRotate.SelectedItem;
			textProperties.RefreshDrawArea();
			modifiedData = true;
		}

		/// <summary>
		/// Same guard and steps as the start-from handler.
		/// </summary>
		private void cbWordDirection_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (inLoading || !Settings.RealTimeChanges) return;
			textProperties.TextWordDirection.PropValue = (WordDirection)cbWordDirection.SelectedItem;
			textProperties.RefreshDrawArea();
			modifiedData = true;
		}
	}
}
