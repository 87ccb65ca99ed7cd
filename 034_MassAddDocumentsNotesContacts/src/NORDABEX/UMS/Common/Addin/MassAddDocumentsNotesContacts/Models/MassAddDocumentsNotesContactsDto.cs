/*
 * Is the batch that StartProcess receives: the customer locations to act on, and for each item
 * kind the list of models to add. Both properties are null until they are assigned.
 */
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts.Models
{
    [Serializable]
    [DataContract]
    public class MassAddDocumentsNotesContactsDto
    {
        [DataMember]
        public List<MassAddCustomerLocationDto> CustomerLocations { get; set; }

        [DataMember]
        public Dictionary<MassAddDocumentsNotesContactsType, IList<ModelBase>> Items { get; set; }
    }
}
