/*
 * Plain fields that SalahServices.GetLocation fills by deserializing JSON.
 */
namespace HalalCheck.DataModels
{
	public class DeviceLocation
	{
		public string country_name;
		public string country_code;
		public string city;
		public string ip;
	}
}
