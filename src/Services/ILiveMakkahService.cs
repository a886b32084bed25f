using System.Threading.Tasks;

namespace HalalCheck.Services
{
	public interface ILiveMakkahService
	{
		/// <summary>
		/// The address of the Makkah live stream page, or null when it can't be fetched.
		/// </summary>
		Task<string> GetLiveMakkahUrl ();
	}
}
