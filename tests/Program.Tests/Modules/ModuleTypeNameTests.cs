using System;
using System.Windows.Forms;
using NORDABEX.UMS.Client.ExternalInterfaces.Accounting;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.PropMgmtInterface;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.DocMgmtProviders;
using Xunit;

namespace Program.Tests.Modules
{
    /// <summary>
    /// The modules that the client finds by an assembly-qualified type name from a setting or a server row, not by
    /// the add-in loader: each is built under the assembly name that its type name gives.
    /// </summary>
    public class ModuleTypeNameTests
    {
        [Fact]
        public void The_modules_named_by_settings_and_server_rows_resolve_under_those_names()
        {
            // A custom report's TypeToInvoke, the document management provider's ClientModuleType, the GL export
            // module of GLAppConfig.xml and the community interface's ClientModuleType, as the client hands them to
            // Type.GetType, and the type each caller casts the result to.
            Assert.True(typeof(Form).IsAssignableFrom(Type.GetType("NORDABEX.UMS.Client.Custom.BraneZa.GaldaTixExport, NORDABEX.UMS.Client.Custom.BraneZa")));
            Assert.True(typeof(IDocMgmtProviderClient).IsAssignableFrom(Type.GetType("NORDABEX.UMS.DocStar.Client.DocStarInterface, NORDABEX.UMS.DocStar.Client")));
            Assert.True(typeof(IGeneralLedgerExport).IsAssignableFrom(Type.GetType("NORDABEX.UMS.Sage.MIPInterface.SageMIPExport, NORDABEX.UMS.Sage.MIPInterface")));
            Assert.True(typeof(IConnDetailsConfig).IsAssignableFrom(Type.GetType("NORDABEX.UMS.PropMgmtInterface.Client.Forms.YardiConnectionDetails, NORDABEX.UMS.PropMgmtInterface.Client")));
        }
    }
}
