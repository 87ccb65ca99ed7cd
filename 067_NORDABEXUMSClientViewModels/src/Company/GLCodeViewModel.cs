/*
 * View model for a GL code built on the code-library base. It holds child view models for the
 * code's company and code type, each wrapping the model's own object. The constructor replaces a
 * missing company or code type with an empty model first, so both children start non-null.
 */
using System;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using System.Linq.Expressions;
using GLCodeType = NORDABEX.UMS.Shared.Models.GLCodeType;

namespace NORDABEX.UMS.Client.ViewModels.Company
{
    [Serializable()]
    public class GLCodeViewModel : CodeLibraryBaseViewModel<GLCode>
    {
        #region Instance Variables

        private CompanyViewModel _Company;
        private GLCodeTypeViewModel _GLCodeType;

        #endregion Instance Variables

        #region Properties

        /// <summary>
        /// Writes straight to the model and notifies only when the ID differs.
        /// </summary>
        public int GLCodeID { get { return this.Model.GLCodeID; } set { if (this.Model.GLCodeID != value) { this.Model.GLCodeID = value; this.OnPropertyChanged(() => this.GLCodeID); } } }

        /// <summary>
        /// Read-only: the wrapper is built once in the constructor over Model.Company and cannot be
        /// replaced through this view model.
        /// </summary>
        public CompanyViewModel Company
        {
            get { return _Company; }
        }

        public GLCodeTypeViewModel GLCodeType
        {
            get { return _GLCodeType; }
            set
            {
                if (_GLCodeType == value) return;
                _GLCodeType = value;
                if (value != null) Model.GLCodeType = value.Model;
                else Model.GLCodeType = new GLCodeType();
                OnPropertyChanged(() => this.GLCodeType);
            }
        }    

        #endregion Properties

        #region Constructors

        public GLCodeViewModel(GLCode GLCode)
            : base(GLCode)
        {
            if (this.Model.Company == null) this.Model.Company = new Shared.Models.Company();
            if (this.Model.GLCodeType == null) this.Model.GLCodeType = new GLCodeType();
            this._Company = new CompanyViewModel(Model.Company);
            this._GLCodeType = new GLCodeTypeViewModel(Model.GLCodeType); 
        }

        #endregion Constructors
    }
}
