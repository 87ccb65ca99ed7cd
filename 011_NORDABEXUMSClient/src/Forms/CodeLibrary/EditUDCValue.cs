/*
 * Edits one UDC value held in row 0 of the "UDCValue" table of the form's DataSet. The caller sets
 * IsDefaultEnabled, IsDefault, EditValue, UDCid and ParentGridDetail before FormLoad runs, because
 * FormLoad and the other methods read them. FormLoad copies the default flag onto the checkbox and
 * the row. IsValidData checks the entered text for duplicates in the parent's grid table. Save
 * either merges the DataSet into the parent form or sends it as XML to the code library service.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Common;
using NordabexFormMode = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    public partial class EditUDCValue : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
    {
        #region Constructor

        public EditUDCValue()
        {
            InitializeComponent();
        }

        #endregion
        
        #region Overridden Base Members

        public override void FormLoad()
        {
            try
            {
                base.FormLoad();
                base.SetDataBindings();             
                chkIsDefault.Enabled = this.IsDefaultEnabled;
                chkIsDefault.Checked = this.IsDefault;
                ((DataSet)DataSource).Tables["UDCValue"].Rows[0]["IsDefault"] = this.IsDefault;
            }
            catch(FacadeException exp)
            {
                MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch(Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        protected override bool Save()
        {
            try
            {
                // A parent in add mode (a code not saved yet) takes the row into its own data and
                // saves it later; otherwise the value goes straight to the server.
                if (FormParent.FormMode == NordabexFormMode.Add)
                {
                    FormParent.MergeInfo((DataSet)DataSource);
                    FormParent.Refresh();
                }
                else
                {
                    // Only a new value takes its UDCID from the UDCid property. An edited row
                    // keeps the UDCID it already has.
                    if (base.FormMode == NordabexFormMode.Add)
                    {
                        ((DataSet)DataSource).Tables["UDCValue"].Rows[0]["UDCID"] = intudcid;
                    }
                    // The column is added only when it is missing, because
                    // DataColumnCollection.Add throws DuplicateNameException for a name that is
                    // already there, for example when Save runs a second time on the same DataSet.
                    if (((DataSet)DataSource).Tables["UDCValue"].Columns.Contains("UserAltered") == false)
                    {
                        ((DataSet)DataSource).Tables["UDCValue"].Columns.Add("UserAltered", typeof(int));
                    }
                    ((DataSet)DataSource).Tables["UDCValue"].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;

                    // The whole DataSet is serialized, so the UserAltered column added above is
                    // part of the XML sent to EditUDCVal.
                    string strUDCValXml = ((DataSet)DataSource).GetXml();
                    NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICodeLibrary>(delegate(NORDABEX.UMS.Interfaces.ICodeLibrary objCodeLibrary)
                    {
                        objCodeLibrary.EditUDCVal(strUDCValXml);
                    });
                }
                return true;
            }
            catch (FacadeException exp)
            {
                // After this message, control falls through to the final return false, so a
                // service-side failure also leaves the dialog's save unsuccessful.
                MessageBox.Show(this, CustomMessage.Get(exp, eprValidate, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp, Enumerations.ErrorType.Save), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            return false;
        }

        public override bool IsValidData()
        {
            // Duplicates are only checked against the parent grid when the parent is in add mode,
            // the only mode that hands its grid over; otherwise validation always passes and
            // dtbUDCVal is never read.
            if (FormParent.FormMode == NordabexFormMode.Add)
            {
                DataRow[] drow = new DataRow[1];
                // Single quotes are doubled to escape the filter literal. For example, O'Neil
                // becomes 'O''Neil'. Only the entered text is trimmed; stored values are compared
                // as they are.
                drow = dtbUDCVal.Select("UDCVal = '" + ltgUDCVal.TextBoxText.Trim().Replace("'", "''") + "'");
                // When editing, the row being edited is already in the parent table, so a match
                // counts as a duplicate only if it is another row (another UDCValID). A new value
                // must match nothing.
                if (EditValue == true)
                {
                    // Equals compares the boxed IDs by value. A match that carries this row's own
                    // UDCValID is the row being edited, so it is ignored.
                    if (Array.Exists(drow, r => !r["UDCValID"].Equals(((DataSet)DataSource).Tables["UDCValue"].Rows[0]["UDCValID"])))
                    {
                        SetError(ltgUDCVal, Globalization.GetMessage(((int)Enumerations.ClientExceptionName.MSG_UNIQUE_UDCVALUES).ToString()));
                        return false;
                    }
                    else
                    {
                        base.ClearError(ltgUDCVal);
                        return true;
                    }
                }
                else
                {
                    // A new value has no ID to exclude, so any match at all is a duplicate.
                    if (drow.Length > 0)
                    {
                        SetError(ltgUDCVal, Globalization.GetMessage(((int)Enumerations.ClientExceptionName.MSG_UNIQUE_UDCVALUES).ToString()));
                        return false;
                    }
                    else
                    {
                        base.ClearError(ltgUDCVal);
                        return true;
                    }
                }
            }
            else
                return true;
        }
        #endregion
    }
}
