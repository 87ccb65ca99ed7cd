/*
 * Base for controllers of code setup lists, where adding, editing and deleting single codes are
 * exposed as commands gated by the user's permission for one activity. Each command is built on
 * first read and cached, and its execute and can-execute delegates pass through private wrappers
 * to overridable Core methods. Deletion asks for a yes/no confirmation first, closing unloads the
 * presenter, and Save throws NotSupportedException.
 */
using System.Windows.Input;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.FWK.UI.Views;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using Enumerations = NORDABEX.UMS.Client.Utils.Enumerations;

namespace NORDABEX.UMS.Client.Controllers
{
	public abstract class UmsCodeSetupControllerBase<T> : UmsControllerBase<T> where T : class, IUmsViewModel
	{
		#region Fields

		/// <summary>
		/// Command fields stay null until their property is first read, after which the same
		/// instance is returned every time.
		/// </summary>
		private DelegateCommand _addCommand;
		private DelegateCommand _editCommand;
		private DelegateCommand _deleteCommand;
		private DelegateCommand _closeCommand;

		#endregion

		#region Constructors

		/// <summary>
		/// Passes a null view and null services, so until a subclass sets MessageService, DoDelete
		/// deletes nothing.
		/// </summary>
		public UmsCodeSetupControllerBase () : this (null, null, null)
		{ }

		public UmsCodeSetupControllerBase (IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc) :
			base (uView, uMsgSvc, uErrSvc)
		{ }

		#endregion

		#region Properties

		public virtual ICommand AddCommand
		{
			get
			{
				return _addCommand ?? (_addCommand = new DelegateCommand (DoAdd, CanAdd));
			}
		}

		public virtual ICommand EditCommand
		{
			get
			{
				return _editCommand ?? (_editCommand = new DelegateCommand (DoEdit, CanEdit));
			}
		}

		public virtual ICommand DeleteCommand
		{
			get
			{
				return _deleteCommand ?? (_deleteCommand = new DelegateCommand (DoDelete, CanDelete));
			}
		}

		public virtual ICommand CloseCommand
		{
			get
			{
				return _closeCommand ?? (_closeCommand = new DelegateCommand (DoClose, CanClose));
			}
		}

		/// <summary>
		/// Activity whose permission level AccessManager looks up for the add, edit and delete
		/// checks.
		/// </summary>
		protected abstract UMSActivity Activity { get; }

		#endregion

		#region Methods

		protected abstract void DoAddCore ();
		protected abstract void DoEditCore ();
		protected abstract void DoDeleteCore ();

		/// <summary>
		/// A code setup list saves each add, edit and delete as it is made, and never saves as a whole.
		/// </summary>
		public override bool Save ()
		{ throw new System.NotSupportedException (); }

		#endregion

		#region Private Methods

		private bool CanAdd ()
		{ return CanAddCore (); }

		private bool CanEdit ()
		{ return CanEditCore (); }

		private bool CanDelete ()
		{ return CanDeleteCore (); }

		private bool CanClose ()
		{ return CanCloseCore (); }

		private void DoAdd ()
		{ DoAddCore (); }

		private void DoEdit ()
		{ DoEditCore (); }

		/// <summary>
		/// Deletion runs only after a yes to the confirmation; a no, or a null MessageService,
		/// leaves the item untouched.
		/// </summary>
		private void DoDelete ()
		{
			if (MessageService != null && MessageService.AskYesNoQuestion (ResourceHolder.GetMessage (ClientExceptionName.DELETE_MESSAGE)))
			{ DoDeleteCore (); }
		}

		private void DoClose ()
		{ DoCloseCore (); }

		protected virtual void DoCloseCore ()
		{
			if (View != null && View.Presenter != null)
			{ View.Presenter.UnloadPresenter (true); }
		}

		/// <summary>
		/// A command is enabled when the permission level for Activity is equal to or above the
		/// threshold for that command.
		/// </summary>
		protected virtual bool CanAddCore ()
		{ return AccessManager.GetPermission (Activity) >= (int)AccessPermission.Add; }

		protected virtual bool CanEditCore ()
		{ return AccessManager.GetPermission (Activity) >= (int)AccessPermission.Edit; }

		protected virtual bool CanDeleteCore ()
		{ return AccessManager.GetPermission (Activity) >= (int)AccessPermission.Delete; }

		protected virtual bool CanCloseCore ()
		{ return true; }

		#endregion
	}
}
