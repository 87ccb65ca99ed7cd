namespace NORDABEX.UMS.Shared.Models
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// This class expands GLCode to hold onto the GLCode Scenario which is required
    /// for organization specific logic regarding how these fields are used in 
    /// Advanced Accounting &amp; Analysis.
    /// </summary>
    [Serializable]
    [DataContract]
    public class AdvancedAccountingGLCode : GLCode
    {
        /// <summary>
        /// Not created here, so it is null until set.
        /// </summary>
        private ModelCollection<GLCodeScenario> _GLCodeScenarios;
        
        [DataMember]
        public ModelCollection<GLCodeScenario> GLCodeScenarios
        {
            get { return _GLCodeScenarios; }
            set { _GLCodeScenarios = value; }
        }
    }
}
