using System;
using System.Collections.Generic;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    //Needs to remain in sync with CreateGenericTestResultBOD on Service Bus
    public class ImportTestRecord
    {
        public DateTime TestDate { get; set; }
        public string SerialNo { get; set; }
        /// <summary>
        /// ItemTested and TestingGroups are created up front, so they are never null after
        /// construction.
        /// </summary>
        public InventoryItem ItemTested { get; set; } = new InventoryItem();
        public string TestResult { get; set; }
        public string Note { get; set; }

        //These must match columns in BatchUpload_GenericTestResults related columns
        //in the Import/Export menus.  Any custom fields must be in TestListing table
        //an any custom inventory codes must be set on InventoryItemCustomFields
        public List<TestingGroup> TestingGroups { get; set; } = new List<TestingGroup>();
    }

    //Needs to remain in sync with CreateGenericTestResultBOD on Service Bus
    public class TestingGroup
    {
        public string Group { get; set; }
        public string Field { get; set; }
        public string Value { get; set; }
    }
}
