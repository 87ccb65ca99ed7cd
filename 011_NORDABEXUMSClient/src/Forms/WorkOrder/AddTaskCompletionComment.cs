/*
 * A dialog that shows one work-order task's completion comment in a multiline box and writes the
 * edited text back into the "WorkOrderTasks" table of the form's DataSet. PreLoadData reads
 * closeComment and IsCompleted, so the caller must set both before it runs. Save later writes the
 * text into row RowSelected and merges the table into the parent form. Both methods show any
 * caught exception in a message box and return false.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Common;
using static NORDABEX.UMS.Client.Utils.Enumerations;

namespace NORDABEX.UMS.Client.Forms.WorkOrder
{
    /// <summary>
    /// Summary description for AddTaskCompletionComment.
    /// </summary>
    public class AddTaskCompletionComment : NordabexBaseEditForm
    {
        #region Fields

        /// <summary>
        /// Row index into the "WorkOrderTasks" table used by Save. It is not range-checked here: a
        /// bad index throws inside Save, which reports it and returns false.
        /// </summary>
        int intRowSelected;
        string strcloseComment = string.Empty;
        NORDABEX.UMS.FWK.UI.TextBox.StringTextBox ltgcloseComment;
        NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblTaskCompComments;
        private System.ComponentModel.IContainer components;
        private bool blnIsCompleted;

        #endregion Fields

        #region Constructor

        public AddTaskCompletionComment () : base ()
        {
            InitializeComponent();
        }

        #endregion 

        #region Housekeeping code

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #region Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTaskCompComments = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.ltgcloseComment = new NORDABEX.UMS.FWK.UI.TextBox.StringTextBox(this.components);
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(365, 175);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 100;
            this.ocgOKCancel.Tag = "ocgOKCancel";
            // 
            // lblTaskCompComments
            // 
            this.lblTaskCompComments.AutoSize = true;
            this.lblTaskCompComments.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblTaskCompComments.Location = new System.Drawing.Point(10, 10);
            this.lblTaskCompComments.Name = "lblTaskCompComments";
            this.lblTaskCompComments.Size = new System.Drawing.Size(135, 16);
            this.lblTaskCompComments.TabIndex = 10;
            this.lblTaskCompComments.Tag = "lblTaskCompComments";
            this.lblTaskCompComments.Text = "Task completion comment:";
            // 
            // ltgcloseComment
            // 
            this.ltgcloseComment.AcceptsReturn = true;
            this.ltgcloseComment.Expression = "";
            this.ltgcloseComment.IsMandatory = false;
            this.ltgcloseComment.IsValid = true;
            this.ltgcloseComment.IsValidated = false;
            this.ltgcloseComment.Length = 0;
            this.ltgcloseComment.Location = new System.Drawing.Point(10, 26);
            this.ltgcloseComment.MaxLength = 200;
            this.ltgcloseComment.MessageKey = null;
            this.ltgcloseComment.Multiline = true;
            this.ltgcloseComment.Name = "ltgcloseComment";
            this.ltgcloseComment.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.ltgcloseComment.Size = new System.Drawing.Size(510, 134);
            this.ltgcloseComment.TabIndex = 1;
            this.ltgcloseComment.Tag = "ltgcloseComment";
            this.ltgcloseComment.Text = "";
            this.ltgcloseComment.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.MultiLineText;
            // 
            // AddTaskCompletionComment
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(530, 205);
            this.Controls.Add(this.ltgcloseComment);
            this.Controls.Add(this.lblTaskCompComments);
            this.Name = "AddTaskCompletionComment";
            this.Tag = "AddTaskCompletionComment";
            this.Text = "Add Task Completion Comment";
            this.Controls.SetChildIndex(this.lblTaskCompComments, 0);
            this.Controls.SetChildIndex(this.ltgcloseComment, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        #region Properties

        #region close comment

        public string closeComment
        {
            get
            {
                return strcloseComment;
            }
            set
            {
                strcloseComment = value;
            }
        }
        #endregion 

        public int RowSelected
        {
            get
            {
                return this.intRowSelected;
            }
            set
            {
                this.intRowSelected = value;
            }
        }

        public bool IsCompleted
        {
            get
            {
                return blnIsCompleted;
            }
            set
            {
                blnIsCompleted = value;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// The bindings set up by the base class are cleared from the comment box, so the box shows
        /// the closeComment property and later binding does not overwrite it.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                base.SetDataBindings();

                //Adding Comments
                ltgcloseComment.DataBindings.Clear();
                ltgcloseComment.Text = closeComment;

                if (IsCompleted)
                {
                    // A completed task switches the form to the framework's Standby mode instead
                    // of leaving it in its normal edit mode.
                    base.FormMode = NORDABEX.UMS.FWK.UI.NordabexForms.OperationEnum.Standby;
                }
                return true;
            }
            catch (FacadeException exp)
            {
                MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.Custom), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Reached only when one of the catch blocks has already shown the error.
            return false;
        }

        #region form manager
        protected override bool Save()
        {
            try
            {
                // If DataSource is not a DataSet, or it has no "WorkOrderTasks" table, the next
                // line throws a NullReferenceException, which the general catch reports.
                DataTable dtTasks = (DataSource as DataSet).Tables[("WorkOrderTasks")];

                // The box limits input to 200 characters, so the stored comment never exceeds that
                // length.
                dtTasks.Rows[this.RowSelected]["closeComment"] = ltgcloseComment.Text;

                //to maintain changes inside column
                base.FormParent.MergeInfo(dtTasks);

                return true;
            }
            catch (FacadeException exp)
            {
                MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.Custom), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }
        #endregion
        #endregion Methods
    }
}
