/*
 * Shows a modal dialog for adding or editing one custom field detail and returns the edited view
 * model only when the user confirms. The static entry points build a view model, either new with
 * starting values or wrapping the result of ObjectSerializer.CopyEx on an existing model, then
 * create the window and controller, call Initialize and show the dialog. Initialize fetches the
 * selectable data types and validations in one remote call, binds the view to the controller and
 * picks the window title. PersistCore writes the two selections back into the model, and
 * refreshing is not supported.
 */
using System;
using System.Windows;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Views.Admin;

namespace NORDABEX.UMS.Client.Controllers.Admin
{
  public class CustomFieldDetailController : UmsPersistController<CustomFieldDetailsViewModel>
  {
    public CustomFieldDetailController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, CustomFieldDetailsViewModel viewModel)
      : base(uView, uMsgSvc, uErrSvc)
    {
      this.ViewModel = viewModel;
    }

    /// <summary>
    /// Filled by Initialize from the remote prerequisite call and null before it runs; the view
    /// binds to these because its DataContext is this controller.
    /// </summary>
    public DataTypeViewModelCollection AvailableDataTypes { get; set; }
    public ValidationViewModelCollection AvailableValidations { get; set; }


    public override bool Initialize()
    {
      try
      {
        // If this call throws, the catch blocks below show the error and return false, so the
        // lists, DataContext, title and ValidationEnabled are all left unset.
        var customFieldDetailsPreRequisiteWrapper = RemoteObjects.Invoke<IAdministration, CustomFieldDetailsPreRequisiteWrapper>(objAdmin => objAdmin.PrePopulateCustomFieldDetails());

        this.AvailableDataTypes = new DataTypeViewModelCollection(customFieldDetailsPreRequisiteWrapper.DataTypes);
        this.AvailableValidations = new ValidationViewModelCollection(customFieldDetailsPreRequisiteWrapper.Validations);

        // The DataContext is the controller, not the view model, so view bindings reach the model
        // through ViewModel and the lists through the properties above.
        this.View.DataContext = this;

        string title = ResourceHolder.GetString("EditCustomFieldDetail");
        if (!string.IsNullOrEmpty(title))
        {
          // The resource holds two titles separated by '^': part 0 for a new detail (ID 0 or less)
          // and part 1 for an existing one. For example, "A^B" gives "B" when the ID is 5 and "A"
          // when it is 0. Without '^', the whole string is used in both cases, and a null or empty
          // resource leaves the title unchanged.
          string[] parts = title.Split('^');
          if (parts.Length > 1)
          {
            if (this.ViewModel.CustomFieldDetailID > 0)
            {
              this.View.Presenter.Text = parts[1];
            }
            else
            {
              this.View.Presenter.Text = parts[0];
            }
          }
          else
          {
            this.View.Presenter.Text = parts[0];
          }
        }
        this.ValidationEnabled = true;
        return true;
      }
      catch (UMS.ExceptionManager.FacadeException ex)
      {
        this.MessageService.ShowError(this.ErrorService.GetErrorMessage(ex));
        return false;
      }
      catch (System.Exception ex)
      {
        this.MessageService.ShowError(this.ErrorService.GetErrorMessage(ex));
        return false;
      }
    }


    protected override bool PersistCore()
    {
      // Requires both SelectedDataType and SelectedValidation to be set, since their Model values
      // are read directly.
      this.ViewModel.Model.DataTypes = this.ViewModel.SelectedDataType.Model;
      this.ViewModel.Model.Validation = this.ViewModel.SelectedValidation.Model;
      return true;
    }

    protected override bool RefreshCore()
    {
      // This controller must never be refreshed, because the call throws NotSupportedException.
      throw new NotSupportedException();
    }

    #region STATICS
    public static CustomFieldDetailsViewModel AddNewCustomFieldDetail(Window owner, CustomFieldMaster customFieldMaster)
    {
      // The new detail is tied to the given master and starts with ValidationID -1 and DataTypeID
      // 1.
      CustomFieldDetailsViewModel viewModel = new CustomFieldDetailsViewModel(new CustomFieldDetails { CustomFieldMasterID = customFieldMaster.CustomFieldMasterID, ValidationID = -1, DataTypeID = 1 });
      return ShowCustomFieldDetail(owner, viewModel);
    }

    public static CustomFieldDetailsViewModel EditCustomFieldDetail(Window owner, CustomFieldDetailsViewModel viewModel)
    {
      // The dialog works on a new view model object built from CopyEx, not on the caller's view
      // model.
      CustomFieldDetailsViewModel vm = new CustomFieldDetailsViewModel(ObjectSerializer.CopyEx(viewModel.Model));
      return ShowCustomFieldDetail(owner, vm);
    }

    public static CustomFieldDetailsViewModel ShowCustomFieldDetail(Window owner, CustomFieldDetailsViewModel viewModel)
    {
      CustomFieldDetailWindow form = new CustomFieldDetailWindow();
      var controller = new CustomFieldDetailController(form.View, new UmsMessageService(form), new UmsErrorService(null), viewModel);
      form.Owner = owner;
      controller.Initialize();
      bool? result = form.ShowDialog();
      // Returns the view model only on an explicit true result; false or null from ShowDialog
      // gives null.
      if (result == true)
      {
        return controller.ViewModel;
      }
      return null;
    }
    #endregion
  }
}
