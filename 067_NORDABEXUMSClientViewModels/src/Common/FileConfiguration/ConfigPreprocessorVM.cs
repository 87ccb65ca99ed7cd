/*
 * Places one preprocessor in a file configuration's run order, holding the configuration ID, the
 * preprocessor itself and its Seq rank. Setters notify only on a real change. The nested
 * Preprocessor counts as part of this object's state: HasChanges also reports its edits, and
 * NotifyAllPropertiesChanged and ResetHasChanges forward to it before running the base versions. A
 * null Preprocessor is skipped in each of these.
 */
using System;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models.FileConfiguration;


namespace NORDABEX.UMS.Client.ViewModels.Common.FileConfiguration
{
	/// <summary>
	/// Preprocessor methods in sequential order to be applied to a payment file config
	/// </summary>
	public class ConfigPreprocessorVM : StatefulViewModelBase<ConfigPreprocessor, ConfigPreprocessorVM>
	{
		private Int64 configPreprocessorID;
		public Int64 ConfigPreprocessorID
		{
			get { return configPreprocessorID; }
			set
			{
				if (configPreprocessorID != value) 
				{
					OnPropertyChanging(() => ConfigPreprocessorID);
					configPreprocessorID = value; 
					OnPropertyChanged(() => ConfigPreprocessorID);
				}
			}
		}
        private Int64 fileConfigID;
        /// <summary>
		/// PaymentFileConfiguration
		/// </summary>
		public Int64 FileConfigID
		{
			get { return fileConfigID; }
			set
			{
				if (fileConfigID != value) 
				{
					OnPropertyChanging(() => FileConfigID);
                    fileConfigID = value;
					OnPropertyChanged(() => FileConfigID);
				}
			}
		}
        private PreprocessorVM preprocessor;
        /// <summary>
        /// Preprocessor
        /// </summary>
        public PreprocessorVM Preprocessor
        {
            get { return preprocessor; }
            set
            {
                // A reference comparison, so only swapping in a different PreprocessorVM instance
                // notifies; edits inside the current one show up through HasChanges instead.
                if (preprocessor != value)
                {
                    OnPropertyChanging(() => Preprocessor);
                    preprocessor = value;
                    OnPropertyChanged(() => Preprocessor);
                }
            }
        }
        private int seq;
        /// <summary>
        /// Sequential index indicating the rank of the preprocessor to be executed on the file
        /// </summary>
        public int Seq
        {
            get { return seq; }
            set
            {
                if (seq != value)
                {
                    OnPropertyChanging(() => Seq);
                    seq = value;
                    OnPropertyChanged(() => Seq);
                }
            }
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so this reads base.HasChanges || (Preprocessor != null
        /// &amp;&amp; Preprocessor.HasChanges). Example: no own edits but an edited preprocessor
        /// gives true; a null preprocessor adds nothing.
        /// </summary>
        public override bool HasChanges { get { return base.HasChanges || Preprocessor != null && Preprocessor.HasChanges; } }
        public override void NotifyAllPropertiesChanged()
        {
            if(Preprocessor != null) { Preprocessor.NotifyAllPropertiesChanged(); }
            base.NotifyAllPropertiesChanged();
        }
        public override void ResetHasChanges()
        {
            // Without this forwarding, edits inside the preprocessor would keep HasChanges true
            // even after a reset.
            if(Preprocessor != null) { Preprocessor.ResetHasChanges(); }
            base.ResetHasChanges();
        }
    }
}
