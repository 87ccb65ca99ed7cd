using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using System;
using System.Data;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Common.FileConfiguration
{
    /// <summary>
    /// ViewModel for checking/testing a file configuration
    /// </summary>
    public class TestFileConfigVM : ViewModelBase
    {
        #region Member declarations

        private string data;
        private string dataFile;
        private DateTime readDate;
        private long? fileConfigId;
        private DataTable testResults;
        private bool hasErrorResults;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="configId">The configurations ID.</param>
        public TestFileConfigVM(long? configId)
        {
            ReadDate = DateTime.Now;
            fileConfigId = configId;
            IsDataAnnotationValidationEnabled = true;
            // Starts true so that HasResults is false until the first test runs.
            hasErrorResults = true; //to hide the check file button before results are checked for the first time
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the File config ID.
        /// </summary>
        public long? ImportFileConfigID
        {
            get
            {
                return fileConfigId;
            }
        }

        /// <summary>
        /// Gets or sets the data file to be tested.
        /// </summary>
        [NordabexRequired("test file")]
        public string DataFile
        {
            get
            {
                return dataFile;
            }
            set
            {
                if (this.dataFile != value)
                {
                    this.OnPropertyChanging(() => DataFile);
                    this.dataFile = value;
                    this.OnPropertyChanged(() => DataFile);
                    // A new file makes the old results stale, so they are cleared; this also sets
                    // HasErrorResults back to true.
                    TestResults = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        public string Data
        {
            get
            {
                return data;
            }
            set
            {
                if (this.data != value)
                {
                    this.OnPropertyChanging(() => Data);
                    this.data = value;
                    this.OnPropertyChanged(() => Data);
                }
            }
        }

        /// <summary>
        /// Gets or sets the read date to be used when verifying the file config.
        /// </summary>
        [NordabexRequired("read date")]
        public DateTime ReadDate
        {
            get
            {
                return readDate;
            }
            set
            {
                if (this.readDate != value)
                {
                    this.OnPropertyChanging(() => ReadDate);
                    this.readDate = value;
                    this.OnPropertyChanged(() => ReadDate);
                    // The read date changes what a test would produce, so earlier results are
                    // dropped.
                    TestResults = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the test results. This returns the test errors when they exist, if not
        /// this will be set to the test results which hold the records read in by the configuration
        /// being tested.
        /// </summary>
        public DataTable TestResults
        {
            get { return testResults; }
            set
            {
                // There is no equality guard, so assigning the same table still raises the
                // notifications and recomputes HasErrorResults.
                OnPropertyChanging(() => TestResults);
                this.testResults = value;
                // A missing table or one named "Errors" counts as an error result; any other table
                // means records were read.
                HasErrorResults = value == null || value.TableName == "Errors";
                OnPropertyChanged(() => TestResults);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether we are getting error results or files imported results back. 
        /// Used in determining which button to show, Check File or Save.
        /// </summary>
        public bool HasErrorResults
        {
            get
            {
                return this.hasErrorResults;
            }
            set
            {
                this.OnPropertyChanging(() => HasErrorResults);
                this.hasErrorResults = value;
                this.OnPropertyChanged(() => HasErrorResults);
                // HasResults is derived from this flag, so it is raised along with it.
                this.OnPropertyChanged(() => HasResults);
            }
        }

        /// <summary>
        /// Gets a value indicating whether we have results from the last test.
        /// </summary>
        public bool HasResults
        {
            get
            {
                return !HasErrorResults;
            }
        }

        #endregion
    }
}
