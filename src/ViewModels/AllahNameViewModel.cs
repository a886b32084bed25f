using System.Windows.Input;
using Xamarin.Forms;
using HalalCheck.Resources;

namespace HalalCheck.ViewModels
{
	/// <summary>
	/// One name's page; ShareCommand takes the item the page hands in.
	/// </summary>
	public class AllahNameViewModel : BaseViewModel
	{
		AllahNameItem _selectedItem;

		public AllahNameItem SelectedItem {
			get { return _selectedItem; }
			set {
				_selectedItem = value;
				NotifyPropertyChanged("SelectedItem");
			}
		}

		public ICommand ShareCommand { get; } = new Command<AllahNameItem>(item => Share(HalalStrings.AllahNamesTitle, item.AllahNameComplete));
	}
}
