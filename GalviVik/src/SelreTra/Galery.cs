using System.Windows.Forms;
using System.ComponentModel;

namespace GalviVik.SelreTra
{
	public class Galery
	{
		private GaleryForm _F = null;

		private string[] CwrFilePath;

		/// <summary>
		/// Building a Galery shows the form at once with freshly loaded categories. Later picks go
		/// through Execute on the same form.
		/// </summary>
		public Galery(System.Windows.Forms.ListView.ListViewItemCollection cwrs)
		{	
			if(this._F == null)
			{
				this._F = new GaleryForm();
				this.CwrFilePath = this._F.Execute(Category.LoadCategories(), cwrs);
			}
		}

		public void Execute(System.Windows.Forms.ListView.ListViewItemCollection cwrs)
		{
			if(this._F != null)
				this.CwrFilePath = this._F.Execute(cwrs);
		}

		public string[] GetCwrFileNames()
		{			
			return this.CwrFilePath;
		}
		
		/// <summary>
		/// The form is released only when the garbage collector finalizes this object.
		/// </summary>
		~Galery()
		{
			if(this._F != null)
				this._F.Dispose();
		}
	}

}
