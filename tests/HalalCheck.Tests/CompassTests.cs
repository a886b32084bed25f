using Xunit;

namespace HalalCheck.Tests
{
	public class CompassTests
	{
		static Boot Open()
		{
			var app = new Boot();
			app.Open("Compass");
			return app;
		}

		[Fact]
		public void GetPosShowsTheGpsPosition()
		{
			var app = Open();
			app.Do("gps 21.4225 39.8262");
			Assert.Contains("Latitude 21.4225, Longitude 39.8262", app.Tap("Get Pos"));
		}

		[Fact]
		public void GetPosWithNoFixShowsError()
		{
			var app = Open();
			Assert.Contains("button: Get Pos\n    Error\n", app.Tap("Get Pos"));
		}
	}
}
