// Stand-in for the outside servers the app's services call, on HTTP at 127.0.0.1 (port from the
// first argument). It serves the files kept beside this source file, as a file server does:
//   GET /livemakkah.txt   the Makkah live stream page address (LiveMakkahService)
// and the two services SalahServices calls, for the requesting client's address, looked up in the
// table locations.tsv kept beside this file:
//   GET /get_json.php     the IP-location service: country_name, country_code, city, ip
//   GET /daily.json       the daily prayer-times service: today's times there, and a map image
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace Servers
{
	public static class Servers
	{
		/// <summary>
		/// The folder of this source file, where the served files are kept.
		/// </summary>
		static string Folder([CallerFilePath] string path = "") => Path.GetDirectoryName(path);

		public static void Main(string[] args)
		{
			Start(int.Parse(args[0]));
			Console.Error.WriteLine("servers: listening on http://127.0.0.1:" + args[0] + "/");
			Thread.Sleep(Timeout.Infinite);
		}

		/// <summary>
		/// Listens on 127.0.0.1 at the port and answers each request on the thread pool.
		/// </summary>
		public static HttpListener Start(int port)
		{
			var listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			new Thread(() => {
				while (listener.IsListening) {
					try {
						var context = listener.GetContext();
						ThreadPool.QueueUserWorkItem(_ => Answer(context));
					} catch (HttpListenerException) {
						return;
					} catch (ObjectDisposedException) {
						return;
					}
				}
			}) { IsBackground = true }.Start();
			return listener;
		}

		/// <summary>
		/// The row of locations.tsv whose range holds the address, or null.
		/// </summary>
		static string[] Locate(IPAddress address)
		{
			var value = Number(address);
			foreach (var line in File.ReadAllLines(Path.Combine(Folder(), "locations.tsv")).Where(l => !l.StartsWith("#"))) {
				var row = line.Split('\t');
				var range = row[0].Split('/');
				var bits = int.Parse(range[1]);
				var mask = bits == 0 ? 0 : uint.MaxValue << (32 - bits);
				if ((value & mask) == (Number(IPAddress.Parse(range[0])) & mask))
					return row;
			}
			return null;
		}

		/// <summary>
		/// An IPv4 address as one number, its first byte highest.
		/// </summary>
		static uint Number(IPAddress address)
		{
			var bytes = address.GetAddressBytes();
			return (uint)(bytes[0] << 24 | bytes[1] << 16 | bytes[2] << 8 | bytes[3]);
		}

		static void Answer(HttpListenerContext context)
		{
			var status = 200;
			string body;
			switch (context.Request.Url.AbsolutePath) {
			case "/livemakkah.txt":
				body = File.ReadAllText(Path.Combine(Folder(), "livemakkah.txt"));
				break;
			case "/get_json.php":
			case "/daily.json":
				var address = context.Request.RemoteEndPoint.Address.MapToIPv4();
				var place = Locate(address);
				if (place == null)
					goto default;
				double latitude = double.Parse(place[4]), longitude = double.Parse(place[5]), utcOffset = double.Parse(place[6]);
				var today = DateTime.UtcNow.AddHours(utcOffset).Date;
				body = context.Request.Url.AbsolutePath == "/get_json.php"
					? JsonSerializer.Serialize(new Dictionary<string, string> { { "country_name", place[2] }, { "country_code", place[3] }, { "city", place[1] }, { "ip", address.ToString() } })
					: JsonSerializer.Serialize(new Dictionary<string, object> {
						{ "items", new[] { PrayerTimes.For(today, latitude, longitude, utcOffset) } },
						{ "map_image", "https://staticmap.openstreetmap.de/staticmap.php?center=" + place[4] + "," + place[5] + "&zoom=13&size=400x300" }
					});
				break;
			default:
				status = 404;
				body = "Not found";
				break;
			}
			var bytes = Encoding.UTF8.GetBytes(body);
			context.Response.StatusCode = status;
			context.Response.ContentType = "text/plain; charset=utf-8";
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
	}
}
