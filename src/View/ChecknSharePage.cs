/*
 * Builds the check-and-share screen in code on one RelativeLayout, binding its controls to
 * ProductName, HalalStatusColor, Search, HalalList and ShareCommand on the inherited
 * BindingContext. View-relative constraints stack the controls from top to bottom: the name entry
 * sits on a full-width status band, the search entry goes under the band, the list under the
 * search entry, and the share icon under the list. MakeHalalItemLayout builds each list row with a
 * color swatch, Id, Name and a checkbox. Toggling a row re-binds the band's color and shows a
 * brief toast.
 */
using Xamarin.Forms;
using XLabs.Forms.Controls;
using CyteTro.Resource;
using HalalCheck.DataModels;
using HalalCheck.CustomViews;
using HalalCheck.Resources;
using Plugin.Toasts;
using CheckBox = XLabs.Forms.Controls.CheckBox;

namespace HalalCheck.View
{
	public class ChecknSharePage : BasePage
	{
		/// <summary>
		/// The band's height follows the name entry, so the band frames it. Row handlers reuse this
		/// field.
		/// </summary>
		Label _stepTwoImageHalalLabel;

		WhiteEntry _stepOneEntry;

		ListView _stepThreeListView;

		public ChecknSharePage()
		{
			Title = HalalStrings.CheckShareTitle;
			// MakeLayout assigns the fields that row handlers capture, so it must run before any
			// row is created.
			MakeLayout ();
		}

		void MakeLayout()
		{
			var parentLayout = new RelativeLayout
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};

			var centerLogo = new Image (){ Source = "centerlogo.png", Opacity = .3 };
			// The 200x200 logo is centered; on a 400x600 parent it lands at x=100, y=200. It is
			// added first, so every later child draws above it.
			parentLayout.Children.Add (
				centerLogo, 
				Constraint.RelativeToParent (p => (p.Bounds.Width-200) / 2), 
				Constraint.RelativeToParent (p => (p.Bounds.Height-200) / 2), 
				Constraint.RelativeToParent (p => 200),
				Constraint.RelativeToParent (p => 200));




			_stepOneEntry = new WhiteEntry { 
				Placeholder = HalalStrings.TypeName,
				BackgroundColor = AppColors.White,
				TextColor =  AppColors.OrigDarkBlue,
				PlaceholderTextColor = Color.Gray,
				Font = Font.SystemFontOfSize (NamedSize.Medium)
			};
			_stepOneEntry.SetBinding (Entry.TextProperty, new Binding ("ProductName"));

			_stepTwoImageHalalLabel = new Label();
			_stepTwoImageHalalLabel.SetBinding (Label.BackgroundColorProperty, new Binding ("HalalStatusColor"));
			 


			// The band is added before the entry so the entry draws over it. Its height is the
			// entry's height plus 6, and because the entry sits at (3,3) this leaves a 3-unit
			// margin on every side.
			parentLayout.Children.Add (
				_stepTwoImageHalalLabel,
				Constraint.Constant (0),
				Constraint.Constant (0),
				Constraint.RelativeToParent (p => p.Bounds.Width),
				Constraint.RelativeToView (_stepOneEntry, (p, s) => 
					{
						return s.Bounds.Height+6;
					})
			);

			// A null height lets the entry use its own requested height, which the band's
			// constraint reads.
			parentLayout.Children.Add (
				_stepOneEntry,
				Constraint.Constant (3),
				Constraint.Constant (3),
				Constraint.RelativeToParent (p => p.Bounds.Width-6),
				null
			);

