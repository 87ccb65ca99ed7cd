/*
 * Dialog for adding a rate demographic. PreLoadData builds the edit table and fills the type and
 * category combos. Picking a type filters the categories, and picking a category fetches its
 * factors from the server. Save sends the table as XML to CreateRateDemographic. RateID and
 * RDTypeID must be set before PreLoadData runs, because their values are copied into column
 * defaults at that point.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;

namespace NORDABEX.UMS.Client.Forms.Rates
{
    using Common = NORDABEX.UMS.Client.Common;
    public partial class EditRateDemographic : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
    {
        #region Private Variables

        private DataTable dtbDemographicType;
        private DataTable dtbDemographic;
        /// <summary>
        /// Edit source for the dialog; PreLoadData adds RateID, RDTypeID and UserAltered columns to
        /// it, whose defaults are fixed when they are added.
        /// </summary>
        private DataTable dtbRateDemographic;
        private Int32 intRateID;
        private Int32 intRDTypeID;

        #endregion

        #region Constructors

        public EditRateDemographic()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handlers

        private void lcgDemographicTypeID_ComboBoxSelectedIndexChanged()
        {
            // Returns early until PreLoadData has loaded the demographic list.
            if (dtbDemographic==null)
            {
                return;
            }

            // With no type selected the value stays 0, so the filter becomes "DemographicTypeID =
            // 0"; type 3 gives "DemographicTypeID = 3".
            Int32 intSelValue = 0;

            if (lcgDemographicTypeID.ComboBoxSelectedValue != null)
            {
                intSelValue = (int)lcgDemographicTypeID.ComboBoxSelectedValue;
            }

            dtbDemographic.DefaultView.RowFilter = "DemographicTypeID = " +
                intSelValue.ToString();
            // The category combo lists dtbDemographic.DefaultView, so the filter narrows its rows;
            // it is then rebound to the edit table after its list changes.
            DataBindingManager.SetDataBindings(dtbRateDemographic, lcgDemographicID);
        }


        private void lcgDemographicID_ComboBoxSelectedIndexChanged()
        {
            if (dtbRateDemographic==null)
            {
                return;
            }

            Int32 intSelValue = 0;

            if (lcgDemographicID.ComboBoxSelectedValue != null)
            {
                intSelValue = (int)lcgDemographicID.ComboBoxSelectedValue;
            }

            // Each category change makes a remote call for that demographic's factors, asking for
            // ID 0 when the category is blank.
            DataTable dtbDemographicFactor = RemoteObjects.Invoke<IRUBS, System.Data.DataTable>
                (objRubs => objRubs.ListDemographicFactor(intSelValue));

            lcgDemographicFactorID.Bind(dtbDemographicFactor,
                                      "DemographicFactor",
                                      "DemographicFactorID");
            DataBindingManager.SetDataBindings(dtbRateDemographic,
                                               lcgDemographicFactorID);
        }


        #endregion

        #region Protected Methods

        public override bool PreLoadData()
        {
            // The edit table is created first, so the category handler's null guard no longer
            // stops it once the combos are filled below.
            dtbRateDemographic = BuildDataSource("RateDemographic");

            DataColumn dcRateID = new DataColumn("RateID", typeof(System.Int32));
            dcRateID.DefaultValue = intRateID;
            dtbRateDemographic.Columns.Add(dcRateID);

            DataColumn dcRDTypeID = new DataColumn("RDTypeID", typeof(System.Int32));
            dcRDTypeID.DefaultValue = intRDTypeID;
            dtbRateDemographic.Columns.Add(dcRDTypeID);

            DataColumn dcUserAltered = new DataColumn("UserAltered", typeof(System.Int32));
            dcUserAltered.DefaultValue = Common.NORDABEXInit.UserIDNo;
            dtbRateDemographic.Columns.Add(dcUserAltered);

            dtbDemographic = RemoteObjects.Invoke<IRUBSUtils, DataTable>
                (objRubsUtils => objRubsUtils.ListDemographic(
                Common.NORDABEXInit.CompanyID));
            lcgDemographicID.ComboBoxDisplayMember = "DemographicDesc";
            lcgDemographicID.ComboBoxValueMember = "DemographicID";
            // Binding the DefaultView rather than the table is what lets the type handler's
            // RowFilter narrow this list.
            lcgDemographicID.ComboBoxDataSource = dtbDemographic.DefaultView;

            dtbDemographicType = RemoteObjects.Invoke<IRUBS, System.Data.DataTable>
                                    (objRubs => objRubs.ListDemographicType());
            // The type combo is bound after dtbDemographic is loaded, so its change handler can
            // apply the filter.
            lcgDemographicTypeID.Bind(dtbDemographicType,
                                      "DemographicType",
                                      "DemographicTypeID");

            return base.PreLoadData();
        }

        protected override bool Save()
        {
            try
            {
                string strXML = GetXML();
                RemoteObjects.Invoke<IRates, int>
                    (objRates => objRates.CreateRateDemographic(strXML));
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(fe, eprValidate, this),
                                Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning false skips base.Save.
                return false;
            }
            catch (Exception e)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(e, ErrorType.Risk),
                                Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return base.Save();
        }

        #endregion 

        #region Public Properties

        /// <summary>
        /// Read into the RateID column default by PreLoadData.
        /// </summary>
        protected internal Int32 RateID
        {
            get
            {
                return intRateID;
            }
            set
            {
                intRateID = value;
            }
        }
        /// <summary>
        /// Read into the RDTypeID column default by PreLoadData.
        /// </summary>
        protected internal Int32 RDTypeID
        {
            get
            {
                return intRDTypeID;
            }
            set
            {
                intRDTypeID = value;
            }
        }
        #endregion

    }
}
