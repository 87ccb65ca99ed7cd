/*
 * Edits or creates one usage factor type record. Save stamps the first row of the DataSource's
 * first table with the current user and company IDs, then sends the XML from GetXML() to the code
 * library service: an update in Edit mode, otherwise a create whose returned ID is stored.
 * PreLoadData runs first, building the data source when none exists or binding the one already
 * given. Both methods show a message box and return false on any exception.
 */
using System;
using System.Windows.Forms;
using System.Data;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using FormAccess = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
	/// <summary>
	/// Summary description for EditUsageFactorType.
	/// </summary>
	public partial class EditUsageFactorType : NordabexBaseEditForm
	{
		/// <summary>
		/// Backing field for UsageFactorTypeID; after a create, Save overwrites it with the ID
		/// returned by the service.
		/// </summary>
		private int intUsageFactorTypeID;

		#region properties
			public int UsageFactorTypeID
			{
				get
				{
					return intUsageFactorTypeID;
				}
				set
				{
					intUsageFactorTypeID = value;
				}
			}
		#endregion

		#region constructor
	
		public EditUsageFactorType()
		{
			// The cancel button is assigned only after InitializeComponent, so ocgOKCancel is
			// already set up; Escape then closes the form through it.
			InitializeComponent();
			// Set properties
			this.CancelButton = this.ocgOKCancel.NordabexCancelBtn;
		}
		#endregion

		#region overriden methods

		protected override bool Save()
		{
			try
			{
                // Each column is added only when missing, so the row assignment below cannot fail
                // on an absent column. An empty table makes Rows[0] throw, and the generic handler
                // catches it.
                if (!((DataSet)DataSource).Tables[0].Columns.Contains("UserAltered"))
                {
                    ((DataSet)DataSource).Tables[0].Columns.Add(new System.Data.DataColumn("UserAltered", typeof(System.Int32)));
                }

                ((DataSet)DataSource).Tables[0].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;

                if (!((DataSet)DataSource).Tables[0].Columns.Contains("CompanyID"))
                {
                    ((DataSet)DataSource).Tables[0].Columns.Add(new System.Data.DataColumn("CompanyID", typeof(System.Int32)));
                }

                ((DataSet)DataSource).Tables[0].Rows[0]["CompanyID"] = NORDABEXInit.CompanyID;

                // Any mode other than Edit, for example a new record, is sent as a create.
                if (base.FormMode == FormAccess.Edit)
				{
					RemoteObjects.Invoke(delegate (ICodeLibrary objCodeLibrary)
					{
						objCodeLibrary.EditUsageFactorType(GetXML());
					});
				}
				else
				{
					UsageFactorTypeID = RemoteObjects.Invoke(delegate (ICodeLibrary objCodeLibrary)
					{
						return objCodeLibrary.CreateUsageFactorType(GetXML());
					});

				}

				return true;
			}
			catch(FacadeException objFacadeException)
			{
				// Returning false tells the caller that the save failed, so the form can stay open
				// for corrections.
				MessageBox.Show(this, CustomMessage.Get(objFacadeException, eprValidate, this), this.Text, 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.Unknown), this.Text, 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		public override bool PreLoadData()
		{
			try
			{
				// Call BuildDataSource or SetDataBindings
				if(DataSource == null)
					BuildDataSource();
				else
					SetDataBindings();

				DisplayTextUpperCase();

				return true;
			}
			catch(FacadeException objFacadeException)
			{
				MessageBox.Show(this.Owner, objFacadeException.Message, this.Text, 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			catch(Exception ex)
			{
				MessageBox.Show(this.Owner, CustomMessage.Get(ex, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.LoadForm), this.Text, 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}
		#endregion
		
		#region private methods
		private void DisplayTextUpperCase()
		{
			_ = NORDABEXInit.IsTextUpperCase;
		}
		#endregion
	}
}
