/*
 * Sets up the app's master-detail shell. A menu page created through ViewFactory for MenuViewModel
 * becomes the master, and choosing an item replaces the detail with that item's page inside a
 * navigation page with a dark blue bar. The constructor selects the first menu item, so the
 * handler opens it at once. The Salah, Quran and two live views are blocked with a warning toast
 * when the network status text contains NotReachable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using XLabs.Forms.Mvvm;
using XLabs.Ioc;
using XLabs.Forms;
using XLabs.Platform.Services;
using XLabs.Platform.Services.Geolocation;
using HalalCheck.CustomViews;
using HalalCheck.ViewModels;
using CyteTro.Resource;
using HalalCheck.DataModels;
using Plugin.Toasts;
using HalalCheck.Resources;

namespace HalalCheck.View
{
	public class Root : MasterDetailPage
	{
		public MenuPage Menu;
		public Root()
		{

			Menu = ViewFactory.CreatePage<MenuViewModel, Page>() as MenuPage;



			Menu.MenuListView.ItemSelected += (sender, e) => {
				// Clearing the selection after navigating lets the same item fire again on a
				// second tap. The null check ignores the event that the clearing itself raises.
				if (e.SelectedItem != null) {
					NavigateTo(e.SelectedItem as MenuItemHalalCheck);
					((ListView)sender).SelectedItem = null;
				}
			};

			Master = Menu;

			Menu.MenuListView.SelectedItem = Menu.MenuListView.ItemsSource.Cast<MenuItemHalalCheck>().First ();
		}

		void NavigateTo(MenuItemHalalCheck menu)
		{
			if (menu != null) {

				INetwork network = XLabs.Ioc.Resolver.Resolve<XLabs.Platform.Services.INetwork> ();
				if ((menu.ViewModelType == typeof(SalahViewModel)
				    || menu.ViewModelType == typeof(QuranViewModel) || menu.ViewModelType == typeof(LiveMakkahViewModel) || menu.ViewModelType == typeof(LiveMadinaViewModel)) & network.InternetConnectionStatus ().ToString ().Contains ("NotReachable")) {
				
					Xamarin.Insights.Track ("MenuClicked", new System.Collections.Generic.Dictionary<string, string> {
						{ "MenuClicked", menu.ViewModelType.Name+ " " +network.InternetConnectionStatus()
						}
					});

					BasePage.ShowToast (Plugin.Toasts.ToastNotificationType.Warning, menu.Title,HalalCheck.Resources.HalalStrings.CheckInternet);
				} else {
					IsPresented = false;
					Xamarin.Insights.Track ("MenuClicked", new System.Collections.Generic.Dictionary<string, string> {
						{ "MenuClicked", menu.ViewModelType.Name
						}
					});

					Detail = new HalalNav ((Page)ViewFactory.CreatePage (menu.ViewModelType));
				}
			}
		} 

		public class HalalNav : NavigationPage
		{
			public HalalNav(Page p):base(p)
			{
				BarBackgroundColor = AppColors.OrigDarkBlue;
				BarTextColor = AppColors.White;
			}
		}
	}
}
