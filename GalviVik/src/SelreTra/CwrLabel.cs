/*
 * Holds one downloadable label's metadata and fills a ListView with thumbnails for a list of
 * labels. Each CwrLabel is a plain property bag whose ToString returns FileName.
 * AssignImagesBuildList clears the view and uses one WebClient to fetch each label's image in
 * turn, from the base address joined with ImageFileName. It adds the image to the supplied
 * ImageList and creates an item that shows the Name and carries the label in Tag. Item image
 * indexes point into that ImageList, so the view must draw from it.
 */
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Net;
using System.IO;

namespace GalviVik.SelreTra
{
	public class CwrLabel
	{
		public const string CURLLabelList = "http://downloads.example/community/modules/rmdp/onupdate/magico/main/GetLabels.php";
		/// <summary>
		/// The image address is built by direct concatenation with ImageFileName; no separator is
		/// added.
		/// </summary>
		public const string CURLForImageAndCWR = "http://downloads.example/community/modules/rmdp/uploads/";
		int _LabelID = 0;
		int _CategoryID = 0;
		/// <summary>
		/// These two start null, while the text fields below start as empty strings; a label with
		/// no FileName has a null ToString.
		/// </summary>
		string _FileName;
		string _ImageFileName;
		string _Name = "";
		string _Licence = "";
		string _LicenceUrl = "";
		string _LabelDate = "";
		string _LabelUpdate = "";
		string _Votos = "";
		string _Rating = "";
		string _CategoryName = "";
		string _OwnerName = "";
		string _Description = "";

		public override string ToString()
		{
			return _FileName;
		}
		public CwrLabel()
		{
		}

		public string Description
		{
			get
			{
				return _Description;
			}
			set
			{
				_Description = value;
			}
		}

		public string CategoryName
		{
			get
			{
				return _CategoryName;
			}
			set
			{
				_CategoryName = value;
			}
		}

		public string OwnerName
		{
			get
			{
				return _OwnerName;
			}
			set
			{
				_OwnerName = value;
			}
		}

		public string Votos
		{
			get
			{
				return _Votos;
			}
			set
			{
				_Votos = value;
			}
		}

		public string Rating
		{
			get
			{
				return _Rating;
			}
			set
			{
				_Rating = value;
			}
		}

		public string LabelDate
		{
			get
			{
				return _LabelDate;
			}
			set
			{
				_LabelDate = value;
			}
		}

		public string LabelUpdate
		{
			get
			{
				return _LabelUpdate;
			}
			set
			{
				_LabelUpdate = value;
			}
		}


		public string LicenceUrl
		{
			get
			{
				return _LicenceUrl;
			}
			set
			{
				_LicenceUrl = value;
			}
		}

		public string Licence
		{
			get
			{
				return _Licence;
			}
			set
			{
				_Licence = value;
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


		public string ImageFileName
		{
			get
			{
				return _ImageFileName;
			}
			set
			{
				_ImageFileName = value;
			}
		}

		
		public int CategoryID
		{
			get
			{
				return _CategoryID;
			}
			set
			{
				_CategoryID = value;
			}
		}

		public int LabelID
		{
			get
			{
				return _LabelID;
			}
			set
			{
				_LabelID = value;
			}
		}

		public string FileName
		{
			get
			{
				return _FileName;
			}
			set
			{
				_FileName = value;
			}
		}


		public static void AssignImagesBuildList(ArrayList _LabelsList, ImageList imageList, ListView listView)
		{
			// Only the view is cleared. The ImageList keeps its images, so each call appends more.
			listView.Items.Clear();
			WebClient client = new WebClient();

			// This outer handler only catches failures outside the per-image block, such as a list
			// element that is not a CwrLabel. It ends the loop and keeps the items already added.
			try
			{
				for (int i=0;i<_LabelsList.Count;i++)
				{
					int ImageIndex;
					byte[] data;
					MemoryStream stream;
					Image iLabelImage;

					// A failed download or decode gives that item index -1, which means no
					// picture. The label is still listed.
					try
					{	
						data = client.DownloadData(CURLForImageAndCWR+((CwrLabel)_LabelsList[i]).ImageFileName);
						stream = new MemoryStream(data);
						iLabelImage = Image.FromStream(stream);
						stream.Close();
						// Add returns the new image's position in the list, which becomes the
						// item's ImageIndex.
						ImageIndex = imageList.Images.Add(iLabelImage, Color.Empty);

					}
					catch
					{ImageIndex=-1;}

					ListViewItem LVItem = new ListViewItem(((CwrLabel)_LabelsList[i]).Name, ImageIndex);
					// Tag holds the label object itself, so a selected item leads back to its
					// CwrLabel.
					LVItem.Tag = _LabelsList[i];
					listView.Items.Add(LVItem);
				}
			}
			catch
			{MessageBox.Show("Sources are temporarily unavailable");}

			// This line runs on success and after the outer catch alike, because both handlers
			// swallow the exception.
			client.Dispose();
		}
	}
}
