/*
 * Lays out the prayer times page as a location label, a block of generated times and a round map
 * image, stacked top to bottom over a rounded white background. Each element is bound to the view
 * model: Salat.location, SalatGenerated and Salat.map_image.
 */
using Xamarin.Forms;
using HalalCheck.CustomViews;
using HalalCheck.ViewModels;
using CyteTro.Resource;

namespace HalalCheck.View
{
	public class SalahPage : BasePage 
	{
		public SalahPage ()
		{
			Title = HalalCheck.Resources.HalalStrings.Salah;


			var layout = new RelativeLayout() {
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand, 
			};

			layout.Children.Add (new Image {
				Source = "centerlogo.png"
			},Constraint.RelativeToParent ((p) => {
				// Centers a 200x200 logo, for example at X = (400 - 200) / 2 = 100 in a 400-wide
				// layout. The rounded background added next draws above it.
				return (p.Bounds.Width - 200) / 2;
			}),Constraint.RelativeToParent((p)=>{
				return (p.Bounds.Height - 200)/2;
			}),Constraint.RelativeToParent ((p) => {
				return 200;
			}),Constraint.RelativeToParent ((p) => {
				return 200;
			}));

			var background = AppViews.WhiteRounded ();
			// The background is inset by 5 on every side, so a 400x600 layout gives a 390x590
			// background.
			layout.Children.Add (background, Constraint.Constant (5), Constraint.Constant (5), Constraint.RelativeToParent ((p) => {
				return p.Bounds.Width-10;
			}), Constraint.RelativeToParent ((p) => {
				return p.Bounds.Height-10;
			}));

			var laloc = new Label {
				TextColor = AppColors.OrigDarkBlue,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				FontSize = Device.GetNamedSize(NamedSize.Small,typeof(Label))
			};

			laloc.SetBinding (Label.TextProperty, new Binding ("Salat.location"));

			layout.Children.Add (laloc,Constraint.Constant(10),Constraint.Constant(10),Constraint.RelativeToParent ((p) => {
				return p.Bounds.Width-20;
			}),Constraint.Constant(20));

			var lasalat = new Label {
				TextColor = AppColors.OrigDarkBlue,
				HorizontalTextAlignment = TextAlignment.Start,
				VerticalTextAlignment = TextAlignment.Center,
				FontSize = Device.GetNamedSize (NamedSize.Small, typeof(Label))
			};

			lasalat.SetBinding (Label.TextProperty, "SalatGenerated");

			// The times label starts at the location label's bottom (10 + 20 = 30). It has a fixed
			// height of 200, because its height lambda ignores laloc.
			layout.Children.Add (lasalat, Constraint.Constant (20), Constraint.RelativeToView (laloc, (p, s) => {
				return s.Bounds.Bottom;
			}), Constraint.RelativeToParent ((p) => {
				return p.Bounds.Width-20;
			}), Constraint.RelativeToView (laloc, (p, s) => {
				return 200;
			}));

			var image = new XLabs.Forms.Controls.CircleImage {
				Aspect = Aspect.AspectFit
			};

			image.SetBinding (Xamarin.Forms.Image.SourceProperty, new Binding ("Salat.map_image"));

			layout.Children.Add (image, Constraint.Constant(10),Constraint.RelativeToView (lasalat, (p, s) => {
				return s.Bounds.Bottom;
			}),Constraint.RelativeToParent((p)=>{
				return p.Bounds.Width - 20;
			}),Constraint.RelativeToView(lasalat,(p,s)=>{
				// The map fills the space down to 10 units above the layout's bottom. If the times
				// label ends at 230 in a 600-high layout, the height is 600 - 230 - 10 = 360.
				return p.Bounds.Height - (s.Bounds.Bottom) -10;
			}));

			var sqback = new Image {
				Aspect = Aspect.AspectFit,
				Source = "salah.png"
			};

			Content = layout;
		}
	}
}
