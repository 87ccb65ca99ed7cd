/*
 * Hosts the incoming-call wizard and initializes its pages with the company phone configuration.
 * Pages are added to PageModels first. InitalizePages then runs InitializePagesCore on a
 * background thread, which fetches the configuration once and passes it to each page's Initialize.
 * An empty page list, a missing configuration or a remote error is reported in a message box
 * titled with the form text. OnDispose disposes every page before the base class.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Client.VOIPModule.ViewModels.IncomingCallWizardPages;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.VOIP;

namespace NORDABEX.UMS.Client.VOIPModule.ViewModels
{
	public class IncomingCallWizardViewModel : WizardFormViewModel
	{
		#region Fields
		private CallDetails _CallDetails;
		private AccountViewModel _Account;
		#endregion

		#region Properties
		public CallDetails CallDetails
		{
			get { return _CallDetails; }
			internal set 
			{ 
				if(_CallDetails == value)
					return;

				_CallDetails = value;
				OnPropertyChanged(() => CallDetails);
			}
		}

		public string IncomingPhoneNumber
		{
			// Reads through CallDetails without a null check, so CallDetails must be assigned
			// before this is read.
			get { return CallDetails.PhoneNumber; }
		}

		public AccountViewModel Account
		{
			get { return _Account; }
			internal set 
			{ 
				if(_Account == value)
					return;

				_Account = value;
				OnPropertyChanged(() => Account);
			} 
		}
		#endregion

		public IncomingCallWizardViewModel()
		{
			FormText = ResourceHolder.GetString("IncomingCallWizard");
		}

		private readonly object InitializeLock = new object();

		internal void InitalizePages()
		{
			Thread thread = new Thread(InitializePagesCore);
			thread.IsBackground = true;
			thread.Start();
		}

		private void InitializePagesCore()
		{
			// Serializes overlapping InitalizePages calls so pages are not initialized twice at
			// once.
			lock(InitializeLock)
			{
				try
				{
					// Throwing here sends the case to the general catch below, so it ends in a
					// message box rather than escaping the thread.
					if (PageModels.Count == 0)
						throw new System.InvalidOperationException("No page models added.");

					VOIPConfiguration phoneConfiguration = RemoteObjects.Invoke<IVOIPModule, VOIPConfiguration>(
						module => module.GetPhoneConfiguration(AccessManager.CompanyID));

					if (phoneConfiguration == null)
						throw new System.InvalidOperationException("No phone system configuration found.");

					// Cast throws InvalidCastException if any page is not an
					// IncomingCallWizardPageViewModelBase. That exception is caught below, but it
					// stops the loop, so later pages stay uninitialized.
					foreach (IncomingCallWizardPageViewModelBase wizardPageViewModel in PageModels.Cast<IncomingCallWizardPageViewModelBase>())
					{
						wizardPageViewModel.Initialize(phoneConfiguration);
					}
				}
				catch (NORDABEX.UMS.ExceptionManager.FacadeException fe)
				{
					MessageBox.Show(Owner, CustomMessage.Get(fe), FormText, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				catch (System.Exception ex)
				{
					MessageBox.Show(Owner, CustomMessage.Get(ex), FormText, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

		protected override void OnDispose()
		{
			// Iterates a copy, so the loop is unaffected if disposing a page changes PageModels.
			foreach(WizardPageViewModel pageModel in PageModels.ToArray())
			{
				pageModel.Dispose();
			}

			base.OnDispose();
		}
	}
}
