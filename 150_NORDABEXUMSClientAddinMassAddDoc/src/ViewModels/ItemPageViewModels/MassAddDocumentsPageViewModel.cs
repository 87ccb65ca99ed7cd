/*
 * Drives the documents step of the mass-add wizard around a MassAddDocumentsGridViewModel. Cancel,
 * back and next are blocked while the grid reports IsLoading, and a handler attached on activation
 * re-raises those flags whenever IsLoading changes. Moving next turns on data-annotation
 * validation and blocks the move when the grid reports an error.
 */
namespace NORDABEX.UMS.Client.Addin.MassAddDocumentsNotesContacts.ViewModels.ItemPageViewModels
{
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Linq;

  using NORDABEX.UMS.Client.ViewModels.Wizards;
  using NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts.Resources;
  using NORDABEX.UMS.Shared.Models;

  internal class MassAddDocumentsPageViewModel : MassAddItemPageViewModel
  {
    #region Public Constructors

    public MassAddDocumentsPageViewModel()
    {
      Name = MassAddDocumentsNotesContactsResources.DocumentsPageTitle;
      Description = MassAddDocumentsNotesContactsResources.DocumentsPageDescription;
      GridViewModel = new MassAddDocumentsGridViewModel();
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Projects each document entry to its model; a null grid or document list gives an empty list.
    /// </summary>
    public override IList<ModelBase> Items => this.GridViewModel?.Documents?.Select(model => model.Model).ToList<ModelBase>() ?? new List<ModelBase>();

    public MassAddDocumentsGridViewModel GridViewModel { get; private set; }

    #endregion

    #region Protected Methods

    protected override bool GetCanCancelCore()
    {
      return !this.GridViewModel.IsLoading;
    }

    protected override bool GetCanFinishCore()
    {
      return false;
    }

    protected override bool GetCanMoveBackCore()
    {
      return !this.GridViewModel.IsLoading;
    }

    protected override bool GetCanMoveNextCore()
    {
      return !this.GridViewModel.IsLoading;
    }

    protected override void OnActivated(MoveDirection direction)
    {
      GridViewModel.FormViewModel = FormModel;
      // Removing before adding keeps repeated activations from attaching the handler twice.
      GridViewModel.PropertyChanged -= GridViewModel_PropertyChanged;
      GridViewModel.PropertyChanged += GridViewModel_PropertyChanged;
    }

    protected override void OnDeactivated(MoveDirection direction)
    {
      GridViewModel.PropertyChanged -= GridViewModel_PropertyChanged;
    }

    protected override bool ValidateMoveBackCore()
    {
      return !this.GridViewModel.IsLoading;
    }

    protected override bool ValidateMoveNextCore()
    {
      // Turned on here, at the attempt to move next, before the errors are read.
      GridViewModel.IsDataAnnotationValidationEnabled = true;

      // An empty property name asks the grid for its overall error; null, empty or whitespace
      // means valid.
      var errorMessage = GridViewModel[string.Empty];
      var isInvalid = !string.IsNullOrWhiteSpace(errorMessage);

      if (isInvalid)
      {
        // Signals that the documents changed so bindings re-read them and can show their errors
        // alongside the message.
        GridViewModel.NotifyDocumentsChanged();
        this.FormModel.ShowErrorMessage(errorMessage);
      }

      return !isInvalid;
    }

    #endregion

    #region Private Methods

    private void GridViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == nameof(MassAddDocumentsGridViewModel.IsLoading))
      {
        OnPropertyChanged(nameof(CanCancel));
        OnPropertyChanged(nameof(CanMoveNext));
        OnPropertyChanged(nameof(CanMoveBack));
      }
    }

    #endregion
  }
}
