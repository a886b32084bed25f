/*
 * Builds the menu page: a list whose rows come from the binding context's MenuData, with each row
 * drawn by MakeMenuItemLayout from the item's IconSource, Title and Detail. On iOS the list is
 * anchored beneath a padded placeholder that reserves room at the top, while other platforms start
 * it 10 points down. The list is reachable from outside through the MenuListView property.
 */
using CyteTro.Resource;
using Xamarin.Forms;
using XLabs.Forms.Mvvm;

namespace HalalCheck.View
{
    public class MenuPage: BaseView
    {
        public ListView MenuListView { get; set; }

        public MenuPage()
        {
            Title = HalalCheck.Resources.HalalStrings.Choose;
            Icon = "menu.png";

            var relativelayout = new RelativeLayout() { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand };

            BackgroundColor = AppColors.OrigDarkerBlue;

            // Each row is 75 high, and the template calls MakeMenuItemLayout for every cell it
            // creates, so each row gets its own set of views.
            MenuListView = new ListView()
            {
                RowHeight = 75,
                ItemTemplate = new DataTemplate(() => MakeMenuItemLayout()),
                BackgroundColor = AppColors.OrigDarkerBlue,
                SeparatorVisibility = SeparatorVisibility.Default,
                SeparatorColor = AppColors.OrigDarkBlue,
            };

            MenuListView.SetBinding(ListView.ItemsSourceProperty, new Binding("MenuData"));

           
           

          
            // On iOS the list's top follows the bottom of a placeholder, whose 36-point top
            // padding, 5 points below and empty label together set how far down the list begins.
            if (Device.OS == TargetPlatform.iOS)
            {
                var navigationBarPlaceholder = new ContentView
                {
                    // The height depends on the platform
                    Padding = new Thickness(10.0, 36.0, 0.0, 5.0),
                    Content = new Label()

                };


                relativelayout.Children.Add(navigationBarPlaceholder,
                                                 Constraint.Constant(0),
                                                 Constraint.Constant(0));


                relativelayout.Children.Add(MenuListView,
                                                  Constraint.Constant(0),
                                                  Constraint.RelativeToView(navigationBarPlaceholder, (p, s) => { return s.Bounds.Bottom; }),
                                                  Constraint.RelativeToParent((p) => p.Bounds.Width),
                                                  Constraint.RelativeToParent((p) => p.Bounds.Height)
                                                 );

            }

            else
            {
                // Otherwise, just fill the whole thing
                relativelayout.Children.Add(MenuListView,
                                                  Constraint.Constant(0),
                                                  Constraint.Constant(10),
                                                  Constraint.RelativeToParent((p) => p.Bounds.Width),
                                                  Constraint.RelativeToParent((p) => p.Bounds.Height)
                                                 ); 
            
            }



            this.Content = relativelayout;
         }

        public NavigationPage Nav { get; set; }


        /// <summary>
        /// Builds one row: a square icon at the left, sized from the row's height, with a title
        /// label and a smaller detail label stacked to its right, all three taking their values
        /// from the row's item. For a 75-high row the icon side is 75 - 28 = 47, placed at x 15 and
        /// y 14, which leaves 14 below it. Both labels then start at x 15 + 47 + 10 = 72.
        /// </summary>
        private ViewCell MakeMenuItemLayout()
        {


            var relativelayout = new RelativeLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Padding = new Thickness(5, 5, 5, 5)
            };




            var iconImage = new Image() { };
            iconImage.SetBinding(Image.SourceProperty, "IconSource");

            relativelayout.Children.Add(iconImage, Constraint.Constant(15), Constraint.Constant(14), Constraint.RelativeToParent(p => p.Bounds.Height - 28), Constraint.RelativeToParent(p => p.Bounds.Height - 28));


            var titleLabel = new Label()
            {
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                FontAttributes = FontAttributes.None,
                TextColor = AppColors.White,
                LineBreakMode = LineBreakMode.TailTruncation,
            };

            titleLabel.SetBinding(Label.TextProperty, new Binding("Title"));


            // Smaller and greyer than the white title it sits under; the Text given here is
            // replaced by the Detail binding once the row's item is bound.
            var detailLabel = new Label()
            {
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                FontAttributes = FontAttributes.None,
                TextColor = AppColors.LightGrey,
                LineBreakMode = LineBreakMode.TailTruncation,
                Text = "hej",

            };

            detailLabel.SetBinding(Label.TextProperty, new Binding("Detail")); 

            relativelayout.Children.Add(titleLabel,
                                       Constraint.RelativeToView(iconImage, (p, s) => { return s.Bounds.Right + 10; }),
                                       Constraint.Constant(12)
                                       );

            // The detail label's top follows the title's laid-out bottom, so a taller title pushes
            // it down; the title itself starts 12 from the top.
            relativelayout.Children.Add(detailLabel,
                                        Constraint.RelativeToView(iconImage, (p, s) => { return s.Bounds.Right + 10; }),
                                        Constraint.RelativeToView(titleLabel, (p, s) => { return s.Bounds.Bottom; })
                                        );




            // A new cell is returned on every call, giving each row its own views.
            var viewCell = new ViewCell();


            viewCell.View = relativelayout;

            return viewCell;
        }
     
    }
}
