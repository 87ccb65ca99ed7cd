using System;
using System.Windows.Media;

namespace NORDABEX.UMS.Client.ViewModels.Interfaces
{
    /// <summary>
	/// Defines an interface that can supply notification item information.
	/// </summary>
	public interface INotificationItem
	{
		/// <summary>
		/// Gets the flag that determines if the Image Property has an Image to display.
		/// </summary>
		bool HasImage { get; }

		/// <summary>
		/// Gets the image to display for the item.
		/// </summary>
		ImageSource Image { get; }

		/// <summary>
		/// Gets the title text for the item.
		/// </summary>
		String Title { get; }

		/// <summary>
		/// Gets the content that describes the item.
		/// </summary>
		String Content { get; }
	}
}
