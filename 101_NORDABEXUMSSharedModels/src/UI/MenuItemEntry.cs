/*
 * Serializable menu item whose MenuItemID is stored in the inherited ModelID and also read as a
 * MenuItemEntryType value.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.UI
{
    [Serializable]
    [DataContract]
    [DebuggerDisplay("{MenuItemID} - {Description}")]
    public class MenuItemEntry : ModelBase
    {
        [DataMember] public int MenuItemID { get { return this.ModelID; } set { this.ModelID = value; } }
        /// <summary>
        /// The ID is cast on every read without a check, so an ID outside the enum gives an
        /// undefined enum value; without DataMember this property is not part of the contract.
        /// </summary>
        public MenuItemEntryType MenuItemEntryType => (MenuItemEntryType)MenuItemID;
        [DataMember] public MenuItemType MenuItemType { get; set; }
/*<remarks>MenuItem Selected Description</remarks>*/
        [DataMember] public String Description { get; set; }
    }
}
