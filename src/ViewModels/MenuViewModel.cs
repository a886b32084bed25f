/*
 * Builds the side menu's rows once per view model. Each of the eight rows pairs a title, an
 * optional detail line and an icon file with the view model type of its section. Rows without
 * Detail leave it null.
 */
using System.Collections.Generic;
using HalalCheck.DataModels;
using HalalCheck.Resources;

namespace HalalCheck.ViewModels
{
	/// <summary>
	/// The side menu's rows. Root opens the first at start, so it needs no internet.
	/// </summary>
	public class MenuViewModel : BaseViewModel
	{
		/// <summary>
		/// List order is the menu's order. The first row's HalalListViewModel reads only the
		/// bundled enumbers.json, so moving another row first could make start-up depend on fetched
		/// data. Compass's title is a literal rather than a HalalStrings entry.
		/// </summary>
		public List<MenuItemHalalCheck> MenuData { get; } = new List<MenuItemHalalCheck> {
			new MenuItemHalalCheck { Title = HalalStrings.ENumbers, Detail = HalalStrings.Search, IconSource = "enumbers.png", ViewModelType = typeof(HalalListViewModel) },
			new MenuItemHalalCheck { Title = HalalStrings.ShareProduct, Detail = HalalStrings.ProductEnumbers, IconSource = "checkshare.png", ViewModelType = typeof(ChecknShareViewModel) },
			new MenuItemHalalCheck { Title = HalalStrings.AllahNamesTitle, Detail = HalalStrings.AllahNames, IconSource = "allahnames.png", ViewModelType = typeof(AllahNamesViewModel) },
			new MenuItemHalalCheck { Title = HalalStrings.Quran, Detail = HalalStrings.ListenQuran, IconSource = "quran.png", ViewModelType = typeof(QuranViewModel) },
			new MenuItemHalalCheck { Title = HalalStrings.Salah, IconSource = "salah.png", ViewModelType = typeof(SalahViewModel) },
			new MenuItemHalalCheck { Title = HalalStrings.LiveMakkah, Detail = HalalStrings.WatchMakkah, IconSource = "makkah.png", ViewModelType = typeof(LiveMakkahViewModel) },
			new MenuItemHalalCheck { Title = HalalStrings.LiveMadina, IconSource = "madina.png", ViewModelType = typeof(LiveMadinaViewModel) },
			new MenuItemHalalCheck { Title = "Compass", IconSource = "compass.png", ViewModelType = typeof(CompassViewModel) },
		};
	}
}
