using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using Plugin.Toasts;
using HalalCheck.DataModels;
using HalalCheck.Resources;
using HalalCheck.View;

namespace HalalCheck.ViewModels
{
	/// <summary>
	/// A product and the E-numbers ticked for it; the list and its search are the E-numbers
	/// list's. A row's tick is its item's Checked, so ticks stay when the search changes.
	/// </summary>
	public class ChecknShareViewModel : HalalListViewModel
	{
		string _productName;

		public string ProductName {
			get { return _productName; }
			set {
				_productName = value;
				NotifyPropertyChanged("ProductName");
			}
		}

		/// <summary>
		/// The worst status among the ticked items: haram over mushbooh over halal.
		/// </summary>
		HalalItem WorstTicked {
			get { return _allItems.Where(item => item.Checked).OrderByDescending(item => item.Halal).FirstOrDefault() ?? new HalalItem(); }
		}

		/// <summary>
		/// The colour of the worst ticked status; the halal colour while none is ticked.
		/// </summary>
		public Color HalalStatusColor {
			get { return WorstTicked.HalalColor; }
		}

		public ICommand ShareCommand {
			get {
				return new Command(() => {
					if (string.IsNullOrEmpty(ProductName)) {
						BasePage.ShowToast(ToastNotificationType.Error, HalalStrings.Error, HalalStrings.ProductName);
						return;
					}
					var ticked = string.Join(", ", _allItems.Where(item => item.Checked).Select(item => item.Id));
					Share(HalalStrings.ShareProduct, HalalStrings.Product + ": " + ProductName + "\n" + HalalStrings.Status + ": " + WorstTicked.HalalText
						+ "\n" + HalalStrings.Contains + ": " + ticked + "\n" + HalalStrings.CheckShareTitle);
				});
			}
		}
	}
}
