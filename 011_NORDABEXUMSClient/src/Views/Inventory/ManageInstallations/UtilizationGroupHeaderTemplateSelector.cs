/*
 * Chooses a header template for each group in a grouped list by looking at the group's first item.
 * If that item is a RegisterUtilizationViewModel, the group gets InventoryItemTemplate, and any
 * other item gets ServiceLocationTemplate.
 */
using NORDABEX.UMS.Client.ViewModels.Inventory;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace NORDABEX.UMS.Client.Views.Inventory.ManageInstallations
{
    public class UtilizationGroupHeaderTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ServiceLocationTemplate { get; set; }
        public DataTemplate InventoryItemTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Only a ContentPresenter whose Content is a CollectionViewGroup with a non-null first
            // item reaches the custom choice. Other containers and empty groups fall through to
            // the base selector.
            if (container is ContentPresenter itemsControl)
            {
                //Gets the group items
                if (itemsControl.Content is CollectionViewGroup groupItem && groupItem.Items.FirstOrDefault() is { } groupItems)
                {
                    //Selects InventoryItem Template
                    if (groupItems is RegisterUtilizationViewModel)
                    {
                        // Only the first item is checked, so in a group that mixes item types the
                        // first item's type decides the template.
                        return InventoryItemTemplate;
                    }

                    //Selects ServiceLocation Template
                    return ServiceLocationTemplate;
                }
            }

            return base.SelectTemplate(item, container);
        }
    }
}
