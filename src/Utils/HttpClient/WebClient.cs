using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace HalalCheck.Utils.HttpClient
{
	/// <summary>
	/// The one HTTP client the services share. When the environment variable HALALCHECK_SERVER
	/// holds an address (e.g. http://127.0.0.1:5080), every request goes to that server instead,
	/// with the same path and query.
	/// </summary>
	public static class WebClient
	{
		static readonly System.Net.Http.HttpClient client = new System.Net.Http.HttpClient(new ServerSetting(new HttpClientHandler()));

		public static System.Net.Http.HttpClient GetClient()
		{
			return client;
		}

		class ServerSetting : DelegatingHandler
		{
			public ServerSetting(HttpMessageHandler inner) : base(inner)
			{
			}

			protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
			{
				var server = Environment.GetEnvironmentVariable("HALALCHECK_SERVER");
				if (!string.IsNullOrEmpty(server))
					request.RequestUri = new Uri(new Uri(server), request.RequestUri.PathAndQuery);
				return base.SendAsync(request, cancellationToken);
			}
		}
	}
}
