/*
 * Applies skin images and positions to toolbar buttons from an XML skin description. ParceNode
 * creates a toolbar item for each ITEM element with attributes and attaches later IMAGE elements
 * to the most recent item. Buttons are matched to items by their Name. The image variant for a
 * button is chosen from its enabled state, a "checked" Tag and hover or click events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace GalviVik.Skin
{
	public class SkinToolbar : SkinContainer
	{
		/// <summary>
		/// Item created by the latest ITEM element; an IMAGE element read before any item exists is
		/// ignored.
		/// </summary>
		private SkinItem lastUsedItem;
		
		public SkinToolbar()
		{
		}

		protected override void ParceNode(XmlReader xmlreader)
		{
			switch (xmlreader.Name)
			{
					// Toolbar
				case "ITEM":
					if ( xmlreader.NodeType == XmlNodeType.Element)
					{
						if (xmlreader.HasAttributes) 
						{
							 lastUsedItem = new SkinToolbarItem();
							 lastUsedItem.ReadAttributes(xmlreader);
							 // Items is keyed by the item's Name, which must equal a Button's Name
							 // for the lookups in the other methods to find it.
							 Items.Add(lastUsedItem.Name, lastUsedItem); 
						}
					}
					return;
					// Toolbar image
				case "IMAGE":
					if (xmlreader.NodeType == XmlNodeType.Element)
			            if (lastUsedItem != null)
			                lastUsedItem.ReadImage(xmlreader, FilePath);
					break;
			}
		}
		
		public override void InitializeControl(object sender)
		{
			Button btn = (Button) sender;
			
			AddSkin(btn);
			// A null result means no item matches the button, so it keeps its current position.
			SkinItem si = (SkinItem) Items[btn.Name];
			if (si != null)
			{
				btn.Top = si.Y;
				btn.Left = si.X;
			}
		}
		
		public void UpdateControlState(object sender)
		{
			Button btn = (Button) sender;
			SkinItem si = (SkinItem) Items[btn.Name];

			// Button checked state
			if (btn.Tag != null &&
				btn.Tag.ToString() == "checked")
			{
				// Tag text "checked" selects the C-prefixed variants, for example CDisabled for a
				// disabled checked button.
				if (btn.Enabled)
					AddSkin(btn, SkinImage.Type.CNormal);
				else
					AddSkin(btn, SkinImage.Type.CDisabled);
			}
			else
			{
			
				if (btn.Enabled)
					AddSkin(btn, SkinImage.Type.Normal);
				else
					AddSkin(btn, SkinImage.Type.Disabled);
			}

			
		}

		public void UpdateControlState(object sender, SkinImage.Type type)
		{
			Button btn = (Button) sender;

			// Only Hover and Click are handled here; any other type falls back to the state-based
			// skin, such as Normal for an enabled, unchecked button.
			if (type.Equals(SkinImage.Type.Hover))
			{
				// Button checked state
				if (btn.Tag != null &&
					btn.Tag.ToString() == "checked")
					AddSkin(btn, SkinImage.Type.CHover);
				else
					AddSkin(btn, SkinImage.Type.Hover);
				return;

			} else if (type.Equals(SkinImage.Type.Click)) 
			{
				// Button checked state
				if (btn.Tag != null &&
					btn.Tag.ToString() == "checked")
					AddSkin(btn, SkinImage.Type.CClick);
				else
					AddSkin(btn, SkinImage.Type.Click);
		
				return;
			}

			UpdateControlState(sender);
			
		}
		
		public void EnableControl(object sender, bool newValue)
		{
			Button btn = (Button) sender;

			// OverrideExisting forces the skin to be reapplied even when the state is unchanged.
			if (OverrideExisting ||
				btn.Enabled != newValue)
			{
				btn.Enabled = newValue;
				UpdateControlState(btn);
			}
		}

		public void CheckedControl(object sender, bool newValue)
		{
			Button btn = (Button) sender;
			// Any non-null Tag is read as checked.
			bool currentState = (btn.Tag == null ? false : true);
			
			if (OverrideExisting ||
				currentState != newValue)
			{
				btn.Tag = (newValue ? "checked" : null);
				UpdateControlState(btn);
			}
		}
		
		public Bitmap AddImage(string bitmapName, SkinImage.Type type)
		{
			SkinItem si = (SkinItem) Items[bitmapName];
			if (si != null)
			{
				// Images is keyed by the type's name, such as "Hover". Null is returned when
				// either the item or the image is missing.
				SkinImage img = (SkinImage) si.Images[type.ToString()];
					if (img != null)
						return img.Bitmap;
			}

			return null;
		}
	}
}
