namespace HalalCheck.ViewModels
{
	public class AllahNamesViewModel : BaseViewModel
	{
	}
}
