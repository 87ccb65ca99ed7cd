/*
 * Wraps one CompanyStatementCustomFields model so its name and value can be edited. It also
 * defines event arguments that carry one such wrapper. The same model object is passed to the base
 * class and kept in a private field, and Item, Name and Value all read through that field.
 */
using System;
using System.Linq.Expressions;
using NORDABEX.UMS.Shared.Models.ConfigureStatements;

namespace NORDABEX.UMS.Client.ViewModels.ConfigureStatements
{
    public class CompanyStatementCustomFieldsViewModel : ViewModelBase<CompanyStatementCustomFields>
    {
        private readonly CompanyStatementCustomFields _customFieldChanging;

        public CompanyStatementCustomFields Item
        {
            get { return _customFieldChanging; }
        }

        /// <summary>
        /// A plain auto-property: unlike Name and Value, it raises no change notification and is
        /// not stored in the model.
        /// </summary>
        public int IsDeleted { get; set; }

        public string Name
        {
            // Name reaches through the nested StatementCustomField object, so a model whose
            // StatementCustomField is null throws here.
            get { return _customFieldChanging.StatementCustomField.StatementCustomField; }
            set { _customFieldChanging.StatementCustomField.StatementCustomField = value; OnPropertyChanged(() => Name); }
        }

        public string Value
        {
            get { return _customFieldChanging.Value; }
            set { _customFieldChanging.Value = value; OnPropertyChanged(() => Value); }
        }

        /// <summary>
        /// Returns true only when the nested field has a positive ID: an ID of 7 gives true, and 0
        /// or -1 gives false.
        /// </summary>
        public bool ShouldBeDeleted()
        {
            return Item.StatementCustomField.StatementCustomFieldID > 0;
        }

        public CompanyStatementCustomFieldsViewModel(CompanyStatementCustomFields CompanyStatementCustomField) : base(CompanyStatementCustomField)
        {
            _customFieldChanging = CompanyStatementCustomField;
        }
    }

    /// <summary>
    /// Event payload that carries one custom-field view model, fixed when the instance is
    /// constructed.
    /// </summary>
    public class CompanyStatementCustomFieldsViewModelEventArgs : EventArgs
    {
        private readonly CompanyStatementCustomFieldsViewModel _vm;

        public CompanyStatementCustomFieldsViewModel CompanyStatementCustomFieldsViewModel { get { return _vm; } }

        public CompanyStatementCustomFieldsViewModelEventArgs(CompanyStatementCustomFieldsViewModel arg)
        {
            _vm = arg;
        }
    }
}
