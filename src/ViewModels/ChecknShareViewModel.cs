namespace HalalCheck.ViewModels
{
	public class ChecknShareViewModel : BaseViewModel
	{
	}
}
