namespace HalalCheck.ViewModels
{
	public class LiveMadinaViewModel : BaseViewModel
	{
	}
}
