/*
 * Builds a page that shows a live feed in a web view filling the page, its address bound to the
 * binding context's Url. A logo sits behind the web view, and a footer bar carries a share icon
 * bound to ShareCommand, with the inherited Progress indicator centred on top and driven by
 * IsBusy. The web view is kept in a field so the appearing and disappearing handlers can empty its
 * source on Android when the page is hidden and rebind it when the page returns.
 */
using System;
using Xamarin.Forms;
using CyteTro.Resource;

namespace HalalCheck.View
{
    public class LiveMadinaPage : BasePage
    {
        WebView _liveWebView;

        public LiveMadinaPage()
        {            
            Title = HalalCheck.Resources.HalalStrings.LiveMadina;
          
            var relativelayout = new RelativeLayout() { VerticalOptions = LayoutOptions.FillAndExpand, };

          
            // Added first, so every later child, including the web view that fills the page, is
            // stacked above it. The constraints centre a 200 by 200 square; for example, a
            // 400-wide page puts it at x 100.
            var Logo = new Image() { Source = "centerlogo.png" };

            relativelayout.Children.Add(Logo,
               Constraint.RelativeToParent((parent) => (parent.Bounds.Width - 200.0) / 2.0),
               Constraint.RelativeToParent((parent) => (parent.Bounds.Height - 200.0) / 2.0),
               Constraint.RelativeToParent((parent) => 200.0),
               Constraint.RelativeToParent((parent) => 200.0));

            _liveWebView = new WebView();
            _liveWebView.SetBinding(WebView.SourceProperty, new Binding("Url"));

            relativelayout.Children.Add(_liveWebView,
                                                Constraint.Constant(0),
                                                Constraint.Constant(0),
                                                Constraint.RelativeToParent((p) => p.Bounds.Width),
                                                Constraint.RelativeToParent((p) => p.Bounds.Height)
                                               );

            var footerLabel = new Label()
            {
                BackgroundColor = AppColors.OrigDarkerBlue,
            };

            // A 60-high bar along the bottom edge: on a 640-high page it spans y 580 to 640.
            relativelayout.Children.Add(
                footerLabel,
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

            // The 50 by 50 icon starts 30 left of the footer's midpoint and 5 below the footer's
            // top, so on a 360 by 640 page it covers x 150 to 200 and y 585 to 635.
            relativelayout.Children.Add(
                shareImage,
            Constraint.RelativeToView(footerLabel, (parent, sibling) => { return (sibling.Bounds.Width / 2) - 30; }),
            Constraint.RelativeToParent((parent) => { return parent.Bounds.Height - 55; }),
            Constraint.Constant(50),
            Constraint.Constant(50));

            // Added last, so it is drawn above the web view and footer as a 100 by 100 square
            // centred on the page; a 360-wide page puts it at x 130.
            relativelayout.Children.Add(Progress,
                 Constraint.RelativeToParent((parent) => parent.Bounds.Width / 2 - 50),
                 Constraint.RelativeToParent((parent) => parent.Bounds.Height / 2 - 50),
                 Constraint.Constant(100),
                 Constraint.Constant(100));

            Progress.SetBinding(ActivityIndicator.IsRunningProperty, new Binding("IsBusy"));



           
            this.Content = relativelayout;

          
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Emptying the source in OnDisappearing removed the Url binding: it is set again, so
            // the feed loads when the page shows once more.
            if ((_liveWebView.Source as UrlWebViewSource)?.Url == "")
            {
                _liveWebView.SetBinding(WebView.SourceProperty, new Binding("Url"));
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Only Android empties the source on leaving; on other platforms the loaded page stays
            // in place and OnAppearing finds no empty Url to rebind.
            if (Device.OS == TargetPlatform.Android)
            {
                _liveWebView.Source = "";
            }
        }
      
    }
}
