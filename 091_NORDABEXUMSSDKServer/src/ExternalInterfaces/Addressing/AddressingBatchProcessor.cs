/*
 * Writes a batch of corrected addresses to the database one at a time and collects the failed ones
 * into a DataTable that becomes the process result. ProcessCore unpacks its arguments and
 * recreates the error table. For each address it calls the contact or customer persist method.
 * Each of those adds its own key and street parameters, then hands off to
 * ExecuteWithCommonParameters for the shared fields and the stored procedure call. A failure on
 * one address is recorded by AddError and the loop moves on to the next.
 */
using NORDABEX.UMS.FCL.DAL;
using NORDABEX.UMS.FCL.Utils;
using NORDABEX.UMS.Process;
using NORDABEX.UMS.SDK.Common.Exceptions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.ExternalInterfaces.Cass;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.Addressing
{
    /// <summary>
    /// This class serves as a Processor to perform a batch address correction process in a separated thread.
    /// </summary>
    public class AddressingBatchProcessor : ProcessControllerEx
    {
        #region Properties

        /// <summary>
        /// Set from the process arguments before the loop, so every persisted row is stamped with
        /// the same user value.
        /// </summary>
        private int UserAltered { get; set; }

        /// <summary>
        /// Recreated at the start of each ProcessCore run; it must exist before AddError is called.
        /// </summary>
        private DataTable Errors { get; set; }

        #endregion

        #region Overriden

        protected override void ProcessCore(object data)
        {
            // Expects an array with the address sequence at index 0 and a boxed int at index 1; a
            // boxed value of any other numeric type makes the unboxing cast throw.
            var args = data as object[];
            var addressesToCorrect = args[0] as IEnumerable<AddressCorrection>;
            UserAltered = (int)args[1];
            // Count enumerates the sequence once here for the progress total, and the foreach
            // enumerates it again.
            TotalRecordCount = addressesToCorrect.Count();
            Errors = CreateErrorTable();

            foreach (var address in addressesToCorrect)
            {
                // Exceptions are caught per address, so one rejected row becomes an error row
                // instead of ending the batch. This includes an SDKException raised for a non-zero
                // return code.
                try
                {
                    if (address.IsContact)
                        PersistContactAddress(address.Address);
                    else
                        PersistCustomerAddress(address.Address);
                }
                catch (System.Data.Common.DbException dbex)
                {
                    // Database exceptions get their message through the shared utility; any other
                    // exception contributes its own Message.
                    AddError(address, Utilities.GetDataExceptionMessage(dbex));
                }
                catch (Exception e)
                {
                    AddError(address, e.Message);
                }

                // Progress advances once per address, whether it was saved or failed.
                Increment();
            }

            // An empty table means every address was persisted without an exception.
            Result = Errors;
        }

        #endregion

        #region Common Methods

        /// <summary>
        /// Appends the fields shared by both address kinds after the caller's type-specific ones
        /// and executes the routine. A non-zero return code becomes an SDKException carrying the
        /// procedure's error message. The two output parameters are read only after
        /// ExecuteNonQuery, because their values come back from that call.
        /// </summary>
        private void ExecuteWithCommonParameters(Address address, string routineName, IList<IDbDataParameter> parameters)
        {
            parameters.AddInParameter(InputParameter.City, address.City);
            // Null-conditional access passes null when State, County or Country is not set, rather
            // than throwing.
            parameters.AddInParameter(InputParameter.StateAbv, address.State?.StateAbv);
            parameters.AddInParameter(InputParameter.CarrierRte, address.CarrierRte);
            parameters.AddInParameter(InputParameter.CountyName, address.County?.CountyName);
            parameters.AddInParameter(InputParameter.ZipCode, address.ZIPCode);
            parameters.AddInParameter(InputParameter.CountryAbv, address.Country?.CountryAbv);
            parameters.AddInParameter(InputParameter.UserAltered, UserAltered);
            parameters.AddRowVersionParameter(ParameterDirection.Input, address.RowVersion);
            var returnCodeParam = parameters.AddReturnCodeParameter();
            var errorMsgParam = parameters.AddErrorMessageParameter();

            DataStoreHelper.ExecuteNonQuery(parameters, routineName);
            int returnCode = returnCodeParam.GetSafeInt32();
            if (returnCode != 0)
                throw new SDKException(returnCode, errorMsgParam.GetSafeString());
        }

        #endregion

        #region Persist Methods

        /// <summary>
        /// Contact addresses use the AddressID, Address1 and Address2 parameter names and the
        /// contact persist procedure.
        /// </summary>
        private void PersistContactAddress(Address address)
        {
            var parameters = DataStoreHelper.CreateParameters();
            parameters.AddInParameter(InputParameter.AddressID, address.AddressID);
            parameters.AddInParameter(InputParameter.Address1, address.Address1);
            parameters.AddInParameter(InputParameter.Address2, address.Address2);
            ExecuteWithCommonParameters(address, StoredProcedure.ContactAddressCorrectionPersist, parameters);
        }

        /// <summary>
        /// Same flow as the contact version, but with the customer-address parameter names and
        /// procedure.
        /// </summary>
        private void PersistCustomerAddress(Address address)
        {
            var parameters = DataStoreHelper.CreateParameters();
            parameters.AddInParameter(InputParameter.CustomerAdrsID, address.AddressID);
            parameters.AddInParameter(InputParameter.CustomerAdrs1, address.Address1);
            parameters.AddInParameter(InputParameter.CustomerAdrs2, address.Address2);
            ExecuteWithCommonParameters(address, StoredProcedure.CustomerAddressCorrectionPersist, parameters);
        }

        #endregion

        #region Error management

        /// <summary>
        /// Each column is created by name only, so it holds strings by default.
        /// </summary>
        private DataTable CreateErrorTable()
        {
            var table = new DataTable();
            table.Columns.AddRange(new DataColumn[]
            {
                new DataColumn(ColumnMapping.CustomerID),
                new DataColumn(ColumnMapping.AccountNo),
                new DataColumn(ColumnMapping.PersonFName),
                new DataColumn(ColumnMapping.PersonLName),
                new DataColumn(ColumnMapping.LocationID),
                new DataColumn(ColumnMapping.LocationNo),
                new DataColumn(ColumnMapping.ErrorMsg)
            });
            return table;
        }

        /// <summary>
        /// Fills the account, location number, first name, last name and message columns from the
        /// failed item.
        /// </summary>
        private void AddError(AddressCorrection item, string message)
        {
            var row = Errors.NewRow();
            row[ColumnMapping.AccountNo] = item.AccountNo;
            row[ColumnMapping.LocationNo] = item.LocationNo;
            row[ColumnMapping.PersonFName] = item.FirstName;
            row[ColumnMapping.PersonLName] = item.LastName;
            row[ColumnMapping.ErrorMsg] = message;
            Errors.Rows.Add(row);
        }
        #endregion
    }
}
