/*
 * Base page that sets a blank back-button title, a placeholder title and a dark blue background,
 * and creates a stopped gray Progress indicator for subclasses to place. Each appearance is
 * reported to Insights with the concrete page type's name.
 */
using System;
using System.Collections.Generic;
using Xamarin;
using Xamarin.Forms;
using XLabs.Forms.Mvvm;
using CyteTro.Resource;
using Plugin.Toasts;

namespace HalalCheck.View
{
	public class BasePage : BaseView
	{
		/// <summary>
		/// Fire-and-forget helper: it resolves the notificator through DependencyService and shows
		/// the toast for seconds, which defaults to 2.
		/// </summary>
		public static async void ShowToast(ToastNotificationType type, string title, string description, double seconds = 2)
		{
			var notificator = DependencyService.Get<IToastNotificator> ();

			await notificator.Notify (type, title, description, TimeSpan.FromSeconds(seconds));
		}

		public ActivityIndicator Progress;

		protected override void OnAppearing ()
		{
			base.OnAppearing ();
			Insights.Track ("OnAppearing", new Dictionary<string, string>{{"OnAppearing", GetType().Name}});
		}
		public BasePage()
		{
			NavigationPage.SetBackButtonTitle (this, "");
			Title = "BasePage";
			BackgroundColor = AppColors.OrigDarkBlue;
			Progress = new ActivityIndicator{ 
				Color = new Color (.5), 
				IsRunning = false
			};
		}
	}
}
