/*
 * Defines two read-only Windows Forms text-box columns for a certificates grid, titled from
 * resource keys and bound to the CertificateNo and ExpirationDate properties of the rows. A WPF
 * user control builds this column set right after loading its markup and exposes it through
 * CertificateColumns. Columns are created only at runtime, so inside a designer both fields stay
 * null.
 */
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common.Controls.Testing
{
    public class CertificateGridColumns : FWK.UI.DataGridView.Columns.DataGridViewColumns
    {
        public readonly DataGridViewTextBoxColumn CertficateNo;
        public readonly DataGridViewTextBoxColumn ExpirationDate;

        public CertificateGridColumns()
        {
            // LicenseManager reports Designtime while a visual designer hosts the control, so the
            // resource lookups run only at runtime and the fields are otherwise left null.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                CertficateNo = new DataGridViewTextBoxColumn()
                {
                    ReadOnly = true,
                    HeaderText = FWK.UI.ResourceHolder.GetGridHeaders("TesterMaintenance.dgvCertificates.CertificateNo"),
                    DataPropertyName = "CertificateNo"
                };

                ExpirationDate = new DataGridViewTextBoxColumn()
                {
                    ReadOnly = true,
                    HeaderText = FWK.UI.ResourceHolder.GetGridHeaders("TesterMaintenance.dgvCertificates.ExpirationDate"),
                    DataPropertyName = "ExpirationDate"
                };                
            }
        }
    }

    public partial class CertificatesGridControl : System.Windows.Controls.UserControl
    {
        public CertificateGridColumns CertificateColumns { get; private set; }
        public CertificatesGridControl()
        {
            InitializeComponent();
            CertificateColumns = new CertificateGridColumns();
        }
    }
}
