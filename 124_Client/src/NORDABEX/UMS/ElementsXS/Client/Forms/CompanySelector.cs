/*
 * Modal dialog that lists companies from the ICompany remote service and exposes the chosen one
 * through SelectedCompanyID. On load it binds the combo box to the Company and CompanyID columns
 * and records the initial selection. After that it updates the field on every selection change.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Data;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Utils;

#endregion

namespace NORDABEX.UMS.ElementsXS.Client.Forms
{
    public partial class CompanySelector : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm
    {
        /// <summary>
        /// Holds 0 until the Load handler runs.
        /// </summary>
        public int SelectedCompanyID;

        public CompanySelector()
        {
            SelectedCompanyID = 0;
            InitializeComponent();
        }

        #region Event Handlers

        public void CompanySelector_Load( object sender, EventArgs e )
        {
            lcgSelectCompany.ComboBoxDataSource = RemoteObjects.Invoke<ICompany, DataTable>( a => a.ListCompanies() );
            lcgSelectCompany.ComboBoxDisplayMember = "Company";
            lcgSelectCompany.ComboBoxValueMember = "CompanyID";
            // The handler is attached only after the data source and the display and value members
            // are set.
            lcgSelectCompany.ComboBoxSelectedValueChanged += lcgCompany_ComboBoxSelectedValueChanged;
            //Select the first Company in the combobox by default
            SelectedCompanyID = ( int ) lcgSelectCompany.ComboBoxSelectedValue;
        }

        private void lcgCompany_ComboBoxSelectedValueChanged()
        {
            // Casts the selected value to int, since CompanyID is used as the value member.
            SelectedCompanyID = ( int ) lcgSelectCompany.ComboBoxSelectedValue;
        }
        #endregion Event Handlers
    }
}
