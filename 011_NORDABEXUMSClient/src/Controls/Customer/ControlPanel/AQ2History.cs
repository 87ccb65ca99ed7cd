using System;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    /// <summary>
    /// One row of a customer's document imaging (AQ2) history, the scanned cheques the history tab
    /// lists with links to their front and rear images. The grid maps its columns by these names.
    /// </summary>
    public class AQ2History
    {
        public string DocumentType { get; set; }
        public decimal AmountDisplay { get; set; }
        public string FrontImage { get; set; }
        public string RearImage { get; set; }
        public string CheckNumber { get; set; }
        public string BatchNumber { get; set; }
        public string TranNumber { get; set; }
        public string ItemStatus { get; set; }
        public DateTime StartDate { get; set; }
        public string JobName { get; set; }
        public string ProcessedBy { get; set; }
    }
}
