/*
 * Wraps a UserRole model for binding. It exposes the role's identifiers and its editable CompanyID
 * and PropertyID, and links the nested User model to a UserViewModel. The constructor makes sure
 * both User and UserAltered exist and wraps User. The User setter keeps Model.User non-null by
 * putting an empty User in its place on null. Every notification that passes through the
 * OnPropertyChanged(string) override first writes AccessManager.UserIDNo into
 * Model.UserAltered.UserIDNo.
 */
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.Admin;
using System;
using System.Linq.Expressions;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
	/// <summary>
	/// Viewmodel for a <see cref="UserRole"/> supporting bidirectional data tranfer and notifications.
	/// </summary>
	public class UserRoleViewModel : ViewModelBase<UserRole>, IModelIdentifier<int>, IDisplayName, IEquatable<IModelIdentifier<int>>
	{
		private UserViewModel _User;



		/// <summary>
		/// User role id
		/// </summary>
		public int UserRoleID { get { return Model.UserRoleID; } }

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

				// A null value leaves _User null but gives the model an empty User, so the display
				// name reads as empty while Model.User stays usable.
				if (value != null) Model.User = value.Model;
				else Model.User = new Shared.Models.User();

				OnPropertyChanged(() => User);
			}
		}

		/// <summary>
		/// Role id
		/// </summary>
		public int RoleID { get { return Model.RoleID; } }

		/// <summary>
		/// Company ID for role
		/// </summary>
		public int CompanyID { get { return Model.CompanyID; } set { if (Model.CompanyID == value) return; Model.CompanyID = value; OnPropertyChanged(() => CompanyID); } }

		/// <summary>
		/// Property ID for role
		/// </summary>
		public int PropertyID { get { return Model.PropertyID; } set { if (Model.PropertyID == value) return; Model.PropertyID = value; OnPropertyChanged(() => PropertyID); } }
		
		public UserRoleViewModel(UserRole UserRole) : base(UserRole)
		{
			if (Model.User == null) Model.User = new Shared.Models.User();
			// UserAltered must exist before any notification, because the override writes into it
			// without a null check.
			if (Model.UserAltered == null) Model.UserAltered = new Shared.Models.User();

			_User = new UserViewModel(Model.User);
		}

		protected override void OnPropertyChanged(string PropertyName)
		{
			// The stamp is written before the base raises the notification, so handlers already
			// see the updated UserAltered.
			Model.UserAltered.UserIDNo = AccessManager.UserIDNo;
			base.OnPropertyChanged(PropertyName);
		}

		#region IModelIdentifier implementation

		/// <summary>
		/// These are explicit implementations, so ModelID and DisplayName can only be reached
		/// through the interface types.
		/// </summary>
		int IModelIdentifier<int>.ModelID { get { return UserRoleID; } }

		string IDisplayName.DisplayName { get { return User == null ? string.Empty : User.DisplayName; } }

		public bool Equals(IModelIdentifier<int> other)
		{
			if (other == null) return false;
			return this.UserRoleID.Equals(other.ModelID);
		}
		#endregion
	}
}
