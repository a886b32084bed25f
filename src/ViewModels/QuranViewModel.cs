/*
 * Adds only a share command, sharing the Quran title and its listen-line string.
 */
using System.Windows.Input;
using Xamarin.Forms;
using HalalCheck.Resources;

namespace HalalCheck.ViewModels
{
	public class QuranViewModel : BaseViewModel
	{
		public ICommand ShareCommand { get; } = new Command(() => Share(HalalStrings.Quran, HalalStrings.Quran + "\n" + HalalStrings.ListenQuran));
	}
}
