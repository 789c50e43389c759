using System.Xml;

namespace GalviVik.Skin
{
	/// <summary>
	/// Item of a toolbar
	/// </summary>
	public class SkinToolbarItem : SkinItem
	{
		public SkinToolbarItem()
		{
		}

		// No additional item atributes
		protected override void ReadItemAttributes(XmlReader xmlreader)
		{
		}
		
	}
}
