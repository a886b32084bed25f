// Stand-in for the phone: the Xamarin.Forms renderers and platform, which are not rebuilt. It
// renders no pixels: it prints the page on show as text, numbering what can be acted on, and
// takes typed commands (see README.md). It also stands in for the device services the app asks
// for: toasts, the share sheet, the network state and the GPS.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using XLabs.Forms.Controls;
using CheckBox = XLabs.Forms.Controls.CheckBox;
using XLabs.Ioc;
using XLabs.Platform.Mvvm;
using XLabs.Platform.Services;
using XLabs.Platform.Services.Geolocation;
using Plugin.Toasts;
using HalalCheck.Utils;

namespace Phone
{
	public class Phone : IPlatformServices, ISystemResourcesProvider, IToastNotificator, IShareService, IXFormsApp, INetwork, IGeolocator
	{
		public TextWriter Out;
		public HalalCheck.App App;
		public bool Online = true;
		/// <summary>
		/// What the GPS answers; null is no fix.
		/// </summary>
		public Position Gps;
		/// <summary>
		/// The elements numbered on the last screen, in order: element n is at n - 1.
		/// </summary>
		public List<object> Numbered = new List<object>();
		Page shown;
		readonly Dictionary<HybridWebView, string> loaded = new Dictionary<HybridWebView, string>();

		/// <summary>
		/// Sets up the platform, the device services and the XLabs resolver, then starts the app.
		/// </summary>
		public static Phone Setup(TextWriter output)
		{
			var phone = new Phone { Out = TextWriter.Synchronized(output) };
			Device.PlatformServices = phone;
			DependencyService.RegisterSingleton<ISystemResourcesProvider>(phone);
			DependencyService.RegisterSingleton<IToastNotificator>(phone);
			DependencyService.RegisterSingleton<IShareService>(phone);
			Resolver.Register<IXFormsApp>(phone);
			Resolver.Register<INetwork>(phone);
			Resolver.Register<IGeolocator>(phone);
			phone.App = new HalalCheck.App();
			return phone;
		}

		public static void Main()
		{
			var phone = Setup(Console.Out);
			phone.Out.Write(phone.Screen());
			string line;
			while ((line = Console.ReadLine()) != null && line.Trim() != "quit") {
				phone.Command(line);
				phone.Out.Write(phone.Screen());
			}
		}

		MasterDetailPage Root => (MasterDetailPage)App.MainPage;

		/// <summary>
		/// The detail page on show (the top of its navigation stack).
		/// </summary>
		public Page Detail => (Root.Detail as NavigationPage)?.CurrentPage ?? Root.Detail;

		/// <summary>
		/// Runs one typed command: a number taps, a number, a space and text types (no text empties
		/// the entry), or a word (menu, back, offline, online, gps LAT LONG).
		/// </summary>
		public void Command(string line)
		{
			var words = line.TrimStart().Split(new[] { ' ' }, 2);
			line = line.Trim();
			int n;
			if (int.TryParse(words[0], out n) && n >= 1 && n <= Numbered.Count) {
				if (words.Length > 1 && Numbered[n - 1] is Entry entry)
					entry.Text = words[1];
				else
					Tap(Numbered[n - 1]);
			} else if (line == "menu") {
				Root.IsPresented = true;
			} else if (line == "back") {
				if (Root.IsPresented)
					Root.IsPresented = false;
				else
					Detail.Navigation.PopAsync();
			} else if (line == "offline" || line == "online") {
				Online = line == "online";
			} else if (words[0] == "gps" && words.Length > 1) {
				var at = words[1].Split(' ');
				Gps = new Position { Latitude = double.Parse(at[0], System.Globalization.CultureInfo.InvariantCulture), Longitude = double.Parse(at[1], System.Globalization.CultureInfo.InvariantCulture) };
			} else if (line != "") {
				Out.WriteLine("? " + line);
			}
		}

		public void Tap(object element)
		{
			if (element is Button button)
				((IButtonController)button).SendClicked();
			else if (element is CheckBox box)
				box.Checked = !box.Checked;
			else if (element is Row row) {
				row.List.SelectedItem = row.Cell.BindingContext;
				if (row.Cell is ViewCell viewCell)
					Tap(viewCell.View);
			} else if (element is Xamarin.Forms.View view)
				foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
					tap.SendTapped(view);
		}

		/// <summary>
		/// The page on show as text. When the detail page has changed since the last screen, the
		/// old one gets SendDisappearing and the new one SendAppearing first.
		/// </summary>
		public string Screen()
		{
			var page = Detail;
			if (page != shown) {
				shown?.SendDisappearing();
				shown = page;
				foreach (var web in Descendants(page).OfType<HybridWebView>())
					Hook(web);
				page.SendAppearing();
			}
			var onShow = Root.IsPresented ? Root.Master : page;
			var text = new StringBuilder("== " + onShow.Title + " ==\n");
			Numbered.Clear();
			Print(onShow, text);
			return text.ToString();
		}

		/// <summary>
		/// One list row: its cell and the list it is in.
		/// </summary>
		public class Row
		{
			public ListView List;
			public Cell Cell;
		}

