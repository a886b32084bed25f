using HalalCheck.DataModels;

namespace HalalCheck.ViewModels
{
	public class HalalItemViewModel : BaseViewModel
	{
		public HalalItem SelectedHalalItem { get; set; }
	}
}
