/*
 * Declares the WCF service contract for starting a mass add of documents, notes and contacts, and
 * the enum that names those three item kinds. The ServiceKnownType list lets the data contract
 * serializer accept the listed concrete types, the add-in DTOs and the error list wherever they
 * travel as a base type or as object. StartProcess takes a company, the altering user and the
 * batch DTO and returns a Guid. The interface also inherits IProcessBase.
 */
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts.Models;
using NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts.Resources;
using NORDABEX.UMS.Interfaces;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ServiceModel;

namespace NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts
{
    [WcfServicePath(MassAddDocumentsNotesContactsConstants.ServiceBasePath)]
    [ExceptionMarshallingBehavior]
    [ServiceContract(Namespace = MassAddDocumentsNotesContactsConstants.Namespace)]
    [ServiceKnownType(typeof(NORDABEX.UMS.Shared.Models.Document))]
    [ServiceKnownType(typeof(NORDABEX.UMS.Shared.Models.Customers.AccountNote))]
    [ServiceKnownType(typeof(NORDABEX.UMS.Shared.Models.Contact))]
    [ServiceKnownType(typeof(NORDABEX.UMS.Interfaces.ProcessStatus))]
    [ServiceKnownType(typeof(System.Exception))]
    [ServiceKnownType(typeof(System.ArgumentException))]
    [ServiceKnownType(typeof(NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts.Models.MassAddDocumentsNotesContactsDto))]
    [ServiceKnownType(typeof(NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts.Models.MassAddDocumentsNotesContactsProcessErrorDto))]
    [ServiceKnownType(typeof(List<NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts.Models.MassAddDocumentsNotesContactsProcessErrorDto>))]
    public interface IMassAddDocumentsNotesContacts : IProcessBase
    {
        /// <summary>
        /// The company and user ids travel as separate arguments. The DTO carries only the customer
        /// locations and the items grouped by kind.
        /// </summary>
        [OperationContract]
        Guid StartProcess(int companyId, int userAlteredId, NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts.Models.MassAddDocumentsNotesContactsDto massAddItems);
    }

    /// <summary>
    /// These members key MassAddDocumentsNotesContactsDto.Items, fill an error's ErrorType and pick
    /// the branch in GetItemDescription. The data contract serializer writes enum values by member
    /// name, so renaming a member changes what crosses the wire.
    /// </summary>
    public enum MassAddDocumentsNotesContactsType
    {
        //
        // Summary:
        //     Mass Add Documents
        [Description("Customer Documents")]
        Documents,

        //
        // Summary:
        //     Mass Add Notes
        Notes,

        //
        // Summary:
        //     Mass Add Contacts
        Contacts
    }
}
