/*
 * Edits one daily temperature record: a date plus average, maximum and minimum values, each
 * entered with two decimal places. The base edit form drives the sequence: PreLoadData fetches the
 * existing record in EDIT mode, FormLoad builds an empty record when none was fetched and binds
 * the controls, IsValidData checks the entries, and Save stamps the user, company and date and
 * sends the data as XML. TempID must be set before PreLoadData runs, because it selects the record
 * to fetch.
 */
using System;
using System.Data;
using System.Windows.Forms;

using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using FormModeType = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;

namespace NORDABEX.UMS.Client.Forms.Company
{
    public class EditTemperature : NordabexBaseEditForm
    {
        #region Variables
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Key of the record to fetch in EDIT mode; it is read only by PreLoadData.
        /// </summary>
        private int intTempID;
        #endregion

        #region Properties
        private DataTable dtb = new DataTable();
        public DataTable data
        {
            get { return dtb; }
            set { dtb = value; }
        }

        public int TempID
        {
            get { return intTempID; }
            set { intTempID = value; }
        }
        #endregion

        #region Constructors

        public EditTemperature()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Disposes the designer's component container only on an explicit dispose, then lets the
        /// base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpDateTemp;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgAverageTemp;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgMaximumTemp;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgMinimumTemp;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpDate;

        

