namespace HalalCheck.ViewModels
{
	public class SalahViewModel : BaseViewModel
	{
	}
}
