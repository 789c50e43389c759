/*
 * Builds a query from the filter's settings, downloads the XML reply in one blocking call and
 * turns it into a list of CwrLabel objects. Apply drives the flow: GetPrepareUrl composes the
 * query, an XmlTextReader walks the reply node by node, and ParceNode starts a new label at each
 * row element and fills the newest label from the field elements after it. The data element's
 * count attribute is handed back through the ref argument. A failure in download or parsing shows
 * a message box and returns the labels built so far.
 */
using System;
using System.Net;
using System.Xml;
using System.Web;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.DirectoryServices;

namespace GalviVik.SelreTra
{
	public class Filter
	{
		private bool _IsUseDate;
		private string _Name;
		private string _License;
		private string _Label_Date;
		private string _Label_Update;
		private string _Category_Name;
		private string _Votos;
		private string _Rating;
		private int _CategoryID;
		private string _OwnerTitle;
		private string _OwnerName;
		private string _LabelFormat;
		private int _DateYear;
		private int _DateMonth;
		private int _DateDay;
		private SortBy _SortByField;
		private SortDirection _SortOrder;
		private int _Limit;
		private int _LimitStart;

		public Filter(int _CategoryID, string _Name, string _OwnerName, string _LabelFormat,
			int _DateYear, int _DateMonth, int _DateDay,
			SortBy _SortByField, SortDirection _SortOrder, int _Limit, int _LimitStart, bool _IsUseDate)
		{
			this._CategoryID = _CategoryID;
			this._Name = _Name;
			this._OwnerName = _OwnerName;
			this._LabelFormat = _LabelFormat;
			this._DateDay = _DateDay;
			this._DateMonth = _DateMonth;
			this._DateYear = _DateYear;
			this._SortByField = _SortByField;
			this._SortOrder = _SortOrder;
			this._Limit = _Limit;
			this._LimitStart = _LimitStart;
			this._IsUseDate = _IsUseDate;
		}

		/// <summary>
		/// limit and limit_start are always sent, and the other parameters only when set. Example:
		/// Limit 20, LimitStart 40, IsUseDate false, CategoryID -1, Name "", OwnerName "ann" and an
		/// empty sort field give the query limit=20&amp;limit_start=40&amp;owner_name=ann.
		/// </summary>
		private string GetPrepareUrl()
		{
			string PrepareUrl = "http://labels.example/community/modules/rmdp/onupdate/magico/main/GetLabels.php?limit=" + this.Limit + "&limit_start=" + this.LimitStart;
			if(this.IsUseDate)
				PrepareUrl += "&date_year=" + this.DateYear + "&date_month=" + this.DateMonth + "&date_day=" + this.DateDay;
			// A negative CategoryID means no category filter, while 0 is still sent.
			if(this.CategoryID >= 0)
				PrepareUrl += "&category_id=" + this.CategoryID;
			// Names are URL-encoded, so a space becomes "+", but the sort field name below is
			// appended as it is.
			if(this.Name != "")
				PrepareUrl += "&name=" + HttpUtility.UrlEncode(this.Name);
			if(this.OwnerName != "")
				PrepareUrl += "&owner_name=" + HttpUtility.UrlEncode(this.OwnerName);
			// SortByField must not be null. An empty FieldName turns sorting off, and then no
			// sort_order is sent either.
			if(this.SortByField.FieldName != "")
			{
				PrepareUrl += "&sort_by=" + this.SortByField.FieldName;
				// Any SortDirection other than these two sends sort_by without sort_order.
				switch(this.SortOrder)
				{
					case SortDirection.Ascending:
						PrepareUrl += "&sort_order=ASC";break;
					case SortDirection.Descending:
						PrepareUrl += "&sort_order=DESC";break;
				}
			}
			return PrepareUrl;
		}

