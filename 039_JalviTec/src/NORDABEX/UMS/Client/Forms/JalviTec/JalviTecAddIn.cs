/*
 * Exports a shared MEF client add-in that adds one menu item and opens a single JalviTec MDI form
 * from it. OnActivated must run first, because it stores the interface manager and registers the
 * menu item that OnMenuClick and OnDeactivated rely on. A click creates the form only when none is
 * open. Closing the form unsubscribes the handler, disposes the form and clears the reference, so
 * the next click builds a fresh one. OnDeactivated removes the menu item and drops the stored
 * references.
 */
namespace NORDABEX.UMS.Client.Forms.JalviTec
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.ComponentModel.Composition;

    using NORDABEX.UMS.Addin.Client;
    using NORDABEX.UMS.Client.Common;
    using NORDABEX.UMS.ExceptionManager;

    [Guid("A36AF9A6-50BA-4750-A37B-318D0BCC3B79")]
    [Export(typeof(IUMSClientAddin))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class JalviTecAddIn : IUMSClientAddin
    {
        private JalviTec ActiveForm { get; set; }

        public JalviTecAddIn()
        {
            // The add-in ID is read from this class's own Guid attribute, so editing that
            // attribute changes AddinID.
            _addinID = new Guid(((Attribute.GetCustomAttribute(GetType(), typeof(GuidAttribute)) as GuidAttribute).Value));
        }

        public string DisplayName
        {
            get { return "JalviTec"; }
        }

        private Guid _addinID;
        public Guid AddinID
        {
            get { return _addinID; }
        }

        public IEnumerable<Assembly> GetWcfClientAssemblies()
        {
            return new[] { typeof(JalviTecAddIn).Assembly };
        }

        private IMenuItem _menuItem;
        private IInterfaceManager _interfaceManager;

        public void OnActivated(IInterfaceManager interfaceManager)
        {
            _interfaceManager = interfaceManager;
            // The menu item's name is the display name prefixed with "mnu", giving "mnuJalviTec".
            _menuItem = _interfaceManager.AddMenuItem(AddinID, DisplayName, string.Format("mnu{0}", DisplayName), OnMenuClick, 0);
        }

        private void OnMenuClick()
        {
            if (null == ActiveForm)
            {
                try
                {
                    ActiveForm = new JalviTec();
                    ActiveForm.FormClosed += OnFormClosed;
                    _interfaceManager.ShowMDI(ActiveForm);
                }
                catch (FacadeException fe)
                {
                    // Clearing the reference after a failed creation lets the next click try again
                    // rather than being blocked by a half-built form.
                    ActiveForm = null;
                    MessageBox.Show(_interfaceManager, fe.Message, DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception e)
                {
                    ActiveForm = null;
                    // Exceptions other than FacadeException show text from CustomMessage.Get
                    // rather than the exception's own message.
                    MessageBox.Show(_interfaceManager, CustomMessage.Get(e), DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            if (null != ActiveForm)
            {
                (sender as JalviTec).FormClosed -= OnFormClosed;
                (sender as JalviTec).Dispose();
                ActiveForm = null;
            }
        }

        public void OnDeactivated(IInterfaceManager interfaceManager)
        {
            interfaceManager.RemoveMenuItem(_menuItem);

            interfaceManager = null;
            _interfaceManager = null;
            _menuItem = null;
        }
    }
}
