/*
 * Holds a Crystal Reports document together with the action, data, title, owner window and named
 * parameter values needed to display it, and passes them to a NordabexReportBaseForm. Show and
 * ShowDialog differ only in the flag given to the form's constructor, and both do nothing when no
 * document was supplied. ShowCore attaches a SetParameters handler before GenerateReport, so the
 * form can ask for parameter values while generating.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CrystalDecisions.Shared;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using DataSet = System.Data.DataSet;

namespace NORDABEX.UMS.Client.Forms
{
    using FWK = NORDABEX.UMS.FWK.UI;

    public class UMSReportInstance : FWK.IReportInstance
    {
        #region Fields

        private readonly ReportDocument ReportDocument;
        private readonly FWK.ControlEnumerations.ReportAction _ReportAction;
        private readonly DataSet _ReportData;
        private readonly DataTable _ReportName;
        private readonly DataSet _ReportFilterData;
        private readonly Dictionary<string, object> _DiscreteParameterValues;

        #endregion

        #region Props

        public FWK.ControlEnumerations.ReportAction ReportAction => _ReportAction;

        public DataSet ReportData => _ReportData;

        public DataTable ReportName => _ReportName;

        /// <summary>
        /// When no separate filter set was passed to the constructor, the report data itself serves
        /// as the filter data.
        /// </summary>
        public DataSet ReportFilterData => (_ReportFilterData == null) ? _ReportData : _ReportFilterData;

        /// <summary>
        /// Starts empty. Callers add values keyed by parameter name before showing, and they are
        /// read only when the form raises SetParameters.
        /// </summary>
        public IDictionary<string, object> DiscreteParameterValues => _DiscreteParameterValues;

        public string ReportTitle { get; set; }

        public IWin32Window PreviewOwnerForm { get; set; }

        #endregion

        #region Ctor

        public UMSReportInstance(ReportDocument ReportDocument, FWK.ControlEnumerations.ReportAction ReportAction, DataSet ReportData, DataTable ReportName, DataSet ReportFilterData)
        {
            this.ReportDocument = ReportDocument;
            _ReportAction = ReportAction;
            _ReportData = ReportData;
            _ReportName = ReportName;
            _ReportFilterData = ReportFilterData;
            _DiscreteParameterValues = new Dictionary<string, object>();
            // An empty default keeps the form caption from being set to null.
            ReportTitle = string.Empty;
        }

        #endregion

        #region Show dialog

        public void Show()
        {
            if (ReportDocument == null)
                return;

            FWK.NordabexReportBaseForm ReportForm = new FWK.NordabexReportBaseForm(false);
            ShowCore(ReportForm);
        }

        public void ShowDialog()
        {
            if (ReportDocument == null)
                return;

            FWK.NordabexReportBaseForm ReportForm = new FWK.NordabexReportBaseForm(true);
            ShowCore(ReportForm);
        }

        private void ShowCore(FWK.NordabexReportBaseForm ReportForm)
        {
            if (ReportDocument == null)
                return;

            ReportForm.PreviewOwnerForm = PreviewOwnerForm;
            ReportForm.Text = ReportTitle;
            // The query sits inside the handler, so it runs against the form's Report each time
            // SetParameters is raised. Keys with no matching field are skipped silently. Each
            // matched field has its current values cleared and replaced by one discrete value, so
            // {"Branch": 7} leaves Branch with the single value 7.
            ReportForm.SetParameters += () =>
            {
                var Parameters = (from p in DiscreteParameterValues
                                  let ParameterField = ReportForm.Report.ParameterFields.Find(p.Key, null)
                                  where ParameterField != null
                                  select new { ParameterField, p.Value });

                foreach (var Parameter in Parameters)
                {
                    Parameter.ParameterField.CurrentValues.Clear();
                    Parameter.ParameterField.CurrentValues.Add(new ParameterDiscreteValue { Value = Parameter.Value });
                }
            };

            ReportForm.GenerateReport(ReportAction, ReportData, ReportDocument, ReportFilterData);
        }

        #endregion
    }
}
