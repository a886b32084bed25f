/*
 * Works the E-numbers list the app starts on. A search filters the rows, and an item opens a
 * detail page that shares once per tap. Clearing the search restores every row, and each status
 * code maps to a text and a colour.
 */
using HalalCheck.DataModels;
using System.Linq;
using Xunit;

namespace HalalCheck.Tests
{
	public class ENumbersTests
	{
		[Fact]
		public void SearchOpenAndShareAnItem()
		{
			var app = new Boot();
			Assert.Contains("Mushbooh | E471 |", app.Screen);
			var found = app.Type("Search", "120");
			Assert.Single(found.Split('\n'), l => l.Contains("row: "));
			Assert.Contains("#F84B3E | Haram | E120 | Cochineal, carmine", found);
			// An empty label matches the first entry, which is the search box, and zzz leaves no
			// rows.
			Assert.DoesNotContain("row: ", app.Type("", "zzz"));
			app.Type("", "gelatine");
			var item = app.Tap("E441");
			Assert.StartsWith("== Gelatine ==", item);
			Assert.Contains("#F84B3E\n    Haram\n    E441\n    Gelatine\n", item);
			// Shown again, the page still shares once a tap.
			app.Phone.Detail.SendDisappearing();
			app.Phone.Detail.SendAppearing();
			app.Tap("sharedark.png");
			Assert.Single(app.Output.ToString().Split('\n'), l => l.StartsWith("share: Share Product: E441 Gelatine / Haram / "));
			app.Do("back");
			app.Tap("button: X");
			// Clearing the search with X brings back the full list of 142 rows.
			Assert.Equal(142, app.Screen.Split('\n').Count(l => l.Contains("row: ")));
		}

		/// <summary>
		/// Code 7 is outside 0 to 2 and still reads as Halal, with the Halal colour.
		/// </summary>
		[Theory]
		[InlineData(0, "Halal", "#1DAC67")]
		[InlineData(1, "Mushbooh", "#878787")]
		[InlineData(2, "Haram", "#F84B3E")]
		[InlineData(7, "Halal", "#1DAC67")]
		public void StatusCodeGivesTextAndColour(int code, string text, string colour)
		{
			// Booting first sets up the phone's static services and registries before the item is
			// built.
			new Boot();
			var item = new HalalItem { Halal = code };
			Assert.Equal(text, item.HalalText);
			Assert.Equal(text, HalalItem.GetHalalStatusString(code));
			Assert.Equal(Xamarin.Forms.Color.FromHex(colour), item.HalalColor);
		}
	}
}
