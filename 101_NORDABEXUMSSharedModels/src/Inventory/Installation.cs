using NORDABEX.Shared.Models;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    /// <summary>
    /// A physical item of equipment. May be attached to a serviceLocation directly, or through a chain of parent Installations, ultimately to a WaterMain
    /// </summary>
    [Serializable]
    [DataContract]
    public class Installation : ModelBase
    {
        /// <summary>
        /// No collections are created here, so RegisterInstallations, ChildInstallations and
        /// ServiceLocationsPrimaryOf may be null after construction.
        /// </summary>
        public Installation()
        {
        }

        #region Properties

        #region ModelID

        /// <summary>
        /// Inventory ID
        /// </summary>
        [DataMember]
        public virtual int InstallationID
        {
            // Alias of ModelID.
            get { return ModelID; }
            set { ModelID = value; }
        }

        #endregion

        /// <summary>
        /// When assigned, this is an item attached to a Inventory Item that's Installed at a service location. If this is non-null then the parent is expected to have a non-null serviceLocation or ParentMainline.
        /// </summary>
        [DataMember]
        public virtual Installation ParentInstallation { get; set; }

        /// <summary>
        /// When a Installation changes parents this would be the old parent. This is also how the child/parent structure is created.
        /// This property MUST be ignored by ToSProto because this istself with be loaded toproto and the correct relationship/stucture is built as a graph.
        /// </summary>
        [DataMember]
        public virtual Installation PreviousInstallation { get; set; }

        /// <summary>
        /// Every Installation must be assigned to a item.
        /// </summary>
        [DataMember]
        public virtual InventoryItem InventoryItem { get; set; }

        /// <summary>
        /// If installed directly at a location, rather than as a subcomponent.
        /// </summary>
        [DataMember]
        public virtual InventoryLocation InventoryLocation { get; set; }

        /// <summary>
        /// Date the item was installed.
        /// </summary>
        [DataMember]
        public virtual DateTime DateInstalled { get; set; }

        /// <summary>
        /// Either the date the item was removed. Equal to the date in inventory item status
        /// </summary>
        [DataMember]
        public virtual DateTime? DateRemoved { get; set; }

        /// <summary>
        /// Whether this is the current placement of the item; a removed installation is expected to
        /// carry DateRemoved.
        /// </summary>
        [DataMember]
        public virtual bool IsActive { get; set; }

        [DataMember]
        public virtual string Note { get; set; }

        /// <summary>
        /// Nullable, so an installation may have no position in a read route.
        /// </summary>
        [DataMember]
        public virtual int? ReadSequence { get; set; }

        [DataMember]
        public virtual HazardLevel HazardLevel { get; set; }

        [DataMember]
        public virtual IsolationCondition IsolationCondition { get; set; }

        /// <summary>
        /// Latest result only; earlier results are not held on this object.
        /// </summary>
        [DataMember]
        public virtual BackflowTestResult LatestBackflowTestResult { get; set; }
        /// <summary>
        /// Registers measured by this meter.
        /// </summary>
        [DataMember]
        public virtual ModelCollection<RegisterInstallation> RegisterInstallations { get; set; }

        /// <summary>
        /// Reverse side of ParentInstallation. A child installation is expected to reach a located
        /// ancestor through this chain.
        /// </summary>
        [DataMember]
        public virtual ModelCollection<Installation> ChildInstallations { get; set; }

        /// <summary>
        /// When this is non-null, it is the primary installation of a service location.
        /// </summary>
        [DataMember]
        public virtual ModelCollection<ServiceLocationPrimaryInstallation> ServiceLocationsPrimaryOf { get; set; }

        #endregion
    }
}
