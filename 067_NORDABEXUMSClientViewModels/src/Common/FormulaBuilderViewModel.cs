/*
 * Turns a flat list of formula items into an editable tree of expression nodes, and turns the tree
 * back into a list. The constructor finds the expression that no other expression uses as an
 * operand. BuildExpressionTree then expands it recursively under a container node held in
 * RootExpression. The Add methods, ChangeOperator and RemoveExpression edit that tree around
 * SelectedExpression and raise a RootExpression change after each edit. ToFormulaItems walks the
 * tree children first, giving each item a surrogate ID so that binary expressions can refer to
 * their operands, and the indexer reports validation errors for the tree as a whole.
 */
using NORDABEX.UMS.Client.ViewModels.Common.Expressions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    public class FormulaBuilderViewModel : ViewModelBase
    {
        private FormulaExpressionViewModelCollection Expressions { get; set; }

        /// <summary>
        /// Container node built in the constructor; the formula trees hang under it as its
        /// children, and it is given no reference object or operator here.
        /// </summary>
        UmsExpression _rootExpression = null;
        /// <summary>
        /// Node that the next added item is combined with; null means new items go straight under
        /// the container.
        /// </summary>
        UmsExpression _selectedExpression = null;

        public FormulaBuilderViewModel(ModelCollection<FormulaItem> items)
        {
            if(items == null)
            {
                return;
            }
            var expressions = items.OfType<FormulaExpression>();
            //first expression is the not an operand to any oher expression
            var rootItem = expressions
                                .Where(o => 
                                            !expressions.Any(p => 
                                                                p.Operand1.FormulaItemID == o.FormulaItemID ||
                                                                p.Operand2.FormulaItemID == o.FormulaItemID))
                                .Cast<FormulaItem>()
                                .FirstOrDefault();

            var root = new UmsExpression();

            // Fallback for a list with no qualifying expression, such as a formula that is just
            // one variable: the first item then becomes the whole tree.
            if (rootItem == null)
            {
                rootItem = items.FirstOrDefault();
            }

            if (rootItem != null)
            {
                // Example: for items E1 = A + E2 and E2 = B * C, E2 is an operand of E1, so E1 is
                // the root and the tree becomes container → (A + (B * C)).
                var item = BuildExpressionTree(rootItem, items, root);              
                root.Children.Add(item);
                // Selecting the top node means the next added item wraps the whole formula.
                SelectedExpression = item;
            }

            RootExpression = root;
        }

        /// <summary>
        /// Recursively converts one item into a node and, for an expression, converts both of its
        /// operands as well, setting each node's Parent. The kind is chosen from current.Type,
        /// except for a formula reference, which is recognised by its runtime type. An item of none
        /// of these kinds yields null.
        /// </summary>
        private UmsExpression BuildExpressionTree(FormulaItem current, ModelCollection<FormulaItem> items, UmsExpression parent)
        {
            UmsExpression e = null;

            if (current.Type == FormulaExpressionKind.Expression)
            {
                var fe = current as FormulaExpression;

                e = new UmsBinaryExpression() { Operator = ExpressionBuilderUtils.ToUmsOperator(fe.Operator) };
                // The operand stored on the expression is looked up by FormulaItemID in the full
                // list, so a nested expression resolves to the list entry that carries its own
                // operands. If no entry matches, the embedded operand object is used as it is.
                var childItem1 = items.Where(p => p.FormulaItemID == fe.Operand1.FormulaItemID).FirstOrDefault();
                if (childItem1 == null)
                {
                    childItem1 = fe.Operand1;
                }
                e.Children.Add(BuildExpressionTree(childItem1, items, e));

                var childItem2 = items.Where(p => p.FormulaItemID == fe.Operand2.FormulaItemID).FirstOrDefault();
                if(childItem2 == null)
                {
                    childItem2 = fe.Operand2;
                }
                e.Children.Add(BuildExpressionTree(childItem2, items, e));
            }
            else if (current.Type == FormulaExpressionKind.Variable)
            {
                var fe = current as FormulaVariable;

                // Variables are shown by code, demographic items by description and formula
                // references by their parent formula's code; the source item is kept as
                // ReferenceObject so ToFormulaItems can save it back.
                e = new UmsExpression(fe.Variable.Code);

                e.ReferenceObject = fe;
            }
            else if (current.Type == FormulaExpressionKind.Demographic)
            {
                var fe = current as FormulaDemographicItem;

                e = new UmsExpression(fe.DemographicItem.Description);
                e.ReferenceObject = fe;
            }
            else if(current is FormulaItemFormula)
            {
                var fe = current as FormulaItemFormula;

                e = new UmsExpression(fe.ParentFormula.Code);
                e.ReferenceObject = fe;
            }

            if(e != null)
            {
                e.Parent = parent;
            }

            return e;
        }


        public UmsExpression RootExpression
        {
            get
            {
                return _rootExpression;
            }
            set
            {
                if(_rootExpression != value)
                {
                    _rootExpression = value;
                    OnPropertyChanged(() => RootExpression);                 
                }
            }
        }

        public UmsExpression SelectedExpression
        {
            get
            {
                return _selectedExpression;
            }
            set
            {
                if(_selectedExpression != value)
                {
                    _selectedExpression = value;
                    OnPropertyChanged(() => SelectedExpression, true);                 
                }
            }
        }

        /// <summary>
        /// Each Add method wraps the item in a leaf node labelled the same way BuildExpressionTree
        /// labels it, then hands it to AddToSelectedExpression.
        /// </summary>
        public void AddFormulaDemographicItem(FormulaDemographicItem item, UmsOperator o)
        {
            var root = new UmsExpression(item.DemographicItem.Description);
            root.ReferenceObject = item;

            AddToSelectedExpression(root, o);
        }

        public void AddFormulaVariableItem(FormulaVariable item, UmsOperator o)
        {
            var root = new UmsExpression(item.Variable.Code);
            root.ReferenceObject = item;

            AddToSelectedExpression(root, o);
        }

        public void AddFormulaItemFormula(FormulaItemFormula item, UmsOperator o)
        {
            var root = new UmsExpression(item.ParentFormula.Code);
            root.ReferenceObject = item;

            AddToSelectedExpression(root, o);
        }

        /// <summary>
        /// With nothing selected, the leaf becomes a new direct child of the container and is
        /// selected. Otherwise the selected node is replaced in place by a new binary node whose
        /// left operand is the old selection and whose right operand is the leaf. Example:
        /// selecting A and adding B with + gives (A + B); adding C with * then gives ((A + B) * C),
        /// because the new binary node becomes the selection.
        /// </summary>
        private void AddToSelectedExpression(UmsExpression item, UmsOperator o)
        {
            var e = SelectedExpression;
            
            if(e == null)
            {
                RootExpression.Children.Add(item);
                item.Parent = RootExpression;
                SelectedExpression = item;
                OnPropertyChanged(() => RootExpression);
            }
            else
            {
                                
                var parent = e.Parent;
                // The position is captured before removal so the new binary node goes back into
                // the same slot, which keeps the operand order of the enclosing node.
                var index = parent.Children.IndexOf(e);
                parent.Children.Remove(e);

                //create new node  binary
                var be = new UmsBinaryExpression() { Operator = o, Parent = parent };
                be.Children.Add(e);
                be.Children.Add(item);
                parent.Children.Insert(index, be);

                e.Parent = be;
                item.Parent = be;

                SelectedExpression = be;

                OnPropertyChanged(() => RootExpression);
                
            }
        }

        /// <summary>
        /// Raises the tree change only when the operator actually differs; a null item is ignored.
        /// </summary>
        public void ChangeOperator(UmsBinaryExpression item, UmsOperator o)
        {
            if(item != null && item.Operator != o)
            {
                item.Operator = o;
                OnPropertyChanged(() => RootExpression);
            }
        }

        /// <summary>
        /// Removing one operand of a binary node also removes that binary node, and the surviving
        /// operand takes its place under the grandparent. For example, removing B from (A + B)
        /// leaves A. The survivor is placed at the old position in the grandparent's children.
        /// </summary>
        public void RemoveExpression(UmsExpression item)
        {
            var parent = item.Parent;
            if(parent == null)
            {
                return;
            }

            // p is the grandparent. When it is null, the item sat directly under the container, so
            // it is just removed and nothing takes its place.
            var p = parent.Parent;

            parent.Children.Remove(item);

            UmsExpression last = null;
            if(p != null)
            {
                var index = p.Children.IndexOf(parent);
                p.Children.Remove(parent);
                // Once item is gone, the first remaining child of the binary node is the surviving
                // operand.
                last = parent.Children.FirstOrDefault();
                if(last != null)
                {
                    parent.Children.Remove(last);
                    p.Children.Insert(index, last);
                    last.Parent = p;
                }
            }

            // A selection on a removed node moves to the survivor (none for a top-level item).
            if(SelectedExpression == item || SelectedExpression == parent)
            {
                SelectedExpression = last;
            }

            OnPropertyChanged(() => RootExpression);
        }

        /// <summary>
        /// Surrogate IDs start at 1 on every call, and each binary node's ReferenceObject is
        /// replaced with the expression built in this call.
        /// </summary>
        public ModelCollection<FormulaItem> ToFormulaItems()
        {
            var items = new ModelCollection<FormulaItem>();
            WalkTheTree(items, RootExpression, 1);
            return items;
        }

        /// <summary>
        /// Post-order walk: children are handled before their parent, so operand surrogate IDs are
        /// assigned before the binary expression reads them. Returns the next unused ID, which is
        /// threaded through the recursion. Example: for (A + B), A gets 1, B gets 2 and the
        /// expression gets 3 with operands 1 and 2; for (A + A), the second A reuses 1, so the
        /// expression gets 2 with both operands 1.
        /// </summary>
        private int WalkTheTree(ModelCollection<FormulaItem> items, UmsExpression parent, int surrogateId)
        {
            foreach (var i in parent.Children)
            {
                surrogateId = WalkTheTree(items, i, surrogateId);
            }

            var formulaItem = parent.ReferenceObject as FormulaItem;
            if (formulaItem != null && !(parent is UmsBinaryExpression))
            {
                // A variable, demographic item or formula already in the list is not added twice.
                // The check repoints this node at the existing entry so its parent picks up that
                // entry's surrogate ID, and the counter does not advance.
                if(!(IsExistingVariable(items, parent, formulaItem as FormulaVariable) || 
                    IsExistingDemographic(items, parent, formulaItem as FormulaDemographicItem) ||
                    IsExistingFormula(items, parent, formulaItem as FormulaItemFormula)))
                {
                    formulaItem.SurrogateID = surrogateId++;
                    items.Add(formulaItem);
                }

                
            }
            else if(parent is UmsBinaryExpression)
            {
                var ube = (parent as UmsBinaryExpression);
                var item = new FormulaExpression() { Type = new FormulaExpressionType() { FormulaExpressionTypeID = (int)FormulaExpressionKind.Expression } };
                item.Operator = ExpressionBuilderUtils.ToFormulaOperator(ube.Operator);
                // Operands are new bare items carrying only a surrogate ID, read from the
                // children's ReferenceObject, which the recursive calls above have already set.
                item.Operand1 = new Shared.Models.Common.FormulaItem() { SurrogateID = ((FormulaItem)ube.Children[0].ReferenceObject).SurrogateID };
                item.Operand2 = new Shared.Models.Common.FormulaItem() { SurrogateID = ((FormulaItem)ube.Children[1].ReferenceObject).SurrogateID };
                item.SurrogateID = surrogateId++;

                items.Add(item);
                // Storing the new expression lets an enclosing binary node read this node's
                // surrogate ID.
                ube.ReferenceObject = item;
            }
            
            return surrogateId;
        }

        /// <summary>
        /// Matches on the wrapped variable's Id; on a match, the node's ReferenceObject is switched
        /// to the existing list entry.
        /// </summary>
        private bool IsExistingVariable(ModelCollection<FormulaItem> items, UmsExpression parent, FormulaVariable v)
        {
            if(v == null)
            {
                return false;
            }

            var ev = items.OfType<FormulaVariable>().Where(p => p.Variable.Id == v.Variable.Id).FirstOrDefault();

            if(ev != null)
            {
                parent.ReferenceObject = ev;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same as IsExistingVariable, keyed on DemographicItemID.
        /// </summary>
        private bool IsExistingDemographic(ModelCollection<FormulaItem> items, UmsExpression parent, FormulaDemographicItem d)
        {
            if (d == null)
            {
                return false;
            }

            var ev = items.OfType<FormulaDemographicItem>().Where(p => p.DemographicItem.DemographicItemID == d.DemographicItem.DemographicItemID).FirstOrDefault();

            if (ev != null)
            {
                parent.ReferenceObject = ev;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same as IsExistingVariable, keyed on the parent formula's Id.
        /// </summary>
        private bool IsExistingFormula(ModelCollection<FormulaItem> items, UmsExpression parent, FormulaItemFormula f)
        {
            if (f == null)
            {
                return false;
            }

            var ev = items.OfType<FormulaItemFormula>().Where(p => p.ParentFormula.Id == f.ParentFormula.Id).FirstOrDefault();

            if (ev != null)
            {
                parent.ReferenceObject = ev;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Tree errors are checked when the whole object is validated (null or empty name) or when
        /// either expression property is; other names fall through to the base indexer. Nothing is
        /// reported while data annotation validation is disabled.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                if (!IsDataAnnotationValidationEnabled)
                {
                    return null;
                }

                if (string.IsNullOrEmpty(columnName) ||columnName.Equals("RootExpression") || columnName.Equals("SelectedExpression"))
                {
                    if(RootExpression.Children.Count == 0)
                    {
                        return "Please specify the formula epression";
                    }

                    // Only direct children of the container are checked: a formula reference
                    // standing alone fails, while one inside a binary node, such as (F + A),
                    // passes because the container's child is then the binary node.
                    if(RootExpression.Children.Select(p=>p.ReferenceObject).OfType<FormulaItemFormula>().Any())
                    {
                        return "A formula should be part of an expression";
                    }
                }

                return base[columnName];

                
            }
        }
    }
}
