using AutoMapper;
using AutoMapper.Configuration;
using NORDABEX.UMS.Client.ViewModels.Inventory.ManageUnbilledUsage;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Companies;
using NORDABEX.UMS.Shared.Models.ConfigureStatements;
using NORDABEX.UMS.Shared.Models.Discounts;
using NORDABEX.UMS.Shared.Models.EmailTemplates;
using NORDABEX.UMS.Shared.Models.FileConfiguration;
using NORDABEX.UMS.Shared.Models.Rates;
using System;
using System.Linq;
using System.Linq.Expressions;
using Inv = NORDABEX.UMS.Shared.Models.Inventory;

namespace NORDABEX.UMS.Client.ViewModels
{
    /// <summary>
    /// Mappings for view models to and from models
    /// </summary>
    public static class Mappings
    {
        /// <summary>
        /// Collects the maps that Create registers; the static Mapper is initialized from it.
        /// </summary>
        private static MapperConfigurationExpression Config;

        /// <summary>
        /// Registers the mapping in both directions so a view model can be built from its model and
        /// turned back into it.
        /// </summary>
        private static void MapAndReverse<T, U>()
        {
            Config.CreateMap<T, U>();
            Config.CreateMap<U, T>();
        }

        /// <summary>
        /// Registers the mapping in both directions for a view model that can only be built around
        /// its model, so the model-to-view-model map constructs it that way.
        /// </summary>
        private static void MapAndReverse<T, U>(Expression<Func<T, U>> construct)
        {
            Config.CreateMap<T, U>().ConstructUsing(construct);
            Config.CreateMap<U, T>();
        }

