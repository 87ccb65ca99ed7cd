using System;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;

namespace NORDABEX.UMS.Client.ViewModels
{
    /// <summary>
    /// FileExchangeViewModel
    /// </summary>
    [Serializable]
    public class FileExchangeViewModel : ViewModelBase<NORDABEX.UMS.Shared.Models.FileExchange>
    {
        private FileExchangeTypeViewModel _fileExchangeType;

        /// <summary>
        /// The type view model is created once here, so replacing Model.Type later does not update
        /// FileExchangeType.
        /// </summary>
        public FileExchangeViewModel( NORDABEX.UMS.Shared.Models.FileExchange model )
            : base( model )
        {
            _fileExchangeType = new FileExchangeTypeViewModel( this.Model.Type );
        }

        /// <summary>
        /// Gets or sets the file exchange ID.
        /// </summary>
        /// <value>The file exchange ID.</value>
        public int FileExchangeID
        {
            get { return Model.FileExchangeID; }
            set 
            {
                // Each setter returns early on an equal value, so only real changes raise
                // PropertyChanged.
                if ( Model.FileExchangeID == value ) return;
                Model.FileExchangeID = value;
                OnPropertyChanged( () => FileExchangeID );
            }
        }
        /// <summary>
        /// Gets or sets the company ID.
        /// </summary>
        /// <value>The company ID.</value>
        public int CompanyID
        {
            get { return Model.CompanyID; }
            set 
            {
                if ( Model.CompanyID == value ) return;
                Model.CompanyID = value;
                OnPropertyChanged( () => CompanyID );
            }
        }

        /// <summary>
        /// Gets or sets the file exchange Name.
        /// </summary>
        /// <value>The file exchange Name.</value>
        [NordabexRequired( "fileExchangeName" )]
        [NordabexStringLength( 100, ClientExceptionName.DataSize, "fileExchangeName", "100" )]
        public string FileExchangeName
        {
            get { return Model.FileExchangeName; }
            set 
            {
                if ( Model.FileExchangeName == value ) return;
                Model.FileExchangeName = value;
                OnPropertyChanged( () => FileExchangeName );
            }
        }
        /// <summary>
        /// Gets or sets the file exchange Config.
        /// </summary>
        /// <value>The file exchange Config.</value>
        public string FileExchangeConfig
        {
            get { return Model.FileExchangeConfig; }
            set 
            {
                if ( Model.FileExchangeConfig == value ) return;
                Model.FileExchangeConfig = value;
                OnPropertyChanged( () => FileExchangeConfig );
            }
        }
        /// <summary>
        /// Gets the type of the file exchange.
        /// </summary>
        /// <value>The type of the file exchange.</value>
        public FileExchangeTypeViewModel FileExchangeType
        {
            // Read-only; it wraps the type captured at construction.
            get { return _fileExchangeType; }
        }
    }
}
