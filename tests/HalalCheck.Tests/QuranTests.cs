using Xunit;

namespace HalalCheck.Tests
{
	public class QuranTests
	{
		[Fact]
		public void LoadsTheBundledPageAndDrivesItsPlayer()
		{
			var app = new Boot();
			app.Do("menu");
			var page = app.Tap("Read Quran");
			Assert.StartsWith("== Read Quran ==", page);
			Assert.Contains("web view: loaded QURAN/index.html", page);
			Assert.DoesNotContain("(loading...)", page);
			app.Tap("play.png");
			Assert.Contains("js: gq.player.play()", app.Output.ToString());
			app.Do("menu");
			app.Tap("E-numbers");
			Assert.Contains("js: gq.player.stop()\njs: gq.player.destroy()", app.Output.ToString());
		}
	}
}
