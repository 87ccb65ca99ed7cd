/*
 * Handle to a host menu item; only Enabled and Visible can be set.
 */
using System;

namespace NORDABEX.UMS.Addin.Client
{
	public interface IMenuItem
	{
		Guid OwnerID { get; }

		string DisplayName { get; }

		string InternalName { get; }

		bool Enabled { get; set; }

		bool Visible { get; set; }

		AddinEnumerations.MenuItemType MenuItemType { get; }
	}
}
