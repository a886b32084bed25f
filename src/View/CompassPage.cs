/*
 * Builds a page with a button bound to the view model's GetPos command and a label bound to
 * PositionOutput placed just below it, so the position lookup and its text come from the binding
 * context.
 */
using Xamarin.Forms;
using HalalCheck.ViewModels;
using HalalCheck.CustomViews;
using CyteTro.Resource;
using HalalCheck.DataModels;

namespace HalalCheck.View
{
	public class CompassPage : BasePage
	{
		public CompassPage ()
		{
			var layout = new RelativeLayout ();

			var btn = new Button {
				BackgroundColor = AppColors.OrigDarkBlue,
				TextColor = AppColors.White,
				Text = "Get Pos"
			};

			// The width is the parent width minus 20, which leaves a 10-unit margin on each side.
			// For example, a 360-wide parent gives a 340-wide button.
			layout.Children.Add (btn, Constraint.Constant (10), Constraint.Constant (10),Constraint.RelativeToParent((p)=>{
				return p.Bounds.Width - 20;	
			}),Constraint.Constant(50));

			btn.SetBinding (Button.CommandProperty, new Binding ("GetPos"));

			var la = new Label();

			layout.Children.Add (la, Constraint.Constant (10), Constraint.RelativeToView(btn,(p,s)=>{
				return s.Bounds.Bottom + 10;
			}));

			la.SetBinding (Label.TextProperty, "PositionOutput");
				

			Content = layout;
		}
	}
}
