using System;
using System.Collections.Generic;
using System.Linq;
using HalalCheck.DataModels;

namespace HalalCheck.ViewModels
{
	/// <summary>
	/// The E-numbers whose id or name holds the search text, ignoring case; an empty search holds
	/// them all, in data-file order.
	/// </summary>
	public class HalalListViewModel : BaseViewModel
	{
		protected readonly List<HalalItem> _allItems = DataFiles.Load<HalalItem>("enumbers.json");
		List<HalalItem> _halalList;
		string _search = "";

		public HalalListViewModel()
		{
			_halalList = _allItems;
		}

		public string Search {
			get { return _search; }
			set {
				_search = value ?? "";
				NotifyPropertyChanged("Search");
				HalalList = _allItems.Where(item => item.Id.IndexOf(_search, StringComparison.OrdinalIgnoreCase) >= 0
					|| item.Name.IndexOf(_search, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
			}
		}

		public List<HalalItem> HalalList {
			get { return _halalList; }
			set {
				_halalList = value;
				NotifyPropertyChanged("HalalList");
			}
		}
	}
}
