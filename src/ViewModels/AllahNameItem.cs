namespace HalalCheck.ViewModels
{
	/// <summary>
	/// One of the 99 names: AllahName is its row in the list, AllahNameComplete the text of its
	/// own page.
	/// </summary>
	public class AllahNameItem
	{
		public string AllahName { get; set; }
		public string AllahNameComplete { get; set; }
	}
}
