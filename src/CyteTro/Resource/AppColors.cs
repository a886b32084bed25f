/*
 * Holds the app's palette as static Color fields, most built from hex strings. Pages such as
 * AllahNamesPage and AllahNamePage read them for text and background colors.
 */
using Xamarin.Forms;

namespace CyteTro.Resource {
	public class AppColors {
		/// <summary>
		/// All members are static, so creating an instance has no effect on the colors.
		/// </summary>
		public AppColors() {
		}
		/// <summary>
		/// These are mutable static fields, set once when the class is first used. Assigning one
		/// changes the color for every later reader.
		/// </summary>
		public static Color Turkish = Color.FromHex("#448F7E");
		public static Color DarkGrey = Color.FromHex ("#878787");
		public static Color DarkestGrey = Color.FromHex ("#353535");
		public static Color LightGrey = Color.FromHex ("#D3D3D3");
		public static Color LighterGrey = Color.FromHex ("#FAFAFA");
		public static Color Grey = Color.FromHex ("#BABABA");
		/// <summary>
		/// Uses the built-in Color.White rather than a hex string.
		/// </summary>
		public static Color White = Color.White;
		public static Color Black = Color.FromHex ("#0D0D0D");
		public static Color LightBeige = Color.FromHex ("#F5E9BB");
		public static Color LighterBeige = Color.FromHex ("#F9F4DD");
		public static Color Red = Color.FromHex ("#F84B3E");
		public static Color Green = Color.FromHex ("#1DAC67");
		public static Color MosqueGreen = Color.FromHex ("#8FA58B");
		public static Color OrigHalalBlue = Color.FromHex ("#5376AD");
		public static Color OrigDarkBlue = Color.FromHex ("#2A345E");
		public static Color OrigDarkerBlue = Color.FromHex ("#202A54");
		public static Color OrigBlue = Color.FromHex ("#343E68");
		/// <summary>
		/// Color.FromHex accepts mixed-case hex digits, as here.
		/// </summary>
		public static Color OrigLightGreen = Color.FromHex ("#bbfbbC");
	}
}
