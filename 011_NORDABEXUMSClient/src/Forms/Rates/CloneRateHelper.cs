/*
 * Prepares rate rows for copying onto another rate by overwriting their identifier, audit and
 * version columns in place, using a column list chosen by the table's name. ClearCoreIDs applies
 * that reset with rate id 0, which leaves RateID as DBNull. The demographic clone methods fetch a
 * source rate's data through RemoteObjects, pick tables by fixed index, reset them to the target
 * rate, then send each row separately as XML to CreateRateDemographic. CloneServiceDependentTiers
 * touches no identifiers and only sets Mode on every row. Every method changes the DataTable or
 * DataSet it works on rather than a copy.
 */
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq; 

namespace NORDABEX.UMS.Client.Forms.Rates
{
    public static class CloneRateHelper
    {
        /// <summary>
        /// Clear the core identifiers of every table in <paramref name="dataSet"/>.
        /// </summary>
        /// <param name="dataSet">A data set.</param>
        public static void ClearCoreIDs(DataSet dataSet)
        {
            if (dataSet == null)
            {
                throw new ArgumentNullException(nameof(dataSet));
            }

            // Each table is reset by its own name; a table whose name matches no case in
            // ReinitializeCoreIDs is left unchanged.
            foreach (DataTable dataTable in dataSet.Tables)
            {
                ClearCoreIDs(dataTable);
            }
        }

        /// <summary>
        /// Clear the core identifiers of <paramref name="dataTable"/>.
        /// </summary>
        /// <param name="dataTable">A data table.</param>
        public static void ClearCoreIDs(DataTable dataTable)
        {
            // Passing 0 as the rate id makes every RateID column DBNull instead of pointing at a
            // target rate.
            ReinitializeCoreIDs(dataTable, 0);
        }

        /// <summary>
        /// Clone rate demographics of Occupancy Rate from <paramref name="cloneRateID"/> to <paramref name="rateID"/>.
        /// </summary>
        /// <param name="cloneRateID">A rate identifier.</param>
        /// <param name="rateID">A rate identifier.</param>
        /// <seealso cref="IRates.FetchOccupancyRate"/>
        public static void CloneOccupancyDemographics(int cloneRateID, int rateID)
        {
            // Only the table at index 1 of the fetched set is cloned; the table at index 0 is not
            // used here.
            DataSet dataSet = RemoteObjects.Invoke<IRates, DataSet>(objRates => objRates.FetchOccupancyRate(cloneRateID));

            // A missing set or one with fewer than two tables means there is nothing to clone, so
            // the method returns without error and without any remote call.
            if (dataSet == null || dataSet.Tables.Count < 2)
            {
                return;
            }

            CloneDemographicTable(dataSet.Tables[1], rateID);
        }

        /// <summary>
        /// Clone rate demographics of Occupancy Square-Footage Rate from <paramref name="cloneRateID"/> to <paramref name="rateID"/>.
        /// </summary>
        /// <param name="cloneRateID">A rate identifier.</param>
        /// <param name="rateID">A rate identifier.</param>
        /// <seealso cref="IRates.FetchOccupancySquareFootageRate"/>
        public static void CloneOccupancySquareFootageDemographics(int cloneRateID, int rateID)
        {
            DataSet dataSet = RemoteObjects.Invoke<IRates, DataSet>(objRate => objRate.FetchOccupancySquareFootageRate(cloneRateID, 0));
     
            // Three tables are required because indexes 1 and 2 are both cloned, each one reset
            // and sent on its own.
            if (dataSet == null || dataSet.Tables.Count < 3)
            {
                return;
            }

            DataTable dataTableOccupancy = dataSet.Tables[1];
            DataTable dataTableSquareFootage = dataSet.Tables[2];
            CloneDemographicTable(dataTableOccupancy, rateID);
            CloneDemographicTable(dataTableSquareFootage, rateID);
        }

        private static void CloneDemographicTable(DataTable dataTable, int rateID)
        {
            if (dataTable == null)
            {
                throw new ArgumentNullException(nameof(dataTable));
            }

            // Reset comes before the loop so that every row sent already carries the target rate
            // id and a zero RateDemographicID; if the table name matches none of the demographic
            // cases, rows go out unchanged.
            ReinitializeCoreIDs(dataTable, rateID);

            foreach (DataRow row in dataTable.Rows)
            {
                // Clone copies only the schema and table name, so each payload is a one-row table
                // with the same name and columns as the source.
                DataTable table = dataTable.Clone();
                table.Rows.Add(row.ItemArray);
                DataSet CloneDataSet = new DataSet();
                CloneDataSet.Tables.Add(table);
                // There is one remote call per row; if a later call throws, the exception leaves
                // this method and rows already sent are not undone here.
                RemoteObjects.Invoke<IRates>(objRate => objRate.CreateRateDemographic(CloneDataSet.GetXml()));
            }
        }

