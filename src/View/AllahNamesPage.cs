/*
 * Lists names from the view model's AllahNameList over a centered logo. Tapping a row creates an
 * AllahNamePage through ViewFactory with SelectedItem set to the tapped item, pushes it animated,
 * and clears the list's selection. Each row comes from MakeItemLayout: a 60-unit cell with a
 * translucent white background and a label bound to AllahName.
 */
using Xamarin.Forms;
using XLabs.Forms.Mvvm;
using HalalCheck.ViewModels;
using HalalCheck.Resources;
using HalalCheck.Utils;
using CyteTro.Resource;

namespace HalalCheck.View {
	public class AllahNamesPage : BasePage {
		public AllahNamesPage () {
			Title = HalalCheck.Resources.HalalStrings.AllahNamesTitle;

			var content = new RelativeLayout () {
				VerticalOptions = LayoutOptions.FillAndExpand
			};

			content.Children.Add (new Image { Source = "centerlogo.png" }, 
				Constraint.RelativeToParent(p => (p.Bounds.Width - 200)/2),
				Constraint.RelativeToParent (p => (p.Bounds.Height - 200)/2),
				Constraint.RelativeToParent (p => 200),
				Constraint.RelativeToParent (p => 200)
			);

			var list = new ListView
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				SeparatorVisibility = SeparatorVisibility.None,
				BackgroundColor = Color.Transparent
			};

			list.SetBinding(ListView.ItemsSourceProperty, "AllahNameList");

			list.ItemSelected += (sender, e) =>
			{
				// Clearing SelectedItem below raises ItemSelected again with null, and this check
				// ends that second call.
				if (e.SelectedItem == null)
				{
					return;
				}

				// The initializer casts the item to AllahNameItem, so every ItemsSource entry must
				// be that type. The push is not awaited, so the selection clears at once.
				Navigation.PushAsync(ViewFactory.CreatePage<AllahNameViewModel, AllahNamePage>(
					(v, p) => { 
						v.SelectedItem = (AllahNameItem) e.SelectedItem;}) as Page, true);

				(sender as ListView).SelectedItem = null;
			};


			list.ItemTemplate = new DataTemplate(MakeItemLayout);
			// With uneven rows off, RowHeight 60 applies to every row.
			list.HasUnevenRows = false;
			list.RowHeight = 60;

			// The list starts 2 units in from the left yet keeps the full parent width.
			content.Children.Add(list,
				Constraint.Constant (2),
				Constraint.Constant (0),
				Constraint.RelativeToParent (p => p.Bounds.Width),
				Constraint.RelativeToParent (p => p.Bounds.Height));


			Content = content;

		}

		private ViewCell MakeItemLayout()
		{
			var container = new RelativeLayout(){
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand
			};

			var background = new Label() { BackgroundColor = AppColors.White.MultiplyAlpha(0.97)};

			// The background is 0.2 shorter than the cell, leaving a thin gap between rows since
			// separators are hidden.
			container.Children.Add(background, 
				Constraint.Constant(0), 
				Constraint.Constant(0), 
				Constraint.RelativeToParent(p => p.Bounds.Width),
				Constraint.RelativeToParent(p => p.Bounds.Height - 0.2));

			var nameLabel = new Label () { 
				HorizontalTextAlignment = TextAlignment.Start,
				VerticalTextAlignment = TextAlignment.Center,
				FontAttributes = FontAttributes.None,
				FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
				TextColor = AppColors.OrigDarkBlue,
				BackgroundColor = Color.Transparent

			};

			nameLabel.SetBinding (Label.TextProperty, "AllahName");

			// The label starts 20 in and 10 down. Its height is the background's minus 20: in a 60
			// row that is 59.8 - 20 = 39.8, so the text is centered between 10 and 49.8.
			container.Children.Add(nameLabel, 
				Constraint.Constant(20), 
				Constraint.Constant (10),
				Constraint.RelativeToParent(p => p.Bounds.Width - 20), 
				Constraint.RelativeToView(background,(parent, s) => s.Bounds.Height - 20));


			var cell = new ViewCell ();

			cell.View = container;		



			return cell;
		}
	}
}
