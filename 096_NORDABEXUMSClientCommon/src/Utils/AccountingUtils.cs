/*
 * Turns a flat list of condition nodes (open and close parentheses, clauses and AND/OR operators)
 * into either a SQL WHERE fragment or readable text, and parses such a SQL fragment back into
 * nodes. Both generators first drop adjacent open/close pairs with RemoveEmptyParentheses, then
 * walk the list in order and ask the per-clause helpers for each ClauseViewModel. The readable
 * text is built from wording constants fetched once from the server and read through GetConstant.
 * BuildConditionFromSQL relies on the exact spacing that GenerateSQLCondition and
 * GenerateSQLForClause emit, so the two directions must be changed together.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Accounting;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NORDABEX.UMS.Client.Common.Utils
{
    public static class AccountingUtils
    {
        /// <summary>
        /// Wording entries loaded once by the static constructor and shared by every call;
        /// GetConstant is the only reader.
        /// </summary>
        private static ModelCollection<NORDABEXConstantEntry> NORDABEXConstants;

        /// <summary>
        /// Runs once, before the first use of any member of this class, so the remote fetch happens
        /// on first use rather than at application start.
        /// </summary>
        static AccountingUtils()
        {
            NORDABEXConstants = RemoteObjects.Invoke((ICodeLibrary r) => r.GetAdvancedAccountingConstants());
        }

        /// <summary>
        /// Returns the CONST_VAL, as text, of the first entry whose CONST_NAME matches exactly
        /// (case-sensitive); callers pass keys such as "Is", "Or" or "OpenBracket", which must
        /// exist in the loaded list.
        /// </summary>
        public static string GetConstant(string ConstantName)
        {
            return NORDABEXConstants.Where((o) => o.CONST_NAME == ConstantName).FirstOrDefault().CONST_VAL.ToString();
        }

        /// <summary>
        /// Generates the SQL condition for the provided nodes.
        /// </summary>
        public static string GenerateSQLCondition(List<object> Condition)
        {
            StringBuilder SQLConditionString = new StringBuilder();
            // RemoveEmptyParentheses edits the caller's list in place, so empty pairs are also
            // gone from the list the caller holds.
            Condition = RemoveEmptyParentheses(Condition);

            foreach (object o in Condition)
            {
                // Parentheses are padded on both sides, so the emitted SQL has each bracket as its
                // own space-separated token, which BuildConditionFromSQL depends on.
                if (o is ParenthesesType)
                {
                    ParenthesesType pt = o as ParenthesesType;
                    SQLConditionString.Append(' ');
                    SQLConditionString.Append(pt.ParenthesesCharacter);
                    SQLConditionString.Append(' ');
                }
                else if (o is ClauseViewModel)
                {
                    ClauseViewModel c = o as ClauseViewModel;
                    SQLConditionString.Append(GenerateSQLForClause(c));
                }
                else if (o is ChainOperatorClass)
                {
                    ChainOperatorClass op = o as ChainOperatorClass;
                    SQLConditionString.Append(' ');
                    // Uses the enum name in capitals, giving "AND" or "OR" with a leading space;
                    // e.g. [Open, clause, And, clause, Close] becomes " (  tblService.ServiceID IN
                    // (4) AND tblTran.TranTypeID IN (2) ) " before trimming.
                    SQLConditionString.Append(op.ChainOperator.ToString().ToUpper());
                }
            }

            // The next step trims spaces, then any leading or trailing commas, and then removes
            // every literal "()" in the text.
            string s = SQLConditionString.ToString();

            //Remove trailing comma
            s = s.Trim().Trim(new char[] { ',' }).Replace("()", "");

            // An empty condition is returned as null rather than "", so callers can tell there is
            // no filter.
            if (s == string.Empty)
            {
                s = null;
            }
            return s;
        }

        /// <summary>
        /// Takes a clause view model and generates the SQL needed for the view model.
        /// </summary>
        private static string GenerateSQLForClause(ClauseViewModel cvm)
        {
            StringBuilder SQLConditionString = new StringBuilder();
            // Only selected items take part; with none selected the clause yields an empty string
            // and leaves no trace in the condition.
            List<ItemViewModel> SelectedItems = cvm.Items.Where((r) => r.IsSelected).ToList();

            if (SelectedItems.Count > 0)
            {
                // An unlisted column appends no column name, so the fragment would start directly
                // with IN.
                switch (cvm.ComparisonColumn)
                {
                    case ComparisonColumn.PayMethod:
                        SQLConditionString.Append(" tblPayMethod.PayMethodID");
                        break;
                    case ComparisonColumn.CorePayMethod:
                        SQLConditionString.Append(" tblPayMethod.CorePayMethodID");
                        break;
                    case ComparisonColumn.Service:
                        SQLConditionString.Append(" tblService.ServiceID");
                        break;
                    case ComparisonColumn.TransactionType:
                        SQLConditionString.Append(" tblTran.TranTypeID");
                        break;
                    default:
                        break;
                }
                // Anything other than Is, including IsNot, becomes NOT IN.
                if (cvm.EqualityOperator == EqualityOperator.Is)
                {
                    SQLConditionString.Append(" IN (");
                }
                else
                {
                    SQLConditionString.Append(" NOT IN (");
                }

                // IDs are joined with commas and no spaces, e.g. selected IDs 3 and 7 on PayMethod
                // with Is give " tblPayMethod.PayMethodID IN (3,7)"; the list must stay free of
                // spaces to remain one token when parsed back.
                for (int i = 0; i < SelectedItems.Count(); i++)
                {
                    if (i == 0)
                    {
                        SQLConditionString.Append(SelectedItems[i].ID);
                    }
                    else
                    {
                        SQLConditionString.Append(",");
                        SQLConditionString.Append(SelectedItems[i].ID);
                    }
                }

                SQLConditionString.Append(')');
            }

            return SQLConditionString.ToString();
        }

        /// <summary>
        /// Takes a clause view model and generates natural language for the view model.
        /// </summary>
        private static string GenerateNaturalLanguageForClause(ClauseViewModel cvm)
        {
            StringBuilder SQLConditionString = new StringBuilder();
            List<ItemViewModel> SelectedItems = cvm.Items.Where((r) => r.IsSelected).ToList();

            if (SelectedItems.Count > 0)
            {
                // Builds " if", the lower-cased column wording and the lower-cased Is/IsNot
                // wording; each selected value is wrapped in the OpenBracket and CloseBracket
                // constants.
                SQLConditionString.Append(" if");
                switch (cvm.ComparisonColumn)
                {
                    case ComparisonColumn.PayMethod:
                        SQLConditionString.Append(' ');
                        SQLConditionString.Append(GetConstant("PayMethod").ToLower());
                        break;
                    case ComparisonColumn.CorePayMethod:
                        SQLConditionString.Append(' ');
                        SQLConditionString.Append(GetConstant("CorePayMethod").ToLower());
                        break;
                    case ComparisonColumn.Service:
                        SQLConditionString.Append(' ');
                        SQLConditionString.Append(GetConstant("Service").ToLower());
                        break;
                    case ComparisonColumn.TransactionType:
                        SQLConditionString.Append(' ');
                        SQLConditionString.Append(GetConstant("TransactionType").ToLower());
                        break;
                    default:
                        break;
                }
                switch (cvm.EqualityOperator)
                {
                    case EqualityOperator.Is:
                        SQLConditionString.Append(' ');
                        SQLConditionString.Append(GetConstant("Is").ToLower());
                        break;
                    case EqualityOperator.IsNot:
                        SQLConditionString.Append(' ');
                        SQLConditionString.Append(GetConstant("IsNot").ToLower());
                        break;
                    default:
                        break;
                }

                // Separators depend on the count: one value gives " <A>"; two give " <A>" then "
                // or <B>"; three give " <A>", ", <B>", ", or <C>", where "or" is the lower-cased
                // Or constant and the angle marks stand for the bracket constants.
                for (int i = 0; i < SelectedItems.Count(); i++)
                {
                    // The second test catches the first of exactly two values so it gets a plain
                    // leading space and no comma.
                    if (SelectedItems.Count == 1 || (i == SelectedItems.Count - 2 && SelectedItems.Count == 2))
                    {
                        SQLConditionString.Append(' ');
                        SQLConditionString.Append(GetConstant("OpenBracket"));
                        SQLConditionString.Append(SelectedItems[i].Value);
                        SQLConditionString.Append(GetConstant("CloseBracket"));
                    }
                    else if (i == SelectedItems.Count - 1 && SelectedItems.Count > 2)
                    {
                        SQLConditionString.Append(", ");
                        SQLConditionString.Append(GetConstant("Or").ToLower());
                        SQLConditionString.Append(' ');
                        SQLConditionString.Append(GetConstant("OpenBracket"));
                        SQLConditionString.Append(SelectedItems[i].Value);
                        SQLConditionString.Append(GetConstant("CloseBracket"));
                    }
                    else if (i == SelectedItems.Count - 1)
                    {
                        SQLConditionString.Append(' ');
                        SQLConditionString.Append(GetConstant("Or").ToLower());
                        SQLConditionString.Append(' ');
                        SQLConditionString.Append(GetConstant("OpenBracket"));
                        SQLConditionString.Append(SelectedItems[i].Value);
                        SQLConditionString.Append(GetConstant("CloseBracket"));
                    }
                    else if (i == 0)
                    {
                        SQLConditionString.Append(' ');
                        SQLConditionString.Append(GetConstant("OpenBracket"));
                        SQLConditionString.Append(SelectedItems[i].Value);
                        SQLConditionString.Append(GetConstant("CloseBracket"));
                    }
                    else
                    {
                        SQLConditionString.Append(", ");
                        SQLConditionString.Append(GetConstant("OpenBracket"));
                        SQLConditionString.Append(SelectedItems[i].Value);
                        SQLConditionString.Append(GetConstant("CloseBracket"));
                    }
                }
            }

            return SQLConditionString.ToString();
        }

        /// <summary>
        /// Generates the natural language for the provided nodes.
        /// </summary>
        public static string GenerateNaturalLanguageCondition(List<object> Condition)
        {
            StringBuilder SQLConditionString = new StringBuilder();
            // Same node walk as GenerateSQLCondition, but with wording constants in place of SQL
            // keywords.
            Condition = RemoveEmptyParentheses(Condition);

            foreach (object o in Condition)
            {
                if (o is ParenthesesType)
                {
                    // The opening constant gets a leading space while the closing one has none, so
                    // it sits directly after the preceding clause text.
                    if ((o as ParenthesesType).ParenthesesTypeEnum == ParenthesesTypeEnum.Open)
                    {
                        SQLConditionString.Append(' ');
                        SQLConditionString.Append(GetConstant("OpenParentheses"));
                    }
                    else
                    {
                        SQLConditionString.Append(GetConstant("CloseParentheses"));
                    }
                }
                else if (o is ClauseViewModel)
                {
                    ClauseViewModel c = o as ClauseViewModel;
                    SQLConditionString.Append(GenerateNaturalLanguageForClause(c));
                }
                else if (o is ChainOperatorClass)
                {
                    ChainOperatorClass op = o as ChainOperatorClass;

                    switch (op.ChainOperator)
                    {
                        case ChainOperator.And:
                            SQLConditionString.Append(' ');
                            SQLConditionString.Append(GetConstant("And").ToLower());
                            break;
                        case ChainOperator.Or:
                            SQLConditionString.Append(' ');
                            SQLConditionString.Append(GetConstant("Or").ToLower());
                            break;
                        default:
                            break;
                    }
                }
            }

            string s = SQLConditionString.ToString();

            //Remove trailing comma
            s = s.Trim().Trim(new char[] { ',' }).Replace("()", "");

            // With no usable nodes the text falls back to the "Always" constant rather than null.
            if (s == string.Empty)
            {
                s = GetConstant("Always");
            }
            // Only the first character is capitalised, e.g. " if service is <A>" after trimming
            // becomes "If service is <A>".
            return UppercaseFirst(s);
        }

        /// <summary>
        /// Uppercases the first letter of a string.
        /// </summary>
        private static string UppercaseFirst(string s)
        {
            // Check for empty string.
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            // Return char and concat substring.
            var a = s.ToCharArray();
            a[0] = char.ToUpper(a[0]);
            return new string(a);
        }

        /// <summary>
        /// From a string of sql, builds up a list of node objects.
        /// </summary>
        public static SyncObservableCollection<object> BuildConditionFromSQL(string sql)
        {
            // Null or empty SQL yields an empty node collection.
            if (string.IsNullOrEmpty(sql))
            {
                return new SyncObservableCollection<object>();
            }
            var condition = new SyncObservableCollection<object>();

            // Joins "NOT IN" into one token so each clause splits into exactly three tokens:
            // column, operator and ID list.
            sql = sql.Replace("NOT IN", "NOTIN");

            //Split out the string on the spaces between the words
            string[] s = sql.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // Tokens come from splitting on spaces, so the input must keep the spacing produced by
            // GenerateSQLCondition, e.g. "( tblService.ServiceID IN (4) )" splits into "(",
            // "tblService.ServiceID", "IN", "(4)", ")".
            for (int i = 0; i < s.Length; i++)
            {
                // A column token must be followed by two more tokens, which are consumed together
                // as operator and ID list.
                if (s[i].Contains("tblPayMethod.PayMethodID") || s[i].Contains("tblPayMethod.CorePayMethodID") || s[i].Contains("tblService.ServiceID") || s[i].Contains("tblTran.TranTypeID"))
                {
                    //We've found a clause

                    ClauseViewModel cvm = BuildClauseFromStrings(s[i], s[i + 1], s[i + 2]);
                    condition.Add(cvm);
                    // Together with the loop's own increment this skips past the operator and ID
                    // list just used.
                    i += 2;
                }
                else
                {
                    // Bracket checks come first, and tokens matching no test are skipped without
                    // adding a node.
                    if (s[i].Contains("("))
                    {
                        condition.Add(new ParenthesesType(ParenthesesTypeEnum.Open));
                    }
                    else if (s[i].Contains(")"))
                    {
                        condition.Add(new ParenthesesType(ParenthesesTypeEnum.Close));
                    }
                    else if (s[i].Contains("AND"))
                    {
                        condition.Add(new ChainOperatorClass(ChainOperator.And));
                    }
                    else if (s[i].Contains("OR"))
                    {
                        condition.Add(new ChainOperatorClass(ChainOperator.Or));
                    }
                }
            }
            return condition;
        }

        /// <summary>
        /// Takes the required strings and builds a clause view model from it.
        /// </summary>
        private static ClauseViewModel BuildClauseFromStrings(string ComparisonColumnString, string EqualityOperatorString, string ItemsString)
        {
            ClauseViewModel cvm = new ClauseViewModel();
            // An unrecognised column leaves the clause's default ComparisonColumn.
            if (ComparisonColumnString.Contains("tblPayMethod.PayMethodID"))
            {
                cvm.ComparisonColumn = ComparisonColumn.PayMethod;
            }
            else if (ComparisonColumnString.Contains("tblPayMethod.CorePayMethodID"))
            {
                cvm.ComparisonColumn = ComparisonColumn.CorePayMethod;
            }
            else if (ComparisonColumnString.Contains("tblService.ServiceID"))
            {
                cvm.ComparisonColumn = ComparisonColumn.Service;
            }
            else if (ComparisonColumnString.Contains("tblTran.TranTypeID"))
            {
                cvm.ComparisonColumn = ComparisonColumn.TransactionType;
            }

            // NOTIN is tested first because it also contains "IN" and would otherwise be read as
            // Is.
            if (EqualityOperatorString.Contains("NOTIN"))
            {
                cvm.EqualityOperator = EqualityOperator.IsNot;
            }
            else if (EqualityOperatorString.Contains("IN"))
            {
                cvm.EqualityOperator = EqualityOperator.Is;
            }

            // Marks as selected each item already in cvm.Items whose ID appears in the parsed
            // list; IDs with no matching item are dropped.
            List<int> Items = BuildItemsListFromString(ItemsString);
            foreach (ItemViewModel itm in cvm.Items)
            {
                if (Items.Contains(itm.ID))
                {
                    itm.IsSelected = true;
                }
            }
            return cvm;
        }

        /// <summary>
        /// Builds an integer list of IDs from a string of numbers split by commas.
        /// </summary>
        private static List<int> BuildItemsListFromString(string ItemsString)
        {
            // "(3,7)" loses its brackets and spaces to become "3,7", then splits into [3, 7].
            List<int> Items = new List<int>();
            ItemsString = ItemsString.Replace("(", "");
            ItemsString = ItemsString.Replace(")", "");
            ItemsString = ItemsString.Replace(" ", "");
            string[] ids = ItemsString.Split(new char[] { ',' });
            foreach (string s in ids)
            {
                // Every comma-separated piece must be a valid integer, so the string needs at
                // least one ID.
                Items.Add(Convert.ToInt32(s));
            }
            return Items;
        }

        /// <summary>
        /// Takes a list of conditions and removes empty parentheses.
        /// </summary>
        private static List<object> RemoveEmptyParentheses(List<object> Condition)
        {
            // Pairs are collected first and removed after the scan, so the list is not changed
            // while it is being indexed.
            List<object> ItemsToRemove = new List<object>();
            // Starts at 1 because each step compares an element with the one before it.
            for (int i = 1; i < Condition.Count; i++)
            {
                ParenthesesType Parentheses = Condition[i] as ParenthesesType;
                if (Parentheses != null)
                {
                    ParenthesesType PreviousParentheses = Condition[i - 1] as ParenthesesType;
                    if (PreviousParentheses != null)
                    {
                        // Only a directly adjacent Open then Close counts, and one pass clears one
                        // level: [Open, Open, Close, Close] loses indexes 1 and 2 and leaves
                        // [Open, Close].
                        if (PreviousParentheses.ParenthesesTypeEnum == ParenthesesTypeEnum.Open && Parentheses.ParenthesesTypeEnum == ParenthesesTypeEnum.Close)
                        {
                            ItemsToRemove.Add(PreviousParentheses);
                            ItemsToRemove.Add(Parentheses);
                        }
                    }
                }
            }
            // Remove finds each object by equality, which for these node classes is reference
            // equality, so the exact instances found are the ones removed.
            foreach (object o in ItemsToRemove)
            {
                Condition.Remove(o);
            }
            return Condition;
        }
    }

    /// <summary>
    /// Wraps a ChainOperator so AND/OR can sit in the same object list as parentheses and clauses.
    /// </summary>
    public class ChainOperatorClass
    {
        private ChainOperator _ChainOperator;
        public ChainOperator ChainOperator
        {
            get
            {
                return _ChainOperator;
            }
            set
            {
                _ChainOperator = value;
            }
        }

        public ChainOperatorClass(ChainOperator ChainOperator)
        {
            this._ChainOperator = ChainOperator;
        }
    }

    /// <summary>
    /// Node for a single open or close bracket in a condition list.
    /// </summary>
    public class ParenthesesType
    {
        /// <summary>
        /// This initial value is the enum's default and is replaced by the constructor.
        /// </summary>
        private ParenthesesTypeEnum _ParenthesesType = new ParenthesesTypeEnum();
        public ParenthesesTypeEnum ParenthesesTypeEnum
        {
            get
            {
                return _ParenthesesType;
            }
            set
            {
                _ParenthesesType = value;
            }
        }

        public char ParenthesesCharacter
        {
            get
            {
                switch (this.ParenthesesTypeEnum)
                {
                    case ParenthesesTypeEnum.Open:
                        return '(';
                    case ParenthesesTypeEnum.Close:
                        return ')';
                    default:
                        // Any enum value other than Open or Close is shown as '?'.
                        return '?';
                }
            }
        }

        public ParenthesesType(ParenthesesTypeEnum ParenthesesTypeEnum)
        {
            this.ParenthesesTypeEnum = ParenthesesTypeEnum;
        }
    }
}
