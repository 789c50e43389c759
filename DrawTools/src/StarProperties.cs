/*
 * Holds a star's point count and internal radius on top of the shared shape properties. Both are
 * Property objects built lazily with defaults of 5 and 2; the count gets both a value-change and a
 * key-release handler, the radius only a value-change handler. Each handler, once it has a number,
 * stores it, marks the drawing area dirty and repaints it. Assign copies both values, and the
 * stream methods move them under keys suffixed with the shape's order number.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.Serialization;
using System.Globalization;

namespace DrawTools
{
	public class StarProperties : ShapeProperties
	{
		private int DefaultCountPics = 5;
		private float DefaultInternalRadius = 2;
		private Property countPics=null;
		private Property internalRadius;

		public StarProperties()
		{
		}

		protected override void DisposeVirtual()
		{
			// Disposes only the Property objects that were actually created, then lets the base
			// release its own.
			if (countPics != null)
			{
				countPics.Dispose();  countPics = null;
			}
			if (internalRadius != null)
			{
				internalRadius.Dispose();  internalRadius = null;
			}
			
			base.DisposeVirtual();
		}

		~StarProperties()
		{
			this.Dispose(false);
		}

		public Property CountPics
		{
			// Created on first read, so copying, loading and saving work before any editor exists.
			get {if (countPics == null)
				{ 	EventHandler EventChangeCountPics = new EventHandler(ChangeCountPics);
					KeyEventHandler KeyCountPics = new KeyEventHandler(KeyUpCountPics);
					countPics = new Property(DefaultCountPics, EventChangeCountPics, KeyCountPics);
				}
				return countPics;}
			set{ countPics = value; }
		}

		public Property InternalRadius
		{
			get {if (internalRadius == null)
				{ 	EventHandler EventChangeInternalRadius = new EventHandler(ChangeInternalRadius);
					// Unlike CountPics, only a value-change handler is passed.
					internalRadius = new Property(DefaultInternalRadius, EventChangeInternalRadius);
				}
				return internalRadius;}
			set{ internalRadius = value; }
		}

		private void ChangeCountPics(Object Sender, EventArgs e)
		{
			// Convert.ToInt32 rounds a fractional decimal to the nearest integer, ties to even,
			// e.g. 4.5 gives 4.
			CountPics.PropValue = Convert.ToInt32(((NumericUpDown)Sender).Value);
			MainDrawArea.SetDirty();
			MainDrawArea.Refresh();
		}

		private void KeyUpCountPics(Object Sender, KeyEventArgs e)	
		{
			// Blank text becomes "0" so the text parses as a number; a count of 0 can therefore
			// reach the shape.
			if (((NumericUpDown)Sender).Text.Trim() == "") ((NumericUpDown)Sender).Text = "0";
			int count;
			// Text that is not a whole number, such as "5.5" or a lone "-", leaves the count
			// unchanged until typing forms one.
			if (!int.TryParse(((NumericUpDown)Sender).Text, out count)) return;
			CountPics.PropValue = count;
			MainDrawArea.SetDirty();
			MainDrawArea.Refresh();
		}

		private void ChangeInternalRadius(Object Sender, EventArgs e)
		{
			InternalRadius.PropValue = Convert.ToSingle(((NumericUpDown)Sender).Value);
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
			// The argument must be a StarProperties, otherwise the cast throws.
			CountPics.PropValue = ((StarProperties)(properties)).CountPics.PropValue;
			InternalRadius.PropValue = ((StarProperties)(properties)).InternalRadius.PropValue;
		}
		
		public override void LoadFromStream(SerializationInfo info, int orderNumber, ArrayList errorLog)
		{
			base.LoadFromStream (info, orderNumber, errorLog);
			// Each value reads in its own try block, so a missing CountPics entry is logged
			// without skipping InternalRadius; a value that fails keeps its current setting.
			try
			{
				CountPics.PropValue = (int)info.GetValue(string.Format(CultureInfo.InvariantCulture,"{0}{1}", "CountPics", orderNumber), typeof(int));
			}
			catch{DrawObject.AddToErrorLog(errorLog, "CountPics");}
			try
			{
				InternalRadius.PropValue = (float)info.GetValue(string.Format(CultureInfo.InvariantCulture,"{0}{1}", "InternalRadius", orderNumber), typeof(float));
			}
			catch{DrawObject.AddToErrorLog(errorLog, "InternalRadius");}
		}
		
		public override void SaveToStream(SerializationInfo info, int orderNumber)
		{
			base.SaveToStream (info, orderNumber);
			// Key names and types must match LoadFromStream, e.g. order 2 writes "CountPics2" as
			// int and "InternalRadius2" as float.
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "CountPics", orderNumber), CountPics.PropValue, typeof(int));
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "InternalRadius", orderNumber), InternalRadius.PropValue, typeof(float));
		}
	}
}
