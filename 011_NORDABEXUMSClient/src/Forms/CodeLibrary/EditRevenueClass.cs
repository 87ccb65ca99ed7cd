/*
 * A dialog for editing one revenue class record. It holds a group box with one label-and-text
 * control, limited to 25 characters, plus the inherited OK/Cancel group. PreLoadData either builds
 * a new data source or binds the data already supplied. Save stamps the current user ID on the
 * first row of the DataSet's first table. It then sends the DataSet's XML to the ICodeLibrary
 * remote service, updating the record in edit mode and otherwise creating it and keeping the
 * returned ID. Both methods show a message box on failure and return false.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NordabexFormMode = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    ///
    /// <summary>
    /// This form is use to Edit Revenue Class
    /// </summary>
    ///
    public class EditRevenueClass : NordabexBaseEditForm
    {
        #region Variable Declaration

        /// <summary>
        /// Created in InitializeComponent and released in Dispose, so the components registered
        /// with it, such as grpRevenueClasses, are freed with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region User Defined Variables

        //Class ID of a selected class 
        int intRevenueClassID;

        #endregion

        #region Form Controls

        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgRevenueClass;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpRevenueClasses;

        #endregion

        #endregion

        #region Property

        /// <summary>
        /// Gets or sets Revenue Class ID.
        /// </summary>
        public int RevenueClassID
        {
            get
            {
                return intRevenueClassID;
            }
            set
            {
                intRevenueClassID = value;
            }
        }

        #endregion

        #region Constructor

        //This is the Default constructor of the class 
        public EditRevenueClass()
        {
            InitializeComponent();

            // This sets the Cancel button of the form
            CancelButton = ocgOKCancel.NordabexCancelBtn;
        }

        #endregion

        #region Cleanup Code

        //Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            //dispose all control
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Base cleanup runs whether or not disposing is true.
            base.Dispose(disposing);
        }

        #endregion

        #region Designer generated code

        //Required method for Designer support - do not modify
        //the contents of this method with the code editor.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EditRevenueClass));
            this.grpRevenueClasses = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgRevenueClass = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.grpRevenueClasses.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(131, 91);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 20;
            // 
            // grpRevenueClasses
            // 
            this.grpRevenueClasses.Controls.Add(this.ltgRevenueClass);
            this.grpRevenueClasses.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpRevenueClasses.Location = new System.Drawing.Point(10, 10);
            this.grpRevenueClasses.Name = "grpRevenueClasses";
            this.grpRevenueClasses.Size = new System.Drawing.Size(276, 66);
            this.grpRevenueClasses.TabIndex = 1;
            this.grpRevenueClasses.TabStop = false;
            this.grpRevenueClasses.Tag = "grpRevenueClasses";
            //  
            //  ltgRevenueClass  
            //  
            this.ltgRevenueClass.Expression = "";
            this.ltgRevenueClass.IsMandatory = true;
            this.ltgRevenueClass.IsRequired = false;
            this.ltgRevenueClass.LabelTabIndex = 0;
            this.ltgRevenueClass.LabelText = "";
            this.ltgRevenueClass.LabelWidth = 0;
            this.ltgRevenueClass.Length = 0;
            this.ltgRevenueClass.Location = new System.Drawing.Point(10, 20);
            this.ltgRevenueClass.Name = "ltgRevenueClass";
            this.ltgRevenueClass.Size = new System.Drawing.Size(256, 36);
            this.ltgRevenueClass.TabIndex = 10;
            this.ltgRevenueClass.Tag = "ltgDescription";
            this.ltgRevenueClass.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgRevenueClass.TextBoxCausesValidation = true;
            this.ltgRevenueClass.TextBoxCharacterCasing = CharacterCasing.Normal;
            this.ltgRevenueClass.TextBoxEnabled = true;
            this.ltgRevenueClass.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgRevenueClass.TextBoxHeight = 20;
            this.ltgRevenueClass.TextBoxMaxLength = 25;
            this.ltgRevenueClass.TextBoxMultiline = false;
            this.ltgRevenueClass.TextBoxPasswordChar = '\0';
            this.ltgRevenueClass.TextBoxReadOnly = false;
            this.ltgRevenueClass.TextBoxScrollBar = ScrollBars.None;
            this.ltgRevenueClass.TextBoxTabIndex = 1;
            this.ltgRevenueClass.TextBoxText = "";
            this.ltgRevenueClass.TextBoxTextAlign = HorizontalAlignment.Left;
            this.ltgRevenueClass.TextBoxWidth = 256;
            this.ltgRevenueClass.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.RevenueClass;
            this.ltgRevenueClass.ViewEnabled = false;
            // 
            // EditRevenueClass
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(296, 121);
            this.Controls.Add(this.grpRevenueClasses);
            this.Name = "EditRevenueClass";
            this.Tag = "EditRevenueClass";
            this.Text = "Edit Revenue Class";
            this.Controls.SetChildIndex(this.grpRevenueClasses, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpRevenueClasses.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Button Click Event

        //it saves the revenue class
        protected override bool Save()
        {
            try
            {
                // The UserAltered Int32 column is added only when absent, because
                // DataColumnCollection.Add throws on a duplicate column name, which would happen
                // on a second save of the same DataSet.
                if (!((DataSet)DataSource).Tables[0].Columns.Contains("UserAltered"))
                {
                    ((DataSet)DataSource).Tables[0].Columns.Add(new DataColumn("UserAltered", Type.GetType("System.Int32")));

                }

                ((DataSet)DataSource).Tables[0].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                
                // Edit mode sends the XML to EditLocatinRevenueType and keeps the current ID. Any
                // other mode calls CreateLocationRevenueType, sets the form to VIEW and stores the
                // returned integer in RevenueClassID.
                if (FormMode == NordabexFormMode.EDIT)
                {
                    FormMode = NordabexFormMode.EDIT;
                    RemoteObjects.Invoke<ICodeLibrary>(objCodeLibrary => { objCodeLibrary.EditLocatinRevenueType(GetXML()); });                           
                }
                else
                {
                    FormMode = NordabexFormMode.VIEW;
                    RevenueClassID = RemoteObjects.Invoke<ICodeLibrary, int>(objCodeLibrary => objCodeLibrary.CreateLocationRevenueType(GetXML()));
                }
                return true;
            }
            catch (FacadeException ex)
            {
                // A FacadeException's text is built from the exception, eprValidate and this form;
                // any other exception is reported as a client error.
                MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex, eprValidate, this),
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Client),
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        #endregion

        #region PreLoadData

        //This method is used to get preload data.
        public override bool PreLoadData()
        {
            // With no DataSource yet, BuildDataSource supplies one; otherwise the existing data is
            // bound to the controls.
            try
            {
                // bind the data
                if (DataSource == null)
                {
                    BuildDataSource();
                }
                else
                {
                    SetDataBindings();
                }

                DisplayTextUpperCase();

                return true;
            }
            catch (FacadeException ex)
            {
                // Unlike Save, these boxes are owned by Owner and not this form, and a
                // FacadeException shows its raw Message text; other exceptions are reported as
                // application errors.
                MessageBox.Show(Owner, ex.Message,
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Owner, CustomMessage.Get(ex, ErrorType.Application),
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        #region DisplayTextUpperCase

        /// <summary>
        /// Reads NORDABEXInit.IsTextUpperCase and discards the result, so no control's casing is
        /// changed here.
        /// </summary>
        private void DisplayTextUpperCase()
        {
            _ = NORDABEXInit.IsTextUpperCase;
        }

        #endregion

        #endregion PreLoadData
    }

}
