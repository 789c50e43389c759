/*
 * Holds one skin element read from structure.xml: its name, x/y position and a sorted list of
 * SkinImage objects keyed by image type name. ReadAttributes walks the current element's
 * attributes, handles name, x and y here, and hands any other attribute to the virtual
 * ReadItemAttributes for derived classes. ReadImage builds a SkinImage from an element's
 * attributes and stores it under its type name, the key SkinContainer uses for lookups.
 */
using System;
using System.Xml;
using System.Collections;

namespace GalviVik.Skin
{
	/// <summary>
	/// Summary description for SkinItem.
	/// </summary>
	public class SkinItem
	{
		#region Properties

		/// <summary>
		/// Image item's name
		/// </summary>
		private string name = "";
		public string Name
		{
			get
			{
				return name;
			}
		}

		/// <summary>
		/// X
		/// </summary>
		private int x = 0;
		public int X
		{
			get
			{
				return x;
			}
			set
			{
				x = value;
			}
		}

		/// <summary>
		/// Y
		/// </summary>
		private int y = 0;
		public int Y
		{
			get
			{
				return y;
			}
			set
			{
				y = value;
			}
		}


		/// <summary>
		/// Skin Images
		/// </summary>
		private SortedList images = new SortedList();
		public SortedList Images
		{
			get
			{
				return images;
			}
		}

		#endregion
		/// <summary>
		/// Default contruct
		/// </summary>
		public SkinItem()
		{
		}

		public void ReadAttributes(XmlReader xmlreader)
		{
			// When no attributes remain, the reader stays on the last attribute rather than the
			// element.
			while(xmlreader.MoveToNextAttribute())
			{
				switch(xmlreader.Name)
				{
					case "name":
						name = xmlreader.Value;
						break;

					case "x":
						// A non-numeric value throws FormatException, which propagates to the
						// caller.
						X = Convert.ToInt32(xmlreader.Value);
						break;

					case "y":
						Y = Convert.ToInt32(xmlreader.Value);
						break;

					default:
						ReadItemAttributes(xmlreader);
						break;
				}
			}
		}
		protected virtual void ReadItemAttributes(XmlReader xmlreader)
		{
		}

		public void ReadImage(XmlReader xmlreader, string path)
		{
			// An element with no attributes adds no image.
			if(!xmlreader.HasAttributes)
				return;
			SkinImage image = new SkinImage();
			image.ReadAttributes(xmlreader, path);

			// SortedList.Add throws ArgumentException on a duplicate key, so an item cannot hold
			// two images of the same type.
			Images.Add(image.ImageType.ToString(), image);
		}

	}
}