		void Print(Element element, StringBuilder text)
		{
			if (element is VisualElement visual && !visual.IsVisible)
				return;
			var line = Describe(element);
			if (element is ListView list) {
				foreach (Cell cell in ((ITemplatedItemsView<Cell>)list).TemplatedItems) {
					var row = new StringBuilder();
					foreach (var inner in Descendants(cell)) {
						var part = Describe(inner);
						if (part != null)
							row.Append(row.Length > 0 ? " | " : "").Append(part);
					}
					Number(new Row { List = list, Cell = cell }, "row: " + row, text);
				}
				return;
			}
			if (line != null) {
				var actable = element is Button || element is Entry || element is CheckBox
					|| (element is Xamarin.Forms.View view && view.GestureRecognizers.Count > 0);
				if (actable)
					Number(element, line, text);
				else
					text.Append("    ").Append(line).Append('\n');
			}
			foreach (var child in ((IElementController)element).LogicalChildren)
				Print(child, text);
		}

		void Number(object element, string line, StringBuilder text)
		{
			Numbered.Add(element);
			text.Append(("[" + Numbered.Count + "]").PadRight(6)).Append(line).Append('\n');
		}

		string Describe(Element element)
		{
			switch (element) {
			case Label label:
				if (!string.IsNullOrEmpty(label.Text))
					return label.Text.Replace("\n", " / ");
				return label.BackgroundColor == Color.Default ? null : Hex(label.BackgroundColor);
			case Entry entry:
				return "entry: " + (string.IsNullOrEmpty(entry.Text) ? "(" + entry.Placeholder + ")" : entry.Text);
			case Button button:
				return "button: " + button.Text;
			case Image image:
				return "image: " + (image.Source as FileImageSource)?.File + (image.Source as UriImageSource)?.Uri;
			case CheckBox box:
				return box.Checked ? "[x]" : "[ ]";
			case HybridWebView web:
				return "web view: " + (loaded.TryGetValue(web, out var file) ? file : "(nothing loaded)");
			case WebView web:
				return "web view: " + (web.Source as UrlWebViewSource)?.Url;
			case ActivityIndicator spinner:
				return spinner.IsRunning ? "(loading...)" : null;
			}
			return null;
		}

		static string Hex(Color color)
		{
			return "#" + string.Concat(new[] { color.R, color.G, color.B }.Select(c => ((int)Math.Round(c * 255)).ToString("X2")));
		}

		static IEnumerable<Element> Descendants(Element element)
		{
			foreach (var child in ((IElementController)element).LogicalChildren) {
				yield return child;
				foreach (var inner in Descendants(child))
					yield return inner;
			}
		}

		/// <summary>
		/// Renders a hybrid web view: prints each script call, and loads content from the app's
		/// output folder, then raises LoadFinished.
		/// </summary>
		void Hook(HybridWebView web)
		{
			if (loaded.ContainsKey(web))
				return;
			loaded[web] = null;
			web.JavaScriptLoadRequested += (sender, script) => Out.WriteLine("js: " + script);
			web.LoadContentRequested += (sender, name) => {
				var found = File.Exists(Path.Combine(AppContext.BaseDirectory, name));
				loaded[web] = found ? "loaded " + name : name + " is missing";
				Out.WriteLine("web view: " + loaded[web]);
				if (found)
					web.OnLoadFinished();
			};
		}

		// The device services.
		public Task<bool> Notify(ToastNotificationType type, string title, string description, TimeSpan duration)
		{
			Out.WriteLine("toast " + type + ": " + title + " " + description);
			return Task.FromResult(false);
		}

		public void Share(string title, string text)
		{
			Out.WriteLine("share: " + title + ": " + (text ?? "").Replace("\n", " / "));
		}

		public NetworkStatus InternetConnectionStatus()
		{
			return Online ? NetworkStatus.ReachableViaWiFiNetwork : NetworkStatus.NotReachable;
		}

		public Task<Position> GetPositionAsync(int timeout)
		{
			if (Gps == null)
				return Task.FromException<Position>(new TimeoutException("No GPS fix"));
			return Task.FromResult(new Position { Latitude = Gps.Latitude, Longitude = Gps.Longitude });
		}

		public event EventHandler Closing, Error, Initialize, Resumed, Rotation, Startup, Suspended;

		// The platform.
		public IResourceDictionary GetSystemResources() => new ResourceDictionary();
		public string RuntimePlatform => Device.Android;
		public bool IsInvokeRequired => false;
		public void BeginInvokeOnMainThread(Action action) => action();
		public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
		public OSAppTheme RequestedTheme => OSAppTheme.Light;
		public Color GetNamedColor(string name) => Color.Default;
		public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(100, 40));

		public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
		{
			switch (size) {
			case NamedSize.Micro: return 10;
			case NamedSize.Small: return 12;
			case NamedSize.Medium: return 16;
			case NamedSize.Large: return 20;
			default: return 14;
			}
		}

		public Ticker CreateTicker() => throw new NotSupportedException();
		public string GetHash(string input) => throw new NotSupportedException();
		public string GetMD5Hash(string input) => throw new NotSupportedException();
		public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
		public IIsolatedStorageFile GetUserStoreForApplication() => new Store();
		public void OpenUriAction(Uri uri) => throw new NotSupportedException();
		public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
		public void QuitApplication() => throw new NotSupportedException();

		/// <summary>
		/// The app's file store, in a folder under the temporary folder; UriImageSource keeps its
		/// image cache there.
		/// </summary>
		class Store : IIsolatedStorageFile
		{
			static readonly string folder = Path.Combine(Path.GetTempPath(), "halalcheck-store");

			static string At(string path) => Path.Combine(folder, path);
			public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(At(path)));
			public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(At(path)));
			public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(At(path)));
			public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(At(path))));
			public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => Task.FromResult<Stream>(File.Open(At(path), mode, access));
			public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(File.Open(At(path), mode, access, share));
		}
	}
}
