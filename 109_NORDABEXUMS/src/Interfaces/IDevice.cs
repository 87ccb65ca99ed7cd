using System.Data;
using System.ServiceModel;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Interfaces
{
    ///<summary>
    ///Handles the Device Management Screen Functionality
    ///</summary>
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [ExceptionMarshallingBehavior]
    [WcfServicePath("device")]
    public interface IDevice
    {
        #region Create

        ///<summary>
        ///Create Meter Note
        ///</summary>
        [OperationContract]
        void CreateMeterNotes(string xmlMeterNotes);

        ///<summary>
        ///Create Meter UDC
        ///</summary>
        [OperationContract]
        void AssociateMeterUDC(string xmlMeterUDC);

        ///<summary>
        ///Associate Meter Reading
        ///</summary>
        [OperationContract]
        int AssociateMeterRead(string xmlMeterRead);

        ///<summary>
        ///Associates BackFlow Result
        ///</summary>
        [OperationContract]
        void AssociateBackFlowTestResults(string xmlBackFlowTestResults);

        ///<summary>
        ///Adds a Sub Meter
        ///</summary>
        [OperationContract]
        void SubMeterInfo(string xmlSubMeter);

        #endregion

        #region Update

        ///<summary>
        ///Change the location of meter
        ///</summary>
        [OperationContract]
        bool MeterChangeOut(string xmlMeterChangeOut);

        ///<summary>
        ///Edit Meter Note
        ///</summary>
        [OperationContract]
        void EditMeterTestNotes(string xmlMeterNotes);

        ///<summary>
        ///Edit Meter UDC
        ///</summary>
        [OperationContract]
        void EditAssocMeterUDC(string xmlMeterUDC);

        ///<summary>
        ///Edit Meter Reading
        ///</summary>
        [OperationContract]
        void EditMeterReading(string xmlMeterRead);

        #endregion

        #region List

        ///<summary>
        ///Gets the Meter Mandatory UDC's for Current Installations
        ///</summary>
        [OperationContract]
        DataTable ListMeterMandatoryUDC(int companyID);

        ///<summary>
        ///Gets the BackFlow Type and BackFlow Test Date for Current Installations
        ///</summary>
        [OperationContract]
        DataTable ListBackFlowTest(int backFlowID);

        #endregion

        #region Delete

        ///<summary>
        ///Deletes Meter Test Note
        ///</summary>
        [OperationContract]
        void DeleteMeterTest(string xmlDelMeterTest);
        ///<summary>
        ///Deletes BackFlow Test Note
        ///</summary>
        [OperationContract]
        void DeleteBackFlowTest(string xmlDelBackFlowTest);
        ///<summary>
        ///Deletes Meter Note
        ///</summary>
        [OperationContract]
        void DeleteMeterNote(string xmlDelMeterNote);

        ///<summary>
        ///Deletes Meter UDC
        ///</summary>
        [OperationContract]
        void DeleteMeterUDC(string xmlDelMeterUDC);
        #endregion

        #region Non-Transactional CRUD Operations
        /// <summary>
        /// Gets the backflow test result information for the specified backflow testing result ID.
        /// </summary>
        /// <param name="backflowTestingResultID">The backflow test result ID.</param>
        /// <returns>Backflow test result instance</returns>
        [OperationContract]
        BackflowTestResult FetchBackflowTestResult(int backflowTestingResultID);

        /// <summary>
        /// Persists the data for the specified backflow test result instance.
        /// </summary>
        /// <param name="backflowTestResult">The backflow test result data.</param>
        [OperationContract]
        void PersistBackflowTestResult(BackflowTestResult backflowTestResult);

        /// <summary>
        /// Persists the data for the specified inventory item testing result instance.
        /// </summary>
        /// <param name="inventoryItemTestResult">The testing result being manipulated</param>
        [OperationContract]
        void PersistTestResult(GenericTestResult inventoryItemTestResult);

        /// <summary>
        /// Deletes the generic inventory item test result matching the incoming one.
        /// </summary>
        /// <param name="testResult">The test result being deleted</param>
        [OperationContract]
        void DeleteTestResult(GenericTestResult testResult);
        #endregion
    }
}
