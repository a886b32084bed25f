using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;

namespace HalalCheck.DataModels
{
	/// <summary>
	/// The E-numbers shipped with the app (Data/enumbers.json), as HalalItem objects.
	/// </summary>
	public static class HalalItems
	{
		/// <summary>
		/// A new list each call, so each view model ticks its own items.
		/// </summary>
		public static List<HalalItem> Load()
		{
			var assembly = typeof(HalalItems).GetTypeInfo().Assembly;
			using (var reader = new StreamReader(assembly.GetManifestResourceStream("HalalCheck.Data.enumbers.json")))
				return JsonConvert.DeserializeObject<List<HalalItem>>(reader.ReadToEnd());
		}
	}
}
