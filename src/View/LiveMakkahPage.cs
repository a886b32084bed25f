/*
 * Builds a page that shows a live feed in a web view filling the page, its address bound to the
 * context's Url. A footer bar holds a share icon bound to ShareCommand, and the inherited Progress
 * indicator is centred above everything. Progress both shows and runs only while IsBusy is true.
 * On Android, the hide and show handlers empty and then rebind the web view's source.
 */
using System;
using Xamarin.Forms;
using CyteTro.Resource;

namespace HalalCheck.View
{
    public class LiveMakkahPage : BasePage
    {
        WebView _makkahwebview;

        public LiveMakkahPage()
        {
            Title = HalalCheck.Resources.HalalStrings.LiveMakkah;
          
         
            var relativelayout = new RelativeLayout() { VerticalOptions = LayoutOptions.FillAndExpand, };
            _makkahwebview = new WebView();
            _makkahwebview.SetBinding(WebView.SourceProperty, new Binding("Url"));
            // Together with the later IsRunning binding, this hides the indicator as well as
            // stopping it whenever IsBusy is false.
            Progress.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsBusy"));

            relativelayout.Children.Add(_makkahwebview,
                                                Constraint.Constant(0),
                                                Constraint.Constant(0),
                                                Constraint.RelativeToParent((p) => p.Bounds.Width),
                                                Constraint.RelativeToParent((p) => p.Bounds.Height)
                                               );

             var footerLabel = new Label()
             {
                BackgroundColor = AppColors.OrigDarkerBlue,
             };

            relativelayout.Children.Add(footerLabel,
                Constraint.Constant(0),
                Constraint.RelativeToParent((parent) => { return parent.Bounds.Height - 60; }),
                Constraint.RelativeToParent((parent) => parent.Bounds.Width),
                Constraint.Constant(60));

            var shareImage = new Image()
            {
                BackgroundColor = Color.Transparent,
                Source = "shareicon.png"
            };

            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, "ShareCommand");
            shareImage.GestureRecognizers.Add(tap);

            // Placed 30 left of the footer's midpoint and 5 inside its top edge, so on a 360 by
            // 640 page the 50-square icon covers x 150 to 200 and y 585 to 635.
            relativelayout.Children.Add(
                shareImage,
            Constraint.RelativeToView(footerLabel, (parent, sibling) => { return (sibling.Bounds.Width / 2) - 30; }),
            Constraint.RelativeToParent((parent) => { return parent.Bounds.Height - 55; }),
            Constraint.Constant(50),
            Constraint.Constant(50));

            // Added last, so it is drawn above the web view, the footer and the share icon, as a
            // 100 by 100 square centred on the page.
            relativelayout.Children.Add(Progress,
                      Constraint.RelativeToParent((parent) => parent.Bounds.Width / 2 - 50),
                      Constraint.RelativeToParent((parent) => parent.Bounds.Height / 2 - 50),
                      Constraint.Constant(100),
                      Constraint.Constant(100));

            Progress.SetBinding(ActivityIndicator.IsRunningProperty, new Binding("IsBusy"));
             
            this.Content =  relativelayout;

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Emptying the source in OnDisappearing removed the Url binding: it is set again, so
            // the feed loads when the page shows once more.
            if ((_makkahwebview.Source as UrlWebViewSource)?.Url == "")
            {
                _makkahwebview.SetBinding(WebView.SourceProperty, new Binding("Url"));
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Only Android clears the source; on other platforms the page keeps its loaded
            // content, and OnAppearing then finds no empty Url to rebind.
            if (Device.OS == TargetPlatform.Android)
            {
                _makkahwebview.Source = "";
            }
        }
    }
}