        /// <summary>
        /// Clone service dependent tiers of the <paramref name="dataTable"/> and set mode to new.
        /// </summary>
        /// <param name="dataTable">A data table.</param>
        /// <exception cref="ArgumentNullException"><paramref name="dataTable"/> is null.</exception>
        /// <exception cref="ArgumentException"><paramref name="dataTable"/> has no mode column.</exception>
        public static void CloneServiceDependentTiers(DataTable dataTable)
        {
            if (dataTable == null)
            {
                throw new ArgumentNullException(nameof(dataTable));
            }

            // The check runs before any row is touched, so a table without Mode is left entirely
            // unchanged.
            if (!dataTable.Columns.Contains("Mode"))
            {
                throw new ArgumentException("No mode column.");
            }

            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Identifier columns are not reset here; only the Mode value of each row changes.
                dataRow["Mode"] = 1;
            }
        }

        private static void ReinitializeCoreIDs(DataTable dataTable, int rateID)
        {
            if (dataTable == null)
            {
                throw new ArgumentNullException(nameof(dataTable));
            }

            // Maps column name to new value; it is filled once per table from the switch and then
            // written into every row.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            // A rate id of 0 or less becomes DBNull: ClearCoreIDs passes 0, so RateID ends up
            // null, while a clone to rate 42 writes 42.
            object rateIDParam = rateID > 0 ? (object)rateID : DBNull.Value;
            
            // Each column named in a case must exist in the table, or the row indexer below
            // throws; an unknown table name leaves the dictionary empty and the rows untouched.
            switch (dataTable.TableName)
            {
                case "tblRateDetail":
                case "tblRate":
                    parameters.Add("RateID", rateIDParam);
                    parameters.Add("Rate", DBNull.Value);
                    parameters.Add("RateCode", DBNull.Value);
                    // DateTime.Now is read once while the dictionary is built, so all rows of the
                    // table get the same timestamp.
                    parameters.Add("DateAltered", DateTime.Now);
                    // Version_No is set to an empty byte array, not to DBNull.
                    parameters.Add("Version_No", new byte[0]);
                    parameters.Add("UserAltered", AccessManager.UserIDNo);
                    break;

                case "tblRateContract":
                    parameters.Add("RateID", rateIDParam);
                    parameters.Add("DateAltered", DateTime.Now);
                    parameters.Add("Version_No", new byte[0]);
                    parameters.Add("UserAltered", AccessManager.UserIDNo);
                    break;

                case "tblRateUsage":
                    parameters.Add("RateID", rateIDParam);
                    parameters.Add("DateAltered", DateTime.Now);
                    parameters.Add("Version_No", new byte[0]);
                    break;

                case "tblRateAvg":
                    parameters.Add("RateID", rateIDParam);
                    parameters.Add("DateAltered", DateTime.Now);
                    parameters.Add("Version_No", new byte[0]);
                    break;

                case "tblRateSLIP":
                    // Tables with their own key column have it set to 0 as well; tblRate,
                    // tblRateDetail, tblRateContract, tblRateUsage and tblRateAvg keep their key
                    // values.
                    parameters.Add("RateSLIPID", 0);
                    parameters.Add("RateID", rateIDParam);
                    parameters.Add("DateAltered", DateTime.Now);
                    parameters.Add("Version_No", new byte[0]);
                    parameters.Add("UserAltered", AccessManager.UserIDNo);
                    break;

                case "tblRateTax":
                    parameters.Add("RateTaxID", 0);
                    parameters.Add("RateID", rateIDParam);
                    parameters.Add("DateAltered", DateTime.Now);
                    parameters.Add("Version_No", new byte[0]);
                    parameters.Add("UserAltered", AccessManager.UserIDNo);
                    break;

                case "tblRateTier":
                    parameters.Add("RateDetailID", 0);
                    parameters.Add("RateID", rateIDParam);
                    parameters.Add("DateAltered", DateTime.Now);
                    parameters.Add("Version_No", new byte[0]);
                    break;


                case "tblMFI":
                    parameters.Add("RateDetailID", 0);
                    parameters.Add("RateID", rateIDParam);
                    parameters.Add("DateAltered", DateTime.Now);
                    parameters.Add("Version_No", new byte[0]);
                    break;

                case "tblRateMininum":
                    parameters.Add("RateDetailID", 0);
                    parameters.Add("RateID", rateIDParam);
                    parameters.Add("DateAltered", DateTime.Now);
                    parameters.Add("Version_No", new byte[0]);
                    break;

                // For this table only Version_No is reset; RateID and the audit columns stay as
                // they were.
                case "tblProrateEstimation":
                    parameters.Add("Version_No", new byte[0]);
                    break;

                case "tblRateUsageFactor":
                    parameters.Add("RateUsageFactorID", 0);
                    parameters.Add("RateID", rateIDParam);
                    parameters.Add("Version_No", new byte[0]);
                    break;

                // tblRateFlat, tblRateBase and tblRatePhase get no RateID value, so their rows
                // keep the rate id they had.
                case "tblRateFlat":
                    parameters.Add("RateFlatID", 0);
                    parameters.Add("DateAltered", DateTime.Now);
                    parameters.Add("Version_No", new byte[0]);
                    break;

                case "tblRateBase":
                    parameters.Add("DateAltered", DateTime.Now);
                    parameters.Add("Version_No", new byte[0]);
                    break;

                case "tblRatePhase":
                    parameters.Add("RatePhaseID", 0);
                    parameters.Add("DateAltered", DateTime.Now);
                    parameters.Add("Version_No", new byte[0]);
                    break;

                case "tblRateSurcharge":
                    // Here RateID is always set to DBNull, whatever rateID was passed in.
                    parameters.Add("RateID", DBNull.Value);
                    parameters.Add("DateAltered", DateTime.Now);
                    parameters.Add("Version_No", new byte[0]);
                    break;

                // These four names share one column set; RateDemographic is also the table name
                // that the demographic multiplier grid binds to.
                case "RateDemographic":
                case "tblRateDemographic":
                case "tblRateDemographicOccupancy":
                case "tblRateDemographicSquareFoot":
                    parameters.Add("RateDemographicID", 0);
                    parameters.Add("RateID", rateIDParam);
                    parameters.Add("UserAltered", AccessManager.UserIDNo);
                    parameters.Add("Version_No", new byte[0]);
                    break;

                case "tblSurchargeService":
                case "SelectedConsService":
                    parameters.Add("SurchargeServiceID", 0);
                    parameters.Add("RateID", rateIDParam);
                    parameters.Add("DateAltered", DateTime.Now);
                    parameters.Add("Version_No", new byte[0]);
                    break;

                case "ServiceDependentTier":
                    parameters.Add("ServiceDependentRateTierID", 0);
                    parameters.Add("RateID", rateIDParam);
                    parameters.Add("DateAltered", DateTime.Now);
                    parameters.Add("Version_No", new byte[0]);
                    break;

                case "SeasonalRate":
                    parameters.Add("RateSeasonalID", 0);
                    parameters.Add("RateID", rateIDParam);
                    parameters.Add("DateAltered", DateTime.Now);
                    parameters.Add("Version_No", new byte[0]);
                    parameters.Add("UserAltered", AccessManager.UserIDNo);
                    break;

                case "tblRateUsageMeasurementType":
                    parameters.Add("RateID", rateIDParam);
                    parameters.Add("DateAltered", DateTime.Now);
                    parameters.Add("Version_No", new byte[0]);
                    break;
            }

            // Every value in the dictionary is written into every row, so a table of n rows with k
            // entries gets n times k assignments.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                foreach (KeyValuePair<string, object> parameter in parameters)
                {
                    dataRow[parameter.Key] = parameter.Value;
                }
            }
        }

        /// <summary>
        /// Clone the demographic multipliers of rate with identifier <paramref name="cloneRateID"/> to rate <paramref name="rateID"/>.
        /// </summary>
        /// <param name="cloneRateID">A rate identifier.</param>
        /// <param name="rateID">The rate identifier to paste to.</param>
        public static void CloneDemographicMultipliers(int cloneRateID, int rateID)
        {
            // This uses the same fetch that the multiplier tab uses to fill its grid; only the
            // table at index 0 is cloned.
            DataSet dataSet = RemoteObjects.Invoke<IRatesUtils, DataSet>(objRateUtil => objRateUtil.FetchRateDemographicMultiplier(cloneRateID));
            
            // A missing or empty set returns silently, so no demographic rows are created.
            if (dataSet == null || dataSet.Tables.Count < 1)
            {
                return;
            }

            CloneDemographicTable(dataSet.Tables[0], rateID);
        }
    }
}
