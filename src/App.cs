/*
 * Sets up the app and a compass view model. The constructor calls Init, then makes a Root page the
 * MainPage. If an IXFormsApp resolves, Init attaches empty lifecycle handlers and registers eleven
 * page/view-model pairs with ViewFactory. A static token is held in memory, written by SaveToken
 * and read through Token. CompassViewModel exposes a command that asks the geolocator for a
 * position and publishes it as text.
 */
using System;
using Xamarin.Forms;
using XLabs;
using XLabs.Ioc;
using XLabs.Forms.Mvvm;
using XLabs.Platform.Mvvm;
using XLabs.Platform.Services.Geolocation;
using System.Threading.Tasks;
using System.Diagnostics;
using HalalCheck.ViewModels;
using HalalCheck.View;
using HalalCheck.Resources;
using CyteTro.Resource;

namespace HalalCheck {
	public class App : Application {
		/// <summary>
		/// Lives only in process memory and stays null until SaveToken is called.
		/// </summary>
		static string _Token;
		public static View.Root Root;

		static Stopwatch watch;

		public App()
		{			
			// Runs before Root is built. If no IXFormsApp is registered, Init returns early and
			// none of the page registrations happen.
			Init ();			

			Root = new View.Root ();
			MainPage = Root;

		}

		public static void Init()
		{

			var app = XLabs.Ioc.Resolver.Resolve<IXFormsApp> 
			();
			if(app == null) {
				return; 
			}
			// Each lifecycle event gets a no-op delegate, so raising these events runs no app
			// code.
			app.Closing += delegate { };
			app.Error += delegate { };
			app.Initialize += delegate { };
			app.Resumed += delegate { };
			app.Rotation += delegate { };
			app.Startup += delegate { };
			app.Suspended += delegate { };

			// These pairs let ViewFactory.CreatePage build a page with its view model.
			// AllahNamePage depends on this, since it casts its BindingContext to
			// AllahNameViewModel.
			ViewFactory.Register<HalalListPage,HalalListViewModel>();
			ViewFactory.Register<AllahNamesPage,AllahNamesViewModel>();
			ViewFactory.Register<MenuPage,MenuViewModel>();
			ViewFactory.Register<QuranPage,QuranViewModel>();
			ViewFactory.Register<HalalItemPage,HalalItemViewModel>();
			ViewFactory.Register<LiveMakkahPage,LiveMakkahViewModel>();
			ViewFactory.Register<LiveMadinaPage,LiveMadinaViewModel>();
			ViewFactory.Register<ChecknSharePage,ChecknShareViewModel>();
			ViewFactory.Register<AllahNamePage,AllahNameViewModel>();
			ViewFactory.Register<CompassPage,CompassViewModel>();
			ViewFactory.Register<SalahPage,SalahViewModel>();
		}

		public static string Token {
			get {
				return _Token;
			}
		}

		/// <summary>
		/// Overwrites any earlier token, and accepts null.
		/// </summary>
		public static void SaveToken(string token) {
			_Token = token;
		}


	}

	public class CompassViewModel : BaseViewModel {

		string _positionOutput;
		public System.Windows.Input.ICommand GetPos {
			get {
				// Each read of GetPos builds a new Command wrapping GetPosition.
				return new Command (async () => await GetPosition ());
			}
		}

		public string PositionOutput {
			get {
				return _positionOutput;
			}
			set {
				// Null is ignored, so the previous text stays and no change notification is
				// raised.
				if (value != null) {
					_positionOutput = value;
					NotifyPropertyChanged ("PositionOutput");
				}
			}
		}

		/// <summary>
		/// Asks the device's GPS for its position; with no GPS or no fix, the output is the error
		/// text.
		/// </summary>
		async Task GetPosition ()
		{
			try {
				// The argument is the timeout in milliseconds, so the call waits up to 10 seconds
				// for a fix. The output then reads, for example, "Latitude 21.42, Longitude
				// 39.82".
				var position = await Resolver.Resolve<IGeolocator> ().GetPositionAsync (10000);
				PositionOutput = "Latitude " + position.Latitude + ", Longitude " + position.Longitude;
			} catch (Exception e) {
				// Any failure, such as a timeout, is reported to Insights and the error string is
				// shown instead.
				Xamarin.Insights.Report (e);
				PositionOutput = HalalStrings.Error;
			}
		}
	}
}
