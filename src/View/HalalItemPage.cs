/*
 * Builds a detail screen for one item: a centered logo behind a slightly translucent white card
 * inset 5 units from the page edges. On the card sit a colored status bar with its text laid over
 * it, then id, name and description labels and a share image, stacked top to bottom. Every bound
 * value is read from SelectedHalalItem on the page's binding context, so the page shows item data
 * only once a view model with that property is set. Each label's Y is taken from the bottom of the
 * view above it, so the stack follows the text heights. OnAppearing then wires the share image to
 * the context's ShareCommand.
 */
using HalalCheck.ViewModels;
using Xamarin.Forms;
using CyteTro.Resource;
using XLabs.Forms.Mvvm;
using HalalCheck.Resources;
using HalalCheck.DataModels;

namespace HalalCheck.View
{
    public class HalalItemPage : BasePage
    {
        Image shareProductButton;

        public HalalItemPage()
        {
            // The page title comes from the same Name path as nameLabel, so both show the item's
            // name.
            this.SetBinding(Page.TitleProperty, "SelectedHalalItem.Name");

            // The logo is fixed at 200 by 200 and centered on the parent: for a 400 by 600 page it
            // lands at (100, 200).
            var root = new RelativeLayout { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand};

            //Logo for product page. Centered.
            root.Children.Add(new Image /* Center logo for Product Page */
            {
                Source = "centerlogo.png"
            },
              Constraint.RelativeToParent((p) => { return (p.Bounds.Width - 200) / 2; }), // X
              Constraint.RelativeToParent((p) => { return (p.Bounds.Height - 200) / 2; }), // Y
              Constraint.RelativeToParent((p) => { return 200; }), // Size
              Constraint.RelativeToParent((p) => { return 200; })// Size
            );

            // The card is its own RelativeLayout, so its children's constraints measure against
            // the card rather than the whole page.
            var selectedHalalContainer = new RelativeLayout(); // White Container Layout
            var containerBackground = new Label /* White Container Layout */
            {
                BackgroundColor = AppColors.White.MultiplyAlpha(0.97), //Adding a little bit of alpha for HalalLogoSymobol to blend in.
            };
            // The background label is added first, so every later child draws on top of it; it
            // stretches to the card's full size.
            selectedHalalContainer.Children.Add(containerBackground, 
                Constraint.Constant(0), // X
                Constraint.Constant(0), // Y
                Constraint.RelativeToParent((p) => { return p.Bounds.Width;}), // Size
                Constraint.RelativeToParent((p) =>  { return p.Bounds.Height; })// Size
            );
            // The card is inset 5 on every side, so its width and height are each 10 less than the
            // page's: a 400-wide page gives a card 390 wide starting at x = 5.
            root.Children.Add(selectedHalalContainer,  
              Constraint.Constant(5), // X
              Constraint.Constant(5), // Y
              Constraint.RelativeToParent((p) => { return p.Bounds.Width - 10; }), // Size
              Constraint.RelativeToParent((p) =>  { return p.Bounds.Height - 10; })// Size
            );


            //HalalColor indicator (red, green,yellow,)
            var margin = 17;
            var halalIndicator = new Label /* HalalColor indicator (red, green,yellow,) */
            { 
            };
            // The bar has no text of its own; only its background color is bound to the item's
            // color.
            halalIndicator.SetBinding(Label.BackgroundColorProperty, "SelectedHalalItem.HalalColor");
            // The bar is 40 high and inset 17 on both sides, so a 390-wide card gives a bar 356
            // wide at (17, 17).
            selectedHalalContainer.Children.Add(halalIndicator,  
              Constraint.Constant(margin), // X
              Constraint.Constant(margin), // Y
              Constraint.RelativeToParent((p) => { return p.Bounds.Width - margin*2; }), // Size
              Constraint.Constant(40) // Size
            );

            //Hallal Text for indicator label (Haram,Halal,Unsure)
            var halalText = new Label /* Hallal Text for indicator label (Haram,Halal,Unsure) */
            { 
                TextColor = Color.White,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                BackgroundColor = Color.Transparent,
            };
            halalText.SetBinding(Label.TextProperty, "SelectedHalalItem.HalalText");
            // The text label covers exactly the bar's rectangle and is added after it, and its
            // transparent background keeps the bound bar color visible behind the white text.
            selectedHalalContainer.Children.Add(halalText,  
              Constraint.Constant(margin), // X
              Constraint.Constant(margin), // Y
              Constraint.RelativeToParent((p) => { return p.Bounds.Width - margin*2; }), // Size
              Constraint.Constant(40) // Size
            );

            // Product Id
            var productIdLabel = new Label
            {
                TextColor = AppColors.OrigDarkBlue,
                Text = "titleLabel",
                FontAttributes = FontAttributes.Bold,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label))
            };
            productIdLabel.SetBinding(Label.TextProperty, "SelectedHalalItem.Id");
            // With no height given, the label takes its text's height; its Y is 17 + 40 + 10 = 67
            // below the card's top.
            selectedHalalContainer.Children.Add(productIdLabel,  
              Constraint.Constant(margin), // X
              Constraint.RelativeToView(halalText, (p, s) => { return s.Bounds.Bottom + 10; }), // Y (Under HalalText)
              Constraint.RelativeToParent((p) => { return p.Bounds.Width - margin*2; })); // Width