		/// <summary>
		/// Returns the labels in document order. RecordCount is written only when the reply has a
		/// data start element, and otherwise it keeps the caller's value.
		/// </summary>
		public ArrayList Apply(ref int RecordCount)
		{
			ArrayList labels = new ArrayList();

			WebClient client = new WebClient();
			try
			{
				Byte[] pageData = client.DownloadData(this.GetPrepareUrl());
								
				Stream stream = new MemoryStream(pageData);

				XmlTextReader reader = new XmlTextReader(stream);
				// With no resolver, the reader does not fetch external DTDs or entities named in
				// the reply.
				reader.XmlResolver = null;
				while (reader.Read())
				{
					// ParceNode may itself advance the reader onto a field's text, so the next
					// Read continues after that text.
					ParceNode(reader, labels, ref RecordCount);
				}
				reader.Close();
				stream.Close();
			}
			catch
			{
				// Any exception, such as a non-numeric ID or a field element before the first row,
				// ends up here, and labels built before it are still returned.
				System.Windows.Forms.MessageBox.Show("Sources are temporarily unavailable");
			}
			return labels;
		}

		/// <summary>
		/// Element names are compared case-sensitively. A field's value goes to the last label
		/// added, so each field must follow a row start. The value is taken from the node right
		/// after the start tag, which must be its text.
		/// </summary>
		private static void ParceNode(XmlReader reader, ArrayList labels, ref int RecordCount)
		{
			if (reader.Name == "row" && reader.IsStartElement())				 			
				labels.Add(new CwrLabel());
			else if(reader.Name == "category_id" && reader.IsStartElement())
			{
				reader.Read();					
				((CwrLabel)labels[labels.Count - 1]).CategoryID = Convert.ToInt32(reader.Value);
			}
			else if(reader.Name == "label_id" && reader.IsStartElement())
			{
				reader.Read();					
				((CwrLabel)labels[labels.Count - 1]).LabelID = Convert.ToInt32(reader.Value);
			}
			else if(reader.Name == "file_name" && reader.IsStartElement())
			{
				reader.Read();					
				((CwrLabel)labels[labels.Count - 1]).FileName = HttpUtility.UrlDecode(reader.Value);
			}
			else if(reader.Name == "name" && reader.IsStartElement())
			{
				reader.Read();					
				((CwrLabel)labels[labels.Count - 1]).Name = HttpUtility.UrlDecode(reader.Value);
			}
			else if(reader.Name == "category_name" && reader.IsStartElement())
			{
				reader.Read();					
				((CwrLabel)labels[labels.Count - 1]).CategoryName = HttpUtility.UrlDecode(reader.Value);
			}
			else if(reader.Name == "owner_name" && reader.IsStartElement())
			{
				reader.Read();					
				((CwrLabel)labels[labels.Count - 1]).OwnerName = HttpUtility.UrlDecode(reader.Value);
			}
			else if(reader.Name == "label_date" && reader.IsStartElement())
			{
				reader.Read();					
				((CwrLabel)labels[labels.Count - 1]).LabelDate = HttpUtility.UrlDecode(reader.Value);
			}
			else if(reader.Name == "label_update" && reader.IsStartElement())
			{
				reader.Read();					
				((CwrLabel)labels[labels.Count - 1]).LabelUpdate = HttpUtility.UrlDecode(reader.Value);
			}
			else if(reader.Name == "votos" && reader.IsStartElement())
			{
				reader.Read();					
				((CwrLabel)labels[labels.Count - 1]).Votos = HttpUtility.UrlDecode(reader.Value);
			}
			else if(reader.Name == "rating" && reader.IsStartElement())
			{
				reader.Read();					
				((CwrLabel)labels[labels.Count - 1]).Rating = HttpUtility.UrlDecode(reader.Value);
			}
			else if(reader.Name == "longdesc" && reader.IsStartElement())
			{
				reader.Read();					
				((CwrLabel)labels[labels.Count - 1]).Description = HttpUtility.UrlDecode(reader.Value);
			}
			else if(reader.Name == "licence" && reader.IsStartElement())
			{
				reader.Read();					
				((CwrLabel)labels[labels.Count - 1]).Licence = HttpUtility.UrlDecode(reader.Value);
			}
			else if(reader.Name == "licence_url" && reader.IsStartElement())
			{
				reader.Read();					
				((CwrLabel)labels[labels.Count - 1]).LicenceUrl = HttpUtility.UrlDecode(reader.Value);
			}
			else if(reader.Name == "img" && reader.IsStartElement())
			{
				reader.Read();					
				((CwrLabel)labels[labels.Count - 1]).ImageFileName = HttpUtility.UrlDecode(reader.Value);
			}
			else if(reader.Name == "data")
			{
				if(reader.IsStartElement())
				{
					reader.MoveToContent();
					// If count is missing, the reader stays on the element, whose Value is empty,
					// so Convert.ToInt32 throws and Apply's catch handles it.
					reader.MoveToAttribute("count");
					// Moves onto the attribute's text node, so Value below is the count as text,
					// e.g. "135" gives 135.
					reader.ReadAttributeValue();
					RecordCount = Convert.ToInt32(reader.Value);
				}
			}
		}

