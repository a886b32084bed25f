/*
 * Fetches a location record and SalatData from two web endpoints and deserializes each JSON body
 * into its model. The two methods handle failure differently: GetLocation lets every error reach
 * its caller, while GetSalatData reports errors to Insights and returns null.
 */
using HalalCheck.Utils.HttpClient;
using System.Threading.Tasks;
using System.Net.Http;
using HalalCheck.DataModels;
using Newtonsoft.Json;
using Xamarin;

namespace HalalCheck.Services
{
	public class SalahServices : ISalahServices
	{
		/// <summary>
		/// Gets the location.
		/// </summary>
		/// <returns>The location.</returns>
		public async Task<DeviceLocation> GetLocation ()
		{
			HttpResponseMessage resultHttp = await WebClient.GetClient ().GetAsync ("http://api.hostip.info/get_json.php?method=5");

			// There is no try block in this method, so a non-success status throws straight to the
			// caller.
			resultHttp.EnsureSuccessStatusCode ();

			string resultJSON = await resultHttp.Content.ReadAsStringAsync ();
			
			// Json.NET maps the JSON keys onto DeviceLocation's public fields and by default
			// ignores keys that have no matching field.
			var location = (DeviceLocation)JsonConvert.DeserializeObject (resultJSON, typeof(DeviceLocation));

			return location;
		}

		/// <summary>
		/// Gets the salat data.
		/// </summary>
		/// <returns>The salat data.</returns>
		public async Task<SalatData> GetSalatData ()
		{

			SalatData salatData = null;

			try {
				HttpResponseMessage resultHttp = await WebClient.GetClient ().GetAsync ("http://muslimsalat.com/daily.json?key=YOUR_API_KEY");

				resultHttp.EnsureSuccessStatusCode ();

				string resultJSON = await resultHttp.Content.ReadAsStringAsync ();

				salatData = (SalatData)JsonConvert.DeserializeObject (resultJSON, typeof(SalatData));

			} catch (System.Exception e) {
				Insights.Report (e);
			}

			// Null if any step threw.
			return salatData;
		}
	}
}
