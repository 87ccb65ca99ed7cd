/*
 * Base for the wizard's item pages: each page exposes the models it has collected through Items as
 * a list of ModelBase.
 */
namespace NORDABEX.UMS.Client.Addin.MassAddDocumentsNotesContacts.ViewModels.ItemPageViewModels
{
  using System.Collections.Generic;

  using NORDABEX.UMS.Client.ViewModels.Wizards;
  using NORDABEX.UMS.Shared.Models;

  internal abstract class MassAddItemPageViewModel : WizardPageViewModel<MassAddFormViewModel>
  {
    #region Public Properties
    
    public abstract IList<ModelBase> Items { get; }

    #endregion
  }
}
