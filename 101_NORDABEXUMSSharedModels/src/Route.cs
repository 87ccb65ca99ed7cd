/*
 * Holds one route as a serializable data contract: route number and description, active and
 * automated-reading flags, a window of days and the cycle it belongs to. RouteID is kept in
 * ModelBase's ModelID. Each property reads and writes one private field declared at the end of the
 * class, with no checks.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// A wrapper class that will hold all information
    /// about a specific route such as the route
    /// number, description and if it is active
    /// 
    /// Version 1.1
    /// </summary>
    [Serializable]
    [DataContract]
    public class Route : ModelBase
    {
        #region Constructors
        public Route() { }
        #endregion Constructors

        #region Properties
        [DataMember]
        public virtual int RouteID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        [DataMember]
        public virtual string RouteNo
        {
            get { return strRouteNo; }
            set { strRouteNo = value; }
        }
        
        [DataMember]
        public virtual string RouteDesc
        {
            get { return strRoute; }
            set { strRoute = value; }
        }

        [DataMember]
        public virtual bool IsActive
        {
            get { return blnIsActive; }
            set { blnIsActive = value; }
        }

        [DataMember]
        public virtual bool WillAutomateReading
        {
            get { return blnWillAutomateReadings; }
            set { blnWillAutomateReadings = value; }
        }
        
        /// <summary>
        /// WindowDays is a plain int with no range check, so negative values are stored as given.
        /// </summary>
        [DataMember]
        public virtual int WindowDays
        {
            get { return intWindowDays; }
            set { intWindowDays = value; }
        }

        /// <summary>
        /// CycleID and Cycle use separate fields. Assigning a Cycle object does not update CycleID,
        /// and setting CycleID does not load or clear Cycle, so code that relies on both must set
        /// both.
        /// </summary>
        [DataMember]
        public virtual int CycleID
        {
            get { return intCycleID; }
            set { intCycleID = value; }
        }

        [DataMember]
        public virtual Cycle Cycle
        {
            get { return cylCycle; }
            set { cylCycle = value; }
        }
        #endregion Properties

        #region Class Variables
        private string strRouteNo;
        private string strRoute;
        private bool blnIsActive;
        private int intCycleID;
        private Cycle cylCycle;
        private bool blnWillAutomateReadings;
        private int intWindowDays;
        #endregion Class Variables
    }
}
