/*
 * Binds the embedded layout CommunicationPreferencesCountCrossTab.rpt to a typed ReportClass and
 * exposes its sections by position through expression-bodied properties. The base class holds the
 * loaded report. The overrides here only name the resource, and their setters drop any assigned
 * value.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace NORDABEX.UMS.Client.Reports
{
    /// <summary>
    /// Defines no parameter accessors, only section accessors at indices 0 to 4, so the .rpt must
    /// keep at least five sections in this order for each property to return the intended one.
    /// </summary>
    public class CommunicationPreferencesCountCrossTab : ReportClass
    {
        /// <summary>
        /// Does no setup. All state belongs to the ReportClass base.
        /// </summary>
        public CommunicationPreferencesCountCrossTab()
        {
        }

        /// <summary>
        /// Short name of the embedded .rpt. Assignments are ignored by the empty setter.
        /// </summary>
        public override string ResourceName
        {
            get => "CommunicationPreferencesCountCrossTab.rpt";
            set { }
        }

        public override bool NewGenerator
        {
            // Fixed at true. The empty setter keeps it from being changed.
            get => true;
            set { }
        }

        public override string FullResourceName
        {
            // Namespace plus file name. It must match the embedded resource's manifest name, so
            // moving the class to another namespace or renaming the file requires updating this
            // string too.
            get => "NORDABEX.UMS.Client.Reports.CommunicationPreferencesCountCrossTab.rpt";
            set { }
        }

        /// <summary>
        /// Report Name : Report Header
        /// Group Name  : (None)
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection2 => ReportDefinition.Sections[0];

        /// <summary>
        /// Report Name : (Title)
        /// Group Name  : (None)
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Section TSection1 => ReportDefinition.Sections[1];

        /// <summary>
        /// Report Name : Details
        /// Group Name  : (None)
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Section DetailSection1 => ReportDefinition.Sections[2];

        /// <summary>
        /// Report Name : (Footer)
        /// Group Name  : (None)
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Section TSection6 => ReportDefinition.Sections[3];

        /// <summary>
        /// Report Name : Report Footer
        /// Group Name  : (None)
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Section TSection2 => ReportDefinition.Sections[4];
    }
}
