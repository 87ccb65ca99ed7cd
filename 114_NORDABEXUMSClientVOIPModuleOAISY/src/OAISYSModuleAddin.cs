/*
 * Registers the OAISYS client module as a shared MEF add-in. Its identity comes from the Guid
 * attribute on the class and its display name is fixed. Activation and deactivation do nothing,
 * and it reports its own assembly as the one that holds the WCF client types.
 */
using NORDABEX.UMS.Addin.Client;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Runtime.InteropServices;

namespace NORDABEX.UMS.Client.VOIPModule.OAISYS
{
    [Guid("C5732A3B-FD8A-4968-BF7F-499DF9EA521B")]
    [Export(typeof(IUMSClientAddin))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class OAISYSModuleAddin : IUMSClientAddin
    {
        private readonly Guid _AddinID;

        public OAISYSModuleAddin()
        {
            // Reads the class's own GuidAttribute, so AddinID always matches the declared Guid.
            _AddinID = new Guid((Attribute.GetCustomAttribute(this.GetType(), typeof(GuidAttribute)) as GuidAttribute).Value);
        }

        public string DisplayName
        {
            get { return "OAISYS Client Module"; }
        }

        public Guid AddinID
        {
            get { return _AddinID; }
        }

        public void OnActivated(IInterfaceManager InterfaceManager)
        {
        }

        public void OnDeactivated(IInterfaceManager InterfaceManager)
        {
        }

        public IEnumerable<Assembly> GetWcfClientAssemblies()
        {
            return new Assembly[] { typeof(OAISYSModuleAddin).Assembly };
        }
    }
}