			var searchEntry = new WhiteEntry () {
				BackgroundColor = AppColors.White,
				TextColor = AppColors.OrigDarkBlue,
				Placeholder = HalalStrings.Search,
				PlaceholderTextColor = Color.Gray,
				Font = Font.SystemFontOfSize (NamedSize.Medium)
			};
			searchEntry.SetBinding(Entry.TextProperty, new Binding("Search"));
			// The search entry sits 3 below the band, inset 3 on each side.
			parentLayout.Children.Add (
				searchEntry,
				Constraint.RelativeToView(_stepTwoImageHalalLabel, (p, s) =>
					{
						return s.Bounds.Left+3;
					}),
				Constraint.RelativeToView(_stepTwoImageHalalLabel, (p, s) =>
					{
						return s.Bounds.Bottom+3;
					}),
				Constraint.RelativeToView (_stepTwoImageHalalLabel, (p, s) => 
					{
						return s.Bounds.Width-6;
					}),
				null
			);

			_stepThreeListView = new ListView { 
				VerticalOptions = LayoutOptions.FillAndExpand,
				SeparatorVisibility = SeparatorVisibility.None,
				RowHeight = 60,
				BackgroundColor = Color.Transparent
			};

			_stepThreeListView.SetBinding (ListView.ItemsSourceProperty, new Binding ("HalalList"));
			// Clearing SelectedItem raises ItemSelected again with null, and the null check ends
			// that second call. Toggling is done by each row's own tap gesture.
			_stepThreeListView.ItemSelected += (sender, e) => 
			{
				if (e.SelectedItem == null){	
					return;
				}
				((ListView)sender).SelectedItem = null;
			};

			_stepThreeListView.ItemTemplate = new DataTemplate (MakeHalalItemLayout);

			// The list's height leaves 65 free at the bottom; with a parent 600 high and the
			// search bottom at 100, the height is 600-65-100 = 435, which fits the 50-high share
			// icon placed 5 below.
			parentLayout.Children.Add (
				_stepThreeListView,
				Constraint.Constant (3),
				Constraint.RelativeToView (searchEntry, (p, s) => {
					return s.Bounds.Bottom+3;
				}),
				Constraint.RelativeToParent (p => p.Bounds.Width-6),
				Constraint.RelativeToView (searchEntry, (p, s) => {
					return p.Bounds.Height - 65 - s.Bounds.Bottom;
				})
			);

			var shareButton = new Image (){ BackgroundColor = Color.Transparent, Source = "shareicon.png" };
			var shareTap = new TapGestureRecognizer ();
			shareTap.SetBinding (TapGestureRecognizer.CommandProperty, new Binding ("ShareCommand"));
			shareButton.GestureRecognizers.Add(shareTap);

			// The x value ignores the band and uses only the parent, so Width/2-25 centers the
			// 50-wide icon; a parent 400 wide gives 175.
			parentLayout.Children.Add (
				shareButton,
				Constraint.RelativeToView (_stepTwoImageHalalLabel, (p, s) => {
					return p.Bounds.Width / 2 - 25;
				}),
				Constraint.RelativeToView (_stepThreeListView, (p, s) => {
					return s.Bounds.Bottom +5;
				}), 
				Constraint.Constant (50),
				Constraint.Constant (50));

			Content = parentLayout;
		}

