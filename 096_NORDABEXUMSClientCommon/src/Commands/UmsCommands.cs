/*
 * Single registry that collects ICommand instances from command managers discovered through MEF
 * composition. Initialize first raises RequestCommandManagerAssemblies so handlers can add
 * assemblies, then builds a CompositionContainer over them. Each exported IUmsCommandManager
 * initializes itself, and the registry records which manager owns each MenuItemEntryType. Commands
 * and CommandManagerCache throw until Initialize has run, so handlers must be attached before that
 * call. FindCommand looks up the owning manager and asks it for the command.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Shared.Models.UI;

namespace NORDABEX.UMS.Client.Common.Commands
{
  /// <summary>
  /// Is the centeral location where icommand implementations are exposed
  /// </summary>
  public class UmsCommands
  {
    #region Fields

    /// <summary>
    /// The only instance, created by the static constructor; the private constructor keeps other
    /// code from creating more.
    /// </summary>
    private static readonly UmsCommands _Instance;

    private bool IsInitialized;
    private ReadOnlyCollection<ICommand> _Commands;
    /// <summary>
    /// Maps each entry type to the first manager that exposed it; it is filled only during
    /// Initialize.
    /// </summary>
    private readonly Dictionary<MenuItemEntryType, IUmsCommandManager> _CommandManagerCache;
    private CompositionContainer CommandContainer;

    #endregion Fields

    #region Properties

    public static UmsCommands Instance
    {
      get { return _Instance; }
    }

    #endregion Properties

    #region Instance

    static UmsCommands()
    {
      _Instance = new UmsCommands();
    }

    #endregion Instance

    /// <summary>
    /// Should initialize immedietly after the client intializes.
    /// </summary>
    public void Initialize()
    {
      // Repeat calls return at once, so assemblies that handlers would add later are never
      // composed.
      if (IsInitialized) return;

      #region Request Assemblies

      var args = new RequestCommandManagerAssembliesEventArgs();

      // Copying the delegate to a local means a handler that unsubscribes between the null check
      // and the call cannot cause a null invocation.
      var handler = RequestCommandManagerAssemblies;

      if (handler != null)
      {
        handler(this, args);
      }

      #endregion Request Assemblies

      // Each requested assembly becomes an AssemblyCatalog, and Extensibility.ComposeCatalogs
      // combines them into the container's catalog.
      CommandContainer = new CompositionContainer(Extensibility.ComposeCatalogs(args.Assemblies.Select(o => new AssemblyCatalog(o)).Cast<ComposablePartCatalog>()));

      var commandList = new List<ICommand>();

      try
      {
        var controllerCommandManagers = CommandContainer.GetExportedValues<IUmsCommandManager>();

        foreach (var controllerCommandManager in controllerCommandManagers)
        {
          //Lets allow the controller to initialize itself...
          controllerCommandManager.Initialize();

          //Lets go add all the exposed commands

          foreach (var command in controllerCommandManager.Commands)
          {
            // On a duplicate key the first manager wins. If managers A and then B both expose the
            // same entry type, only A's command is listed, and FindCommand routes to A.
            if (!_CommandManagerCache.ContainsKey(command.Key))
            {
              _CommandManagerCache.Add(command.Key, controllerCommandManager);
              commandList.Add(command.Value);
            }
          }
        }

        //Save the collection of commands for this instance
        _Commands = new ReadOnlyCollection<ICommand>(commandList);
      }
      finally
      {
        // This is set in finally, so after an exception Initialize will not run again, and
        // Commands returns whatever _Commands holds, which may be null.
        IsInitialized = true;
      }
    }

    public IDictionary<MenuItemEntryType, IUmsCommandManager> CommandManagerCache
    {
      get
      {
        if (!IsInitialized)
          throw new InvalidOperationException("Instance has not been initialized.");

        return _CommandManagerCache;
      }
    }

    public ReadOnlyCollection<ICommand> Commands
    {
      get
      {
        if (!IsInitialized)
          throw new InvalidOperationException("Instance has not been initialized.");

        return _Commands;
      }
    }

    private UmsCommands()
    {
      _CommandManagerCache = new Dictionary<MenuItemEntryType, IUmsCommandManager>();
    }

    public event EventHandler<RequestCommandManagerAssembliesEventArgs> RequestCommandManagerAssemblies;

    /// <summary>
    /// Used to find a command for a specific entry type.
    /// </summary>
    /// <returns>If found, the ICommand otherwise null.</returns>
    public ICommand FindCommand(MenuItemEntryType menuItemEntryType)
    {
      IUmsCommandManager mgr;
      // This goes through CommandManagerCache, so calling it before Initialize throws
      // InvalidOperationException instead of returning null.
      if (CommandManagerCache.TryGetValue(menuItemEntryType, out mgr))
      {
        return mgr.FindCommand(menuItemEntryType);
      }

      return null;
    }
  }

  public class RequestCommandManagerAssembliesEventArgs : EventArgs
  {
    #region Properties

    /// <summary>
    /// Handlers add assemblies to this list; Initialize reads it only after the event has returned.
    /// </summary>
    public ICollection<Assembly> Assemblies { get; private set; }

    #endregion Properties

    public RequestCommandManagerAssembliesEventArgs()
    {
      Assemblies = new List<Assembly>();
    }
  }
}
