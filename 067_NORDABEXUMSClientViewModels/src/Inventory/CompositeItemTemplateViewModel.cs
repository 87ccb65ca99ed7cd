/*
 * Wraps a CompositeItemTemplate for editing and validation. The primary and secondary item type
 * IDs are read and written through the model's nested item type objects. A separate
 * InventoryItemTypeViewModel for the secondary type pushes its model into the template when it is
 * assigned. A Selected flag starts true when the primary type ID is positive. Errors come from the
 * indexer, which merges the base attribute errors with two rules: a secondary type must be chosen,
 * and a selected template needs between 1 and 25 items.
 */
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Inventory;
using System;
using System.Text;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    [Serializable]
    public class CompositeItemTemplateViewModel : ViewModelBase<CompositeItemTemplate>
    {
        #region Properties

        public int PrimaryInventoryItemTypeID
        {
            // Dereferences Model.PrimaryInventoryItemType, so the model must carry a non-null
            // primary type.
            get { return Model.PrimaryInventoryItemType.InventoryItemTypeID; }
            set
            {
                if (Model.PrimaryInventoryItemType.InventoryItemTypeID != value)
                {
                    // Writes the ID on the object Model.PrimaryInventoryItemType returns instead
                    // of replacing that object, so anything sharing it sees the new ID.
                    Model.PrimaryInventoryItemType.InventoryItemTypeID = value;
                    OnPropertyChanged(() => PrimaryInventoryItemTypeID);
                }
            }
        }

        public int SecondaryInventoryItemTypeID
        {
            get { return Model.SecondaryInventoryItemType.InventoryItemTypeID; }
            set
            {
                if (Model.SecondaryInventoryItemType.InventoryItemTypeID != value)
                {
                    // Only this property is notified. The secondary type wrapper and its
                    // description are not re-announced after a raw ID change.
                    Model.SecondaryInventoryItemType.InventoryItemTypeID = value;
                    OnPropertyChanged(() => SecondaryInventoryItemTypeID);
                }
            }
        }

        public InventoryItemTypeViewModel SecondaryInventoryItemType
        {
            get { return secondaryInventoryItemType; }
            set
            {
                // A null value is stored but leaves Model's secondary type as it was.
                // SecondaryInventoryItemTypeDescription reads through this field, so it needs a
                // non-null wrapper.
                if (secondaryInventoryItemType != value)
                {
                    secondaryInventoryItemType = value;
                    if (value != null)
                    {
                        Model.SecondaryInventoryItemType = value.Model;
                    }
                    OnPropertyChanged(() => SecondaryInventoryItemType);
                    // The ID and description both derive from the new type object, so both are
                    // re-announced alongside the type itself.
                    OnPropertyChanged(() => SecondaryInventoryItemTypeID);
                    OnPropertyChanged(() => SecondaryInventoryItemTypeDescription);
                }
            }
        }
        private InventoryItemTypeViewModel secondaryInventoryItemType;

        public string SecondaryInventoryItemTypeDescription
        {
            // Reads and writes the description on the wrapper, not on the template model directly.
            get { return SecondaryInventoryItemType.Description; }
            set
            {
                if (SecondaryInventoryItemType.Description != value)
                {
                    SecondaryInventoryItemType.Description = value;
                    OnPropertyChanged(() => SecondaryInventoryItemTypeDescription);
                }
            }
        }

        /// <summary>
        /// A byte, so it holds 0 to 255; validation narrows it to 1–25, and only while Selected is
        /// true.
        /// </summary>
        public byte NoOfItems
        {
            get { return Model.NoOfItems; }
            set
            {
                if (Model.NoOfItems != value)
                {
                    Model.NoOfItems = value;
                    OnPropertyChanged(() => NoOfItems);
                }
            }
        }

        /// <summary>
        /// Pseudo selection
        /// </summary>
        public bool Selected
        {
            get { return selected; }
            set
            {
                if(selected != value)
                {
                    selected = value;
                    OnPropertyChanged(() => Selected);
                    // A full refresh follows because the NoOfItems rule depends on Selected, so
                    // bound views must re-query that error.
                    NotifyAllPropertiesChanged();
                }
            }
        }
        private bool selected;

        #endregion Properties

        #region Constructors
        /// <summary>
        /// Wraps the model's secondary type in a new view model. Selected starts from the primary
        /// ID: for example, 3 gives true and 0 gives false.
        /// </summary>
        public CompositeItemTemplateViewModel(CompositeItemTemplate model) : base(model)
        {
            secondaryInventoryItemType = new InventoryItemTypeViewModel(model.SecondaryInventoryItemType);
            selected = Model.PrimaryInventoryItemType.InventoryItemTypeID > 0;
        }
        #endregion Constructors

        #region IDataErrorInfo Members 

        /// <summary>
        /// Routes every per-column error lookup through ValidateData.
        /// </summary>
        public override string this[string columnName]
        {
            get { return ValidateData(columnName); }
        }

        /// <summary>
        /// Returns null while validation is disabled, and an empty string when nothing fails. A
        /// null or empty column name runs every rule. Example: Selected true, NoOfItems 0,
        /// secondary ID 5 and column "NoOfItems" give only the 1–25 message.
        /// </summary>
        public string ValidateData(string columnName)
        {
            if (!IsDataAnnotationValidationEnabled)
            {
                return null;
            }
            bool addAll = string.IsNullOrEmpty(columnName);

            // Attribute-based errors from the base class come first, ahead of the rules below.
            string errorString = base[columnName];

            StringBuilder errors = new StringBuilder();

            if (!string.IsNullOrEmpty(errorString))
            {
                errors.AppendInNewLine(errorString);
            }

            // A secondary ID of 0 is taken to mean no inventory item type has been chosen.
            if (addAll || columnName.Equals(nameof(SecondaryInventoryItemTypeID)))
            {
                if (SecondaryInventoryItemTypeID == 0)
                {
                    errors.AppendInNewLine("Please choose an inventory item type.");
                }
            }

            if (addAll || columnName.Equals(nameof(NoOfItems)))
            {
                if (Selected)
                {
                    // Because NoOfItems is a byte, "<= 0" can only match 0; a value of 26 fails
                    // the upper bound.
                    if (NoOfItems <= 0 || NoOfItems > 25)
                    {
                        errors.AppendInNewLine("Please provide a number of items between 1 and 25.");
                    }
                }
            }

            return errors.ToString();
        }

        #endregion
    }

}
