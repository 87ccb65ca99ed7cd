/*
 * Holds the chosen spreadsheet path and reports whether it points to an existing file.
 */
using System.IO;
using System.Text;
using NORDABEX.UMS.Client.ViewModels;

namespace Nordabex.Ums.SolvaVia.Client
{
    public class ViewModel : ViewModelBase
    {
        public ViewModel()
        {
            // Starts empty, so FilePathIsValid is false and the indexer adds no path error.
            FilePath = string.Empty;
        }

        private string _filePath;
        /// <summary>
        /// True only for a non-empty path to an existing file; the controller checks it before
        /// import.
        /// </summary>
        public bool FilePathIsValid
        {
            get { return !string.IsNullOrEmpty(FilePath) && File.Exists(FilePath); }
        }
        public string FilePath
        {
            get
            {
                return this._filePath;
            }

            set
            {
                // Raises the change notification only when the value actually differs.
                if (this._filePath != value)
                {
                    this._filePath = value;
                    this.OnPropertyChanged(() => this.FilePath);
                }
            }
        }

        public override string this[string columnName]
        {
            get
            {
                var builder = new StringBuilder(base[columnName]);

                // An empty path adds nothing, so only a non-empty path to a missing file appends
                // this message to the base errors.
                if (!File.Exists(FilePath) && !string.IsNullOrEmpty(FilePath))
                    builder.AppendLine("Invalid File Path");

                return builder.ToString();
            }
        }
    }
}
