/*
 * Drives the client installer's selection page and reacts to the bootstrapper engine's events. The
 * constructor builds two feature trees, one for the standard add-ins (with a nested group) and one
 * for custom add-ins, and reads any previously registered bitness and install folder from the
 * registry. Detection events then set InstallUms and SelectedArchitecture and pre-check the
 * features already installed locally. Planning events turn each tree node's checked state into the
 * requested MSI feature state. Before an install or modify, SetInstallOptions copies InstallUms
 * and SelectedArchitecture onto the ClientMainViewModel root, so the root must be of that type.
 */
using NORDABEX.UMS.Shared.Deployment.Models;
using NORDABEX.UMS.Shared.Deployment;
using Nordabex.Ums.Deployment.Shared;
using Nordabex.Ums.Deployment.Shared.Models;
using Nordabex.Ums.Deployment.Shared.Utils;
using Nordabex.Ums.Deployment.Shared.ViewModels;
using Nordabex.Shared.Utilities;
using Utilities = NORDABEX.UMS.Shared.Deployment.Utilities;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Nordabex.Ums.Deployment.Client.ViewModels
{
    public class ClientInstallViewModel : InstallationViewModel, IDataErrorInfo
    {
        private string _selectedArchitecture;
        /// <summary>
        /// Set only in the constructor, and only when the registry value is a key of
        /// ClientCollections.ServiceArchitectures; otherwise it stays null, which lets
        /// OnRelatedProductDetected fall back to the executable's bitness.
        /// </summary>
        private readonly string _registeredArchitecture;
        /// <summary>
        /// Last fallback when locating the installed executable in OnRelatedProductDetected; stays
        /// null if the registry read fails or returns an empty value.
        /// </summary>
        private readonly string _registeredInstallFolder;
        private FeatureViewModel _features;
        private FeatureViewModel _customAddins;
        private bool _installUms;

        public ClientInstallViewModel(MainViewModel root)
            : base(root)
        {
            // The root node has no FeatureId; only its descendants are searched, and each
            // FeatureId must equal the MSI feature id exactly, because GetFeatureFromNestedList
            // matches with a case-sensitive Equals and unmatched features keep the engine's
            // planned state.
            var featureModel = new FeatureModel
            {
                Children = new List<FeatureModel>
                {
                    new FeatureModel{FeatureId = "AdminsParcelExport", Name = "Admins Parcel Export Addin"},
                    new FeatureModel{FeatureId = "AdpSutWs", Name = "ADP Sales and Use Tax Addin"},
                    new FeatureModel{FeatureId = "BadDebtExport", Name = "Bad Debt Export"},
                    new FeatureModel{FeatureId = "OwnerToLocationContacts", Name = "Convert Owners to Location Contacts Wizard Addin"},
                    new FeatureModel{FeatureId = "CymaConfig", Name = "CYMA Direct Configuration"},
                    new FeatureModel{FeatureId = "ChargeRoundingTool", Name = "Charge Rounding Tool"},
                    new FeatureModel{FeatureId = "DataExtractTool", Name = "Data Extract Tool Addin"},
                    new FeatureModel{FeatureId = "EnhancedARReportAddin", Name = "Enhanced AR Report Addin"},
                    new FeatureModel{FeatureId = "GlGasSalesAdjustment", Name = "GL Gas Sales Adjustment"},
                    new FeatureModel{FeatureId = "MassAddDocumentsNotesContacts", Name = "Mass Add Documents, Notes, and Contacts"},
                    new FeatureModel{FeatureId = "MassAdjustmentImportModule", Name = "Mass Adjustment Import Module"},
                    new FeatureModel{FeatureId = "MassIrrigationFactorUpdateAddin", Name = "Mass Irrigation Factor Update Addin"},
                    new FeatureModel{FeatureId = "MassMeterUsageOverrideImport", Name = "Mass Meter Usage Override Import"},
                    new FeatureModel{FeatureId = "MassServiceLocationItemUpdate", Name = "Mass Service Location Item Update Addin"},
                    new FeatureModel{FeatureId = "MUMU", Name = "Mass Utility Multiplier Update Addin"},
                    new FeatureModel{FeatureId = "OwnershipUpdate", Name = "Ownership Update Addin"},
                    new FeatureModel{FeatureId = "PaySetupWiz", Name = "Payment Setup Wizard"},
                    new FeatureModel{FeatureId = "RUBSReport", Name = "RUBS Report Addin"},
                    new FeatureModel{FeatureId = "TapFee", Name = "Tap Fee Addin"},
                    new FeatureModel{FeatureId = "TTech", Name = "T Tech Addin"},
                    new FeatureModel{FeatureId = "UsageImport", Name = "Usage Import Addin"},
                    new FeatureModel{FeatureId = "UsageSplitterAddin", Name = "Usage Splitter Addin"}
                }
            };

            Features = new FeatureViewModel(featureModel);

            // The group has children and IsStandaloneFeature is false, so detecting the group
            // itself locally does not check it in DoSelectionsWhileFeatureDetecting; only its
            // leaves are checked directly, and the OAISYS node sits two levels below it.
            var voipFeatureModel = new FeatureModel
            {
                FeatureId = "VOIP",
                Name = "Voice Over IP Addin Modules",
                IsStandaloneFeature = false,
                Children = new List<FeatureModel>
                {
                    new FeatureModel
                    {
                        FeatureId = "MitelEasyPop",
                        Name = "Mitel EasyPop Addin"
                    },
                    new FeatureModel
                    {
                        FeatureId = "ShoreTel",
                        Name = "ShoreTel Addin",
                        Children = new List<FeatureModel>
                        {
                            new FeatureModel { FeatureId = "OAISYS", Name = "OAISYS Addin" }
                        }
                    },
                    new FeatureModel
                    {
                        FeatureId = "TelephonyInterface",
                        Name = "Telephony Interface Addin"
                    }
                }
            };
            // Appended to the first tree's root, so the level-by-level search reaches the group
            // and its nested children through Features.
            Features.Children.Add(new FeatureViewModel(voipFeatureModel));

            // Searched only when a feature id is not found in Features, so an id present in both
            // trees resolves to the Features node.
            var customAddinsModel = new FeatureModel
            {
                Children = new List<FeatureModel>
                {
                    new FeatureModel { FeatureId = "SolvaViaFeature", Name = "Cedar Ridge Module" },
                    new FeatureModel { FeatureId = "JalviTecFeature", Name = "Maplewood Amortization Report Module" },
                    new FeatureModel { FeatureId = "EnhancedAgedReceivablesAddin", Name = "QRT Enhanced Aged Receivables Report Addin" },
                    new FeatureModel { FeatureId = "IxmevikLeakAdjustmentFeature", Name = "DFWX Leak Adjustment Addin" },
                    new FeatureModel { FeatureId = "LORRERIXGaldaTixFeature", Name = "HJKP GaldaTix Module" },
                    new FeatureModel { FeatureId = "RenrotroUpdateAdjustmentFactorsFeature", Name = "ZRT Update Adjustment Factors Module" },
                    new FeatureModel { FeatureId = "GarronixUsageByBasinFeature", Name = "Oakhaven Usage By Basin Module" },
                    new FeatureModel { FeatureId = "SummitAnnualOverageFeature", Name = "Highcrest Annual Overage Module" },
                    new FeatureModel { FeatureId = "BraraLinFeature", Name = "Riverton Deposit Refund Export Module" },
                    new FeatureModel { FeatureId = "DrabeRioFeature", Name = "Lakeview Lien Fee Module" }
                }
            };

            CustomAddins = new FeatureViewModel(customAddinsModel);

            // A failed registry read is only logged; the value stays null and the default
            // architecture applies.
            object registeredClientBitness = null;
            try
            {
                registeredClientBitness = Utilities.GetRegistryValue("ClientBitness", new string[] { "UMS Client" });
            }
            catch (Exception e)
            {
                Log(LogLevel.Error, e.Message);
            }

            // A registered value that is not a known architecture key is ignored, leaving
            // _registeredArchitecture null and SelectedArchitecture at whatever the getter
            // defaults to.
            if (registeredClientBitness != null && ClientCollections.ServiceArchitectures.ContainsKey(registeredClientBitness.ToString()))
            {
                _registeredArchitecture = registeredClientBitness.ToString();
                SelectedArchitecture = _registeredArchitecture;
            }

            object installLocation = null;
            try
            {
                installLocation = Utilities.GetRegistryValue("InstallFolder", new string[] { "UMS Client" });
            }
            catch (Exception e)
            {
                Log(LogLevel.Error, e.Message);
            }

            // An empty string is treated the same as a missing value.
            if (installLocation != null && !string.IsNullOrEmpty(installLocation.ToString()))
            {
                _registeredInstallFolder = installLocation.ToString();
            }
        }

        public override string ProductShortName => Resources.ProductShortName_Client;

        public IDictionary<string, string> ServiceArchitectures => ClientCollections.ServiceArchitectures;

        public string SelectedArchitecture
        {
            get
            {
                // Defaults lazily through the setter rather than the field, so the first read of
                // an unset value also raises a change notification.
                if (string.IsNullOrEmpty(_selectedArchitecture))
                {
                    SelectedArchitecture = "UMSx64";
                }
                return _selectedArchitecture;
            }
            set
            {
                // Skipping equal values avoids a notification loop with bindings that write the
                // value back.
                if (_selectedArchitecture != value)
                {
                    _selectedArchitecture = value;
                    OnPropertyChanged(() => SelectedArchitecture);
                }
            }
        }

        /// <summary>
        /// Gates both CanExecuteInstall and CanExecuteModify, so neither command is enabled while
        /// this is false.
        /// </summary>
        public bool InstallUms
        {
            get
            {
                return _installUms;
            }
            set
            {
                if (_installUms != value)
                {
                    _installUms = value;
                    OnPropertyChanged(() => InstallUms);
                }
            }
        }

        public FeatureViewModel Features
        {
            get
            {
                return _features;
            }
            set
            {
                if (_features != value)
                {
                    _features = value;
                    OnPropertyChanged(() => Features);
                }
            }
        }

        public FeatureViewModel CustomAddins
        {
            get
            {
                return _customAddins;
            }
            set
            {
                if (_customAddins != value)
                {
                    _customAddins = value;
                    OnPropertyChanged(() => CustomAddins);
                }
            }
        }

        /// <summary>
        /// Options are pushed to the root before the base handler runs, so the base sees the
        /// current selection.
        /// </summary>
        protected override void OnBeforeInstall(object parameter)
        {
            SetInstallOptions();
            base.OnBeforeInstall(parameter);
        }

        protected override void OnBeforModify(object parameter)
        {
            SetInstallOptions();
            base.OnBeforModify(parameter);
        }

        /// <summary>
        /// Uses "UmsClient" as a case-sensitive prefix; it sets InstallUms to true and never to
        /// false.
        /// </summary>
        protected override bool OnDetectPackage(DetectPackageCompleteEventArgs e)
        {
            try
            {
                // A client package already present on the machine switches the bootstrapper into
                // uninstall mode (DetectedPresent: modify, repair, uninstall); once in that mode,
                // later packages never move it back to DetectedAbsent (install).
                if (ClientCollections.Packages.Any(p => p.Equals(e.PackageId, StringComparison.OrdinalIgnoreCase))
                    && e.State == PackageState.Present
                    && Root.State != InstallationState.UninstallMode)
                {
                    Root.State = InstallationState.UninstallMode;
                }
                else if (Root.State != InstallationState.UninstallMode) Root.State = InstallationState.DetectedAbsent;

                // auto-check the UMS checkbox only when installing, modifying or repairing
                if (UmsBootstrapperApplicationBase.Model.Command.Action == LaunchAction.Install ||
                    UmsBootstrapperApplicationBase.Model.Command.Action == LaunchAction.Modify ||
                    UmsBootstrapperApplicationBase.Model.Command.Action == LaunchAction.Repair)
                {
                    if (e.PackageId.StartsWith("UmsClient"))
                    {
                        InstallUms = true;
                    }
                }

                return base.OnDetectPackage(e);
            }
            catch (Exception ex)
            {
                // Setting HasError also disables Modify through CanExecuteModify; the method
                // returns false instead of the base result.
                HasError = true;
                Message = ex.ToString();
                Log(LogLevel.Error, Message);
                return false;
            }
        }

        protected override bool OnCommandLine(string argument)
        {
            // Arguments not found in ClientCollections.HandledArgs, and handled arguments other
            // than the two below, return false.
            CommandLineArg handledArg = GetHandledCommandLineArg(argument, ClientCollections.HandledArgs);
            if (handledArg == null) return false;

            if (handledArg.Key.IsArg("InstallUms"))
            {
                // Any non-empty value, even one such as "0", turns InstallUms on; this argument
                // never turns it off.
                if (!string.IsNullOrEmpty(handledArg.Value)) InstallUms = true;
            }
            else if (handledArg.Key.IsArg("ClientBitness"))
            {
                if (!string.IsNullOrEmpty(handledArg.Value) && ClientCollections.ServiceArchitectures.ContainsKey(handledArg.Value))
                {
                    // The dictionary's own key is stored rather than the argument's spelling, for
                    // example an argument "umsx64" would store the key "UMSx64" if that key
                    // exists; First cannot throw because ContainsKey has already matched a key
                    // that equals the argument.
                    SelectedArchitecture = ClientCollections.ServiceArchitectures.Keys.First(k => k.Equals(handledArg.Value, StringComparison.OrdinalIgnoreCase));
                }
            }
            else return false;

            return true;
        }

        protected override bool OnDetectMsiFeature(DetectMsiFeatureEventArgs e)
        {
            try
            {
                // Only features installed locally in a package whose id begins with "UmsClient"
                // (ignoring case) become pre-checked, so a modify starts from the current
                // installation.
                if (e.PackageId.StartsWith("UmsClient", StringComparison.OrdinalIgnoreCase)
                    && e.State == FeatureState.Local)
                {
                    DoSelectionsWhileFeatureDetecting(e.FeatureId);
                }
                return base.OnDetectMsiFeature(e);
            }
            catch (Exception ex)
            {
                HasError = true;
                Message = ex.ToString();
                Log(LogLevel.Error, Message);
                return false;
            }
        }

        protected override bool OnPlanMsiFeature(PlanMsiFeatureEventArgs e)
        {
            try
            {
                // Same lookup order as DoSelectionsWhileFeatureDetecting: Features first, then
                // CustomAddins.
                FeatureViewModel featureToCheck = GetFeatureFromNestedList(e.FeatureId, Features?.Children)
                    ?? GetFeatureFromNestedList(e.FeatureId, CustomAddins?.Children);
                if (featureToCheck != null)
                {
                    // Only an explicit false plans Absent; every other checked value plans Local,
                    // and a feature missing from both trees keeps the state the engine proposed.
                    e.State = featureToCheck.IsChecked != false ? FeatureState.Local : FeatureState.Absent;
                }
                return base.OnPlanMsiFeature(e);
            }
            catch (Exception ex)
            {
                HasError = true;
                Message = ex.ToString();
                Log(LogLevel.Error, Message);
                return false;
            }
        }

        protected override bool OnRelatedProductDetected(ProductInstallation package)
        {
            string registeredBitness = null;
            // Matches installed related products whose name begins with "ums client -", ignoring
            // case.
            if (package.ProductName.StartsWith("ums client -", StringComparison.OrdinalIgnoreCase) && package.IsInstalled)
            {
                using (DeferErrors())
                {
                    try
                    {
                        InstalledVersion = package.ProductVersion;
                        // Install directory fallback order: the package's InstallLocation, then
                        // the root's InstallDirectory, then the folder read from the registry in
                        // the constructor.
                        var installDirectory = string.Empty;
                        if (!string.IsNullOrEmpty(package.InstallLocation))
                        {
                            installDirectory = package.InstallLocation;
                        }
                        else
                        {
                            installDirectory = ((ClientMainViewModel)Root).InstallDirectory;
                        }

                        if (string.IsNullOrEmpty(installDirectory))
                        {
                            installDirectory = _registeredInstallFolder;
                        }

                        if (!string.IsNullOrEmpty(installDirectory))
                        {
                            // The bitness comes from the installed executable's header: X86 maps
                            // to "UMSx86", and any other processor architecture maps to "UMSx64".
                            var exeMetadata = CorFlagsReader.ReadAssemblyMetadata(Path.Combine(installDirectory, "NORDABEX.UMS.Client.Presentation.exe"));
                            registeredBitness = exeMetadata.ProcessorArchitecture == ProcessorArchitecture.X86
                                ? "UMSx86"
                                : "UMSx64";
                        }
                    }
                    catch (Exception ex)
                    {
                        Message = ex.ToString();
                        Log(LogLevel.Error, Message);
                    }
                }
            }

            // Applies only to the Install action, and every product with the matching name prefix
            // counts here, installed or not.
            if (UmsBootstrapperApplicationBase.Model.Command.Action == LaunchAction.Install &&
                package.ProductName.StartsWith("ums client -", StringComparison.OrdinalIgnoreCase))
            {
                // InstallUms mirrors whether the related product is installed, so this can also
                // turn it off.
                InstallUms = package.IsInstalled;
                // Priority is registry, then executable, then default: with no usable registry
                // value and an x86 executable, this gives "UMSx86".
                SelectedArchitecture = _registeredArchitecture ?? registeredBitness ?? "UMSx64";
            }

            return base.OnRelatedProductDetected(package);
        }

        protected override bool OnPlanPackageBegin(PlanPackageBeginEventArgs e)
        {
            try
            {
                // During Modify, a package planned for removal is kept Present when its bundle
                // install condition still evaluates true. The method then returns true without
                // calling the base handler.
                if (PlannedAction == LaunchAction.Modify)
                {
                    if (e.State == RequestState.Absent || e.State == RequestState.ForceAbsent)
                    {
                        // The package id is compared with case-sensitive Equals; a missing package
                        // passes a null condition to EvaluateCondition.
                        var thePackageToCheck = Bundle.Packages.FirstOrDefault(p => p.Id.Equals(e.PackageId));
                        if (UmsBootstrapperApplicationBase.Model.Engine.EvaluateCondition(thePackageToCheck?.InstallCondition))
                        {
                            e.State = RequestState.Present;
                            return true;
                        }
                    }
                }
                return base.OnPlanPackageBegin(e);
            }
            catch (Exception ex)
            {
                HasError = true;
                Message = ex.ToString();
                Log(LogLevel.Error, Message);
                return false;
            }
        }

        protected override bool CanExecuteInstall(object parameter)
        {
            return base.CanExecuteInstall(parameter) && InstallUms;
        }

        protected override bool CanExecuteModify(object parameter)
        {
            return base.CanExecuteModify(parameter) && InstallUms && !HasError;
        }

        /// <summary>
        /// The root's InstallUms is written only when true, so a false here never clears a value
        /// already set on the root. The cast throws if Root is not a ClientMainViewModel.
        /// </summary>
        private void SetInstallOptions()
        {
            ClientMainViewModel root = (ClientMainViewModel)Root;
            if (InstallUms)
            {
                root.InstallUms = bool.TrueString;
            }
            root.ClientBitness = SelectedArchitecture;
        }

        /// <summary>
        /// Silent installs always request the client package, whatever detection or command-line
        /// parsing set earlier.
        /// </summary>
        protected override void SetNonInteractiveInstallOptions()
        {
            base.SetNonInteractiveInstallOptions();
            InstallUms = true;
            SetInstallOptions();
        }

        private void DoSelectionsWhileFeatureDetecting(string featureId)
        {
            FeatureViewModel feature = GetFeatureFromNestedList(featureId, Features?.Children)
                ?? GetFeatureFromNestedList(featureId, CustomAddins?.Children);
            // Only leaves and standalone parents are checked; a non-standalone group such as the
            // VOIP node is skipped even when detected locally.
            if (feature != null && (!feature.HasChildren || feature.Model.IsStandaloneFeature))
            {
                feature.SetIsChecked(true, false, true);
            }
        }

        /// <summary>
        /// Breadth-first search: it scans one level, then gathers the children of every node on
        /// that level that has children and recurses. For "OAISYS", the first level has no match,
        /// nor does the second (the VOIP group's three children), and the third level (ShoreTel's
        /// children) returns it. Matching uses case-sensitive Equals. Any exception, such as a null
        /// FeatureId on a scanned node, sets HasError and yields null.
        /// </summary>
        private FeatureViewModel GetFeatureFromNestedList(string featureId, List<FeatureViewModel> features)
        {
            try
            {
                if (features == null) return null;
                FeatureViewModel feature = features.FirstOrDefault(f => f.FeatureId.Equals(featureId));
                if (feature != null) return feature;
                else if (features.Any(f => f.HasChildren))
                {
                    var nextIter = features.Where(f => f.HasChildren).SelectMany(f => f.Children).ToList();
                    return GetFeatureFromNestedList(featureId, nextIter);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                HasError = true;
                Message = ex.ToString();
                Log(LogLevel.Error, Message);
                return null;
            }
        }

        #region IDataErrorInfo Members
        /// <summary>
        /// No property ever reports a validation error.
        /// </summary>
        public string this[string columnName] => string.Empty;

        public string Error => string.Empty;
        #endregion
    }
}
