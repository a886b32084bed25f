namespace HalalCheck.Utils
{
	/// <summary>
	/// The device's share sheet; each platform registers one through DependencyService.
	/// </summary>
	public interface IShareService
	{
		void Share(string title, string text);
	}
}
