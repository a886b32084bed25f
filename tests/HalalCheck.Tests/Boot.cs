using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

// Device.PlatformServices and the registries are static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HalalCheck.Tests
{
	/// <summary>
	/// The real App booted on the phone stand-in, driven by its typed commands.
	/// </summary>
	public class Boot
	{
		public readonly StringWriter Output = new StringWriter();
		public readonly Phone.Phone Phone;
		public string Screen;

		public Boot()
		{
			Phone = global::Phone.Phone.Setup(Output);
			Screen = Phone.Screen();
		}

		/// <summary>
		/// Boots the app and opens the side menu's row whose line holds the text.
		/// </summary>
		public Boot(string row) : this()
		{
			Open(row);
		}

		public string Do(string command)
		{
			Phone.Command(command);
			return Screen = Phone.Screen();
		}

		/// <summary>
		/// Taps the first numbered element whose line holds the text.
		/// </summary>
		public string Tap(string text)
		{
			var line = Screen.Split('\n').First(l => l.StartsWith("[") && l.Contains(text));
			return Do(line.Substring(1, line.IndexOf(']') - 1));
		}

		/// <summary>
		/// Opens the side menu's row whose line holds the text.
		/// </summary>
		public string Open(string row)
		{
			Do("menu");
			return Tap(row);
		}

		/// <summary>
		/// Types the text into the first entry whose line holds the label.
		/// </summary>
		public string Type(string label, string text)
		{
			var line = Screen.Split('\n').First(l => l.StartsWith("[") && l.Contains("entry: ") && l.Contains(label));
			return Do(line.Substring(1, line.IndexOf(']') - 1) + " " + text);
		}

		/// <summary>
		/// Points the app at a free loopback port, with the server stand-ins listening there when
		/// asked; the caller stops them.
		/// </summary>
		public static HttpListener Servers(bool listening)
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			var port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			Environment.SetEnvironmentVariable("HALALCHECK_SERVER", "http://127.0.0.1:" + port);
			return listening ? global::Servers.Servers.Start(port) : null;
		}

		/// <summary>
		/// Reprints the screen until it holds the text, as async loads land later; a busy machine
		/// gets up to 30 s.
		/// </summary>
		public string WaitFor(string text)
		{
			for (int i = 0; i < 600 && !(Screen + Output).Contains(text); i++) {
				Thread.Sleep(50);
				Screen = Phone.Screen();
			}
			return Screen;
		}
	}
}
