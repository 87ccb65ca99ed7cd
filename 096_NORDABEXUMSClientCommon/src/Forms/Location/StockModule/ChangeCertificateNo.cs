/*
 * Edit form that shows a stock certificate's current number read-only and sends a new number to
 * the ILocation remote service. The constructor stores the certificate ID and the old number, and
 * PreLoadData puts the old number on screen. Save checks the new text, makes the remote call with
 * the current user's ID and reports any failure in a message box.
 */
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;

namespace NORDABEX.UMS.Client.Common.Forms.Location.StockModule
{
    /// <summary>
    /// Change Stock Certificate No.
    /// </summary>
    public partial class ChangeCertificateNo : NordabexBaseEditForm
    {
        private readonly int StockCertificateID;
        private readonly string OldCertificateNo;

        public ChangeCertificateNo(int stockCertificateID, string certificateNo)
        {
            StockCertificateID = stockCertificateID;
            OldCertificateNo = certificateNo;
            InitializeComponent();
        }

   
        public override bool PreLoadData()
        {
            ltgOldCertificateNo.TextBoxText = OldCertificateNo;
            return base.PreLoadData();
        }

        protected override bool Save()
        {
            try
            {
                // Only an exact empty string is rejected here. The designer limits the new number
                // to 25 characters.
                if (ltgNewCertificateNo.TextBoxText == "")
                {
                    this.SetError(this.ltgNewCertificateNo,
                        Globalization.GetMessage(
                            ((int)ClientExceptionName.ENTER_THE_NEW_CERTIFICATE_NO).ToString()));
                    return false;
                }
                RemoteObjects.Invoke<ILocation>(r => r.ChangeStockCertificateNo(StockCertificateID,
                    ltgNewCertificateNo.TextBoxText, AccessManager.UserIDNo));
                return true;
            }
            catch (FacadeException fex)
            {
                // Service errors show their own message, and any other exception is shown through
                // CustomMessage.Get. Both return false, so the save counts as failed.
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (System.Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

    }

}
