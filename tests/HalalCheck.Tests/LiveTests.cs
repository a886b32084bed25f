/*
 * Runs the live pages. Makkah's page shows the address served locally and keeps it when shown
 * again. With no server it raises an error toast and leaves the web view empty. Madina's page
 * shows an https address without any server.
 */
using System.IO;
using Xunit;

namespace HalalCheck.Tests
{
	public class LiveTests
	{
		[Fact]
		public void MakkahShowsTheAddressTheServerHolds()
		{
			// The expected address comes from the servers' text file, reached by walking up from
			// the test output folder.
			var address = File.ReadAllText("../../../../../stubs/Servers/livemakkah.txt").Trim();
			// Disposing the listener stops the servers when the test ends.
			using (var servers = Boot.Servers(true)) {
				var app = new Boot();
				app.Open("Watch Makkah");
				Assert.Contains("web view: " + address + "\n", app.WaitFor("web view: http"));
				Assert.DoesNotContain("(loading...)", app.Screen);
				app.Phone.Detail.SendDisappearing();
				app.Phone.Detail.SendAppearing();
				Assert.Contains("web view: " + address + "\n", app.Do(""));
				app.Tap("shareicon.png");
				Assert.Contains("share: Watch makkah: " + address, app.Output.ToString());
			}
		}

		[Fact]
		public void MakkahWithNoServerShowsAnError()
		{
			// The app is pointed at a free port with nothing listening, so its request fails.
			Boot.Servers(false);
			var app = new Boot();
			app.Open("Watch Makkah");
			// The load is asynchronous, so the test waits for the toast before checking.
			app.WaitFor("toast Error");
			Assert.Contains("toast Error: Error There is no Internet connection", app.Output.ToString());
			Assert.Contains("web view: \n", app.Screen);
		}

		[Fact]
		public void MadinaShowsItsAddress()
		{
			var app = new Boot();
			Assert.Contains("web view: https://", app.Open("Live Madina"));
			// Left and shown again, the page loads the stream again.
			app.Phone.Detail.SendDisappearing();
			app.Phone.Detail.SendAppearing();
			Assert.Contains("web view: https://", app.Do(""));
			app.Tap("shareicon.png");
			Assert.Contains("share: Live Madina: https://", app.Output.ToString());
		}
	}
}
