/*
 * Read-only view model over a TestResult model, exposing its ID and description for display, with
 * no setters or notifications of its own.
 */
using System;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Utility
{
    public class TestResultViewModel : ViewModelBase<TestResult>
    {
        #region Public properties

        public Int32 TestResultID
        {
            get { return Model.TestResultID; }
        }

        public string Description
        {
            get { return Model.Description; }
        }

        #endregion

        #region Constructor and Clone
        public TestResultViewModel(TestResult TestResult)
            : base(TestResult)
        {
        }
        #endregion
    }
}
