/*
 * Pairs an original and a new Installation with the date of the change, and carries no
 * serialization attributes.
 */
using System;
using NORDABEX.UMS.Shared.Models.Common;



namespace NORDABEX.UMS.Shared.Models.Inventory
{
    public class InstallationHistory : ModelBase
    {
        public virtual Installation OriginalInstallation { get; set; }
        public virtual Installation NewInstallation { get; set; }
        public virtual DateTime DateAltered { get; set; }
    }
}
