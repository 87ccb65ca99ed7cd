/*
 * Wraps an attachment model for display, exposing its stored file path and a file name taken from
 * it. Create builds a new model from a file on disk: it checks that the path exists and loads the
 * file's whole contents into the model's byte array.
 */
using NORDABEX.UMS.Shared.Models;
using System;
using System.IO;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    public class AttachmentViewModel : ViewModelBase<AttachmentModel>
    {
        #region Properties
        public string FilePath
        {
            get { return Model.FilePath; }
        }

        public string DisplayName
        {
            get
            {
                // Null or empty paths give an empty name instead of being passed to
                // Path.GetFileName.
                if (string.IsNullOrEmpty(FilePath))
                {
                    return string.Empty;
                }

                return Path.GetFileName(FilePath);
            }
        }

        private bool IsValidFilePath
        {
            get
            {
                return !string.IsNullOrEmpty(FilePath) && File.Exists(FilePath);
            }
        }
        #endregion Properties

        #region Constructors
        public AttachmentViewModel() : this(new AttachmentModel()) { }
        public AttachmentViewModel(AttachmentModel model) : base(model) { }
        #endregion Constructors

        #region Methods
        /// <summary>
        /// Throws ArgumentException for an empty or nonexistent path. The file is read entirely
        /// into memory here, so a large file costs its full size up front.
        /// </summary>
        public static AttachmentViewModel Create(string filePath)
        {
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                throw new ArgumentException("Invalid file path.", "filePath");
            }

            return new AttachmentViewModel(new AttachmentModel
            {
                FilePath = filePath,
                FileName = Path.GetFileName(filePath),
                FileStream = File.ReadAllBytes(filePath)
            });
        }
        #endregion Methods
    }
}
