/*
 * Drives the Share Product page. Ticking additives sets the status colour to the worst status
 * ticked. Sharing needs a product name and reports that worst status together with the ticked ids.
 */
using System.Linq;
using HalalCheck.ViewModels;
using Xamarin.Forms;
using Xunit;

namespace HalalCheck.Tests
{
	public class CheckShareTests
	{
		[Fact]
		public void TickTwoItemsSeeTheWorstStatusAndShare()
		{
			var app = new Boot("Share Product");
			app.Type("Type", "Cola");
			app.Type("Search", "471");
			var ticked = app.Tap("E471");
			Assert.Contains("toast Info: E471 Added", app.Output.ToString());
			// Ticking E471, a Mushbooh item, turns the colour shown above the name entry grey.
			Assert.Contains("#878787\n[1]   entry: Cola", ticked);
			// The search entry now shows 471, so its line is found by that text and retyped as
			// 120.
			app.Type("471", "120");
			Assert.Contains("#F84B3E\n[1]   entry: Cola", app.Tap("E120"));
			app.Tap("shareicon.png");
			Assert.Contains("share: Share Product: Product: Cola / Status: Haram / Contains: E120, E471 / I checked this product", app.Output.ToString());
		}

		[Fact]
		public void AnEmptyNameIsRefusedAndTheColourFollowsTheWorstTick()
		{
			var app = new Boot("Share Product");
			// The detail page's binding context is the view model, so ticks are set here through
			// Checked without tapping.
			var model = (ChecknShareViewModel)app.Phone.Detail.BindingContext;
			Assert.Equal(Color.FromHex("#1DAC67"), model.HalalStatusColor);
			model.HalalList.First(i => i.Id == "E471").Checked = true;
			Assert.Equal(Color.FromHex("#878787"), model.HalalStatusColor);
			// E904 turns the colour red, so the worst tick decides over the grey E471.
			model.HalalList.First(i => i.Id == "E904").Checked = true;
			Assert.Equal(Color.FromHex("#F84B3E"), model.HalalStatusColor);

			app.Tap("shareicon.png");
			Assert.Contains("toast Error: Error Enter product name", app.Output.ToString());
			Assert.DoesNotContain("share:", app.Output.ToString());
		}
	}
}
