/*
 * Plugs one MDI form into the host client as a menu-driven add-in, exported through MEF as a
 * single shared instance. OnActivated registers a menu item whose click handler creates the form
 * once, shows it, and reuses it while it stays open. Closing the form unhooks and disposes it, so
 * the next click builds a fresh one. OnDeactivated removes the menu item and drops the host
 * references, so menu clicks only work between activation and deactivation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.MumuModule.Forms;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using UferrMassUtilityMultiplierUpdater = NORDABEX.UMS.Client.MumuModule.Forms.MassUtilityMultiplierUpdater;

namespace NORDABEX.UMS.Client.MumuModule
{
    [Guid("F1BF9A57-5E66-411f-BB62-7DD5F4821E4A")]
    [Export(typeof(IUMSClientAddin))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class MUMUModuleAddIn : IUMSClientAddin
    {
        private Guid _AddinID;
        private IMenuItem _MenuItem;
        private IInterfaceManager _InterfaceManager;

        private UferrMassUtilityMultiplierUpdater ActiveForm { get; set; }

        public MUMUModuleAddIn()
        {
            // Reads the add-in ID from the class's own Guid attribute, so the add-in ID always
            // matches that attribute; without the attribute this line would throw a
            // NullReferenceException.
            _AddinID = new Guid(((GuidAttribute) GetType().GetCustomAttribute(typeof(GuidAttribute))).Value);
        }

        #region IUMSClientAddin Members

        public string DisplayName => "Mass Utility Multiplier Updater";

        public Guid AddinID => _AddinID;

        public void OnActivated(IInterfaceManager InterfaceManager)
        {
            _InterfaceManager = InterfaceManager;
            _MenuItem = InterfaceManager.AddMenuItem(
                AddinID,
                DisplayName,
                "mnu" + DisplayName,
                OnMenuClick,
                0
                );
        }
        private void OnMenuClick()
        {
            // Only one form instance exists at a time; a repeated click shows the existing form
            // again instead of opening another.
            if (ActiveForm == null)
            {
                try
                {
                    ActiveForm = new UferrMassUtilityMultiplierUpdater();
                    ActiveForm.FormClosed += OnFormClosed;
                    _InterfaceManager.ShowMDI(ActiveForm);
                }
                catch (FacadeException err)
                {
                    // Clearing the field on failure lets the next click try construction again
                    // rather than reuse a half-built form.
                    ActiveForm = null;
                    MessageBox.Show(
                        _InterfaceManager,
                        err.Message,
                        DisplayName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                catch (Exception err)
                {
                    ActiveForm = null;
                    MessageBox.Show(
                        _InterfaceManager,
                        CustomMessage.Get(err, ErrorType.ServerError),
                        DisplayName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
            else
            {
                _InterfaceManager.ShowMDI(ActiveForm);
            }
        }
        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            // Unsubscribing before disposing releases the handler on the closed form, and nulling
            // the field makes the next menu click create a new form.
            if (ActiveForm != null)
            {
                (sender as UferrMassUtilityMultiplierUpdater).FormClosed -= OnFormClosed;
                (sender as UferrMassUtilityMultiplierUpdater).Dispose();
                ActiveForm = null;
            }
        }
        public void OnDeactivated(IInterfaceManager InterfaceManager)
        {
            InterfaceManager.RemoveMenuItem(_MenuItem);
            InterfaceManager = null;
            _InterfaceManager = null;
            _MenuItem = null;
        }
        #endregion

        public IEnumerable<Assembly> GetWcfClientAssemblies()
        {
            // Reports this add-in's own assembly as its only WCF client assembly.
            return new System.Reflection.Assembly[] { typeof(MUMUModuleAddIn).Assembly };
        }
    }
}
