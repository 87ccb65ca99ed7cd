using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Panel;
using NORDABEX.UMS.FWK.UI.TabControl;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common.Utils.ControlPanel
{
	/// <summary>
	/// Provides extension methods for changing the inner size properties of NordaBex controls
	/// </summary>
	public static class ACPResizeUtils
	{
		#region Universal Methods

		/// <summary>
		/// Adds a table panel as the main panel with the default properties for NordaBexDataGridTbg, and all the passed additional buttons<br/>
		/// Replaces the content of the datagrid with a table layout panel with the additional buttons placed on the bottom left
		/// </summary>
		/// <param name="dataGrid">dataGrid</param>
		/// <param name="dataGridAdditionalButtons">All additional buttons that preferably are <see cref="NordabexButtonBase"/>s</param>
		/// <param name="triBtnAdditionalButtons">Additional buttons to add to <paramref name="dataGrid"/> <see cref="NordabexDataGridTbg.nordabexTriBtn"/></param>
		/// <param name="hideTriButtons">Flag to leave out the <paramref name="dataGrid"/> <see cref="NordabexDataGridTbg.nordabexTriBtn"/></param>
		public static void CreateTableLayoutForDataGrid(this NordabexDataGridTbg dataGrid, Control[] dataGridAdditionalButtons = null, Control[] triBtnAdditionalButtons = null,
			bool hideTriButtons = false)
		{
			dataGrid.SuspendLayout();
			// Every child is removed here, so the grid and tri buttons are re-added below through
			// the new table; any other child of the data grid is dropped.
			dataGrid.Controls.Clear();
			dataGrid.AutoSize = dataGrid.TabStop = true;
			dataGrid.Dock = DockStyle.Fill;

			// When hideTriButtons is true the tri buttons are left out of the new table, so they
			// stay detached from the data grid.
			var resTable = CreateTableLayoutForDataGrid(dataGrid.grdBaseEx, hideTriButtons ? null : dataGrid.nordabexTriBtn, dataGridAdditionalButtons, triBtnAdditionalButtons,
				"NordabexDataGridTbg");
			// The table is suspended before it is attached so adding it to the data grid does not
			// trigger a layout pass mid-build.
			resTable.SuspendLayout();
			dataGrid.Controls.Add(resTable);
			resTable.ResumeLayout(false);

			dataGrid.ResumeLayout(false);
		}

		/// <summary>
		/// Creates the main table panel for the <see cref="NordabexDataGridBaseEx"/><br/>
		/// The additional buttons are added to a buttons panel, which is then added to the main table panel;
		/// if there is at least one button
		/// </summary>
		/// <param name="dataGrid"><see cref="NordabexDataGridBaseEx"/></param>
		/// <param name="triButtons">
		/// <see cref="NordabexTriBtn"/>
		/// </param>
		/// <param name="dataGridAdditionalButtons">All additional buttons that preferably are <see cref="NordabexButtonBase"/>s</param>
		/// <param name="triBtnAdditionalButtons">
		/// All additional buttons that preferably are <see cref="NordabexButtonBase"/>s
		/// </param>
		/// <param name="parentName">
		/// Name of the parent resize panel (<see cref="NordabexDataGridTbg"/>, <see cref="NordabexDataGridBasic"/>)
		/// </param>
		public static NordabexTableLayoutPanel CreateTableLayoutForDataGrid(NordabexDataGridBaseEx dataGrid, NordabexTriBtn triButtons, Control[] dataGridAdditionalButtons,
			Control[] triBtnAdditionalButtons, string parentName)
		{
			// The name is derived from the caller, e.g. "NordabexDataGridTbg" gives
			// "NordabexDataGridTbgDataGridPanel".
			var resultTable = CreateTable(parentName + "DataGridPanel");

			#region Suspend Layout

			resultTable.SuspendLayout();
			dataGrid.SuspendLayout();
			triButtons?.SuspendLayout();

			#endregion

			#region Setup dataGrid

			dataGrid.AutoSize = dataGrid.AutoSizeColumnWidth = true;
			dataGrid.Dock = DockStyle.Fill;

			#endregion

			// A two by two grid is only built when there is something to place under the grid;
			// otherwise a single cell holds the grid alone.
			if (triButtons != null || (dataGridAdditionalButtons != null && dataGridAdditionalButtons.Any()))
			{
				// Row 0 holds the grid and row 1 the buttons; the second argument picks which row
				// or column takes the remaining space.
				resultTable.AddAutoSizedRowStyles(2, 0);
				resultTable.AddAutoSizedColumnStyles(2, 0);

				// The grid spans both columns so the left button panel and the right tri buttons
				// share row 1 beneath it.
				resultTable.SetColumnSpan(dataGrid, 2);

				if (dataGridAdditionalButtons != null && dataGridAdditionalButtons.Any())
				{
					var flowTable = CreateButtonsPanel(parentName + "DataGrid", dataGridAdditionalButtons);

					#region Set Anchor Dock

					flowTable.Dock = DockStyle.None;
					// Anchored left and not docked, so the panel keeps its own width at the bottom
					// left instead of stretching across the cell.
					flowTable.Anchor = AnchorStyles.Left;

					#endregion

					resultTable.Controls.Add(flowTable, 0, 1);
				}

				if (triButtons != null)
				{
					// The tri buttons are rebuilt before they are placed in the cell so their new
					// table exists when the outer layout resumes.
					CreateTableLayoutForNordabexTriBtn(triButtons, triBtnAdditionalButtons);

					resultTable.Controls.Add(triButtons, 1, 1);
				}
			}
			else
			{
				resultTable.AddRowStyles(1);
				resultTable.AddColumnStyles(1);
			}

			// The grid is added after the row and column styles exist, so it lands in a defined
			// cell at position 0, 0.
			resultTable.Controls.Add(dataGrid, 0, 0);

			#region Resume Layout

			// Resumed in reverse order of suspension, inner controls first, and with false so no
			// layout runs until the outer host resumes.
			triButtons?.ResumeLayout(false);
			dataGrid.ResumeLayout(false);
			resultTable.ResumeLayout(false);

			#endregion

			return resultTable;
		}

		/// <summary>
		/// Replaces the content of the <see cref="NordabexTriBtn"/> with a table layout panel holding its buttons<br/>
		/// The additional buttons are placed before the add, edit and delete buttons
		/// </summary>
		/// <param name="additionalButtons">Collection of additional buttons preferably as <see cref="NordabexButtonBase"/></param>
		/// <param name="triBtn"><see cref="NordabexTriBtn"/></param>
		public static void CreateTableLayoutForNordabexTriBtn(this NordabexTriBtn triBtn, Control[] additionalButtons = null)
		{
			#region Suspend Layout

			triBtn.SuspendLayout();
			// Clearing drops the original arrangement; the add, edit and delete buttons are
			// re-added through the buttons table below.
			triBtn.Controls.Clear();

			#endregion

			#region Set NordabexTriBtn Size

			triBtn.AutoSize = triBtn.TabStop = true;
			triBtn.Dock = DockStyle.None;
			triBtn.Anchor = AnchorStyles.Right;
			triBtn.Margin = Padding.Empty;
			triBtn.Padding = ACPSizeManager.ControlPadding;

			#region NordabexButtons

			#region Set Padding

			triBtn.NordabexAddBtn.Margin = triBtn.NordabexEditBtn.Margin = triBtn.NordabexDeleteBtn.Margin = triBtn.NordabexDeleteBtn.Padding =
				triBtn.NordabexEditBtn.Padding = triBtn.NordabexAddBtn.Padding = Padding.Empty;

			#endregion

			#region Set Size

			// Caps the three standard buttons at 24 by 24 even though AutoSize is set on them
			// later in CreateButtonsPanel.
			triBtn.NordabexAddBtn.MaximumSize = triBtn.NordabexEditBtn.MaximumSize = triBtn.NordabexDeleteBtn.MaximumSize = new(24, 24);

			#endregion

			#endregion

			#endregion

			#region Create Buttons Table Layout

			Control[] allButtons = new Control[] { triBtn.NordabexAddBtn, triBtn.NordabexEditBtn, triBtn.NordabexDeleteBtn };
			if (additionalButtons != null && additionalButtons.Any())
			{
				// Concatenating in this order puts the additional buttons to the left of add, edit
				// and delete.
				allButtons = additionalButtons.Concat(allButtons).ToArray();
			}

			// Add all buttons into one table layout panel
			NordabexTableLayoutPanel buttonsTable = CreateButtonsPanel("NordabexTriBtn", allButtons);
			buttonsTable.SuspendLayout();
			triBtn.Controls.Add(buttonsTable);
			buttonsTable.ResumeLayout(false);

			#endregion

			#region Resume Layout

			triBtn.ResumeLayout(false);

			#endregion
		}

		/// <summary>
		/// Example: LabeledInput, ComboBox, PictureBox<br/>
		/// Creates a table panel to store the <paramref name="labeledInput"/> and the <paramref name="control"/> in a grid<br/>
		/// while keeping the <see cref="Control.TabIndex"/> of <paramref name="labeledInput"/>
		/// </summary>
		/// <param name="labeledInput">Control that is an <seealso cref="ILabeledInput"/></param>
		/// <param name="control">Control that is not an <seealso cref="ILabeledInput"/></param>
		/// <param name="controlWidthPercentage">
		/// Determines the <paramref name="control"/>'s width percentage in the <see cref="NordabexTableLayoutPanel"/> <br/>
		/// <paramref name="labeledInput"/> width will automatically be set to (100% - <paramref name="controlWidthPercentage"/>)
		/// </param>
		public static NordabexTableLayoutPanel AddLabeledInputAndControl(Control labeledInput, Control control, float controlWidthPercentage = 50)
		{
			// The name joins both control names, e.g. "txtA" and "btnB" give "txtAbtnBContainer".
			var resultTable = CreateTable(labeledInput.Name + control.Name + "Container");

			#region Suspend Layout

			resultTable.SuspendLayout();
			labeledInput.SuspendLayout();
			control.SuspendLayout();

			#endregion

			#region Setup LabeledInput

			labeledInput.AutoSize = true;
			labeledInput.Dock = DockStyle.Fill;

			#endregion

			#region Setup Result Panel

			resultTable.Dock = DockStyle.Top;
			// The table takes the labeled input's TabIndex so tab order keeps its place once the
			// input sits inside the table.
			resultTable.TabIndex = labeledInput.TabIndex;
			// The two percentages sum to 100, e.g. the default 50 gives 50 and 50, and 20 gives 80
			// for the input and 20 for the control.
			resultTable.AddColumnStyles(100 - controlWidthPercentage, controlWidthPercentage);
			resultTable.AddRowStyles(1);

			#endregion

			// Added in this order so the labeled input fills the first column and the control the
			// second.
			resultTable.Controls.AddRange(new[] { labeledInput, control });

			#region Resume Layout

			control.ResumeLayout(false);
			labeledInput.ResumeLayout(false);
			resultTable.ResumeLayout(false);

			#endregion

			return resultTable;
		}

		/// <summary>
		/// Creates a horizontal <see cref="NordabexTableLayoutPanel"/> with all <paramref name="buttons"/> <br/>
		/// With no margin or padding, <see cref="Control.AutoSize"/> equal to true<br/>
		/// and <see cref="Control.Dock"/> set to <see cref="DockStyle.Fill"/>
		/// </summary>
		/// <param name="parentName">Name of the parent these buttons will be placed in</param>
		/// <param name="buttons">All buttons to be added</param>
		public static NordabexTableLayoutPanel CreateButtonsPanel(string parentName, params Control[] buttons)
		{
			var resultFlow = CreateTable(parentName + "ButtonsPanel");

			// With a null or empty array an empty named table is returned with no row or column
			// styles.
			if (buttons != null && buttons.Any())
			{
				#region Suspend Layout

				resultFlow.SuspendLayout();

				#endregion

				#region Setup Layout

				resultFlow.AddRowStyles(1);
				// One column per button, so n buttons give a single row of n columns.
				resultFlow.AddColumnStyles(buttons.Count());

				#endregion

				#region Setup Buttons

				foreach (var btn in buttons)
				{
					#region Suspend Layout

					btn.SuspendLayout();

					#endregion

					#region Setup Button

					btn.AutoSize = true;
					btn.Dock = DockStyle.None;
					// Anchoring left and right, not docking, lets each button stretch to its
					// column width while keeping its own height.
					btn.Anchor = AnchorStyles.Left | AnchorStyles.Right;

					#endregion

					resultFlow.Controls.Add(btn);

					#region Resume Layout

					btn.ResumeLayout(false);

					#endregion
				}

				#endregion

				#region Set Control Positions

				// Runs after every button is added, so the positions cover all of them in
				// insertion order.
				resultFlow.SetCellPositionsForControls();

				#endregion

				#region Resume Layout

				resultFlow.ResumeLayout(false);

				#endregion
			}

			// Ignores empty/null collections

			return resultFlow;
		}

		/// <summary>
		/// Creates a horizontal table from a collection of controls
		/// </summary>
		/// <param name="name">Name of the resulting table</param>
		/// <param name="controls">Collection of controls to add to the table</param>
		/// <returns></returns>
		public static NordabexTableLayoutPanel CreateHorizontalTableFromControls(string name, params Control[] controls)
		{
			NordabexTableLayoutPanel table = CreateTable(name);

			if (controls != null && controls.Any())
			{
				#region Suspend Layout

				table.SuspendLayout();

				#endregion

				#region Setup Layout

				table.AddColumnStyles(controls.Count());
				table.AddRowStyles(1);

				#endregion

				table.Controls.AddRange(controls);

				#region Resume Layout

				table.ResumeLayout(false);

				#endregion
			}

			return table;
		}

		/// <summary>
		/// Creates a vertical table from a collection of controls
		/// </summary>
		/// <param name="name">Name of the resulting table</param>
		/// <param name="controls">Collection of controls to add to the table</param>
		/// <returns></returns>
		public static NordabexTableLayoutPanel CreateVerticalTableFromControls(string name, params Control[] controls)
		{
			NordabexTableLayoutPanel table = CreateTable(name);

			if (controls != null && controls.Any())
			{
				#region Suspend Layout

				table.SuspendLayout();

				#endregion

				#region Setup Layout

				table.AddColumnStyles(1);
				table.AddRowStyles(controls.Count());

				#endregion

				table.Controls.AddRange(controls);

				#region Resume Layout

				table.ResumeLayout(false);

				#endregion
			}

			return table;
		}

		#endregion

		/// <summary>
		/// Frequently used table for large forms with an info panel on top, a tab control on the bottom left and a group box on the bottom right
		/// </summary>
		/// <param name="infoPanel">
		/// Panel placed in on the top spanning to the width of the entire form
		/// </param>
		/// <param name="infoTabControl">
		/// Tab Panel placed on the bottom left part of the form
		/// </param>
		/// <param name="messageCenterGroup">
		/// <see cref="NordabexGroupBox"/> placed on the bottom right part of the form
		/// </param>
		/// <param name="parentName">Name of the form or caller of this method</param>
		public static NordabexTableLayoutPanel CreateCustomerOwnerTabPanel(NordabexTableLayoutPanel infoPanel, NordabexTabControl infoTabControl, NordabexGroupBox messageCenterGroup,
			string parentName)
		{
			var mainPanel = CreateTable(parentName + "MainPanel");

			#region Suspend Layout

			mainPanel.SuspendLayout();
			infoPanel.SuspendLayout();
			infoTabControl.SuspendLayout();
			messageCenterGroup.SuspendLayout();

			#endregion

			#region Setup Message Center Group

			messageCenterGroup.Padding = ACPSizeManager.ControlPadding;

			#endregion

			#region Setup mainPanel

			// The columns split 63 to 37 and the rows 23 to 77, putting the info panel on top and
			// the tab control and group box beneath.
			mainPanel.AddColumnStyles(63, 37);
			mainPanel.AddRowStyles(23, 77);

			#endregion

			mainPanel.Controls.Add(infoPanel, 0, 0);
			mainPanel.Controls.Add(infoTabControl, 0, 1);
			mainPanel.Controls.Add(messageCenterGroup, 1, 1);

			// The info panel spans both columns so it runs across the full width of the form.
			mainPanel.SetColumnSpan(infoPanel, 2);

			#region Resume Layout

			messageCenterGroup.ResumeLayout(false);
			infoTabControl.ResumeLayout(false);
			infoPanel.ResumeLayout(false);
			mainPanel.ResumeLayout(false);

			#endregion

			return mainPanel;
		}

		/// <summary>
		/// Stacks the input over the content in one column; the input row auto-sizes and the
		/// content row takes the remaining height.
		/// </summary>
		public static NordabexTableLayoutPanel CreateInputAndContentPanel(Control input, Control content, string parentName)
		{
			var mainPanel = CreateTable(parentName + "MainPanel");

			#region Suspend Layout

			mainPanel.SuspendLayout();
			input.SuspendLayout();
			content.SuspendLayout();

			#endregion

			#region Setup Input

			input.AutoSize = true;
			input.Dock = DockStyle.None;
			// Anchored top left, not docked, so the input keeps its natural size in the auto-sized
			// first row.
			input.Anchor = AnchorStyles.Left | AnchorStyles.Top;

			#endregion

			#region Setup Table

			mainPanel.AddColumnStyles(1);
			mainPanel.AddAutoSizedRowStyles(2, 1);

			#endregion

			mainPanel.Controls.AddRange(new[] { input, content });

			#region Resume Layout

			content.ResumeLayout(false);
			input.ResumeLayout(false);
			mainPanel.ResumeLayout(false);

			#endregion

			return mainPanel;
		}

		/// <summary>
		/// Creates a new <see cref="NordabexTableLayoutPanel"/> and sets all the optimization styles, first suspending <br/>
		/// and then resuming the layout when the process is complete
		/// </summary>
		/// <param name="name">Name of the resulting table</param>
		/// <returns>A <see cref="NordabexTableLayoutPanel"/> containing the default optimization styles</returns>
		public static NordabexTableLayoutPanel CreateTable(string name)
		{
			var table = new NordabexTableLayoutPanel();

			// Optimization styles are set before any property changes so the table is configured
			// with them from the start.
			table.SetOptimizationStyles();

			table.SuspendLayout();
			table.AutoSize = true;
			table.Dock = DockStyle.Fill;

			table.Margin = Padding.Empty;
			table.Padding = Padding.Empty;
			// A null name becomes an empty string so callers that join names onto it do not need a
			// null check.
			table.Name = name ?? string.Empty;

			table.ResumeLayout(false);

			return table;
		}

		/// <summary>
		/// Determines how to parse the <paramref name="labeledInput"/> and what type of layout to create, depending on the runtime type of the object
		/// </summary>
		/// <param name="labeledInput">Control that implements <see cref="ILabeledInput"/></param>
		/// <param name="parentName">Name of the parent panel calling the method</param>
		public static void CreateTableLayoutForLabeledInput(this ILabeledInput labeledInput, string parentName = null)
		{
			// Password groups take their own path, which in turn lays out their inner labeled
			// input through this method.
			if (labeledInput is NordabexPwdTxtGrp pwdGrp)
			{
				pwdGrp.CreateTableLayoutForNordabexPwdTxtGrp("NordabexPwdTxtGrp");
				return;
			}

			// Create Base
			var labeledInputControl = labeledInput as Control;

			#region Suspend Layout

			labeledInput.Input.SuspendLayout();
			labeledInput.Label.SuspendLayout();
			labeledInput.MandatoryLabel.SuspendLayout();

			labeledInputControl.SuspendLayout();

			#endregion

			// Clear Controls
			labeledInputControl.Controls.Clear();

			#region Create Size and Positioning

			labeledInput.Label.AutoSize = labeledInput.MandatoryLabel.AutoSize = true;
			labeledInputControl.AutoSize = labeledInputControl.TabStop = labeledInput.Input.AutoSize = true;

			labeledInput.Input.Dock = DockStyle.Fill;
			labeledInputControl.Dock = DockStyle.Fill;

			labeledInputControl.Margin = labeledInputControl.Padding = Padding.Empty;

			#endregion

			#region Setup Label

			var lblLabel = labeledInput.Label;
			var lblMand = labeledInput.MandatoryLabel;

			lblLabel.Dock = lblMand.Dock = DockStyle.None;

			// The label will be in the middle (bottom) of the table
			// The mandatory label will be placed at the bottom of that, to match the Label's baseline
			lblLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			// The mandatory label is anchored top so that inside the flow it lines up with the
			// label's baseline.
			lblMand.Anchor = AnchorStyles.Top | AnchorStyles.Left;

			// Without a usable parent name the generated panel names start with "ILabeledInput".
			if (string.IsNullOrWhiteSpace(parentName))
			{
				parentName = "ILabeledInput";
			}

			var finalGrid = new LabeledInputPanel(labeledInput.Label, labeledInput.Input, parentName);

			var flow = new NordabexFlowLayoutPanel
			{
				AutoSize = true,
				Dock = DockStyle.None,
				Anchor = AnchorStyles.Bottom | AnchorStyles.Left,
				Margin = Padding.Empty,
				Padding = Padding.Empty,
				Name = parentName + "LabeledInputLabelPanel"
			};

			#region Suspend Layout

			flow.SuspendLayout();

			#endregion

			// The label comes before the mandatory label so the marker follows the label text.
			flow.Controls.AddRange(new Control[] { labeledInput.Label, labeledInput.MandatoryLabel });

			#endregion

			#region Setup Table

			#region Suspend Layout

			finalGrid.SuspendLayout();

			#endregion

			// Set column styles to 100% and row styles with first one being the default size and the second one being 100%
			finalGrid.AddAutoSizedRowStyles(2, 1);
			finalGrid.AddColumnStyles(1);

			// The flow goes in row 0 and the input in row 1, matching the auto-sized first row and
			// 100% second row.
			finalGrid.Controls.AddRange(new Control[] { flow, labeledInput.Input });

			// Correct positioning of controls for the datepicker
			if (labeledInputControl is NordabexLblDatePickerControl)
			{
				// Only the date picker gets explicit cell positions; other inputs rely on the
				// order they were added.
				finalGrid.SetCellPositionsForControls();
			}

			#endregion

			// Assigning the property to itself re-applies the mandatory state so the newly
			// arranged mandatory label reflects it.
			labeledInput.IsMandatory = labeledInput.IsMandatory;

			#region Add to Control

			labeledInputControl.Controls.Add(finalGrid);

			#endregion

			#region Resume Layout

			labeledInput.MandatoryLabel.ResumeLayout(false);
			labeledInput.Label.ResumeLayout(false);
			labeledInput.Input.ResumeLayout(false);
			flow.ResumeLayout(false);
			finalGrid.ResumeLayout(false);
			labeledInputControl.ResumeLayout(false);

			#endregion
		}

		#region Internal Methods

		/// <summary>
		/// Initializes resizing and additional controls
		/// </summary>
		/// <param name="pwdTxtGroup">Password Text Group to add the additional button to the secondary textbox</param>
		/// <param name="parentName">Name of the call parent</param>
		private static void CreateTableLayoutForNordabexPwdTxtGrp(this NordabexPwdTxtGrp pwdTxtGroup, string parentName = null)
		{
			if (string.IsNullOrWhiteSpace(parentName))
			{
				parentName = "NordabexPwdTxtGrp";
			}

			#region Pre-Suspend layout

			pwdTxtGroup.SuspendLayout();
			pwdTxtGroup.btnShowInfo.SuspendLayout();

			#endregion

			// Clear controls before adding new ones

			pwdTxtGroup.Controls.Clear();

			// Create LabeledInput ILabeledInput with the labeled input resize type
			pwdTxtGroup.ltgTxtGrp.CreateTableLayoutForLabeledInput(parentName);

			#region Setup Button

			pwdTxtGroup.btnShowInfo.AutoSize = pwdTxtGroup.TabStop = pwdTxtGroup.AutoSize = true;
			pwdTxtGroup.Dock = DockStyle.Fill;
			pwdTxtGroup.Margin = pwdTxtGroup.Padding = Padding.Empty;

			pwdTxtGroup.btnShowInfo.AutoSizeMode = AutoSizeMode.GrowAndShrink;

			pwdTxtGroup.btnShowInfo.Dock = DockStyle.None;
			pwdTxtGroup.btnShowInfo.Anchor = AnchorStyles.Left;

			#endregion

			// The button takes 20% of the width and the text group the other 80%.
			NordabexTableLayoutPanel newTableLayout = AddLabeledInputAndControl(pwdTxtGroup.ltgTxtGrp, pwdTxtGroup.btnShowInfo, 20);

			#region Suspend Layout

			newTableLayout.SuspendLayout();

			#endregion

			pwdTxtGroup.Controls.Add(newTableLayout);

			#region Post Resume Layout

			pwdTxtGroup.btnShowInfo.ResumeLayout(false);
			newTableLayout.ResumeLayout(false);

			pwdTxtGroup.ResumeLayout(false);

			#endregion
		}

		#endregion
	}
}
