/*
 * Downloads a remote text resource and returns its body as a string. It returns null when the
 * request, the status check or the read fails, and those failures are reported to Insights rather
 * than thrown.
 */
using System;
using System.Threading.Tasks;
using HalalCheck.Utils.HttpClient;
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin;

namespace HalalCheck.Services
{
	public class LiveMakkahService : ILiveMakkahService
	{
		/// <summary>
		/// Gets the live makkah URL.
		/// </summary>
		/// <returns>The live makkah URL.</returns>
		public async Task<string> GetLiveMakkahUrl ()
		{
			string resultJSON = null;

			try {
				HttpResponseMessage resultHttp = await WebClient.GetClient ().GetAsync ("https://files.example/livemakkah.txt");

				// A non-success status throws here and lands in the catch.
				resultHttp.EnsureSuccessStatusCode ();

				resultJSON = await resultHttp.Content.ReadAsStringAsync ();

			} catch (Exception e) {
				Insights.Report (e);
			}

			// Still null if any step threw.
			return resultJSON;
		}
	}
}
