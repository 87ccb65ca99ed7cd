namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.EditReversal;

using System.Windows.Input;

using NORDABEX.UMS.Client.ViewModels;



/// <summary>
/// Provides a foundation for managing reversal data.
/// </summary>
public class EditReversalWindowViewModel : EditReversalViewModelBase
{
    //** Fields

    /// <summary>Saves the loaded record with changes.</summary>
    private readonly DelegateCommand _SaveCommand;

    /// <summary>Ends if user is okay to lose changes.</summary>
    private readonly DelegateCommand _CancelCommand;


    //** Properties

    /// <summary>Saves the loaded record with changes.</summary>
    public ICommand SaveCommand => _SaveCommand;

    /// <summary>Ends if user is okay to lose changes.</summary>
    public ICommand CancelCommand => _CancelCommand;


    //** Constructors

    /// <summary>
    /// Defines a cohesive code-accessible API that is augmented by using data
    /// binding in a client view. This API follows the Model/View/ViewModel
    /// (MVVM) architecture.
    /// </summary>
    public EditReversalWindowViewModel()
    {
        // Each command's can-execute reads the same flags as the base class, so save and cancel
        // availability follow CanDoSave and CanDoCancel.
        _SaveCommand = new DelegateCommand(DoSaveCommand, CanDoSaveCommand);
        _CancelCommand = new DelegateCommand(DoCancelCommand, CanDoCancelCommand);
    }


    //** Command code behind

    /// <summary>
    /// Saves the loaded record with changes.
    /// </summary>
    private void DoSaveCommand()
    {
        // Checked again because a command can be executed directly without the binding having
        // queried its state.
        if (!CanDoSaveCommand()) { return; }

        // The window closes with a true result only after a successful save; on failure it stays
        // open with the error shown.
        if (SaveReversal()) { RaiseRequestClose(true); }
    }

    /// <summary>
    /// Returns flag if SaveCommand is valid for use.
    /// </summary>
    private bool CanDoSaveCommand()
    {
        return CanDoSave;
    }

    /// <summary>
    /// Ends if user is okay to lose changes.
    /// </summary>
    private void DoCancelCommand()
    {
        if (!CanDoCancelCommand()) { return; }

        // Closes with a false result so the caller knows nothing was saved.
        RaiseRequestClose(false);
    }

    /// <summary>
    /// Returns flag if CancelCommand is valid for use.
    /// </summary>
    private bool CanDoCancelCommand()
    {
        return CanDoCancel;
    }


    //** Methods

    /// <summary>
    /// Raises an event indicting that some interactions with this object must
    /// be recomputed. This method is called in the event lifecycle.
    /// </summary>
    protected override void RaiseSaveEvents()
    {
        base.RaiseSaveEvents();
    }

    /// <summary>
    /// Raises an event indicting that some interactions with this object must
    /// be recomputed. This method is called in the event lifecycle.
    /// </summary>
    protected override void RaiseCancelEvents()
    {
        base.RaiseCancelEvents();
    }
}
