/*
 * A FormulaItem subtype that holds two FormulaItem operands and a FormulaOperator. Because
 * operands can themselves be expressions, items nest as a tree.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.Shared.Models;

namespace NORDABEX.UMS.Shared.Models.Common
{
    [Serializable]
    [DataContract]
    public partial class FormulaExpression : FormulaItem
    {
        [DataMember]
        public virtual FormulaItem Operand1 { get; set; }

        [DataMember]
        public virtual FormulaItem Operand2 { get; set; }

        [DataMember]
        public FormulaOperator Operator { get; set; }
    }
}
