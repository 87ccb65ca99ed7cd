/*
 * Holds helpers for the bootstrapper UI: extension methods for expression names, collections,
 * install states, casing and argument matching, plus a static Utilities class. Utilities reads the
 * bootstrapper application data XML into a WixBundle with its WixPackage entries, opens URLs and
 * folder dialogs, and composes and sends log-file emails. It also queries the OS and downloads the
 * packages listed in PackageDownloadOverrides to a local path while reporting progress. Many
 * members use the shared UmsBootstrapperApplicationBase statics (Model, View, Dispatcher,
 * MainViewModel), so they only work while that application is running.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Mail;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Xml.XPath;
using Nordabex.Ums.Deployment.Shared.Models;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Nordabex.Ums.Deployment.Shared.ViewModels;
using Nordabex.Ums.Deployment.Shared.Views;
using Microsoft.Win32;
using System.Windows.Input;
using System.Xml;

namespace Nordabex.Ums.Deployment.Shared.Utils {
  public static class Extensions {
    /// <summary>
    /// Works only for a lambda whose body is a bare member access, e.g. () =&gt; vm.Title gives
    /// "Title". A body that wraps the member in a conversion or a method call is not a
    /// MemberExpression and throws ArgumentException.
    /// </summary>
    [DebuggerStepThrough]
    public static string GetName<T>(this System.Linq.Expressions.Expression<Func<T>> PropertyExpression) {
      if (PropertyExpression == null) {
        throw new ArgumentNullException("PropertyExpression");
      }

      var memberExpression = PropertyExpression.Body as System.Linq.Expressions.MemberExpression;
      if (memberExpression == null) {
        throw new ArgumentException("Invalid Member Expression", "PropertyExpression");
      }

      return memberExpression.Member.Name;
    }

    /// <summary>
    /// Copies the items into a new collection, so later changes to the source sequence do not show
    /// up in the result.
    /// </summary>
    public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> list) {
      if (list == null) {
        throw new ArgumentNullException("list");
      }

      return new ObservableCollection<T>(list);
    }

    /// <summary>
    /// Maps the four Windows Installer states that have a FeatureState counterpart of the same
    /// name. Every other InstallState value becomes FeatureState.Unknown.
    /// </summary>
    public static FeatureState ToFeatureState(this Microsoft.Deployment.WindowsInstaller.InstallState state) {
      switch (state) {
        case Microsoft.Deployment.WindowsInstaller.InstallState.Advertised:
          return FeatureState.Advertised;

        case Microsoft.Deployment.WindowsInstaller.InstallState.Absent:
          return FeatureState.Absent;

        case Microsoft.Deployment.WindowsInstaller.InstallState.Local:
          return FeatureState.Local;

        case Microsoft.Deployment.WindowsInstaller.InstallState.Source:
          return FeatureState.Source;

        default:
          return FeatureState.Unknown;
      }
    }

    /// <summary>
    /// Null passes through as null. Lower and Upper apply the given culture's casing rules, and
    /// Normal or any other value returns the string unchanged.
    /// </summary>
    public static string ToCharacterCasing(this string value, CharacterCasing characterCasing, System.Globalization.CultureInfo culture) {
      if (value == null) {
        return null;
      }

      switch (characterCasing) {
        case CharacterCasing.Lower:
          return value.ToLower(culture);
        case CharacterCasing.Upper:
          return value.ToUpper(culture);
        default:
          return value;
      }
    }

    /// <summary>
    /// A null key makes Equals throw. The exception is logged to the bootstrapper engine and the
    /// match is reported as false instead of being thrown on.
    /// </summary>
    public static bool IsArg(this string key, string stringToMatch, StringComparison stringComparison = StringComparison.OrdinalIgnoreCase) {
      try {
        return key.Equals(stringToMatch, stringComparison);
      } catch (Exception e) {
        UmsBootstrapperApplicationBase.Model.Engine.Log(LogLevel.Error, e.Message);
        return false;
      }
    }
  }

  public static class Utilities {
    #region Package Download Overrides

    /// <summary>
    /// Lists the package ids that AcquireRedirectedPackage can fetch itself. The
    /// PackageDownloadOverrides property hands out this same list, so callers see and change one
    /// shared instance.
    /// </summary>
    private static readonly List<PackageDownloadOverride> _PackageDownloadOverrides = new List<PackageDownloadOverride> {
      new PackageDownloadOverride("InstallCRRuntimex64", true),
      new PackageDownloadOverride("InstallCRRuntimex86", true)
    };

    public static List<PackageDownloadOverride> PackageDownloadOverrides {
      get { return _PackageDownloadOverrides; }
    }

    /// <summary>
    /// Delegate PackageDownloadOverrideProgressUpdateHandler is used to implement progress notifications.
    /// </summary>
    /// <returns>True if operation should cancel</returns>
    public delegate bool PackageDownloadOverrideProgressUpdateHandler(int percent);

    /// <summary>
    /// Replaced with a new client on every AcquireRedirectedPackage call.
    /// </summary>
    private static HttpClient _HttpClient;

    #endregion

    #region Bootstrapper Data XML

    /// <summary>
    /// The parameterless GetBundleInfo looks for this file in the folder of the executing assembly.
    /// </summary>
    private const string _defaultBoostrapperDataFileName = "BootstrapperApplicationData.xml";
    /// <summary>
    /// Bound to the prefix p in ToWixBundle. Every XPath query below uses that prefix, so elements
    /// outside this namespace are not matched.
    /// </summary>
    public const string _baDataDefaultXmllNamespace = "http://schemas.microsoft.com/wix/2010/BootstrapperApplicationData";
    #endregion

    #region Win32 APIs

    private const int AnyOS = 29;

    /// <summary>
    /// The EntryPoint names an export ordinal rather than a function name, so the import binds by
    /// number.
    /// </summary>
    [DllImport("shlwapi.dll", SetLastError = true, EntryPoint = "#437")]
    private static extern bool IsOS(int os);

    #endregion

    /// <summary>
    /// Hands the URI to the shell with the open verb, so the system's default handler for the
    /// scheme or file type opens it. The view shows a wait cursor only until Start returns, and the
    /// finally block restores the old cursor even if Start throws.
    /// </summary>
    public static void LaunchUrl(string uri) {
      Cursor cursor = UmsBootstrapperApplicationBase.View.Cursor;
      UmsBootstrapperApplicationBase.View.Cursor = Cursors.Wait;
      try {
        ProcessStartInfo processStartInfo = new ProcessStartInfo {
          FileName = uri,
          UseShellExecute = true,
          Verb = "open"
        };

        new Process {
          StartInfo = processStartInfo
        }.Start();
      } finally {
        UmsBootstrapperApplicationBase.View.Cursor = cursor;
      }
    }

    /// <summary>
    /// Follows the HRESULT convention: zero and positive codes succeed and negative codes fail,
    /// e.g. 0 gives true and -1 gives false.
    /// </summary>
    public static bool Succeeded(int status) {
      return status >= 0;
    }

    /// <summary>
    /// Returns false without showing anything unless the bundle runs with full UI. Otherwise the
    /// dialog runs on the UI thread through the dispatcher, and a confirmed choice comes back with
    /// a trailing separator, e.g. C:\Apps becomes C:\Apps\.
    /// </summary>
    public static bool BrowseFolder(string defaultPath, out string selectedPath) {
      selectedPath = null;
      string path = null;
      if (!(UmsBootstrapperApplicationBase.Model.Command.Display == Display.Full && UmsBootstrapperApplicationBase.Dispatcher.Invoke(() => {
            var folderDialog = new System.Windows.Forms.FolderBrowserDialog {RootFolder = Environment.SpecialFolder.MyComputer};
            if (!string.IsNullOrEmpty(defaultPath)) {
              folderDialog.SelectedPath = defaultPath;
            }
            var dialogResult = folderDialog.ShowDialog();
            if (System.Windows.Forms.DialogResult.OK == dialogResult) {
              path = folderDialog.SelectedPath;
              return true;
            }
            return false;
          }))) return false;
      selectedPath = EnsureTrailingSlash(path);
      return true;
    }

    /// <summary>
    /// Either separator counts as trailing, so C:/Apps/ is left as it is. Null or empty input is
    /// returned unchanged.
    /// </summary>
    public static string EnsureTrailingSlash(string path) {
      if (!string.IsNullOrEmpty(path)) {
        if (!path.EndsWith(Path.DirectorySeparatorChar.ToString())) {
          if (!path.EndsWith(Path.AltDirectorySeparatorChar.ToString())) {
            path += Path.DirectorySeparatorChar;
          }
        }
      }

      return path;
    }

    /// <summary>
    /// Uses the assembly's location, not the current directory, so the data file is found beside
    /// the bootstrapper assembly wherever the process was started.
    /// </summary>
    public static WixBundle GetBundleInfo() {
      return GetBundleInfo(Path.Combine(new FileInfo(Assembly.GetExecutingAssembly().Location).Directory.FullName, _defaultBoostrapperDataFileName));
    }
    
    public static WixBundle GetBundleInfo(string filePath) {
      var file = new FileInfo(filePath);
      using (var strm = file.OpenRead()) {
        return strm.ToWixBundle();
      }
    }
    
    public static WixBundle ToWixBundle(this Stream s) {
      var xdoc = new XPathDocument(s);
      return xdoc.CreateNavigator().ToWixBundle();
    }
    
    /// <summary>
    /// Throws if the WixBundleProperties element is missing. PerMachine is assigned only when the
    /// attribute exists, so an absent attribute leaves the WixBundle default in place.
    /// </summary>
    public static WixBundle ToWixBundle(this XPathNavigator root) {
      var bundle = new WixBundle();
      var nsMgr  = new XmlNamespaceManager(root.NameTable);
      nsMgr.AddNamespace("p", _baDataDefaultXmllNamespace);
      var node = root.SelectSingleNode("/p:BootstrapperApplicationData/p:WixBundleProperties", nsMgr);
      if (node == null) throw new Exception("Failed to retrieve Bundle information");
      var perMachine = node.GetYesNoAttributeValue("PerMachine");
      if (perMachine.HasValue) {
        bundle.PerMachine = perMachine.Value;
      }

      bundle.DisplayName = node.GetAttributeValue("DisplayName");
      bundle.LogPathVariable = node.GetAttributeValue("LogPathVariable");
      // ToList runs the lazy EnumeratePackages iterator once, here, so Packages holds finished
      // WixPackage objects.
      bundle.Packages = node.EnumeratePackages(nsMgr).ToList();
      return bundle; 
    }

    /// <summary>
    /// The path is absolute, so every WixPackageProperties element in the document is returned
    /// whichever node root points at. Each element becomes a WixPackage only as the caller
    /// enumerates.
    /// </summary>
    public static IEnumerable<WixPackage> EnumeratePackages(this XPathNavigator root, XmlNamespaceManager nsMgr) {
      var nodes = root.Select("/p:BootstrapperApplicationData/p:WixPackageProperties", nsMgr);

      foreach (XPathNavigator node in nodes) {
        yield return node.ToWixPackage(nsMgr);
      }
    }
    
    /// <summary>
    /// Absent Permanent, Vital and DisplayInternalUI attributes leave the WixPackage defaults,
    /// while the other string attributes become null when missing.
    /// </summary>
    public static WixPackage ToWixPackage(this XPathNavigator node, XmlNamespaceManager nsMgr) {
      var package = new WixPackage {
        Id = node.GetAttributeValue("Package"),
        DisplayName = node.GetAttributeValue("DisplayName"),
        Description = node.GetAttributeValue("Description"),
        Type = ToPackageType(node.GetAttributeValue("PackageType")),
      };

      var permanent = node.GetYesNoAttributeValue("Permanent");
      if (permanent.HasValue) {
        package.Permanent = permanent.Value;
      }

      var vital = node.GetYesNoAttributeValue("Vital");
      if (vital.HasValue) {
        package.Vital = vital.Value;
      }

      var displayInternalUI = node.GetYesNoAttributeValue("DisplayInternalUI");
      if (displayInternalUI.HasValue) {
        package.DisplayInternalUI = displayInternalUI.Value;
      }

      package.LogPathVariable = node.GetAttributeValue("LogPathVariable");
      package.RollbackLogPathVariable = node.GetAttributeValue("RollbackLogPathVariable");
      package.ProductCode = node.GetAttributeValue("ProductCode");
      package.UpgradeCode = node.GetAttributeValue("UpgradeCode");
      package.Version = node.GetAttributeValue("Version");
      package.InstallCondition = node.GetAttributeValue("InstallCondition");
      
      // Scans every WixPayloadProperties element in the document for each package. When several
      // payloads carry the same package id, the last one sets DownloadUrl and Name.
      var payloadNodes = node.Select("/p:BootstrapperApplicationData/p:WixPayloadProperties", nsMgr);
      foreach (XPathNavigator payloadNode in payloadNodes) {
        if (payloadNode.GetAttributeValue("Package") == package.Id) {
          package.DownloadUrl = payloadNode.GetAttributeValue("DownloadUrl");
          package.Name = payloadNode.GetAttributeValue("Name");
        }
      }

      return package;
    }

    /// <summary>
    /// Matching ignores case, so "MSI" and "msi" both give InstallerPackage. Any other text maps to
    /// Unknown.
    /// </summary>
    private static WixPackageType ToPackageType(String value) {
      if (value.Equals("exe", StringComparison.InvariantCultureIgnoreCase)) {
        return WixPackageType.Executable;
      }
      if (value.Equals("msi", StringComparison.InvariantCultureIgnoreCase)) {
        return WixPackageType.InstallerPackage;
      }
      if (value.Equals("msp", StringComparison.InvariantCultureIgnoreCase)) {
        return WixPackageType.InstallerPatch;
      }
      if (value.Equals("msu", StringComparison.InvariantCultureIgnoreCase)) {
        return WixPackageType.InstallerUpdate;
      }
      return WixPackageType.Unknown;
    }

    public static string GetAttributeValue(this XPathNavigator node, string name) {
      var attribute = node.SelectSingleNode("@" + name);
      if (attribute == null) {
        return null;
      }
      return attribute.Value;
    }
    
    /// <summary>
    /// Gives three states: a missing attribute is null, "yes" in any case is true, and any other
    /// text, including "no" or an empty value, is false.
    /// </summary>
    public static bool? GetYesNoAttributeValue(this XPathNavigator node, String name) {
      var attributeValue = node.GetAttributeValue(name);
      if (attributeValue == null) return null;
      return attributeValue.Equals("yes", StringComparison.InvariantCultureIgnoreCase);
    }
    
    /// <summary>
    /// Checks Contains first, so a variable the engine does not know returns null instead of going
    /// to the indexer.
    /// </summary>
    public static string GetStringVariableOrNull(string variableName) {
      if (UmsBootstrapperApplicationBase.Model.Engine.StringVariables.Contains(variableName)) {
        return UmsBootstrapperApplicationBase.Model.Engine.StringVariables[variableName];
      }
      return null;
    }

    /// <summary>
    /// Attaches the log of each valid package whose path passes IsValidLogFilePath, then the
    /// bootstrapper log, and opens the compose window over the main view. The result is that
    /// window's ShowDialog value.
    /// </summary>
    public static bool? EmailLogFiles(this WixBundleViewModel bundle) {
      var email = new EmailViewModel {
        MailTo = "techsupport@installer-vendor.example",
        Subject = "UMS installer log files",
        Attachments = bundle.ValidPackages.Where(p => p.IsValidLogFilePath).Select(q => new AttachmentViewModel{FilePath = q.LogFilePath}).ToObservableCollection(),
      };
      email.Attachments.Add(new AttachmentViewModel{FilePath = bundle.LogFilePath});
      var message = new System.Text.StringBuilder();
      message.AppendLine("UMS installer log files attached");
      message.AppendFormat("Bootstrapper Log - {0}", Path.GetFileName(bundle.LogFilePath));
      // The body lists every valid package, including those whose log path failed
      // IsValidLogFilePath and so was not attached.
      message = bundle.ValidPackages.Aggregate(message, (s, p) => s.AppendLine().AppendFormat("{0} Log - {1}",p.DisplayName, Path.GetFileName(p.LogFilePath)));
      email.MessageBody = message.ToString();

      return ComposeEmail(UmsBootstrapperApplicationBase.View, email);
    }

    /// <summary>
    /// With a null owner the window is left unowned. ShowDialog blocks until the window closes and
    /// returns its DialogResult.
    /// </summary>
    public static bool? ComposeEmail(this Window owner, EmailViewModel email) {
      var w = new ComposeEmailWindow();
      var vm = new SendEmailViewModel(w, email);
      if (owner != null) {
        w.Owner = owner;
      }
      w.DataContext = vm;
      return w.ShowDialog();
    }

    /// <summary>
    /// Each file is attached from its TempFilePath under its display name, not its original path.
    /// The using blocks dispose the message, its attachments and the client after Send, whether
    /// Send succeeds or throws.
    /// </summary>
    public static void SendEmail(this SendEmailViewModel vm) {
      using (var email = new MailMessage(vm.EmailMessage.MailFrom, vm.EmailMessage.MailTo,
                                         vm.EmailMessage.Subject,
                                         vm.EmailMessage.MessageBody)) {
        foreach (var attachmentVm in vm.EmailMessage.Attachments) {
          var attachment = new Attachment(attachmentVm.TempFilePath) {Name = attachmentVm.DisplayName};
          email.Attachments.Add(attachment);
        }

        using (var client = new SmtpClient(vm.MailServer, vm.Port)) {
          // The client's default credential setting is kept unless authentication is required;
          // then the entered user name and password replace it.
          if (vm.RequiresAuthentication) {
            client.UseDefaultCredentials = false;
            client.Credentials = new NetworkCredential(vm.UserName, vm.Password);
          }

          client.EnableSsl = vm.EnableSsl;
          client.Send(email);
        }
      }
    }

    /// <summary>
    /// GetTempFileName has already created an empty file, so the copy must overwrite it. The caller
    /// owns the returned temp file and can remove it with DeleteFile.
    /// </summary>
    public static string CreateTemporaryCopy(string filePath) {
      var file = new FileInfo(filePath);
      var tempFileName = Path.GetTempFileName();
      file.CopyTo(tempFileName, true);
      return tempFileName;
    }
    
    /// <summary>
    /// A file that does not exist is skipped without error.
    /// </summary>
    public static void DeleteFile(string filePath) {
      if (System.IO.File.Exists(filePath)) {
        System.IO.File.Delete(filePath);
      }
    }

    public static bool IsWindowsServer() {
      return IsOS(AnyOS);
    }

    /// <summary>
    /// This method downloads a file from a redirected location.
    /// </summary>
    /// <param name="packageDownloadOverride">the required object with meta data</param>
    public static async Task<bool> AcquireRedirectedPackage(PackageDownloadOverride packageDownloadOverride) {
      // Bad arguments throw before any download starts. Download and write failures are caught,
      // logged and turned into a false result.
      bool success = false;
      
      if (packageDownloadOverride == null) {
        throw new ArgumentNullException("packageDownloadOverride");
      }

      UmsBootstrapperApplicationBase.Model.Engine.Log(LogLevel.Standard, $"Begin manual download operation for package {packageDownloadOverride.PackageId}");
      
      if (packageDownloadOverride.WixPackageViewModel == null) {
        throw new ArgumentNullException("WixPackageViewModel");
      }
      
      if (packageDownloadOverride.WixPackageViewModel.DownloadUrl == null) {
        throw new ArgumentNullException("DownloadUrl");
      }

      // Sets NewFileSource to a path under the application's base directory, which the next check
      // requires to be non-null.
      PrepareLocalPathForRedirectedPackage(packageDownloadOverride);
      
      if (packageDownloadOverride.NewFileSource == null) {
        throw new ArgumentNullException("NewFileSource");
      }

      // Changes the allowed protocols for the whole process, not only for this request.
      ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
      HttpClientHandler httpClientHandler;
      
      // Only overrides marked RequiresCookies get a cookie container, which keeps cookies across
      // the automatic redirects.
      if (packageDownloadOverride.RequiresCookies) {
        CookieContainer cookieContainer = new CookieContainer();
        httpClientHandler = new HttpClientHandler() {
          AllowAutoRedirect = true,
          CookieContainer = cookieContainer,
          UseCookies = true
        };
      } else {
        httpClientHandler = new HttpClientHandler() {
          AllowAutoRedirect = true
        };
      }

      try {
        UmsBootstrapperApplicationBase.Model.Engine.Log(LogLevel.Standard, $"Downloading package {packageDownloadOverride.PackageId}");
        // The progress view model receives each percentage, and its return value decides whether
        // the copy is cancelled.
        PackageDownloadOverrideProgressUpdateHandler progressUpdateHandler = UmsBootstrapperApplicationBase.MainViewModel.ProgressViewModel.ExternalUpdateProgress;
        _HttpClient = new HttpClient(httpClientHandler);
        HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, packageDownloadOverride.WixPackageViewModel.DownloadUrl);
        HttpResponseMessage response = await _HttpClient.SendAsync(request);
        // A non-success HTTP status becomes an exception, which the catch below logs as a failed
        // download.
        response.EnsureSuccessStatusCode();
        using (Stream resultStream = await response.Content.ReadAsStreamAsync()) {
          using (FileStream fileStream = File.Create(packageDownloadOverride.NewFileSource)) {
            // A cancel from the progress handler throws TaskCanceledException here, which the same
            // catch turns into false.
            await resultStream.CopyToAsync(fileStream, packageDownloadOverride, progressUpdateHandler);
            success = true;
          }
        }
      } catch (Exception e) {
        UmsBootstrapperApplicationBase.Model.Engine.Log(LogLevel.Error, e.Message);
      }

      UmsBootstrapperApplicationBase.Model.Engine.Log(LogLevel.Standard, $"Manual download operation succeeded? {success}");
      return success;
    }

    /// <summary>
    /// Builds a new dictionary on every read, so callers can change the flags without affecting
    /// later reads. Only IIS-ASPNET45 starts as true.
    /// </summary>
    public static Dictionary<string, bool> IisBasicFeatures {
      get {
        return new Dictionary<string, bool> {
          { "IIS-WebServerRole", false },
          { "IIS-WebServer", false },
          { "IIS-CommonHttpFeatures", false },
          { "IIS-DefaultDocument", false },
          { "IIS-DirectoryBrowsing", false },
          { "IIS-HttpErrors", false },
          { "IIS-StaticContent", false },
          { "IIS-HealthAndDiagnostics", false },
          { "IIS-HttpLogging", false },
          { "IIS-Performance", false },
          { "IIS-HttpCompressionStatic", false },
          { "IIS-Security", false },
          { "IIS-RequestFiltering", false },
          { "IIS-WebServerManagementTools", false },
          { "IIS-ManagementConsole", false },
          { "IIS-ASPNET45", true },
        };
      }
    }

    /// <summary>
    /// Joins the payload Name to the application base directory, e.g. base C:\App\ and Name
    /// redist\x.exe give C:\App\redist\x.exe. The containing folder is created if it is missing.
    /// </summary>
    private static void PrepareLocalPathForRedirectedPackage(PackageDownloadOverride downloadSourceOverride) {
      if (downloadSourceOverride == null) {
        throw new ArgumentNullException("downloadSourceOverride");
      }

      if (downloadSourceOverride.WixPackageViewModel == null) {
        throw new ArgumentNullException("WixPackageViewModel");
      }
      
      UmsBootstrapperApplicationBase.Model.Engine.Log(LogLevel.Standard, "Preparing local path package " + downloadSourceOverride.PackageId);
      string remoteFileName = downloadSourceOverride.WixPackageViewModel.Name;
      string localFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, remoteFileName);
      Directory.CreateDirectory(Path.GetDirectoryName(localFileName));
      downloadSourceOverride.NewFileSource = localFileName;
    }

    /// <summary>
    /// Copies in chunks of bufferSize bytes (81,920 by default, i.e. 80 KB) and reports a running
    /// percentage before each write. The copy ends when a read returns zero bytes, and
    /// cancellationToken is passed to every read and write.
    /// </summary>
    public static async Task CopyToAsync(this Stream source, Stream destination, PackageDownloadOverride packageDownloadOverride, PackageDownloadOverrideProgressUpdateHandler progressUpdateHandler = null, int bufferSize = 81920, IProgress<long> progress = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)) {
      if (source == null)
        throw new ArgumentNullException("source");
      if (!source.CanRead)
        throw new ArgumentException("Has to be readable", "source");
      if (destination == null)
        throw new ArgumentNullException("destination");
      if (!destination.CanWrite)
        throw new ArgumentException("Has to be writable", "destination");
      if (bufferSize < 0)
        throw new ArgumentOutOfRangeException("bufferSize");
      
      byte[] buffer = new byte[bufferSize];
      long totalBytesRead = 0L;
      long totalBytes = source.Length;
      bool isCanceled = false;
      int bytesRead = await source.ReadAsync(buffer, 0, buffer.Length, cancellationToken).ConfigureAwait(false);
      // The percentage counts the chunk just read before it is written, so the handler can see 100
      // before the last write finishes.
      do {
        totalBytesRead += bytesRead;
        // The percentage is the bytes read so far over source.Length, truncated to an int; e.g.
        // 40,960 of 163,840 bytes gives 25.
        int percentRead = (int)(100.0 * (1.0 * totalBytesRead / totalBytes));

        if (progressUpdateHandler != null) {
          isCanceled = progressUpdateHandler(percentRead);
        }

        if (isCanceled) {
          throw new TaskCanceledException("User canceled download");
        }

        await destination.WriteAsync(buffer, 0, bytesRead, cancellationToken).ConfigureAwait(false);
        bytesRead = await source.ReadAsync(buffer, 0, buffer.Length, cancellationToken).ConfigureAwait(false);
      } while (bytesRead != 0);
    }

    /// <summary>
    /// Fetches the operating systems build number from the system registry.
    /// </summary>
    public static int GetOsBuildNumberFromRegistry() {
      // Any registry error is logged and leaves result null. The method then returns 0, as it also
      // does when the key or the value is absent.
      object result = null;
      int buildNumber = 0;

      try {
        // Opens the 64-bit view explicitly, so a 32-bit process reads the real key and is not
        // redirected to its 32-bit registry view.
        using (var materialisedLocalMachineBaseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64)) {
          using (RegistryKey materialisedNetFrameworkKey = materialisedLocalMachineBaseKey.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion")) {
            result = materialisedNetFrameworkKey?.GetValue("CurrentBuildNumber");
          }
        }
      } catch (Exception ex) {
        UmsBootstrapperApplicationBase.Model.Engine.Log(LogLevel.Error, ex.Message);
      }

      if (result != null) {
        buildNumber = Convert.ToInt32(result);
      }
      
      return buildNumber;
    }
  }
}