        /// <summary>
        /// Must run once before any FromModel, CollectionFromModels or ToModel call, since those
        /// use the static Mapper and need these maps registered.
        /// </summary>
        public static void Create()
        {
            // Registered first so every string-to-nullable-decimal member of the maps below goes
            // through the converter, turning unparsable text into null instead of failing the map.
            Config = new MapperConfigurationExpression();
            Config.CreateMap<string, decimal?>().ConvertUsing<NullDecimalTypeConverter>();


            MapAndReverse<Inv.InventoryItemBackflow, NORDABEX.UMS.Client.ViewModels.Inventory.InventoryItemBackflowViewModel>();
            MapAndReverse<Inv.InventoryLocation, NORDABEX.UMS.Client.ViewModels.Inventory.InventoryLocationViewModel>();
            MapAndReverse<Inv.Installation, NORDABEX.UMS.Client.ViewModels.Inventory.InstallationViewModel>();
            MapAndReverse<Inv.RegisterInstallation, NORDABEX.UMS.Client.ViewModels.Inventory.RegisterInstallationViewModel>();
            MapAndReverse<Inv.RegisterReset, NORDABEX.UMS.Client.ViewModels.Inventory.RegisterResetViewModel>();
            MapAndReverse<Inv.SimpleRead, NORDABEX.UMS.Client.ViewModels.Inventory.SimpleReadViewModel>();
            MapAndReverse<Inv.InstallItem, NORDABEX.UMS.Client.ViewModels.Inventory.InstallItemViewModel>();
            MapAndReverse<Inv.ChangeoutItem, NORDABEX.UMS.Client.ViewModels.Inventory.ChangeoutItemViewModel>();
            MapAndReverse<Inv.RemoveItem, NORDABEX.UMS.Client.ViewModels.Inventory.RemoveItemViewModel>();
            MapAndReverse<Inv.InventoryBackflowModel, NORDABEX.UMS.Client.ViewModels.Inventory.InventoryBackflowModelViewModel>();
            MapAndReverse<Inv.InventoryModelTesting, NORDABEX.UMS.Client.ViewModels.Inventory.InventoryModelTestingViewModel>();
            MapAndReverse<Inv.InventoryModel, NORDABEX.UMS.Client.ViewModels.Inventory.InventoryModelViewModel>();

            MapAndReverse<Inv.InventoryTransmitterModel, NORDABEX.UMS.Client.ViewModels.Inventory.InventoryTransmitterModelViewModel>();
            MapAndReverse<Inv.InventoryMeterModel, NORDABEX.UMS.Client.ViewModels.Inventory.InventoryMeterModelViewModel>();
            // The type arguments are view model first here, which is fine because both directions
            // are registered either way.
            MapAndReverse<NORDABEX.UMS.Client.ViewModels.Inventory.InventoryMeterModelRegisterViewModel, Inv.InventoryMeterModelRegister>();

            MapAndReverse<CustomFieldLink, NORDABEX.UMS.Client.ViewModels.Admin.CustomFieldLinkViewModel>();

            MapAndReverse<NORDABEX.UMS.Client.ViewModels.Inventory.RegisterUtilizationViewModel, NORDABEX.UMS.Shared.Models.Inventory.RegisterUtilization>();
            MapAndReverse<UsageBasedRateChangerRule, NORDABEX.UMS.Client.ViewModels.Rates.UsageBasedRateChangerRuleViewModel>();
            MapAndReverse<UsageBasedRateChange, NORDABEX.UMS.Client.ViewModels.Rates.UsageBasedRateChangeViewModel>();

            // Maps one view model type to another, so a rate change can be shown in its report
            // form and copied back.
            MapAndReverse<NORDABEX.UMS.Client.ViewModels.Rates.UsageBasedRateChangeViewModel, NORDABEX.UMS.Client.ViewModels.Rates.UsageBasedRateChangeReportViewModel>();
            
            MapAndReverse<BroadcastData, NORDABEX.UMS.Client.ViewModels.AMS.BroadcastDataViewModel>();
            MapAndReverse<BroadcastDetail, NORDABEX.UMS.Client.ViewModels.AMS.BroadcastDetailViewModel>();
            MapAndReverse<MessageTemplate, NORDABEX.UMS.Client.ViewModels.AMS.MessageTemplateViewModel>();
            MapAndReverse<CommunicationPreferenceMessageTemplate, NORDABEX.UMS.Client.ViewModels.Common.CommunicationPreferenceMessageTemplateViewModel>();
            MapAndReverse<AmsProvider, NORDABEX.UMS.Client.ViewModels.AMS.AmsProviderViewModel>();
            MapAndReverse<BillPeriod, NORDABEX.UMS.Client.ViewModels.Common.BillPeriodVM>();
            MapAndReverse<Inv.MeasureUnitType, NORDABEX.UMS.Client.ViewModels.Inventory.MeasureUnitTypeVM>();
            MapAndReverse<MeasureUnit, NORDABEX.UMS.Client.ViewModels.Inventory.MeasureUnitVM>();

            //Rate
            MapAndReverse<AllocationType, NORDABEX.UMS.Client.ViewModels.Rates.AllocationTypeVM>();
            MapAndReverse<AverageCCM, NORDABEX.UMS.Client.ViewModels.Rates.AverageCCMVM>();
            MapAndReverse<AverageUsageOption, NORDABEX.UMS.Client.ViewModels.Rates.AverageUsageOptionVM>();
            MapAndReverse<AvgRangeMethod, NORDABEX.UMS.Client.ViewModels.Rates.AvgRangeMethodVM>();
            MapAndReverse<BillDate, NORDABEX.UMS.Client.ViewModels.Rates.BillDateVM>();
            MapAndReverse<Discount, NORDABEX.UMS.Client.ViewModels.Rates.DiscountVM>();
            MapAndReverse<NoUsageOption, NORDABEX.UMS.Client.ViewModels.Rates.NoUsageOptionVM>();
            MapAndReverse<ProrateOption, NORDABEX.UMS.Client.ViewModels.Rates.ProrateOptionVM>();
            MapAndReverse<RateAvg, NORDABEX.UMS.Client.ViewModels.Rates.RateAvgVM>();
            MapAndReverse<RateDetail, NORDABEX.UMS.Client.ViewModels.Rates.RateDetailVM>();
            MapAndReverse<RateType, NORDABEX.UMS.Client.ViewModels.Rates.RateTypeVM>();
            MapAndReverse<RateUsage, NORDABEX.UMS.Client.ViewModels.Rates.RateUsageVM>();
            MapAndReverse<Rate, NORDABEX.UMS.Client.ViewModels.Rates.RateVM>();
            MapAndReverse<RoundDirection, NORDABEX.UMS.Client.ViewModels.Common.RoundDirectionVM>();
            MapAndReverse<RoundIncrement, NORDABEX.UMS.Client.ViewModels.Common.RoundIncrementVM>();
            MapAndReverse<ServiceTypeModel, NORDABEX.UMS.Client.ViewModels.Services.ServiceTypeVM>();
            MapAndReverse<Service, NORDABEX.UMS.Client.ViewModels.Services.ServiceVM>();
            MapAndReverse<Formula, NORDABEX.UMS.Client.ViewModels.Common.FormulaVM>();
            // Repeats the RateUsage pair registered above; the later call registers the same maps
            // again.
            MapAndReverse<RateUsage, NORDABEX.UMS.Client.ViewModels.Rates.RateUsageVM>();
            MapAndReverse<GLCode, NORDABEX.UMS.Client.ViewModels.Accounting.GLCodeVM>();
            MapAndReverse<GLCodeType, NORDABEX.UMS.Client.ViewModels.Accounting.GLCodeTypeVM>();
            // Repeats the ProrateOption pair registered above.
            MapAndReverse<ProrateOption, NORDABEX.UMS.Client.ViewModels.Rates.ProrateOptionVM>();
            MapAndReverse<UsageCalcMethod, NORDABEX.UMS.Client.ViewModels.Rates.UsageCalcMethodVM>();
            MapAndReverse<SLIPType, NORDABEX.UMS.Client.ViewModels.Company.SLIPTypeVM>();
            MapAndReverse<SLIPScope, NORDABEX.UMS.Client.ViewModels.Company.SLIPScopeVM>();
            MapAndReverse<CCM, NORDABEX.UMS.Client.ViewModels.Common.CCMVM>();
            MapAndReverse<BudgetBillOption, NORDABEX.UMS.Client.ViewModels.Common.BudgetBillOptionVM>();
            MapAndReverse<SLIPCode, NORDABEX.UMS.Client.ViewModels.Company.SLIPCodeVM>();
            MapAndReverse<RateSLIP, NORDABEX.UMS.Client.ViewModels.Rates.RateSLIPVM>();
            MapAndReverse<Inv.ReadMeasurementType, NORDABEX.UMS.Client.ViewModels.Inventory.ReadMeasurementTypeVM>();
            MapAndReverse<RateUsageMeasurementType, NORDABEX.UMS.Client.ViewModels.Rates.RateUsageMeasurementTypeVM>();
            MapAndReverse<RateEstimate, NORDABEX.UMS.Client.ViewModels.Rates.RateEstimateVM>();
            MapAndReverse<EstimateOption, NORDABEX.UMS.Client.ViewModels.Rates.EstimateOptionVM>();
            MapAndReverse<BillStatus, NORDABEX.UMS.Client.ViewModels.Common.BillStatusVM>();
            MapAndReverse<NoEstimateOption, NORDABEX.UMS.Client.ViewModels.Rates.NoEstimateOptionVM>();
            MapAndReverse<TaxType, NORDABEX.UMS.Client.ViewModels.Common.TaxTypeVM>();
            MapAndReverse<TaxCode, NORDABEX.UMS.Client.ViewModels.Company.TaxCodeVM>();
            MapAndReverse<RateTax, NORDABEX.UMS.Client.ViewModels.Rates.RateTaxVM>();

            // Inventory
            MapAndReverse<Disposition, Inventory.DispositionViewModel>();
            // Short namespace names such as Inventory, Utility and Locations resolve under
            // NORDABEX.UMS.Client.ViewModels because this class sits in that namespace.
            MapAndReverse<BackflowTestResult, Utility.BackflowTestResultVM>();
            MapAndReverse<HazardLevel, Inventory.HazardLevelViewModel>();
            MapAndReverse<PhoneType, Common.Information.PhoneTypeViewModel>();
            MapAndReverse<IsolationCondition, Inventory.IsolationConditionViewModel>();
            MapAndReverse<Inv.AmrType, NORDABEX.UMS.Client.ViewModels.Inventory.AmrTypeVM>();

            // AMS File Configs
            MapAndReverse<FileConfig, NORDABEX.UMS.Client.ViewModels.Common.FileConfiguration.FileConfigVM>();
            MapAndReverse<FileConfigContext, NORDABEX.UMS.Client.ViewModels.Common.FileConfiguration.FileConfigContextVM>();
            MapAndReverse<FileConfigType, NORDABEX.UMS.Client.ViewModels.Common.FileConfiguration.FileConfigTypeVM>();
            MapAndReverse<FileConfigSection, NORDABEX.UMS.Client.ViewModels.Common.FileConfiguration.FileConfigSectionVM>();
            MapAndReverse<FileConfigField, NORDABEX.UMS.Client.ViewModels.Common.FileConfiguration.FileConfigFieldVM>();
            MapAndReverse<AvailableFileConfigField, NORDABEX.UMS.Client.ViewModels.Common.FileConfiguration.AvailableFileConfigFieldVM>();
            MapAndReverse<Preprocessor, NORDABEX.UMS.Client.ViewModels.Common.FileConfiguration.PreprocessorVM>();
            MapAndReverse<ConfigPreprocessor, NORDABEX.UMS.Client.ViewModels.Common.FileConfiguration.ConfigPreprocessorVM>();
            MapAndReverse<AmrFileConfig, NORDABEX.UMS.Client.ViewModels.Common.FileConfiguration.AmrFileConfigVM>();



            MapAndReverse<Cycle, Locations.CycleVM>();
            MapAndReverse<Route, Locations.RouteVM>();
            MapAndReverse<CombineRoutesRequest, Locations.CombineRoutesRequestVM>();

            // These types are written out in full because the imported Inv alias also has a
            // RegisterInstallation type.
            MapAndReverse<NORDABEX.UMS.Shared.Models.Inventory.ManageUnbilledUsage.RegisterInstallation, NORDABEX.UMS.Client.ViewModels.Inventory.ManageUnbilledUsage.RegisterInstallationVM>();
            MapAndReverse<NORDABEX.UMS.Shared.Models.Inventory.ManageUnbilledUsage.RegisterRead, NORDABEX.UMS.Client.ViewModels.Inventory.ManageUnbilledUsage.RegisterReadVM>();
            MapAndReverse<NORDABEX.UMS.Shared.Models.Inventory.ManageUnbilledUsage.UnbilledUsageServiceLocation, NORDABEX.UMS.Client.ViewModels.Inventory.ManageUnbilledUsage.UnbilledUsageServiceLocationVM>();
            MapAndReverse<NORDABEX.UMS.Shared.Models.Inventory.ManageUnbilledUsage.UnbilledUsage, NORDABEX.UMS.Client.ViewModels.Inventory.ManageUnbilledUsage.UnbilledUsageVM>();

            MapAndReverse<EmailTemplate, NORDABEX.UMS.Client.ViewModels.Common.EmailTemplateVM>();


            //System
            MapAndReverse<TrackingType, NORDABEX.UMS.Client.ViewModels.Common.FileConfiguration.TrackingTypeVM>();
            MapAndReverse<CryptoProvider, NORDABEX.UMS.Client.ViewModels.Common.FileConfiguration.CryptoProviderVM>();
            MapAndReverse<DataType, NORDABEX.UMS.Client.ViewModels.Common.FileConfiguration.DataTypeVM>();

            MapAndReverse<UserDefinedCode, NORDABEX.UMS.Client.ViewModels.Common.UserDefinedCodeVM>();
            MapAndReverse<UserDefinedCodeType, NORDABEX.UMS.Client.ViewModels.Common.UserDefinedCodeTypeVM>();


            MapAndReverse<RateChangeUsageTier, Rates.RateChangeUsageViewModel>();


            MapAndReverse<CommunicationPreference, Common.CommunicationPreferenceViewModel>();
            MapAndReverse<CommunicationPreferenceType, Common.CommunicationPreferenceTypeViewModel>();
            MapAndReverse<CommunicationPreferenceActivity, Common.CommunicationPreferenceActivityViewModel>();
            MapAndReverse<Shared.Models.ContactType, Contact.ContactTypeVM>();
            MapAndReverse<ContactTypeDefaultCommPref, Contact.ContactTypeDefaultCommPrefVM>();
            MapAndReverse<UserReport, Common.Information.UserReportViewModel>();
            MapAndReverse<NORDABEX.UMS.Shared.Models.Inventory.InventoryItem, Inventory.InventoryItemViewModel>();
            MapAndReverse<NORDABEX.UMS.Shared.Models.Inventory.InventoryItemType, Inventory.InventoryItemTypeViewModel>();
            // The members of an inventory item and its type that carry view models of their own.
            MapAndReverse<Inv.InventoryItemTransmitter, Inventory.InventoryItemTransmitterViewModel>(m => new Inventory.InventoryItemTransmitterViewModel(m));
            MapAndReverse<Inv.InventoryItemMeterRegister, Inventory.InventoryItemMeterRegisterViewModel>(m => new Inventory.InventoryItemMeterRegisterViewModel(m));
            MapAndReverse<Inv.InventoryItemNote, Inventory.InventoryItemNoteViewModel>(m => new Inventory.InventoryItemNoteViewModel(m));
            MapAndReverse<Document, Common.Notes.InventoryItemDocumentViewModel>();
            MapAndReverse<Inv.InventoryItemUDC, Inventory.InventoryItemUDCViewModel>(m => new Inventory.InventoryItemUDCViewModel(m));
            MapAndReverse<CustomFieldMaster, Admin.CustomFieldMasterViewModel>(m => new Admin.CustomFieldMasterViewModel(m));
            MapAndReverse<Inv.CompositeItemTemplate, Inventory.CompositeItemTemplateViewModel>(m => new Inventory.CompositeItemTemplateViewModel(m));
            Mapper.Initialize(Config);

        }

        /// <summary>
        /// Adds the maps an add-in registers as it loads, after Create: the static Mapper takes
        /// one configuration, so it is set up again from Create's maps together with these.
        /// </summary>
        public static void Add(Action<IMapperConfigurationExpression> register)
        {
            register(Config);
            Mapper.Reset();
            Mapper.Initialize(Config);
        }

        /// <summary>
        /// Converts text to a nullable decimal; null, empty or non-numeric text gives null, for
        /// example "12.50" gives 12.50 and "abc" gives null.
        /// </summary>
        private class NullDecimalTypeConverter : ITypeConverter<string, decimal?>
        {
            public decimal? Convert(string source, decimal? destination, ResolutionContext context)
            {
                if (source == null) return null;
                decimal output;
                // Parses with the current culture, so "1,5" is read by the local decimal
                // separator.
                if (!decimal.TryParse(source, out output)) return null;
                return output;
            }
        }
    }
}
