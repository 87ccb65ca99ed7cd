/*
 * Serializable data contract describing an AMR type: a name, flags for e-code, import, export and
 * direct use, an application type string, and four nullable long file configuration IDs. AmrTypeID
 * has no storage of its own; it reads and writes ModelID inherited from ModelBase, so the two
 * names always hold the same value.
 */
using System;
using System.Runtime.Serialization;


namespace NORDABEX.UMS.Shared.Models.Inventory
{

    /// <summary>
    /// Corresponds to the AmrType class in the BLL. 
    /// </summary>
    [Serializable]
    [DataContract]
    public class AmrType : ModelBase
    {

        #region Public Properties

        [DataMember]
        public int AmrTypeID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool IsECode { get; set; }

        [DataMember]
        public string ApplicationType { get; set; }

        [DataMember]
        public bool IsImport { get; set; }

        [DataMember]
        public bool IsExport { get; set; }

        [DataMember]
        public bool IsDirect { get; set; }

        [DataMember]
        public long? ExportFileConfigID { get; set; }

        [DataMember]
        public long? ImportFileConfigID { get; set; }

        [DataMember]
        public long? StandardExportFileConfigID { get; set; }

        [DataMember]
        public long? StandardImportFileConfigID { get; set; }

        #endregion
    }
}
