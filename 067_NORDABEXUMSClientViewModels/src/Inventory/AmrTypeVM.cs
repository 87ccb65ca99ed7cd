/*
 * Holds the editable fields of an AMR type in a stateful view model whose base is typed with both
 * the AmrType model and this class itself. Unlike the pass-through view models, each value lives
 * in a private field here, and nothing in this class copies values to or from an AmrType. Every
 * setter follows the same pattern: skip if unchanged, call OnPropertyChanging, store the value,
 * then call OnPropertyChanged.
 */
using System;
using NORDABEX.UMS.Shared.Models.Inventory;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    public class AmrTypeVM : StatefulViewModelBase<AmrType, AmrTypeVM>
    {
        #region Private Fields
        /// <summary>
        /// Fields start at their C# defaults (0, null, false) until a setter assigns them.
        /// </summary>
        private int amrTypeID;
        private string name;
        private bool isECode;
        private string applicationType;
        private bool isImport;
        private bool isExport;
        private bool isDirect;
        /// <summary>
        /// Nullable 64-bit config IDs; null is kept as its own value, distinct from 0.
        /// </summary>
        private Nullable<Int64> exportFileConfigID;
        private Nullable<Int64> importFileConfigID;
        #endregion

        #region Properties

        public int AmrTypeID
        {
            get { return amrTypeID; }
            set
            {
                // OnPropertyChanging runs before the field is assigned, so anything it reads still
                // sees the old value; moving the assignment ahead of it would change that.
                if (amrTypeID != value)
                {
                    OnPropertyChanging(() => this.AmrTypeID);
                    amrTypeID = value;
                    OnPropertyChanged(() => this.AmrTypeID);
                }
            }
        }

        public string Name
        {
            get { return name; }
            set
            {
                // String != compares by value with ordinal rules, so a switch from null to an
                // empty string still counts as a change.
                if (name != value)
                {
                    OnPropertyChanging(() => this.Name);
                    name = value;
                    OnPropertyChanged(() => this.Name);
                }
            }
        }

        public bool IsECode
        {
            get { return isECode; }
            set
            {
                if (isECode != value)
                {
                    OnPropertyChanging(() => this.IsECode);
                    isECode = value;
                    OnPropertyChanged(() => this.IsECode);
                }
            }
        }

        public string ApplicationType
        {
            get { return applicationType; }
            set
            {
                if (applicationType != value)
                {
                    OnPropertyChanging(() => this.ApplicationType);
                    applicationType = value;
                    OnPropertyChanged(() => this.ApplicationType);
                }
            }
        }
        
        /// <summary>
        /// IsImport, IsExport and IsDirect are independent flags; setting one never touches the
        /// others.
        /// </summary>
        public bool IsImport
        {
            get { return isImport; }
            set
            {
                if (isImport != value)
                {
                    OnPropertyChanging(() => this.IsImport);
                    isImport = value;
                    OnPropertyChanged(() => this.IsImport);
                }
            }
        }

        public bool IsExport
        {
            get { return isExport; }
            set
            {
                if (isExport != value)
                {
                    OnPropertyChanging(() => this.IsExport);
                    isExport = value;
                    OnPropertyChanged(() => this.IsExport);
                }
            }
        }

        public bool IsDirect
        {
            get { return isDirect; }
            set
            {
                if (isDirect != value)
                {
                    OnPropertyChanging(() => this.IsDirect);
                    isDirect = value;
                    OnPropertyChanged(() => this.IsDirect);
                }
            }
        }

        public Nullable<Int64> ExportFileConfigID
        {
            get { return exportFileConfigID; }
            set
            {
                // Lifted nullable comparison: null against null is equal and skips the
                // notifications, while null against 5 counts as a change.
                if (exportFileConfigID != value)
                {
                    OnPropertyChanging(() => this.ExportFileConfigID);
                    exportFileConfigID = value;
                    OnPropertyChanged(() => this.ExportFileConfigID);
                }
            }
        }

        public Nullable<Int64> ImportFileConfigID
        {
            get { return importFileConfigID; }
            set
            {
                if (importFileConfigID != value)
                {
                    OnPropertyChanging(() => this.ImportFileConfigID);
                    importFileConfigID = value;
                    OnPropertyChanged(() => this.ImportFileConfigID);
                }
            }
        }
        #endregion       
        
       
    }
}
