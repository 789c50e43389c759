/*
 * Holds the main form, passed to the constructor and exposed read-only, plus settable references
 * to the menu, document manager and property grid. It also raises two events for other code, each
 * passing this manager as the argument.
 */
using System.Windows.Forms;

namespace DrawTools
{
	/// <summary>
	/// Summary description for FormManager.
	/// </summary>
	public class FormManager
	{
		private System.Windows.Forms.Form mainForm = null;
		private System.Windows.Forms.MainMenu mainMenu = null;
		private DocToolkit.DocumentManager documentManager = null;
		private System.Windows.Forms.PropertyGrid propertyGrid = null;

		public System.Windows.Forms.MainMenu MainMenu
		{
			set { mainMenu = value; }
			get { return mainMenu; }
		}

		public DocToolkit.DocumentManager DocumentManager
		{
			set { documentManager = value; }
			get { return documentManager; }
		}

		public System.Windows.Forms.PropertyGrid PropertyGrid
		{
			set { propertyGrid = value; }
			get { return propertyGrid; }
		}

		public System.Windows.Forms.Form MainForm
		{
			get { return mainForm; }
		}

		#region Events declaration and handling
		public event AfterChangeEventHandler AfterChangeEvent;
		/// <summary>
		/// Raises the event only when it has subscribers, so a call with none does nothing.
		/// </summary>
		public void OnAfterChangeEvent()
		{
			if (AfterChangeEvent !=null)
				AfterChangeEvent(this);
		}

		public event BeforeContextMenuPopupHandler BeforeContextMenuPopup;
		public void OnBeforeContextMenuPopup()
		{
			if (BeforeContextMenuPopup !=null)
				BeforeContextMenuPopup(this);
		}
		#endregion

		public FormManager(System.Windows.Forms.Form form)
		{
			this.mainForm = form;
		}
	}
}
