/*
 * Add-in exported through MEF as a shared part; once activated, it puts a Parcel Information
 * Export item under an Admins popup menu and opens the export form from it. OnActivated keeps the
 * interface manager for later use, and OnMenuClick shows at most one form at a time through
 * ShowMDI. OnFormClosed disposes that form and clears ActiveForm, so the next click builds a fresh
 * one. OnDeactivated removes the popup item.
 */
using NORDABEX.UMS.Addin;
using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.Client;
using NORDABEX.UMS.Client.ParcelInfoExportModule.Forms;
using NORDABEX.UMS.SDK.Common.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.ParcelInfoExportModule
{
   [Export(typeof(IUMSClientAddin))]
   [Guid("FE9255F7-B585-4C9D-831A-F55FB7F6724A")]
   [PartCreationPolicy(CreationPolicy.Shared)]
   public class ParcelInfoExportModuleAddIn : IUMSClientAddin
   {
      private Guid _AddinID;
      private IInterfaceManager _InterfaceManager;
      private IMenuItem AdminsPopupItem;
      private IMenuItem ParcelInfoExportItem;
      public ParcelInfoExportModuleAddIn()
      {
         // AddinID comes from the class's own Guid attribute; without that attribute the as-cast
         // yields null and the constructor throws.
         _AddinID = new Guid((Attribute.GetCustomAttribute(GetType(), typeof(GuidAttribute)) as GuidAttribute).Value);
      }

      #region "Properties"
      private ParcelInfoExport ActiveForm { get; set; }

      public string DisplayName
      {
         get
         {
            return "Parcel Information Export";
         }
      }
      public Guid AddinID
      {
         get
         {
            return _AddinID;
         }
      }
      #endregion

      #region "Methods"
      public void OnActivated(IInterfaceManager InterfaceManager)
      {
         _InterfaceManager = InterfaceManager;
         AdminsPopupItem = InterfaceManager.AddPopupMenuItem(AddinID, "Admins", "mnuAdminsPopup", 0);
         // OnMenuClick is the item's click action; the item sits under AdminsPopupItem, which
         // OnDeactivated later removes.
         ParcelInfoExportItem = InterfaceManager.AddSubMenuItem(AdminsPopupItem, AddinEnumerations.MenuItemType.MenuItem, AddinID, "Parcel Information Export", "mnuParcelInfoExport", new Action(OnMenuClick), 0);
      }

      private void OnMenuClick()
      {
         // An existing form is only re-shown, so repeated clicks never open a second copy.
         if (ActiveForm == null)
         {
            try
            {
               ActiveForm = new ParcelInfoExport();
               ActiveForm.FormClosed += OnFormClosed;
               _InterfaceManager.ShowMDI(ActiveForm);
            }
            catch (UMS.ExceptionManager.FacadeException FacadeException)
            {
               // Cleared on failure so the next click tries to create the form again.
               ActiveForm = null;
               MessageBox.Show(_InterfaceManager, FacadeException.Message, "Parcel Information Export", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception Ex)
            {
               ActiveForm = null;
               MessageBox.Show(_InterfaceManager, Common.CustomMessage.Get(Ex), "Parcel Information Export", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
         }
         else
         {
            _InterfaceManager.ShowMDI(ActiveForm);
         }
      }

      private void OnFormClosed(object sender, FormClosedEventArgs e)
      {
         // The handler detaches itself and disposes the closed form before clearing ActiveForm.
         if (ActiveForm != null)
         {
            (sender as ParcelInfoExport).FormClosed -= OnFormClosed;
            (sender as ParcelInfoExport).Dispose();
            ActiveForm = null;
         }
      }

      public void OnDeactivated(IInterfaceManager InterfaceManager)
      {
         InterfaceManager.RemoveMenuItem(AdminsPopupItem);
         InterfaceManager = null;
         AdminsPopupItem = null;
      }
      public IEnumerable<Assembly> GetWcfClientAssemblies()
      {
         // Returns just the assembly that contains this class.
         return new Assembly[] { typeof(ParcelInfoExportModuleAddIn).Assembly };
      }
      #endregion
   }
}
