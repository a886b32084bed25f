using System.Collections.Generic;

namespace HalalCheck.DataModels
{
	/// <summary>
	/// The daily prayer-times answer; the names are the answer's own. location is not in the
	/// answer: the prayer-times view model sets it.
	/// </summary>
	public class SalatData
	{
		public string location { get; set; }
		public string map_image { get; set; }
		public List<SalatDay> items { get; set; }
	}

	/// <summary>
	/// One day's times, as "h:mm am" strings.
	/// </summary>
	public class SalatDay
	{
		public string date_for { get; set; }
		public string fajr { get; set; }
		public string shurooq { get; set; }
		public string dhuhr { get; set; }
		public string asr { get; set; }
		public string maghrib { get; set; }
		public string isha { get; set; }
	}
}
