/*
 * Edits one row of connection details for the Yardi interface and implements IConnDetailsConfig.
 * Setting DataSource swaps in the caller's table, binds the platform combo to a fixed list and
 * selects the platform stored in row 0. Later platform choices and validated license files are
 * written back into that same row 0. DataSource must therefore be set with at least one row before
 * either handler fires.
 */
using System;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.PropMgmtInterface;
using NORDABEX.UMS.FWK.UI.Button;

namespace NORDABEX.UMS.PropMgmtInterface.Client.Forms
{
    /// <summary>
    /// Properties management connection detail screen
    /// </summary>
    public partial class YardiConnectionDetails : NordabexUserControl, IConnDetailsConfig
    {
        private DataTable dtbConnDetails = null;
        private DataTable dtbPlatforms = null;

        public YardiConnectionDetails()
        {
            InitializeComponent();

            //Initialize platform list
            this.dtbPlatforms = new DataTable("Platforms");
            this.dtbPlatforms.Columns.Add("Platform", typeof(string));
            // The blank first entry lets the combo show no platform; the change handler ignores
            // it, so it is never written back.
            this.dtbPlatforms.Rows.Add("");
            this.dtbPlatforms.Rows.Add("SQL Server");
            this.dtbPlatforms.Rows.Add("Oracle");

            // This placeholder has a Platform column but no rows; the DataSource setter replaces
            // it.
            this.dtbConnDetails = new DataTable("ConnDetails");
            this.dtbConnDetails.Columns.Add(new DataColumn("Platform", typeof(string)));
        }

        public DataTable DataSource
        {
            get
            {
                return this.dtbConnDetails;
            }
            set
            {
                //Table
                this.dtbConnDetails = value;
                this.lcgPlatform.NordabexCombo.Bind(this.dtbPlatforms, "Platform", "Platform");
                // This throws if the assigned table has no rows, so callers must supply at least
                // one.
                this.lcgPlatform.NordabexCombo.SelectedValue = this.dtbConnDetails.Rows[0]["Platform"];
            }
        }

        public string FormTitle
        {
            get
            {
                return "Yardi";
            }
        }

        private void lcgPlatform_ComboBoxSelectedValueChanged()
        {
            // A null or blank selection leaves the stored platform unchanged.
            if (!string.IsNullOrEmpty((this.lcgPlatform.NordabexCombo.SelectedValue ?? string.Empty).ToString()))
            {
                this.dtbConnDetails.Rows[0]["Platform"] = this.lcgPlatform.NordabexCombo.SelectedValue.ToString();
            }
        }

        private void YardiLicenseFile_Validated(object sender, EventArgs e)
        {
            String licenseFileName = this.YardiLicenseFile.FileName;
            String licenseFileData = string.Empty;

            // With no path chosen, licenseFileData stays empty and the row is not touched.
            if (!string.IsNullOrEmpty(licenseFileName))
            {
                try
                {
                    using (StreamReader sR = new StreamReader(licenseFileName))
                    {
                        licenseFileData = sR.ReadToEnd();
                    }

                }
                catch (Exception ex)
                {
                    // After a read error the data stays empty, so any license already in the row
                    // is kept.
                    MessageBox.Show(this, ex.Message, "Yardi Interface", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }


            if (!string.IsNullOrEmpty(licenseFileData))
            {
                // Columns are added only on first use, so validating again overwrites the values
                // instead of failing on a duplicate column.
                if (!this.dtbConnDetails.Columns.Contains("InterfaceLicense"))
                {
                    this.dtbConnDetails.Columns.Add(new DataColumn("InterfaceLicense", typeof(string)));
                }

                if (!this.dtbConnDetails.Columns.Contains("iFileNameTextBox"))
                {
                    this.dtbConnDetails.Columns.Add(new DataColumn("iFileNameTextBox", typeof(string)));
                }

                this.dtbConnDetails.Rows[0]["InterfaceLicense"] = licenseFileData;
                this.dtbConnDetails.Rows[0]["iFileNameTextBox"] = licenseFileName;
            }
        }

    }
}
