using System;

namespace HalalCheck.DataModels
{
	/// <summary>
	/// One row of the side menu and the view model of the section it opens.
	/// </summary>
	public class MenuItemHalalCheck
	{
		public string Title { get; set; }
		public string Detail { get; set; }
		public string IconSource { get; set; }
		public Type ViewModelType { get; set; }
	}
}
