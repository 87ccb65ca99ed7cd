/*
 * Contract through which an add-in changes the host's menus and shows its forms and Crystal
 * Reports documents. Because it extends IWin32Window, the manager itself can be passed wherever an
 * owner window is expected.
 */
using System;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace NORDABEX.UMS.Addin.Client
{
	public interface IInterfaceManager : IWin32Window
	{
		/// <summary>
		/// Each item is tagged with OwnerID, the same key that ClearMenuItems takes.
		/// </summary>
		IMenuItem AddMenuItem(Guid OwnerID, string DisplayText, string InternalName, Action ClickAction, int BeforeIndex);

		IMenuItem AddPopupMenuItem(Guid OwnerID, string DisplayText, string InternalName, int BeforeIndex);

		/// <summary>
		/// MenuItemType chooses whether the new child is a clickable item or a further popup.
		/// </summary>
		IMenuItem AddSubMenuItem(IMenuItem SubMenu, AddinEnumerations.MenuItemType MenuItemType, Guid OwnerID, string DisplayText, string InternalName, Action ClickAction, int BeforeIndex);

		void RemoveMenuItem(IMenuItem MenuItem);

		void RemoveSubMenuItem(IMenuItem PopupMenu, IMenuItem SubMenuItem);

		void ClearMenuItems(Guid OwnerID);

		void ShowDialog(Form Form);

		void ShowMDI(Form Form);

		void ShowMDI(Form form, bool allowMultipleInstances);

		void ShowReport(ReportDocument report);

		void ShowReport(ReportDocument report, IWin32Window owner);

		void ShowReport(ReportDocument report, bool modal);

		void ShowReport(ReportDocument report, IWin32Window owner, bool modal);
	}
}
