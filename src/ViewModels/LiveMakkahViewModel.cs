using System.Windows.Input;
using Xamarin.Forms;
using Plugin.Toasts;
using HalalCheck.Resources;
using HalalCheck.Services;
using HalalCheck.View;

namespace HalalCheck.ViewModels
{
	/// <summary>
	/// The Makkah live stream page, whose address LiveMakkahService fetches when the view model is
	/// made.
	/// </summary>
	public class LiveMakkahViewModel : BaseViewModel
	{
		string _url;

		public LiveMakkahViewModel()
		{
			LoadUrl();
		}

		public string Url {
			get { return _url; }
			set {
				_url = value;
				NotifyPropertyChanged("Url");
			}
		}

		/// <summary>
		/// The service answers null when the request fails: then an error toast and no address.
		/// </summary>
		async void LoadUrl()
		{
			IsBusy = true;
			var url = await new LiveMakkahService().GetLiveMakkahUrl();
			IsBusy = false;
			if (url == null)
				BasePage.ShowToast(ToastNotificationType.Error, HalalStrings.Error, HalalStrings.CheckInternet);
			else
				Url = url.Trim();
		}

		public ICommand ShareCommand {
			get { return new Command(() => Share(HalalStrings.WatchMakkah, Url)); }
		}
	}
}
