namespace HalalCheck.ViewModels
{
	/// <summary>
	/// One of the 99 names: AllahName is its row in the list, AllahNameComplete the text of its
	/// own page.
	/// </summary>
	public class AllahNameItem
	{
		public int Number { get; set; }
		public string Arabic { get; set; }
		public string Transliteration { get; set; }
		public string Meaning { get; set; }

		public string AllahName {
			get { return Number + ". " + Transliteration; }
		}

		public string AllahNameComplete {
			get { return Arabic + "\n" + Transliteration + "\n" + Meaning; }
		}
	}
}
