/*
 * Pairs a GLScenario with an AdvancedAccountingGLCode and holds the GLEntryRule list for that
 * pairing; each GLEntryRule points back to a GLCodeScenario, so the two types reference each
 * other.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
	[Serializable]
	[DataContract]
	public class GLCodeScenario : ModelBase
	{
        #region Private Member Variables
        private GLScenario _GLScenario;
        private AdvancedAccountingGLCode _GLCode;
        private bool _DoNotProcess;
        private ModelCollection<GLEntryRule> _GLEntryRules;
        #endregion

        #region Public Properties
        [DataMember]
        public virtual int GLCodeScenarioID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public virtual AdvancedAccountingGLCode GLCode
        {
            get { return _GLCode; }
            set { _GLCode = value; }
        }

        [DataMember]
        public virtual GLScenario GLScenario
        {
            get { return _GLScenario; }
            set { _GLScenario = value; }
        }

        /// <summary>
        /// DoNotProcess is only stored here; this class takes no action on it.
        /// </summary>
        [DataMember]
        public virtual bool DoNotProcess
        {
            get { return _DoNotProcess; }
            set { _DoNotProcess = value; }
        }

        /// <summary>
        /// The rule collection is not created by this class, so it stays null until assigned.
        /// </summary>
        [DataMember]
        public virtual ModelCollection<GLEntryRule> GLEntryRules
        {
            get { return _GLEntryRules; }
            set { _GLEntryRules = value; }
        }
        #endregion
	}
}
