/*
 * Exposes a CYMAConfiguration model to data binding. UMSCompanyID is read-only. The other five
 * properties read and write straight through to the model, and raise a change notification only
 * when the value actually differs. Validation attributes mark the three string properties as
 * required and cap their lengths at 6, 260 and 6 characters.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;

namespace NORDABEX.UMS.Client.ViewModels.CYMA
{
    /// <summary>
    /// Holds no fields of its own; every value lives in the wrapped Model, so setting a property
    /// changes that model directly.
    /// </summary>
    public class CYMAConfigurationViewModel : ViewModelBase<CYMAConfiguration>
    {
        public CYMAConfigurationViewModel(CYMAConfiguration cymaConfiguration)
            : base(cymaConfiguration)
        {
        }


        /// <summary>
        /// Has no setter, so the company link cannot be changed through this view model.
        /// </summary>
        public int UMSCompanyID
        {
            get { return Model.UMSCompanyID; }
        }


        [NordabexRequired("CYMA company ID")]
        [NordabexStringLength(6, ClientExceptionName.MaxLengthExceeded, "CYMA company ID", "6")]
        public string CYMACompanyID
        {
            get { return Model.CYMACompanyID; }
            set
            {
                // The equality check stops a repeated assignment of the same text from raising a
                // change event; string == compares by value, so a different string instance with
                // the same characters is also skipped.
                if (Model.CYMACompanyID == value) return;

                Model.CYMACompanyID = value;
                OnPropertyChanged(() => CYMACompanyID);
            }
        }


        [NordabexRequired("CYMA data path")]
        [NordabexStringLength(260, ClientExceptionName.MaxLengthExceeded, "CYMA data path", "260")]
        public string CYMADataPath
        {
            get { return Model.CYMADataPath; }
            set
            {
                if (Model.CYMADataPath == value) return;

                Model.CYMADataPath = value;
                OnPropertyChanged(() => CYMADataPath);
            }
        }


        [NordabexRequired("CYMA journal name")]
        [NordabexStringLength(6, ClientExceptionName.MaxLengthExceeded, "CYMA journal name", "6")]
        public string CYMAJournalName
        {
            get { return Model.CYMAJournalName; }
            set
            {
                if (Model.CYMAJournalName == value) return;

                Model.CYMAJournalName = value;
                OnPropertyChanged(() => CYMAJournalName);
            }
        }
        
        [NordabexRequired("use CYMA authentication")]
        public bool UseCYMAAuthentication
        {
            get { return Model.UseCYMAAuthentication; }
            set
            {
                if (Model.UseCYMAAuthentication == value) return;

                Model.UseCYMAAuthentication = value;
                OnPropertyChanged(() => UseCYMAAuthentication);
            }
        }
        
        [NordabexRequired("use clear")]
        public bool UseClear
        {
            get { return Model.UseClear; }
            set
            {
                if (Model.UseClear == value) return;

                Model.UseClear = value;
                OnPropertyChanged(() => UseClear);
            }
        }
    }
}
