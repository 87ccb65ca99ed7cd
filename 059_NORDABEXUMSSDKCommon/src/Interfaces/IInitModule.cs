using System;

namespace NORDABEX.UMS.SDK.Common.Interfaces
{
	/// <summary>
	/// Implementers receive activation and deactivation callbacks; InitModuleID should stay the
	/// same for the life of an instance so it can be told apart from others.
	/// </summary>
	public interface IInitModule
	{
		/// <summary>
		/// Gets the instance ID of this initialization 
		/// so that this module may be treated as unique.
		/// </summary>
		/// <value>
		/// The unique <see cref="Guid" /> identifier.
		/// </value>
		Guid InitModuleID {get;}
		
		/// <summary>
		/// Called when this instance should be activated.
		/// </summary>
		void OnActivated();

		/// <summary>
		/// Called when this instance has been deactivated.
		/// </summary>
		void OnDeactivated();
	}
}
