using System.Drawing;

namespace DrawTools
{
	/// <summary>
	/// GraphicsProperties Class describes a Graphics object.
	/// </summary>
	public class GraphicsProperties
	{
		/// <summary>
		/// Default values for new objects. Each value has a matching Defined flag.
		/// </summary>
		private Color color;
		private int penWidth;
		private string testo;	
		/// <summary>
		/// Public field that the Testo1 property also exposes, so it can be changed without the
		/// property.
		/// </summary>
		public string testo1;
		private string font;
		private string size;
		private string orie;
		private bool grassetto;
		private bool sottolineato;
		private string image;
		private string nome;

		/// <summary>
		/// The setters never change these flags. A caller that sets a value must also set its flag.
		/// </summary>
		private bool colorDefined;
		private bool penWidthDefined;
		private bool testoDefined;
		private bool testoDefined1;
		private bool fontDefined;
		private bool sizeDefined;
		private bool orieDefined;
		private bool grassDefined;
		private bool sottoDefined;
		private bool imageDefined;
		private bool nomeDefined;
	
	
	
		/// <summary>Create the GraphicsProperties object.</summary>
		public GraphicsProperties()
		{
			// The defaults used until a caller sets a value.
			color = Color.Black;
			penWidth = 1;
			testo = "Testo";		
			testo1 = "Testo1111111";
			font = "Arial";
			// The size is kept as text, so users must parse it before passing it to a Font.
			size = "14";		
			orie = "Orizzontale";
			grassetto = false;
			sottolineato = false;
			image = "test.bmp";
			
			colorDefined = false;
			penWidthDefined = false;
			testoDefined = false;
			// testoDefined1 and nomeDefined start true, unlike the other flags. nome has no
			// default and stays null until set.
			testoDefined1 = true;
			fontDefined = false;
			sizeDefined = false;
			orieDefined = false;
			grassDefined = false;
			sottoDefined = false;
			imageDefined = false;
			nomeDefined = true;
		}
		
		/// <summary>The color to be used for newly created objects.</summary>
		public Color Color
		{
			get	
			{
				return color;
			}
			set	
			{
				color = value;
			}
		}

		/// <summary>The width to be used for newly created objects.</summary>
		public int PenWidth
		{
			get
			{
				return penWidth;
			}
			set
			{
				penWidth = value;
			}
		}
		
		/// <summary>The Testo to be used for newly created image objects.</summary>
		public string Testo
		{
			get
			{
				return testo;
			}
			set
			{
				testo = value;
			}
		}
		/// <summary>The Testo to be used for newly created image objects.</summary>
		public string Testo1
		{
			get
			{
				return testo1;
			}
			set
			{
				testo1 = value;
			}
		}
		
		/// <summary>Name</summary>
		public string Nome
		{
			get
			{
				return nome;
			}
			set
			{
				nome = value;
			}
		}
		
		/// <summary>Font</summary>
		public string Font
		{
			get
			{
				return font;
			}
			set
			{
				font = value;
			}
		}
		
		/// <summary>Size</summary>
		public string Size
		{
			get
			{
				return size;
			}
			set
			{
				size = value;
			}
		}
		
		/// <summary>Orientation</summary>
		public string Orie
		{
			get
			{
				return orie;
			}
			set
			{
				orie = value;
			}
		}
		
		/// <summary>Bold</summary>
		public bool Grassetto
		{
			get
			{
				return grassetto;
			}
			set
			{
				grassetto = value;
			}
		}
		
		/// <summary>Underline</summary>
		public bool Sottolineato
		{
			get
			{
				return sottolineato;
			}
			set
			{
				sottolineato = value;
			}
		}

		/// <summary>The image to be used for newly created image objects.</summary>
		public string Image
		{
			get
			{
				return image;
			}
			set
			{
				image = value;
			}
		}
		
		/// <summary>True if color is defined and not the default.</summary>
		public bool ColorDefined
		{
			get
			{
				return colorDefined;
			}
			set
			{
				colorDefined = value;
			}
		}

		/// <summary>True if PenWidth is defined and not the default.</summary>
		public bool PenWidthDefined
		{
			get
			{
				return penWidthDefined;
			}
			set
			{
				penWidthDefined = value;
			}
		}
		
		/// <summary>True if Testo is defined and not the default.</summary>
		public bool TestoDefined
		{
			get
			{
				return testoDefined;
			}
			set
			{
				testoDefined = value;
			}
		}
		

		/// <summary>True if Nome is defined and not the default.</summary>
		public bool NomeDefined
		{
			get
			{
				return nomeDefined;
			}
			set
			{
				nomeDefined = value;
			}
		}
		
		/// <summary>True if Testo is defined and not the default.</summary>
		public bool TestoDefined1
		{
			get
			{
				return testoDefined1;
			}
			set
			{
				testoDefined1 = value;
			}
		}	
		
	
		
		/// <summary>True if Font is defined and not the default.</summary>
		public bool FontDefined
		{
			get
			{
				return fontDefined;
			}
			set
			{
				fontDefined = value;
			}
		}
		
		/// <summary>True if Size is defined and not the default.</summary>
		public bool SizeDefined
		{
			get
			{
				return sizeDefined;
			}
			set
			{
				sizeDefined = value;
			}
		}
		
		/// <summary>True if Orie is defined and not the default.</summary>
		public bool OrieDefined
		{
			get
			{
				return orieDefined;
			}
			set
			{
				orieDefined = value;
			}
		}
		
		/// <summary>True if Grassetto is defined and not false</summary>
		public bool GrassDefined
		{
			get
			{
				return grassDefined;
			}
			set
			{
				grassDefined = value;
			}
		}
		
		/// <summary>True if Sottolineato is defined and not false</summary>
		public bool SottoDefined
		{
			get
			{
				return sottoDefined;
			}
			set
			{
				sottoDefined = value;
			}
		}

		/// <summary>True if Image is defined and not the default.</summary>
		public bool ImageDefined
		{
			get
			{
				return imageDefined;
			}
			set
			{
				imageDefined = value;
			}
		}
	}
}
