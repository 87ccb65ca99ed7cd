/*
 * Builds the notice and letter menu commands and exports the class through MEF under the
 * IUmsCommandManager contract, so a composition container can find it with the other command
 * managers. The constructor creates one report command per notice type, binds each to a
 * ReportTypeEnum value and a UMSActivity, and stores it in a readonly field. Each public property
 * returns that same instance as an ICommand, tagged with a MenuItemEntryType value.
 */
using NORDABEX.UMS.Client.Common.Commands;
using NORDABEX.UMS.Client.Forms.Reports;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Shared.Models.UI;
using System.ComponentModel.Composition;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Commands.Managers
{
    /// <summary>
    /// Export registers this type with MEF as an IUmsCommandManager; without it a MEF container
    /// would not discover these commands.
    /// </summary>
    [Export(typeof(IUmsCommandManager))]
    public class NoticeReportCommandManager : CommandManagerBase
    {
        /// <summary>
        /// Each field's generic argument is the report model class the command is built for. The
        /// fields are readonly and set only in the constructor, so every property returns one fixed
        /// instance for the life of the manager.
        /// </summary>
        private readonly ReportFormMenuDelegateCommand<CollectionNotice> _CollectionNoticeCommand;
        private readonly ReportFormMenuDelegateCommand<LienNotice> _LienNoticeCommand;
        private readonly ReportFormMenuDelegateCommand<PenaltyNotice> _PenaltyNoticeCommand;
        /// <summary>
        /// The return-check command is typed on NSFNotice, built with ReportTypeEnum.ReturnCheck
        /// and exposed as ReturnCheckNoticeCommand. Searching for one of these names will not find
        /// the others.
        /// </summary>
        private readonly ReportFormMenuDelegateCommand<NSFNotice> _ReturnCheckNoticeCommand;
        private readonly ReportFormMenuDelegateCommand<ShutoffNotice> _ShutOffNoticeCommand;
        private readonly ReportFormMenuDelegateCommand<PaymentArrangement> _PaymentArrangementNoticeCommand;
        private readonly ReportFormMenuDelegateCommand<InterestNotice> _InterestNoticeCommand;
        private readonly ReportFormMenuDelegateCommand<LienReleaseNotice> _LienReleaseNoticeCommand;

        private readonly ReportFormMenuDelegateCommand<YearlyWaterBudgetLetter> _YearlyWaterBudgetLetterCommand;
        
        /// <summary>
        /// The attribute carries the MenuItemEntryType value for this command, and that value need
        /// not match the property name. PaymentArrangementNotice and LienReleaseNotice below have
        /// no Report suffix.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.CollectionNoticeReport)]
        public ICommand CollectionNoticeCommand
        {
            get { return _CollectionNoticeCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.LienNoticeReport)]
        public ICommand LienNoticeCommand
        {
            get { return _LienNoticeCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.PenaltyNoticeReport)]
        public ICommand PenaltyNoticeCommand
        {
            get { return _PenaltyNoticeCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.ReturnCheckNoticeReport)]
        public ICommand ReturnCheckNoticeCommand
        {
            get { return _ReturnCheckNoticeCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.ShutOffNoticeReport)]
        public ICommand ShutOffNoticeCommand
        {
            get { return _ShutOffNoticeCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.PaymentArrangementNotice)]
        public ICommand PaymentArrangementNoticeCommand
        {
            get { return _PaymentArrangementNoticeCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.InterestNoticeReport)]
        public ICommand InterestNoticeCommand
        {
            get { return _InterestNoticeCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.LienReleaseNotice)]
        public ICommand LienReleaseNoticeCommand
        {
            get { return _LienReleaseNoticeCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.YearlyWaterBudgetLetter)]
        public ICommand YearlyWaterBudgetLetterCommand
        {
            get { return _YearlyWaterBudgetLetterCommand; }
        }

        /// <summary>
        /// Each command's report type and activity are fixed here. Six of the nine use
        /// Notices_Shutoffs, and the other three each use a different activity.
        /// </summary>
        public NoticeReportCommandManager()
        {
            _CollectionNoticeCommand = new ReportFormMenuDelegateCommand<CollectionNotice>(ReportTypeEnum.CollectionNotice, UMSActivity.Notices_Shutoffs);
            _LienNoticeCommand = new ReportFormMenuDelegateCommand<LienNotice>(ReportTypeEnum.LienNotice, UMSActivity.Notices_Shutoffs);
            _PenaltyNoticeCommand = new ReportFormMenuDelegateCommand<PenaltyNotice>(ReportTypeEnum.PenaltyNotice, UMSActivity.Notices_Shutoffs);
            // Unlike the neighbouring notices, this command is bound to the SYSTEM_OPTIONS
            // activity rather than Notices_Shutoffs.
            _ReturnCheckNoticeCommand = new ReportFormMenuDelegateCommand<NSFNotice>(ReportTypeEnum.ReturnCheck, UMSActivity.SYSTEM_OPTIONS);
            _ShutOffNoticeCommand = new ReportFormMenuDelegateCommand<ShutoffNotice>(ReportTypeEnum.ShutOffNotice, UMSActivity.Notices_Shutoffs);
            _PaymentArrangementNoticeCommand = new ReportFormMenuDelegateCommand<PaymentArrangement>(ReportTypeEnum.PaymentArrangement, UMSActivity.Notices_Shutoffs);
            _InterestNoticeCommand = new ReportFormMenuDelegateCommand<InterestNotice>(ReportTypeEnum.InterestNotice, UMSActivity.Notices_Shutoffs);
            // Lien release uses NEW_NOTICES, so changing the lien notice's activity above leaves
            // this command unchanged.
            _LienReleaseNoticeCommand = new ReportFormMenuDelegateCommand<LienReleaseNotice>(ReportTypeEnum.LienReleaseNotice, UMSActivity.NEW_NOTICES);
            // The yearly water budget letter has an activity of its own,
            // YEARLY_WATER_BUDGET_LETTER.
            _YearlyWaterBudgetLetterCommand = new ReportFormMenuDelegateCommand<YearlyWaterBudgetLetter>(ReportTypeEnum.YearlyWaterBudgetLetter, UMSActivity.YEARLY_WATER_BUDGET_LETTER);
        }
    }
}
