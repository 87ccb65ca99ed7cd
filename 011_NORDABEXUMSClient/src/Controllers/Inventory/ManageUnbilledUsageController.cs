/*
 * Loads one location's register installations, register reads and unbilled usages from the remote
 * inventory service and builds view models in which each usage sits right after its start read.
 * Edited reads are sent back as RegisterRead models, and the data is then reloaded. SetContext
 * must set the location before Load runs. IsProcessing is shared by Load and Save and is checked
 * by CanSave. Changes anywhere in Registers raise HasChanges notifications, and errors are shown
 * through the message service instead of being thrown.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Inventory.ManageUnbilledUsage;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using Inventory = NORDABEX.UMS.Shared.Models.Inventory.ManageUnbilledUsage;

namespace NORDABEX.UMS.Client.Controllers.Inventory;

public class ManageUnbilledUsageController : FormViewModelBase
{
    /// <summary>
    /// Location passed to GetManageUnbilledUsageInfo on every Load; it stays 0 until SetContext is
    /// called.
    /// </summary>
    private int locationId;
    private DeepObservableCollection<RegisterInstallationVM> registers;
    private RegisterInstallationVM selectedRegister;
    private bool isProcessing;
    private readonly IUmsMessageService messageService;
    private readonly IUmsErrorService errorService;

    public ICommand ReloadCommand { get; private set; }

    public bool IsProcessing
    {
        get => isProcessing;
        set
        {
            if (isProcessing != value)
            {
                isProcessing = value;
                OnPropertyChanged(() => IsProcessing);
            }
        }
    }

    /// <summary>
    /// A null Registers makes the comparison false, so the controller is invalid until the first
    /// successful load.
    /// </summary>
    public override bool IsValid => base.IsValid && Registers?.All(x => x.IsValid) == true;

    public DeepObservableCollection<RegisterInstallationVM> Registers
    {
        get => registers;
        set
        {
            if (registers != value)
            {
                // Unsubscribe the outgoing collection first, so a replaced collection no longer
                // raises HasChanges on this controller.
                if (registers != null)
                {
                    registers.CollectionOrItemChanged -= Registers_CollectionOrItemChanged;
                }
                registers = value;
                OnPropertyChanged(() => Registers);
                if (registers != null)
                {
                    registers.CollectionOrItemChanged += Registers_CollectionOrItemChanged;
                }
            }
        }
    }

    /// <summary>
    /// Additions, removals and nested item edits all re-announce HasChanges so bindings re-read it.
    /// </summary>
    private void Registers_CollectionOrItemChanged(object sender, CollectionOrItemChangedEventArgs e) => OnPropertyChanged(() => HasChanges);

    public RegisterInstallationVM SelectedRegister
    {
        get => selectedRegister;
        set
        {
            if (selectedRegister != value)
            {
                selectedRegister = value;
                OnPropertyChanged(() => SelectedRegister);
            }
        }
    }

    public ManageUnbilledUsageController(IUmsMessageService messageService, IUmsErrorService errorService)
    {
        this.messageService = messageService;
        this.errorService = errorService;
        // Runs Load synchronously on the invoking thread, unlike LoadAsync.
        ReloadCommand = new DelegateCommand(() => Load());
    }

    public void SetContext(int locationId)
    {
        this.locationId = locationId;
    }

    /// <summary>
    /// False while a load or save runs, before any registers are loaded, or when no register
    /// reports changes.
    /// </summary>
    protected bool CanSave() => IsProcessing == false && Registers?.Any(r => r.HasChanges) == true;

    public override bool IsDataAnnotationValidationEnabled
    {
        get => base.IsDataAnnotationValidationEnabled;
        set
        {
            // The base flag and each register's flag are set in deferred scopes. When enabling,
            // every register property is re-notified so bound views query it again with validation
            // on.
            using (DeferUpdate())
            {
                base.IsDataAnnotationValidationEnabled = value;
            }

            foreach (var register in Registers)
            {
                using (register.DeferUpdate())
                {
                    register.IsDataAnnotationValidationEnabled = value;
                }
                if (register.IsDataAnnotationValidationEnabled)
                {
                    using (register.DeferUpdate())
                    {
                        register.NotifyAllPropertiesChanged();
                    }
                }
            }
        }
    }

    public Task<bool> SaveAsync()
    {
        // A started task whose result is Save's return value; exceptions never escape because Save
        // catches them.
        var task = new Task<bool>(() => Save());
        task.Start();
        return task;
    }

    public bool Save()
    {
        try
        {
            IsProcessing = true;
            using (new MinimumSeconds(0.6))
            {
                // Only reads that report changes, under registers that report changes, are sent.
                // Each becomes a new RegisterRead that carries its ids, reading, date, row
                // version, read type 1 and a meter register linked to a single installation.
                var changedReads = Registers
                    .Where(x => x.HasChanges)
                    .SelectMany(x => x.RegisterReads)
                    .Where(x => x.HasChanges)
                    .Select(x => x.ToModel())
                    .Select(x => new RegisterRead
                    {
                        RegisterReadID = x.RegisterReadId,
                        Reading = x.Reading,
                        ReadDate = x.ReadDate,
                        RowVersion = x.RowVersion,
                        RegisterReadType = new RegisterReadType
                        {
                            RegisterReadTypeID = 1,
                        },
                        InventoryItemMeterRegister = new InventoryItemMeterRegister
                        {
                            InventoryItemMeterRegisterID = x.InventoryItemMeterRegisterId,
                            RegisterInstallations = new ModelCollection<RegisterInstallation>
                            {
                                new RegisterInstallation
                                {
                                    RegisterInstallationID = x.RegisterInstallationId
                                }
                            }
                        }
                    })
                    .ToModelCollection();

                RemoteObjects.Invoke<IInventory>(client =>
                {
                    // Sends all changed reads in one call, tagged with the current user's id.
                    client.SaveRegisterReads(changedReads, FWK.UI.AccessManager.UserIDNo);
                });
            }
            // Reloads after a successful save; Load's ResetHasChanges then marks the fresh data as
            // unchanged.
            Load();
            return true;
        }
        catch (ExceptionManager.FacadeException fe)
        {
            IsProcessing = false;
            messageService.ShowError(errorService.GetErrorMessage(fe));
            return false;
        }
        catch (Exception ex)
        {
            IsProcessing = false;
            messageService.ShowError(errorService.GetErrorMessage(ex));
            return false;
        }
        finally
        {
            // Clears the flag on every path, including success, where Load has already cleared it.
            IsProcessing = false;
        }
    }

    public Task LoadAsync()
    {
        var task = new Task(() => Load());
        task.Start();
        return task;
    }

    private void Load()
    {
        try
        {
            using (new MinimumSeconds(0.6))
            {
                IsProcessing = true;
                // One remote call returns installations, reads and usages together, and they are
                // matched below by RegisterInstallationId.
                var info = RemoteObjects.Invoke<IInventory, global::NORDABEX.UMS.Shared.Models.Inventory.ManageUnbilledUsage.ManageUnbilledUsageInfo>(client => client.GetManageUnbilledUsageInfo(locationId));
                // Captured before Registers is replaced, so the same installation can be
                // reselected after the reload.
                var selectedRegisterInstallationId = SelectedRegister?.RegisterInstallationId;
                var loadedRegisters = info.RegisterInstallations
                    .Select(x => RegisterInstallationVM.FromModel(x, resetHasChanges: false))
                    .ToDeepObservableCollection();
                foreach (var register in loadedRegisters)
                {
                    var regReads = info.RegisterReads
                        .Where(x => x.RegisterInstallationId == register.RegisterInstallationId)
                        .Select(x =>
                        {
                            // Rounds in place on the returned model to the register's decimals,
                            // e.g. Decimals 2 turns 123.456 into 123.46.
                            x.Reading = System.Math.Round(x.Reading, (int)register.Decimals);
                            var regReadVM = RegisterReadVM.FromModel(x);
                            regReadVM.RegisterInstallation = register;
                            return regReadVM;
                        });
                    // Reads keep the order in which the service returned them.
                    register.AllItems.AddRange(regReads);
                    var unbilledUsages = info.UnbilledUsages
                            .Where(x => x.RegisterInstallationId == register.RegisterInstallationId)
                            .Select(x =>
                            {
                                x.RawUsage = System.Math.Round(x.RawUsage, (int)register.Decimals);
                                return UnbilledUsageVM.FromModel(x, resetHasChanges: false);
                            });
                    foreach (var unbilledUsage in unbilledUsages)
                    {
                        // A usage goes directly after its start read, or at the end when it has
                        // none. Because each usage is inserted at idx + 1, two usages U1 then U2
                        // starting at R1 give [R1, U2, U1, R2]. Single throws if the start read is
                        // missing or duplicated, and the outer catch shows that error.
                        if (unbilledUsage.StartReadId != null)
                        {
                            var regRd = register.AllItems.OfType<RegisterReadVM>()
                                .Single(rr => rr.RegisterReadId == unbilledUsage.StartReadId);
                            var idx = register.AllItems.IndexOf(regRd);
                            register.AllItems.Insert(idx + 1, unbilledUsage);
                        }
                        else
                        {
                            register.AllItems.Add(unbilledUsage);
                        }
                    }
                    // Loaded registers start with data-annotation validation off; the
                    // IsDataAnnotationValidationEnabled setter turns it on for all of them.
                    register.IsDataAnnotationValidationEnabled = false;
                }

                Registers = new DeepObservableCollection<RegisterInstallationVM>(loadedRegisters);
                // Falls back to the first register when the previous one is gone, and to null when
                // none loaded. SingleOrDefault throws if two registers share an id.
                SelectedRegister = Registers.SingleOrDefault(r => r.RegisterInstallationId == selectedRegisterInstallationId) ??
                                    Registers.FirstOrDefault();
                
                // Loaded values form the new baseline, so HasChanges and CanSave start false.
                ResetHasChanges();
            }
        }
        catch (ExceptionManager.FacadeException fe)
        {
            messageService.ShowError(errorService.GetErrorMessage(fe));
        }
        catch (Exception ex)
        {
            messageService.ShowError(errorService.GetErrorMessage(ex));
        }
        finally
        {
            IsProcessing = false;
        }
    }
    /// <summary>
    /// Clears tracking on each register before the controller's own state.
    /// </summary>
    public override void ResetHasChanges()
    {
        foreach (var register in Registers)
        {
            register.ResetHasChanges();
        }

        base.ResetHasChanges();
    }
}
