/*
 * Named GL scenario with two flags marking it as charge related and deposit related;
 * GLCodeScenario links it to a GL code.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
	[Serializable]
	[DataContract]
	public class GLScenario : ModelBase
	{
        #region Private Member Variables
        private string _Scenario;
        private bool _IsChargeRelated;
        private bool _IsDepositRelated;
        #endregion

        #region Public Properties
        [DataMember]
        public virtual int GLScenarioID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        /// <summary>
        /// The two flags are separate booleans, so a scenario can be both, either or neither;
        /// nothing here makes them exclusive.
        /// </summary>
        [DataMember]
        public virtual bool IsChargeRelated
        {
            get { return _IsChargeRelated; }
            set { _IsChargeRelated = value; }
        }

        [DataMember]
        public virtual bool IsDepositRelated
        {
            get { return _IsDepositRelated; }
            set { _IsDepositRelated = value; }
        }

        [DataMember]
        public virtual string Scenario
        {
            get { return _Scenario; }
            set { _Scenario = value; }
        }
        #endregion
	}
}