		public bool IsUseDate
		{
			get{ return _IsUseDate;}
			set{ _IsUseDate = value;}
		}
		public string Name
		{
			get{ return _Name;}
			set{ _Name = value;}
		}
		public string License
		{
			get{ return _License;}
			set{ _License = value;}
		}
		public string Label_Date
		{
			get{ return _Label_Date;}
			set{ _Label_Date = value;}
		}
		public string Label_Update
		{
			get{ return _Label_Update;}
			set{ _Label_Update = value;}
		}
		public string Category_Name
		{
			get{ return _Category_Name;}
			set{ _Category_Name = value;}
		}
		public string Votos
		{
			get{ return _Votos;}
			set{ _Votos = value;}
		}
		public string Rating
		{
			get{ return _Rating;}
			set{ _Rating = value;}
		}
		public int CategoryID
		{
			get{ return _CategoryID;}
			set{ _CategoryID = value;}
		}
		public string OwnerTitle
		{
			get{ return _OwnerTitle;}
			set{ _OwnerTitle = value;}
		}
		public string OwnerName
		{
			get{ return _OwnerName;}
			set{ _OwnerName = value;}
		}
		public string LabelFormat
		{
			get{ return _LabelFormat;}
			set{ _LabelFormat = value;}
		}
		public int DateYear
		{
			get{ return _DateYear;}
			set{ _DateYear = value;}
		}
		public int DateMonth
		{
			get{ return _DateMonth;}
			set{ _DateMonth = value;}
		}
		public int DateDay
		{
			get{ return _DateDay;}
			set{ _DateDay = value;}
		}
		public SortBy SortByField
		{
			get{ return _SortByField;}
			set{ _SortByField = value;}
		}
		public SortDirection SortOrder
		{
			get{ return _SortOrder;}
			set{ _SortOrder = value;}
		}
		public int Limit
		{
			get{ return _Limit;}
			set{ _Limit = value;}
		}

		public int LimitStart
		{
			get{ return _LimitStart;}
			set{ _LimitStart = value;}
		}
	}

	/// <summary>
	/// Pairs the field name sent as sort_by with a label for display. ToString returns that label,
	/// so list controls holding a SortBy show it, and an empty FieldName means no sorting.
	/// </summary>
	public class SortBy
	{
		private string _FieldName;
		private string _DisplayName;

		public string FieldName
		{
			get{ return _FieldName; }
		}
		public string DisplayName
		{
			get{ return _DisplayName; }
		}
		public SortBy(string _FieldName, string _DisplayName)
		{
			this._DisplayName = _DisplayName;
			this._FieldName = _FieldName;
		}
		public override string ToString()
		{
			return this.DisplayName;
		}
	}
}
