/*
 * Plugs the EasyPop listener into the UMS client as a shared add-in exported through MEF.
 * Activation starts the local WCF service, and deactivation stops it. The add-in's ID is read from
 * its own Guid attribute. Its own assembly is reported to the host as the source of WCF client
 * types.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using NORDABEX.UMS.Addin.Client;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using NORDABEX.UMS.Client.PhoneSystemModule.MitelEasyPop.Controllers;

namespace NORDABEX.UMS.Client.PhoneSystemModule.MitelEasyPop
{
    [Guid("c8789a7a-d783-4491-b81b-c4f7b4f3d9f5")]
    [Export(typeof(IUMSClientAddin))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class MitelEasyPopAddin : IUMSClientAddin
    {
        private readonly Guid addInID;
        private IInterfaceManager interfaceManager;

        public MitelEasyPopAddin()
        {
            // Reads the Guid attribute from the runtime type, so AddinID always equals the GUID
            // declared on the class.
            GuidAttribute attr = (GuidAttribute)Attribute.GetCustomAttribute(this.GetType(), typeof(GuidAttribute));
            this.addInID = new System.Guid(attr.Value);
                
        }

        public string DisplayName { get { return @""; } }
        public Guid AddinID
        {
            get { return addInID; }
        }
        public IEnumerable<Assembly> GetWcfClientAssemblies()
        {
            return new Assembly[] { typeof(MitelEasyPopAddin).Assembly };
        }

        /// <summary>
        ///  Called by Addin when the Addin is activated.
        /// </summary>
        /// <param name="interfaceManager"><see cref="IInterfaceManager" /> used to allow Addin to interact with the UMS Client UI.</param>
        public void OnActivated(IInterfaceManager interfaceManager)
        {
            // Start already shows its own message for failures while opening the host. This catch
            // covers exceptions thrown outside that inner try, such as during endpoint setup, and
            // passes the interface manager as the dialog owner.
            try
            {
                MitelEasyPopSvc.Start();
            }
            catch (Exception ex)
            {
                this.interfaceManager = interfaceManager;
                MessageBox.Show(this.interfaceManager, ex.Message, "Mitel EasyPop Addin Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Called by Addin when the Addin is deactivated.
        /// </summary>
        /// <param name="interfaceManager"><see cref="IInterfaceManager" /> used to allow Addin to interact with the UMS Client UI.</param>
        public void OnDeactivated(IInterfaceManager interfaceManager)
        {
            // Stop closes the host only when it is open, so calling this after a failed start has
            // no effect.
            MitelEasyPopSvc.Stop();
        }
    }
}
