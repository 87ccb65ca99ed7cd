/*
 * Lets the user edit a GL entry rule's condition as one flat, ordered list of clauses, chain
 * operators and open and close parentheses, parsed from the rule's SQL condition when the view
 * model is built. Commands bound to the view add or delete clauses and parentheses and shift a
 * parenthesis left or right past neighbouring items. Each edit ends in Refresh so that the two
 * move commands re-check whether they can run. Grouping is kept only as positions in the list, so
 * every command finds its targets by scanning indexes. OK drops clauses with nothing selected,
 * writes regenerated natural-language and SQL text back to the rule and closes the window, while
 * Cancel closes without writing anything.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Accounting;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Common.ViewModels.Accounting
{
    public class EditConditionViewModel : FormViewModelBase
    {
        /// <summary>
        /// Holds ClauseViewModel, ChainOperatorClass and ParenthesesType items; their order alone
        /// encodes the expression, and every command below reads and rewrites it by index.
        /// </summary>
        private ObservableCollection<object> _Condition;
        public ObservableCollection<object> Condition
        {
            get { return _Condition; }
            set { _Condition = value; }
        }

        private DelegateCommand _AddClauseCommand;
        public System.Windows.Input.ICommand AddClauseCommand
        {
            get { return _AddClauseCommand; }
        }

        private DelegateCommand<ParenthesesType> _MoveLeftCommand;
        public System.Windows.Input.ICommand MoveLeftCommand
        {
            get { return _MoveLeftCommand; }
        }

        private DelegateCommand<ParenthesesType> _MoveRightCommand;
        public System.Windows.Input.ICommand MoveRightCommand
        {
            get { return _MoveRightCommand; }
        }

        private DelegateCommand<ClauseViewModel> _DeleteClauseCommand;
        private DelegateCommand _AddParenthesesCommand;
        private DelegateCommand<ParenthesesType> _DeleteParenthesesCommand;
        private DelegateCommand _OKCommand;
        private DelegateCommand _CancelCommand;

        public ICommand AddParenthesesCommand
        {
            get { return _AddParenthesesCommand; }
        }

        public ICommand DeleteClauseCommand
        {
            get { return _DeleteClauseCommand; }
        }

        public ICommand DeleteParenthesesCommand
        {
            get { return _DeleteParenthesesCommand; }
        }

        public ICommand OKCommand
        {
            get { return _OKCommand; }
        }

        public ICommand CancelCommand
        {
            get { return _CancelCommand; }
        }

        /// <summary>
        /// The rule being edited; it is read at construction and written back only by OK.
        /// </summary>
        private GLEntryRuleViewModel _GLEntryRule;

        /// <summary>
        /// Read straight from the rule, so this and SQLCondition show the saved condition, not
        /// unsaved edits, until OK writes the regenerated text back.
        /// </summary>
        public string NaturalLanguageCondition
        {
            get { return _GLEntryRule.NaturalLanguageCondition; }
        }

        public string SQLCondition
        {
            get { return _GLEntryRule.SQLCondition; }
        }

        /// <summary>
        /// Maps each offered column to its display text; filled once by the constructor.
        /// </summary>
        private Dictionary<ComparisonColumn, string> _ComparisonColumns;
        public Dictionary<ComparisonColumn, string> ComparisonColumns
        {
            get
            {
                return _ComparisonColumns;
            }
        }

        private Dictionary<EqualityOperator, string> _EqualityOperators;
        public Dictionary<EqualityOperator, string> EqualityOperators
        {
            get
            {
                return _EqualityOperators;
            }
        }

        /// <summary>
        /// Builds a fresh array of every ChainOperator value on each read.
        /// </summary>
        public Array ChainOperators
        {
            get
            {
                return Enum.GetValues(typeof(ChainOperator));
            }
        }

        /// <summary>
        /// Builds the item list from the rule's current SQL, so reopening the editor shows what the
        /// last OK saved. Only the two move commands get a can-execute check; the others are always
        /// enabled.
        /// </summary>
        public EditConditionViewModel(GLEntryRuleViewModel EntryRule)
        {
            _Condition = new SyncObservableCollection<object>();
            _GLEntryRule = EntryRule;
            _Condition = AccountingUtils.BuildConditionFromSQL(_GLEntryRule.SQLCondition);

            _AddClauseCommand = new DelegateCommand(DoAddClauseCommand);
            _AddParenthesesCommand = new DelegateCommand(DoAddParenthesesCommand);
            _MoveLeftCommand = new DelegateCommand<ParenthesesType>(DoMoveLeftCommand, CanDoMoveLeftCommand);
            _MoveRightCommand = new DelegateCommand<ParenthesesType>(DoMoveRightCommand, CanDoMoveRightCommand);
            _DeleteClauseCommand = new DelegateCommand<ClauseViewModel>(DoDeleteClauseCommand);
            _DeleteParenthesesCommand = new DelegateCommand<ParenthesesType>(DoDeleteParenthesesCommand);
            _OKCommand = new DelegateCommand(DoOKCommand);
            _CancelCommand = new DelegateCommand(DoCancelCommand);

            PopulateComparisonColumns();
            PopulateEqualityOperators();
        }

        /// <summary>
        /// Offers four columns, each labelled through AccountingUtils.GetConstant keyed by the enum
        /// name.
        /// </summary>
        private void PopulateComparisonColumns()
        {
            _ComparisonColumns = new Dictionary<ComparisonColumn, string>();

            _ComparisonColumns.Add(ComparisonColumn.CorePayMethod, AccountingUtils.GetConstant("CorePayMethod"));
            _ComparisonColumns.Add(ComparisonColumn.PayMethod, AccountingUtils.GetConstant("PayMethod"));
            _ComparisonColumns.Add(ComparisonColumn.Service, AccountingUtils.GetConstant("Service"));
            _ComparisonColumns.Add(ComparisonColumn.TransactionType, AccountingUtils.GetConstant("TransactionType"));
        }

        private void PopulateEqualityOperators()
        {
            _EqualityOperators = new Dictionary<EqualityOperator, string>();

            _EqualityOperators.Add(EqualityOperator.Is, AccountingUtils.GetConstant("Is"));
            _EqualityOperators.Add(EqualityOperator.IsNot, AccountingUtils.GetConstant("IsNot"));
        }

        /// <summary>
        /// Must run after every change to the list, because whether a parenthesis can move depends
        /// on its neighbours.
        /// </summary>
        private void Refresh()
        {
            _MoveLeftCommand.RaiseCanExecuteChanged();
            _MoveRightCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Empty clauses are removed first so that neither generated text contains them, and both
        /// texts are generated from the same list.
        /// </summary>
        private void DoOKCommand()
        {
            RemoveEmptyClauses();
            _GLEntryRule.NaturalLanguageCondition = AccountingUtils.GenerateNaturalLanguageCondition(_Condition.ToList());
            _GLEntryRule.SQLCondition = AccountingUtils.GenerateSQLCondition(_Condition.ToList());
            OwnerWindow.Close();
        }

        /// <summary>
        /// Leaves the rule untouched, discarding all edits.
        /// </summary>
        private void DoCancelCommand()
        {
            OwnerWindow.Close();
        }


        /// <summary>
        /// Removes a parenthesis and, if one is found, the nearest parenthesis of the other kind in
        /// the opposite direction: forward from an open, backward from a close. For [(, A, And, B,
        /// )], deleting the open at 0 scans from 1, removes the close at 4, then itself, leaving
        /// [A, And, B]. If no partner is found, only the given parenthesis goes.
        /// </summary>
        private void DoDeleteParenthesesCommand(ParenthesesType Parentheses)
        {
            int ParenthesesIndex = _Condition.IndexOf(Parentheses);

            object o;
            ParenthesesType p;

            if (Parentheses.ParenthesesTypeEnum == ParenthesesTypeEnum.Open)
            {
                for (int index = ParenthesesIndex + 1; index < _Condition.Count; index++)
                {
                    o = _Condition[index];
                    if (o is ParenthesesType)
                    {
                        p = o as ParenthesesType;
                        if (p.ParenthesesTypeEnum == ParenthesesTypeEnum.Close)
                        {
                            // Only the first match is removed; the break keeps the scan from
                            // taking any further parentheses.
                            _Condition.Remove(p);
                            break;
                        }
                    }
                }
            }
            else
            {
                for (int index = ParenthesesIndex - 1; index >= 0; index--)
                {
                    o = _Condition[index];
                    if (o is ParenthesesType)
                    {
                        p = o as ParenthesesType;
                        if (p.ParenthesesTypeEnum == ParenthesesTypeEnum.Open)
                        {
                            _Condition.Remove(p);
                            break;
                        }
                    }
                }
            }

            _Condition.Remove(Parentheses);
            Refresh();
        }

        /// <summary>
        /// Removes a clause together with one neighbouring chain operator if one is found. For [A,
        /// And, B], deleting B removes the And before it, while deleting A finds nothing before it
        /// and removes the And after it, leaving [B].
        /// </summary>
        private void DoDeleteClauseCommand(ClauseViewModel Clause)
        {
            int ClauseIndex = _Condition.IndexOf(Clause);
            // For [A, And, (, B, Or, C, )] this is true when deleting B, so the Or is removed and
            // the And kept. When false, the back scan passes parentheses, so deleting B from [A,
            // And, (, B, )] removes the And before the group.
            bool OperatorFollows = ClauseIndex + 1 < _Condition.Count && _Condition[ClauseIndex + 1] is ChainOperatorClass;

            // The scan begins on the clause itself, which is never a chain operator, so it first
            // steps back. Running past index 0, or reaching the open parenthesis of a group in
            // which an operator follows the clause, steps forward again and falls through to the
            // forward search, so the operator outside the group is kept.
            while (!(_Condition[ClauseIndex] is ChainOperatorClass))
            {
                ClauseIndex--;
                if (ClauseIndex < 0 || (OperatorFollows && _Condition[ClauseIndex] is ParenthesesType))
                {
                    ClauseIndex++;
                    break;
                }
            }

            // The back scan stopped on an operator before the clause, and that operator is
            // removed.
            if (_Condition[ClauseIndex] is ChainOperatorClass)
            {
                _Condition.RemoveAt(ClauseIndex);
            }
            else
            {
                // Steps forward to the first operator; at the end of the list it settles on the
                // last item, which then fails the check below, so a lone clause such as [A] is
                // removed without any operator.
                while (!(_Condition[ClauseIndex] is ChainOperatorClass))
                {
                    ClauseIndex++;
                    if (ClauseIndex >= _Condition.Count)
                    {
                        ClauseIndex--;
                        break;
                    }
                }

                if (_Condition[ClauseIndex] is ChainOperatorClass)
                {
                    _Condition.RemoveAt(ClauseIndex);
                }
            }

            // Removed with Remove rather than at ClauseIndex, because that index now points
            // elsewhere and the operator removal may have shifted the clause.
            _Condition.Remove(Clause);
            Refresh();
        }

        /// <summary>
        /// Appends an empty pair at the end of the list; the user then moves each half with the
        /// move commands to enclose clauses.
        /// </summary>
        private void DoAddParenthesesCommand()
        {
            _Condition.Add(new ParenthesesType(ParenthesesTypeEnum.Open));
            _Condition.Add(new ParenthesesType(ParenthesesTypeEnum.Close));
            Refresh();
        }

        /// <summary>
        /// Enabled only when the left search finds a target strictly before the parenthesis; the
        /// search returns the current index when no move is possible.
        /// </summary>
        private bool CanDoMoveLeftCommand(ParenthesesType ParenthesesType)
        {
            int ParenthesesIndex = _Condition.IndexOf(ParenthesesType);

            if (GetNewMoveLeftIndex(ParenthesesType, false) < ParenthesesIndex)
            {
                return true;
            }
            return false;
        }

        private bool CanDoMoveRightCommand(ParenthesesType ParenthesesType)
        {
            int ParenthesesIndex = _Condition.IndexOf(ParenthesesType);

            if (GetNewMoveRightIndex(ParenthesesType, false) > ParenthesesIndex)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Walks left one item at a time. An open parenthesis stops on the first clause and a close
        /// parenthesis on the first chain operator. Meeting any parenthesis, its own partner
        /// included, returns the start index, so a parenthesis never crosses another. In [A, And,
        /// (, B, )] the open at 2 passes the And and stops on A at 0; in [(, A, And, B, )] the
        /// close at 4 passes B and stops on the And at 2.
        /// </summary>
        private int GetNewMoveLeftIndex(ParenthesesType ParenthesesType, bool FlipParentheses)
        {
            int ParenthesesIndex = _Condition.IndexOf(ParenthesesType);
            int NewParenthesesIndex = ParenthesesIndex;

            if (ParenthesesType.ParenthesesTypeEnum == ParenthesesTypeEnum.Open)
            {
                do
                {
                    // At the start of the list the walk stops; a parenthesis already at index 0
                    // returns its own index, so no move.
                    if (NewParenthesesIndex - 1 < 0)
                    {
                        break;
                    }
                    NewParenthesesIndex--;
                    if (_Condition[NewParenthesesIndex] is ParenthesesType)
                    {
                        NewParenthesesIndex = ParenthesesIndex;
                        break;
                    }
                }
                while (!(_Condition[NewParenthesesIndex] is ClauseViewModel));
            }
            else
            {
                do
                {
                    if (NewParenthesesIndex - 1 < 0)
                    {
                        break;
                    }
                    NewParenthesesIndex--;
                    if (_Condition[NewParenthesesIndex] is ParenthesesType)
                    {
                        NewParenthesesIndex = ParenthesesIndex;
                        break;
                    }
                }
                while (!(_Condition[NewParenthesesIndex] is ChainOperatorClass));
            }

            return NewParenthesesIndex;
        }

        /// <summary>
        /// Mirror of the left search: a close parenthesis stops on the next clause, an open one on
        /// the next chain operator, and any parenthesis on the way returns the start index. In [(,
        /// A, ), And, B] the close at 2 passes the And and stops on B at 4.
        /// </summary>
        private int GetNewMoveRightIndex(ParenthesesType ParenthesesType, bool FlipParentheses)
        {
            int ParenthesesIndex = _Condition.IndexOf(ParenthesesType);
            int NewParenthesesIndex = ParenthesesIndex;
            int MaxIndex = _Condition.Count - 1;

            if (ParenthesesType.ParenthesesTypeEnum == ParenthesesTypeEnum.Close)
            {
                do
                {
                    if (NewParenthesesIndex + 1 > MaxIndex)
                    {
                        break;
                    }
                    NewParenthesesIndex++;
                    if (_Condition[NewParenthesesIndex] is ParenthesesType)
                    {
                        NewParenthesesIndex = ParenthesesIndex;
                        break;
                    }
                }
                while (!(_Condition[NewParenthesesIndex] is ClauseViewModel));
            }
            else
            {
                do
                {
                    if (NewParenthesesIndex + 1 > MaxIndex)
                    {
                        break;
                    }
                    NewParenthesesIndex++;
                    if (_Condition[NewParenthesesIndex] is ParenthesesType)
                    {
                        NewParenthesesIndex = ParenthesesIndex;
                        break;
                    }
                }
                while (!(_Condition[NewParenthesesIndex] is ChainOperatorClass));
            }

            return NewParenthesesIndex;
        }

        /// <summary>
        /// Move takes the item out and reinserts it at the new index, so moving the open from 2 to
        /// 0 in [A, And, (, B, )] gives [(, A, And, B, )]; an unchanged index leaves the list as
        /// is.
        /// </summary>
        private void DoMoveLeftCommand(ParenthesesType ParenthesesType)
        {
            int ParenthesesIndex = _Condition.IndexOf(ParenthesesType);
            int NewParenthesesIndex = GetNewMoveLeftIndex(ParenthesesType, true);
            if (NewParenthesesIndex >= 0 && NewParenthesesIndex < _Condition.Count)
            {
                _Condition.Move(ParenthesesIndex, NewParenthesesIndex);
            }
            Refresh();
        }

        /// <summary>
        /// Moving the close from 2 to 4 in [(, A, ), And, B] gives [(, A, And, B, )], because the
        /// item is removed before it is reinserted.
        /// </summary>
        private void DoMoveRightCommand(ParenthesesType ParenthesesType)
        {
            int ParenthesesIndex = _Condition.IndexOf(ParenthesesType);
            int NewParenthesesIndex = GetNewMoveRightIndex(ParenthesesType, true);

            if (NewParenthesesIndex >= 0 && NewParenthesesIndex < _Condition.Count)
            {
                _Condition.Move(ParenthesesIndex, NewParenthesesIndex);
            }
            Refresh();
        }

        /// <summary>
        /// Adds an And before the new clause when the list already holds a clause, so two clauses
        /// are never placed side by side. A new clause starts on CorePayMethod with Is.
        /// </summary>
        private void DoAddClauseCommand()
        {
            foreach (object Item in _Condition)
            {
                if (Item is ClauseViewModel)
                {
                    _Condition.Add(new ChainOperatorClass(ChainOperator.And));
                    // Breaking right after the add is required: the collection's enumerator throws
                    // if the loop continues after the list has changed.
                    break;
                }
            }
            _Condition.Add(new ClauseViewModel { ComparisonColumn = ComparisonColumn.CorePayMethod, EqualityOperator = EqualityOperator.Is });
            OnPropertyChanged(() => Condition);
            Refresh();
        }

        /// <summary>
        /// Treats a clause as empty when none of its items is selected, which also holds when it
        /// has no items. Clauses are collected first and deleted in a second pass, because each
        /// deletion changes the list being enumerated and also takes an adjacent operator.
        /// </summary>
        private void RemoveEmptyClauses()
        {
            List<ClauseViewModel> ClausesToDelete = new List<ClauseViewModel>();

            foreach (object Item in _Condition)
            {
                if (Item is ClauseViewModel)
                {
                    ClauseViewModel Clause = Item as ClauseViewModel;
                    if (Clause.Items.All(i => !i.IsSelected))
                    {
                        ClausesToDelete.Add(Clause);
                    }
                }
            }

            foreach (ClauseViewModel Clause in ClausesToDelete)
            {
                DoDeleteClauseCommand(Clause);
            }
        }

        /// <summary>
        /// Window title text, looked up by the EditCondition key.
        /// </summary>
        protected override string GetFormText()
        {
            return AccessManager.GetFormText("EditCondition");
        }
    }
}
