/*
 * Edits one contact type row held in the base form's DataSet. PreLoadData fetches the contact type
 * entities from the remote ICommonUtils service and copies them into a table that fills the type
 * combo. It builds a data source if none was supplied, binds the controls and picks an initial
 * entity, and a handler then writes each combo choice back into the first row of the first table.
 * Save reads that same row into a ContactType model and sends it to SaveContactType in both New
 * and Modify modes, so each step needs that row to exist.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Common.Forms.Contacts
{
    public class EditContactType : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
    {
        private NordabexGroupBox grpContactType;
        private NordabexLblStrTxtGrp ltgContactType;
        private NordabexLblComboGrp lcgContactTypeEntityID;
        private System.ComponentModel.IContainer components;
        public EditContactType()
        {
            InitializeComponent();
        }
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
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpContactType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgContactType = new NordabexLblStrTxtGrp();
            this.lcgContactTypeEntityID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpContactType.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(129, 144);
            this.ocgOKCancel.TabIndex = 30;
            // 
            // grpContactType
            // 
            this.grpContactType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpContactType.Controls.Add(this.lcgContactTypeEntityID);
            this.grpContactType.Controls.Add(this.ltgContactType);
            this.grpContactType.Location = new System.Drawing.Point(10, 10);
            this.grpContactType.Name = "grpContactType";
            this.grpContactType.Size = new System.Drawing.Size(276, 128);
            this.grpContactType.TabIndex = 10;
            this.grpContactType.TabStop = false;
            this.grpContactType.Tag = "tpgContactType";
            this.grpContactType.Text = "Contact Type";
            // 
            // ltgContactType
            // 
            this.ltgContactType.IsMandatory = true;
            this.ltgContactType.LabelText = "Name:";
            this.ltgContactType.Location = new System.Drawing.Point(10, 20);
            this.ltgContactType.Name = "ltgContactType";
            this.ltgContactType.Size = new System.Drawing.Size(256, 36);
            this.ltgContactType.TabIndex = 10;
            this.ltgContactType.Tag = "Name";
            this.ltgContactType.TextBoxMaxLength = 25;
            // 
            // lcgContactTypeEntityID
            // 
            this.lcgContactTypeEntityID.AddBlankRow = false;
            this.lcgContactTypeEntityID.ComboBoxCausesValidation = true;
            this.lcgContactTypeEntityID.ComboBoxDataSource = null;
            this.lcgContactTypeEntityID.ComboBoxDescriptionMember = "";
            this.lcgContactTypeEntityID.ComboBoxDisplayMember = "";
            this.lcgContactTypeEntityID.ComboBoxEnabled = true;
            this.lcgContactTypeEntityID.ComboBoxItemHeight = 13;
            this.lcgContactTypeEntityID.ComboBoxMaxDropDownItems = 8;
            this.lcgContactTypeEntityID.ComboBoxMaxLength = 0;
            this.lcgContactTypeEntityID.ComboBoxSelectedIndex = -1;
            this.lcgContactTypeEntityID.ComboBoxSelectedItem = null;
            this.lcgContactTypeEntityID.ComboBoxSelectedText = "";
            this.lcgContactTypeEntityID.ComboBoxSelectedValue = null;
            this.lcgContactTypeEntityID.ComboBoxShowDescription = false;
            this.lcgContactTypeEntityID.ComboBoxSorted = false;
            this.lcgContactTypeEntityID.ComboBoxTabIndex = 2;
            this.lcgContactTypeEntityID.ComboBoxText = "";
            this.lcgContactTypeEntityID.ComboBoxValueMember = "";
            this.lcgContactTypeEntityID.ComboBoxWidth = 256;
            this.lcgContactTypeEntityID.IsRequired = false;
            this.lcgContactTypeEntityID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgContactTypeEntityID.LabelTabIndex = 0;
            this.lcgContactTypeEntityID.LabelText = "Type";
            this.lcgContactTypeEntityID.LabelWidth = 53;
            this.lcgContactTypeEntityID.Location = new System.Drawing.Point(10, 63);
            this.lcgContactTypeEntityID.Name = "lcgContactTypeEntityID";
            this.lcgContactTypeEntityID.SelectedValue = null;
            this.lcgContactTypeEntityID.Size = new System.Drawing.Size(256, 37);
            this.lcgContactTypeEntityID.TabIndex = 11;
            this.lcgContactTypeEntityID.Tag = "lcgContactTypeEntityID";
            this.lcgContactTypeEntityID.ViewEnabled = false;
            // 
            // EditContactType
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(294, 174);
            this.Controls.Add(this.grpContactType);
            this.Name = "EditContactType";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit Contact Type";
            this.Controls.SetChildIndex(this.grpContactType, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpContactType.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region Overrides

        /// <summary>
        /// Binds the controls only if a data source is already set; when there is none, PreLoadData
        /// builds one and binds after that.
        /// </summary>
        public override void FormLoad()
        {
            base.FormLoad();
            if (DataSource != null)
            {
                SetDataBindings();
            }
        }

        /// <summary>
        /// Does no checks and reports the data as valid in every case.
        /// </summary>
        public override bool IsValidData()
        {
            return true;
        }

        public override bool PreLoadData()
        {
            try
            {
                ModelCollection<ContactTypeEntity> ContactTypeEntities =
                    RemoteObjects.Invoke<ICommonUtils, ModelCollection<ContactTypeEntity>>(c => c.ListContactTypeEntities());


                // Builds a two-column table of entity ID and name so the combo can show names and
                // hold IDs; an empty service result gives an empty list.
                DataTable tbl = new DataTable("ContactTypeEntity");
                tbl.Columns.Add("ContactTypeEntityID", typeof(int));
                tbl.Columns.Add("ContactTypeEntity", typeof(string));
                foreach (ContactTypeEntity x in ContactTypeEntities)
                {
                    tbl.Rows.Add(new object[] { x.ContactTypeEntityID, @x.Name });
                }

                // Calls BuildDataSource only when no data source was supplied, so a DataSet passed
                // in is kept as it is.
                if (DataSource == null)
                    BuildDataSource("ContactTypes");

                lcgContactTypeEntityID.ComboBoxDataSource = tbl;
                lcgContactTypeEntityID.ComboBoxDisplayMember = "ContactTypeEntity";
                // The display and value members are the column names added to the table above.
                lcgContactTypeEntityID.ComboBoxValueMember = "ContactTypeEntityID";

                SetDataBindings();

                ocgOKCancel.OKBtnEnabled = true;

                // Each load through this form sets the row's IsSystem flag to false, so the saved
                // model carries false.
                DataSet ds = (DataSource as DataSet);
                ds.Tables[0].Rows[0]["IsSystem"] = false;

                // The handler is attached before the selected value is set, so setting the value
                // below can also write it back to the row.
                lcgContactTypeEntityID.ComboBoxSelectedValueChanged += LcgContactTypeEntity_ComboBoxSelectedValueChanged;
                int selectedContactTypeEntityID = (int)ds.Tables[0].Rows[0]["ContactTypeEntityID"];
                // A stored ID of 0 is replaced by 1: a row holding 0 selects entity 1, while a row
                // holding 3 keeps 3.
                lcgContactTypeEntityID.ComboBoxSelectedValue = ((selectedContactTypeEntityID == 0) ? 1 : selectedContactTypeEntityID);

                // In Modify mode the combo is disabled, so the entity type of an existing contact
                // type stays fixed.
                if (base.FormMode == FormModes.Modify)
                    lcgContactTypeEntityID.Enabled = false;

                return true;
            }
            catch (FacadeException fex)
            {
                // Shows the facade message as it is; other exceptions go through CustomMessage,
                // and both cases report a failed load by returning false.
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.DEFAULT), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Copies the combo value into the row only when it is an int and the data source is a
        /// DataSet, so null or other values leave the row unchanged.
        /// </summary>
        private void LcgContactTypeEntity_ComboBoxSelectedValueChanged()
        {
            var contactTypeEntityIDonChange = lcgContactTypeEntityID.ComboBoxSelectedValue;
            if (contactTypeEntityIDonChange is int && DataSource is DataSet)
                (DataSource as DataSet).Tables[0].Rows[0]["ContactTypeEntityID"] = (int)contactTypeEntityIDonChange;
        }


        protected override bool Save()
        {
            try
            {
                // New and Modify build the model the same way and call the same service method
                // with the current user's ID; any other mode saves nothing but still returns true.
                switch (base.FormMode)
                {
                    case FormModes.New:
                        var NewContactType = GetContactTypeModelFromRow();
                        RemoteObjects.Invoke<ICommonUtils>(r => r.SaveContactType(NewContactType, AccessManager.UserIDNo));
                        break;
                    case FormModes.Modify:
                        var ModifiedContactType = GetContactTypeModelFromRow();
                        RemoteObjects.Invoke<ICommonUtils>(r => r.SaveContactType(ModifiedContactType, AccessManager.UserIDNo));
                        break;
                    default:
                        break;
                }

                return true;
            }
            catch (FacadeException fex)
            {
                // Facade errors here go through CustomMessage with the validation provider, while
                // PreLoadData shows the raw message.
                MessageBox.Show(this, CustomMessage.Get(fex, eprValidate, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.DEFAULT), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Maps the first row to a ContactType and its entity; a DBNull or missing column makes a
        /// cast throw, and Save catches that.
        /// </summary>
        private ContactType GetContactTypeModelFromRow()
        {
            ContactType contactType = null;

            DataRow dr = (DataSource as DataSet).Tables[0].Rows[0];
            if (dr != null)
            {
                contactType = new ContactType()
                {
                    Name = (string)dr["ContactType"],
                    IsSystem = (bool)dr["IsSystem"],
                    ContactTypeID = (int)dr["ContactTypeID"],
                    RowVersion = (byte[])dr["RowVersion"],
                    ContactTypeEntity = new ContactTypeEntity()
                    {
                        ContactTypeEntityID = (int)dr["ContactTypeEntityID"],
                        Name = (string)dr["ContactTypeEntity"]
                    }
                };
            }

            return contactType;
        }

        #endregion Overrides
    }
}
