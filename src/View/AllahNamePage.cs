/*
 * Shows one selected name. OnAppearing rebuilds the layout each time: a centered logo, a nearly
 * opaque white panel inset 5 units, a large label bound to SelectedItem.AllahNameComplete, and a
 * share icon below it. Tapping the icon runs the view model's ShareCommand with the selected item.
 * The BindingContext must already be an AllahNameViewModel with SelectedItem set, as
 * AllahNamesPage arranges through ViewFactory.
 */
using Xamarin.Forms;
using XLabs.Forms.Mvvm;
using HalalCheck.ViewModels;
using HalalCheck.Resources;
using HalalCheck.Utils;
using CyteTro.Resource;

namespace HalalCheck.View {
	public class AllahNamePage : BasePage {
		public AllahNamePage () {
			Title = HalalCheck.Resources.HalalStrings.AllahNamesTitle;
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();


			// A new layout is created on every appearance and replaces Content at the end.
			var content = new RelativeLayout () {
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};

			var margin = 17;


			// Centers a 200x200 logo: a parent 400 wide gives x = (400 - 200) / 2 = 100.
			content.Children.Add (new Image () { Source = "centerlogo.png" }, 
				Constraint.RelativeToParent(p => (p.Bounds.Width - 200)/2),
				Constraint.RelativeToParent (p => (p.Bounds.Height - 200)/2),
				Constraint.RelativeToParent (p => 200),
				Constraint.RelativeToParent (p => 200)
			);

			var container = new RelativeLayout ();

			var BackLabel = new Label () {BackgroundColor = AppColors.White.MultiplyAlpha(0.97)};

			container.Children.Add (BackLabel,
				Constraint.Constant(0),
				Constraint.Constant (0),
				Constraint.RelativeToParent (p => p.Bounds.Width),
				Constraint.RelativeToParent (p => p.Bounds.Height));

			// Insets the panel 5 units on each side, so width and height are the parent's minus
			// 10.
			content.Children.Add (container,
				Constraint.Constant (5),
				Constraint.Constant (5),
				Constraint.RelativeToParent (p => p.Bounds.Width - 10),
				Constraint.RelativeToParent (p => p.Bounds.Height - 10)
			);

			var AllahNameLabel = new Label () {
				TextColor = AppColors.OrigDarkBlue,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				FontSize = Device.GetNamedSize (NamedSize.Large, typeof(Label))
			};

			AllahNameLabel.SetBinding (Label.TextProperty, "SelectedItem.AllahNameComplete"); 

			// Only x, y and width are set, so the label's height follows its text. With margin 17
			// that is x = 17, y = 34 and width = parent width minus 34.
			container.Children.Add (AllahNameLabel,
				Constraint.RelativeToParent(p => margin),
				Constraint.RelativeToParent (p => margin * 2),
				Constraint.RelativeToParent (p => p.Bounds.Width - (margin * 2))
			);

			var shareImage = new Image(){
				Source = "sharedark.png",

				BackgroundColor = Color.Transparent
			};

			// SelectedItem is read once here. If BindingContext is not an AllahNameViewModel, the
			// as-cast gives null and this line throws.
			var GestureShare = new TapGestureRecognizer () {
				CommandParameter = (BindingContext as AllahNameViewModel).SelectedItem
			};

			GestureShare.SetBinding (TapGestureRecognizer.CommandProperty, "ShareCommand");

			shareImage.GestureRecognizers.Add (GestureShare);

			container.Children.Add (
				shareImage,
				Constraint.RelativeToView(BackLabel, (parent, s) => (parent.Bounds.Width/2)-25),
				Constraint.RelativeToView(AllahNameLabel, (parent, s) =>  s.Bounds.Bottom + margin ),
				Constraint.Constant(50),
				Constraint.Constant(50)
			);		

			Content = content;

		}		
	}
}
