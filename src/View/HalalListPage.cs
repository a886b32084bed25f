/*
 * Builds a searchable list screen: a search entry bound to Search, a clear button laid over the
 * entry's right end, and a list bound to HalalList beneath it, all over a centered logo. Rows come
 * from MakeHalalItemLayout, whose cells bind to HalalColor, HalalText, Id and Name on each list
 * item. Selecting a row pushes a detail page whose view model receives that item, then clears the
 * selection. The clear button casts the binding context to HalalListViewModel, so the page expects
 * that type as its context.
 */
using Xamarin.Forms;
using HalalCheck.ViewModels;
using XLabs;
using XLabs.Forms.Mvvm;
using HalalCheck.Resources;
using CyteTro.Resource;
using HalalCheck.DataModels;
using HalalCheck.CustomViews;


namespace HalalCheck.View
{
    public class HalalListPage : BasePage
    {
        WhiteEntry searchEntry;
        public HalalListPage()
        {
            // The title comes from the resource strings, not from a binding.
            Title = HalalStrings.ENumbers;
            var root = new RelativeLayout { VerticalOptions = LayoutOptions.FillAndExpand,};

            root.Children.Add(new Image /* Center logo for root.  Center logo on rootpage */
            {
                Source = "centerlogo.png"
            },
              Constraint.RelativeToParent((p) => { return (p.Bounds.Width - 200) / 2; }), // X
              Constraint.RelativeToParent((p) => { return (p.Bounds.Height - 200) / 2; }), // Y
              Constraint.RelativeToParent((p) => { return 200; }), // Size
              Constraint.RelativeToParent((p) => { return 200; })// Size
            );


            searchEntry = new WhiteEntry /* Searchbar */
            {
                BackgroundColor = AppColors.White,
                TextColor = AppColors.OrigDarkBlue,
                Placeholder = HalalStrings.Search,
                PlaceholderTextColor = Color.Gray,
                Font = Font.SystemFontOfSize(NamedSize.Large),
                HorizontalTextAlignment = TextAlignment.Center,
            };
            // Entry text binds two-way by default, so typing writes straight to the view model's
            // Search and a change to Search shows up in the box.
            searchEntry.SetBinding(Entry.TextProperty, "Search");
            searchEntry.Unfocus();


            var listhalal = new ListView() /* ListView with hallall products. bigpicture. */
            { 
                VerticalOptions = LayoutOptions.FillAndExpand,
                SeparatorVisibility = SeparatorVisibility.None,
                BackgroundColor = Color.Transparent
            };
            // Each item in HalalList becomes the binding context of one cell built from the
            // template below.
            listhalal.SetBinding(ItemsView<Cell>.ItemsSourceProperty, "HalalList");
            listhalal.ItemSelected += (sender, e) =>
            {
                // Resetting SelectedItem to null two lines down raises ItemSelected again with a
                // null item; this return stops that second event from pushing another page.
                if (e.SelectedItem == null) return;
                // The factory builds the detail page together with a HalalItemViewModel, and the
                // lambda hands it the tapped item before the push; the push is not awaited, so the
                // selection is cleared right away.
                Navigation.PushAsync(ViewFactory.CreatePage<HalalItemViewModel, HalalItemPage>((v, p) => v.SelectedHalalItem = (HalalItem)e.SelectedItem) as Page);
                ((ListView)sender).SelectedItem = null;
            };
            // The template calls MakeHalalItemLayout for each cell it needs, so every row gets its
            // own set of views.
            listhalal.ItemTemplate = new DataTemplate(MakeHalalItemLayout);

            var deleteButton = new Button /* Button used to clear search text.  "X" */
            {
                BackgroundColor = AppColors.OrigBlue,
                TextColor = AppColors.White,
                Text = "X",
                IsVisible = false
            };
            searchEntry.TextChanged += (p, s) => {
                // The clear button is visible only while the entry has text, and it hides again
                // once the text is emptied.
                if (s.NewTextValue.Length > 0) {
                    deleteButton.IsVisible = true;
                } else {
                    deleteButton.IsVisible = false;
                }
            };
            deleteButton.Clicked += (p, s) => {
                // Setting empty text raises TextChanged, which hides this button, and the binding
                // writes the empty text back to Search.
                searchEntry.Text = "";
                searchEntry.Unfocus();
                // The list scrolls back to its first item, with animation, once the search is
                // cleared.
                listhalal.ScrollTo(((HalalListViewModel)BindingContext).HalalList[0], ScrollToPosition.Start, true);
            };

            // Uneven rows let each cell's own height of 100 set the row height.
            listhalal.HasUnevenRows = true;

            root.Children.Add(searchEntry,  
              Constraint.Constant(0), // X
              Constraint.Constant(0), // Y
              Constraint.RelativeToParent((p) => { return p.Bounds.Width; }), // Size
              Constraint.Constant(45) // Size
            );
            // The button is 42 by 41 at x = width - 44 and y = 2, inside the 45-high entry: on a
            // 400-wide page it spans x 356 to 398. It is added after the entry, so it draws on
            // top.
            root.Children.Add(deleteButton,  
              Constraint.RelativeToParent((p) => { return p.Bounds.Width - 44; }), // X
              Constraint.Constant(2), // Y
              Constraint.Constant(42), // Size
              Constraint.Constant(41) // Size
            );
            // The list starts 1 below the entry; its height is the page height minus the entry's
            // height, so a 600-high page gives 600 - 45 = 555.
            root.Children.Add(listhalal,  
              Constraint.Constant(0), // X
              Constraint.RelativeToView(searchEntry, (p, s) => { return s.Bounds.Bottom + 1; }), // Y
              Constraint.RelativeToParent((p) => { return p.Bounds.Width; }), // Size
              Constraint.RelativeToView(searchEntry, (relativeLayout, view) => 
                {return relativeLayout.Bounds.Height - view.Bounds.Height;}) // Remaining y-axis height
            );

            Content = root;
        }

