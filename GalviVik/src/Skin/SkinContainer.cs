/*
 * Keeps named skin items in a sorted list and turns them into bitmaps for controls. Load records a
 * folder path and reads structure.xml node by node through the virtual ParceNode, which does
 * nothing in this class, so a derived class's override is what fills Items. AddSkin and GetBitmap
 * look up an item by control name and then an image by its SkinImage.Type name. The panel and
 * picture-box overloads load an image file from the same folder. The owner-draw GetBitmap overload
 * picks the image type from the draw state, and OverrideExisting is one static flag shared by
 * every instance.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using GalviVik.Errors;

namespace GalviVik.Skin
{
	/// <summary>
	/// Summary description for SkinContainer.
	/// 
	/// SkinContainer class loads structure.xml file and
	/// initiale the form with images specified in xml.
	/// 
	/// </summary>
	public class SkinContainer
	{
		/// <summary>
		/// Values are SkinItem objects keyed by name; a lookup of a missing key returns null, and
		/// every lookup below relies on that.
		/// </summary>
		private SortedList items = new SortedList();
		public SortedList Items
		{
			get
			{
				return items;
			}
		}

		private string filePath = "";
		public string FilePath
		{
			get
			{
				return filePath;
			}
		}

		/// <summary>
		/// Static, so setting it through any instance affects all containers.
		/// </summary>
		private static bool overrideExisting = false;
		public static bool OverrideExisting
		{
			set
			{
				overrideExisting = value;
			}
			get
			{
				return overrideExisting;
			}
		}


		/// <summary>
		/// Default contructor
		/// </summary>
		public SkinContainer()
		{
		}

		
		/// <summary>
		/// Load and parse structure.xml
		/// </summary>
		public void Load(string path)
		{
			filePath = path;
			// The path is joined directly, so it must end in a separator. For example,
			// "skins\\blue\\" gives "skins\\blue\\structure.xml".
			string fileName = filePath + "structure.xml";
			if(File.Exists(fileName))
			{
				XmlTextReader reader = new XmlTextReader(fileName);
				try 
				{
					// Each node is handed to ParceNode with the reader positioned on it.
					while (reader.Read()) 
						ParceNode(reader);
				} 
				catch (XmlException e) 
				{
					// An XmlException ends the loop, so items parsed before the error stay in
					// Items and later ones are missing.
					ErrorLog.AddMessage(ErrorLog.Type.Error, e.Message);
					ErrorLog.AddMessage(ErrorLog.Type.Critical, "Exception object Line, pos: (" + e.LineNumber + "," + e.LinePosition + ")");
					ErrorLog.AddMessage(ErrorLog.Type.Critical, "XmlReader Line, pos: (" + reader.LineNumber + "," + reader.LinePosition + ")");
				}
				// Reached after a normal finish or after a caught XmlException.
				reader.Close();
			}
			else
				ErrorLog.AddMessage(ErrorLog.Type.Error, "Menu file does not exist.");
		}

		/// <summary>
		/// Initiae control
		/// </summary>
		public virtual void InitializeControl(object sender)
		{
		}

		/// <summary>
		/// parce node from structure's structure.xml
		/// </summary>
		protected virtual void ParceNode(XmlReader xmlreader)
		{
		}


		/// <summary>
		/// Add skin of the given type to a button.
		/// </summary>
		public void AddSkin(Button sender, SkinImage.Type type)
		{
			// A missing item does nothing; only a missing image type is logged.
			SkinItem item = (SkinItem)Items[sender.Name];
			if(item != null)
			{
				SkinImage img = (SkinImage)item.Images[type.ToString()];	
				// The image's bitmap and background colour are passed to
				// BitmapRegion.CreateControlRegion to build the button's region.
				if(img != null)
					BitmapRegion.CreateControlRegion(sender, img.Bitmap, img.BackgroundColor);	
				else
					ErrorLog.AddMessage(ErrorLog.Type.Error, "Can not find skin for " + sender.Name + ", Skin type : " + type.ToString());
			}
		}

		/// <summary>
		/// Add skin to a button.
		/// Normal - will add skin with type Normal
		/// </summary>
		public void AddSkin(Button sender)
		{
			AddSkin(sender, SkinImage.Type.Normal);
		}

		/// <summary>
		/// Add skin to panel's back ground
		/// </summary>
		public void AddSkin(Panel sender, string fileName)
		{
			
			if(File.Exists(filePath + fileName))
			{
				Bitmap img = new Bitmap(filePath + fileName);
				// The panel takes the image's height; its width is unchanged.
				sender.Height = img.Height;
				sender.BackgroundImage = img;
			}
			else
				ErrorLog.AddMessage(ErrorLog.Type.Error, filePath + fileName  + ": Image file does not exist.");
		}

		public void AddSkin(PictureBox sender, string fileName)
		{			
			if(File.Exists(filePath + fileName))
			{
				Bitmap img = new Bitmap(filePath + fileName);				
				sender.Image = img;
			}
			else
				ErrorLog.AddMessage(ErrorLog.Type.Error, filePath + fileName  + ": Image file does not exist.");
		}

		/// <summary>
		/// Returen bitmap
		/// </summary>
		public Bitmap GetBitmap(string bitmapName, SkinImage.Type type)
		{
			// Returns null when either the item or the image type is absent, and logs nothing,
			// unlike AddSkin.
			SkinItem item = (SkinItem)Items[bitmapName];
			if(item != null)
			{
				SkinImage img = (SkinImage)item.Images[type.ToString()];
				if(img != null)
					return img.Bitmap;
			}
			return null;
		}

		/// <summary>
		/// Return normal type bitmap
		/// </summary>
		public Bitmap GetBitmap(string bitmapName)
		{
			return GetBitmap(bitmapName, SkinImage.Type.Normal);
		}


		/// <summary>
		/// Returen Bitmap
		/// </summary>
		public Bitmap GetBitmap(string bitmatName, DrawItemEventArgs e)
		{
			SkinImage img = null;
			if(Items.Count > 0)
			{
				SkinItem item = (SkinItem)Items[bitmatName];
				if(item != null)
				{
					// Disabled or grayed wins first, then selected, then hot light, then normal;
					// each splits on Checked into its C-prefixed variant. For example,
					// Selected|Checked|HotLight gives CClick.
					if((e.State & DrawItemState.Disabled) == DrawItemState.Disabled 
						|| (e.State & DrawItemState.Grayed) == DrawItemState.Grayed)
						if((e.State & DrawItemState.Checked) == DrawItemState.Checked)
							img = (SkinImage)item.Images[SkinImage.Type.CDisabled.ToString()];	
						else
							img = (SkinImage)item.Images[SkinImage.Type.Disabled.ToString()];
					else if((e.State & DrawItemState.Selected) == DrawItemState.Selected)
						if((e.State & DrawItemState.Checked) == DrawItemState.Checked)							
							img = (SkinImage)item.Images[SkinImage.Type.CClick.ToString()];
						else
							img = (SkinImage)item.Images[SkinImage.Type.Click.ToString()];
					else if((e.State & DrawItemState.HotLight) == DrawItemState.HotLight)
						if((e.State & DrawItemState.Checked) == DrawItemState.Checked)
							img = (SkinImage)item.Images[SkinImage.Type.CHover.ToString()];
						else
							img = (SkinImage)item.Images[SkinImage.Type.Hover.ToString()];
					else
						if((e.State & DrawItemState.Checked) == DrawItemState.Checked)
							img = (SkinImage)item.Images[SkinImage.Type.CNormal.ToString()];
						else
							img = (SkinImage)item.Images[SkinImage.Type.Normal.ToString()];				
				}
			}
			// Null when no image is stored for the chosen type; there is no fallback to Normal.
			return img != null ? img.Bitmap : null;
		}


	}
}
