using System.Collections.Generic;
using HalalCheck.DataModels;

namespace HalalCheck.ViewModels
{
	public class HalalListViewModel : BaseViewModel
	{
		public List<HalalItem> HalalList { get; set; }
	}
}
