/*
 * Wraps a GaleryForm. The constructor creates the form and runs it with the loaded categories and
 * the given items, Execute runs it again, and GetCwrFileNames returns the paths from the latest
 * run.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace GalviVik.SelreTra
{
	public class Galery
	{
		private GaleryForm _form = null;

		private string[] CwrFilePath;

		public Galery(System.Windows.Forms.ListView.ListViewItemCollection cwrs)
		{	
			if(this._form == null)
			{
				this._form = new GaleryForm();
				this.CwrFilePath = this._form.Execute(Category.LoadCategories(), cwrs);
			}
		}

		public void Execute(System.Windows.Forms.ListView.ListViewItemCollection cwrs)
		{
			if(this._form != null)
				this.CwrFilePath = this._form.Execute(cwrs);
		}

		public string[] GetCwrFileNames()
		{			
			return this.CwrFilePath;
		}
		
		~Galery()
		{
			if(this._form != null)
				this._form.Dispose();
		}
	}

}