        /// <summary>
        /// Lays out the date picker and three decimal boxes inside one group box, with the
        /// OK/Cancel group placed below them.
        /// </summary>
        private void InitializeComponent()
        {
            #region Variable Declaration

            this.components = new System.ComponentModel.Container();
            this.grpDateTemp = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgMinimumTemp = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.ltgMaximumTemp = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.ltgAverageTemp = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.ldpDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpDateTemp.SuspendLayout();
            this.SuspendLayout();

            #endregion

            #region Native Setting

            //
            // ocgOKCancel
            //
            this.ocgOKCancel.Location = new System.Drawing.Point(5, 225);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 40;

            //
            // grpDateTemp
            //
            this.grpDateTemp.Controls.Add(this.ltgMinimumTemp);
            this.grpDateTemp.Controls.Add(this.ltgMaximumTemp);
            this.grpDateTemp.Controls.Add(this.ltgAverageTemp);
            this.grpDateTemp.Controls.Add(this.ldpDate);
            this.grpDateTemp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpDateTemp.Location = new System.Drawing.Point(10, 10);
            this.grpDateTemp.Name = "grpDateTemp";
            this.grpDateTemp.Size = new System.Drawing.Size(150, 206);
            this.grpDateTemp.TabIndex = 0;
            this.grpDateTemp.TabStop = false;
            this.grpDateTemp.Text = "Enter temperature";
            //
            // ltgMinimumTemp
            //
            this.ltgMinimumTemp.AllowNegative = true;
            this.ltgMinimumTemp.compareValidation = false;
            this.ltgMinimumTemp.ControlToCompare = null;
            this.ltgMinimumTemp.IsMandatory = true;
            this.ltgMinimumTemp.IsRequired = false;
            this.ltgMinimumTemp.LabelTabIndex = 0;
            this.ltgMinimumTemp.LabelText = "Minimum temp:";
            this.ltgMinimumTemp.LabelWidth = 82;
            this.ltgMinimumTemp.Location = new System.Drawing.Point(10, 155);
            this.ltgMinimumTemp.MaximumValue = new decimal(new int[] {
                                                                         -1,
                                                                         -1,
                                                                         -1,
                                                                         0});
            this.ltgMinimumTemp.MinimumValue = new decimal(new int[] {
                                                                         -1,
                                                                         -1,
                                                                         -1,
                                                                         -2147483648});
            this.ltgMinimumTemp.Name = "ltgMinimumTemp";
            this.ltgMinimumTemp.Precision = ((byte)(5));
            this.ltgMinimumTemp.Scale = ((byte)(2));
            this.ltgMinimumTemp.Size = new System.Drawing.Size(125, 36);
            this.ltgMinimumTemp.TabIndex = 3;
            this.ltgMinimumTemp.Tag = "ltgMinimumTemp";
            this.ltgMinimumTemp.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgMinimumTemp.TextBoxCausesValidation = true;
            this.ltgMinimumTemp.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgMinimumTemp.TextBoxEnabled = true;
            this.ltgMinimumTemp.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgMinimumTemp.TextBoxHeight = 20;
            this.ltgMinimumTemp.TextBoxMaxLength = 6;
            this.ltgMinimumTemp.TextBoxMultiline = false;
            this.ltgMinimumTemp.TextBoxPasswordChar = '\0';
            this.ltgMinimumTemp.TextBoxReadOnly = false;
            this.ltgMinimumTemp.TextBoxTabIndex = 2;
            this.ltgMinimumTemp.TextBoxText = "";
            this.ltgMinimumTemp.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgMinimumTemp.TextBoxWidth = 125;
            this.ltgMinimumTemp.ValueToCompare = null;
            //
            // ltgMaximumTemp
            //
            this.ltgMaximumTemp.AllowNegative = true;
            this.ltgMaximumTemp.compareValidation = false;
            this.ltgMaximumTemp.ControlToCompare = null;
            this.ltgMaximumTemp.IsMandatory = true;
            this.ltgMaximumTemp.IsRequired = false;
            this.ltgMaximumTemp.LabelTabIndex = 0;
            this.ltgMaximumTemp.LabelText = "Maximum temp:";
            this.ltgMaximumTemp.LabelWidth = 85;
            this.ltgMaximumTemp.Location = new System.Drawing.Point(10, 110);
            this.ltgMaximumTemp.MaximumValue = new decimal(new int[] {
                                                                         -1,
                                                                         -1,
                                                                         -1,
                                                                         0});
            this.ltgMaximumTemp.MinimumValue = new decimal(new int[] {
                                                                         -1,
                                                                         -1,
                                                                         -1,
                                                                         -2147483648});
            this.ltgMaximumTemp.Name = "ltgMaximumTemp";
            this.ltgMaximumTemp.Precision = ((byte)(5));
            this.ltgMaximumTemp.Scale = ((byte)(2));
            this.ltgMaximumTemp.Size = new System.Drawing.Size(125, 36);
            this.ltgMaximumTemp.TabIndex = 2;
            this.ltgMaximumTemp.Tag = "ltgMaximumTemp";
            this.ltgMaximumTemp.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgMaximumTemp.TextBoxCausesValidation = true;
            this.ltgMaximumTemp.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgMaximumTemp.TextBoxEnabled = true;
            this.ltgMaximumTemp.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgMaximumTemp.TextBoxHeight = 20;
            this.ltgMaximumTemp.TextBoxMaxLength = 6;
            this.ltgMaximumTemp.TextBoxMultiline = false;
            this.ltgMaximumTemp.TextBoxPasswordChar = '\0';
            this.ltgMaximumTemp.TextBoxReadOnly = false;
            this.ltgMaximumTemp.TextBoxTabIndex = 2;
            this.ltgMaximumTemp.TextBoxText = "";
            this.ltgMaximumTemp.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgMaximumTemp.TextBoxWidth = 125;
            this.ltgMaximumTemp.ValueToCompare = null;
            //
            // ltgAverageTemp
            //
            this.ltgAverageTemp.AllowNegative = true;
            this.ltgAverageTemp.compareValidation = false;
            this.ltgAverageTemp.ControlToCompare = null;
            this.ltgAverageTemp.IsMandatory = true;
            this.ltgAverageTemp.IsRequired = false;
            this.ltgAverageTemp.LabelTabIndex = 0;
            this.ltgAverageTemp.LabelText = "Average temp:";
            this.ltgAverageTemp.LabelWidth = 78;
            this.ltgAverageTemp.Location = new System.Drawing.Point(10, 65);
            this.ltgAverageTemp.MaximumValue = new decimal(new int[] {
                                                                         -1,
                                                                         -1,
                                                                         -1,
                                                                         0});
            this.ltgAverageTemp.MinimumValue = new decimal(new int[] {
                                                                         -1,
                                                                         -1,
                                                                         -1,
                                                                         -2147483648});
            this.ltgAverageTemp.Name = "ltgAverageTemp";
            this.ltgAverageTemp.Precision = ((byte)(5));
            this.ltgAverageTemp.Scale = ((byte)(2));
            this.ltgAverageTemp.Size = new System.Drawing.Size(125, 36);
            this.ltgAverageTemp.TabIndex = 1;
            this.ltgAverageTemp.Tag = "ltgAverageTemp";
            this.ltgAverageTemp.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgAverageTemp.TextBoxCausesValidation = true;
            this.ltgAverageTemp.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgAverageTemp.TextBoxEnabled = true;
            this.ltgAverageTemp.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgAverageTemp.TextBoxHeight = 20;
            this.ltgAverageTemp.TextBoxMaxLength = 6;
            this.ltgAverageTemp.TextBoxMultiline = false;
            this.ltgAverageTemp.TextBoxPasswordChar = '\0';
            this.ltgAverageTemp.TextBoxReadOnly = false;
            this.ltgAverageTemp.TextBoxTabIndex = 2;
            this.ltgAverageTemp.TextBoxText = "";
            this.ltgAverageTemp.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgAverageTemp.TextBoxWidth = 125;
            this.ltgAverageTemp.ValueToCompare = null;
            //
            // ldpDate
            //
            this.ldpDate.CompareWith = null;
            this.ldpDate.DatePickerCausesValidation = true;
            this.ldpDate.DatePickerEnabled = true;
            this.ldpDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpDate.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpDate.DatePickerValue = new System.DateTime(2006, 5, 12, 18, 9, 10, 949);
            this.ldpDate.DatePickerWidth = 125;
            this.ldpDate.IsMandatory = false;
            this.ldpDate.IsRequired = false;
            this.ldpDate.LabelText = "Date:";
            this.ldpDate.LabelWidth = 31;
            this.ldpDate.Location = new System.Drawing.Point(10, 20);
            this.ldpDate.Name = "ldpDate";
            this.ldpDate.Operator = ((NORDABEX.UMS.FWK.UI.ValidationCompareOperator)(216));
            this.ldpDate.ShowUpDown = false;
            this.ldpDate.Size = new System.Drawing.Size(125, 36);
            this.ldpDate.TabIndex = 0;
            this.ldpDate.Tag = "ldpDate";
            this.ldpDate.ValueToCompare = null;
            #endregion

            #region Form Setting
            //
            // EditTemperature
            //
            this.ldpDate.DatePickerValue = System.DateTime.Today;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(170, 255);
            this.Controls.Add(this.grpDateTemp);
            this.Name = "EditTemperature";
            this.Text = "Add Daily Temperature";
            this.Controls.SetChildIndex(this.grpDateTemp, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpDateTemp.ResumeLayout(false);
            this.ResumeLayout(false);
            #endregion
        }

        #endregion

        #region Implements NORDABEX.UMS.FWK.UI.NordabexBaseForm

        /// <summary>
        /// Invoked after form creation.
        /// </summary>
        public override void FormLoad()
        {
            try
            {
                // A null DataSource means PreLoadData fetched nothing, so the form is adding a
                // record; an empty record is built under the same table name that the EDIT path
                // uses.
                if (DataSource == null)
                {
                    // Indicates a new record being created, so build empty record.
                    BuildDataSource("DegreeDate");
                    DataMember = "DegreeDate";
                }
                // In ADD mode the boxes are blanked only after binding, so the controls start
                // empty and the date starts at today, whatever the binding put into them.
                SetDataBindings();
                if (FormMode == FormModeType.ADD)
                {
                    ltgAverageTemp.TextBoxText = "";
                    ltgMaximumTemp.TextBoxText = "";
                    ltgMinimumTemp.TextBoxText = "";
                    ldpDate.DatePickerValue = DateTime.Today;
                }
            }
            catch (FacadeException ex)
            {
                // Errors are shown rather than rethrown, so the form still opens after a load
                // failure.
                MessageBox.Show(this, ex.Message, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Invoked after modal form dialog has loaded, but before user can interact with it.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                // Nothing is fetched outside EDIT mode, which leaves DataSource null for FormLoad
                // to fill.
                if (this.FormMode == FormModeType.EDIT)
                {
                    DataTable dtbSchedule = RemoteObjects.Invoke<Interfaces.ICompanyUtils, DataTable>((objCompanyUtils) =>
                    {
                        return objCompanyUtils.FetchTemperatureDetails(intTempID);
                    });

                    // Renaming the table to "DegreeDate" keeps the fetched data under the same
                    // name that FormLoad uses as DataMember.
                    dtbSchedule.TableName = "DegreeDate";
                    DataSource = dtbSchedule;
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning false after showing the error tells the caller that loading failed.
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        #endregion
        #region Implementation of OK button click
        /// <summary>
        /// Save Data
        /// </summary>
        protected override bool Save()
        {
            try
            {
                // The three audit columns are added only when absent, so calling Save a second
                // time does not try to add a duplicate column.
                if (!((DataSet)DataSource).Tables[0].Columns.Contains("UserAltered"))
                {
                    ((DataSet)DataSource).Tables[0].Columns.Add("UserAltered");
                }

                if (!((DataSet)DataSource).Tables[0].Columns.Contains("CompanyID"))
                {
                    ((DataSet)DataSource).Tables[0].Columns.Add("CompanyID");
                }

                if (!((DataSet)DataSource).Tables[0].Columns.Contains("CurrentDate"))
                {
                    ((DataSet)DataSource).Tables[0].Columns.Add("CurrentDate");
                }

                // Only the first row is stamped. With no rows nothing is stamped, but the XML is
                // still built and sent.
                if (((DataSet)DataSource).Tables[0].Rows.Count != 0)
                {
                    ((DataSet)DataSource).Tables[0].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                    ((DataSet)DataSource).Tables[0].Rows[0]["CompanyID"] = NORDABEXInit.CompanyID;
                    ((DataSet)DataSource).Tables[0].Rows[0]["CurrentDate"] = this.ldpDate.DatePickerValue;
                }

                string strXML = ((DataSet)DataSource).GetXml();
                // ADD creates a record; any other mode is sent as an edit of an existing record.
                if (FormMode == FormModeType.ADD)
                {
                    RemoteObjects.Invoke<Interfaces.ICompany>((objCompany) =>
                     {
                         objCompany.CreateTemperature(strXML);
                     });                    
                }
                else
                {
                    RemoteObjects.Invoke<Interfaces.ICompany>((objCompany) =>
                     {
                         objCompany.EditTemperature(strXML);
                     });
                }

                return true;
            }
            catch (FacadeException ex)
            {
                // Server-side failures are passed through CustomMessage together with eprValidate
                // and this form, while all other failures are reported as data errors; either way,
                // false keeps the dialog open.
                MessageBox.Show(this, CustomMessage.Get(ex, eprValidate, this), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.DATA), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        #endregion

        public override bool IsValidData()
        {
            try
            {
                bool blnValid = true;
                // Each of the three values must lie between -20 and 95, bounds included. A value
                // outside that range is only a warning: if the user answers Yes, the values are
                // still checked further down. For example, a maximum of 100 triggers the prompt.
                if ((Convert.ToDecimal(ltgMaximumTemp.TextBoxText) < Convert.ToDecimal(-20))
                    || (Convert.ToDecimal(ltgMaximumTemp.TextBoxText) > Convert.ToDecimal(95))
                    || (Convert.ToDecimal(ltgAverageTemp.TextBoxText) < Convert.ToDecimal(-20))
                    || (Convert.ToDecimal(ltgAverageTemp.TextBoxText) > Convert.ToDecimal(95))
                    || (Convert.ToDecimal(ltgMinimumTemp.TextBoxText) < Convert.ToDecimal(-20))
                    || (Convert.ToDecimal(ltgMinimumTemp.TextBoxText) > Convert.ToDecimal(95)))
                {
                    if (MessageBox.Show(ltgMaximumTemp, Globalization.GetMessage(ClientExceptionName.Utilities_InvalidTemperatureRange), this.Text,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        blnValid = true;
                    }
                    else
                    {
                        // If the user answers No, all three boxes are flagged, because the message
                        // does not say which value is out of range.
                        SetError(ltgMaximumTemp, Globalization.GetMessage(ClientExceptionName.Utilities_CheckTemperature));
                        SetError(ltgAverageTemp, Globalization.GetMessage(ClientExceptionName.Utilities_CheckTemperature));
                        SetError(ltgMinimumTemp, Globalization.GetMessage(ClientExceptionName.Utilities_CheckTemperature));
                        blnValid = false;
                    }
                }
                // This check runs even after the user accepts an out-of-range warning. The minimum
                // must be strictly below the maximum, so a minimum of 10 with a maximum of 10
                // fails.
                if (Convert.ToDecimal(ltgMinimumTemp.TextBoxText) >= Convert.ToDecimal(ltgMaximumTemp.TextBoxText))
                {
                    SetError(ltgMinimumTemp, Globalization.GetMessage(ClientExceptionName.Utilities_MinMaxCompare));
                    blnValid = false;
                }
                return blnValid;
            }
            catch (Exception ex)
            {
                // Empty or non-numeric text makes Convert.ToDecimal throw. The exception ends up
                // here and the data is reported as invalid.
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.DATA), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

        }
    }
}
