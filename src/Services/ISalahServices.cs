using System.Threading.Tasks;
using HalalCheck.DataModels;

namespace HalalCheck.Services
{
	public interface ISalahServices
	{
		/// <summary>
		/// Where the device is, from its address; throws when it can't be fetched.
		/// </summary>
		Task<DeviceLocation> GetLocation ();

		/// <summary>
		/// Today's prayer times where the device is, or null when they can't be fetched.
		/// </summary>
		Task<SalatData> GetSalatData ();
	}
}
