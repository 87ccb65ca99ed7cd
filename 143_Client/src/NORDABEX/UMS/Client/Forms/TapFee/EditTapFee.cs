/*
 * Provides a form for editing a tap fee, made of a location number lookup, location details,
 * editable master fields and a grid of fee detail rows. All data lives in an EditTapFeeViewModel
 * assigned through the ViewModel property, whose setter unbinds the previous model and binds the
 * new one. Button clicks and grid events call into the model (SearchLocation, Save, Clear,
 * AddDetail, DeleteDetail). The model's PropertyChanged, TapFeeMasterLoaded and Cleared events
 * drive read-only states, the wait cursor and focus. On closing, the model decides whether to
 * cancel, and disposing clears and detaches it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Client.ViewModels.TapFee;
using NORDABEX.UMS.FWK.UI.DataGridView;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.FWK.UI.DataGridView.Columns;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI.Panel;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;

namespace NORDABEX.UMS.Client.Forms.TapFee
{
	/// <summary>
	/// Form for editing a tap fee and its details
	/// </summary>
	public class EditTapFee : NordabexBaseForm
	{
		/// <summary>
		/// Backing field for the bound model; the setter below keeps at most one model bound at a
		/// time.
		/// </summary>
		private EditTapFeeViewModel _ViewModel;
		public EditTapFeeViewModel ViewModel
		{
			get { return _ViewModel; }
			set
			{
				// The old model is unbound first so its events and bindings stop updating these
				// controls; assigning the same instance again simply unbinds and rebinds it.
				if (_ViewModel != null)
					ClearDataBindings(_ViewModel);

				_ViewModel = value;

				if (_ViewModel != null)
					SetDataBindings(_ViewModel);
			}
		}

		/// <summary>
		/// Shared by the text box bindings and the error provider (see the end of the constructor),
		/// so validation errors shown come from whichever model is bound.
		/// </summary>
		private readonly BindingSource ViewModelBindingSource;

		/// <summary>
		/// Columns of the tap fee detail grid
		/// </summary>
		private readonly TapFeeDetailsColumns GridColumns;
		/// <summary>
		/// Holds the four grid columns, built once; AllColumns hands them to the grid, and the
		/// ServiceColumn data source is swapped as models are bound and unbound.
		/// </summary>
		private class TapFeeDetailsColumns
		{
			public readonly DataGridViewComboBoxColumn ServiceColumn;
			public readonly DataGridViewCurrencyColumn AmountColumn;
			public readonly DataGridViewCalendarColumn StampDateColumn;
			public readonly DataGridViewCheckBoxColumn PrepaidColumn;

			public TapFeeDetailsColumns()
			{
				// Initialize columns
				ServiceColumn = new DataGridViewComboBoxColumn();
				// The combo shows each service's Name but writes its ID into the row's ServiceID
				// property; its list comes from the model's AvailableServices when bound.
				ServiceColumn.DisplayMember = "Name";
				ServiceColumn.ValueMember = "ID";
				// The dropdown button is drawn only on the current cell, so other rows look like
				// plain text.
				ServiceColumn.DisplayStyleForCurrentCellOnly = true;
				ServiceColumn.DataPropertyName = "ServiceID";
				ServiceColumn.HeaderText = "Service";

				AmountColumn = new DataGridViewCurrencyColumn();
				AmountColumn.DataPropertyName = "Amount";
				AmountColumn.HeaderText = "Amount";
				AmountColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // Standard .NET currency format with two decimals, so an Amount of 12.5 shows as
                // 12.50 with the current culture's currency symbol.
                AmountColumn.DefaultCellStyle.Format = "c2";

                StampDateColumn = new DataGridViewCalendarColumn();
				StampDateColumn.DataPropertyName = "StampDate";
				StampDateColumn.HeaderText = "Stamp Date";

				PrepaidColumn = new DataGridViewCheckBoxColumn();
				PrepaidColumn.DataPropertyName = "IsPrepaid";
				PrepaidColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
				PrepaidColumn.HeaderText = "Prepaid?";
				PrepaidColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			}

			public DataGridViewColumn[] AllColumns
			{
				get
				{
					// Reflection returns the public instance fields whose type derives from
					// DataGridViewColumn, so a new public column field is added to the grid
					// automatically. A field typed exactly DataGridViewColumn is skipped, because
					// IsSubclassOf is false for the type itself. Each call builds a new array.
					return GetType().GetFields().
									 Where(f => f.FieldType.IsSubclassOf(typeof(DataGridViewColumn))).
									 Select(f => f.GetValue(this) as DataGridViewColumn).
									 ToArray();
				}
			}
		}

		private NordabexTableLayoutPanel _Layout;
		private NordabexButtonBase _SaveButton;
		private NordabexButtonBase _ClearButton;
		private NordabexButtonBase _CloseButton;
		private NordabexTableLayoutPanel _ContentLayout;
		private NordabexTableLayoutPanel _LocationNumberLayout;
		private NordabexLabel _LocationNumberLabel;
		private NordabexTextBoxBase _LocationNumberTextbox;
		private NordabexButtonBase _LocationSearchButton;
		private IContainer components;
		private NordabexGroupBox _LocationDetailsGroupBox;
		private NordabexGroupBox _TapFeeDetailsGroupBox;
		private NordabexTableLayoutPanel _LocationDetailsLayout;
		private NordabexTableLayoutPanel _TapFeeDetailsLayout;
		private NordabexDataGridViewTbg _TapFeeGridGroup;
		private NordabexTableLayoutPanel _TapFeeDetailsFooterLayout;
		private NordabexLabel _TotalPaidLabel;
		private NordabexLabel _ReferenceLabel;
		private NordabexTextBoxBase _TotalPaidTextBox;
		private NordabexTextBoxBase _ReferenceTextBox;
		private NordabexVertLblTxtGrp _ServiceAddressGroup;
		private NordabexVertLblTxtGrp _OwnerGroup;
		private NordabexVertLblTxtGrp _FilingGroup;
		private NordabexVertLblTxtGrp _BlockGroup;
		private NordabexVertLblTxtGrp _LotGroup;
		private NordabexVertLblTxtGrp _MeterNumberGroup;
		private NordabexVertLblTxtGrp _MeterSizeGroup;
		private NordabexVertLblTxtGrp _CountyCodeGroup;
		private NordabexPanel _ReferenceTextBoxRegion;
		private ErrorProvider _ViewModelErrorProvider;
		private NordabexTableLayoutPanel _BottomLayout;

		/// <summary>
		/// The grid holding the tap fee details
		/// </summary>
		private NordabexDataGridView FeeGrid
		{
			// The grid sits inside the grid-with-buttons group control and is reached only through
			// this property.
			get { return _TapFeeGridGroup.Grid; }
		}

		/// <summary>
		/// Sets the cursor on the form and the grid
		/// </summary>
		public override Cursor Cursor
		{
			get { return base.Cursor; }
			set
			{
				// The grid keeps its own cursor, so it is set as well; otherwise the wait cursor
				// would not show over the grid.
				base.Cursor = value;
				FeeGrid.Cursor = value;
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public EditTapFee()
		{
			// Make window design changes
			InitializeComponent();

			// We need to manually preform layout here because the combined AutoSize and DataBindings triggers a weird paint issue. Layout is parent > child so we have to do it from the lowest
			//	control up to the highest
			this._TapFeeDetailsGroupBox.PerformLayout();

			#region General controls

			// Set events on some buttons
			_LocationSearchButton.Click += (s, e) =>
			{
				// Every handler checks for a model because the form can exist with none bound;
				// clicks then do nothing.
				if (ViewModel != null)
				{
					ViewModel.SearchLocation();
				}
			};

			_SaveButton.Click += (s, e) =>
			{
				if (ViewModel != null)
				{
					ViewModel.Save();
				}
			};

			_ClearButton.Click += (s, e) =>
			{
				if (ViewModel != null)
				{
					ViewModel.Clear();
				}
			};

			_CloseButton.Click += (s, e) =>
			{
				this.Close();
			};

			#endregion

			#region Tap fee grid

			// Keeps the model's SelectedTapFeeDetail in step with the grid; it becomes null when
			// there is no current row or the row's item is not a TapFeeDetailViewModel.
			FeeGrid.CurrentRowChanged += (s, e) =>
			{
				if (ViewModel != null)
				{
					if (FeeGrid.CurrentRow != null)
						ViewModel.SelectedTapFeeDetail = FeeGrid.CurrentRow.DataBoundItem as TapFeeDetailViewModel;
					else
						ViewModel.SelectedTapFeeDetail = null;
				}
			};

			// Handling DataError at all suppresses the grid's default error dialog; bad cell
			// values are silently ignored.
			FeeGrid.DataError += (s, e) =>
			{
				return;
			};

			// Cells validation
			FeeGrid.CellBeginEdit += TapFeeGrid_CellBeginEdit;

			// Column settings
			GridColumns = new TapFeeDetailsColumns();
			// Columns are added once here and survive model changes, because only the grid's data
			// source is rebound.
			FeeGrid.Columns.AddRange(GridColumns.AllColumns);

			_TapFeeGridGroup.AddBtn.Click += (s, e) =>
			{
				if (ViewModel != null)
				{
					// AddDetail returns the new detail, which is then made current; a null result
					// leaves the selection unchanged.
					SelectDetailRow(ViewModel.AddDetail());
				}
			};

			_TapFeeGridGroup.DeleteBtn.Click += (s, e) =>
			{
				// Only when the model reports a deletion is the first cell of the row that became
				// current highlighted; with no rows left, nothing is selected.
				if (ViewModel != null && ViewModel.DeleteDetail())
				{
					// Manually set the first cell selected if there are details remaining
					if (this.FeeGrid.CurrentRow != null)
						this.FeeGrid.CurrentRow.Cells[0].Selected = true;
				}
			};

			#endregion

			// Created after InitializeComponent, because it needs the components container built
			// there, which also disposes it with the form; a model can only be assigned after this
			// point.
			ViewModelBindingSource = new BindingSource(this.components);
			_ViewModelErrorProvider.DataSource = ViewModelBindingSource;
		}

		/// <summary>
		/// Builds a two-row outer layout: content on top (location row, location details group, and
		/// the tap fee group taking the remaining height) and a Save/Clear/Close bar below. Service
		/// address, meter number, meter size and county code are read-only permanently here,
		/// whereas owner, filing, block, lot and reference are toggled at runtime.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this._Layout = new NordabexTableLayoutPanel();
			this._BottomLayout = new NordabexTableLayoutPanel();
			this._SaveButton = new NordabexButtonBase();
			this._ClearButton = new NordabexButtonBase();
			this._CloseButton = new NordabexButtonBase();
			this._ContentLayout = new NordabexTableLayoutPanel();
			this._LocationNumberLayout = new NordabexTableLayoutPanel();
			this._LocationNumberLabel = new NordabexLabel(this.components);
			this._LocationNumberTextbox = new NordabexTextBoxBase(this.components);
			this._LocationSearchButton = new NordabexButtonBase();
			this._LocationDetailsGroupBox = new NordabexGroupBox(this.components);
			this._LocationDetailsLayout = new NordabexTableLayoutPanel();
			this._ServiceAddressGroup = new NordabexVertLblTxtGrp();
			this._OwnerGroup = new NordabexVertLblTxtGrp();
			this._FilingGroup = new NordabexVertLblTxtGrp();
			this._BlockGroup = new NordabexVertLblTxtGrp();
			this._LotGroup = new NordabexVertLblTxtGrp();
			this._MeterNumberGroup = new NordabexVertLblTxtGrp();
			this._MeterSizeGroup = new NordabexVertLblTxtGrp();
			this._CountyCodeGroup = new NordabexVertLblTxtGrp();
			this._TapFeeDetailsGroupBox = new NordabexGroupBox(this.components);
			this._TapFeeDetailsLayout = new NordabexTableLayoutPanel();
			this._TapFeeGridGroup = new NordabexDataGridViewTbg();
			this._TapFeeDetailsFooterLayout = new NordabexTableLayoutPanel();
			this._TotalPaidLabel = new NordabexLabel(this.components);
			this._ReferenceLabel = new NordabexLabel(this.components);
			this._TotalPaidTextBox = new NordabexTextBoxBase(this.components);
			this._ReferenceTextBoxRegion = new NordabexPanel(this.components);
			this._ReferenceTextBox = new NordabexTextBoxBase(this.components);
			this._ViewModelErrorProvider = new ErrorProvider(this.components);
			this._Layout.SuspendLayout();
			this._BottomLayout.SuspendLayout();
			this._ContentLayout.SuspendLayout();
			this._LocationNumberLayout.SuspendLayout();
			this._LocationDetailsGroupBox.SuspendLayout();
			this._LocationDetailsLayout.SuspendLayout();
			this._TapFeeDetailsGroupBox.SuspendLayout();
			this._TapFeeDetailsLayout.SuspendLayout();
			this._TapFeeDetailsFooterLayout.SuspendLayout();
			this._ReferenceTextBoxRegion.SuspendLayout();
			((ISupportInitialize)this._ViewModelErrorProvider).BeginInit();
			this.SuspendLayout();
			// 
			// _Layout
			// 
			this._Layout.ColumnCount = 1;
			this._Layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this._Layout.Controls.Add(this._BottomLayout, 0, 1);
			this._Layout.Controls.Add(this._ContentLayout, 0, 0);
			this._Layout.Dock = DockStyle.Fill;
			this._Layout.Location = new System.Drawing.Point(0, 0);
			this._Layout.Name = "_Layout";
			this._Layout.Padding = new Padding(5);
			this._Layout.RowCount = 2;
			this._Layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this._Layout.RowStyles.Add(new RowStyle());
			this._Layout.Size = new System.Drawing.Size(567, 538);
			this._Layout.TabIndex = 0;
			// 
			// _BottomLayout
			// 
			this._BottomLayout.AutoSize = true;
			this._BottomLayout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this._BottomLayout.ColumnCount = 4;
			this._BottomLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this._BottomLayout.ColumnStyles.Add(new ColumnStyle());
			this._BottomLayout.ColumnStyles.Add(new ColumnStyle());
			this._BottomLayout.ColumnStyles.Add(new ColumnStyle());
			this._BottomLayout.Controls.Add(this._SaveButton, 1, 0);
			this._BottomLayout.Controls.Add(this._ClearButton, 2, 0);
			this._BottomLayout.Controls.Add(this._CloseButton, 3, 0);
			this._BottomLayout.Dock = DockStyle.Fill;
			this._BottomLayout.Location = new System.Drawing.Point(8, 491);
			this._BottomLayout.Name = "_BottomLayout";
			this._BottomLayout.Padding = new Padding(0, 10, 0, 0);
			this._BottomLayout.RowCount = 1;
			this._BottomLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this._BottomLayout.Size = new System.Drawing.Size(551, 39);
			this._BottomLayout.TabIndex = 1;
			// 
			// _SaveButton
			// 
			this._SaveButton.Dock = DockStyle.Fill;
			this._SaveButton.Location = new System.Drawing.Point(311, 13);
			this._SaveButton.Margin = new Padding(5, 3, 0, 3);
			this._SaveButton.Name = "_SaveButton";
			this._SaveButton.Size = new System.Drawing.Size(75, 23);
			this._SaveButton.TabIndex = 0;
			this._SaveButton.Tag = "btnSave";
			this._SaveButton.Text = "Save";
			// 
			// _ClearButton
			// 
			this._ClearButton.Dock = DockStyle.Fill;
			this._ClearButton.Location = new System.Drawing.Point(391, 13);
			this._ClearButton.Margin = new Padding(5, 3, 5, 3);
			this._ClearButton.Name = "_ClearButton";
			this._ClearButton.Size = new System.Drawing.Size(75, 23);
			this._ClearButton.TabIndex = 1;
			this._ClearButton.Tag = "btnClear";
			this._ClearButton.Text = "Clear";
			// 
			// _CloseButton
			// 
			this._CloseButton.Dock = DockStyle.Fill;
			this._CloseButton.Location = new System.Drawing.Point(471, 13);
			this._CloseButton.Margin = new Padding(0, 3, 5, 3);
			this._CloseButton.Name = "_CloseButton";
			this._CloseButton.Size = new System.Drawing.Size(75, 23);
			this._CloseButton.TabIndex = 2;
			this._CloseButton.Tag = "btnClose";
			this._CloseButton.Text = "Close";
			// 
			// _ContentLayout
			// 
			this._ContentLayout.ColumnCount = 1;
			this._ContentLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this._ContentLayout.Controls.Add(this._LocationNumberLayout, 0, 0);
			this._ContentLayout.Controls.Add(this._LocationDetailsGroupBox, 0, 1);
			this._ContentLayout.Controls.Add(this._TapFeeDetailsGroupBox, 0, 2);
			this._ContentLayout.Dock = DockStyle.Fill;
			this._ContentLayout.Location = new System.Drawing.Point(8, 8);
			this._ContentLayout.Name = "_ContentLayout";
			this._ContentLayout.RowCount = 3;
			this._ContentLayout.RowStyles.Add(new RowStyle());
			this._ContentLayout.RowStyles.Add(new RowStyle());
			this._ContentLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this._ContentLayout.Size = new System.Drawing.Size(551, 477);
			this._ContentLayout.TabIndex = 0;
			// 
			// _LocationNumberLayout
			// 
			this._LocationNumberLayout.AutoSize = true;
			this._LocationNumberLayout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this._LocationNumberLayout.ColumnCount = 4;
			this._LocationNumberLayout.ColumnStyles.Add(new ColumnStyle());
			this._LocationNumberLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33F));
			this._LocationNumberLayout.ColumnStyles.Add(new ColumnStyle());
			this._LocationNumberLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 67F));
			this._LocationNumberLayout.Controls.Add(this._LocationNumberLabel, 0, 0);
			this._LocationNumberLayout.Controls.Add(this._LocationNumberTextbox, 1, 0);
			this._LocationNumberLayout.Controls.Add(this._LocationSearchButton, 2, 0);
			this._LocationNumberLayout.Dock = DockStyle.Fill;
			this._LocationNumberLayout.Location = new System.Drawing.Point(3, 3);
			this._LocationNumberLayout.Name = "_LocationNumberLayout";
			this._LocationNumberLayout.Padding = new Padding(5, 0, 0, 5);
			this._LocationNumberLayout.RowCount = 1;
			this._LocationNumberLayout.RowStyles.Add(new RowStyle());
			this._LocationNumberLayout.Size = new System.Drawing.Size(545, 28);
			this._LocationNumberLayout.TabIndex = 0;
			// 
			// _LocationNumberLabel
			// 
			this._LocationNumberLabel.Dock = DockStyle.Fill;
			this._LocationNumberLabel.IsLabelFromResource = true;
			this._LocationNumberLabel.Location = new System.Drawing.Point(5, 5);
			this._LocationNumberLabel.Margin = new Padding(0, 5, 3, 0);
			this._LocationNumberLabel.Name = "_LocationNumberLabel";
			this._LocationNumberLabel.Size = new System.Drawing.Size(88, 18);
			this._LocationNumberLabel.TabIndex = 0;
			this._LocationNumberLabel.Tag = "lblLocationNumber";
			this._LocationNumberLabel.Text = "Location Number";
			// 
			// _LocationNumberTextbox
			// 
			this._LocationNumberTextbox.Dock = DockStyle.Fill;
			this._LocationNumberTextbox.Location = new System.Drawing.Point(99, 3);
			this._LocationNumberTextbox.Margin = new Padding(3, 3, 3, 0);
			this._LocationNumberTextbox.Name = "_LocationNumberTextbox";
			this._LocationNumberTextbox.Size = new System.Drawing.Size(134, 20);
			this._LocationNumberTextbox.TabIndex = 1;
			// 
			// _LocationSearchButton
			// 
			this._LocationSearchButton.Dock = DockStyle.Fill;
			this._LocationSearchButton.Location = new System.Drawing.Point(236, 2);
			this._LocationSearchButton.Margin = new Padding(0, 2, 0, 1);
			this._LocationSearchButton.Name = "_LocationSearchButton";
			this._LocationSearchButton.Size = new System.Drawing.Size(23, 20);
			this._LocationSearchButton.TabIndex = 2;
			this._LocationSearchButton.Tag = "";
			this._LocationSearchButton.Text = "...";
			// 
			// _LocationDetailsGroupBox
			// 
			this._LocationDetailsGroupBox.AutoSize = true;
			this._LocationDetailsGroupBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this._LocationDetailsGroupBox.BackgroundImageLayout = ImageLayout.None;
			this._LocationDetailsGroupBox.Controls.Add(this._LocationDetailsLayout);
			this._LocationDetailsGroupBox.Dock = DockStyle.Fill;
			this._LocationDetailsGroupBox.Location = new System.Drawing.Point(3, 37);
			this._LocationDetailsGroupBox.Name = "_LocationDetailsGroupBox";
			this._LocationDetailsGroupBox.Size = new System.Drawing.Size(545, 161);
			this._LocationDetailsGroupBox.TabIndex = 1;
			this._LocationDetailsGroupBox.TabStop = false;
			this._LocationDetailsGroupBox.Tag = "grpLocationDetails";
			this._LocationDetailsGroupBox.Text = "Location Details";
			// 
			// _LocationDetailsLayout
			// 
			this._LocationDetailsLayout.AutoSize = true;
			this._LocationDetailsLayout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this._LocationDetailsLayout.ColumnCount = 4;
			this._LocationDetailsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
			this._LocationDetailsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
			this._LocationDetailsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
			this._LocationDetailsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
			this._LocationDetailsLayout.Controls.Add(this._ServiceAddressGroup, 0, 0);
			this._LocationDetailsLayout.Controls.Add(this._OwnerGroup, 0, 1);
			this._LocationDetailsLayout.Controls.Add(this._FilingGroup, 0, 2);
			this._LocationDetailsLayout.Controls.Add(this._BlockGroup, 1, 2);
			this._LocationDetailsLayout.Controls.Add(this._LotGroup, 2, 2);
			this._LocationDetailsLayout.Controls.Add(this._MeterNumberGroup, 3, 0);
			this._LocationDetailsLayout.Controls.Add(this._MeterSizeGroup, 3, 1);
			this._LocationDetailsLayout.Controls.Add(this._CountyCodeGroup, 3, 2);
			this._LocationDetailsLayout.Dock = DockStyle.Fill;
			this._LocationDetailsLayout.Location = new System.Drawing.Point(3, 16);
			this._LocationDetailsLayout.Name = "_LocationDetailsLayout";
			this._LocationDetailsLayout.Padding = new Padding(5);
			this._LocationDetailsLayout.RowCount = 3;
			this._LocationDetailsLayout.RowStyles.Add(new RowStyle());
			this._LocationDetailsLayout.RowStyles.Add(new RowStyle());
			this._LocationDetailsLayout.RowStyles.Add(new RowStyle());
			this._LocationDetailsLayout.Size = new System.Drawing.Size(539, 142);
			this._LocationDetailsLayout.TabIndex = 0;
			// 
			// _ServiceAddressGroup
			// 
			this._ServiceAddressGroup.AutoSize = true;
			this._ServiceAddressGroup.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this._LocationDetailsLayout.SetColumnSpan(this._ServiceAddressGroup, 3);
			this._ServiceAddressGroup.Dock = DockStyle.Fill;
			this._ServiceAddressGroup.Location = new System.Drawing.Point(8, 8);
			this._ServiceAddressGroup.Name = "_ServiceAddressGroup";
			this._ServiceAddressGroup.Size = new System.Drawing.Size(309, 38);
			this._ServiceAddressGroup.TabIndex = 0;
			this._ServiceAddressGroup.Tag = "ltgServiceAddress";
			this._ServiceAddressGroup.Text = "Service Address";
			this._ServiceAddressGroup.TextBoxPasswordChar = '\0';
			this._ServiceAddressGroup.TextBoxReadOnly = true;
			this._ServiceAddressGroup.Value = "";
			// 
			// _OwnerGroup
			// 
			this._OwnerGroup.AutoSize = true;
			this._OwnerGroup.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this._LocationDetailsLayout.SetColumnSpan(this._OwnerGroup, 3);
			this._OwnerGroup.Dock = DockStyle.Fill;
			this._OwnerGroup.Location = new System.Drawing.Point(8, 52);
			this._OwnerGroup.Name = "_OwnerGroup";
			this._OwnerGroup.Size = new System.Drawing.Size(309, 38);
			this._OwnerGroup.TabIndex = 1;
			this._OwnerGroup.Tag = "ltgOwnerBuilder";
			this._OwnerGroup.Text = "Owner/Builder";
			this._OwnerGroup.TextBoxPasswordChar = '\0';
			this._OwnerGroup.Value = "";
			// 
			// _FilingGroup
			// 
			this._FilingGroup.AutoSize = true;
			this._FilingGroup.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this._FilingGroup.Dock = DockStyle.Fill;
			this._FilingGroup.Location = new System.Drawing.Point(8, 96);
			this._FilingGroup.Name = "_FilingGroup";
			this._FilingGroup.Size = new System.Drawing.Size(99, 38);
			this._FilingGroup.TabIndex = 2;
			this._FilingGroup.Tag = "ltgFiling";
			this._FilingGroup.Text = "Filing";
			this._FilingGroup.TextBoxPasswordChar = '\0';
			this._FilingGroup.Value = "";
			// 
			// _BlockGroup
			// 
			this._BlockGroup.AutoSize = true;
			this._BlockGroup.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this._BlockGroup.Dock = DockStyle.Fill;
			this._BlockGroup.Location = new System.Drawing.Point(113, 96);
			this._BlockGroup.Name = "_BlockGroup";
			this._BlockGroup.Size = new System.Drawing.Size(99, 38);
			this._BlockGroup.TabIndex = 3;
			this._BlockGroup.Tag = "ltgBlock";
			this._BlockGroup.Text = "Block";
			this._BlockGroup.TextBoxPasswordChar = '\0';
			this._BlockGroup.Value = "";
			// 
			// _LotGroup
			// 
			this._LotGroup.AutoSize = true;
			this._LotGroup.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this._LotGroup.Dock = DockStyle.Fill;
			this._LotGroup.Location = new System.Drawing.Point(218, 96);
			this._LotGroup.Name = "_LotGroup";
			this._LotGroup.Size = new System.Drawing.Size(99, 38);
			this._LotGroup.TabIndex = 4;
			this._LotGroup.Tag = "ltgLot";
			this._LotGroup.Text = "Lot";
			this._LotGroup.TextBoxPasswordChar = '\0';
			this._LotGroup.Value = "";
			// 
			// _MeterNumberGroup
			// 
			this._MeterNumberGroup.AutoSize = true;
			this._MeterNumberGroup.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this._MeterNumberGroup.Dock = DockStyle.Fill;
			this._MeterNumberGroup.Location = new System.Drawing.Point(323, 8);
			this._MeterNumberGroup.Name = "_MeterNumberGroup";
			this._MeterNumberGroup.Size = new System.Drawing.Size(208, 38);
			this._MeterNumberGroup.TabIndex = 5;
			this._MeterNumberGroup.Tag = "ltgMeterNumber";
			this._MeterNumberGroup.Text = "Meter Number";
			this._MeterNumberGroup.TextBoxPasswordChar = '\0';
			this._MeterNumberGroup.TextBoxReadOnly = true;
			this._MeterNumberGroup.Value = "";
			// 
			// _MeterSizeGroup
			// 
			this._MeterSizeGroup.AutoSize = true;
			this._MeterSizeGroup.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this._MeterSizeGroup.Dock = DockStyle.Fill;
			this._MeterSizeGroup.Location = new System.Drawing.Point(323, 52);
			this._MeterSizeGroup.Name = "_MeterSizeGroup";
			this._MeterSizeGroup.Size = new System.Drawing.Size(208, 38);
			this._MeterSizeGroup.TabIndex = 6;
			this._MeterSizeGroup.Tag = "ltgMeterSize";
			this._MeterSizeGroup.Text = "Meter Size";
			this._MeterSizeGroup.TextBoxPasswordChar = '\0';
			this._MeterSizeGroup.TextBoxReadOnly = true;
			this._MeterSizeGroup.Value = "";
			// 
			// _CountyCodeGroup
			// 
			this._CountyCodeGroup.AutoSize = true;
			this._CountyCodeGroup.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this._CountyCodeGroup.Dock = DockStyle.Fill;
			this._CountyCodeGroup.Location = new System.Drawing.Point(323, 96);
			this._CountyCodeGroup.Name = "_CountyCodeGroup";
			this._CountyCodeGroup.Size = new System.Drawing.Size(208, 38);
			this._CountyCodeGroup.TabIndex = 7;
			this._CountyCodeGroup.Tag = "ltgCountyCode";
			this._CountyCodeGroup.Text = "County Code";
			this._CountyCodeGroup.TextBoxPasswordChar = '\0';
			this._CountyCodeGroup.TextBoxReadOnly = true;
			this._CountyCodeGroup.Value = "";
			// 
			// _TapFeeDetailsGroupBox
			// 
			this._TapFeeDetailsGroupBox.BackgroundImageLayout = ImageLayout.None;
			this._TapFeeDetailsGroupBox.Controls.Add(this._TapFeeDetailsLayout);
			this._TapFeeDetailsGroupBox.Dock = DockStyle.Fill;
			this._TapFeeDetailsGroupBox.Location = new System.Drawing.Point(3, 204);
			this._TapFeeDetailsGroupBox.Name = "_TapFeeDetailsGroupBox";
			this._TapFeeDetailsGroupBox.Size = new System.Drawing.Size(545, 270);
			this._TapFeeDetailsGroupBox.TabIndex = 2;
			this._TapFeeDetailsGroupBox.TabStop = false;
			this._TapFeeDetailsGroupBox.Tag = "grpTapFeeDetails";
			this._TapFeeDetailsGroupBox.Text = "Tap Fee Details";
			// 
			// _TapFeeDetailsLayout
			// 
			this._TapFeeDetailsLayout.ColumnCount = 1;
			this._TapFeeDetailsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this._TapFeeDetailsLayout.Controls.Add(this._TapFeeGridGroup, 0, 0);
			this._TapFeeDetailsLayout.Controls.Add(this._TapFeeDetailsFooterLayout, 0, 1);
			this._TapFeeDetailsLayout.Dock = DockStyle.Fill;
			this._TapFeeDetailsLayout.Location = new System.Drawing.Point(3, 16);
			this._TapFeeDetailsLayout.Name = "_TapFeeDetailsLayout";
			this._TapFeeDetailsLayout.Padding = new Padding(5, 5, 5, 0);
			this._TapFeeDetailsLayout.RowCount = 2;
			this._TapFeeDetailsLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this._TapFeeDetailsLayout.RowStyles.Add(new RowStyle());
			this._TapFeeDetailsLayout.Size = new System.Drawing.Size(539, 251);
			this._TapFeeDetailsLayout.TabIndex = 0;
			// 
			// _TapFeeGridGroup
			// 
			this._TapFeeGridGroup.AddBtnTag = "NordabexAddBtn";
			this._TapFeeGridGroup.AddBtnText = "";
			this._TapFeeGridGroup.DataMember = "";
			this._TapFeeGridGroup.DataSource = null;
			this._TapFeeGridGroup.DeleteBtnTag = "NordabexDeleteBtn";
			this._TapFeeGridGroup.DeleteBtnText = "";
			this._TapFeeGridGroup.Dock = DockStyle.Fill;
			this._TapFeeGridGroup.EditBtnTag = "NordabexEditBtn";
			this._TapFeeGridGroup.EditBtnText = "";
			this._TapFeeGridGroup.EditBtnVisible = false;
			this._TapFeeGridGroup.FormId = 0;
			this._TapFeeGridGroup.Location = new System.Drawing.Point(8, 8);
			this._TapFeeGridGroup.Name = "_TapFeeGridGroup";
			this._TapFeeGridGroup.Size = new System.Drawing.Size(523, 208);
			this._TapFeeGridGroup.TabIndex = 0;
			// 
			// _TapFeeDetailsFooterLayout
			// 
			this._TapFeeDetailsFooterLayout.AutoSize = true;
			this._TapFeeDetailsFooterLayout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this._TapFeeDetailsFooterLayout.ColumnCount = 5;
			this._TapFeeDetailsFooterLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
			this._TapFeeDetailsFooterLayout.ColumnStyles.Add(new ColumnStyle());
			this._TapFeeDetailsFooterLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33F));
			this._TapFeeDetailsFooterLayout.ColumnStyles.Add(new ColumnStyle());
			this._TapFeeDetailsFooterLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 37F));
			this._TapFeeDetailsFooterLayout.Controls.Add(this._TotalPaidLabel, 1, 0);
			this._TapFeeDetailsFooterLayout.Controls.Add(this._ReferenceLabel, 3, 0);
			this._TapFeeDetailsFooterLayout.Controls.Add(this._TotalPaidTextBox, 2, 0);
			this._TapFeeDetailsFooterLayout.Controls.Add(this._ReferenceTextBoxRegion, 4, 0);
			this._TapFeeDetailsFooterLayout.Dock = DockStyle.Fill;
			this._TapFeeDetailsFooterLayout.Location = new System.Drawing.Point(8, 222);
			this._TapFeeDetailsFooterLayout.Name = "_TapFeeDetailsFooterLayout";
			this._TapFeeDetailsFooterLayout.Padding = new Padding(10, 0, 10, 0);
			this._TapFeeDetailsFooterLayout.RowCount = 1;
			this._TapFeeDetailsFooterLayout.RowStyles.Add(new RowStyle());
			this._TapFeeDetailsFooterLayout.Size = new System.Drawing.Size(523, 26);
			this._TapFeeDetailsFooterLayout.TabIndex = 1;
			// 
			// _TotalPaidLabel
			// 
			this._TotalPaidLabel.Dock = DockStyle.Fill;
			this._TotalPaidLabel.IsLabelFromResource = true;
			this._TotalPaidLabel.Location = new System.Drawing.Point(124, 5);
			this._TotalPaidLabel.Margin = new Padding(0, 5, 0, 0);
			this._TotalPaidLabel.Name = "_TotalPaidLabel";
			this._TotalPaidLabel.Size = new System.Drawing.Size(55, 21);
			this._TotalPaidLabel.TabIndex = 0;
			this._TotalPaidLabel.Tag = "lblTotalPaid";
			this._TotalPaidLabel.Text = "Total Paid";
			// 
			// _ReferenceLabel
			// 
			this._ReferenceLabel.Dock = DockStyle.Fill;
			this._ReferenceLabel.IsLabelFromResource = true;
			this._ReferenceLabel.Location = new System.Drawing.Point(314, 5);
			this._ReferenceLabel.Margin = new Padding(10, 5, 0, 0);
			this._ReferenceLabel.Name = "_ReferenceLabel";
			this._ReferenceLabel.Padding = new Padding(0, 5, 0, 0);
			this._ReferenceLabel.Size = new System.Drawing.Size(57, 21);
			this._ReferenceLabel.TabIndex = 2;
			this._ReferenceLabel.Tag = "lblReference";
			this._ReferenceLabel.Text = "Reference";
			// 
			// _TotalPaidTextBox
			// 
			this._TotalPaidTextBox.Dock = DockStyle.Fill;
			this._TotalPaidTextBox.Location = new System.Drawing.Point(182, 3);
			this._TotalPaidTextBox.Name = "_TotalPaidTextBox";
			this._TotalPaidTextBox.ReadOnly = true;
			this._TotalPaidTextBox.Size = new System.Drawing.Size(119, 20);
			this._TotalPaidTextBox.TabIndex = 1;
			// 
			// _ReferenceTextBoxRegion
			// 
			this._ReferenceTextBoxRegion.Controls.Add(this._ReferenceTextBox);
			this._ReferenceTextBoxRegion.Dock = DockStyle.Fill;
			this._ReferenceTextBoxRegion.Location = new System.Drawing.Point(374, 3);
			this._ReferenceTextBoxRegion.Name = "_ReferenceTextBoxRegion";
			this._ReferenceTextBoxRegion.Padding = new Padding(0, 0, 20, 0);
			this._ReferenceTextBoxRegion.Size = new System.Drawing.Size(136, 20);
			this._ReferenceTextBoxRegion.TabIndex = 4;
			// 
			// _ReferenceTextBox
			// 
			this._ReferenceTextBox.Dock = DockStyle.Fill;
			this._ReferenceTextBox.Location = new System.Drawing.Point(0, 0);
			this._ReferenceTextBox.Name = "_ReferenceTextBox";
			this._ReferenceTextBox.Size = new System.Drawing.Size(116, 20);
			this._ReferenceTextBox.TabIndex = 3;
			// 
			// _ViewModelErrorProvider
			// 
			this._ViewModelErrorProvider.ContainerControl = this;
			// 
			// EditTapFee
			// 
			this.ClientSize = new System.Drawing.Size(567, 538);
			this.Controls.Add(this._Layout);
			this.Name = "Edit Tap Fee";
			this.Text = "Edit Tap Fee";
			this._Layout.ResumeLayout(false);
			this._Layout.PerformLayout();
			this._BottomLayout.ResumeLayout(false);
			this._ContentLayout.ResumeLayout(false);
			this._ContentLayout.PerformLayout();
			this._LocationNumberLayout.ResumeLayout(false);
			this._LocationNumberLayout.PerformLayout();
			this._LocationDetailsGroupBox.ResumeLayout(false);
			this._LocationDetailsGroupBox.PerformLayout();
			this._LocationDetailsLayout.ResumeLayout(false);
			this._LocationDetailsLayout.PerformLayout();
			this._TapFeeDetailsGroupBox.ResumeLayout(false);
			this._TapFeeDetailsLayout.ResumeLayout(false);
			this._TapFeeDetailsLayout.PerformLayout();
			this._TapFeeDetailsFooterLayout.ResumeLayout(false);
			this._TapFeeDetailsFooterLayout.PerformLayout();
			this._ReferenceTextBoxRegion.ResumeLayout(false);
			this._ReferenceTextBoxRegion.PerformLayout();
			((ISupportInitialize)this._ViewModelErrorProvider).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The pattern variable shadows the ViewModel property and refers to the model raising the
		/// event. Only these three property names need code, because other changes reach the
		/// controls through bindings.
		/// </summary>
		private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (sender is EditTapFeeViewModel ViewModel)
			{
				switch (e.PropertyName)
				{
					case "CanEditLocationNumber":
						SetCanEditLocationNumber(ViewModel.CanEditLocationNumber);
						break;
					case "CanEditMasterProperties":
						SetCanEditMasterProperties(ViewModel.CanEditMasterProperties);
						break;
					case "UseWaitCursor":
						// Going through the Cursor override also switches the grid's cursor.
						if (ViewModel.UseWaitCursor)
							this.Cursor = Cursors.WaitCursor;
						else
							this.Cursor = Cursors.Default;
						break;
				}
			}
		}

		/// <summary>
		/// Once the master record loads, the owner text is selected and focused so typing replaces
		/// it.
		/// </summary>
		private void ViewModel_MasterLoaded(object sender, EventArgs e)
		{
			_OwnerGroup.NordabexTextBox.SelectAll();
			_OwnerGroup.NordabexTextBox.Focus();
		}

		/// <summary>
		/// After a clear, focus returns to the location number with its text selected, ready for a
		/// new lookup.
		/// </summary>
		private void ViewModel_Cleared(object sender, EventArgs e)
		{
			_LocationNumberTextbox.SelectAll();
			_LocationNumberTextbox.Focus();
		}

		/// <summary>
		/// Restricts edits to the Service column only. An existing detail cancels the edit, so its
		/// service cannot change; a new detail gets a combo list of its current service plus the
		/// unallocated ones. Example: if the row's ServiceID is 2 and UnallocatedServices holds
		/// service 3, the list is [2, 3]; with no matching current service, only the unallocated
		/// services are listed.
		/// </summary>
		private void TapFeeGrid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			if (ViewModel != null)
			{
				TapFeeDetailViewModel EditDetail = FeeGrid.Rows[e.RowIndex].DataBoundItem as TapFeeDetailViewModel;
				if (EditDetail != null && FeeGrid.Columns[e.ColumnIndex].DataPropertyName == "ServiceID")
				{
					if (EditDetail.IsNew == true)
					{
						// The per-cell DataSource overrides the column's full list just for this
						// cell.
						DataGridViewComboBoxCell ServiceCell = FeeGrid.CurrentCell as DataGridViewComboBoxCell;
						if (ServiceCell != null)
						{
							BindingList<ServiceInfo> AvailableServices = new BindingList<ServiceInfo>();
							var selectedService = ViewModel.AvailableServices.Where(s => s.ID == EditDetail.ServiceID).FirstOrDefault();

							if (selectedService != null)
                                AvailableServices.Add(selectedService);

                            foreach (var service in ViewModel.UnallocatedServices)
								AvailableServices.Add(service);

							ServiceCell.DataSource = AvailableServices;
						}
					}
					else
						e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Finds the row by reference equality with its bound item; if the item is null or not
		/// displayed, nothing is selected.
		/// </summary>
		private void SelectDetailRow(TapFeeDetailViewModel DetailModel)
		{
			if (DetailModel != null)
			{
				DataGridViewRow Row = FeeGrid.Rows.Cast<DataGridViewRow>().Where(r => r.DataBoundItem == DetailModel).FirstOrDefault();
				if (Row != null)
				{
					FeeGrid.CurrentCell = Row.Cells[0];
					Row.Cells[0].Selected = true;
				}
			}
		}

		/// <summary>
		/// A true result from CancelClose keeps the form open; the base call comes after so
		/// FormClosing subscribers see that decision.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (ViewModel != null)
			{
				e.Cancel = ViewModel.CancelClose();
			}

			base.OnFormClosing(e);
		}

		/// <summary>
		/// Text fields bind through the shared binding source, while Enabled states and the grid
		/// bind to the model directly. The location number writes back only on validation; the
		/// other text boxes write back on every change.
		/// </summary>
		private void SetDataBindings(IUmsViewModel ViewModel)
		{
			EditTapFeeViewModel EditViewModel = ViewModel as EditTapFeeViewModel;
			if (EditViewModel == null)
				throw new ArgumentException("ViewModel type mismatch", "ViewModel");

			// View model datasource (and error provider
			ViewModelBindingSource.DataSource = EditViewModel;

			// Other
			EditViewModel.Owner = this;

			// Set before the grid's rows are bound, so existing ServiceID values can be shown by
			// name.
			GridColumns.ServiceColumn.DataSource = EditViewModel.AvailableServices;

			// Location number
			_LocationNumberTextbox.DataBindings.Add(() => _LocationNumberTextbox.Text, ViewModelBindingSource, () => EditViewModel.LocationNumber, false, DataSourceUpdateMode.OnValidation);
			// The search button's Enabled follows the same flag that makes the location text box
			// read-only.
			_LocationSearchButton.DataBindings.Add(() => _LocationSearchButton.Enabled, EditViewModel, () => EditViewModel.CanEditLocationNumber, false, DataSourceUpdateMode.OnPropertyChanged);

			// Location details
			_ServiceAddressGroup.NordabexTextBox.DataBindings.Add(() => _ServiceAddressGroup.NordabexTextBox.Text, ViewModelBindingSource, () => EditViewModel.ServiceAddress, false, DataSourceUpdateMode.OnPropertyChanged);
			_MeterNumberGroup.NordabexTextBox.DataBindings.Add(() => _MeterNumberGroup.NordabexTextBox.Text, ViewModelBindingSource, () => EditViewModel.MeterNumber, false, DataSourceUpdateMode.OnPropertyChanged);
			_MeterSizeGroup.NordabexTextBox.DataBindings.Add(() => _MeterSizeGroup.NordabexTextBox.Text, ViewModelBindingSource, () => EditViewModel.MeterSize, false, DataSourceUpdateMode.OnPropertyChanged);
			_CountyCodeGroup.NordabexTextBox.DataBindings.Add(() => _CountyCodeGroup.NordabexTextBox.Text, ViewModelBindingSource, () => EditViewModel.CountyCode, false, DataSourceUpdateMode.OnPropertyChanged);

			// Master properties
			_OwnerGroup.NordabexTextBox.DataBindings.Add(() => _OwnerGroup.NordabexTextBox.Text, ViewModelBindingSource, () => EditViewModel.OwnerBuilder, false, DataSourceUpdateMode.OnPropertyChanged);
			_FilingGroup.NordabexTextBox.DataBindings.Add(() => _FilingGroup.NordabexTextBox.Text, ViewModelBindingSource, () => EditViewModel.Filing, false, DataSourceUpdateMode.OnPropertyChanged);
			_BlockGroup.NordabexTextBox.DataBindings.Add(() => _BlockGroup.NordabexTextBox.Text, ViewModelBindingSource, () => EditViewModel.Block, false, DataSourceUpdateMode.OnPropertyChanged);
			_LotGroup.NordabexTextBox.DataBindings.Add(() => _LotGroup.NordabexTextBox.Text, ViewModelBindingSource, () => EditViewModel.Lot, false, DataSourceUpdateMode.OnPropertyChanged);

			// Set default states
			SetCanEditLocationNumber(EditViewModel.CanEditLocationNumber);
			// Initial read-only states are applied directly, because the PropertyChanged handler
			// is only attached at the end.
			SetCanEditMasterProperties(EditViewModel.CanEditMasterProperties);

			// Footer
			_TotalPaidTextBox.DataBindings.Add(() => _TotalPaidTextBox.Text, ViewModelBindingSource, () => EditViewModel.TotalPaid, false, DataSourceUpdateMode.OnPropertyChanged);
			_ReferenceTextBox.DataBindings.Add(() => _ReferenceTextBox.Text, ViewModelBindingSource, () => EditViewModel.Reference, false, DataSourceUpdateMode.OnPropertyChanged);

			// Grid
			FeeGrid.DataBindings.Add(() => FeeGrid.DataSource, EditViewModel, () => EditViewModel.TapFeeDetails);

			// Grid buttons
			_TapFeeGridGroup.AddBtn.DataBindings.Add(() => _TapFeeGridGroup.AddBtn.Enabled, EditViewModel, () => EditViewModel.CanAddDetail, false, DataSourceUpdateMode.OnPropertyChanged);
			_TapFeeGridGroup.DeleteBtn.DataBindings.Add(() => _TapFeeGridGroup.DeleteBtn.Enabled, EditViewModel, () => EditViewModel.CanDeleteDetail, false, DataSourceUpdateMode.OnPropertyChanged);

			// Form buttons
			_SaveButton.DataBindings.Add(() => _SaveButton.Enabled, EditViewModel, () => EditViewModel.CanSave, false, DataSourceUpdateMode.OnPropertyChanged);
			_ClearButton.DataBindings.Add(() => _ClearButton.Enabled, EditViewModel, () => EditViewModel.CanClear, false, DataSourceUpdateMode.OnPropertyChanged);

			// Events are attached last, after all bindings and states are in place.
			EditViewModel.PropertyChanged += ViewModel_PropertyChanged;
			EditViewModel.TapFeeMasterLoaded += ViewModel_MasterLoaded;
			EditViewModel.Cleared += ViewModel_Cleared;
		}
		/// <summary>
		/// Mirrors SetDataBindings: events are detached first so nothing reacts while bindings are
		/// removed. Read-only states are then reset from the outgoing model's current flags.
		/// </summary>
		private void ClearDataBindings(IUmsViewModel ViewModel)
		{
			EditTapFeeViewModel EditViewModel = ViewModel as EditTapFeeViewModel;
			if (EditViewModel == null)
				throw new ArgumentException("ViewModel type mismatch", "ViewModel");

			EditViewModel.Cleared -= ViewModel_Cleared;
			EditViewModel.TapFeeMasterLoaded -= ViewModel_MasterLoaded;
			EditViewModel.PropertyChanged -= ViewModel_PropertyChanged;

			_LocationNumberTextbox.DataBindings.Clear();
			_LocationSearchButton.DataBindings.Clear();

			_ServiceAddressGroup.NordabexTextBox.DataBindings.Clear();
			_MeterNumberGroup.NordabexTextBox.DataBindings.Clear();
			_MeterSizeGroup.NordabexTextBox.DataBindings.Clear();
			_CountyCodeGroup.NordabexTextBox.DataBindings.Clear();

			_OwnerGroup.NordabexTextBox.DataBindings.Clear();
			_FilingGroup.NordabexTextBox.DataBindings.Clear();
			_BlockGroup.NordabexTextBox.DataBindings.Clear();
			_LotGroup.NordabexTextBox.DataBindings.Clear();

			_TotalPaidTextBox.DataBindings.Clear();
			_ReferenceTextBox.DataBindings.Clear();

			FeeGrid.DataBindings.Clear();
			_TapFeeGridGroup.AddBtn.DataBindings.Clear();
			_TapFeeGridGroup.DeleteBtn.DataBindings.Clear();

			_SaveButton.DataBindings.Clear();
			_ClearButton.DataBindings.Clear();

			SetCanEditMasterProperties(EditViewModel.CanEditMasterProperties);
			SetCanEditLocationNumber(EditViewModel.CanEditLocationNumber);

			this.GridColumns.ServiceColumn.DataSource = null;

			// Release the view model
			EditViewModel.Owner = null;
			// Emptying the binding source last also detaches the error provider from the model.
			ViewModelBindingSource.DataSource = null;
		}

		/// <summary>
		/// The text box is read-only exactly when the flag is false.
		/// </summary>
		private void SetCanEditLocationNumber(bool CanEditLocationNumber)
		{
			_LocationNumberTextbox.ReadOnly = !CanEditLocationNumber;
		}

		/// <summary>
		/// The reference text box follows the master-properties flag too, although it sits in the
		/// footer.
		/// </summary>
		private void SetCanEditMasterProperties(bool CanEditMasterProperties)
		{
			_OwnerGroup.NordabexTextBox.ReadOnly = !CanEditMasterProperties;
			_FilingGroup.NordabexTextBox.ReadOnly = !CanEditMasterProperties;
			_BlockGroup.NordabexTextBox.ReadOnly = !CanEditMasterProperties;
			_LotGroup.NordabexTextBox.ReadOnly = !CanEditMasterProperties;
			_ReferenceTextBox.ReadOnly = !CanEditMasterProperties;
		}

		/// <summary>
		/// A bound model is cleared, then set to null through the setter, which removes the form's
		/// event handlers and bindings from it before the base disposes the controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing == true)
			{
				if (this.ViewModel != null)
				{
					this.ViewModel.Clear();
					this.ViewModel = null;
				}
			}

			base.Dispose(disposing);
		}
	}
}
