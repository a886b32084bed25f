using System;
using Xamarin;
using Plugin.Toasts;
using HalalCheck.DataModels;
using HalalCheck.Resources;
using HalalCheck.Services;
using HalalCheck.View;

namespace HalalCheck.ViewModels
{
	/// <summary>
	/// Today's prayer times where the device is, asked of SalahServices when the view model is
	/// made.
	/// </summary>
	public class SalahViewModel : BaseViewModel
	{
		SalatData _salat;
		string _salatGenerated;

		public SalahViewModel()
		{
			LoadSalat();
		}

		/// <summary>
		/// The times, with location set to "city, country".
		/// </summary>
		public SalatData Salat {
			get { return _salat; }
			set {
				_salat = value;
				NotifyPropertyChanged("Salat");
			}
		}

		/// <summary>
		/// The day's six times, a line each.
		/// </summary>
		public string SalatGenerated {
			get { return _salatGenerated; }
			set {
				_salatGenerated = value;
				NotifyPropertyChanged("SalatGenerated");
			}
		}

		/// <summary>
		/// GetLocation throws on failure and GetSalatData answers null: either way an error toast
		/// and nothing shown.
		/// </summary>
		async void LoadSalat()
		{
			IsBusy = true;
			var services = new SalahServices();
			try {
				var location = await services.GetLocation();
				var salat = await services.GetSalatData();
				if (salat == null) {
					BasePage.ShowToast(ToastNotificationType.Error, HalalStrings.Error, HalalStrings.CheckInternet);
				} else {
					var day = salat.items[0];
					salat.location = location.city + ", " + location.country_name;
					SalatGenerated = "Fajr " + day.fajr + "\nShurooq " + day.shurooq + "\nDhuhr " + day.dhuhr
						+ "\nAsr " + day.asr + "\nMaghrib " + day.maghrib + "\nIsha " + day.isha;
					Salat = salat;
				}
			} catch (Exception e) {
				Insights.Report(e);
				BasePage.ShowToast(ToastNotificationType.Error, HalalStrings.Error, HalalStrings.CheckInternet);
			}
			IsBusy = false;
		}
	}
}
