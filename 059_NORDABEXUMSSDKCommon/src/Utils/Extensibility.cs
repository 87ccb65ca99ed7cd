/*
 * Builds MEF composition containers from plug-in assemblies and helps the runtime locate
 * assemblies. AddinContainer scans the Addins folder under the entry assembly's directory and
 * keeps only files whose PE headers show CLR metadata. It loads those files and composes one
 * catalog per assembly. InitModuleContainer instead collects its assemblies from subscribers of
 * RequestInitModuleAssemblies. Each container is built once, lazily, under a lock, and cached in a
 * volatile field, so later calls return the same container. AddinAssemblyResolver has the
 * signature of an AssemblyResolve handler and probes the application directory, then the Addins
 * folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using NORDABEX.UMS.ExceptionManager;

namespace NORDABEX.UMS.SDK.Common.Utils
{
	/// <summary>
	/// Gives subscribers a mutable list to fill; the raiser reads that same list after the handlers
	/// return. A null list is rejected.
	/// </summary>
	public class AssemblyListEventArgs : EventArgs
	{
		public IList<Assembly> Assemblies { get; private set; }
		public AssemblyListEventArgs( IList<Assembly> assemblyList )
		{
			if ( assemblyList == null ) throw new ArgumentNullException( "assemblyList" );
			Assemblies = assemblyList;
		}
	}

	public static class Extensibility
	{
		// thread-safe singleton pattern
		private readonly static object AddinContainerLock = new object();
		private volatile static CompositionContainer _AddinContainer = null;
		/// <summary>
		/// Gets the CompositionContainer built from assemblies in the Addins directory (managed dlls only).
		/// </summary>
		public static CompositionContainer AddinContainer
		{
			get
			{
				// The volatile field lets this unlocked check see a fully built container
				// published by another thread. The second check inside the lock stops two threads
				// from both building it.
				if ( _AddinContainer == null )
				{
					lock ( AddinContainerLock )
					{
						if ( _AddinContainer == null )
						{
							List<ComposablePartCatalog> catalogs = new List<ComposablePartCatalog>();
							foreach ( Assembly assembly in LoadAddinDirectoryDLLs() )
							{
								catalogs.Add( GetAssemblyCatalog( assembly ) );
							}
							_AddinContainer = ComposeCatalogs( catalogs );
						}
					}
				}
				return _AddinContainer;
			}
		}

		// thread-safe singleton pattern
		private readonly static object InitModuleContainerLock = new object();
		private volatile static CompositionContainer _InitModuleContainer = null;
		public static event EventHandler<AssemblyListEventArgs> RequestInitModuleAssemblies;

		/// <summary>
		/// Composes all the IInitModule implemented assemblies returned from the UMS and builds a CompositionContainer out of them
		/// </summary>
		public static CompositionContainer InitModuleContainer
		{
			get
			{
				if ( _InitModuleContainer == null )
				{
					lock ( InitModuleContainerLock )
					{
						if ( _InitModuleContainer == null )
						{
							List<Assembly> initModuleAssemblies = new List<Assembly>();
							List<ComposablePartCatalog> catalogs = new List<ComposablePartCatalog>();
							// Handlers run synchronously while the lock is held, with a null
							// sender. With no subscribers the list stays empty, and the container
							// is composed from no catalogs.
							EventHandler<AssemblyListEventArgs> handler = RequestInitModuleAssemblies;
							if ( handler != null ) handler( null, new AssemblyListEventArgs( initModuleAssemblies ) );
							foreach ( Assembly assembly in initModuleAssemblies )
							{
								catalogs.Add( GetAssemblyCatalog( assembly ) );
							}
							_InitModuleContainer = ComposeCatalogs( catalogs );
						}
					}
				}
				return _InitModuleContainer;
			}
		}

		/// <summary>
		/// returns the <see cref="AssemblyCatalog"/> for <see cref="Type"/>.
		/// </summary>
		public static AssemblyCatalog GetAssemblyCatalog<T>()
		{
			return GetAssemblyCatalog( typeof( T ) );
		}

		public static AssemblyCatalog GetAssemblyCatalog( Type Type )
		{
			return GetAssemblyCatalog( Type.Assembly );
		}

		public static AssemblyCatalog GetAssemblyCatalog( Assembly Assembly )
		{
			return new AssemblyCatalog( Assembly );
		}

		public static CompositionContainer ComposeCatalog( ComposablePartCatalog Catalog )
		{
			return ComposeCatalogs( new[] { Catalog } );
		}

		/// <summary>
		/// Each call builds a fresh container over the given catalogs. Only the two container
		/// properties cache a result.
		/// </summary>
		public static CompositionContainer ComposeCatalogs( IEnumerable<ComposablePartCatalog> Catalogs )
		{
			// new container that searches all of the aggregated catalogs for imports
			CompositionContainer container = new CompositionContainer( new AggregateCatalog( Catalogs ) );
			// A composition batch allows us to specify which parts (added and removed parts) to process.
			CompositionBatch batch = new CompositionBatch();
			// add the container to track its lifetime
			batch.AddPart( container );
			// perform the actual imports
			container.Compose( batch );
			return container;
		}

		#region private methods

		/// <summary>
		/// Loads all managed assemblies in the Addins directory
		/// </summary>
		private static IEnumerable<Assembly> LoadAddinDirectoryDLLs()
		{
			var ret = new List<Assembly>();
			AppDomain.CurrentDomain.GetAssemblies();

			foreach ( var dll in GetAddinManagedDLLFilePaths() )
			{
				try
				{
					// The Contains check drops an assembly already in the list. A file that fails
					// to load is published through Publisher and skipped, so one bad DLL does not
					// stop the scan.
					var assembly = Assembly.LoadFile( dll );
					if ( !ret.Contains( assembly ) ) ret.Add( assembly );
				}

				catch ( Exception e )
				{
					Publisher.Publish( new Exception( string.Format( "Error loading assembly '{0}'.", dll ), e ) );
				}
			}
			return ret;
		}

		/// <summary>
		/// Returns all managed DLL file paths in the Addins directory
		/// </summary>
		private static IEnumerable<string> GetAddinManagedDLLFilePaths()
		{
			var addinDirPath = AddinDirectory;
			if ( !Directory.Exists( addinDirPath ) )
			{
				return new string[0];
			}
			var result = new List<string>();
			// The search includes subfolders. A missing folder gives an empty list, so the add-in
			// container is then composed from no catalogs.
			string[] filePaths = Directory.GetFiles( addinDirPath, @"*.dll", SearchOption.AllDirectories );
			foreach ( string filePath in filePaths )
			{
				var resultFile = IsManagedAssembly( filePath ) ? filePath : null;
				if ( resultFile != null ) result.Add( resultFile );
			}
			return result;
		}

		public static Assembly AddinAssemblyResolver( object sender, ResolveEventArgs args )
		{
			var assembly = GetAssemblyFileName( args.Name );
			var assem = GetLoadedAssembly( assembly );
			if ( assem != null ) return assem;

			try
			{
				Assembly resolvedAssembly = null;
				// A file of the same name that exists but has no CLR header is not loaded. In the
				// application directory, such a file sends the search on to Addins. Only the top
				// level of Addins is checked here, unlike the recursive scan.
				string appDirPath = Path.GetDirectoryName( Assembly.GetEntryAssembly().Location );
				string dllFilePath = Path.Combine( appDirPath, assembly );
				// check in app dir first then in addins dir
				if ( File.Exists( dllFilePath ) && IsManagedAssembly( dllFilePath ) )
				{
					resolvedAssembly = Assembly.LoadFile( dllFilePath );
				}
				else
				{
					string addinDir = AddinDirectory;
					if ( Directory.Exists( addinDir ) )
					{
						dllFilePath = Path.Combine( addinDir, assembly );
						if ( File.Exists( dllFilePath ) && IsManagedAssembly( dllFilePath ) )
						{
							resolvedAssembly = Assembly.LoadFile( dllFilePath );
						}
					}
				}
				return resolvedAssembly;
			}
			catch
			{
				return null;
			}
		}

		[DebuggerStepThrough]
		public static Assembly GetLoadedAssembly( string AssemblyFileName )
		{
			// Compares only the file name of each loaded assembly's Location, ignoring case, so
			// version and directory play no part. The first match wins.
			return AppDomain.CurrentDomain.GetAssemblies().Where(
				a => IsAssemblyLocation( a, AssemblyFileName ) ).FirstOrDefault();
		}

		[DebuggerStepThrough]
		private static bool IsAssemblyLocation( Assembly Assembly, string AssemblyFileName )
		{
			try
			{
				// Location throws for dynamic assemblies, and that case counts as no match.
				return string.Equals( Path.GetFileName( Assembly.Location ), AssemblyFileName,
					StringComparison.OrdinalIgnoreCase );
			}
			catch
			{
				return false;
			}
		}

		public static string GetAssemblyFileName( string AssemblyQualifiedName )
		{
			// Takes the text before the first comma as the simple name. A name with no comma is
			// used whole, so "Foo" gives Foo.dll.
			int i = AssemblyQualifiedName.IndexOf( ',' );
			return i == -1 ? AssemblyQualifiedName + ".dll" : AssemblyQualifiedName.Substring( 0, i ) + ".dll";
		}


		/// <summary>
		/// Mirrors the 32-bit header found at the offset stored at 0x3c: a 4-byte signature, the
		/// file header, and an optional header ending in the data directory array.
		/// </summary>
		public struct MainPEHeader
		{
			public uint Signature;
			public ImageFileHeader ImageFileHeader;
			public ImageOptionalHeader OptionalHeader;
		}

		public struct ImageFileHeader
		{
			public ushort Machine;
			public ushort NumberOfSections;
			public uint TimeDateStamp;
			public uint PointerToSymbolTable;
			public uint NumberOfSymbols;
			public ushort SizeOfOptionalHeader;
			public ushort Characteristics;
		}

		public struct ImageOptionalHeader
		{
			// Fields
			public ushort Magic;
			public byte MajorLinkerVersion;
			public byte MinorLinkerVersion;
			public uint SizeOfCode;
			public uint SizeOfInitializedData;
			public uint SizeOfUninitializedData;
			public uint AddressOfEntryPoint;
			public uint BaseOfCode;
			public uint BaseOfData;
			public uint ImageBase;
			public uint SectionAlignment;
			public uint FileAlignment;
			public ushort MajorOperatingSystemVersion;
			public ushort MinorOperatingSystemVersion;
			public ushort MajorImageVersion;
			public ushort MinorImageVersion;
			public ushort MajorSubsystemVersion;
			public ushort MinorSubsystemVersion;
			public uint Reserved1;
			public uint SizeOfImage;
			public uint SizeOfHeaders;
			public uint CheckSum;
			public ushort Subsystem;
			public ushort DllCharacteristics;
			public uint SizeOfStackReserve;
			public uint SizeOfStackCommit;
			public uint SizeOfHeapReserve;
			public uint SizeOfHeapCommit;
			public uint LoaderFlags;
			public uint NumberOfRvaAndSizes;

			[MarshalAs( UnmanagedType.ByValArray, SizeConst = 0x10 )]
			public ImageDataDirectory[] DataDictionary;
		}

		public struct ImageDataDirectory
		{
			public uint VirtualAddress;
			public uint Size;
		}

		/// <summary>
		/// For a PE32 image, the CLR directory is entry 14 of the marshaled array. A file that is
		/// unreadable or not PE gives null headers and counts as not managed.
		/// </summary>
		public static bool IsManagedAssembly( string FilePath )
		{
			MainPEHeader? header = GetPEFileHeaders( FilePath );
			if ( header == null ) return false;
			// A PE32+ (64-bit) optional header has a different layout, so its CLR directory is read separately.
			if ( header.Value.OptionalHeader.Magic == 0x20b ) return GetPE64ClrDirectoryAddress( FilePath ) != 0;
			ImageDataDirectory[] dataDirectories = header.Value.OptionalHeader.DataDictionary;
			return dataDirectories != null && dataDirectories.Length > 14 && // Managed if the CLR data directory has an address
				dataDirectories[14].VirtualAddress != 0;
		}

		private static uint GetPE64ClrDirectoryAddress( string FilePath )
		{
			try
			{
				byte[] data = new byte[4];
				using ( FileStream stream = new FileStream( FilePath, FileMode.Open, FileAccess.Read ) )
				{
					// Reads the 4-byte PE header offset stored at 0x3c, then jumps to the CLR
					// directory's address field. A short read or any exception returns 0, meaning
					// not managed.
					stream.Position = 0x3c;
					if ( stream.Read( data, 0, 4 ) != 4 ) return 0;
					// signature (4) + file header (20) + PE32+ data directory start (112) + entry 14 (14 * 8)
					stream.Position = (long)BitConverter.ToUInt32( data, 0 ) + 4 + 20 + 112 + 14 * 8;
					if ( stream.Read( data, 0, 4 ) != 4 ) return 0;
				}
				return BitConverter.ToUInt32( data, 0 );
			}
			catch
			{
				return 0;
			}
		}

		private static MainPEHeader? GetPEFileHeaders( string AssemblyFilePath )
		{
			if ( !File.Exists( AssemblyFilePath ) ) return null;
			try
			{
				// The buffer is at least 4 bytes, so the offset read fits. That read is then
				// overwritten by the header bytes taken from that offset.
				byte[] data = new byte[Math.Max( Marshal.SizeOf( typeof( MainPEHeader ) ), 4 )];
				using ( FileStream stream = new FileStream( AssemblyFilePath, FileMode.Open, FileAccess.Read ) )
				{
					stream.Position = 0x3c;
					stream.Read( data, 0, 4 );
					stream.Position = BitConverter.ToUInt32( data, 0 );
					stream.Read( data, 0, data.Length );
				}
				// Pins the array so its address stays fixed while PtrToStructure copies it out.
				// The handle is freed even if marshaling throws.
				GCHandle pDosHeader = GCHandle.Alloc( data, GCHandleType.Pinned );
				try
				{
					return (MainPEHeader)Marshal.PtrToStructure( pDosHeader.AddrOfPinnedObject(), typeof( MainPEHeader ) );
				}
				finally
				{
					pDosHeader.Free();
				}
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// True for NT-family Windows at version 5.1 or higher, such as 5.1 or 6.0, but false for
		/// 5.0.
		/// </summary>
		public static bool IsOSAtLeastXP
		{
			get
			{
				return Environment.OSVersion.Platform == PlatformID.Win32NT &&
					(Environment.OSVersion.Version.Major > 5 ||
					(Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor >= 1));
			}
		}

		public static string ApplicationDirectory
		{
			get
			{
				return System.IO.Path.GetDirectoryName( System.Reflection.Assembly.GetEntryAssembly().Location );
			}
		}

		public static string AddinDirectory
		{
			get
			{
				return System.IO.Path.Combine( ApplicationDirectory, "Addins" );
			}
		}

		#endregion private methods
	}
}
