/*
 * Read-only popup that lists a table of system notes for a payment, supplied by the caller, with a
 * Close button. The caller assigns PaymentNotes before the form loads. FormLoad builds the grid's
 * table style first and then binds the table, so column layout and highlighting are in place when
 * the data arrives. Rows whose MessageID matches 1 get the Deleted highlight.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Properties;

namespace NORDABEX.UMS.Client.Forms.Payments
{
	/// <summary>
	/// Summary description for PaymentNotesPopup.
	/// </summary>
	public class PaymentNotesPopup : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm
	{
		//---- Class level variables
		#region Class level

		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSystemnotes;
		private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx grdNotes;
		private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnClose;
		/// <summary>
		/// Starts as an empty table named SystemNotes, the same name the table style maps to in
		/// ApplyGridSystemNotes. A table assigned through PaymentNotes replaces it wholesale.
		/// </summary>
		private DataTable dtbSysNotes = new DataTable("SystemNotes");

		#endregion 
		#region Properties
		/// <summary>
		/// Gets or sets the payment notes
		/// </summary>
		public DataTable PaymentNotes { get {return dtbSysNotes;}set {dtbSysNotes = value;} }

		#endregion 
		#region Class Constructor Dispose
		private System.ComponentModel.IContainer components;

		public PaymentNotesPopup()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null ) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.grpSystemnotes = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdNotes = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.btnClose = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.grpSystemnotes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdNotes)).BeginInit();
            this.SuspendLayout();
            // 
            // grpSystemnotes
            // 
            this.grpSystemnotes.Controls.Add(this.grdNotes);
            this.grpSystemnotes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSystemnotes.Location = new System.Drawing.Point(10, 10);
            this.grpSystemnotes.Name = "grpSystemnotes";
            this.grpSystemnotes.Size = new System.Drawing.Size(574, 205);
            this.grpSystemnotes.TabIndex = 180;
            this.grpSystemnotes.TabStop = false;
            this.grpSystemnotes.Tag = "grpSystemnotes";
            this.grpSystemnotes.Text = "System notes";
            // 
            // grdNotes
            // 
            this.grdNotes.CaptionVisible = false;
            this.grdNotes.DataMember = "";
            this.grdNotes.EnableMultipleSelection = false;
            this.grdNotes.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdNotes.HeaderKey = null;
            this.grdNotes.IsColumnResized = false;
            this.grdNotes.Location = new System.Drawing.Point(8, 24);
            this.grdNotes.Name = "grdNotes";
            this.grdNotes.Position = -1;
            this.grdNotes.PrimaryKey = null;
            this.grdNotes.ReadOnly = true;
            this.grdNotes.RowHeadersVisible = false;
            this.grdNotes.Size = new System.Drawing.Size(554, 161);
            this.grdNotes.TabIndex = 190;
            this.grdNotes.TabStop = false;
            this.grdNotes.Tag = "";
            this.grdNotes.WillNotifyStateChange = false;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnClose.Image = null;
            this.btnClose.Location = new System.Drawing.Point(511, 230);
            this.btnClose.Name = "btnClose";
            this.btnClose.SelectNextWhenDisabled = true;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 170;
            this.btnClose.Tag = "btnClose";
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // PaymentNotesPopup
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(594, 260);
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.grpSystemnotes);
            this.Name = "PaymentNotesPopup";
            this.Text = "PaymentNotes";
            this.grpSystemnotes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdNotes)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
		#region Overriden  NordabexBaseForm Methods
		/// <summary>
		/// Payment notes information loaded. 
		/// </summary>
		public override void FormLoad()
		{	
			// Styling must come before binding, so the grid already holds the SystemNotes style
			// when the table is attached.
			ApplyGridSystemNotes();
			grdNotes.DataSource = PaymentNotes;

		}
		#endregion
		#region Private Methods
		private void ApplyGridSystemNotes()
		{
			try
			{
				NORDABEX.UMS.FWK.UI.TableStyle.NordabexDataGridTableStyle gridStyleSysNote = new NORDABEX.UMS.FWK.UI.TableStyle.NordabexDataGridTableStyle();
				gridStyleSysNote.RowHeadersVisible = false;
				gridStyleSysNote.MappingName = "SystemNotes";

				DataGridColumnStyle colMessage = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
				colMessage.MappingName = "MessageText";
				colMessage.HeaderText = "Message";
				colMessage.Width = 180;
				gridStyleSysNote.GridColumnStyles.Add(colMessage);
				
				DataGridColumnStyle colImgCode = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
				colImgCode.MappingName = "Remarks";
				// The Remarks column is shown under the header Count and takes most of the grid's
				// 554-pixel width.
				colImgCode.HeaderText = "Count";
				colImgCode.Width = 370;
				gridStyleSysNote.GridColumnStyles.Add(colImgCode);

               
                // Compares MessageID as a string against each listed value, here only 1, and marks
                // matching rows with the Deleted highlight.
                NORDABEX.UMS.FWK.UI.TableStyle.TableHighlighter HilightDeleted = new NORDABEX.UMS.FWK.UI.TableStyle.TableHighlighter("MessageID", NORDABEX.UMS.FWK.UI.TableStyle.TableHighLightType.EqualsStr);
                HilightDeleted.Add(NORDABEX.UMS.Skins.HighlightType.Deleted, new object[] { 1 });
                gridStyleSysNote.TableHilighters.Add(HilightDeleted);

				grdNotes.TableStyles.Add(gridStyleSysNote);
				
				grdNotes.BuildDataSourceFromGridStyle(gridStyleSysNote);
			}
			catch(Exception ex)
			{
				// A styling failure is shown and then swallowed, so FormLoad still binds the
				// notes, just without the custom style.
				MessageBox.Show(this,ex.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}			
		}

		#region Control events
		/// <summary>
		/// btnClose is also the form's CancelButton, so pressing Escape ends up here as well.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		#endregion
		#endregion 
	}
}
