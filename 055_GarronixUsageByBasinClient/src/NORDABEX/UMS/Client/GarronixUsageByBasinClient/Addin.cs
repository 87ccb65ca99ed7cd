namespace NORDABEX.UMS.Client.GarronixUsageByBasinClient
{
   using System;
   using System.Collections.Generic;
   using System.ComponentModel.Composition;
   using System.Resources;
   using System.Reflection;
   using System.Runtime.InteropServices;
   using System.Windows.Forms;
   using NORDABEX.UMS.Addin.Client;
   using NORDABEX.UMS.SDK.Common.Utils;

   /// <summary>
   /// This class is marked exportable so UMS can access it through MEF.  It implements the IUMSClientAddin interface
   /// </summary>
   [Guid("94FC9EC3-2F33-4644-8D54-195AF850A32D")]
   [Export(typeof(IUMSClientAddin))]
   [PartCreationPolicy(CreationPolicy.Shared)]
   public class Addin : IUMSClientAddin
   {
      private readonly Guid addinID;
      private IInterfaceManager interfaceManager;
      private IMenuItem menuItem;
      /// <summary>
      /// Static and reassigned by every constructor call; the Shared creation policy means MEF
      /// normally builds one instance.
      /// </summary>
      private static ResourceManager labelResource;

      /// <summary>
      /// Initializes a new instance of the <see cref="Addin"/> class.
      /// </summary>
      public Addin()
      {
         // The add-in ID is read from this class's own Guid attribute, so the attribute must stay
         // on the class or the cast yields null and the constructor throws.
         GuidAttribute guid =
            Attribute.GetCustomAttribute(GetType(), typeof(GuidAttribute)) as GuidAttribute;
         addinID = new Guid(guid.Value);

         // Load the Label Resources for the required language depending on the language of the resource file selected
         labelResource = new ResourceManager(
            "NORDABEX.UMS.FCL.Resource.ClientLabels", 
            Assembly.Load("NORDABEX.UMS.Shared.FCL.Resource"));
      }

      /// <summary>
      /// Gets the custom long name of the addin that is displayed to the user
      /// </summary>
      public string DisplayName
      {
         get
         {
            // Looked up on every read, so the name follows the resource culture in effect at the
            // time.
            return labelResource.GetString("mnuGarronixUsageByBasin");
         }
      }
      
      /// <summary>
      /// Returns the addin ID
      /// </summary>
      public Guid AddinID
      {
         get
         {
            return addinID;
         }
      }

      /// <summary>
      /// This method is called by UMS when the GUI is activated.  It supplies an IInterfaceManager instance that contains
      /// methonds to trigger callback methods (located in the addin implementation) by user interactions.
      /// </summary>
      /// <param name="interfaceManager">instance of the interface manager used to communicate valuable information to the NORDABEX UMS Controller App</param>
      public void OnActivated(IInterfaceManager interfaceManager)
      {
         this.interfaceManager = interfaceManager;

         // Kept so OnDeactivated can remove exactly this entry; the string key matches the
         // resource name used for the display text.
         menuItem = interfaceManager.AddMenuItem(
            AddinID,
            DisplayName,
            "mnuGarronixUsageByBasin",
            () => OnMenuItemClick(),
            0);
      }

      /// <summary>
      /// Activated when the UMS GUI is deactivated
      /// </summary>
      /// <param name="interfaceManager">instance of the interface manager used to communicate valuable information to the NORDABEX UMS Controller App</param>
      public void OnDeactivated(IInterfaceManager interfaceManager)
      {
         // Uses the stored manager rather than the argument, so it assumes OnActivated ran first;
         // otherwise this throws on null.
         this.interfaceManager.RemoveMenuItem(menuItem);
         this.interfaceManager = null;
         menuItem = null;
      }

      /// <summary>
      /// Allows the addin to provide the assemblies to make the request to the WCF Server for fetching data or saving to database.
      /// If the addin does not have any cusom WCF Service, it may not override the method,
      /// nonetheless the assembly that contains the Addin should be returned.
      /// </summary>
      /// <returns>An IEnumerable list of Assemblies to be processed by UMS</returns>
      public IEnumerable<Assembly> GetWcfClientAssemblies()
      {
         List<Assembly> assemblies = new List<Assembly>();
         // The add-in's own assembly is always returned, even with no custom service, as the
         // summary requires.
         assemblies.Add(typeof(Addin).Assembly);
         return assemblies;
      }

      /// <summary>
      /// Called when the addin menu item is clicked
      /// </summary>
      private void OnMenuItemClick()
      {
         // The resolver is attached only while the window is built, and the finally block always
         // detaches it so repeated clicks never stack handlers.
         AppDomain.CurrentDomain.AssemblyResolve += Extensibility.AddinAssemblyResolver;
         try
         {
            Controller.Show(interfaceManager);
         }
         catch (Exception e)
         {
            // Any failure while building or showing the window is reported to the user, not passed
            // back to the host.
            MessageBox.Show(interfaceManager, e.Message, labelResource.GetString("mnuGarronixUsageByBasin"), MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
         finally
         {
            AppDomain.CurrentDomain.AssemblyResolve -= Extensibility.AddinAssemblyResolver;
         }
      }
   }
}
