/*
 * A form that passes a new GatewayReconciliationSettingsView to its base host constructor, which
 * runs before InitializeComponent applies the dialog's fixed size, title and border.
 */
using NORDABEX.UMS.Client.Common.Controls.Payments;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Payments
{
    /// <summary>
    /// Hosts a <see cref="GatewayReconciliationSettingsView"/>.
    /// </summary>
    public partial class GatewayReconciliationSettingsHost : Presentation.Forms.NordabexBaseElementHostForm
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public GatewayReconciliationSettingsHost() : base(new GatewayReconciliationSettingsView())
        {
            InitializeComponent();
        }        
    }
}
