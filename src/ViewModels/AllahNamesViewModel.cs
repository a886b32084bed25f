using System.Collections.Generic;
using HalalCheck.DataModels;

namespace HalalCheck.ViewModels
{
	/// <summary>
	/// The 99 names, in order.
	/// </summary>
	public class AllahNamesViewModel : BaseViewModel
	{
		public List<AllahNameItem> AllahNameList { get; } = DataFiles.Load<AllahNameItem>("allahnames.json");
	}
}
