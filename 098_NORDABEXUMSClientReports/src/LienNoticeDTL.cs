/*
 * Wraps a Crystal Reports definition that is embedded as a resource, and pairs it with a component
 * that lets a report source cache and recreate it. LienNoticeDTL tells the report engine which
 * embedded .rpt to load. It then exposes that definition's sections and three parameter fields as
 * named properties, each of which simply indexes into ReportDefinition.Sections or
 * DataDefinition.ParameterFields. CachedLienNoticeDTL implements ICachedReport: a report source
 * asks it whether caching is allowed and for how long, and calls CreateReport to build a fresh
 * LienNoticeDTL whenever it needs one. Every accessor depends on the layout saved in the .rpt
 * file, not on anything these classes store.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace NORDABEX.UMS.Client.Reports
{
  /// <summary>
  /// Holds no state of its own; the base ReportClass loads and owns the report document, and every
  /// property below reads from it again on each call.
  /// </summary>
  public class LienNoticeDTL : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// Nothing is initialised here; the definition is found through the overridden name
        /// properties below rather than through constructor arguments.
        /// </summary>
        public LienNoticeDTL()
        {
        }

        /// <summary>
        /// Short name of the embedded report file; the setter discards any value, so assignment
        /// cannot point this class at another .rpt.
        /// </summary>
        public override string ResourceName
        {
            get { return "LienNoticeDTL.rpt"; }
            set { /* Do nothing. */ }
        }

        /// <summary>
        /// Fixed to true; like the other overrides here, it ignores assignment, so the value cannot
        /// change at run time.
        /// </summary>
        public override bool NewGenerator
        {
            get { return true ; }
            set { /* Do Nothing. */ }
        }

        /// <summary>
        /// Namespace-qualified resource name; it must match the manifest name under which the .rpt
        /// is embedded in the assembly, so moving the file or changing its namespace without
        /// updating this string leaves the definition unloadable.
        /// </summary>
        public override string FullResourceName
        {
            get { return "NORDABEX.UMS.Client.Reports.LienNoticeDTL.rpt"; }
            set { /* Do Nothing. */ }
        }

        /// <summary>
        /// Each section accessor returns the section at a fixed position in
        /// ReportDefinition.Sections, and the number in its name has nothing to do with that
        /// position: PageHeaderSection21 is index 1 and PageHeaderSection20 is index 2. The two
        /// attributes keep these properties out of the designer's property grid and out of
        /// serialized designer code.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section TSection3
        {
            get
            {
                // Index 0 is the first section of the definition. The indices are literals, so if
                // sections are added, removed or reordered in the .rpt, every accessor after the
                // change returns a different section, or fails once its index passes the end of
                // the collection.
                return ReportDefinition.Sections[0];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection21
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection20
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection6
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection18
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection5
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection4
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection3
        {
            get
            {
                return ReportDefinition.Sections[7];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection2
        {
            get
            {
                return ReportDefinition.Sections[8];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection7
        {
            get
            {
                return ReportDefinition.Sections[9];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection15
        {
            get
            {
                return ReportDefinition.Sections[10];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection1
        {
            get
            {
                return ReportDefinition.Sections[11];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section TSection1
        {
            get
            {
                // TSection1 sits at index 12, between PageHeaderSection1 and PageHeaderSection17,
                // so its position cannot be guessed from its name either.
                return ReportDefinition.Sections[12];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection17
        {
            get
            {
                return ReportDefinition.Sections[13];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection10
        {
            get
            {
                return ReportDefinition.Sections[14];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection16
        {
            get
            {
                return ReportDefinition.Sections[15];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection9
        {
            get
            {
                return ReportDefinition.Sections[16];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection8
        {
            get
            {
                return ReportDefinition.Sections[17];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection11
        {
            get
            {
                return ReportDefinition.Sections[18];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection14
        {
            get
            {
                return ReportDefinition.Sections[19];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection13
        {
            get
            {
                return ReportDefinition.Sections[20];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection12
        {
            get
            {
                return ReportDefinition.Sections[21];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection1
        {
            get
            {
                // The detail section is at index 22, after indices 0 to 21, all of which are named
                // as T sections or page header sections.
                return ReportDefinition.Sections[22];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection1
        {
            get
            {
                // The report footer comes before the page footer in this collection (23, then 24).
                // Index 24 is the highest one read, so the definition must hold at least 25
                // sections.
                return ReportDefinition.Sections[23];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageFooterSection1
        {
            get
            {
                return ReportDefinition.Sections[24];
            }
        }

        /// <summary>
        /// Parameter accessors work like the section ones but over DataDefinition.ParameterFields;
        /// they return the field objects themselves, not the values currently set on them.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmDisconnectDate
        {
            get
            {
                // Position 0 must hold the parameter this property is named for; reordering
                // parameters in the .rpt would make it hand back a different one with no error.
                return DataDefinition.ParameterFields[0];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmWriteOff
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_prmPosted
        {
            get
            {
                // Index 2 is the highest parameter position used, so the report must declare at
                // least three parameter fields for all three accessors to work.
                return DataDefinition.ParameterFields[2];
            }
        }
    }

    /// <summary>
    /// Holds no data: each property answers with a constant, and every report it hands out is a new
    /// LienNoticeDTL.
    /// </summary>
    [global::System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedLienNoticeDTL : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedLienNoticeDTL()
        {
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                // Always true, so the report source may keep and reuse documents built by
                // CreateReport; the empty setter drops any attempt to turn caching off.
                return true;
            }
            set
            {}
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                // Reports from this component never share database logon information, and the
                // empty setter keeps that fixed.
                return false;
            }
            set
            {}
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                // Uses the library's default timeout constant rather than a value of its own.
                // Assignment is ignored, so the timeout can only be changed by changing this
                // getter.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {}
        }

        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // A new report object is built on every call; this class reuses nothing between calls,
            // so any reuse comes from the caller's cache.
            LienNoticeDTL rpt = new LienNoticeDTL();
            // Copies this component's Site so the new report sits in the same container; without
            // this line the report's Site would stay unset even when the component is hosted.
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// The request argument is never read, so every request gets the same null answer.
        /// </summary>
        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            // The default cache key is produced by the ReportSource object
            // If the schema and data of the report are fixed then returning null is fine.
            return null;
        }
    }
}
