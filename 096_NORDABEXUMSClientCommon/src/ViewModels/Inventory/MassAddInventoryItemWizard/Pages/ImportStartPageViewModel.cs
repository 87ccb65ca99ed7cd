/*
 * A wizard page for import mode, where the user picks the transmitter and meter item types and a
 * received date. Each value is written straight into the wizard's shared
 * FormModel.BaseInventoryItem. The constructor loads the company's item types once, and the
 * filtered type lists are built from that data. When the import config has both columns, the base
 * item carries the meter type and its first child carries the transmitter type. With only a
 * transmitter column, the base item itself carries the transmitter type. Data annotation checks
 * stay off until the user moves next.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;

namespace NORDABEX.UMS.Client.Common.ViewModels.Inventory.MassAddInventoryItemWizard.Pages
{
	public class ImportStartPageViewModel : Client.ViewModels.Wizards.WizardPageViewModel<MassAddInventoryItemWizard>
	{
		/// <summary>
		/// Filled once in the constructor. TransmitterItemTypes and MeterItemTypes filter this list
		/// each time they are read.
		/// </summary>
		private List<InventoryItemType> itemTypes;

		public ImportStartPageViewModel()
		{
			this.Name = "Start";
			this.Description = "Choose the item types for each kind of item";

			//Let's not do this whole data annotation processing thing since we are not
			//hooked in as easy as we could be in this custom page (for now).
			IsDataAnnotationValidationEnabled = false;

			// A synchronous service call made while the page is being built. ToList turns the
			// returned ModelCollection into the List that the page exposes.
			itemTypes = RemoteObjects.Invoke<IInventory, ModelCollection<InventoryItemType>>(i =>
			{
				return i.ListInventoryItemTypes(AccessManager.CompanyID);
			}).ToList();
		}

		/// <summary>
		/// When both columns are configured, the transmitter is the first child of the base item,
		/// which is the layout WelcomePageViewModel builds. With only a transmitter column it is
		/// the base item itself. With no transmitter column the getter returns null.
		/// </summary>
		public InventoryItemType TransmitterItemType
		{
			get
			{
				if (FormModel.ConfigHasMeterColumn && FormModel.ConfigHasTransmitterColumn)
				{
					return FormModel.BaseInventoryItem.ChildInventoryItems.FirstOrDefault().InventoryItemType;
				}
				else if (FormModel.ConfigHasTransmitterColumn)
				{
					return FormModel.BaseInventoryItem.InventoryItemType;
				}
				return null;
			}
			set
			{
				// The setter follows the same routing as the getter. When there is no transmitter
				// column, any assignment is ignored and no notification is raised.
				InventoryItem baseInventoryItem = FormModel.BaseInventoryItem;
				if (FormModel.ConfigHasMeterColumn && FormModel.ConfigHasTransmitterColumn)
				{
					if (baseInventoryItem.ChildInventoryItems.FirstOrDefault().InventoryItemType != value)
					{
                        FormModel.BaseInventoryItem.ChildInventoryItems.FirstOrDefault().InventoryItemType = value;
                        this.OnPropertyChanged(() => TransmitterItemType);
                    }
				}
                else if (FormModel.ConfigHasTransmitterColumn)
                {
                    if (baseInventoryItem.InventoryItemType != value)
                    {
                        FormModel.BaseInventoryItem.InventoryItemType = value;
                        this.OnPropertyChanged(() => TransmitterItemType);
                    }
                }
            }
		}

		/// <summary>
		/// Returns the base item's type only when that type is metered. The null-conditional chain
		/// also gives null before any base item exists. For example, a transmitter-only base item
		/// yields null here, which makes ValidateMoveNextCore fail if a meter column is configured.
		/// </summary>
		public InventoryItemType MeterItemType
		{
			get
			{
				if (FormModel?.BaseInventoryItem?.InventoryItemType?.IsMetered != true)
				{
					return null;
				}
				return FormModel.BaseInventoryItem.InventoryItemType;
			}
			set
			{
			    // The setter accepts null or a metered type. A type that is not metered is dropped
			    // without changing anything or raising a notification.
			    if (FormModel?.BaseInventoryItem != null && FormModel.BaseInventoryItem.InventoryItemType != value && (value == null || value.IsMetered == true))
			    {
			        FormModel.BaseInventoryItem.InventoryItemType = value;
			        OnPropertyChanged("MeterItemType");
			    }
			}
		}

		/// <summary>
		/// The getter falls back to today when there is no base item yet. The setter copies the
		/// date onto the first child as well, so a meter and its transmitter share one received
		/// date.
		/// </summary>
		[NordabexRequired("date received")]
		public DateTime DateReceived
		{
			get
			{
				if (FormModel.BaseInventoryItem != null)
				{
					return FormModel.BaseInventoryItem.DateReceived;
				}
				return DateTime.Today;
			}
			set
			{
				if (FormModel.BaseInventoryItem != null && FormModel.BaseInventoryItem.DateReceived != value)
				{
                    FormModel.BaseInventoryItem.DateReceived = value;
					if (FormModel.BaseInventoryItem.ChildInventoryItems.Count > 0 && FormModel.BaseInventoryItem.ChildInventoryItems.FirstOrDefault() != null)
						FormModel.BaseInventoryItem.ChildInventoryItems.FirstOrDefault().DateReceived = value;
					OnPropertyChanged(() => DateReceived);
				}
			}
		}

		public List<InventoryItemType> AllItemTypes
		{
			get { return itemTypes; }
			private set
			{
				if (itemTypes != value)
				{
					itemTypes = value;
					OnPropertyChanged(() => AllItemTypes);
				}
			}
		}

		public List<InventoryItemType> TransmitterItemTypes
		{
			get { return AllItemTypes.Where(o => o.IsTransmitter == true).ToList(); }
		}

		public List<InventoryItemType> MeterItemTypes
		{
			get { return AllItemTypes.Where(o => o.IsMetered == true).ToList(); }
		}

		public bool ShowTransmitterItemTypeControl
		{
			get { return FormModel.ConfigHasTransmitterColumn; }
		}

		public bool ShowMeterItemTypeControl
		{
			get { return FormModel.ConfigHasMeterColumn; }
		}


		/// <summary>
		/// Both import mode and manual entry continue to ModelPageViewModel.
		/// </summary>
		protected override Type GetNextPageModelCore()
		{
			return typeof(ModelPageViewModel);
		}

		protected override Type GetBackPageModelCore()
		{
			return typeof(WelcomePageViewModel);
		}

		protected override bool GetCanMoveNextCore()
		{
			return true;
		}

		protected override bool GetCanMoveBackCore()
		{
			return true;
		}

		protected override bool GetCanFinishCore()
		{
			return true;
		}

		protected override bool GetCanCancelCore()
		{
			return true;
		}

		/// <summary>
		/// Refreshes every binding on entry and exit, because WelcomePageViewModel may have
		/// replaced FormModel.BaseInventoryItem since this page was last shown.
		/// </summary>
		protected override void OnActivated(Client.ViewModels.Wizards.MoveDirection Direction)
		{
			NotifyAllPropertiesChanged();
		}

		protected override void OnDeactivated(Client.ViewModels.Wizards.MoveDirection Direction)
		{
			NotifyAllPropertiesChanged();
		}

		/// <summary>
		/// Turns annotation checks on, then requires an item type for each configured column before
		/// it falls through to IsValid. For example, if the config lists MeterNo but the base type
		/// is not metered, MeterItemType is null and the method returns false.
		/// </summary>
		protected override bool ValidateMoveNextCore()
		{
			IsDataAnnotationValidationEnabled = true;
            // Do validation
            if (FormModel.ConfigHasTransmitterColumn && TransmitterItemType == null)
            {
                return false;
            }

            if (FormModel.ConfigHasMeterColumn && MeterItemType == null)
            {
                return false;
            }

            return IsValid;
		}

		/// <summary>
		/// Turns the checks back off, so an incomplete page never blocks going back.
		/// </summary>
		protected override bool ValidateMoveBackCore()
		{
			IsDataAnnotationValidationEnabled = false;
			return true;
		}

		/// <summary>
		/// Finishing from this page is held to the same checks as moving next.
		/// </summary>
		protected override bool ValidateFinishCore()
		{
			return ValidateMoveNextCore();
		}
	}
}
