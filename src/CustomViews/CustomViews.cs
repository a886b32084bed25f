using Xamarin.Forms;
using XLabs.Forms.Controls;
using CyteTro.Resource;

namespace HalalCheck.CustomViews
{
	/// <summary>
	/// The white search and name entries.
	/// </summary>
	public class WhiteEntry : ExtendedEntry
	{
	}

	/// <summary>
	/// The web view that hosts the bundled Quran page and talks to its script.
	/// </summary>
	public class CustomWebView : HybridWebView
	{
	}

	public static class AppViews
	{
		/// <summary>
		/// A white panel with rounded corners, laid under a page's content.
		/// </summary>
		public static Xamarin.Forms.View WhiteRounded ()
		{
			return new Frame { BackgroundColor = AppColors.White, CornerRadius = 10, HasShadow = false };
		}
	}
}
