// Stand-in for the Plugin.Toasts package: only the members src/ calls. The phone stand-in
// (stubs/Device) implements IToastNotificator and prints each toast.
using System;
using System.Threading.Tasks;

namespace Plugin.Toasts
{
	public enum ToastNotificationType
	{
		Info,
		Success,
		Warning,
		Error
	}

	/// <summary>
	/// Shows a toast; the task answers whether the user tapped it.
	/// </summary>
	public interface IToastNotificator
	{
		Task<bool> Notify(ToastNotificationType type, string title, string description, TimeSpan duration);
	}
}
