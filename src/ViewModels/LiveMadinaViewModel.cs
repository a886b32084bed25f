using System.Windows.Input;
using Xamarin.Forms;
using HalalCheck.Resources;

namespace HalalCheck.ViewModels
{
	/// <summary>
	/// The Madina live stream page; no service serves its address.
	/// </summary>
	public class LiveMadinaViewModel : BaseViewModel
	{
		public string Url {
			get { return "https://www.youtube.com/@SaudiSunnahTv/live"; }
		}

		public ICommand ShareCommand {
			get { return new Command(() => Share(HalalStrings.LiveMadina, Url)); }
		}
	}
}
