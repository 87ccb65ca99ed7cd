using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Nordabex.Provider.Abstractions.Helpers
{
    /// <summary>
    /// Contains helpful extension methods for provider operations.
    /// </summary>
    public static class ProviderHelper
    {
        /// <summary>
        /// Gets the epoch (number of seconds since Unix epoch of 1/1/1970).
        /// </summary>
        public static double Epoch
        {
            // The cast to int truncates fractional seconds, so the result is always a whole number
            // despite the double type. For example, 1.9 seconds after the epoch gives 1.
            get { return (int)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds; }
        }

        /// <summary>
        /// Gets assemblies that have been marked with the ProviderAssemblyAttribute attribute.
        /// </summary>
        /// <param name="domain">The application domain being extended.</param>
        /// <param name="filter">The mask for candidate assemblies.</param>
        /// <param name="includeCurrentAssemblies">
        /// Set to true to search any assemblies already loaded in the domain.
        /// </param>
        /// <param name="useNewAppDomain">Set to true to create a new domain for inspection.</param>
        /// <returns>A collection of assemblies marked as Providers.</returns>
        public static IEnumerable<AssemblyCatalog> GetProviderAssemblyCatalogs(
            this AppDomain domain,
            string filter = "*.dll",
            bool includeCurrentAssemblies = false,
            bool useNewAppDomain = true)
        {
            IEnumerable<AssemblyCatalog> currentDomainPlugins = Enumerable.Empty<AssemblyCatalog>();
            if (includeCurrentAssemblies)
            {
                // Only assemblies carrying ProviderAssemblyAttribute are kept, and the query runs
                // lazily when the result is enumerated.
                currentDomainPlugins = domain.GetAssemblies()
                    .Where(a => Attribute.IsDefined(a, typeof(ProviderAssemblyAttribute), true))
                    .Select(p => new AssemblyCatalog(p));
            }

            // Paths of already loaded assemblies are passed as the exclusion list, so a file
            // already in the domain is not cataloged twice.
            var pluginPaths = domain.GetProviderAssemblyPaths(filter, domain.GetAssemblyPaths().ToArray(), useNewAppDomain);
            // Catalogs for loaded assemblies come first, followed by those found on disk.
            return currentDomainPlugins.Concat(pluginPaths.Select(p => new AssemblyCatalog(p)));
        }

        /// <summary>
        /// Gets paths to assemblies that have been marked as plugins.
        /// </summary>
        /// <param name="domain">The application domain being extended.</param>
        /// <param name="filter">The mask for candidate assemblies.</param>
        /// <param name="exclusionList">Any loaded assemblies being excluded.</param>
        /// <param name="useNewAppDomain">Set to true to create a new domain for inspection.</param>
        /// <returns>A collection of file paths for assemblies marked as plugins.</returns>
        public static IEnumerable<string> GetProviderAssemblyPaths(
            this AppDomain domain,
            string filter = "*.dll",
            string[] exclusionList = null,
            bool useNewAppDomain = true)
        {
            // Because this is an iterator, these argument checks run only when enumeration starts,
            // not when the method is called.
            if (filter == null)
            {
                throw new ArgumentNullException(nameof(filter));
            }

            if (exclusionList == null)
            {
                exclusionList = new string[0];
            }

            var directory = domain.BaseDirectory;
            if (string.IsNullOrEmpty(directory))
            {
                // Assembly.Location is a file path, not a directory, so the Directory.Exists check
                // below rejects it and yields nothing.
                directory = typeof(ProviderHelper).Assembly.Location;
            }

            if (string.IsNullOrEmpty(directory) || !Directory.Exists(directory))
            {
                yield break;
            }

            // When no temporary domain is requested, the given domain is inspected directly and
            // any assemblies it loads stay loaded.
            AppDomain newDomain = useNewAppDomain ? null : domain;
            try
            {
                if (useNewAppDomain)
                {
                    newDomain = AppDomain.CreateDomain(Path.GetRandomFileName());
                }

                // Except compares full path strings exactly, so a path with different casing or
                // form is not excluded.
                var files = Directory.GetFiles(directory, filter, SearchOption.TopDirectoryOnly).Except(exclusionList);
                foreach (var assemblyFile in files)
                {
                    if (newDomain.IsProviderAssembly(assemblyFile))
                    {
                        yield return assemblyFile;
                    }
                }
            }
            finally
            {
                try
                {
                    // Always unload if a temporary domain was created
                    if (newDomain != null && useNewAppDomain)
                    {
                        // This runs when enumeration finishes or the enumerator is disposed, so a
                        // caller that stops early without disposing keeps the temporary domain
                        // alive.
                        AppDomain.Unload(newDomain);
                    }
                }
                catch
                {
                    // Caller cannot do anything with this
                }
            }
        }

        /// <summary>
        /// Gets an enumeration of all assemblies loaded in an application domain.
        /// </summary>
        /// <param name="domain">The application domain.</param>
        /// <returns>An enumeration of loaded assemblies.</returns>
        public static IEnumerable<string> GetAssemblyPaths(this AppDomain domain)
        {
            // Dynamic assemblies have no file location, so they are skipped before their Location
            // is read.
            return domain.GetAssemblies().Where(x => !x.IsDynamic).Select(p => p.Location);
        }

        /// <summary>
        /// Composes the specified set of assemblies for MEF.
        /// </summary>
        /// <param name="assemblies">Zero or more assemblies.</param>
        public static void Compose(params Assembly[] assemblies)
        {
            if (assemblies?.Length > 0)
            {
                // Assemblies without ProviderAssemblyAttribute are dropped, so an all-unmarked
                // input builds an empty catalog.
                var catalog = new AggregateCatalog(assemblies.Where(a => Attribute.IsDefined(a, typeof(ProviderAssemblyAttribute), true)).Select(a => new AssemblyCatalog(a)));
                var container = new CompositionContainer(catalog);
                var batch = new CompositionBatch();
                // The batch is empty and the container is not kept, so no parts are added or
                // returned to the caller.
                container.Compose(batch);
            }
        }

        private static bool IsProviderAssembly(this AppDomain domain, string assemblyFile)
        {
            try
            {
                var assemblyName = AssemblyName.GetAssemblyName(assemblyFile);

                // An assembly whose full name is already loaded is reused, so the same identity is
                // not loaded a second time.
                var assembly = domain.GetAssemblies().FirstOrDefault(p => p.FullName.Equals(assemblyName.FullName));
                if (assembly == null)
                {
                    assembly = domain.Load(assemblyName);
                }

                if (assembly == null)
                {
                    // This is reached only if Load returned null; failures usually throw instead
                    // and are caught below.
                    assembly = domain.Load(assemblyFile);
                }

                // Check for the specific provider assembly attribute.
                if (Attribute.IsDefined(assembly, typeof(ProviderAssemblyAttribute), true))
                {
                    return true;
                }
            }
            catch (BadImageFormatException)
            {
            }
            catch (FileLoadException)
            {
            }
            catch (FileNotFoundException)
            {
            }

            // Files that are not managed assemblies or cannot be loaded are treated as
            // non-providers. Other exceptions still propagate to the caller.
            return false;
        }
    }
}
