/*
 * Names a testing schedule through DescriptionBase. Its ID reuses the inherited ModelID, and both
 * its string form and its equality come from the base.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    [Serializable]
    [DataContract]
    public class TestingSchedule : DescriptionBase, IEquatable<TestingSchedule> 
    {
        [DataMember]
        public virtual int TestingScheduleID { get { return base.ModelID; } set { base.ModelID = value; } }

        /// <summary>
        /// Returns only the description, so a list of schedules shows their descriptions.
        /// </summary>
        public override string ToString()
        {
            return Description;
        }

        /// <summary>
        /// Defers to the base class comparison, so two schedules are equal exactly when that
        /// comparison says they are.
        /// </summary>
        public virtual bool Equals(TestingSchedule other)
        {
            return base.Equals(other);
        }
    }
}
