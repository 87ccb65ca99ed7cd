/*
 * Extension methods that translate between the UmsOperator enum and the shared FormulaOperator
 * model, and render an operator as the symbol used in expression display names. Only Add,
 * Subtract, Multiply and Divide have counterparts; other operators map to None, to a
 * FormulaOperator with no ID set, or to an empty string.
 */
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Client.ViewModels.Common.Expressions
{
    public static class ExpressionBuilderUtils
    {
        /// <summary>
        /// Tests the model against each arithmetic FormulaOperatorType in turn; a model that
        /// matches none of them yields None.
        /// </summary>
        public static UmsOperator ToUmsOperator(this FormulaOperator model)
        {
            if (model == FormulaOperatorType.Add)
            {
                return UmsOperator.Add;
            }
            if (model == FormulaOperatorType.Subtract)
            {
                return UmsOperator.Subtract;
            }
            if (model == FormulaOperatorType.Multiply)
            {
                return UmsOperator.Multiply;
            }
            if (model == FormulaOperatorType.Divide)
            {
                return UmsOperator.Divide;
            }
            return UmsOperator.None;
        }

        public static FormulaOperator ToFormulaOperator(this UmsOperator o)
        {
            // Concatenate and None match no branch, so the FormulaOperator is returned with its ID
            // left at whatever its constructor gives.
            var formulaOp = new FormulaOperator();            
            if(o == UmsOperator.Add)
            {
                formulaOp.FormulaOperatorID = (int)FormulaOperatorType.Add;
            }
            else if (o == UmsOperator.Subtract)
            {
                formulaOp.FormulaOperatorID = (int)FormulaOperatorType.Subtract;
            }
            else if (o == UmsOperator.Multiply)
            {
                formulaOp.FormulaOperatorID = (int)FormulaOperatorType.Multiply;
            }
            else if (o == UmsOperator.Divide)
            {
                formulaOp.FormulaOperatorID = (int)FormulaOperatorType.Divide;
            }

            return formulaOp;
        }

        public static string ToUmsOperatorString(this UmsOperator o)
        {
            if (o == UmsOperator.Add)
            {
                return "+";
            }
            if (o == UmsOperator.Subtract)
            {
                return "-";
            }
            if (o == UmsOperator.Multiply)
            {
                // Multiplication is shown as the letter x, the same symbol as its Description
                // attribute on the enum.
                return "x";
            }
            if (o == UmsOperator.Divide)
            {
                return "/";
            }
            return string.Empty;
        }
    }
}
