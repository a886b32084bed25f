namespace HalalCheck.ViewModels
{
	public class QuranViewModel : BaseViewModel
	{
	}
}
