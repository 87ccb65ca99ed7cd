/*
 * Adds or edits a customer note type through a form with one mandatory name box that takes up to
 * 25 characters and no spaces. PreLoadData builds or reuses a "NoteTypes" data source, binds it
 * and fixes the first row's IsSystem and NoteForID values. Save copies that row into a NoteType
 * model and sends it, with the current user ID, to the remote common-utilities service. FormLoad
 * binds the controls again whenever a data source is present.
 */
namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using NORDABEX.UMS.Client.Common;
    using NORDABEX.UMS.Client.Utils;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.FWK.UI.NordabexForms;
    using NORDABEX.UMS.Interfaces;
    using NORDABEX.UMS.Shared.Models;


    public class EditCustomerNoteType : NordabexBaseEditForm
    {
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpCustomerNoteType;
        private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgNoteType;

        public EditCustomerNoteType()
        {
            InitializeComponent();
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpCustomerNoteType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgNoteType = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.grpCustomerNoteType.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(129, 89);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 30;
            // 
            // grpCustomerNoteType
            // 
            this.grpCustomerNoteType.Controls.Add(this.ltgNoteType);
            this.grpCustomerNoteType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpCustomerNoteType.Location = new System.Drawing.Point(10, 10);
            this.grpCustomerNoteType.Name = "grpCustomerNoteType";
            this.grpCustomerNoteType.Size = new System.Drawing.Size(276, 66);
            this.grpCustomerNoteType.TabIndex = 10;
            this.grpCustomerNoteType.TabStop = false;
            this.grpCustomerNoteType.Tag = "tpgCustomerNoteType";
            this.grpCustomerNoteType.Text = "Note Type";
            // 
            // ltgNoteType
            // 
            this.ltgNoteType.Expression = "";
            this.ltgNoteType.IsMandatory = true;
            this.ltgNoteType.IsRequired = false;
            this.ltgNoteType.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Left;
            this.ltgNoteType.LabelTabIndex = 0;
            this.ltgNoteType.LabelText = "Name:";
            this.ltgNoteType.LabelWidth = 62;
            this.ltgNoteType.Length = 0;
            this.ltgNoteType.Location = new System.Drawing.Point(10, 20);
            this.ltgNoteType.Name = "ltgNoteType";
            this.ltgNoteType.Size = new System.Drawing.Size(256, 36);
            this.ltgNoteType.TabIndex = 10;
            this.ltgNoteType.Tag = "Name";
            this.ltgNoteType.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgNoteType.TextBoxCausesValidation = true;
            this.ltgNoteType.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgNoteType.TextBoxEnabled = true;
            this.ltgNoteType.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgNoteType.TextBoxHeight = 20;
            this.ltgNoteType.TextBoxMaxLength = 25;
            this.ltgNoteType.TextBoxMultiline = false;
            this.ltgNoteType.TextBoxPasswordChar = '\0';
            this.ltgNoteType.TextBoxReadOnly = false;
            this.ltgNoteType.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgNoteType.TextBoxTabIndex = 2;
            this.ltgNoteType.TextBoxText = "";
            this.ltgNoteType.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgNoteType.TextBoxWidth = 256;
            this.ltgNoteType.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumericNoSpace;
            this.ltgNoteType.ViewEnabled = false;
            // 
            // EditCustomerNoteType
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(294, 119);
            this.Controls.Add(this.grpCustomerNoteType);
            this.Name = "EditCustomerNoteType";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit Customer Note Type";
            this.Controls.SetChildIndex(this.grpCustomerNoteType, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpCustomerNoteType.ResumeLayout(false);
            this.ResumeLayout(false);

        }
      
        public override void FormLoad()
        {
            base.FormLoad();
            // Binding is skipped when there is no data source to bind to.
            if (this.DataSource != null)
            {
                base.SetDataBindings();
            }
        }

        /// <summary>
        /// Always returns true, so no form-level check stops a save.
        /// </summary>
        public override bool IsValidData()
        {
            return true;
        }

        public override bool PreLoadData()
        {
            try
            {
                if (this.DataSource == null)
                {
                    this.BuildDataSource("NoteTypes");
                }
               
                this.SetDataBindings();
                // The OK button is enabled at once, before the user changes anything.
                ocgOKCancel.OKBtnEnabled = true;
                DataSet dstSource = this.DataSource as DataSet;
                // On every load, in add and in edit mode alike, the first row is marked as a
                // non-system type and NoteForID is set to 1, replacing what the row held. The
                // table must therefore contain at least one row.
                dstSource.Tables[0].Rows[0]["IsSystem"] = false;
                dstSource.Tables[0].Rows[0]["NoteForID"] = 1;
                return true;
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException fcx)
            {
                MessageBox.Show(this, fcx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
            }
        }

        protected override bool Save()
        {
            try
            {
                // Add and edit modes build the same model and make the same SaveNoteType call; any
                // other mode saves nothing but still returns true.
                if (FormMode == (int)Globals.eFormMode.AddRow)
                {

                    NoteType NewNoteType = GetNoteTypeModelFromRow();

                    RemoteObjects.Invoke<ICommonUtils>(
                        delegate (ICommonUtils objCommonUtils)
                        {
                            // The user ID here comes from AccessManager.
                            objCommonUtils.SaveNoteType(NewNoteType, AccessManager.UserIDNo);
                        }
                        );
                }
                else if (FormMode == (int)Globals.eFormMode.EditRow)
                {
                    NoteType NewNoteType = GetNoteTypeModelFromRow();

                    RemoteObjects.Invoke<ICommonUtils>(
                        delegate (ICommonUtils objCommonUtils)
                        {
                            objCommonUtils.SaveNoteType(NewNoteType, AccessManager.UserIDNo);
                        }
                        );
                }

                return true;
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException fcx)
            {
                MessageBox.Show(this, CustomMessage.Get(fcx, this.eprValidate, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Maps the first row of the first table into a NoteType. Each value is unboxed with a
        /// direct cast, so a DBNull, or a value of another type (for example an Int32 in NoteForID,
        /// which needs a short), throws InvalidCastException. Save's catch then shows that error as
        /// a message box.
        /// </summary>
        private NoteType GetNoteTypeModelFromRow()
        {
            NoteType retVal = null;

            DataRow dr = (this.DataSource as DataSet).Tables[0].Rows[0];


            if (dr != null)
            {
                retVal = new NoteType()
                {
                    NoteForID = (short)dr["NoteForID"],
                    Description = (string)dr["NoteType"],
                    IsSystem = (bool)dr["IsSystem"],
                    NoteTypeID = (int)dr["NoteTypeID"],
                    RowVersion = (byte[])dr["Version_No"]
                };
            }

            return retVal;
        }


    }
}
