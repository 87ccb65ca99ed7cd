/*
 * Describes one problem type as a serializable record: its numeric id, code, description, domain
 * and category ids and names, priority, a CwEmployee in SubmitTo, and a list of custom fields. The
 * properties are plain get/set wrappers over private fields, and only the constructor adds logic,
 * by starting the custom field list empty.
 */
using System.Collections.Generic;
using NORDABEX.UMS.Common.Cityworks.Interfaces;
using NORDABEX.UMS.Shared.Models;
using System.Runtime.Serialization;
using System;

namespace NORDABEX.UMS.Common.Cityworks.Models
{
    [Serializable()]
    [DataContract]
    public class CwProblemLeaf : ModelBase, IProblemLeaf
    {
        private decimal _problemLeafSID;
        private string _problemLeafCode;
        private string _problemLeafDesc;
        private decimal _domainId;
        private decimal _categoryId;
        private string _category;
        private string _catDesc;
        private string _problemLeafProbCategory;
        private List<CwRequestCustomField> _customFields;
        private CwEmployee _submitTo;
        private string _priority;
        [DataMember]
        public string Priority
        {
            get { return _priority; }
            set { _priority = value; }
        }

        /// <summary>
        /// Starting the list empty lets callers add to CustomFields without a null check.
        /// Data-contract deserialization does not run this constructor, so a deserialized instance
        /// whose data lacks CustomFields holds null here.
        /// </summary>
        public CwProblemLeaf()
        {
            _customFields = new List<CwRequestCustomField>();
        }

        /// <summary>
        /// SubmitTo stays null until assigned.
        /// </summary>
        [DataMember]
        public CwEmployee SubmitTo
        {
            get { return _submitTo; }
            set { _submitTo = value; }
        }

        [DataMember]
        public decimal ProblemLeafSID
        {
            get { return _problemLeafSID; }
            set { _problemLeafSID = value; }
        }
        [DataMember]
        public string ProblemLeafCode
        {
            get { return _problemLeafCode; }
            set { _problemLeafCode = value; }

        }
        [DataMember]
        public string ProblemLeafDesc
        {
            get { return _problemLeafDesc; }
            set { _problemLeafDesc = value; }
        }
        [DataMember]
        public decimal DomainId
        {
            get { return _domainId; }
            set { _domainId = value; }
        }
        [DataMember]
        public decimal CategoryId
        {
            get { return _categoryId; }
            set { _categoryId = value; }
        }
        [DataMember]
        public string Category
        {
            get { return _category; }
            set { _category = value; }
        }
        [DataMember]
        public string CatDesc
        {
            get { return _catDesc; }
            set { _catDesc = value; }
        }
        [DataMember]
        public string ProbCategory
        {
            get { return _problemLeafProbCategory; }
            set { _problemLeafProbCategory = value; }
        }

        /// <summary>
        /// The setter stores whatever list it receives, including null, and callers share that list
        /// instance rather than a copy.
        /// </summary>
        [DataMember]
        public List<CwRequestCustomField> CustomFields
        {
            get { return _customFields; }
            set { _customFields = value; }
        }

    }
}
