namespace NORDABEX.UMS.SDK.Common.Utils {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.IO;
    using Microsoft.Win32;

    public static class AssemblyHelper {
        /// <summary>
        /// Returns the paths of top-level DLLs in basePath whose assembly has customAttributeType,
        /// leaving out paths listed in exclusionList.
        /// </summary>
        public static IList<String> GetAssemblies(Type customAttributeType, String basePath, string[] exclusionList) {
            AppDomain domain = null;
            var assemblies = new List<String>();

            try {
                // The temporary domain gets a random name and uses basePath as its application
                // base.
                domain = AppDomain.CreateDomain(Path.GetRandomFileName(), null, basePath, null, false);

                // Exclusions are compared by exact full path string, as Directory.GetFiles returns
                // them.
                foreach (var file in Directory.GetFiles(basePath, "*.dll", SearchOption.TopDirectoryOnly).Except(exclusionList)) {
                    try {
                        // Reads the assembly identity from the file without loading it, so the
                        // name can be compared with loaded assemblies.
                        var assemblyFileName = AssemblyName.GetAssemblyName(file);
						var assembly = domain.GetAssemblies().FirstOrDefault(p => p.FullName.Equals(assemblyFileName.FullName));
						if(assembly == null) {
							// Assembly.Load loads into the current domain, not the temporary one.
							try {
								assembly = Assembly.Load(assemblyFileName);
							} catch (FileNotFoundException) {
							}
						}
						if (assembly == null) {
                            assembly = Assembly.LoadFile(file);
                        }

                        // The attribute check also looks at inherited attributes.
                        if (assembly != null && Attribute.IsDefined(assembly, customAttributeType, true)) {
                            assemblies.Add(file);
                        }
                    } catch (BadImageFormatException) {
                    } catch (FileLoadException) {
                    }
                }
            } finally {
                try {
                    // Errors during unload are swallowed so they don't hide the result or an
                    // earlier exception.
                    if (domain != null) AppDomain.Unload(domain);
                } catch { }
            }

            return assemblies;
        }

        /// <summary>
        /// Enumerate file paths for all assemblies in the domain departing Dynamic Assemblies like in runtime
        /// </summary>
        /// <param name="domain"></param>
        /// <returns>A enumerable with all non dynamic assemblies</returns>
        public static IEnumerable<string> GetAssemblyPaths(this AppDomain domain)
        {
            // Dynamic assemblies are excluded because they have no file location.
            return domain.GetAssemblies().Where(x => !x.IsDynamic).Select(p => p.Location);
        }
        /// <summary>
        /// Checks if an Assembly is dynamically generated like COMMobjects
        /// </summary>
        /// <param name="asm">Assembly to verify</param>
        /// <returns>True if Assembly is dynamic, False is not</returns>
        public static bool IsDynamicAssembly(this Assembly asm){
            // An assembly counts as dynamic only if its manifest module is a transient
            // ModuleBuilder.
            return (asm.ManifestModule is System.Reflection.Emit.ModuleBuilder
                && ((System.Reflection.Emit.ModuleBuilder)asm.ManifestModule).IsTransient());
        }

        /// <summary>
        /// Gets the assembly file version of the entry assembly.
        /// </summary>
        /// <returns></returns>
        public static string GetAssemblyFileVersion() {
            // Entry assembly can be null when called from unmanaged code, which would make the
            // next call throw.
            return GetAssemblyFileVersion(Assembly.GetEntryAssembly());
        }

        /// <summary>
        /// Gets the assembly file version from the specified assembly.
        /// </summary>
        /// <param name="assembly">The assembly.</param>
        /// <returns></returns>
        public static string GetAssemblyFileVersion(this Assembly assembly) {
            var attribute = assembly.GetCustomAttribute<AssemblyFileVersionAttribute>();

            if (attribute != null) {
                return attribute.Version;
            }

            // Null means the assembly has no AssemblyFileVersion attribute.
            return null;
        }
    }
}
