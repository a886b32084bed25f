/*
 * Hosts a local HTML Quran reader in a custom web view, with a row of image buttons beneath it
 * that drive the page's script by calling functions on its gq object. OnAppearing turns on the
 * activity indicator and loads QURAN/index.html each time the page appears. The LoadFinished event
 * and the loadeddata callback turn the indicator off, and OnDisappearing stops and destroys the
 * script player. Children are added in this order: logo, full-size white label, web view with
 * buttons, then indicator. Later children draw above earlier ones.
 */
using System;
using Xamarin.Forms;
using HalalCheck.CustomViews;
using HalalCheck.ViewModels;
using CyteTro.Resource;

namespace HalalCheck.View
{
	public class QuranPage : BasePage 
	{
		/// <summary>
		/// This is set in the constructor and used again by OnAppearing and OnDisappearing, so
		/// those overrides rely on the constructor having run.
		/// </summary>
		public CustomWebView WebviewQuran{ get; set; }

		public QuranPage ()
		{
			Title = HalalCheck.Resources.HalalStrings.Quran;
			// This is the side length of every control image. The web view's height reserves room
			// for two of these plus 12 units.
			int ButtonSize = 40;

			var layout = new RelativeLayout() {
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand, 
				BackgroundColor = Color.White
			};

			layout.Children.Add (new Image {
				Source = "centerlogo.png"
			},Constraint.RelativeToParent ((p) => {
				// Centers the 200x200 logo. For a 400-wide parent, X = (400 - 200) / 2 = 100.
				return (p.Bounds.Width - 200) / 2;
			}),Constraint.RelativeToParent((p)=>{
				return (p.Bounds.Height - 200)/2;
			}),Constraint.RelativeToParent ((p) => {
				return 200;
			}),Constraint.RelativeToParent ((p) => {
				return 200;
			}));

			var parentgrid = new RelativeLayout () {
				BackgroundColor = Color.Transparent
			};

			WebviewQuran = new CustomWebView {
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = Color.White

			};

			WebviewQuran.LoadFinished += HandleLoadFinished;
			// Callbacks are registered by name. The loadstart handler turns the indicator on only
			// on Android, while loadeddata turns it off on every platform.
			WebviewQuran.RegisterCallback ("loadstart", Loadstarted);
			WebviewQuran.RegisterCallback ("loadeddata", Loadfinished);

			// Shows whatever string the page's script sends through dataCallback. The alert is
			// posted to the main thread because it touches the UI.
			WebviewQuran.RegisterCallback ("dataCallback", (t) => {
				Device.BeginInvokeOnMainThread(()=>
					{
						DisplayAlert("Data callback",t,"OK");
					});
			});
			parentgrid.Children.Add (WebviewQuran,Constraint.Constant(0),Constraint.Constant(0),Constraint.RelativeToParent ((p) => {
				return p.Bounds.Width;
			}),Constraint.RelativeToParent ((p) => {
				// Leaves room below the web view for the buttons. With ButtonSize 40, a 600-high
				// area gives the web view 600 - 80 - 12 = 508.
				return p.Bounds.Height - (ButtonSize * 2)-12;
			}));

			var playbutton = new Image {
				Source = "play.png"
			};

			// The play button sits 2 units below the web view. Each following button is placed 5
			// units to the right of the one before it, so the row chains off playbutton.
			parentgrid.Children.Add (playbutton,Constraint.Constant (5),Constraint.RelativeToView (WebviewQuran, (p, s) => {
				return s.Bounds.Bottom+2;
			}),Constraint.Constant (ButtonSize),Constraint.Constant (ButtonSize));

			playbutton.GestureRecognizers.Add (new TapGestureRecognizer ((s) => {
				WebviewQuran.CallJsFunction("gq.player.play()");
			}));

			var stopbutton = new Image {
				Source = "stop.png"
			};

			parentgrid.Children.Add (stopbutton,Constraint.RelativeToView (playbutton,(p,s)=>{
				return s.Bounds.Right+5;
			}),Constraint.RelativeToView (WebviewQuran,(p,s)=>{
				return s.Bounds.Bottom + 2;
			}),Constraint.Constant (ButtonSize),Constraint.Constant (ButtonSize));

			stopbutton.GestureRecognizers.Add (new TapGestureRecognizer ((s) => {
				// On iOS this pauses the player; on other platforms it stops it.
				WebviewQuran.CallJsFunction((Device.OS == TargetPlatform.iOS)?"gq.player.pause()":"gq.player.stop()");
			}));

			var rev = new Image {
				Source = "rewind.png"
			};

			parentgrid.Children.Add (rev,Constraint.RelativeToView (stopbutton,(p,s)=>{
				return 5;
			}),Constraint.RelativeToView (playbutton,(p,s)=>{
				return s.Bounds.Bottom+2;
			}),Constraint.Constant (ButtonSize),Constraint.Constant (ButtonSize));

			rev.GestureRecognizers.Add (new TapGestureRecognizer ((s) => {
				WebviewQuran.CallJsFunction("gq.player.prev()");
			}));

			var fwd = new Image {
				Source = "forward.png"
			};

			parentgrid.Children.Add (fwd,Constraint.RelativeToView (rev,(p,s)=>{
				return s.Bounds.Right+5;
			}),Constraint.RelativeToView (playbutton,(p,s)=>{
				return s.Bounds.Bottom+2;
			}),Constraint.Constant (ButtonSize),Constraint.Constant (ButtonSize));

			fwd.GestureRecognizers.Add (new TapGestureRecognizer ((s) => {
				WebviewQuran.CallJsFunction("gq.player.next()");
			}));

			var trackrev = new Image {
				Source = "trackrev.png"
			};

			parentgrid.Children.Add (trackrev,Constraint.RelativeToView (fwd,(p,s)=>{
				return s.Bounds.Right+5;
			}),Constraint.RelativeToView (playbutton,(p,s)=>{
				return s.Bounds.Bottom+2;
			}),Constraint.Constant (ButtonSize),Constraint.Constant (ButtonSize));

			trackrev.GestureRecognizers.Add (new TapGestureRecognizer ((s) => {
				// trackrev and trackfwd move through the reader with gq.prevPage and gq.nextPage,
				// whereas rev and fwd call prev and next on the player.
				WebviewQuran.CallJsFunction("gq.prevPage()");
			}));

			var trackfwd = new Image {
				Source = "trackfor.png"
			};

			parentgrid.Children.Add (trackfwd,Constraint.RelativeToView (trackrev,(p,s)=>{
				return s.Bounds.Right+5;
			}),Constraint.RelativeToView (playbutton,(p,s)=>{
				return s.Bounds.Bottom+2;
			}),Constraint.Constant (ButtonSize),Constraint.Constant (ButtonSize));

			trackfwd.GestureRecognizers.Add (new TapGestureRecognizer ((s) => {
				WebviewQuran.CallJsFunction("gq.nextPage()");
			}));

			var shareimage = new Image {
				Source = "sharedark.png"
			};

			var sharecommand = new TapGestureRecognizer ();
			// The tap is not handled on this page; it runs ShareCommand from the binding context.
			sharecommand.SetBinding (TapGestureRecognizer.CommandProperty, "ShareCommand");
			shareimage.GestureRecognizers.Add (sharecommand);

			parentgrid.Children.Add (shareimage,Constraint.RelativeToView (trackfwd,(p,s)=>{
				return s.Bounds.Right+5;
			}),Constraint.RelativeToView (playbutton,(p,s)=>{
				return s.Bounds.Bottom+2;
			}),Constraint.Constant (ButtonSize),Constraint.Constant (ButtonSize));

			var background = new Label {
				BackgroundColor = AppColors.White
			};

			layout.Children.Add (background, Constraint.Constant (0), Constraint.Constant (0), Constraint.RelativeToParent ((p) => {
				return p.Bounds.Width;
			}), Constraint.RelativeToParent ((p) => {
				return p.Bounds.Height;
			}));

			layout.Children.Add (parentgrid, Constraint.Constant (5), Constraint.Constant (5), Constraint.RelativeToParent ((p) => {
				return p.Bounds.Width - 10;
			}), Constraint.RelativeToParent ((p) => {
				return p.Bounds.Height;
			}));
			
			// The indicator is centered; in a 400x600 layout it sits at (150, 250). It is bound to
			// Running and also set directly by the load handlers, so either can change its state.
			layout.Children.Add (Progress,Constraint.RelativeToParent((p)=>p.Bounds.Width/2-50),Constraint.RelativeToParent((p)=>p.Bounds.Height/2-50),Constraint.Constant(100),Constraint.Constant(100));
			Progress.SetBinding (ActivityIndicator.IsRunningProperty, new Binding ("Running"));

			Content = layout;
		}

		void Loadfinished (string obj)
		{
			Progress.IsRunning = false;
		}

		void Loadstarted (string obj)
		{
			if (Device.OS == TargetPlatform.Android) {
				Progress.IsRunning = true;
			}
		}

		void HandleLoadFinished (object sender, EventArgs e)
		{
			Progress.IsRunning = false;
		}

		protected override void OnAppearing ()
		{
			base.OnAppearing ();
			Progress.IsRunning = true;
			// The content is reloaded on every appearance, with the indicator already running.
			WebviewQuran.LoadFromContent ("QURAN/index.html");
		}

		protected override void OnDisappearing ()
		{
			base.OnDisappearing ();
			// Stops the player and then destroys it whenever the page leaves the screen.
			WebviewQuran.CallJsFunction ("gq.player.stop()");
			WebviewQuran.CallJsFunction ("gq.player.destroy()");
		}
	}
}
