/*
 * A stateful view model over a GL code type that holds its ID and description. Each setter raises
 * a changing notification before storing a new value and a changed notification after it, and does
 * nothing when the value is the same.
 */
using NORDABEX.UMS.Shared.Models;
using System.Linq.Expressions;

namespace NORDABEX.UMS.Client.ViewModels.Accounting
{
    public class GLCodeTypeVM : StatefulViewModelBase<GLCodeType, GLCodeTypeVM>
    {
        private int glCodeTypeID;
        private string description;

        public int GLCodeTypeID
        {
            get { return glCodeTypeID; }
            set
            {
                // The changing notification fires while the old value is still stored.
                if (glCodeTypeID != value)
                {
                    OnPropertyChanging(() => GLCodeTypeID);
                    glCodeTypeID = value;
                    OnPropertyChanged(() => GLCodeTypeID);
                }
            }
        }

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
    }
}
