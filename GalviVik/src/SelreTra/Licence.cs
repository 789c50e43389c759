using System.Collections;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Xml;

namespace GalviVik.SelreTra
{
	/// <summary>
	/// A licence a label can be uploaded under; the twin of Category, read from the gallery the same way.
	/// </summary>
	public class Licence
	{
		const string CURLLicenceList = "http://downloads.example/community/modules/rmdp/onupdate/magico/main/GetLicences.php";

		int _LicenceID = 0;
		string _Name;

		public override string ToString()
		{
			return _Name;
		}

		public int LicenceID
		{
			get
			{
				return _LicenceID;
			}
			set
			{
				_LicenceID = value;
			}
		}

		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				_Name = value;
			}
		}

		/// <summary>
		/// Return ArrayList of Licences; on a download failure shows Category.CErrorMessage and
		/// returns null.
		/// </summary>
		public static ArrayList LoadLicences()
		{
			byte[] data;
			WebClient client = new WebClient();

			try
			{
				data = client.DownloadData(CURLLicenceList);
			}
			catch
			{
				MessageBox.Show(Category.CErrorMessage);
				return null;
			}

			ArrayList licences = new ArrayList();
			using (XmlTextReader reader = new XmlTextReader(new MemoryStream(data)))
			{
				reader.XmlResolver = null;
				while (reader.Read())
				{
					if (reader.Name == "row" && reader.IsStartElement())
						licences.Add(new Licence());
					else if (reader.Name == "licence_id" && reader.IsStartElement())
					{
						reader.Read();
						((Licence)licences[licences.Count-1]).LicenceID = System.Convert.ToInt32(reader.Value);
					}
					else if (reader.Name == "name" && reader.IsStartElement())
					{
						reader.Read();
						((Licence)licences[licences.Count-1]).Name = System.Web.HttpUtility.UrlDecode(reader.Value);
					}
				}
			}
			return licences;
		}
	}
}
