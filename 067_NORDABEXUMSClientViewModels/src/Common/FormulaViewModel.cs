/*
 * Edits a Formula model for the code library. Scalar properties read and write straight through to
 * the model. The model's item list is split by runtime type into three view-model collections, and
 * the whole list is also handed to a FormulaBuilderViewModel, which owns the editable expression.
 * Items added through AddFormulaItem are wrapped as formula items and passed to the builder, and
 * operator changes and removals are forwarded to it too. Change tracking, error state, the
 * validation switch and reset each combine this object's base state with the builder's, so the
 * builder must exist before any of them is used.
 */
using System;
using System.Linq;
using System.Text;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common.Expressions;
using NORDABEX.UMS.Client.ViewModels.Rubs;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    [Serializable]
    public class FormulaViewModel : CodeLibraryBaseViewModel<Formula>
    {
        /// <summary>
        /// These three collections are built once in the constructor from filtered views of
        /// model.Items. Nothing in this class refreshes them afterwards except assigning the
        /// properties.
        /// </summary>
        private FormulaVariableViewModelCollection _variables;
        private FormulaDemographicItemViewModelCollection _demographicItems;
        private FormulaExpressionViewModelCollection _expressions;
        private FormulaBuilderViewModel _formulaBuilder;

        public FormulaViewModel(Formula model)
            : base(model)
        {
            // A null item list is replaced on the model itself, so the filters below and the
            // builder all work on the same non-null list.
            if (model.Items == null)
                model.Items = new ModelCollection<FormulaItem>();
            // OfType filters by runtime type, so an item of none of the three types is seen only
            // by the builder.
            _variables = new FormulaVariableViewModelCollection(model.Items.OfType<FormulaVariable>());
            _demographicItems = new FormulaDemographicItemViewModelCollection(model.Items.OfType<FormulaDemographicItem>());
            _expressions = new FormulaExpressionViewModelCollection(model.Items.OfType<FormulaExpression>());
            // This is assigned through the property rather than the field, so a change
            // notification is raised during construction.
            FormulaBuilder = new FormulaBuilderViewModel(model.Items);
        }

        public int Id
        {
            // Reads and writes go straight to the model, and only the changed notification is
            // raised.
            get { return Model.Id; }
            set
            {
                if (Model.Id != value)
                {
                    Model.Id = value;
                    OnPropertyChanged(() => Id);
                }
            }
        }

        public int CompanyID
        {
            get { return Model.CompanyID; }
            set
            {
                if (Model.CompanyID != value)
                {
                    Model.CompanyID = value;
                    OnPropertyChanged(() => CompanyID);
                }
            }
        }

        /// <summary>
        /// The attribute marks this value required, and ValidateData also rejects any value of zero
        /// or less with its own message.
        /// </summary>
        [NordabexRequired("round increment")]
        public int RoundIncrementID
        {
            get { return Model.RoundIncrementID; }
            set
            {
                if (Model.RoundIncrementID != value)
                {
                    Model.RoundIncrementID = value;
                    OnPropertyChanged(() => RoundIncrementID);
                }
            }
        }

        [NordabexRequired("round direction")]
        public int RoundDirectionID
        {
            get { return Model.RoundDirectionID; }
            set
            {
                if (Model.RoundDirectionID != value)
                {
                    Model.RoundDirectionID = value;
                    OnPropertyChanged(() => RoundDirectionID);
                }
            }
        }

        public int? PeriodDaysVariableID
        {
            get { return Model.PeriodDaysVariableID; }
            set
            {
                // Zero is stored as null. For example, setting 0 while the model holds 5 writes
                // null and notifies, but setting 0 while the model already holds null does
                // nothing.
                if (value == 0) value = null;
                if (Model.PeriodDaysVariableID != value)
                {
                    Model.PeriodDaysVariableID = value;
                    OnPropertyChanged(() => PeriodDaysVariableID);
                }
            }
        }

        public FormulaVariableViewModelCollection Variables
        {
            get { return _variables; }
            set
            {
                if (_variables != value)
                {
                    _variables = value;
                    OnPropertyChanged(() => Variables);
                }
            }
        }

        public FormulaDemographicItemViewModelCollection DemographicItems
        {
            get { return _demographicItems; }
            set
            {
                if (_demographicItems != value)
                {
                    _demographicItems = value;
                    OnPropertyChanged(() => DemographicItems);
                }
            }
        }

        public FormulaExpressionViewModelCollection Expressions
        {
            get { return _expressions; }
            set
            {
                if (_expressions != value)
                {
                    _expressions = value;
                    OnPropertyChanged(() => Expressions);
                }
            }
        }

        public bool IsTextUppercase
        {
            get { return CompanyOptions.Instance.IsTextUpperCase; }
        }

        public bool IsInEditMode
        {
            // A positive Id is taken to mean the formula is already stored, so a new formula with
            // Id 0 is not in edit mode.
            get { return Id > 0; }
        }

        public bool CanEdit
        {
            get
            {
                // New formulas are always editable. An existing one needs a FormulaManagement
                // permission of at least 7: a level of 6 denies editing and 7 allows it.
                return !IsInEditMode || (AccessManager.GetPermission(UMSActivity.FormulaManagement) >= 7);
            }
        }

        public FormulaBuilderViewModel FormulaBuilder
        {
            get { return _formulaBuilder; }
            set
            {
                if (_formulaBuilder != value)
                {
                    _formulaBuilder = value;
                    OnPropertyChanged(() => FormulaBuilder);
                }
            }
        }

        public override bool HasChanges
        {
            // Either side having changes makes the whole formula count as changed.
            get { return base.HasChanges || FormulaBuilder.HasChanges; }
        }

        public override bool HasErrors
        {
            get { return base.HasErrors || FormulaBuilder.HasErrors; }
        }

        public override bool IsDataAnnotationValidationEnabled
        {
            get { return base.IsDataAnnotationValidationEnabled; }
            set
            {
                // The builder gets the same flag, so its validation follows this object's setting.
                base.IsDataAnnotationValidationEnabled = value;
                FormulaBuilder.IsDataAnnotationValidationEnabled = value;
            }
        }

        public override string this[string columnName]
        {
            get { return ValidateData(columnName); }
        }

        private string ValidateData(string columnName)
        {
            // With validation off, null is returned and even the base result is skipped.
            if (!IsDataAnnotationValidationEnabled)
                return null;
            var sb = new StringBuilder();
            // AppendLine adds a line break even when the base result is empty, and the Trim before
            // returning strips that whitespace.
            sb.AppendLine(base[columnName]);
            // A null or empty column name means every rule below is checked.
            bool checkAll = string.IsNullOrEmpty(columnName);

            if (checkAll || columnName.Equals("RoundIncrementID"))
            {
                if (RoundIncrementID <= 0)
                    sb.AppendLine("Please select the round increment.");
            }

            if (checkAll || columnName.Equals("RoundDirectionID"))
            {
                if (RoundDirectionID <= 0)
                    sb.AppendLine("Please select the round direction.");
            }

            return sb.ToString().Trim();
        }

        /// <summary>
        /// Dispatches on runtime type, and an item of any other type is ignored without error.
        /// </summary>
        public void AddFormulaItem(object item, UmsOperator o)
        {
            if (item is DemographicItemViewModel)
                AddDemographicItem(item as DemographicItemViewModel, o);
            else if (item is VariableViewModel)
                AddVariable(item as VariableViewModel, o);
            else if (item is FormulaViewModel)
                AddFormula(item as FormulaViewModel, o);
        }

        private void AddDemographicItem(DemographicItemViewModel vm, UmsOperator o)
        {
            // Each kind of item is created with its own FormulaExpressionTypeID: 2 here, 1 for
            // variables and 0 for nested formulas.
            var item = new FormulaDemographicItem
            {
                ParentFormula = Model,
                Type = new FormulaExpressionType { FormulaExpressionTypeID = 2 },
                DemographicItem = vm.Model
            };
            FormulaBuilder.AddFormulaDemographicItem(item, o);
        }

        private void AddVariable(VariableViewModel vm, UmsOperator o)
        {
            var item = new FormulaVariable
            {
                ParentFormula = Model,
                Type = new FormulaExpressionType { FormulaExpressionTypeID = 1 },
                Variable = vm.Model
            };
            FormulaBuilder.AddFormulaVariableItem(item, o);
        }

        private void AddFormula(FormulaViewModel vm, UmsOperator o)
        {
            // Unlike the other two kinds, ParentFormula here is the added formula's model, not
            // this formula's Model.
            var item = new FormulaItemFormula
            {
                ParentFormula = vm.Model,
                Type = new FormulaExpressionType { FormulaExpressionTypeID = 0 },
            };
            FormulaBuilder.AddFormulaItemFormula(item, o);
        }

        public void ChangeOperator(UmsBinaryExpression item, UmsOperator o)
        {
            FormulaBuilder.ChangeOperator(item, o);
        }

        public void RemoveExpression(UmsExpression e)
        {
            FormulaBuilder.RemoveExpression(e);
        }

        public override void ResetHasChanges()
        {
            base.ResetHasChanges();
            // The builder is reset too, otherwise HasChanges would stay true through
            // FormulaBuilder.HasChanges.
            FormulaBuilder.ResetHasChanges();
        }
    }
}
