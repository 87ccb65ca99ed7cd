using System;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
	/// <summary>
	/// Viewmodel for UMS login credentials supporting notifications for bidirectional data tranfer and notifications
	/// </summary>
	public class UMSLoginCredentialsViewModel : ViewModelBase
	{
		/// <summary>
		/// Both fields start null; setting a property to the value it already holds raises neither
		/// the property notification nor the matching changed event.
		/// </summary>
		private string _UserName;
		/// <summary>
		/// Kept as plain text so it can be bound; the setter notifies both the UI and any
		/// PasswordChanged subscriber on each real change.
		/// </summary>
		private string _Password;

		/// <summary>
		/// Username
		/// </summary>
		public string UserName { get { return _UserName; } set { if (_UserName == value) return; _UserName = value; this.OnPropertyChanged(() => UserName); Events.RaiseEvent(this, UserNameChanged); } }

		/// <summary>
		/// Password
		/// </summary>
		public string Password { get { return _Password; } set { if (_Password == value) return; _Password = value; this.OnPropertyChanged(() => Password); Events.RaiseEvent(this, PasswordChanged); } }

		/// <summary>
		/// Occurs when the <see cref="UserName"/> value changed
		/// </summary>
		public event EventHandler UserNameChanged;

		/// <summary>
		/// Occurs when the <see cref="Password"/> value changed
		/// </summary>
		public event EventHandler PasswordChanged;
	}
}
