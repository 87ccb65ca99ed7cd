/*
 * Windows Forms dialog that hosts DescriptionCodeControl and owns a DescriptionCodeViewModel. It
 * relays the view model's SaveItem outward and closes itself when the view model asks. The
 * handlers are attached in SetManualDataBindings and detached in ClearManualDataBindings.
 */
using System;
using System.Windows.Forms;

using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.ViewModels;

namespace NORDABEX.UMS.Client.Controls.Utility.Maintenance
{
   public partial class DescriptionCodeForm : NordabexBaseElementHostForm
   {
      #region Events
      public event EventHandler SaveItem;
      #endregion

      #region Constructor
      public readonly DescriptionCodeControl dcc;
      public DescriptionCodeForm() {
         InitializeComponent();

         this.dcc = new DescriptionCodeControl();
         this.ElementHost.Child = this.dcc;
         // The view model's Owner is set to this form next, so its error message boxes are
         // parented here.
         this.ViewModel = new DescriptionCodeViewModel();
         (this.ViewModel as DescriptionCodeViewModel).Owner = this;
         this.FormClosing += DescriptionCodeForm_FormClosing;
      }

      void DescriptionCodeForm_FormClosing(object sender, FormClosingEventArgs e) {
        
      }
      #endregion

      #region Manual Data Bindings
      protected override void SetManualDataBindings(IUmsViewModel ViewModel) {
         base.SetManualDataBindings(ViewModel);

         (ViewModel as DescriptionCodeViewModel).RequestClose += ViewModel_RequestClose;
         (ViewModel as DescriptionCodeViewModel).SaveItem += new EventHandler(ViewModel_DoSaveItem);
      }

      /// <summary>
      /// Passes the original sender, the view model, through unchanged; CodeDescriptionControl
      /// casts it back to read Code and Description. Runs synchronously, so an exception from a
      /// handler returns to the view model's SaveIt.
      /// </summary>
      private void ViewModel_DoSaveItem(object sender, EventArgs e) {
         if (this.SaveItem != null) { this.SaveItem(sender, e); }
      }

      private void ViewModel_RequestClose(object sender, RequestCloseEventArgs e) {
         this.Close();
      }

      /// <summary>
      /// Removing with a new delegate works because delegates to the same method on the same
      /// instance compare equal.
      /// </summary>
      protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
      {
         base.ClearManualDataBindings(ViewModel);

         (ViewModel as DescriptionCodeViewModel).RequestClose -= ViewModel_RequestClose;
         (ViewModel as DescriptionCodeViewModel).SaveItem -= new EventHandler(ViewModel_DoSaveItem);
      }
      #endregion

      #region Clean Up
      protected override void Dispose(bool disposing) {
         if (disposing && (components != null)) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }
      #endregion
   }
}
