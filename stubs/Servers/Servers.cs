// Stand-in for the outside servers the app's services call, on HTTP at 127.0.0.1 (port from the
// first argument). It serves the files kept beside this source file, as a file server does:
//   GET /livemakkah.txt   the Makkah live stream page address (LiveMakkahService)
using System;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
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

		static void Answer(HttpListenerContext context)
		{
			var status = 200;
			string body;
			switch (context.Request.Url.AbsolutePath) {
			case "/livemakkah.txt":
				body = File.ReadAllText(Path.Combine(Folder(), "livemakkah.txt"));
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
