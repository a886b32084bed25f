/*
 * Get Pos prints the position given by the phone's gps command, or Error under the button when no
 * fix was set.
 */
using Xunit;

namespace HalalCheck.Tests
{
	public class CompassTests
	{
		[Fact]
		public void GetPosShowsTheGpsPosition()
		{
			var app = new Boot("Compass");
			app.Do("gps 21.4225 39.8262");
			Assert.Contains("Latitude 21.4225, Longitude 39.8262", app.Tap("Get Pos"));
		}

		[Fact]
		public void GetPosWithNoFixShowsError()
		{
			var app = new Boot("Compass");
			Assert.Contains("button: Get Pos\n    Error\n", app.Tap("Get Pos"));
		}
	}
}