        /// <summary>
        /// Builds one row; its bindings take paths with no SelectedHalalItem prefix because each
        /// cell's context is a single list item.
        /// </summary>
        ViewCell MakeHalalItemLayout() {
            var margin = 17;

            // A height request of 100 fixes each row's height, together with HasUnevenRows on the
            // list.
            var layout = new RelativeLayout() {
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill,
                HeightRequest = 100
            };

            // White cell background
            var selectedHalalContainer = new Label {
                BackgroundColor = AppColors.White.MultiplyAlpha(0.97), //Adding a little bit of alpha for indicator to blend in.
            };
            layout.Children.Add(selectedHalalContainer, Constraint.Constant(0), Constraint.Constant(0), Constraint.RelativeToParent((p) => { return p.Bounds.Width; }), Constraint.RelativeToParent((p) => { return 99.8; })); // 99.8 bc of a weird green line.

            //Indicator showing what the product is in the form of a color
            var indicator = new Label {
            };
            indicator.SetBinding(Label.BackgroundColorProperty, "HalalColor");
            // The color block is 80 wide at (17, 17); its height is the 99.8 background minus 34,
            // which gives 65.8.
            layout.Children.Add(indicator,  
              Constraint.Constant(margin), // X
              Constraint.Constant(margin), // Y
              Constraint.Constant(80), // Size
              Constraint.RelativeToView(selectedHalalContainer, (parent, s) =>  {return s.Bounds.Height - margin * 2;}) // Size
            );

            //Symbol that shows halal and non halal characters
            var halalcharacter = new Label{
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = AppColors.White,
            };
            halalcharacter.SetBinding(Label.TextProperty, "HalalText");
            // The text label takes the color block's exact rectangle and is added after it, so its
            // white text draws over the color.
            layout.Children.Add(halalcharacter,  
              Constraint.Constant(margin), // X
              Constraint.Constant(margin), // Y
              Constraint.Constant(80), // Size
              Constraint.RelativeToView(selectedHalalContainer, (parent, s) =>  {return s.Bounds.Height - margin * 2;}) // Size
            );

            // Id for product
            var id = new Label
            {
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Start,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                FontAttributes = FontAttributes.Bold,
                TextColor = AppColors.OrigDarkBlue,
                LineBreakMode = LineBreakMode.TailTruncation // if text is too long, TailTruncation cuts it off with "..." at the end
            };
            id.SetBinding(Label.TextProperty, "Id");
            // The id starts 9 right of the color block, at 17 + 80 + 9 = 106, level with its top.
            // Its width is the row width minus 97 minus 34, so a 400-wide row gives 269.
            layout.Children.Add(id,  

              Constraint.RelativeToView(halalcharacter, (p, s) => { return s.Bounds.Right + 9; }), // X
              Constraint.RelativeToView(halalcharacter, (p, s) => { return s.Bounds.Top; }), // Y (Above nameLabel)
              Constraint.RelativeToView(halalcharacter, (p, s) =>  { return p.Bounds.Width - s.Bounds.Right - 2 * margin; }) // Width
            );

            // Product Name
            var nameLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Start,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = AppColors.OrigDarkBlue,
                LineBreakMode = LineBreakMode.TailTruncation // if text is too long, TailTruncation cuts it off with "..." at the end
            };
            nameLabel.SetBinding(Label.TextProperty, "Name");
            // The name uses the id's X and width and starts at the id's bottom edge, so it sits
            // directly below it.
            layout.Children.Add(nameLabel,  
              Constraint.RelativeToView(halalcharacter, (p, s) => { return s.Bounds.Right + 9;}), // X
              Constraint.RelativeToView(id, (p, s) =>             { return s.Bounds.Bottom; }), // Y
              Constraint.RelativeToView(halalcharacter, (p, s) =>  { return p.Bounds.Width - s.Bounds.Right - 2 * margin; }) // Width 
            );

            // Wrapping the layout in a ViewCell is what lets the list template use it as a row.
            return new ViewCell{ View = layout };
        }
    }
}
