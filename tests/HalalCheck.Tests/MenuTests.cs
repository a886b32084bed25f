/*
 * Checks navigation. The app opens on E-numbers, and the menu holds eight rows and closes once one
 * is chosen. Offline, the online sections refuse with a warning and the current page stays.
 * RootNav sets or swaps the single root page of its navigation and keeps its title.
 */
using System.Threading.Tasks;
using CyteTro.Utils;
using Xamarin.Forms;
using Xunit;

namespace HalalCheck.Tests
{
	public class MenuTests
	{
		[Fact]
		public void StartsOnENumbersAndTheMenuOpensASection()
		{
			var app = new Boot();
			Assert.StartsWith("== E-numbers ==", app.Screen);
			var menu = app.Do("menu");
			// The menu screen has two lines besides its eight rows.
			Assert.Equal(8, menu.Split('\n').Length - 2);
			Assert.Contains("Compass", menu);
			var compass = app.Tap("Compass");
			Assert.Contains("button: Get Pos", compass);
			// The master page must be hidden again once a row is chosen.
			Assert.False(app.Phone.App.MainPage is MasterDetailPage root && root.IsPresented);
		}

		[Fact]
		public void OfflineRefusesOnlineSectionsWithAWarning()
		{
			var app = new Boot();
			app.Do("offline");
			app.Open("Watch Makkah");
			Assert.Contains("toast Warning: Watch Makkah There is no Internet connection", app.Output.ToString());
			Assert.IsType<View.HalalListPage>(app.Phone.Detail);
			app.Do("online");
			// The refusal leaves the menu on screen, so the row is tapped again without reopening
			// it.
			app.Tap("Watch Makkah");
			Assert.IsType<View.LiveMakkahPage>(app.Phone.Detail);
		}

		[Fact]
		public async Task RootNavSetsAndSwapsItsRoot()
		{
			// Booting sets up the static platform services the pages need.
			new Boot();
			var first = new ContentPage();
			var nav = new RootNav(first, "First");
			Assert.Equal("First", nav.RootTitle);
			Assert.Same(first, nav.Root.Children[0]);

			var second = new ContentPage();
			await nav.SwapRoot(second, "Second");
			Assert.Equal(new Page[] { second }, nav.Root.Children);
			Assert.Equal("Second", nav.RootTitle);

			// A null title is ignored and the previous title stays.
			nav.RootTitle = null;
			Assert.Equal("Second", nav.RootTitle);

			// The generic overload builds a new page of that type in place of the current root.
			await nav.SwapRoot<ContentPage>();
			Assert.Single(nav.Root.Children);
			Assert.NotSame(second, nav.Root.Children[0]);

			var third = new ContentPage();
			await nav.SetRoot(third, "Third");
			Assert.Equal(new Page[] { third }, nav.Root.Children);
			Assert.Same(third, nav.Root.CurrentPage);
			Assert.Equal("Third", nav.RootTitle);
		}
	}
}
