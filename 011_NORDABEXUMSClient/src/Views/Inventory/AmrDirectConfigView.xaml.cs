/*
 * Hosts the configuration control supplied by the given provider and reports that control's
 * rendered size.
 */
using NORDABEX.UMS.Client.Common.Extensions;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Shared.Models.Inventory;
using System.Windows;

namespace NORDABEX.UMS.Client.Views.Inventory
{
    public partial class AmrDirectConfigView : NordabexUserControl
    {
        public AmrDirectConfigView(AmrDirectProvider provider)
        {
            InitializeComponent();
            ConfigPanel.Children.Add(provider.GetConfigControl());
        }

        public Size GetContentPanelRenderSize()
        {
            // Returns the first child's RenderSize, or an empty 0x0 Size when the panel is missing
            // or empty.
            return ConfigPanel?.Children?.Count > 0 ? ConfigPanel.Children[0].RenderSize : new Size();
        }
    }
}
