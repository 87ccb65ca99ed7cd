/*
 * A tool strip that stays hidden until it holds an available or visible item, and keeps that state
 * current as items are added, inserted, removed or change availability. Items must go through
 * AddToolStripItem, InsertToolStripItem and RemoveToolStripItem, which subscribe to
 * AvailableChanged, place each item's separator and refresh visibility. When
 * ForceOverflowDataBinding is set, the first opening of the overflow drop-down pushes data
 * bindings onto hosted controls shown there; adding or removing an item, or a new binding context,
 * clears HasForcedOverflowDataBinding so the next opening does it again.
 */
using NORDABEX.UMS.FWK.UI.ToolStrip;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Commands.ToolStrips
{
    public class UmsToolStrip : NordabexToolStrip
    {
        public bool ForceOverflowDataBinding { get; set; }
        private bool HasForcedOverflowDataBinding { get; set; }

        public bool HasAvailableToolStripItems
        {
            get
            {
                if (Items.Count > 0)
                {
                    // An item counts when it is either available or visible, so one true flag is
                    // enough to show the strip.
                    return Items.Cast<ToolStripItem>().Any(o => o.Available || o.Visible == true);
                }

                return false;
            }
        }

        public UmsToolStrip() : base()
        {
            GripStyle = ToolStripGripStyle.Hidden;

            // The strip starts hidden and is shown only after items with Available or Visible set
            // are added.
            Visible = false;
            OverflowButton.DropDown.Opened += Overflow_DropDown_Opened;
        }

        private void Overflow_DropDown_Opened(object sender, EventArgs e)
        {
            var dropDown = sender as ToolStripDropDown;

            if (dropDown == null)
            {
                return;
            }

            if (!ForceOverflowDataBinding || HasForcedOverflowDataBinding)
            {
                return;
            }

            // Only hosted controls that sit on the overflow are updated; plain buttons on the
            // overflow have no data bindings of their own.
            var items = Items.Cast<ToolStripItem>().Where(o => o.IsOnOverflow && (o as ToolStripControlHost) != null).Select(o => (o as ToolStripControlHost).Control);

            foreach (var item in items)
            {
                var bindingContext = item.BindingContext;

                if (bindingContext == null)
                {
                    continue;
                }

                foreach (var binding in item.DataBindings)
                {
                    // Binds each of the control's bindings to that control's binding context.
                    BindingContext.UpdateBinding(bindingContext, binding as Binding);
                }
            }

            HasForcedOverflowDataBinding = true;
        }

        protected override void OnBindingContextChanged(EventArgs e)
        {
            base.OnBindingContextChanged(e);

            if (OverflowButton == null || OverflowButton.DropDown == null)
            {
                return;
            }

            // The overflow drop-down is given the strip's binding context, and the next opening
            // forces binding again.
            OverflowButton.DropDown.BindingContext = BindingContext;
            HasForcedOverflowDataBinding = false;
        }

        private void ToolStripItem_AvailableChanged(object sender, EventArgs e)
        {
            var toolStripItem = sender as ToolStripItem;

            if (toolStripItem == null)
            {
                return;
            }

            OnToolStripItemAvailableChanged(toolStripItem);
        }

        public void AddToolStripItem(ToolStripItem toolStripItem)
        {
            AddToolStripItem(toolStripItem, true);
        }

        public void AddToolStripItem(ToolStripItem toolStripItem, bool placeSeparatorBeforeItem)
        {
            if (toolStripItem == null)
            {
                throw new ArgumentNullException("toolStripItem");
            }

            AttachToolStripItem(toolStripItem);

            // Only items that implement IToolStripSeparable and have a separator get one placed
            // next to them.
            var SeparableItem = toolStripItem as IToolStripSeparable;

            if (placeSeparatorBeforeItem == true && 
                SeparableItem != null && 
                SeparableItem.Separator != null)
            {
                Items.Add(SeparableItem.Separator);
            }

            Items.Add(toolStripItem);

            if (placeSeparatorBeforeItem == false && 
                SeparableItem != null && 
                SeparableItem.Separator != null)
            {
                Items.Add(SeparableItem.Separator);
            }

            OnToolStripItemAdded(toolStripItem);
        }

        public void InsertToolStripItem(ToolStripItem toolStripItem, int index)
        {
            InsertToolStripItem(toolStripItem, true, index);
        }

        public void InsertToolStripItem(ToolStripItem toolStripItem, bool placeSeparatorBeforeItem, int index)
        {
            if (toolStripItem == null)
            {
                throw new ArgumentNullException("toolStripItem");
            }

            AttachToolStripItem(toolStripItem);

            // Example with index 2 and a separator placed after the item: the separator goes to 2,
            // then the item is inserted at 2 and pushes it to 3.
            if(placeSeparatorBeforeItem == false)
            {
                var Item = toolStripItem as UmsToolStripMenuItem;

                if (Item != null && Item.Separator != null)
                {
                    Items.Insert(index, Item.Separator);
                }
            }

            Items.Insert(index, toolStripItem);

            // With the separator placed before the item: the item goes to 2, then the separator is
            // inserted at 2 and pushes the item to 3.
            if (placeSeparatorBeforeItem == true)
            {
                var Item = toolStripItem as UmsToolStripMenuItem;

                if (Item != null && Item.Separator != null)
                {
                    Items.Insert(index,Item.Separator);
                }
            }

            OnToolStripItemAdded(toolStripItem);
        }

        public void RemoveToolStripItem(ToolStripItem toolStripItem)
        {
            if (toolStripItem == null)
            {
                throw new ArgumentNullException("toolStripItem");
            }

            DetachToolStripItem(toolStripItem);

            var Item = toolStripItem as IToolStripSeparable;

            // The item's separator is removed together with it.
            if (Item != null && Item.Separator != null)
            {
                Items.Remove(Item.Separator);
            }

            Items.Remove(toolStripItem);

            OnToolStripItemRemoved(toolStripItem);
        }

        protected virtual void AttachToolStripItem(ToolStripItem toolStripItem)
        {
            if (toolStripItem == null)
            {
                throw new ArgumentNullException("toolStripItem");
            }

            toolStripItem.AvailableChanged += ToolStripItem_AvailableChanged;
        }

        protected virtual void DetachToolStripItem(ToolStripItem toolStripItem)
        {
            if (toolStripItem == null)
            {
                throw new ArgumentNullException("toolStripItem");
            }

            toolStripItem.AvailableChanged -= ToolStripItem_AvailableChanged;
        }

        private void OnToolStripItemAdded(ToolStripItem toolStripItem)
        {
            NordabexMenuStrip.SetItemVistaFont(toolStripItem, false);
            
            UpdateVisible();
            // The item set has changed, so the next overflow opening must push bindings again.
            HasForcedOverflowDataBinding = false;
        }

        private void OnToolStripItemRemoved(ToolStripItem toolStripItem)
        {
            UpdateVisible();
            HasForcedOverflowDataBinding = false;
        }

        private void OnToolStripItemAvailableChanged(ToolStripItem toolStripItem)
        {
            UpdateVisible();
        }

        private void UpdateVisible()
        {
            Visible = HasAvailableToolStripItems;
        }
    }
}
