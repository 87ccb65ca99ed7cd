using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
	/// <summary>
	/// Viewmodel for a <see cref="UserType"/> supporting bidirectional data tranfer and notifications.
	/// </summary>
	public class UserTypeViewModel : ViewModelBase<UserType>
	{

		

		/// <summary>
		/// Unique identifier of the user type
		/// </summary>
		public int UserTypeID { get { return Model.UserTypeID; } }

		/// <summary>
		/// User type description
		/// </summary>
		public string UserTypeDesc { get { return Model.UserTypeDesc; } }

		/// <summary>
		/// Typer of user type
		/// </summary>
		public UserTypeType UserTypeType { get { return UserTypeID.ToEnum<UserTypeType>(); } }
		
		


		/// <summary>
		/// The description and type are read only, so this view model raises no notifications of
		/// its own.
		/// </summary>
		public UserTypeViewModel(UserType UserType) : base(UserType) { }
	}
}
