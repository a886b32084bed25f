/*
 * Keeps the E-number a detail page shows, notifying on each set, and shares an E-number's id,
 * name, status and description.
 */
using System.Windows.Input;
using Xamarin.Forms;
using HalalCheck.DataModels;
using HalalCheck.Resources;

namespace HalalCheck.ViewModels
{
	/// <summary>
	/// One E-number's page; ShareCommand takes the item the page hands in.
	/// </summary>
	public class HalalItemViewModel : BaseViewModel
	{
		HalalItem _selectedHalalItem;

		public HalalItem SelectedHalalItem {
			get { return _selectedHalalItem; }
			set {
				_selectedHalalItem = value;
				NotifyPropertyChanged("SelectedHalalItem");
			}
		}

		/// <summary>
		/// Shares the command parameter, not SelectedHalalItem; a null parameter throws at item.Id.
		/// </summary>
		public ICommand ShareCommand { get; } = new Command<HalalItem>(item =>
			Share(HalalStrings.ShareProduct, item.Id + " " + item.Name + "\n" + item.HalalText + "\n" + item.Description + "\n" + HalalStrings.SearchInShare));
	}
}