            //Product Name
            var nameLabel = new Label
            {
                TextColor = AppColors.OrigDarkBlue,
                Text = "nameLabel",
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label))
            };
            nameLabel.SetBinding(Label.TextProperty, "SelectedHalalItem.Name");
            // The name sits 3 below the id label's bottom and moves down when the id text wraps to
            // more lines.
            selectedHalalContainer.Children.Add(nameLabel,  
              Constraint.Constant(margin), // X
              Constraint.RelativeToView(productIdLabel, (p, s) => { return s.Bounds.Bottom + 3; }), // Y (Under productIdLabel)
              Constraint.RelativeToParent((p) => { return p.Bounds.Width - margin*2; })); // Width 

            //Description
            var descriptionLabel = new Label
            {
                TextColor = AppColors.OrigDarkBlue,
                Text = "descriptionLabel",
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
            };
            descriptionLabel.SetBinding(Label.TextProperty, "SelectedHalalItem.Description");
            selectedHalalContainer.Children.Add(descriptionLabel,  
              Constraint.Constant(margin), // X
              Constraint.RelativeToView(nameLabel, (p, s) => { return s.Bounds.Bottom + 3; }), // Y (Under nameLabel)
              Constraint.RelativeToParent((p) => { return p.Bounds.Width - margin*2; })); // Width 

            // Kept in a field because OnAppearing attaches the tap handler to this image.
            shareProductButton = new Image /* Button that share product information when clicked. */
            { 
                BackgroundColor = Color.Transparent,
                Source = "sharedark.png",
            };
            selectedHalalContainer.Children.Add(shareProductButton,  
              Constraint.RelativeToView(containerBackground, (p, s) => { return p.Bounds.Width/2 - 25; }), // X
              Constraint.RelativeToView(descriptionLabel, (p, s) => { return s.Bounds.Bottom + margin; }), // Y (Under descriptionLabel)
              Constraint.Constant(50),
              Constraint.Constant(50)
            );

            Content = root;
        }

        /// <summary>
        /// This runs every time the page appears, so returning to the page replaces the image's
        /// recognizer with one for the item shown then.
        /// </summary>
        protected override void OnAppearing()
        {
            // The base call runs first, before the recognizer is rebuilt.
            base.OnAppearing();

            // The parameter is read once, when the page appears; a later change to
            // SelectedHalalItem while the page stays visible does not update it.
            var tapGestureRecognizer = new TapGestureRecognizer 
            {
                CommandParameter = (BindingContext as HalalItemViewModel).SelectedHalalItem
            };
            // Only the command goes through a binding, resolved by the ShareCommand path; the
            // parameter stays the fixed value above.
            tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, "ShareCommand");
            // Without clearing, each appearance would add one more recognizer, and a single tap
            // would then run the command once per recognizer.
            shareProductButton.GestureRecognizers.Clear();
            shareProductButton.GestureRecognizers.Add(tapGestureRecognizer);
        }
    }
}
