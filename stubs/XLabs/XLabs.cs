// Stand-in for the XLabs packages (Ioc, Platform, Data, Forms): only the members src/ calls,
// written from those calls. The phone stand-in (stubs/Device) registers the platform services and
// renders the controls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Xamarin.Forms;

namespace XLabs.Ioc
{
	/// <summary>
	/// Service locator: the host registers one instance per type, the app resolves it.
	/// </summary>
	public static class Resolver
	{
		static readonly Dictionary<Type, object> registered = new Dictionary<Type, object>();

		public static void Register<T>(T instance) where T : class
		{
			registered[typeof(T)] = instance;
		}

		/// <summary>
		/// What the host registered for T, else null.
		/// </summary>
		public static T Resolve<T>() where T : class
		{
			object instance;
			return registered.TryGetValue(typeof(T), out instance) ? (T)instance : null;
		}
	}
}

namespace XLabs.Platform.Mvvm
{
	/// <summary>
	/// The application's lifecycle events, raised by the host.
	/// </summary>
	public interface IXFormsApp
	{
		event EventHandler Closing;
		event EventHandler Error;
		event EventHandler Initialize;
		event EventHandler Resumed;
		event EventHandler Rotation;
		event EventHandler Startup;
		event EventHandler Suspended;
	}
}

namespace XLabs.Platform.Services
{
	public enum NetworkStatus
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaWiFiNetwork
	}

	/// <summary>
	/// The device's network state.
	/// </summary>
	public interface INetwork
	{
		NetworkStatus InternetConnectionStatus();
	}
}

namespace XLabs.Data
{
	public class ObservableObject : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected void NotifyPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}

namespace XLabs.Forms.Mvvm
{
	/// <summary>
	/// Base of the view models; IsBusy tells the page that work is under way.
	/// </summary>
	public class ViewModel : XLabs.Data.ObservableObject
	{
		bool isBusy;

		public bool IsBusy
		{
			get { return isBusy; }
			set
			{
				isBusy = value;
				NotifyPropertyChanged("IsBusy");
			}
		}
	}

	public class BaseView : ContentPage
	{
	}

	/// <summary>
	/// Makes pages from the view model types they were registered with.
	/// </summary>
	public static class ViewFactory
	{
		static readonly Dictionary<Type, Type> pages = new Dictionary<Type, Type>();

		public static void Register<TView, TViewModel>() where TView : Page where TViewModel : ViewModel
		{
			pages[typeof(TViewModel)] = typeof(TView);
		}

		/// <summary>
		/// Creates the page registered for TViewModel and a new view model, runs the initialiser,
		/// then makes the view model the page's binding context.
		/// </summary>
		public static object CreatePage<TViewModel, TPage>(Action<TViewModel, TPage> initialiser = null) where TViewModel : class where TPage : Page
		{
			var page = (Page)Activator.CreateInstance(pages[typeof(TViewModel)]);
			var viewModel = Activator.CreateInstance<TViewModel>();
			initialiser?.Invoke(viewModel, (TPage)page);
			page.BindingContext = viewModel;
			return page;
		}

		public static object CreatePage(Type viewModelType)
		{
			var page = (Page)Activator.CreateInstance(pages[viewModelType]);
			page.BindingContext = Activator.CreateInstance(viewModelType);
			return page;
		}
	}
}

namespace XLabs.Forms.Controls
{
	/// <summary>
	/// A tickable box; Checked binds two-way. CheckedChanged follows each change made through
	/// Checked (a tap, or code), not a value that a binding brings, so a row that is bound again
	/// raises nothing.
	/// </summary>
	public class CheckBox : Xamarin.Forms.View
	{
		public static readonly BindableProperty CheckedProperty = BindableProperty.Create(nameof(Checked), typeof(bool), typeof(CheckBox), false, BindingMode.TwoWay);

		public event EventHandler CheckedChanged;

		public bool Checked
		{
			get { return (bool)GetValue(CheckedProperty); }
			set
			{
				if (Checked == value)
					return;
				SetValue(CheckedProperty, value);
				CheckedChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public string CheckedText { get; set; }

		public string UncheckedText { get; set; }

		public Color TextColor { get; set; }

		public double FontSize { get; set; }
	}

	public class CircleImage : Image
	{
	}

	/// <summary>
	/// An entry with a font and a placeholder colour of its own.
	/// </summary>
	public class ExtendedEntry : Entry
	{
		public Font Font { get; set; }

		public Color PlaceholderTextColor { get; set; }
	}

	/// <summary>
	/// A web view that talks to its page's script. It hands each load and each script call to
	/// whatever renders it; the renderer invokes the registered callbacks and raises LoadFinished.
	/// </summary>
	public class HybridWebView : WebView
	{
		readonly Dictionary<string, Action<string>> callbacks = new Dictionary<string, Action<string>>();

		public event EventHandler LoadFinished;

		/// <summary>
		/// Raised with the content's name for each LoadFromContent; the renderer loads it.
		/// </summary>
		public event EventHandler<string> LoadContentRequested;

		/// <summary>
		/// Raised with the script for each CallJsFunction; the renderer runs it.
		/// </summary>
		public event EventHandler<string> JavaScriptLoadRequested;

		public void RegisterCallback(string name, Action<string> action)
		{
			callbacks[name] = action;
		}

		public void CallJsFunction(string funcName)
		{
			JavaScriptLoadRequested?.Invoke(this, funcName);
		}

		public void LoadFromContent(string contentFullName)
		{
			LoadContentRequested?.Invoke(this, contentFullName);
		}

		/// <summary>
		/// Runs the callback the page's script named, if one is registered under that name.
		/// </summary>
		public bool InvokeCallback(string name, string data)
		{
			Action<string> action;
			if (!callbacks.TryGetValue(name, out action))
				return false;
			action(data);
			return true;
		}

		public void OnLoadFinished()
		{
			LoadFinished?.Invoke(this, EventArgs.Empty);
		}
	}
}

namespace XLabs.Platform.Services.Geolocation
{
	public class Position
	{
		public double Latitude { get; set; }

		public double Longitude { get; set; }
	}

	/// <summary>
	/// The device's GPS.
	/// </summary>
	public interface IGeolocator
	{
		/// <summary>
		/// The current position; fails when no fix comes within the timeout (milliseconds).
		/// </summary>
		System.Threading.Tasks.Task<Position> GetPositionAsync(int timeout);
	}
}
