/*
 * Converts the accounting view models to the shared models and back, with one extension pair per
 * type. The GL code, its scenarios and their entry rules point at each other both ways. Each
 * direction therefore converts the children first and then sets their back references to the new
 * parent. On the model side, the PointDown flag stops the recursion: a scenario converts its
 * owning code with PointDown false, which skips that code's scenarios, and an entry rule converts
 * its scenario the same way. Related company and code type objects are built as new stubs that
 * hold only their IDs.
 */
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Accounting
{
    using Company = NORDABEX.UMS.Shared.Models.Company;
    public static class Extensions
    {
        /// <summary>
        /// With PointDown true, the code's scenarios and their entry rules are converted as well.
        /// With false, the code is returned alone and GLCodeScenarios is not touched, which is how
        /// the child conversions avoid looping back into this method.
        /// </summary>
        public static AdvancedAccountingGLCode ToModel(this AdvancedAccountingGLCodeViewModel vm, bool PointDown = true)
        {
            // Company and GLCodeType are new objects that carry only their IDs. The view model's
            // enum is stored as its integer value, so an enum member with value 2 becomes
            // GLCodeTypeID 2.
            var model = new AdvancedAccountingGLCode
            {
                Company = new Company { CompanyID = vm.CompanyID },
                GLCodeID = vm.GLCodeID,
                Description = vm.GLCodeDesc,
                Code = vm.GLCodeName,
                GLCodeType = new GLCodeType { GLCodeTypeID = (int)vm.GLCodeType },
                IsActive = vm.IsActive,
                RowVersion = vm.RowVersion,
            };
            if (PointDown)
            {
                // Each scenario conversion also builds its own child-free copy of this code and
                // its own copies of its rules' scenarios. The loops below replace those copies
                // with the shared parent objects, so the whole graph points back at this instance.
                model.GLCodeScenarios = new ModelCollection<GLCodeScenario>(vm.GLCodeScenarios.Select(o => o.ToModel(PointDown)));
                foreach(GLCodeScenario sc in model.GLCodeScenarios)
                {
                    sc.GLCode = model;
                    foreach (GLEntryRule er in sc.GLEntryRules)
                    {
                        er.GLCodeScenario = sc;
                    }
                }
            }
            return model;
        }

        /// <summary>
        /// Copies the shared fields into a plain GLCode and leaves out the scenarios. Company is a
        /// fresh stub with the same ID, while the GLCodeType object is reused by reference rather
        /// than copied.
        /// </summary>
        public static GLCode ToStandardGLCode(this AdvancedAccountingGLCode advancedGLCode)
        {
            var model = new GLCode
            {
                Company = new Company { CompanyID = advancedGLCode.Company.CompanyID },
                Description = advancedGLCode.Description,
                GLCodeID = advancedGLCode.GLCodeID,
                Code = advancedGLCode.Code,
                GLCodeType = advancedGLCode.GLCodeType,
                IsActive = advancedGLCode.IsActive,
                RowVersion = advancedGLCode.RowVersion
            };
            return model;
        }

        public static AdvancedAccountingGLCodeViewModel ToViewModel(this AdvancedAccountingGLCode m)
        {
            var vm = new AdvancedAccountingGLCodeViewModel();
            // The return sits inside the using block, so the DeferUpdate scope is disposed only
            // after every property and back reference below has been set.
            using (vm.DeferUpdate())
            {
                vm.CompanyID = m.Company.CompanyID;
                vm.GLCodeID = m.GLCodeID;
                vm.GLCodeDesc = m.Description;
                vm.GLCodeName = m.Code;
                vm.GLCodeScenarios = new DeepObservableCollection<GLCodeScenarioViewModel>(m.GLCodeScenarios.Select(o => o.ToViewModel()));
                // The stored integer ID is cast straight to the GLCodeTypeType enum. An ID with no
                // matching member still casts and gives an unnamed enum value.
                vm.GLCodeType = (GLCodeTypeType)m.GLCodeType.GLCodeTypeID;
                vm.IsActive = m.IsActive;
                vm.RowVersion = m.RowVersion;
                // The scenario and entry-rule view model conversions leave their parent references
                // unset, so they are filled in here, each inside its own DeferUpdate scope.
                foreach (var sc in vm.GLCodeScenarios)
                {
                    using (sc.DeferUpdate())
                    {
                        sc.GLCode = vm;
                        foreach (var er in sc.GLEntryRules)
                        {
                            using (er.DeferUpdate())
                            { 
                                er.GLCodeScenario = sc;
                            }
                        }
                    }
                }
                return vm;
            }
        }

        public static GLAccount ToModel(this GLAccountViewModel vm)
        {
            return new GLAccount
            {
                Company = new Company { CompanyID = vm.CompanyID },
                GLAccountID = vm.GLAccountID,
                Description = vm.Description,
                GLAccountNo = vm.GLAccountNo,
                IsActive = vm.IsActive,
                RowVersion = vm.RowVersion
            };
        }

        public static GLAccountViewModel ToViewModel(this GLAccount m)
        {
            var vm = new GLAccountViewModel();
            using (vm.DeferUpdate())
            {
                // A model without a Company leaves CompanyID at its default of 0.
                if (m.Company != null)
                    vm.CompanyID = m.Company.CompanyID;
                vm.GLAccountID = m.GLAccountID;
                vm.Description = m.Description;
                vm.GLAccountNo = m.GLAccountNo;
                vm.IsActive = m.IsActive;
                vm.RowVersion = m.RowVersion;
                return vm;
            }
        }

        /// <summary>
        /// The owning GL code is always converted with PointDown false, which breaks the
        /// code-scenario cycle. Entry rules are converted only when PointDown is true, and then
        /// with false, so that each rule does not rebuild its scenario's rules.
        /// </summary>
        public static GLCodeScenario ToModel(this GLCodeScenarioViewModel vm, bool PointDown = true)
        {
            var model = new GLCodeScenario
            {
                DoNotProcess = vm.DoNotProcess,
                GLCodeScenarioID = vm.GLCodeScenarioID,
                GLScenario = vm.GLScenario.ToModel(),
                RowVersion = vm.RowVersion
            };

            // vm.GLCode must be set, because its fields are read here. A scenario built by
            // ToViewModel alone gets this reference only once the code conversion assigns it.
            model.GLCode = vm.GLCode.ToModel(false);
            if (PointDown)
            {
                model.GLEntryRules = new ModelCollection<GLEntryRule>(vm.GLEntryRules.Select(o => o.ToModel(false)));
                foreach (GLEntryRule er in model.GLEntryRules)
                {
                    er.GLCodeScenario = model;
                }
            }
            return model;
        }

        public static GLCodeScenarioViewModel ToViewModel(this GLCodeScenario m)
        {
            var vm = new GLCodeScenarioViewModel();
            using (vm.DeferUpdate())
            {
                vm.DoNotProcess = m.DoNotProcess;
                vm.GLCodeScenarioID = m.GLCodeScenarioID;
                // GLCode is not set here; the GL code conversion assigns it afterwards, just as it
                // sets each rule's GLCodeScenario.
                vm.GLEntryRules = new DeepObservableCollection<GLEntryRuleViewModel>(m.GLEntryRules.Select(o => o.ToViewModel()));
                vm.GLScenario = m.GLScenario.ToViewModel();
                vm.RowVersion = m.RowVersion;
                return vm;
            }
        }

        /// <summary>
        /// PointDown is passed on to the scenario, so true would make the scenario convert its
        /// rules again; the scenario conversion itself always calls this with false.
        /// vm.GLCodeScenario and both accounts must be set, because their fields are read.
        /// </summary>
        public static GLEntryRule ToModel(this GLEntryRuleViewModel vm, bool PointDown = true)
        {
            return new GLEntryRule
            {
                CreditGLAccount = vm.CreditGLAccount.ToModel(),
                DebitGLAccount = vm.DebitGLAccount.ToModel(),
                GLEntryRuleID = vm.GLEntryRuleID,
                NaturalLanguageCondition = vm.NaturalLanguageCondition,
                SQLCondition = vm.SQLCondition,
                RowVersion = vm.RowVersion,
                GLCodeScenario = vm.GLCodeScenario.ToModel(PointDown)
            };
        }

        /// <summary>
        /// The rule's GLCodeScenario is left null; the parent conversion sets it.
        /// </summary>
        public static GLEntryRuleViewModel ToViewModel(this GLEntryRule m)
        {
            var vm = new GLEntryRuleViewModel();
            using (vm.DeferUpdate())
            {
                vm.CreditGLAccount = m.CreditGLAccount.ToViewModel();
                vm.DebitGLAccount = m.DebitGLAccount.ToViewModel();
                vm.GLEntryRuleID = m.GLEntryRuleID;
                vm.NaturalLanguageCondition = m.NaturalLanguageCondition;
                vm.SQLCondition = m.SQLCondition;
                vm.RowVersion = m.RowVersion;
                return vm;
            }
        }

        public static GLScenario ToModel(this GLScenarioViewModel vm)
        {
            return new GLScenario 
            { 
                IsChargeRelated = vm.IsChargeRelated,
                IsDepositRelated = vm.IsDepositRelated,
                GLScenarioID = vm.GLScenarioID,
                Scenario = vm.Scenario
            };
        }

        public static GLScenarioViewModel ToViewModel(this GLScenario m)
        {
            var vm = new GLScenarioViewModel();
            using (vm.DeferUpdate())
            {
                vm.Scenario = m.Scenario;
                vm.IsChargeRelated = m.IsChargeRelated;
                vm.IsDepositRelated = m.IsDepositRelated;
                vm.GLScenarioID = m.GLScenarioID;
                return vm;
            }
        }
    }
}
