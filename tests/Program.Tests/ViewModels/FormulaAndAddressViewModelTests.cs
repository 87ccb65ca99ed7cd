/*
 * Checks how FormulaBuilderViewModel edits its expression tree, and that an address whose country
 * is cleared still validates. Add wraps a code in a FormulaVariable. Formula joins the display
 * names of the root's children, and Leaf finds a node by its display name. Each added item
 * combines with the current expression through its operator: adding A, then B with Subtract, then
 * C with Divide gives ((A - B) / C).
 */
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Common.Expressions;
using NORDABEX.UMS.Client.ViewModels.Common.Information;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using Xunit;

namespace Program.Tests.ViewModels
{
    public class FormulaAndAddressViewModelTests
    {
        // The formula screen builds its formula through FormulaViewModel, which adds each chosen
        // item to the builder with the operator picked and removes the selected node on Delete.
        private static FormulaBuilderViewModel NewBuilder() =>
            new FormulaBuilderViewModel(new ModelCollection<FormulaItem>());

        private static void Add(FormulaBuilderViewModel builder, string code, UmsOperator o) =>
            builder.AddFormulaVariableItem(new FormulaVariable { Variable = new Variable { Code = code } }, o);

        private static string Formula(FormulaBuilderViewModel builder) =>
            string.Join(" ", builder.RootExpression.Children.Select(c => c.DisplayName));

        /// <summary>
        /// Searches depth first and returns the first node whose display name matches, or null if
        /// none does.
        /// </summary>
        private static UmsExpression Leaf(UmsExpression node, string code) =>
            node.DisplayName == code ? node : node.Children.Select(c => Leaf(c, code)).FirstOrDefault(c => c != null);

        [Fact]
        public void Removing_an_operand_keeps_the_other_operand_in_its_place()
        {
            var builder = NewBuilder();
            Add(builder, "A", UmsOperator.None);
            Add(builder, "B", UmsOperator.Subtract);
            Add(builder, "C", UmsOperator.Divide);
            Assert.Equal("((A - B) / C)", Formula(builder));

            // Removing B drops the subtraction, so A takes its place as the left operand of the
            // division.
            builder.RemoveExpression(Leaf(builder.RootExpression, "B"));

            Assert.Equal("(A / C)", Formula(builder));
        }

        [Fact]
        public void Deleting_the_selected_operand_and_adding_another_keeps_the_new_item()
        {
            var builder = NewBuilder();
            Add(builder, "A", UmsOperator.None);
            Add(builder, "B", UmsOperator.Subtract);

            builder.SelectedExpression = Leaf(builder.RootExpression, "B");
            // Deletes through SelectedExpression; the next add must attach to the remaining tree,
            // not to the deleted node.
            builder.RemoveExpression(builder.SelectedExpression);
            Add(builder, "C", UmsOperator.Add);

            Assert.Equal("(A + C)", Formula(builder));
        }

        [Fact]
        public void Combining_a_selected_first_operand_keeps_it_first()
        {
            var builder = NewBuilder();
            Add(builder, "A", UmsOperator.None);
            Add(builder, "B", UmsOperator.Subtract);

            builder.SelectedExpression = Leaf(builder.RootExpression, "A");
            // With A selected, C combines with A where A stands, so (A x C) becomes the left
            // operand of the subtraction.
            Add(builder, "C", UmsOperator.Multiply);

            Assert.Equal("((A x C) - B)", Formula(builder));
        }

        [Fact]
        public void An_address_whose_country_is_cleared_still_validates()
        {
            var address = new AddressViewModel(new Address());

            // Clearing the country on a default address must leave both validation properties
            // true.
            address.Country = null;

            Assert.True(address.IsValidAddress2);
            Assert.True(address.IsValidState);
        }
    }
}
