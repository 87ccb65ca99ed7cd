/*
 * Builds a read-only preview from a set of custom field links. The constructor copies each link,
 * and the master it points to, into two collections that the view binds to. It then asks the
 * server for the stored values of every detail of every master and fills gaps in them from the
 * detail: a null value gets the default, a null label gets the detail's label, and the length is
 * always set. Closing goes through RaiseRequestClose.
 */
#region Usings
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Common.Windows;
using NORDABEX.UMS.Client.Common.Windows.Admin;
using NORDABEX.UMS.Client.Settings;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Admin;
using System.Windows.Controls;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using IOC = System.IO;
#endregion Usings

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin
{
  public class PreviewCustomFieldsViewModel : FormViewModelBase
  {
    #region CustomFieldMasters

    /// <summary>
    /// One entry per link, in the same order as Links, so a master that several links share appears
    /// once for each of them.
    /// </summary>
    ObservableCollection<CustomFieldMasterViewModel> _CustomFieldMasters;

    public ObservableCollection<CustomFieldMasterViewModel> CustomFieldMasters
    {
      get
      {
        return _CustomFieldMasters;
      }
    }

    #endregion

    #region CustomFieldLinks

    ObservableCollection<CustomFieldLinkViewModel> _CustomFieldLinks;
    public ObservableCollection<CustomFieldLinkViewModel> Links
    {
      get
      {
        return _CustomFieldLinks;
      }
    }

    #endregion

    #region CloseCommand

    DelegateCommand _CloseCommand;
    public ICommand CloseCommand
    {
      get
      {
        return this._CloseCommand;
      }
    }

    #endregion
    #region RefreshCommand (WEIS-8541)

    readonly object RefreshLock = new object();

    #endregion



    public PreviewCustomFieldsViewModel(ObservableCollection<CustomFieldLinkViewModel> CustomFieldLinkViewModelCollection)
    {
      _CustomFieldMasters = new ObservableCollection<CustomFieldMasterViewModel>();
      _CustomFieldLinks = new ObservableCollection<CustomFieldLinkViewModel>();

      // Both collections fill in the same pass, so the item at index i in CustomFieldMasters is
      // the master of the link at index i in Links.
      foreach (CustomFieldLinkViewModel cflvm in CustomFieldLinkViewModelCollection)
      {
        _CustomFieldMasters.Add(cflvm.CustomFieldMasterViewModel);
        _CustomFieldLinks.Add(cflvm);
      }

      // This makes one server round trip for each detail of each master, so the cost grows with
      // the total number of details.
      foreach (var CustomfieldMaster in CustomFieldMasters)
      {
        foreach (var cfdvm in CustomfieldMaster.CustomFieldDetailsViewModelCollection)
        {
          // If the server call or the patching fails for one detail, the exception is swallowed
          // and the loop goes on to the next detail.
          try
          {
            var list = RemoteObjects.Invoke((IAdministration r) => r.ListCustomFieldValues(cfdvm.Model));
            int cnt = 0;
            foreach (CustomFieldValue cfv in list)
            {
              // Value and label are only filled when null, so data that is already stored wins
              // over the detail's defaults.
              if (cfv.Value == null)
                cfv.Value = cfdvm.Model.CustomFieldDefaultValue;
              if (cfv.CustomFieldDetails.CustomFieldLabel == null)
                cfv.CustomFieldDetails.CustomFieldLabel = cfdvm.CustomFieldLabel;
              // Length is always overwritten from the detail view model, even when the server
              // supplied one.
              cfv.CustomFieldDetails.CustomFieldLength = cfdvm.CustomFieldLength;
              // This flags that the server returned at least one value for this detail.
              cnt = 1;
            }

            // Taken when the server returned nothing for this detail, and builds a value from the
            // detail's default, label and length.
            if (cnt == 0)
            {
              CustomFieldValue cfv = new CustomFieldValue();
              cfv.Value = cfdvm.Model.CustomFieldDefaultValue;
              cfv.CustomFieldDetails = new CustomFieldDetails();
              cfv.CustomFieldDetails.CustomFieldLabel = cfdvm.CustomFieldLabel;
              cfv.CustomFieldDetails.CustomFieldLength = cfdvm.CustomFieldLength;
            }
          }
          catch
          {
         
          }
          
        }
       
      }
      

      // CanDoCloseCommand always returns true, so the close command is never disabled.
      _CloseCommand = new DelegateCommand(this.DoCloseCommand, this.CanDoCloseCommand);
    }

    #region close command

    public void DoCloseCommand()
    {
      if (!CanDoCloseCommand())
        return;

      RaiseRequestClose(false);
    }

    public bool CanDoCloseCommand()
    {
      return true;
    }

    #endregion
  }
}
