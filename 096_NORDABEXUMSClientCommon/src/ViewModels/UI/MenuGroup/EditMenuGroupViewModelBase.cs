/*
 * Holds the MenuGroupViewModel shared by menu-group editing panels and gives them a LayoutChanged
 * event. A null view model is rejected, and the internal constructor lets only types in this
 * assembly derive from it.
 */
using System;

using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;


namespace NORDABEX.UMS.Client.Common.ViewModels.UI.MenuGroup
{
	public abstract class EditMenuGroupViewModelBase
		: InitFormViewModelBase
	{
		private readonly MenuGroupViewModel _MenuGroupViewModel;
		public MenuGroupViewModel MenuGroupViewModel
		{
			get
			{
				return _MenuGroupViewModel;
			}
		}

		public event EventHandler LayoutChanged;

		internal EditMenuGroupViewModelBase(MenuGroupViewModel menuGroupViewModel)
		{
			if (menuGroupViewModel == null)
				throw new ArgumentNullException("menuGroupViewModel");

			_MenuGroupViewModel = menuGroupViewModel;
		}

		/// <summary>
		/// Virtual so subclasses can extend how layout changes are reported.
		/// </summary>
		protected virtual void RaiseLayoutChanged()
		{
			LayoutChanged.RaiseEvent(this);
		}
	}
}
