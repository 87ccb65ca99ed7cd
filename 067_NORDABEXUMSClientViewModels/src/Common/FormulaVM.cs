/*
 * Holds a formula summary (id, code, description and company) in its own fields instead of
 * wrapping a model instance. Each setter raises a changing notification, writes the field, then
 * raises a changed notification, so bound views can follow edits. Equality between two instances
 * compares Id alone.
 */
using System;
using System.Linq.Expressions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Client.ViewModels.Rubs;
using NORDABEX.UMS.Client.ViewModels.Common.Expressions;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Client.ViewModels.Common;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    [Serializable]
    public class FormulaVM : StatefulViewModelBase<Formula, FormulaVM> , IEquatable<FormulaVM>
    {
        private int id;
        /// <summary>
        /// Each setter returns early when the value is unchanged, so assigning the current value
        /// raises neither notification.
        /// </summary>
        public int Id
        {
            get { return id; }
            set
            {
                if (id != value)
                {
                    // The changing notification is raised before the write, so listeners can still
                    // read the old value.
                    OnPropertyChanging(() => Id);
                    id = value;
                    OnPropertyChanged(() => Id);
                }
            }
        }

        private string code;
        public string Code
        {
            get { return code; }
            set
            {
                if (code != value)
                {
                    OnPropertyChanging(() => Code);
                    code = value;
                    OnPropertyChanged(() => Code);
                }
            }
        }

        private string description;
        public string Description
        {
            get { return description; }
            set
            {
                if (description != value)
                {
                    OnPropertyChanging(() => Description);
                    description = value;
                    OnPropertyChanged(() => Description);
                }
            }
        }

        private int companyID;
        public int CompanyID
        {
            get { return companyID; }
            set
            {
                if (companyID != value)
                {
                    OnPropertyChanging(() => CompanyID);
                    companyID = value;
                    OnPropertyChanged(() => CompanyID);
                }
            }
        }

        /// <summary>
        /// Identity is Id only, so two instances with the same Id but different Code or Description
        /// count as equal. The argument must not be null, because it is read without a check.
        /// </summary>
        public bool Equals(FormulaVM other)
        {
            return Id == other.Id;
        }
    }
}
