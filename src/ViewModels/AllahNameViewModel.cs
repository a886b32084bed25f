namespace HalalCheck.ViewModels
{
	public class AllahNameViewModel : BaseViewModel
	{
		public AllahNameItem SelectedItem { get; set; }
	}
}
