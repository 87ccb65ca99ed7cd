using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.GarronixUsageByBasinClient
{
   /// <summary>
   /// Interaction logic for View.xaml
   /// </summary>
   public partial class View : NordabexUserControl
   {
      public View()
      {
         // The host form supplies the window around this control.
         InitializeComponent();
      }
   }
}
