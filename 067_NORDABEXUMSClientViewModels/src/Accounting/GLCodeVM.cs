/*
 * A stateful view model over a plain GL code: its ID, code text, description, active flag and a
 * nested code type view model. Every setter follows the same order: it raises a changing
 * notification, stores the value, then raises a changed notification. It skips all three when the
 * value is unchanged.
 */
using NORDABEX.UMS.Shared.Models;
using System.Linq.Expressions;

namespace NORDABEX.UMS.Client.ViewModels.Accounting
{
    public class GLCodeVM : StatefulViewModelBase<GLCode, GLCodeVM>
    {
        private int glCodeID;
        private string code;
        private string description;
        private bool isActive;
        private GLCodeTypeVM glCodeType;

        public int GLCodeID
        {
            get { return glCodeID; }
            set
            {
                if (glCodeID != value)
                {
                    OnPropertyChanging(() => GLCodeID);
                    glCodeID = value;
                    OnPropertyChanged(() => GLCodeID);
                }
            }
        }
        public string Code
        {
            get { return code; }
            set
            {
                // Strings compare by value here, so assigning an equal string raises nothing.
                if (code != value)
                {
                    OnPropertyChanging(() => Code);
                    code = value;
                    OnPropertyChanged(() => Code);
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
        public bool IsActive
        {
            get { return isActive; }
            set
            {
                if (isActive != value)
                {
                    OnPropertyChanging(() => IsActive);
                    isActive = value;
                    OnPropertyChanged(() => IsActive);
                }
            }
        }
        /// <summary>
        /// The nested type is held as its own view model. Edits to its ID or description raise
        /// notifications on that object, not on this one, since nothing here subscribes to it.
        /// </summary>
        public GLCodeTypeVM GLCodeType
        {
            get { return glCodeType; }
            set
            {
                if (glCodeType != value)
                {
                    // Listeners of the changing notification still see the old type object; the
                    // new one is stored only afterwards.
                    OnPropertyChanging(() => GLCodeType);
                    glCodeType = value;
                    OnPropertyChanged(() => GLCodeType);
                }
            }
        }
    }
}
