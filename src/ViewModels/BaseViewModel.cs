using Xamarin.Forms;
using XLabs.Forms.Mvvm;
using HalalCheck.Utils;

namespace HalalCheck.ViewModels
{
	/// <summary>
	/// Base of the app's view models and of the items they list.
	/// </summary>
	public class BaseViewModel : ViewModel
	{
		/// <summary>
		/// Hands the text to the device's share sheet under the given title.
		/// </summary>
		protected static void Share(string title, string text)
		{
			DependencyService.Get<IShareService>().Share(title, text);
		}
	}
}
