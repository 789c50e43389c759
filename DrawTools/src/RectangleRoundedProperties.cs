/*
 * Holds the corner radius for rounded rectangles on top of the shared shape properties, and keeps
 * it in step with an editor control, copies and saved files. The radius Property is built lazily
 * with its default and two handlers. Each handler, once it has a number, writes it back, marks the
 * drawing area dirty and repaints it. Load and save build the same per-shape key, so values
 * round-trip.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.Serialization;
using System.Globalization;

namespace DrawTools
{
	public class RectangleRoundedProperties : ShapeProperties
	{
		/// <summary>
		/// Starting radius handed to the Property when it is first created.
		/// </summary>
		private float DefaultRoundRadius = 0.05f;
		private Property roundRaduis = null;

		public RectangleRoundedProperties()
		{
		}

		protected override void DisposeVirtual()
		{
			// Disposes the radius Property only if it was ever created, then lets the base release
			// its own members.
			if (roundRaduis != null)
			{
				roundRaduis.Dispose();
				roundRaduis = null;
			}
			base.DisposeVirtual();
		}

		~RectangleRoundedProperties()
		{
			this.Dispose(false);
		}

		public Property RoundRaduis
		{
			// Reading creates the Property on first use, so Assign, LoadFromStream and
			// SaveToStream work before any editor is shown.
			get { if (roundRaduis == null)
				{ EventHandler EventChangeRoundRaduis = new EventHandler(ChangeRoundRaduis);
					KeyEventHandler KeyRoundRadius = new KeyEventHandler(KeyUpRoundRadius);
					roundRaduis = new Property(DefaultRoundRadius, EventChangeRoundRaduis, KeyRoundRadius);
				}
				return roundRaduis;}
			set{ roundRaduis = value; }
		}

		private void ChangeRoundRaduis(Object Sender, EventArgs e)
		{
			// Sender must be a NumericUpDown; its decimal value is narrowed to float.
			RoundRaduis.PropValue = Convert.ToSingle(((NumericUpDown)Sender).Value);
			MainDrawArea.SetDirty();
			MainDrawArea.Refresh();
		}

		private void KeyUpRoundRadius(Object Sender, KeyEventArgs e)	
		{
			// An empty box is set to "0" first so the blank text parses.
			if (((NumericUpDown)Sender).Text.Trim() == "") ((NumericUpDown)Sender).Text = "0";
			// Partial text such as a lone sign or separator is not a number yet; wait for more input.
			float radius;
			if (!float.TryParse(((NumericUpDown)Sender).Text, out radius)) return;
			RoundRaduis.PropValue = radius;
			MainDrawArea.SetDirty();
			MainDrawArea.Refresh();
		}

		public override void DisplayActiveToolProperties(Control aParent, Color aColor, DrawArea drawArea, PanelBaseProperties panelBaseProprties)
		{
			base.DisplayActiveToolProperties (aParent, aColor, drawArea, panelBaseProprties);
		}

		public override void Assign(ToolProperties properties)
		{
			base.Assign (properties);
			// The argument must be a RectangleRoundedProperties, otherwise the cast throws.
			RoundRaduis.PropValue = ((RectangleRoundedProperties)properties).RoundRaduis.PropValue;	 
		}
		
		public override void LoadFromStream(SerializationInfo info, int orderNumber, ArrayList errorList)
		{
			base.LoadFromStream (info, orderNumber, errorList);
			try
			{
				// The key is the name followed by the shape's order number, e.g. order 3 gives
				// "RoundRaduis3", and must match SaveToStream; a missing or unreadable entry is
				// logged and the current radius is kept.
				RoundRaduis.PropValue = (float)info.GetValue(string.Format(CultureInfo.InvariantCulture,"{0}{1}", "RoundRaduis", orderNumber), typeof(float));
			}
			catch{DrawObject.AddToErrorLog(errorList, "RoundRadius");}			
		}
		
		public override void SaveToStream(SerializationInfo info, int orderNumber)
		{
			base.SaveToStream (info, orderNumber);
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "RoundRaduis", orderNumber), RoundRaduis.PropValue, typeof(float));
		}
	}
}
