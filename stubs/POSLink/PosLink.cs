// Stand-in for POSLink (PAX card terminals): the link, its communication and log settings, the
// manage and payment requests, the payment response and the transaction result that
// SolteraPaxViewModel calls. No terminal is attached here, so every transaction comes back as an
// error, no payment response is ever filled, and the request codes it parses are all 0.
namespace POSLink
{
    public enum ProcessTransResultCode
    {
        OK,
        ERROR
    }

    public class ProcessTransResult
    {
        public ProcessTransResultCode Code { get; set; }
        public string Msg { get; set; }
    }

    public class CommSetting
    {
        public string CommType { get; set; }
        public string DestIP { get; set; }
        public string DestPort { get; set; }
        public string TimeOut { get; set; }
    }

    public class LogManagement
    {
        public string LogFilePath { get; set; }
    }

    public class ManageRequest
    {
        public int TransType { get; set; }
        public string Title { get; set; }
        public string ItemData { get; set; }
        public string TotalLine { get; set; }

        public int ParseTransType(string transType)
        {
            return 0;
        }
    }

    public class PaymentRequest
    {
        public int TransType { get; set; }
        public int TenderType { get; set; }
        public string Amount { get; set; }
        public string InvNum { get; set; }
        public string PONum { get; set; }
        public string ECRRefNum { get; set; }
        public string ExtData { get; set; }

        public int ParseTransType(string transType)
        {
            return 0;
        }

        public int ParseTenderType(string tenderType)
        {
            return 0;
        }
    }

    public class PaymentResponse
    {
        public string ResultCode { get; set; }
        public string ResultTxt { get; set; }
        public string Message { get; set; }
        public string AuthCode { get; set; }
        public string HostCode { get; set; }
        public string CardType { get; set; }
        public string BogusAccountNum { get; set; }
        public string ApprovedAmount { get; set; }
    }

    public class PosLink
    {
        public CommSetting CommSetting { get; set; }
        public LogManagement LogManageMent { get; set; }
        public ManageRequest ManageRequest { get; set; }
        public PaymentRequest PaymentRequest { get; set; }
        public PaymentResponse PaymentResponse { get; private set; }

        public ProcessTransResult ProcessTrans()
        {
            string destination = CommSetting == null ? "the terminal" : CommSetting.DestIP + ":" + CommSetting.DestPort;
            return new ProcessTransResult { Code = ProcessTransResultCode.ERROR, Msg = "No terminal answered at " + destination + "." };
        }

        public void CancelTrans()
        {
        }

        /// <summary>-1: the terminal reported no status.</summary>
        public int GetReportedStatus()
        {
            return -1;
        }
    }
}
