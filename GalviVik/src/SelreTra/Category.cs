/*
 * Downloads a category list as XML from a fixed web address and turns it into an ArrayList of
 * Category objects for a list control. LoadCategories fetches the bytes, puts an "All..." entry
 * with both IDs -1 first, and passes every XML node to ParceNode. ParceNode adds a new Category at
 * each row start tag and fills the most recent one from the category_id, parent_id and name
 * elements that follow. Entries that name themselves as their own parent are then removed, and
 * ToString indents child entries so they appear under their parents.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Xml;

namespace GalviVik.SelreTra
{
	public class Category
	{
		const string CURLCategoryList = "http://downloads.example/community/modules/rmdp/onupdate/magico/main/GetCategories.php";
		public const string CErrorMessage = "Sources are temporarily unavailable";

		int _CategoryID = 0;
		int _ParentID = 0;
		string _Name;

		public override string ToString()
		{
			// Top-level entries (parent 0) and the "All..." entry (both IDs -1) print flush left;
			// any other entry gets eight leading spaces, including one whose parent is -1 but
			// whose own ID is not.
			if ((ParentID == 0) || ((ParentID == -1) && (CategoryID == -1)))
				return _Name;
			else
				return "        "+_Name;
		}

		public Category()
		{	
		}

		public Category(int _CategoryID, int _ParentID, string _Name)
		{
			this._CategoryID = _CategoryID;
			this._ParentID = _ParentID;
			this._Name = _Name;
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

		public int ParentID
		{
			get
			{
				return _ParentID;
			}
			set
			{
				_ParentID = value;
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
		/// Return ArrayList of Categories
		/// </summary>
		public static ArrayList LoadCategories()
		{
			byte[] data;
			WebClient client = new WebClient();
			
			try
			{
				data = client.DownloadData(CURLCategoryList);
			}
			catch
			{
				MessageBox.Show(CErrorMessage);
				// A failed download returns null rather than an empty list, so callers must test
				// for null.
				return null;
			}

			MemoryStream stream = new MemoryStream(data);
			XmlTextReader reader = new XmlTextReader(stream);
			reader.XmlResolver = null;

			ArrayList CategoriesArray = new ArrayList();

			// Index 0 always holds this entry; its -1 IDs keep it out of the removal pass and out
			// of indentation.
			CategoriesArray.Add(new Category(-1,-1,"All..."));

			while (reader.Read())
			{
				ParceNode(reader, CategoriesArray);
			}
			reader.Close();
			stream.Close();

			//Remove unnecessary categories
			for (int i=CategoriesArray.Count-1;i>=0;i--)
			{
				// The walk runs backwards so that RemoveAt does not shift indexes still to be
				// visited. Example: ID 5 with parent 5 is removed; ID 5 with parent 0 or 2 stays.
				if (
					(((Category)CategoriesArray[i]).ParentID!=0)
					&&
					(((Category)CategoriesArray[i]).ParentID!=-1)
					&&
					(((Category)CategoriesArray[i]).CategoryID!=-1)
					&&
					(((Category)CategoriesArray[i]).ParentID==((Category)CategoriesArray[i]).CategoryID)
					)
					CategoriesArray.RemoveAt(i);
			}

			return CategoriesArray;
		}

		private static void ParceNode(XmlReader reader, ArrayList categories)
		{
			// Each field case writes into the last entry in the list, so a field seen before any
			// row goes into the "All..." entry. After reading the text, a second Read moves past
			// it.
			switch (reader.Name)
			{
				case "row":
					// The row end tag has the same name; IsStartElement keeps it from adding a
					// second entry.
					if (reader.IsStartElement())
						categories.Add(new Category());
					break;
				case "category_id":
					reader.Read();
					((Category)categories[categories.Count-1]).CategoryID = System.Convert.ToInt32(reader.Value);
					reader.Read();
					break;
				case "parent_id":
					reader.Read();
					// Text that cannot be parsed, for example an empty parent_id element, sets the
					// parent to -1, and the second Read is skipped.
					try
					{
						((Category)categories[categories.Count-1]).ParentID = System.Convert.ToInt32(reader.Value);
						reader.Read();
					}
					catch
					{
						((Category)categories[categories.Count-1]).ParentID = -1;
					}
					break;
				case "name":
					reader.Read();
					((Category)categories[categories.Count-1]).Name = System.Web.HttpUtility.UrlDecode(reader.Value);
					reader.Read();
					break;
			}	
		}
	}
}
