/*
 * Walks an inventory item tree breadth first and lazily, for both the model and the view model
 * types. A queue holds the pending nodes, and each dequeued node is yielded before its children
 * are queued. Example: root R with children A and B, where A has child C, yields R, A, B, C.
 */
using NORDABEX.UMS.Shared.Models.Inventory;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    public static class Extensions
    {
        public static IEnumerable<InventoryItem> SelfAndDescendants(this InventoryItem root)
        {
            var items = new Queue<InventoryItem>();

            items.Enqueue(root);

            while (items.Any())
            {
                var item = items.Dequeue();

                yield return item;

                foreach (var c in item.ChildInventoryItems) { items.Enqueue(c); }
            }
        }

        public static IEnumerable<InventoryItemViewModel> SelfAndDescendants(
                 this InventoryItemViewModel root)
        {
            var items = new Queue<InventoryItemViewModel>();

            items.Enqueue(root);

            while (items.Any())
            {
                var item = items.Dequeue();

                yield return item;

                foreach (var c in item.ChildInventoryItems) { items.Enqueue(c); }
            }
        }
    }
}
