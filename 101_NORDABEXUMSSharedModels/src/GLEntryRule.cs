/*
 * One posting rule inside a GLCodeScenario: a credit and a debit GLAccount plus a condition held
 * twice, as SQL text and as natural-language text.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
	[Serializable]
	[DataContract]
	public class GLEntryRule : ModelBase
	{
        #region Private Member Variables
        private GLAccount _CreditGLAccount;
        private GLAccount _DebitGLAccount;
        private GLCodeScenario _GLCodeScenario;
        private string _SQLCondition;
        private string _NaturalLanguageCondition;
        #endregion

        #region Public Properties
        [DataMember]
        public virtual int GLEntryRuleID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

       /// <summary>
       /// Credit and debit accounts are separate references; nothing here requires them to differ
       /// or to be set.
       /// </summary>
       [DataMember]
        public virtual GLAccount CreditGLAccount
        {
            get { return _CreditGLAccount; }
            set { _CreditGLAccount = value; }
        }

        [DataMember]
        public virtual GLAccount DebitGLAccount
        {
            get { return _DebitGLAccount; }
            set { _DebitGLAccount = value; }
        }

        /// <summary>
        /// Back reference to the owning scenario, whose GLEntryRules lists this rule; setting one
        /// side does not update the other.
        /// </summary>
        [DataMember]
        public virtual GLCodeScenario GLCodeScenario
        {
            get { return _GLCodeScenario; }
            set { _GLCodeScenario = value; }
        }

        /// <summary>
        /// The SQL condition is only stored; it is neither parsed nor compared with
        /// NaturalLanguageCondition.
        /// </summary>
        [DataMember]
        public virtual string SQLCondition
        {
            get { return _SQLCondition; }
            set { _SQLCondition = value; }
        }

        [DataMember]
        public virtual string NaturalLanguageCondition
        {
            get { return _NaturalLanguageCondition; }
            set { _NaturalLanguageCondition = value; }
        }
        #endregion
	}
}
