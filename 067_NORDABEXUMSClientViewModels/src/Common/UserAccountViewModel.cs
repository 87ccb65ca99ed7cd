/*
 * Wraps a UserAccount model for two-way binding and keeps its nested User and Account models in
 * step with child view models. The constructor creates any missing User or Account model and wraps
 * each one, so both wrappers and both model references start out non-null. The User and Account
 * setters swap the wrapper and point the model at the new wrapper's model. On null they put an
 * empty model in its place, so Model's references never become null. UserIDNo, UserID and
 * DisplayName are read through the User wrapper, and equality is decided by UserAccountID.
 */
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Shared.Models;
using System;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
	/// <summary>
	/// Viewmodel for a <see cref="UserAccount"/> supporting bidirectional data tranfer and notifications.
	/// </summary>
	public class UserAccountViewModel : ViewModelBase<UserAccount>, IModelIdentifier<int>, IDisplayName, IEquatable<IModelIdentifier<int>>
	{
		/// <summary>
		/// The Model objects of these wrappers are the ones assigned into this Model. After a null
		/// assignment the wrapper field is null while Model holds a fresh empty object.
		/// </summary>
		private AccountViewModel _Account;
		private UserViewModel _User;

		

		/// <summary>
		/// Unique user account ID
		/// </summary>
		public int UserAccountID { get { return Model.UserAccountID; } }

		/// <summary>
		/// User's Account
		/// </summary>
		public AccountViewModel Account
		{
			get
			{
				return _Account;
			}
			set
			{
				if (_Account == value) return;

				_Account = value;

				if (value != null) Model.Account = value.Model;
				else Model.Account = new Shared.Models.Account();

				OnPropertyChanged(() => Account);
			}
		}

		/// <summary>
		/// UserViewModel
		/// </summary>
		public UserViewModel User
		{
			get
			{
				return _User;
			}
			set
			{
				if (_User == value) return;

				_User = value;

				if (value != null) Model.User = value.Model;
				else Model.User = new Shared.Models.User();

				OnPropertyChanged(() => User);
				// UserIDNo and UserID are computed from User, so their bindings are told to
				// refresh as well.
				OnPropertyChanged(() => UserIDNo);
				OnPropertyChanged(() => UserID);
			}
		}
		

		/// <summary>
		/// With no User wrapper these return 0 and the empty string instead of throwing.
		/// </summary>
		public int UserIDNo { get { UserViewModel user = User; return user == null ? 0 : user.UserIDNo; } }
		public string UserID { get { UserViewModel user = User; return user == null ? string.Empty : user.UserID; } }

		public UserAccountViewModel(UserAccount model) : base(model)
		{
			if (Model.User == null) Model.User = new Shared.Models.User();
			if (Model.Account == null) Model.Account = new Shared.Models.Account();

			_User = new UserViewModel(Model.User);
			_Account = new AccountViewModel(Model.Account);
		}

		#region IModelIdentifier implementation

		public int ModelID { get { return UserAccountID; } }
		public string DisplayName { get { return UserID; } }

		/// <summary>
		/// Any IModelIdentifier&lt;int&gt; with the same ModelID counts as equal, whatever its
		/// concrete type; null never does.
		/// </summary>
		public bool Equals(IModelIdentifier<int> other)
		{
			if (other == null) return false;
			return this.UserAccountID == other.ModelID;
		}
		#endregion
	}
}
