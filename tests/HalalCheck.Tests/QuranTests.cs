/*
 * Opens Read Quran, which loads the bundled page into its web view. Play calls the script's
 * player, and leaving for another section stops the player and then destroys it.
 */
using Xunit;

namespace HalalCheck.Tests
{
	public class QuranTests
	{
		[Fact]
		public void LoadsTheBundledPageAndDrivesItsPlayer()
		{
			var app = new Boot();
			var page = app.Open("Read Quran");
			Assert.StartsWith("== Read Quran ==", page);
			Assert.Contains("web view: loaded QURAN/index.html", page);
			Assert.DoesNotContain("(loading...)", page);
			app.Tap("play.png");
			Assert.Contains("js: gq.player.play()", app.Output.ToString());
			app.Open("E-numbers");
			Assert.Contains("js: gq.player.stop()\njs: gq.player.destroy()", app.Output.ToString());
		}
	}
}
