using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;

namespace HalalCheck.DataModels
{
	/// <summary>
	/// The data files shipped with the app (Data/*.json): the E-numbers and the 99 names.
	/// </summary>
	public static class DataFiles
	{
		/// <summary>
		/// A new list each call, so each view model has its own items.
		/// </summary>
		public static List<T> Load<T>(string fileName)
		{
			var assembly = typeof(DataFiles).GetTypeInfo().Assembly;
			using (var reader = new StreamReader(assembly.GetManifestResourceStream("HalalCheck.Data." + fileName)))
				return JsonConvert.DeserializeObject<List<T>>(reader.ReadToEnd());
		}
	}
}
