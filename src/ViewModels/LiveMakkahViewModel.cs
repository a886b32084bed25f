namespace HalalCheck.ViewModels
{
	public class LiveMakkahViewModel : BaseViewModel
	{
	}
}
