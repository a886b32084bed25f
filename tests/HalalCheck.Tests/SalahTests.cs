/*
 * Opens Prayer times with the servers listening and checks the place, the six times and the map
 * centred on 21.4225,39.8262. With no server, only an error toast appears.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace HalalCheck.Tests
{
	public class SalahTests
	{
		[Fact]
		public void ShowsTodaysTimesWhereTheDeviceIs()
		{
			using (Boot.Servers(true)) {
				var app = new Boot();
				app.Open("Prayer times");
				// The map lands last, after the times and the location.
				var page = app.WaitFor("image: https://staticmap");
				Assert.Contains("Makkah, Saudi Arabia\n", page);
				// Dhuhr is held to the noon hour. The other times may have any hour, with
				// two-digit minutes.
				Assert.Matches(new Regex(@"Fajr \d+:\d\d am / Shurooq \d+:\d\d am / Dhuhr 12:\d\d pm / Asr \d+:\d\d pm / Maghrib \d+:\d\d pm / Isha \d+:\d\d pm"), page);
				Assert.Contains("image: https://staticmap.openstreetmap.de/staticmap.php?center=21.4225,39.8262", page);
			}
		}

		[Fact]
		public void WithNoServerShowsAnErrorAndNothingElse()
		{
			Boot.Servers(false);
			var app = new Boot();
			app.Open("Prayer times");
			var page = app.WaitFor("toast Error");
			Assert.Contains("toast Error: Error There is no Internet connection", app.Output.ToString());
			Assert.DoesNotContain("Fajr", page);
			Assert.DoesNotContain("Makkah", page);
		}
	}
}
