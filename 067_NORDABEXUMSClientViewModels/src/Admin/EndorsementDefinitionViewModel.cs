/*
 * Wraps an EndorsementDefinition model for editing and export. The name and text can be edited
 * through setters that skip unchanged values and raise change notifications. The IDs and the Name
 * and Text aliases are read-only pass-throughs to the model. The constructor makes sure the model
 * has an EndorsementType so that EndtTypeID can read through it. The Export extension turns one
 * view model into a DataTable with one row.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data;

using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;

namespace NORDABEX.UMS.Client.ViewModels.Admin
{
    /// <summary>
    /// Provides basis for all user interface interactions with EndorsementDefinition.
    /// </summary>
    public class EndorsementDefinitionViewModel : ViewModelBase<EndorsementDefinition>
    {
        #region Model Properties

        /// <summary>
        /// Read-only alias that reads the same model field as EndorsementDefinitionName; change
        /// notifications for that field are raised only under the name EndorsementDefinitionName.
        /// </summary>
        public string Name
        {
            get
            {
                return Model.EndorsementDefinitionName;
            }

        }
        /// <summary>
        /// Read-only alias that reads the same model field as EndorsementDefinitionText.
        /// </summary>
        public string Text
        {
            get
            {
                return Model.EndorsementDefinitionText;
            }

        }
        /// <summary>
        /// Unique Identification Number of EndorsementDefinition
        /// </summary>

        public int EndorsementDefinitionID
        {
            get { return Model.EndorsementDefinitionID; }

        }
        /// <summary>
        /// A String indiciating the Name of the EndorsementDefinition.
        /// </summary>
        [NordabexRequired("Endorsement Definition Name")]
        public string EndorsementDefinitionName
        {
            get
            {
                return Model.EndorsementDefinitionName;
            }
            // The comparison comes first, so assigning the string the model already holds neither
            // touches the model nor raises a notification.
            set
            {
                //===========================================
                // If Value Has Not Changed Just Return
                //===========================================
                if (Model.EndorsementDefinitionName == value)
                    return;

                //===========================================
                // Store Value In Model
                //===========================================
                Model.EndorsementDefinitionName = value;

                //===========================================
                // Do Property Changed Notification
                //===========================================
                OnPropertyChanged(() => EndorsementDefinitionName);
            }
        }
        /// <summary>
        /// A String indiciating the Definition text of the EndorsementDefinition.
        /// </summary>
        public string EndorsementDefinitionText
        {
            get
            {
                return Model.EndorsementDefinitionText;
            }
            set
            {
                //===========================================
                // If Value Has Not Changed Just Return
                //===========================================
                if (Model.EndorsementDefinitionText == value)
                    return;

                //===========================================
                // Store Value In Model
                //===========================================
                Model.EndorsementDefinitionText = value;

                //===========================================
                // Do Property Changed Notification
                //===========================================
                OnPropertyChanged(() => EndorsementDefinitionText);
            }
        }
        /// <summary>
        /// Reads the type ID through the model's EndorsementType, which the constructor creates
        /// when it is missing, so a model loaded without its type does not cause a null reference
        /// here.
        /// </summary>
        public EndtTypeID EndtTypeID
        {
            get
            {
                return Model.EndorsementType.EndtTypeID;
                
            }
           
        }

        #endregion Model Properties

        #region Constructor

        public EndorsementDefinitionViewModel(EndorsementDefinition EndorsementDefinition)
            : base(EndorsementDefinition)
        {
            // Filling in an empty EndorsementType here is what lets EndtTypeID and Export read a
            // type ID on instances built through this constructor.
            if(Model.EndorsementType== null)
            {
                Model.EndorsementType = new EndorsementType();
            }
        }
        #endregion Constructor
    }
}

namespace NORDABEX.UMS.Client.ViewModels.Admin
{
    public static class EndorsementDefinitionViewModelExtensions
    {
        /// <summary>
        /// Builds a table named EndorsementDefinition with four columns: ID, name, text and type
        /// ID. A null view model yields the same columns with no rows, so callers always get the
        /// schema; otherwise exactly one row is added.
        /// </summary>
        public static DataTable Export(this EndorsementDefinitionViewModel EndorsementDefinitionViewModel)
        {
            DataTable EndorsementDefinitionMessage = new DataTable("EndorsementDefinition");
            EndorsementDefinitionMessage.Columns.Add("EndorsementDefinitionID", typeof(int));
            EndorsementDefinitionMessage.Columns.Add("EndorsementDefinitionName", typeof(string));
            EndorsementDefinitionMessage.Columns.Add("EndorsementDefinitionText", typeof(string));
            EndorsementDefinitionMessage.Columns.Add("EndorsementTypeID", typeof(int));

            if (EndorsementDefinitionViewModel != null)
            {
                // Values are added in column order, and the EndtTypeID enum is cast to int to
                // match the int EndorsementTypeID column.
                EndorsementDefinitionMessage.Rows.Add(EndorsementDefinitionViewModel.EndorsementDefinitionID, EndorsementDefinitionViewModel.EndorsementDefinitionName, EndorsementDefinitionViewModel.EndorsementDefinitionText, (int)EndorsementDefinitionViewModel.EndtTypeID);
            }

            return EndorsementDefinitionMessage;
        }
    }
}