		/// <summary>
		/// The DataTemplate calls this for each cell it creates. The cell's BindingContext is cast
		/// to HalalItem when the toast text is built.
		/// </summary>
		private ViewCell MakeHalalItemLayout()
		{
			var itemLayout = new RelativeLayout{ HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand };
			var itemLayoutBackground = new Label { 
				BackgroundColor = AppColors.White
			};
				
			// Subtracting .2 leaves a hairline of the transparent list below each white row, since
			// separators are turned off.
			itemLayout.Children.Add (
				itemLayoutBackground,
				Constraint.Constant (0),
				Constraint.Constant (0),
				Constraint.RelativeToParent (p => p.Bounds.Width),
				Constraint.RelativeToParent (p => p.Bounds.Height - .2)
			);

			var halalStatus = new Label { 
				BackgroundColor = AppColors.White
			};
			halalStatus.SetBinding (Label.BackgroundColorProperty, new Binding ("HalalColor"));
			// The swatch is 50 wide at (10,10) and 20 shorter than the background; with RowHeight
			// 60 that is about 39.8.
			itemLayout.Children.Add (halalStatus, 
				Constraint.Constant (10),
				Constraint.Constant (10), 
				Constraint.Constant (50), 
				Constraint.RelativeToView (itemLayoutBackground, (parent, s) => s.Bounds.Height - 20)
			);
		
			var id = new Label() {
				HorizontalTextAlignment = TextAlignment.Start, 
				VerticalTextAlignment = TextAlignment.Start,
				FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
				FontAttributes = FontAttributes.Bold,
				TextColor = AppColors.OrigDarkBlue,
				LineBreakMode = LineBreakMode.TailTruncation
			};
			id.SetBinding (Label.TextProperty, new Binding ("Id"));
			itemLayout.Children.Add (id,
				Constraint.RelativeToView(halalStatus, (p, s) =>
					{
						return s.Bounds.Right + 4;
					}),
				Constraint.Constant(8),
				Constraint.RelativeToView(halalStatus, (p, s) => 
					{
						// Leaves room for the swatch, the 14 of left margin and spacing, and the
						// 50-wide checkbox column.
						return p.Bounds.Width-s.Bounds.Width-14-50; 
					}),
				null);
			
			var name = new Label() {
				HorizontalTextAlignment = TextAlignment.Start, 
				VerticalTextAlignment = TextAlignment.Start,
				FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
				TextColor = AppColors.OrigDarkBlue,
				LineBreakMode = LineBreakMode.TailTruncation
			};
			name.SetBinding (Label.TextProperty, new Binding ("Name"));
			// Name goes directly below Id, with the same x and width.
			itemLayout.Children.Add (name,
				Constraint.RelativeToView (halalStatus, (p, s) => s.Bounds.Right+4),
				Constraint.RelativeToView(id, (p, s) => s.Bounds.Bottom), 
				Constraint.RelativeToView(halalStatus, (p, s) => p.Bounds.Width - s.Bounds.Width - 14 - 50),
				null);

			var checkItem = new CheckBox () {
				TextColor = AppColors.OrigDarkBlue, 
				FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
				VerticalOptions = LayoutOptions.Center
			};
			// Elsewhere than Android, the checkbox shows "+" to add an item and "-" once it is
			// checked.
			if (Device.OS != TargetPlatform.Android) {
				checkItem.UncheckedText = "+";
				checkItem.CheckedText = "-";
			}
			checkItem.SetBinding (CheckBox.CheckedProperty, new Binding ("Checked"));
			// Re-setting the band's binding makes it read HalalStatusColor again after an item
			// changes. The toast lasts 0.2 seconds.
			checkItem.CheckedChanged += (p, s) => 
				{
					_stepTwoImageHalalLabel.SetBinding (Label.BackgroundColorProperty, new Binding ("HalalStatusColor"));
					if (!checkItem.Checked)
						BasePage.ShowToast(ToastNotificationType.Info, ((HalalItem)checkItem.BindingContext).Id + " " + HalalStrings.Removed, "", .2);
					else
						BasePage.ShowToast(ToastNotificationType.Info, ((HalalItem)checkItem.BindingContext).Id + " " + HalalStrings.Added, "", .2);
				};

			// A null width and height let the checkbox size itself inside the last 50 units of the
			// row.
			itemLayout.Children.Add (checkItem,
				Constraint.RelativeToParent (p => p.Bounds.Width - 50),
				Constraint.RelativeToParent (p => 10),
				null,
				null);

			// A tap anywhere on the row flips the checkbox, which raises CheckedChanged and its
			// toast, then re-binds the band once more.
			var gestureRecog = new TapGestureRecognizer () { 
				NumberOfTapsRequired = 1,
				Command = new Command (() =>
					{
						if (checkItem.Checked)
						{
							checkItem.Checked = false;
						}else
						{
							checkItem.Checked = true;
						}
						_stepTwoImageHalalLabel.SetBinding(Label.BackgroundColorProperty, new Binding("HalalStatusColor"));
					})
			};
			itemLayout.GestureRecognizers.Add (gestureRecog);

			return new ViewCell () { View = itemLayout };
		}
	}
}
