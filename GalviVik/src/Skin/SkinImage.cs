/*
 * Describes one skin image: a bitmap, the state it is drawn for, an optional background colour and
 * a graphics path derived from the bitmap. ReadAttributes fills these from the attributes of the
 * current XML element and calls Prepare only after all of them are read, so attribute order does
 * not matter. Setting FileName loads the bitmap at once; a missing file is logged and a 5x5 blank
 * bitmap is used instead.
 */
namespace GalviVik.Skin
{
	using System;
	using System.Drawing;
	using GalviVik.Errors;

	/// <summary>
	/// Summary description for SkinImage.
	/// </summary>
	
	
	public class SkinImage
	{
		#region Class members

		private string fileName = "";
		private Color backgroundColor = Color.Empty;
		private Bitmap bitmap;	//Not serializeable
		private System.Drawing.Drawing2D.GraphicsPath graphicsPath;
		private Type imageType = Type.Normal;

		#endregion Class members

		#region Properties

		public string FileName
		{ 
			get
			{
				return fileName;
			}
			set
			{
				if(System.IO.File.Exists(value))
				{
					fileName = value;
					bitmap = new Bitmap(fileName);
				}
				else
				{
					ErrorLog.AddMessage(ErrorLog.Type.Error, value + " does not exist");
					bitmap = new Bitmap(5, 5);
				}
			}
		}
		

		public Color BackgroundColor
		{
			get
			{
				return backgroundColor;
			}
			set
			{
				backgroundColor = value;
			}
		}

		public Type ImageType
		{
			get
			{
				return imageType;
			}
			set
			{
				imageType = value;
			}
		}

		public Bitmap Bitmap
		{
			get
			{
				return bitmap;
			}
		}


		#endregion Properties

		#region Members

		#region Serializabmle members

		public enum Type
		{
			Normal = 1,
			Hover = 2,
			Click = 3,
			Disabled = 4,

			CNormal	 = 5,
			CHover	 = 6,
			CClick	 = 7,
			CDisabled = 8
		}

		public void ReadAttributes(System.Xml.XmlReader xmlreader, string path)
		{
			while(xmlreader.MoveToNextAttribute())
			{
				// Attribute names not listed here are skipped without logging.
				switch(xmlreader.Name)
				{
					case "type":
					{
						switch(xmlreader.Value)
						{
							case "normal":
							{
								ImageType = Type.Normal;
								break;
							}
							case "hover":
							{
								ImageType = Type.Hover;
								break;
							}
							case "click":
							{
								ImageType = Type.Click;
 								break;
							}
							case "disabled":
							{
								ImageType = Type.Disabled;
								break;
							}
							case "cnormal":
							{
								ImageType = Type.CNormal;
								break;
							}
							case "chover":
							{
								ImageType = Type.CHover;
								break;
							}
							case "cclick":
							{
								ImageType = Type.CClick;
 								break;
							}
							case "cdisabled":
							{
								ImageType = Type.CDisabled;
								break;
							}
                          
							default:
							{
								ErrorLog.AddMessage(ErrorLog.Type.Error, xmlreader.Value + " unknown file type" );
								break;
							}
						}
						break;
					}
					case "src":
					{
						// No separator is inserted, so path must end with one; path skins\ and src
						// btn.bmp give skins\btn.bmp.
						FileName = path + xmlreader.Value;

                        
						break;
					}
					case "bgcolor":
					{
						// A zero alpha byte is read as a plain RGB value made opaque: #FF8000
						// gives alpha 255, red 255, green 128, blue 0, while #80FF0000 keeps alpha
						// 128. The unchecked cast lets values above int.MaxValue map to negative
						// ints.
						uint argb = System.Convert.ToUInt32(xmlreader.Value.Replace("#", ""), 16);
						if((argb & 0xFF000000) > 0)
							BackgroundColor = Color.FromArgb(unchecked((int)argb));
						else
							BackgroundColor =  Color.FromArgb(255, System.Convert.ToInt32((argb & 0x00FF0000) >> 16),
								System.Convert.ToInt32((argb & 0x0000FF00) >> 8), System.Convert.ToInt32(argb & 0x000000FF));
						break;
					}
				}
			}

			Prepare();
		}
		#endregion Serializable members


		private void Prepare()
		{
			// With no bgcolor attribute the path is computed from the bitmap alone; otherwise that
			// colour is passed to BitmapRegion as well.
			if(backgroundColor.IsEmpty)
				graphicsPath = BitmapRegion.CalculateControlGraphicsPath(bitmap); 
			else
				graphicsPath = BitmapRegion.CalculateControlGraphicsPath(bitmap, backgroundColor);
		}

		#endregion Members

		#region Constructors

        public SkinImage()
		{
		}

		#endregion Constructors
	}
}
