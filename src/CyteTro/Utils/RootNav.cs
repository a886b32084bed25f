/*
 * Builds a navigation stack whose bottom page is a RootPage, a MultiPage whose children hold the
 * content shown at the root. The constructors fill the first child. SetRoot and SwapRoot replace
 * it and the title, and two of the three swap methods first pop any pushed pages.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace CyteTro.Utils {
	public class RootNav : NavigationPage {

		public RootPage Root;

		public string RootTitle { 
			get { return Root.Title; }
			set {
				if (value != null)
					Root.Title = value;
			}
		}

		public RootNav () : base (new RootPage ()) {					
			// CurrentPage is the RootPage passed to the base constructor, so this cast succeeds.
			this.Root = this.CurrentPage as RootPage;
			// With no first page given, a centered running spinner is the only child until the
			// root is set.
			this.Root.Children.Add (new ContentPage {
				Content = new ActivityIndicator	{ IsRunning = true,
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.Center
				}
			});
		}

		public RootNav (Page firstPage, string title) : base (new RootPage ()) {
			this.Root = this.CurrentPage as RootPage;
			this.Root.Title = title;
			this.Root.Children.Add (firstPage);
		}

		public async Task SetRoot (Page firstPage, string title) {
			// Popping first leaves RootPage on top before its children change.
			await this.PopToRootAsync ();
			this.Root.Children.Clear ();
			this.Root.Children.Add (firstPage);
			this.Root.Title = title;
		}

		public async Task SwapRoot<T>() where T : Page, new() {
			await this.PopToRootAsync ();
			// Needs at least one child, since RemoveAt(0) throws on an empty list.
			this.Root.Children.RemoveAt (0);
			this.Root.Children.Add (new T ());
		}

		public async Task SwapRoot(Page newPage, string title) {
			// Inserting first keeps the list non-empty: the old first page moves to index 1 and is
			// then removed. This overload does not pop pushed pages.
			this.Root.Children.Insert(0, newPage);
			this.Root.Children.RemoveAt(1);
			this.Root.Title = title;
		}

		public class RootPage : MultiPage<Page> {
			protected override Page CreateDefault(object item) {
				// Returns null for any item, so children come only from the direct Children edits
				// above.
				this.Title = "CreateDefault";
				return null;
			}
		}
	}
}
