/*
 * Opens a configuration window for one AMR direct provider, loading and saving its settings as XML
 * through the inventory service. Show checks the provider, builds the host form and view, then
 * creates a Controller<T> by reflection, with T the provider's configuration model type, and shows
 * the form only if that controller's Initialize succeeds. The controller reads the stored XML and
 * row version for the current company and wraps the model in the provider's view model type. On
 * save it serializes the model back and sends it with the row version it read.
 */
using NORDABEX.UMS.Client.Common.Extensions;
using NORDABEX.UMS.Client.Forms.Inventory;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.Views.Inventory;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Shared.Models.Inventory;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.Windows.Forms;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Controllers.Inventory
{
	public static class AmrDirectConfigController
	{
		public static void Show(IWin32Window owner, AmrDirectProvider provider)
		{
			// An invalid provider and a failed Initialize further down both produce the same error
			// box, and no form is shown.
			if (!provider.IsValidProvider())
			{
				ShowFailedToLoadError(owner);
				return;
			}

			var formTitle = DescriptiveEnum<AmrDirectProvider>.Entries[provider] + " Configuration";
			var form = new AmrDirectConfigHost(new AmrDirectConfigView(provider), provider.ToString(), formTitle, FormBorderStyle.Sizable);

			// The arguments must match the Controller<T> constructor order (provider, view,
			// message service, error service); the message service is tied to the owner and the
			// error service to the new form.
			var controller = Activator.CreateInstance(typeof(Controller<>).MakeGenericType(provider.GetConfigModelType()), provider, form.View,
				 new UmsMessageService(owner), new UmsErrorService(form)) as IUmsController;

			if (controller.Initialize() == false)
			{
				ShowFailedToLoadError(owner);
				return;
			}

			bool closed;
			form.ShowMdiUnlessOwnerIsModal(owner, false, out closed);

			// When the call reports the form as already closed, it is disposed here; otherwise
			// this method leaves the form open and does not dispose it.
			if (closed)
				form.Dispose();
		}

		private static DialogResult ShowFailedToLoadError(IWin32Window owner)
		{
			return MessageBox.Show(owner, string.Format(Globalization.GetMessage(ClientExceptionName.ControllerInitializationFailure), "Configuration"), "Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private class Controller<T> : UmsPersistController<ViewModelBase<T>> where T : class, new()
		{
			private byte[] _rowVersion;
			private AmrDirectProvider _provider;

			public Controller(AmrDirectProvider provider, FWK.UI.Views.IUmsView view, IUmsMessageService messageService, IUmsErrorService errorService)
				: base(view, messageService, errorService)
			{
				this._provider = provider;
				this._rowVersion = new byte[0];
			}

			public override bool Initialize()
			{
				return RefreshCore();
			}

			protected override bool CanPersistAndUnload()
			{
				// If ViewModel is null, the null-conditional gives null, and null == false is
				// false, so saving and unloading are refused.
				return base.CanPersistAndUnload() && this.ViewModel?.HasErrors == false;
			}

			protected override bool RefreshCore()
			{
				try
				{
					if(this.View != null)
						this.View.DataContext = this;

					AmrDirectConfiguration configuration = WcfFactoryController.Invoke<IInventory, AmrDirectConfiguration>(i => i.ReadAMRDirectConfiguration(_provider, AccessManager.CompanyID));
					T Model;

					Model = null;

					// A missing record or blank XML starts from a default T and an empty row
					// version, so the first save sends zero bytes.
					if (string.IsNullOrWhiteSpace(configuration?.AMRDirectConfiguration))
					{
						Model = new T();
						this._rowVersion = new byte[0];
					}
					else
					{
						Model = ObjectSerializer.DeserializeFromXml<T>(configuration.AMRDirectConfiguration);
						this._rowVersion = configuration.RowVersion;
					}

					// The provider decides the view model class, which must have a constructor
					// taking the T model; notifying and then resetting leaves the bound view
					// filled but with no pending changes.
					ViewModel = Activator.CreateInstance(_provider.GetViewModelType(), Model) as ViewModelBase<T>;
					this.ViewModel.NotifyAllPropertiesChanged();
					this.ViewModel.ResetHasChanges();
					this.ValidationEnabled = false;
					return true;
				}
				catch(Exception exc)
				{
					Publisher.Publish(exc);
					return false;
				}
			}

			protected override bool PersistCore()
			{
				return base.TryExecute(() =>
				{
					// The row version sent is the one captured by the last RefreshCore.
					WcfFactoryController.Invoke<IInventory>(o => o.SaveAMRDirectConfiguration(_provider, AccessManager.CompanyID, ObjectSerializer.SerializeToXml(ViewModel.Model), AccessManager.UserIDNo, _rowVersion));
					return true;
				});
			}
		}
	}
}
