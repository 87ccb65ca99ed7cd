/*
 * Shows an output-folder picker inside a "Details" group box, and as an IConnDetailsConfig exposes
 * a replaceable connection-details DataTable and a fixed title.
 */
using System.Data;
using System.Windows.Forms;

using NORDABEX.UMS.SDK.Client.ExternalInterfaces.PropMgmtInterface;

namespace NORDABEX.UMS.PropMgmtInterface.Client.Forms
{
    public partial class GENERICConnectionDetails : FWK.UI.NordabexUserControl, IConnDetailsConfig
    {
        private DataTable dtbConnDetails;

        public GENERICConnectionDetails()
        {
            InitializeComponent();

            // The table starts named but with no columns or rows, so DataSource is non-null until
            // a caller assigns null.
            this.dtbConnDetails = new DataTable("ConnDetails");
        }

        public DataTable DataSource
        {
            get { return this.dtbConnDetails; }
            set { this.dtbConnDetails = value; }
        }

        public string FormTitle
        {
            get { return "AMSI"; }
        }
    }
}
