using XLabs.Data;
using Xamarin.Forms;
using CyteTro.Resource;
using HalalCheck.Resources;
using HalalCheck.ViewModels;

// ReSharper disable All
namespace HalalCheck.DataModels
{
	/// <summary>
	/// Each product's status code 0, 1 or 2 sets both its label and its colour; any other code is
	/// shown like 0.
	/// </summary>
	public class HalalItem : BaseViewModel
	{
		#region Private variables

		private bool _makeAnimation;
		private int _halal;
		private Color _halalColor;
		private string _halaltext;

		#endregion

		public bool MakeAnimation{
			get{ 
				return _makeAnimation;
			}

			set{
				_makeAnimation = value;
				NotifyPropertyChanged ("MakeAnimation");
			}
		}

		/// <summary>
		/// Gets or sets the identifier.
		/// </summary>
		/// <value>The identifier.</value>
		public string Id { get; set; }

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>The name.</value>
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets the halal.
		/// </summary>
		/// <value>The halal.</value>
		public int Halal { 
			get{ return _halal;}
			// The label is worked out again on each set; this setter raises no change
			// notification.
			set{ _halal = value;
				_halaltext = GetHalalStatusString (_halal);
			}
		}

		/// <summary>
		/// Gets or sets the color of the halal.
		/// </summary>
		/// <value>The halal.</value>
		public Color HalalColor { 
			get{ 
				// The colour always comes from Halal, so a value stored by the setter is never
				// read back.
				return GetHalalColor(Halal);
			
			}

			set{
				_halalColor = value;
				NotifyPropertyChanged ("HalalColor");
			}
		}

		/// <summary>
		/// Gets or sets the halal text.
		/// </summary>
		/// <value>The halal text.</value>
		public string HalalText
		{
			get { return _halaltext; }
			set
			{
				// A null assignment is ignored and the label text is kept.
				if (value != null)
				{
					_halaltext = value;
				}
			}
		}

		/// <summary>
		/// Gets the halal status string.
		/// </summary>
		/// <returns>The halal status string.</returns>
		/// <param name="status">Status.</param>
		public static string GetHalalStatusString(int status)
		{
			switch (status)
			{
				case 0:
					return HalalStrings.Halal;
				case 1:
					return HalalStrings.Mushbooh;
				case 2:
					return HalalStrings.Haram;
				// Unknown codes fall back to the halal label; GetHalalColor falls back to green to
				// match.
				default:
					return HalalStrings.Halal;
			}
		}

		/// <summary>
		/// Gets or sets the description.
		/// </summary>
		/// <value>The description.</value>
		public string Description { get; set; }

		/// <summary>
		/// Gets the halal color.
		/// </summary>
		/// <returns>The halal color.</returns>
		/// <param name="status">Status.</param>
		public Color GetHalalColor(int status)
		{
			switch (status)
			{
				case 0: return AppColors.Green;
				case 1: return AppColors.DarkGrey;
				case 2: return AppColors.Red;
				default: return AppColors.Green;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="HalalCheck.DataModels.HalalItem"/> checked.
		/// </summary>
		/// <value><c>true</c> if checked; otherwise, <c>false</c>.</value>
		public bool Checked { get; set; }
	}
}
