/*
 * Holds the parameters for the scheduled task that closes batches: the company, the user number
 * and the email recipients. The recipients come in as one newline-separated string through
 * EmailAddresses, and its setter rebuilds EmailList from that string. EmailList has no DataMember
 * attribute, so it is rebuilt from EmailAddresses rather than carried by data contract
 * serialization.
 */
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using NORDABEX.UMS.Shared.Models.CustomerContactWizard;

namespace NORDABEX.UMS.Shared.Models.Payments
{
    /// <summary>
    /// Rules and parameters for the Batch Close Scheduled Task
    /// </summary>
    [XmlRoot("CloseBatchesScheduledTaskParameters")]
    [System.Serializable]
    [DataContract(Namespace = "")]
    public class CloseBatchesScheduledTaskParameters : ModelBase
    {
        #region Members
        [DataMember]
        public int CompanyID;

        [DataMember]
        public int UserIDNo;

        /// <summary>
        /// Raw text as given; EmailList is parsed from it.
        /// </summary>
        private string _emailAddresses;
        #endregion

        #region Properties
        public ModelCollection<CustomerContactWizardReviewModel> EmailList { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Starts EmailList empty so it is not null before EmailAddresses is set.
        /// </summary>
        public CloseBatchesScheduledTaskParameters()
        {
            EmailList = new ModelCollection<CustomerContactWizardReviewModel>();
        }
        public CloseBatchesScheduledTaskParameters(int companyId) : this()
        {
            CompanyID = companyId;
        }
        #endregion

        #region Serializable Properties
        /// <summary>
        ///  The list of email addresses and who they were created for
        /// </summary>
        [DataMember]
        public string EmailAddresses
        {
            get
            {
                return _emailAddresses;
            }
            set
            {
                _emailAddresses = value;
                if (string.IsNullOrWhiteSpace(value))
                    EmailList = new ModelCollection<CustomerContactWizardReviewModel>();
                else
                    EmailList = value.Split('\n')
                                     .Select(x => x.Trim())
                                     .Select(x => new CustomerContactWizardReviewModel
                                                      {
                                                          EmailAddress = x,
                                                          CompanyID =  CompanyID
                                                      })
                                     .ToModelCollection();
            }
        }
        #endregion
    }
}
