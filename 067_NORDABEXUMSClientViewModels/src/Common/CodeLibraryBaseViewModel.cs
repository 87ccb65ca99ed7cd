/*
 * Exposes the Code, Description and IsActive fields of a code library model for binding. Each
 * setter writes straight into the wrapped model and calls OnPropertyChanged only when the new
 * value differs. Subclasses choose the concrete model type and pass an instance to the protected
 * constructor.
 */
using System;
using System.Diagnostics;
using System.Xml.Serialization;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using System.Linq.Expressions;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    [Serializable]
    [DebuggerDisplay("{Code} - {Description}")]
    public abstract class CodeLibraryBaseViewModel<T> : ViewModelBase<T>
        where T : CodeLibraryBase, new()
    {
        /// <summary>
        /// Code and Description carry the required-field attribute while IsActive has none, so only
        /// the two strings take part in required checks.
        /// </summary>
        [NordabexRequired("code")]
        public string Code
        {
            get { return Model.Code; }
            set
            {
                if( Model.Code == value )
                    return;

                Model.Code = value;
                OnPropertyChanged(() => Code);
            }
        }

        [NordabexRequired("description")]
        public string Description
        {
            get { return Model.Description; }
            set
            {
                if( Model.Description == value )
                    return;
                
                Model.Description = value;
                OnPropertyChanged(() => Description);
            }
        }

        public bool IsActive
        {
            get { return Model.IsActive; }
            set
            {
                if( Model.IsActive != value )
                {
                    Model.IsActive = value;
                    OnPropertyChanged(() => IsActive);
                }
            }
        }


        protected CodeLibraryBaseViewModel( T CodeLibraryBase ) : base( CodeLibraryBase ) {}
    }
}
