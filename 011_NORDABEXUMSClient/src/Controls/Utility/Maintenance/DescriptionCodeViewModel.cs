/*
 * Holds the Code and Description entered in the dialog and runs the save flow. SaveCommand turns
 * validation on, stops if HasErrors reports errors, raises SaveItem so the listener can persist
 * the values, and then requests close. Failures in the listener are caught and shown in a message
 * box, and the dialog stays open.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;
using System.Windows.Input;

using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Controls.Utility.Maintenance
{
   public class DescriptionCodeViewModel : ViewModelBase
   {
      #region Events
      public event EventHandler<RequestCloseEventArgs> RequestClose;
      public event EventHandler SaveItem;
      #endregion
      #region Constants
      private const int UniqueConstraintErrorCode = 2627;
      #endregion
      #region Fields
      private string _code;
      private string _description;
      #endregion
      #region Private Methods

      /// <summary>
      /// Maps a FacadeException whose ErrorCode equals UniqueConstraintErrorCode to a localized
      /// duplicate-code message; any other code shows the exception's own message.
      /// </summary>
      private string GetSafeErrorMessage(FacadeException fe) 
      {
         if (fe.ErrorCode == UniqueConstraintErrorCode) {
            return Globalization.GetMessage("MSG_CODE_DESCRIPTION_UNIQUE_CODE");
         }
         return fe.Message;
      }
      #endregion
      #region Constructor

      public DescriptionCodeViewModel(){ 
         _closeCommand = new DelegateCommand(DoClose, CanDoClose);
         _saveCommand = new DelegateCommand(DoSave, CanDoSave);
         _IsValidated = false;
      }

      private void DoSaveItem() {
         if (this.SaveItem != null) { this.SaveItem(this, new EventArgs()); }
      }
      #endregion

      #region Validation Methods
      private bool _IsValidated;
      /// <summary>
      /// Returns no error for any column until the first save attempt, so empty fields are not
      /// flagged when the dialog first opens; once set, _IsValidated stays true.
      /// </summary>
      public override string this[string columnName]
      {
        get 
         {
            if (!_IsValidated) {
               return string.Empty;
            }
            return base[columnName];
         }
      }
      #endregion

      #region Commands

      public readonly DelegateCommand _closeCommand;
      public ICommand CloseCommand { get { return _closeCommand; } }
      /// <summary>
      /// Closing always reports a DialogResult of true, whether it comes from the close command or
      /// follows a save.
      /// </summary>
      private void DoClose() { if (!CanDoClose()) return; OnRequestClose(true); }
      private bool CanDoClose(){ return true; }

      public readonly DelegateCommand _saveCommand;
      public ICommand SaveCommand { get { return _saveCommand; } }
      private void DoSave() { OnRequestSave(); }
      private bool CanDoSave() { return true; }

      private void OnRequestClose(bool DialogResult){ if (RequestClose != null){ RequestClose(this, new RequestCloseEventArgs(DialogResult));}}
      private void OnRequestSave()
      {
         _IsValidated = true;
         // Notifying every property makes the bindings re-read the indexer now that validation is
         // on.
         NotifyAllPropertiesChanged();

      
         if (HasErrors)
            return;

         SaveIt();
      }
      
      /// <summary>
      /// DoClose runs only if every SaveItem handler returns without throwing; a FacadeException or
      /// any other exception is shown instead, and the dialog stays open for correction.
      /// </summary>
      private void SaveIt(){
         try {
          
            DoSaveItem();
            

            DoClose();
         }
         catch (FacadeException fe) {
            SafeMessageBoxShow(GetSafeErrorMessage(fe));
         }
         catch (Exception ex) {
            SafeMessageBoxShow(NORDABEX.UMS.Client.Common.CustomMessage.Get(ex));
         }
         
      }
      #endregion

      #region Data Properties
      [NordabexRequired("Code")]
      public string Code{
         get {
            return _code;
         }
         set {
            _code = value;
            OnPropertyChanged(() => Code);
         }
      }

      [NordabexRequired("Description")]
      public string Description{
         get {
            return _description;
         }
         set {
            _description = value;
            OnPropertyChanged(() => Description);
         }
      }
      #endregion
      #region  Utility Members

      /// <summary>
      /// Shows the message through the base Invoke helper, with Owner as the parent window and
      /// FormText as the caption.
      /// </summary>
      void SafeMessageBoxShow(string Message) {
         Invoke<System.Windows.Forms.IWin32Window, string, string, System.Windows.Forms.DialogResult>(System.Windows.Forms.MessageBox.Show, Owner, Message, FormText);
      }

      public System.Windows.Forms.IWin32Window Owner { get; set; }

      private string FormText { get { return AccessManager.GetFormText(string.Empty, FormMode.U); } }

      #endregion
   }
}
