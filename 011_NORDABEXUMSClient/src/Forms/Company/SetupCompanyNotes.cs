/*
 * A Windows Forms setup screen that lists the current company's notes in a read-only grid, with a
 * filter combo and a text box to narrow the list. PreLoadData takes the company ID from
 * NORDABEXInit, binds the filter choices fetched from ICompanyUtils, installs the grid's table
 * style and loads the grid. Search copies the trimmed text into at most one of three criteria
 * fields, and PopulateGrid sends those fields with the company ID to ICompany.ListCompanyNotes.
 * The grid's Add and Edit buttons open EditCompanyNotes, Delete sends the grid's delete XML to the
 * server, and each then reloads the grid. Failures from these remote calls are caught and shown in
 * message boxes.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using Enumerations = NORDABEX.UMS.Client.Utils.Enumerations;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;
using NORDABEX.UMS.Client.Common.ViewModels.Information;

namespace NORDABEX.UMS.Client.Forms.Company
{
	public class SetupCompanyNotes : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseSetupForm
	{
		#region Private Members
		private NordabexGroupBox grpSearch;
		private NordabexGroupBox grpNotes;
		private Formatter objFormatter = new Formatter();
		private NordabexCombo nordabexCombo1;
		private NordabexLabel nordabexLabel1;
		private NordabexLabel nordabexLabel2;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Replaced by a new table from the server on every PopulateGrid call.
		/// </summary>
		private DataTable dtbCompanyNotes = new DataTable();
		/// <summary>
		/// Starts as "0" and is overwritten by PreLoadData and by any Search whose filter index is
		/// 0 to 3.
		/// </summary>
		private string strCompanyId="0";
		/// <summary>
		/// This and the next two fields are the criteria sent to ListCompanyNotes. Search empties
		/// all three first and then fills at most one, so only one filter is active at a time.
		/// </summary>
		private string strLevel =string.Empty;
		private string strCategory=string.Empty;
		private string strPrintsOn=string.Empty;
		#endregion Private Members

		private NordabexDataGridTbg grdNotes;
		private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx nordabexDataGridBaseEx1;
		private NordabexLblStrTxtGrp ltgFor;
		/// <summary>
		/// Search and lcgFilter_ComboBoxSelectedIndexChanged act on the selected index 0 to 3, so
		/// what each index means depends on the row order of this table.
		/// </summary>
		private DataTable dtbFilter;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnSearch;
        private NordabexLblComboGrp lcgFilter;

		public SetupCompanyNotes()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.grpSearch = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnSearch = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.ltgFor = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgFilter = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.nordabexCombo1 = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.nordabexLabel1 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.nordabexLabel2 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.grpNotes = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdNotes = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.nordabexDataGridBaseEx1 = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.grpSearch.SuspendLayout();
            this.lcgFilter.SuspendLayout();
            this.grpNotes.SuspendLayout();
            this.grdNotes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nordabexDataGridBaseEx1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Blue;
            this.btnClose.Location = new System.Drawing.Point(584, 344);
            this.btnClose.Name = "btnClose";
            // 
            // grpSearch
            // 
            this.grpSearch.Controls.Add(this.btnSearch);
            this.grpSearch.Controls.Add(this.ltgFor);
            this.grpSearch.Controls.Add(this.lcgFilter);
            this.grpSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSearch.Location = new System.Drawing.Point(10, 10);
            this.grpSearch.Name = "grpSearch";
            this.grpSearch.Size = new System.Drawing.Size(649, 67);
            this.grpSearch.TabIndex = 1;
            this.grpSearch.TabStop = false;
            this.grpSearch.Tag = "grpSearchOption";
            this.grpSearch.Text = "Search";
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.Color.Blue;
            this.btnSearch.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSearch.Image = null;
            this.btnSearch.Location = new System.Drawing.Point(564, 34);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.SelectNextWhenDisabled = true;
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 4;
            this.btnSearch.Text = "Search";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // ltgFor
            // 
            this.ltgFor.Expression = "";
            this.ltgFor.IsMandatory = false;
            this.ltgFor.IsRequired = false;
            this.ltgFor.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Left;
            this.ltgFor.LabelTabIndex = 0;
            this.ltgFor.LabelText = "For:";
            this.ltgFor.LabelWidth = 24;
            this.ltgFor.Length = 0;
            this.ltgFor.Location = new System.Drawing.Point(298, 20);
            this.ltgFor.Name = "ltgFor";
            this.ltgFor.Size = new System.Drawing.Size(256, 37);
            this.ltgFor.TabIndex = 3;
            this.ltgFor.Tag = "ltgFor";
            this.ltgFor.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgFor.TextBoxCausesValidation = true;
            this.ltgFor.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgFor.TextBoxEnabled = true;
            this.ltgFor.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgFor.TextBoxHeight = 20;
            this.ltgFor.TextBoxMaxLength = 50;
            this.ltgFor.TextBoxMultiline = false;
            this.ltgFor.TextBoxPasswordChar = '\0';
            this.ltgFor.TextBoxReadOnly = false;
            this.ltgFor.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgFor.TextBoxTabIndex = 2;
            this.ltgFor.TextBoxText = "";
            this.ltgFor.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgFor.TextBoxWidth = 256;
            this.ltgFor.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.None;
            this.ltgFor.ViewEnabled = false;
            // 
            // lcgFilter
            // 
            this.lcgFilter.AddBlankRow = false;
            this.lcgFilter.ComboBoxCausesValidation = true;
            this.lcgFilter.ComboBoxDataSource = null;
            this.lcgFilter.ComboBoxDescriptionMember = "";
            this.lcgFilter.ComboBoxDisplayMember = "";
            this.lcgFilter.ComboBoxEnabled = true;
            this.lcgFilter.ComboBoxItemHeight = 13;
            this.lcgFilter.ComboBoxMaxDropDownItems = 8;
            this.lcgFilter.ComboBoxMaxLength = 0;
            this.lcgFilter.ComboBoxSelectedIndex = -1;
            this.lcgFilter.ComboBoxSelectedItem = null;
            this.lcgFilter.ComboBoxSelectedText = "";
            this.lcgFilter.ComboBoxSelectedValue = null;
            this.lcgFilter.ComboBoxShowDescription = false;
            this.lcgFilter.ComboBoxSorted = false;
            this.lcgFilter.ComboBoxTabIndex = 2;
            this.lcgFilter.ComboBoxText = "";
            this.lcgFilter.ComboBoxValueMember = "";
            this.lcgFilter.ComboBoxWidth = 278;
            this.lcgFilter.Controls.Add(this.nordabexCombo1);
            this.lcgFilter.Controls.Add(this.nordabexLabel1);
            this.lcgFilter.Controls.Add(this.nordabexLabel2);
            this.lcgFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgFilter.IsMandatory = false;
            this.lcgFilter.IsRequired = false;
            this.lcgFilter.LabelTabIndex = 0;
            this.lcgFilter.LabelText = "Filter:";
            this.lcgFilter.LabelWidth = 32;
            this.lcgFilter.Location = new System.Drawing.Point(10, 20);
            this.lcgFilter.Name = "lcgFilter";
            this.lcgFilter.Size = new System.Drawing.Size(278, 37);
            this.lcgFilter.TabIndex = 2;
            this.lcgFilter.Tag = "lcgFilter";
            this.lcgFilter.ViewEnabled = true;
            this.lcgFilter.ComboBoxSelectedIndexChanged += new ComboBoxSelectedIndexChangedHandler(this.lcgFilter_ComboBoxSelectedIndexChanged);
            // 
            // nordabexCombo1
            // 
            this.nordabexCombo1.AddBlankRow = false;
            this.nordabexCombo1.BackColor = System.Drawing.SystemColors.Window;
            this.nordabexCombo1.DescriptionMember = "";
            this.nordabexCombo1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.nordabexCombo1.IsMandatory = false;
            this.nordabexCombo1.IsValid = true;
            this.nordabexCombo1.ItemHeight = 13;
            this.nordabexCombo1.Location = new System.Drawing.Point(0, 16);
            this.nordabexCombo1.MessageKey = null;
            this.nordabexCombo1.Name = "nordabexCombo1";
            this.nordabexCombo1.ShowDescription = false;
            this.nordabexCombo1.Size = new System.Drawing.Size(278, 21);
            this.nordabexCombo1.TabIndex = 2;
            this.nordabexCombo1.ViewEnabled = true;
            // 
            // nordabexLabel1
            // 
            this.nordabexLabel1.AutoSize = true;
            this.nordabexLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexLabel1.Location = new System.Drawing.Point(0, 0);
            this.nordabexLabel1.Name = "nordabexLabel1";
            this.nordabexLabel1.Size = new System.Drawing.Size(32, 16);
            this.nordabexLabel1.TabIndex = 0;
            this.nordabexLabel1.Text = "Filter:";
            // 
            // nordabexLabel2
            // 
            this.nordabexLabel2.AutoSize = true;
            this.nordabexLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexLabel2.Location = new System.Drawing.Point(50, 0);
            this.nordabexLabel2.Name = "nordabexLabel2";
            this.nordabexLabel2.Size = new System.Drawing.Size(0, 16);
            this.nordabexLabel2.TabIndex = 1;
            // 
            // grpNotes
            // 
            this.grpNotes.Controls.Add(this.grdNotes);
            this.grpNotes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpNotes.Location = new System.Drawing.Point(10, 87);
            this.grpNotes.Name = "grpNotes";
            this.grpNotes.Size = new System.Drawing.Size(649, 243);
            this.grpNotes.TabIndex = 2;
            this.grpNotes.TabStop = false;
            this.grpNotes.Tag = "tpgNotes";
            this.grpNotes.Text = "Notes";
            // 
            // grdNotes
            // 
            this.grdNotes.AddBtnTag = "NordabexAddBtn";
            this.grdNotes.AddBtnText = "Add...";
            this.grdNotes.Controls.Add(this.nordabexDataGridBaseEx1);
            this.grdNotes.DataMember = "";
            this.grdNotes.DataSource = null;
            this.grdNotes.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdNotes.DeleteBtnText = "Delete";
            this.grdNotes.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdNotes.DeleteTitleID = 0;
            this.grdNotes.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdNotes.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdNotes.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdNotes.EditBtnTag = "NordabexEditBtn";
            this.grdNotes.EditBtnText = "Edit...";
            this.grdNotes.EnableAddBtn = true;
            this.grdNotes.EnableDeleteBtn = true;
            this.grdNotes.EnableEditBtn = true;
            this.grdNotes.EnableMultipleSelection = true;
            this.grdNotes.FlatMode = false;
            this.grdNotes.FormId = 0;
            this.grdNotes.GridSize = new System.Drawing.Size(629, 180);
            this.grdNotes.HeaderKey = null;
            this.grdNotes.HeaderTextID = 0;
            this.grdNotes.IsColumnResized = false;
            this.grdNotes.Location = new System.Drawing.Point(10, 18);
            this.grdNotes.MessageID = 132;
            this.grdNotes.Name = "grdNotes";
            this.grdNotes.Position = -1;
            this.grdNotes.PrimaryKey = "CompanyNoteID";
            this.grdNotes.ReadOnly = true;
            this.grdNotes.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.OneToOne;
            this.grdNotes.Size = new System.Drawing.Size(629, 213);
            this.grdNotes.TabIndex = 1;
            this.grdNotes.TableName = "CompanyNote";
            this.grdNotes.TriBtnLocation = new System.Drawing.Point(395, 190);
            this.grdNotes.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Left;
            this.grdNotes.WillNotifyStateChange = false;
            this.grdNotes.EditClick += new EditClickedHandler(this.grdNotes_EditClick);
            this.grdNotes.AddClick += new AddClickedHandler(this.grdNotes_AddClick);
            this.grdNotes.DeleteClick += new DeleteClickedHandler(this.grdNotes_DeleteClick);
            // 
            // nordabexDataGridBaseEx1
            // 
            this.nordabexDataGridBaseEx1.CaptionVisible = false;
            this.nordabexDataGridBaseEx1.DataMember = "";
            this.nordabexDataGridBaseEx1.EnableMultipleSelection = true;
            this.nordabexDataGridBaseEx1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.nordabexDataGridBaseEx1.HeaderKey = null;
            this.nordabexDataGridBaseEx1.IsColumnResized = false;
            this.nordabexDataGridBaseEx1.Location = new System.Drawing.Point(0, 0);
            this.nordabexDataGridBaseEx1.Name = "nordabexDataGridBaseEx1";
            this.nordabexDataGridBaseEx1.Position = -1;
            this.nordabexDataGridBaseEx1.PrimaryKey = null;
            this.nordabexDataGridBaseEx1.ReadOnly = true;
            this.nordabexDataGridBaseEx1.RowHeadersVisible = false;
            this.nordabexDataGridBaseEx1.Size = new System.Drawing.Size(629, 180);
            this.nordabexDataGridBaseEx1.TabIndex = 2;
            this.nordabexDataGridBaseEx1.TabStop = false;
            this.nordabexDataGridBaseEx1.WillNotifyStateChange = false;
            // 
            // SetupCompanyNotes
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(669, 375);
            this.Controls.Add(this.grpNotes);
            this.Controls.Add(this.grpSearch);
            this.Name = "SetupCompanyNotes";
            this.Text = "Setup Company Notes";
            this.Controls.SetChildIndex(this.grpSearch, 0);
            this.Controls.SetChildIndex(this.grpNotes, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.grpSearch.ResumeLayout(false);
            this.lcgFilter.ResumeLayout(false);
            this.grpNotes.ResumeLayout(false);
            this.grdNotes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nordabexDataGridBaseEx1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		private void grdNotes_AddClick()
		{
			try
			{
				// The dialog is disposed when the using block ends, after PopulateGrid has
				// reloaded the grid.
				using (EditCompanyNotes editCompanyNotes = new EditCompanyNotes())
				{
					editCompanyNotes.StartPosition = FormStartPosition.CenterParent;
					this.OpenAddDialog(editCompanyNotes, this.grdNotes);
					PopulateGrid();
				}
			}
			catch(FacadeException fxe)
			{
				MessageBox.Show(this,fxe.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			catch(Exception ex)
			{
				MessageBox.Show(this,CustomMessage.Get(ex,ErrorType.Unhandled),this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		private void grdNotes_EditClick()
		{
			try
			{
				using (EditCompanyNotes editCompanyNotes = new EditCompanyNotes())
				{
					editCompanyNotes.StartPosition = FormStartPosition.CenterParent;
					this.OpenEditDialog(editCompanyNotes, this.grdNotes);
					PopulateGrid();
				}
			}
			catch(FacadeException fxe)
			{
				MessageBox.Show(this,fxe.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			catch(Exception ex)
			{
				MessageBox.Show(this,CustomMessage.Get(ex,ErrorType.Unhandled),this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}


		private void grdNotes_DeleteClick()
		{
			try
			{
				// The grid's delete XML goes to DeleteCompanyNotes as one string. The grid reload
				// and the user event pane refresh run only if that call does not throw.
				string strCompanyNotes = grdNotes.GetDeleteXML();
                RemoteObjects.Invoke<Interfaces.ICompany>(company => company.DeleteCompanyNotes(strCompanyNotes));
                PopulateGrid();
                UserInformationPaneViewModel.Instance.UserEventsViewModel.RefreshAsync();
            }
			catch(FacadeException fxe)
			{
				MessageBox.Show(this,fxe.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			catch(Exception ex)
			{
				// Delete failures are reported as DatabaseUpdate errors, not as Unhandled ones.
				MessageBox.Show(this,CustomMessage.Get(ex,ErrorType.DatabaseUpdate),this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		private void PopulateGrid()
		{
			try
			{
                // Uses whatever the criteria fields hold now. For example, after a Search with
                // filter index 2 and the text " Billing ", this sends strCategory "Billing" with
                // an empty level and an empty prints-on value.
                dtbCompanyNotes = RemoteObjects.Invoke<Interfaces.ICompany, DataTable>(company => company.ListCompanyNotes(strCompanyId, strLevel, strCategory, strPrintsOn));

				// Renamed to match the MappingName "CompanyNotes" in ApplyGridStyle. The DataGrid
				// applies a table style only to a table whose TableName matches its MappingName,
				// so without this the column layout is lost.
				dtbCompanyNotes.TableName = "CompanyNotes";
				if(dtbCompanyNotes.Columns.Contains("ExpirationDate"))
				{
					// A DataColumn default applies only to rows added to this local table later.
					// Rows returned by the server keep their own values.
					dtbCompanyNotes.Columns["ExpirationDate"].DefaultValue = new DateTime(1999,12,31);
				}

				grdNotes.DataSource = dtbCompanyNotes;
			}
			catch(FacadeException fxe)
			{
				MessageBox.Show(this,fxe.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			catch(Exception ex)
			{
				MessageBox.Show(this,CustomMessage.Get(ex,ErrorType.Unhandled),this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		private void ApplyGridStyle()
		{
			// Called only from PreLoadData, before the first PopulateGrid. Every column has an
			// empty header and empty null text.
			DataGridTableStyle ts = new DataGridTableStyle();
			ts.MappingName = "CompanyNotes";
			ts.RowHeadersVisible = false;

			DataGridColumnStyle ID = new DataGridIntegerColumn();
			ID.MappingName = "CompanyID";
			ID.HeaderText = "";
			ID.NullText = "";
			// A width of 0 keeps the ID column bound to the style but hides it from view. The same
			// is done for NoteID.
			ID.Width = 0;
			ts.GridColumnStyles.Add(ID);

			DataGridColumnStyle ID1 = new DataGridIntegerColumn();
			ID1.MappingName = "NoteID";
			ID1.HeaderText = "";
			ID1.NullText = "";
			ID1.Width = 0;
			ts.GridColumnStyles.Add(ID1);

			DataGridColumnStyle Level = new DataGridStringColumn();
			Level.MappingName = "NoteType";
			Level.HeaderText = "";
			Level.NullText = "";
			Level.Width = 75;
			ts.GridColumnStyles.Add(Level);

			DataGridColumnStyle Category = new DataGridStringColumn();
			Category.MappingName = "NoteCategory";
			Category.HeaderText = "";
			Category.NullText = "";
			Category.Width = 100;
			ts.GridColumnStyles.Add(Category);

			DataGridColumnStyle Subject = new DataGridStringColumn();
			Subject.MappingName = "NoteSubject";
			Subject.HeaderText = "";
			Subject.NullText = "";
			Subject.Width = 115;
			ts.GridColumnStyles.Add(Subject);

			DataGridColumnStyle Date = new DataGridDateTimeColumn();
			Date.MappingName = "DateCreated";
			Date.HeaderText = "";
			Date.NullText = "";
			Date.Width = 90;
			ts.GridColumnStyles.Add(Date);

			DataGridColumnStyle Expiration = new DataGridDateTimeColumn();
			Expiration.MappingName = "ExpirationDate";
			Expiration.HeaderText = "";
			Expiration.NullText = "";
			Expiration.Width = 90;
			ts.GridColumnStyles.Add(Expiration);

			DataGridColumnStyle Printer = new DataGridStringColumn();
			Printer.MappingName = "PrintOn";
			Printer.HeaderText = "";
			Printer.NullText = "";
			Printer.Width = 100;
			ts.GridColumnStyles.Add(Printer);

			DataGridColumnStyle Level1 = new DataGridStringColumn();
			Level1.MappingName = "Priority";
			Level1.HeaderText = "";
			Level1.NullText = "";
			Level1.Width = 50;
			ts.GridColumnStyles.Add(Level1);

			grdNotes.TableStyles.Add(ts);
		}

		private void Search()
		{
			// Clears the criteria from the previous search so an old filter value is not sent with
			// the new one.
			strLevel = string.Empty;
			strCategory = string.Empty;
			strPrintsOn = string.Empty;

			try
			{
				// When nothing is selected (-1) or the index is above 3, no case matches. All
				// criteria stay empty and strCompanyId keeps its previous value.
				switch(lcgFilter.ComboBoxSelectedIndex)
				{
					case 0:
						// Index 0 sends no criteria and so lists all notes for the company. The
						// change handler has already cleared and disabled the text box for this
						// choice.
						strCompanyId = NORDABEXInit.CompanyID.ToString();
						break;
					case 1:
						strLevel = ltgFor.TextBoxText.Trim();
						strCompanyId = NORDABEXInit.CompanyID.ToString();
						break;
					case 2:
						strCategory = ltgFor.TextBoxText.Trim();
						strCompanyId = NORDABEXInit.CompanyID.ToString();
						break;
					case 3:
						strPrintsOn = ltgFor.TextBoxText.Trim();
						strCompanyId = NORDABEXInit.CompanyID.ToString();
						break;
				}
				
				PopulateGrid();
			}
			catch(FacadeException fxe)
			{
				MessageBox.Show(this,fxe.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			catch(Exception ex)
			{
				MessageBox.Show(this,CustomMessage.Get(ex,ErrorType.Unhandled),this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}


		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			this.Search();
		}

		public override bool PreLoadData()
		{
			try
			{
				// Must be set before PopulateGrid below, which sends this ID to the server.
				strCompanyId = NORDABEXInit.CompanyID.ToString();

                dtbFilter = RemoteObjects.Invoke<Interfaces.ICompanyUtils, DataTable>(cu => cu.ListCompanyNotesFilter());
                // Binds the filter combo to the CONST_NAME and CONST_VAL columns of the fetched
                // table.
                lcgFilter.Bind(dtbFilter, "CONST_NAME", "CONST_VAL");

                // The style is added before the first data load so the grid shows the styled
                // columns from the start.
                ApplyGridStyle();
				PopulateGrid();

				return true;
			}
			catch(FacadeException fxe)
			{
				MessageBox.Show(this,fxe.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
				// For ErrorCode 90017 the form is also closed after the message. With any other
				// code it stays open, and false is returned in both cases.
				if(fxe.ErrorCode == 90017)
				{
					this.Close();
				}
				return false;
			}
			catch(Exception ex)
			{
				// Unlike the other handlers, this uses the form's Owner as the message box parent.
				MessageBox.Show(this.Owner,CustomMessage.Get(ex,ErrorType.Unhandled),this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}
		}

		private void lcgFilter_ComboBoxSelectedIndexChanged()
		{
			// Index 0 clears and disables the "For" text box. Indices 1 to 3 enable it. Any other
			// index leaves it unchanged.
			switch(lcgFilter.ComboBoxSelectedIndex)
			{
				case 0:
					ltgFor.TextBoxText = "";
					ltgFor.TextBoxEnabled = false;
					break;
				case 1:
					ltgFor.TextBoxEnabled = true;
					break;
				case 2:
					ltgFor.TextBoxEnabled = true;
					break;
				case 3:
					ltgFor.TextBoxEnabled = true;
					break;
			}
		}

		protected override void OnRefreshControl(object sender)
		{
			// The grid is reloaded with the current criteria before the base class handles the
			// refresh.
			PopulateGrid();
			base.OnRefreshControl(sender);
		}
	}
}
