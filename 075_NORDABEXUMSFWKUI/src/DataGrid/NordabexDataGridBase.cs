/*
 * Extends the WinForms DataGrid so that the row at the bound CurrencyManager's position stays
 * highlighted, keyboard moves skip read-only columns, column widths refit when the scroll bars
 * appear or vanish, and colours follow the current skin. A rebind reaches the grid through
 * DataSourceChanged, which swaps the cached objCurrencyManager and wires its PositionChanged,
 * CurrentChanged and ItemChanged events into SelectRow. Most mouse, focus and key handlers also
 * end in SelectRow, which raises SelectedRowChange. Column header texts are loaded from resources
 * whenever the table styles collection changes. Skin colours are set on the grid first and then
 * copied onto each table style, and edits, messages and tooltips are reported to StateController
 * through the parent control.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Skins;
using NORDABEX.UMS.Skins.Interfaces;
using NORDABEX.UMS.FWK.UI.TableStyle;

namespace NORDABEX.UMS.FWK.UI.DataGrid
{
	public class NordabexDataGridBase : System.Windows.Forms.DataGrid, IValidator, IStateController, IResourceLabel, ISkinnable, IWPFChildAware
	{
		[Category("Action")]
		public event SelectedRowChangedHandler SelectedRowChange;

		[Category("Action")]
		public event EnterKeyPressHandler EnterKeyPress;

        public event EventHandler<EventArgs<DataGridColumnStyle>> ColumnHeaderClicked;

        [Category("Action")]
		public event EventHandler GridDoubleClick;

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Cached list manager of the current binding. It is null until a non-null DataSource is
		/// set and is cleared again when DataSource becomes null, so Position and Count then report
		/// -1 and 0.
		/// </summary>
		protected internal CurrencyManager objCurrencyManager;
		/// <summary>
		/// Row remembered by SelectRow and on Leave; a later rebind moves the new manager back to
		/// it.
		/// </summary>
		private int intLastFocusRow;
		private string strPrimaryKey;
		/// <summary>
		/// Set when GridHScrolled replaces the first small increment with a simulated drag, so the
		/// next EndScroll it receives is swallowed once.
		/// </summary>
		private bool blnInitialScroll;
		/// <summary>
		/// Set by OnMouseDown when the press lands on a column-resize border; intX holds the press
		/// X so mouse-up and double-click can tell a drag from a click.
		/// </summary>
		private bool blnColumnResize;
		private int intX;
		private bool blnIsColumnResized;
		/// <summary>
		/// Set by ProcessCmdKey when Escape is the latest key; ItemChanged then skips
		/// NotifyStateChange for the cancelled edit.
		/// </summary>
		private bool blnIsEscPressed;
		private bool blnIsValid;
		private bool blnEnableMultipleSelection;
		/// <summary>
		/// Raised on every rebind and cleared by the next mouse move or mouse-down; a mouse-down
		/// while it is set is routed to OnMouseUp instead.
		/// </summary>
		private bool blnDataSourceChanged;
		private bool blnWillNotifyStateChange;
		/// <summary>
		/// Mirrors SuspendBinding and ResumeBinding; the scroll-bar handlers do nothing while it is
		/// set.
		/// </summary>
		private bool blnSuspendBinding;
		private string strHeaderKey;
		/// <summary>
		/// Cell that last got a tooltip, -1 meaning none, so hovering inside one cell does not
		/// reset the tooltip on every move.
		/// </summary>
		private int intLastToolTipRow;
		private int intLastToolTipCol;
		private bool blnIsLabelFromResource;
		private GridSelectionMode enmSelectionMode;
		private IDataGridSkin skin;

		/// <summary>
		/// Designer overload: adds the grid to the container so it is disposed along with it.
		/// </summary>
		public NordabexDataGridBase(System.ComponentModel.IContainer container) : this()
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
		}

		public NordabexDataGridBase()
		{

			///
			/// This call is required by the Windows.Forms Designer.
			///
			InitializeComponent();

			this.blnInitialScroll = false;
			this.blnColumnResize = false;
			blnIsColumnResized = false;
			blnIsValid = true;
			blnDataSourceChanged = false;
			blnEnableMultipleSelection = true;
			blnWillNotifyStateChange = false;
			blnSuspendBinding = false;
			intLastToolTipRow = -1;
			intLastToolTipCol = -1;

			// The current skin is applied at once, and later changes arrive through the
			// SkinChanged handler that Dispose removes again; a handler left on SkinEngine's event
			// keeps the grid reachable.
			SetSkin(SkinEngine.CurrentSkin);

			SkinEngine.SkinChanged += SkinEngine_SkinChanged;

			blnIsLabelFromResource = true;

			UseColumnHeadersResource = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Handlers are only unhooked on explicit disposal: table styles are disposed,
			// subscribers of the grid's own events are dropped and the grid detaches from the skin
			// engine and the scroll bars.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}

				foreach (System.Windows.Forms.DataGridTableStyle ts in TableStyles)
				{
					ts.Dispose();
				}

				SelectedRowChange = null;
				EnterKeyPress = null;

				CurrentCellChanged -= SelectedRowChanged;
				MouseUp -= NordabexDataGridBase_MouseUp;
				Scroll -= SelectedRowChanged;
				Leave -= NordabexDataGridBase_Leave;
				MouseMove -= NordabexDataGridBase_MouseMove;
				DataSourceChanged -= NordabexDataGridBaseEx_DataSourceChanged;
				TableStyles.CollectionChanged -= TableStyles_CollectionChanged;
                VertScrollBar.VisibleChanged -= VertScrollBar_VisibleChanged;
				HorizScrollBar.VisibleChanged -= HorizScrollBar_VisibleChanged;
                SkinEngine.SkinChanged -= SkinEngine_SkinChanged;

				// Clearing the manager makes Position and Count report no rows once disposed.
				if (objCurrencyManager != null)
				{
					objCurrencyManager.ItemChanged -= objCurrencyManager_ItemChanged;
					objCurrencyManager.PositionChanged -= objCurrencyManager_PositionChanged;
					objCurrencyManager = null;
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.CaptionVisible = false;
			base.ReadOnly = true;
			base.RowHeadersVisible = false;
			base.Size = new System.Drawing.Size ( 130, 239 );
			this.CurrentCellChanged += new System.EventHandler(this.SelectedRowChanged);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.NordabexDataGridBase_MouseUp);
			this.Scroll += new System.EventHandler(this.SelectedRowChanged);
			this.Leave += new System.EventHandler(this.NordabexDataGridBase_Leave);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.NordabexDataGridBase_MouseMove);
			this.DataSourceChanged += new System.EventHandler(this.NordabexDataGridBaseEx_DataSourceChanged);
			this.DoubleClick += new System.EventHandler(this.NordabexDataGridBase_DoubleClick);
			this.TableStyles.CollectionChanged += TableStyles_CollectionChanged;
			this.VertScrollBar.VisibleChanged += new EventHandler(VertScrollBar_VisibleChanged);
            this.HorizScrollBar.VisibleChanged += new EventHandler(HorizScrollBar_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}
		#endregion

        /// <summary>
        /// When false, TableStyles_CollectionChanged leaves every header text as it is; the
        /// constructor sets it true to match the designer default.
        /// </summary>
        [DefaultValue(true)]
		public bool UseColumnHeadersResource { get; set; }

		#region Public Properties

		/// <summary>
		/// The row number that currently has input focus, zero based.
		/// </summary>
		[Browsable(false), DefaultValue(-1)]
		public int Position 
		{
			get
			{
				if (objCurrencyManager!=null)
				{
					return objCurrencyManager.Position;
				}
				else
				{
					return -1;
				}
			}
			// Only an upper bound is checked here. With multiple selection on, the old highlights
			// are cleared first, so after the move only the rows SelectRow marks remain selected.
			set
			{
				if (objCurrencyManager!=null && value < objCurrencyManager.Count)
				{
					if (blnEnableMultipleSelection)
					{
						ResetSelection();
					}
					objCurrencyManager.Position = value;
				}
			}
		}

		/// <summary>
		/// The number of rows in the data grid.
		/// </summary>
		[Browsable (false)]
		public int Count
		{
			// Reports 0 while nothing is bound.
			get
			{
				if (objCurrencyManager !=null)
				{
					return objCurrencyManager.Count;
				}
				else
				{
					return 0;
				}			
			}
		}

		/// <summary>
		/// Gates only the ItemChanged path; starting an edit and toggling a checkbox cell notify
		/// StateController regardless.
		/// </summary>
		[Category("Behavior"), DefaultValue(false)]
		public bool WillNotifyStateChange 
		{
			get 
			{
				return this.blnWillNotifyStateChange;
			}
			set 
			{
				this.blnWillNotifyStateChange = value;
			}
		}

		[Browsable (false), DefaultValue (null)]
		public string PrimaryKey
		{
			get
			{
				return strPrimaryKey;
			}
			set
			{
				strPrimaryKey = value;			
			}
		}

		/// <summary>
		/// SelectRow highlights rows only in Row mode; any other mode leaves selection to the base
		/// grid.
		/// </summary>
		[Category ("Appearance"), DefaultValue (GridSelectionMode.Row)]
		public GridSelectionMode SelectionMode
		{
			get
			{
				return enmSelectionMode;
			}
			set
			{
				enmSelectionMode = value;
			}
		}

		[Browsable (false)]
		public bool IsValid
		{
			// Result of the last ValidateData call; true until the first failing validation.
			get
			{
				return blnIsValid;
			}
		}

        /// <summary>
        /// gets or sets the flag indicating whether the given column is resized or not .
		/// </summary>
		[Browsable (false), DefaultValue (false)]
		public bool IsColumnResized
		{
			// Once set by a header drag or double-click, VertScrollBar_VisibleChanged stops
			// refitting column widths, so widths the user chose survive; callers may clear it to
			// re-enable fitting.
			get
			{
				return blnIsColumnResized;
			}
			set
			{
				blnIsColumnResized = value;
			}
		}

		[Category ("Behavior"), DefaultValue (true)]
		public bool EnableMultipleSelection
		{
			// When false, SelectRow clears the previous selection before marking the current row,
			// so one row stays highlighted; when true, the Position setter does the clearing
			// instead.
			get
			{
				return blnEnableMultipleSelection;
			}
			set
			{
				blnEnableMultipleSelection = value;
			}
		}

		[Browsable (false), DefaultValue (null)]
		public string HeaderKey
		{
			// Replaces the form and user-control prefix of header resource keys; for example
			// HeaderKey "Orders" with mapping name "Qty" looks up "Orders.Qty".
			get
			{
				return this.strHeaderKey;
			}
			set
			{
				this.strHeaderKey = value;
			}
		}

		[DefaultValue (false)]
		public bool RowHeadersVisible
		{
			// This and the next two properties forward to the base grid and carry DefaultValue
			// attributes that match the settings made in InitializeComponent.
			get
			{
				return base.RowHeadersVisible;
			}
			set
			{
				base.RowHeadersVisible = value;
			}
		}

		[DefaultValue (true)]
		public bool ReadOnly
		{
			get
			{
				return base.ReadOnly;
			}
			set
			{
				base.ReadOnly = value;
			}
		}

		[DefaultValue (false)]
		public bool CaptionVisible
		{
			get
			{
				return base.CaptionVisible;
			}
			set
			{
				base.CaptionVisible = value;
			}
		}

		[Browsable (false)]
		public virtual Color DefaultHeaderForeColor
		{
			// Compared in ShouldSerializeHeaderForeColor, so the designer writes HeaderForeColor
			// only when it differs from this value.
			get
			{
				return SystemColors.ControlText;
			}
		}

		#endregion

		#region Events Handler

		/// <summary>
		/// Selects the row at a valid manager position; any exception is shown in a message box
		/// rather than propagated.
		/// </summary>
		private void objCurrencyManager_PositionChanged(object sender, System.EventArgs e)
		{
			try
			{
                if (objCurrencyManager.Position > -1)
                {
                    Select(objCurrencyManager.Position);
                }
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// A disposing grid ignores rebinds. Otherwise the rebind flag is raised and the tooltip
		/// cache cleared, so the first hover over the new data sets a tooltip even on the same
		/// cell.
		/// </summary>
		private void NordabexDataGridBaseEx_DataSourceChanged(object sender, System.EventArgs e)
		{
			if (IsDisposed || Disposing)
				return;

			this.blnDataSourceChanged = true;
			intLastToolTipRow = -1;
			intLastToolTipCol = -1;

			try
			{
				if(DataSource != null)
				{
					if(objCurrencyManager != null)
					{
						objCurrencyManager.PositionChanged -= SelectedRowChanged;
		                objCurrencyManager.CurrentChanged -= SelectedRowChanged;
		                objCurrencyManager.ItemChanged -= objCurrencyManager_ItemChanged;
					}

                    // The old manager's selection handlers are removed before the new one is
                    // swapped in, so a rebind never leaves two managers calling SelectRow. The
                    // ItemChanged handler is removed from the old manager as well, so a rebind
                    // keeps a single subscription to that event.
                    objCurrencyManager = ListManager;

					objCurrencyManager.PositionChanged += SelectedRowChanged;
                    objCurrencyManager.CurrentChanged += SelectedRowChanged;
					objCurrencyManager.ItemChanged += objCurrencyManager_ItemChanged;

					// Restores the remembered row on the new list; a row past the end moves to the
					// last row, e.g. remembered row 7 on a 5-row list gives position 4.
					if(intLastFocusRow > 0 && intLastFocusRow < objCurrencyManager.Count)
					{
						objCurrencyManager.Position = intLastFocusRow;
					}
					else if(intLastFocusRow >= objCurrencyManager.Count)
					{
						objCurrencyManager.Position = objCurrencyManager.Count - 1;
					}
					
                    // When the restored row lies below the first screenful, a scroll value is
                    // derived by integer steps: Minimum 0, Maximum 100, Count 30, 10 visible rows
                    // and row 15 give (100 / 20) * (15 - 10 + 2) = 35.
                    if(VertScrollBar.Visible && intLastFocusRow >= VisibleRowCount)
					{
					    int pos = VertScrollBar.Minimum + ((VertScrollBar.Maximum - VertScrollBar.Minimum) / (objCurrencyManager.Count - VisibleRowCount)) * (intLastFocusRow - VisibleRowCount + 2);
					    // Replays a thumb drag the way the base grid receives one from the user:
					    // reset to 0, track to the target, set the position and end the scroll.
					    GridVScrolled(this, new ScrollEventArgs(ScrollEventType.ThumbTrack, 0));
						GridVScrolled(this, new ScrollEventArgs(ScrollEventType.ThumbTrack, pos));
						GridVScrolled(this, new ScrollEventArgs(ScrollEventType.ThumbPosition, pos));
						GridVScrolled(this, new ScrollEventArgs(ScrollEventType.EndScroll, pos));		
					}
					// Highlights the restored row and raises SelectedRowChange for the new
					// binding.
					SelectRow();
				}
				else
				{
					// On unbinding, the manager is detached and dropped so Position and Count fall
					// back to -1 and 0.
					if(objCurrencyManager != null)
					{
						objCurrencyManager.PositionChanged -= SelectedRowChanged;
		                objCurrencyManager.CurrentChanged -= SelectedRowChanged;
		                objCurrencyManager.ItemChanged -= objCurrencyManager_ItemChanged;
		                objCurrencyManager = null;
					}
				}
			}
			catch (Exception ex)
			{
                MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Reports a state change as soon as a cell editor starts, independent of
		/// WillNotifyStateChange.
		/// </summary>
		protected override void ColumnStartedEditing(Control editingControl)
		{
			base.ColumnStartedEditing(editingControl);
			NotifyStateChange();
		}

		/// <summary>
		/// Remembers the row for a later rebind, clears the status message and re-highlights the
		/// current row if the selection was lost while leaving.
		/// </summary>
		private void NordabexDataGridBase_Leave(object sender, System.EventArgs e)
		{
			try
			{
				if (IsDisposed || Disposing)
					return;

				intLastFocusRow = CurrentCell.RowNumber;
				ResetMessage ();
				if (objCurrencyManager != null && objCurrencyManager.Position > -1 && !IsSelected (objCurrencyManager.Position))
				{
					SelectRow ();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show (ex.Message);
			}
		}

		/// <summary>
		/// Shows a per-cell tooltip: a DataGridCheckBoxColumn shows its ToolTipText, a
		/// DataGridBoolColumn its header text, and any other column the cell value as text.
		/// </summary>
		private void NordabexDataGridBase_MouseMove ( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			int intLastRow = -1;
			try
			{
				string displayText = "";
				HitTestInfo hi = this.HitTest(new Point(e.X, e.Y));

                if (DataSource != null && objCurrencyManager != null)
                {
				    DataGridTableStyle dgts = GetCurrentTableStyle();

                    if (dgts != null)
                    {
                        // The hit type check keeps header, border and empty-area hits out; the
                        // cache check below limits work to moves into a new cell.
                        if (hi.Row < objCurrencyManager.Count && hi.Type == HitTestType.Cell && hi.Row != intLastRow)
                        {
                            if (intLastToolTipRow != hi.Row || intLastToolTipCol != hi.Column)
                            {
                                intLastToolTipRow = hi.Row;
                                intLastToolTipCol = hi.Column;

                                // A hit past the last column style ends the method here, which
                                // also skips clearing the rebind flag at the end.
                                if (hi.Column >= dgts.GridColumnStyles.Count)
                                    return;

                                if (dgts.GridColumnStyles[hi.Column] is DataGridCheckBoxColumn)
                                {
                                    displayText = ((DataGridCheckBoxColumn)dgts.GridColumnStyles[hi.Column]).ToolTipText;
                                }
                                else if (dgts.GridColumnStyles[hi.Column] is DataGridBoolColumn)
                                {
                                    displayText = dgts.GridColumnStyles[hi.Column].HeaderText;
                                }
                                else
                                {
                                    displayText = this[hi.Row, hi.Column].ToString();
                                }

                                SetToolTip (this, displayText);
                                intLastRow = hi.Row;
                            }
                        }
                    }
				}
				// In read-only mode every move re-highlights the current row if it is not marked.
				if (this.ReadOnly)
				{
					if ( this.Position > -1 && !IsSelected ( this.Position ) )
					{
						this.SelectRow ();
					}
				}
			}
			catch (Exception ex)
			{
                MessageBox.Show(ex.Message);
			}
			// Clearing the rebind flag after the first move means only a mouse-down that arrives
			// before any move takes the OnMouseDown redirect.
			blnDataSourceChanged = false;
		}

		/// <summary>
		/// An item change notifies StateController only when enabled and not caused by Escape, then
		/// re-highlights the current row.
		/// </summary>
		private void objCurrencyManager_ItemChanged(object sender, System.Windows.Forms.ItemChangedEventArgs e)
		{
			try
			{
                if (!blnIsEscPressed && blnWillNotifyStateChange)
                {
                    NotifyStateChange();
                }
			    SelectRow();
			}
			catch (Exception ex)
			{
                MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// In an editable grid, a click on an editable DataGridBoolColumn cell flips the stored
		/// value directly and reports a state change; every mouse-up ends in SelectRow.
		/// </summary>
		private void NordabexDataGridBase_MouseUp (object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if (!this.ReadOnly)
				{
					DataGridTableStyle currentTableStyle = GetCurrentTableStyle ();
					if ( currentTableStyle != null )
					{
						HitTestInfo hTest = HitTest (e.X, e.Y);
						if ( hTest.Type == HitTestType.Cell && !currentTableStyle.GridColumnStyles [hTest.Column].ReadOnly && currentTableStyle.GridColumnStyles [hTest.Column] is DataGridBoolColumn )
						{
							base [hTest.Row, hTest.Column] = !( bool ) base [hTest.Row, hTest.Column];
							NotifyStateChange ();
						}
					}
				}
				SelectRow ();
			}
			catch (Exception ex)
			{
				MessageBox.Show (ex.Message);
			}
		}

		private void NordabexDataGridBase_Invalidated (object sender, System.Windows.Forms.InvalidateEventArgs e)
		{
			try
			{
				if (IsDisposed || Disposing)
					return;

				if (Position > -1)
				{
					ResetSelection ();
					SelectRow ();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show (ex.Message);
			}
		}

		/// <summary>
		/// Shared handler for CurrentCellChanged, Scroll and the manager's PositionChanged and
		/// CurrentChanged, all funnelled into SelectRow.
		/// </summary>
		private void SelectedRowChanged(object sender, System.EventArgs e)
		{
			SelectRow();
		}

		#endregion

		/// <summary>
		/// Central selection step. It marks the manager's row only with a valid position, Row mode
		/// and at least one visible row; an IndexOutOfRangeException from the base grid is ignored,
		/// other exceptions go to the caller's catch.
		/// </summary>
		protected internal void SelectRow ()
		{
            try
            {
                if (IsDisposed || Disposing)
                    return;

                if (objCurrencyManager != null && objCurrencyManager.Position > -1
                                               && SelectionMode == GridSelectionMode.Row && VisibleRowCount > 0)
                {
                    if (!blnEnableMultipleSelection)
                    {
                        ResetSelection();
                    }
                    Select(objCurrencyManager.Position);
                    intLastFocusRow = objCurrencyManager.Position;
                }
            }
            catch (IndexOutOfRangeException) { }

			// TabStop is true only while a current row exists, so an empty grid is skipped by Tab;
			// SelectedRowChange is raised on every call that gets this far, even when nothing was
			// marked.
			TabStop = this.Position > -1;

			OnSelectedRowChanged ();
		}

		/// <summary>
		/// Entering the grid highlights the current row and posts the grid's status message through
		/// StateController.
		/// </summary>
		protected override void OnEnter( EventArgs e )
		{
			base.OnEnter( e );
			try
			{
				this.SelectRow ();
				this.SetMessage ( this );
			}
			catch (Exception ex)
			{
                MessageBox.Show (ex.Message);
			}
		}

		protected override void OnMouseEnter (EventArgs e)
		{
			base.OnMouseEnter (e);
			// The message is only posted once the window handle exists.
			if ( Created )
			{
				this.SetMessage ( this );
			}
		}
		/// <summary>
		/// Editable grids: Tab, Shift+Tab, Left and Right move to the next editable cell through
		/// GetNextColumn, falling back to the base grid when none exists. Read-only grids: Left and
		/// Right are swallowed, Up on the first row and Down on the last are swallowed, Tab and
		/// Shift+Tab move focus out through SelectControl, and Return raises EnterKeyPress.
		/// </summary>
		protected override bool ProcessCmdKey ( ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData )
		{
            if (IsDisposed || Disposing)
			    return base.ProcessCmdKey(ref msg, keyData);

			try
			{
				// Reset on each key, so only an Escape that was the latest key suppresses the
				// ItemChanged notification.
				this.blnIsEscPressed = false;
				if (!this.ReadOnly)
				{
					int columnHorizMovement = -1;
					if (keyData == (Keys.Tab | Keys.Shift)  || keyData == Keys.Left )
					{
						columnHorizMovement = 0;
					}
					else if ( keyData == Keys.Tab || keyData == Keys.Right )
					{
						columnHorizMovement = 1;
					}
					else if ( keyData == Keys.Escape )
					{
						this.blnIsEscPressed = true;
					}

					if ( columnHorizMovement == -1 )
					{
						return base.ProcessCmdKey ( ref msg, keyData );
					}
					if ( GetNextColumn ( columnHorizMovement == 1 ) == false )
					{
						return base.ProcessCmdKey ( ref msg, keyData );
					}
					return true;
				}
				if ( keyData == Keys.Left)
				{
					return true;
				}
				else if (  keyData == Keys.Right )
				{
					return true;
				}
				else if ( keyData == (Keys.Up ))
				{
					if (objCurrencyManager != null)
					{
						if (objCurrencyManager.Position == 0)
						{
							return true;
						}
					}
				}
				else if ( keyData == (Keys.Down))
				{
					if (objCurrencyManager != null)
					{
						if (objCurrencyManager.Position == objCurrencyManager.Count - 1)
						{
							return true;
						}
					}
				}
				else if ( keyData == (Keys.Tab | Keys.Shift) )
				{
                    SelectControl(Parent, false);
					return true;        
				}
				else if ( keyData == Keys.Tab)
				{
                    SelectControl(Parent, true);
					return true;
				}
				else if ( keyData == Keys.Return)
				{
					this.OnEnterKeyPress();
					return true;
				}
				else if ( keyData == Keys.Escape)
				{
					this.blnIsEscPressed = true;
				}
			}
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
			return base.ProcessCmdKey(ref msg, keyData);  
		}

		/// <summary>
		/// Mirrors the editable-grid column movement of ProcessCmdKey for keys that reach
		/// dialog-key processing; when GetNextColumn finds nothing, the base grid handles the key.
		/// </summary>
		protected override bool ProcessDialogKey ( Keys keyData )
		{
			if (IsDisposed || Disposing)
				return base.ProcessDialogKey(keyData);

			if (!ReadOnly)
			{
				int columnHorizMovement = -1;
				if (keyData == (Keys.Tab | Keys.Shift)  || keyData == Keys.Left )
				{
					columnHorizMovement = 0;
				}
				else if ( keyData == Keys.Tab || keyData == Keys.Right )
				{
					columnHorizMovement = 1;
				}

				if ( columnHorizMovement == -1 )
				{
					return base.ProcessDialogKey ( keyData );
				}
				if ( GetNextColumn ( columnHorizMovement == 1 ) == true )
				{
					return true;
				}
			}
            return base.ProcessDialogKey(keyData);
		}

		/// <summary>
		/// Walks columns in the chosen direction, skipping read-only ones and wrapping to the other
		/// end of the next or previous row. With 4 columns, columns 1 and 3 read-only and the cell
		/// at row 2, column 2, moving forward tests 3, wraps to 0 with a row step of 1 and lands on
		/// row 3, column 0.
		/// </summary>
		private bool GetNextColumn ( bool forward )
		{
			DataGridTableStyle currTableStyle = this.GetCurrentTableStyle ();
			if ( currTableStyle == null )
			{
				// A table style is only found while a manager exists, so objCurrencyManager is
				// non-null past this check.
				return false;
			}
			int currColumn	= CurrentCell.ColumnNumber;
			int currRow		= CurrentCell.RowNumber;
			int vertSpecial	= 0;
			const int horizPlusPlus	= 1;
			const int horizSubSub	= -1;

			int horizSpecial	= ( forward ) ? horizPlusPlus : horizSubSub;

			int columnTemp		= currColumn + horizSpecial;
			bool foundColumn	= false;

			if ( columnTemp >= currTableStyle.GridColumnStyles.Count )
			{
				columnTemp	= 0;
				vertSpecial	= ( forward ) ? 1 : -1;
			}
			else if ( columnTemp < 0 )
			{
				columnTemp	= currTableStyle.GridColumnStyles.Count - 1;
				vertSpecial	= ( forward ) ? 1 : -1;
			}

			// The loop stops once it comes back to the starting column, so an all-read-only row
			// cannot loop forever.
			while ( columnTemp > -1 && columnTemp < currTableStyle.GridColumnStyles.Count && columnTemp != currColumn )
			{
				if ( currTableStyle.GridColumnStyles [ columnTemp ].ReadOnly == false )
				{
					foundColumn = true;
					break;
				}
				else
				{
					columnTemp = columnTemp + horizSpecial;
					if ( columnTemp >= currTableStyle.GridColumnStyles.Count )
					{
						columnTemp = 0;
						vertSpecial = ( forward ) ? 1 : -1;
					}
					else if ( columnTemp < 0 ) // we get a negative column index when forward value is false
					{
						columnTemp = currTableStyle.GridColumnStyles.Count - 1;
						vertSpecial = ( forward ) ? 1 : -1;
					}
				}
			}
			currRow = currRow + vertSpecial;
			// Coming back to the starting column after a wrap still counts when that column is
			// editable; a single-column grid thus moves to the same column in the next row.
			if ( columnTemp == currColumn && vertSpecial != 0 && currTableStyle.GridColumnStyles [ columnTemp ].ReadOnly == false )
			{
				foundColumn = true;
			}
			// A target row outside the list returns false, leaving the key to the base grid.
			if ( foundColumn && currRow > -1 && currRow < this.objCurrencyManager.Count )
			{
				if ( currRow != this.CurrentCell.RowNumber )
				{
					// Lets queued window messages run before the current cell moves to another
					// row.
					Application.DoEvents ();
				}
				CurrentCell = new DataGridCell ( currRow, columnTemp );
			}
			else
			{
				return false;
			}
			return true;
		}

        /// <summary>
        /// Moves focus past the grid by tab order. Forward, the parent selects the next tab stop
        /// after the grid without wrapping, and on failure the search repeats one container higher.
        /// Backward, the search starts from the grid's own parent inside the container above it and
        /// wraps. It stops when no container is left.
        /// </summary>
        private void SelectControl(Control parent, bool forward)
        {
            Control ctl = this;
            if (parent != null && parent.Parent != null && !forward)
            {
                ctl = Parent;
                parent = parent.Parent;
            }
            if (parent == null)
            {
                return;
            }

            if (parent.SelectNextControl(ctl, forward, true, true, !forward))
            {
                return;
            }
            else
            {
                SelectControl(parent.Parent, forward);
            }
        }

		/// <summary>
		/// Raised at the end of each completed SelectRow call.
		/// </summary>
		protected virtual void OnSelectedRowChanged ()
		{
			if ( SelectedRowChange != null )
			{
				SelectedRowChange ();
			}
		}

		protected virtual void OnEnterKeyPress ()
		{
			if ( EnterKeyPress != null )
			{
				EnterKeyPress ();
			}
		}

		/// <summary>
		/// Lets subclasses stop the automatic width fitting and small-change updates driven by
		/// scroll-bar visibility.
		/// </summary>
		protected void RemoveScrollBarEventHandlers()
        {
            VertScrollBar.VisibleChanged -= VertScrollBar_VisibleChanged;
            HorizScrollBar.VisibleChanged -= HorizScrollBar_VisibleChanged;
        }

		/// <summary>
		/// Refits visible columns to the client width when both scroll bars are shown or both are
		/// hidden; mixed states, suspended binding and user-resized columns leave widths alone.
		/// </summary>
		private void VertScrollBar_VisibleChanged(object sender, EventArgs e)
	    {
			if (blnSuspendBinding || IsDisposed || Disposing || VertScrollBar == null || VertScrollBar.IsDisposed || VertScrollBar.Disposing)
				return;

	        if (VertScrollBar.Visible && !blnIsColumnResized && HorizScrollBar.Visible)
	        {
				DataGridTableStyle currentTableStyle = GetCurrentTableStyle();

				if (currentTableStyle == null)
					return;

				// has an additional width of 4 flat couldn't trace where it comes from...
				int newWidth = this.Width - this.VertScrollBar.Width - (currentTableStyle.RowHeadersVisible ? currentTableStyle.RowHeaderWidth : 0) - 4;
				int initialWidth = 0;
				foreach (DataGridColumnStyle dataGridColStyle in currentTableStyle.GridColumnStyles)
				{
					if (dataGridColStyle.Width > 0)
					{
						initialWidth += dataGridColStyle.Width;
					}
				}

				// Refitting only happens when the columns fit within the width that would be free
				// without the vertical bar; wider layouts keep their widths.
				if (initialWidth > (newWidth + this.VertScrollBar.Width))
					return;

				DataGridColumnStyle lastDataGridColStyle = null;
				int sum = 0;
				// Each visible column is scaled in proportion and truncated: widths 100, 150 and a
				// hidden 0 on a 379 target give 151 and 227, summing to 378; zero-width columns
				// stay hidden.
				foreach (DataGridColumnStyle dataGridColStyle in currentTableStyle.GridColumnStyles)
				{
					if (dataGridColStyle.Width > 0)
					{
						lastDataGridColStyle = dataGridColStyle;
						var newWidthCol = (int)((double)dataGridColStyle.Width / (double)initialWidth * newWidth);
						sum += newWidthCol;
						dataGridColStyle.Width = newWidthCol;
					}
				}
		        if (lastDataGridColStyle != null)
		        {
                    // The truncation remainder goes to the last visible column, so in the example
                    // 227 becomes 228 and the columns fill exactly 379.
                    lastDataGridColStyle.Width = (newWidth - sum) + lastDataGridColStyle.Width;
                }
                this.Refresh();
            }
	        else if (!this.VertScrollBar.Visible && !blnIsColumnResized && !HorizScrollBar.Visible)
	        {
		        var currentTableStyle = GetCurrentTableStyle();

		        if (currentTableStyle != null)
		        {
                    // has an additional width of 4 flat couldn't trace where it comes from...
			        int newWidth = this.Width - 4 - (currentTableStyle.RowHeadersVisible ? currentTableStyle.RowHeaderWidth : 0);
			        DataGridColumnStyle lastDataGridColStyle = null;
			        int initialWidth = 0;
			        foreach (DataGridColumnStyle dataGridColStyle in currentTableStyle.GridColumnStyles)
			        {
				        if (dataGridColStyle.Width > 0)
				        {
					        initialWidth += dataGridColStyle.Width;
				        }
			        }

			        // Here columns are only widened; a layout already wider than the target is
			        // left as is.
			        if (initialWidth > newWidth)
				        return;

			        int sum = 0;
			        foreach (DataGridColumnStyle dataGridColStyle in currentTableStyle.GridColumnStyles)
			        {
				        if (dataGridColStyle.Width > 0)
				        {
					        lastDataGridColStyle = dataGridColStyle;
					        var newWidthCol = (int) ((double) dataGridColStyle.Width/(double) initialWidth*newWidth);
					        sum += newWidthCol;
					        dataGridColStyle.Width = newWidthCol;
				        }
			        }
			        if (lastDataGridColStyle != null)
			        {
				        lastDataGridColStyle.Width = (newWidth - sum) + lastDataGridColStyle.Width;                        
			        }
		        }
	        }
	    }

	    private void HorizScrollBar_VisibleChanged(object sender, EventArgs e)
	    {
	        SetHorizSmallChange();
	    }

	    /// <summary>
	    /// Sets the horizontal small change to the width of the first visible column, so an arrow
	    /// click scrolls about one column; without a table style the value is kept.
	    /// </summary>
	    private void SetHorizSmallChange()
	    {
			if (IsDisposed || Disposing || HorizScrollBar == null || HorizScrollBar.IsDisposed || HorizScrollBar.Disposing)
				return;

			var smallChange = HorizScrollBar.SmallChange;
			var currentTableStyle = GetCurrentTableStyle();
			if (HorizScrollBar.Visible && !this.blnSuspendBinding)
			{
				if (currentTableStyle != null)
				{
					foreach (DataGridColumnStyle dataGridColStyle in currentTableStyle.GridColumnStyles)
					{
						if (dataGridColStyle.Width > 0)
						{
							smallChange = dataGridColStyle.Width;
							break;
						}
					}
				}

                HorizScrollBar.SmallChange = smallChange;
			}
	    }

	    /// <summary>
	    /// The first mouse-down after a rebind, with no move in between, is run as a mouse-up and
	    /// the base mouse-down is skipped. Otherwise the press records whether it hit a
	    /// column-resize border and where.
	    /// </summary>
	    protected override void OnMouseDown(MouseEventArgs e)
		{
			if ( this.blnDataSourceChanged )
			{
				this.blnDataSourceChanged = false;
                OnMouseUp(e);
			}
            else
            {
			    if ( this.HitTest(e.X, e.Y).Type == HitTestType.ColumnResize )
			    {
				    blnColumnResize = true;
				    intX = e.X;
			    }
                else
                {
                    blnColumnResize = false;
			    }

				Application.DoEvents();

                base.OnMouseDown(e);
            }
		}

		/// <summary>
		/// A double-click on a resize border without horizontal movement marks columns as resized
		/// and updates the small change. The first block clears blnColumnResize, so the second only
		/// runs when columns were already marked resized.
		/// </summary>
		protected override void OnDoubleClick(EventArgs e)
		{
			var location = this.PointToClient(Cursor.Position);

			if ( !blnIsColumnResized && blnColumnResize && intX == location.X )
			{
				blnIsColumnResized = true;
				blnColumnResize = false;
				SetHorizSmallChange();
			}

			if ( intX == location.X && blnColumnResize)
			{
			    SetHorizSmallChange();
				blnColumnResize = false;
			}

			base.OnDoubleClick(e);
		}

		/// <summary>
		/// A resize press released at another X counts as a user resize, so fitting stops and the
		/// small change follows the new first column width. A release on a column header raises
		/// ColumnHeaderClicked with that column's style.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			if ( !blnIsColumnResized && blnColumnResize && e.X != intX )
			{
				blnIsColumnResized = true;
				SetHorizSmallChange();
				blnColumnResize = false;
			}
			else if ( blnColumnResize && e.X != intX )
			{
				SetHorizSmallChange();
				intX = e.X;
				blnColumnResize = false;
			}

			var hitTestInfo = HitTest(e.X, e.Y);
			if (hitTestInfo.Type == HitTestType.ColumnHeader)
			{
				var tableStyle = this.GetCurrentTableStyle();
				if (tableStyle != null)
				{
					var column = tableStyle.GridColumnStyles[hitTestInfo.Column];
					if (column != null)
					{
						this.OnColumnHeaderClicked(column);
					}
				}
			}
		}

	    /// <summary>
	    /// Raises ColumnHeaderClicked through the shared RaiseEvent helper with the column as
	    /// payload; a null column throws.
	    /// </summary>
	    protected virtual void OnColumnHeaderClicked(DataGridColumnStyle column)
	    {
	        if (column == null)
	        {
	            throw new ArgumentNullException("column");
	        }

            NORDABEX.UMS.SDK.Common.Utils.Extensions.Events.RaiseEvent(this, this.ColumnHeaderClicked, column);
	    }

	    /// <summary>
	    /// Sorts by mapping name; an empty name throws, while a missing table style or column does
	    /// nothing.
	    /// </summary>
	    public void SortColumn(string columnName, ListSortDirection sortDirection)
		{
			if (string.IsNullOrEmpty(columnName))
			{
				throw new ArgumentException("No column name provided.", "columnName");
			}

			var tableStyle = this.GetCurrentTableStyle();
			if (tableStyle == null)
			{
				return;
			}

			var column = tableStyle.GridColumnStyles[columnName];
			if (column == null)
			{
				return;
			}

			this.SortColumn(column, sortDirection);
		}

	    /// <summary>
	    /// Passes the column's PropertyDescriptor and direction to SetSort on the current list
	    /// manager.
	    /// </summary>
	    public void SortColumn(DataGridColumnStyle column, ListSortDirection sortDirection)
	    {
			if (column == null)
			{
				throw new ArgumentNullException("column");
			}

	        this.ListManager.SetSort(column.PropertyDescriptor, sortDirection);
	    }

	    /// <summary>
	    /// Both values are read from the current list manager on each access.
	    /// </summary>
	    public ListSortDirection SortDirection => this.ListManager.GetSortDirection();

        public PropertyDescriptor SortProperty => this.ListManager.GetSortProperty();

	    /// <summary>
	    /// At the far left, the first small increment is replaced by a simulated drag to the first
	    /// visible column width, so one click reveals a whole column. With a first column of 80 and
	    /// Maximum 500 the thumb goes straight to 80; if Value plus that width reaches Maximum, the
	    /// base grid handles the click normally.
	    /// </summary>
	    protected override void GridHScrolled(object sender, ScrollEventArgs se)
		{
			if (IsDisposed || Disposing || HorizScrollBar == null || HorizScrollBar.IsDisposed || HorizScrollBar.Disposing)
			{
				base.GridHScrolled(sender, se);
				return;
			}

			if ( HorizScrollBar.Value == 0 )
			{
				var smallChange = HorizScrollBar.SmallChange;
				var currentTableStyle = GetCurrentTableStyle();
				if (currentTableStyle != null)
				{
					foreach (DataGridColumnStyle dataGridColStyle in currentTableStyle.GridColumnStyles)
					{
						if (dataGridColStyle.Width > 0)
						{
							smallChange = dataGridColStyle.Width;
							break;
						}
					}
				}

				if ( se.Type == ScrollEventType.SmallIncrement && HorizScrollBar.Value + smallChange < HorizScrollBar.Maximum )
				{
					blnInitialScroll = true;
					se = new ScrollEventArgs ( ScrollEventType.ThumbTrack, 0 );
					base.GridHScrolled ( sender, se );
					se = new ScrollEventArgs ( ScrollEventType.ThumbTrack, smallChange );
					base.GridHScrolled ( sender, se );
					se = new ScrollEventArgs ( ScrollEventType.ThumbPosition, smallChange );
					base.GridHScrolled ( sender, se );
					se = new ScrollEventArgs ( ScrollEventType.EndScroll, smallChange );
					base.GridHScrolled ( sender, se );
					return;
				}
			}
			// Swallows the one EndScroll that follows the simulated drag.
			if ( se.Type == ScrollEventType.EndScroll && blnInitialScroll )
			{
				blnInitialScroll = false;
				return;
			}
			base.GridHScrolled ( sender, se );
		}

		/// <summary>
		/// Picks a table style by name: the table of the current DataRowView, else the bound
		/// DataTable's name, else DataMember for a DataSet. Returns null without styles, without a
		/// manager, for other source types or when no style has that name, which turns off the
		/// column features that depend on it.
		/// </summary>
		protected DataGridTableStyle GetCurrentTableStyle()
		{
			string strCurrentTableStyleKey = null;
			if ( TableStyles.Count > 0 && objCurrencyManager != null )
			{
				if ( Position > -1 && objCurrencyManager.Current != null && ( objCurrencyManager.Current is System.Data.DataRowView ) )
				{
					strCurrentTableStyleKey = ( ( System.Data.DataRowView) objCurrencyManager.Current).Row.Table.TableName;
				}
				else if ( DataSource is System.Data.DataTable )
				{
					strCurrentTableStyleKey = ( ( System.Data.DataTable) DataSource).TableName;
				}
				else if ( DataSource is System.Data.DataSet )
				{
					//for multiple table view (Master-Details) then Datamember = parent TableName...
					strCurrentTableStyleKey = DataMember;
				}
			}

			if ( strCurrentTableStyleKey != null && TableStyles [ strCurrentTableStyleKey ] != null )
			{
				return TableStyles [ strCurrentTableStyleKey ];
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Resets to valid and, for an editable grid, validates every editable column that
		/// implements IValidator. Each column is validated even after a failure and the results are
		/// ANDed; a read-only grid is always valid.
		/// </summary>
		public void ValidateData ()
		{
			blnIsValid = true;
			if ( !this.ReadOnly )
			{
				DataGridTableStyle currTableStyle = this.GetCurrentTableStyle ();

				if ( currTableStyle != null )
				{
					foreach ( DataGridColumnStyle col in currTableStyle.GridColumnStyles )
					{
						if ( col.ReadOnly == false && col is IValidator)
						{
							IValidator columnValidator = ( IValidator ) col;
							columnValidator.ValidateData ();
							blnIsValid &= columnValidator.IsValid;
						}
					}
				}
			}
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress (e);
		}

		/// <summary>
		/// On every change to the styles collection all styles are re-skinned and header texts
		/// rebuilt. Without HeaderKey the key prefix is the form name, then the outermost run of
		/// UserControl ancestors or the grid itself: form MainForm, grid grdOrders placed directly
		/// on it and mapping Qty give "MainForm.grdOrders.Qty".
		/// </summary>
		private void TableStyles_CollectionChanged ( object sender, CollectionChangeEventArgs e )
		{
			if (IsDisposed || Disposing)
				return;

			string strTSPrefix = string.Empty;
			if ( this.strHeaderKey == null )
			{
				strTSPrefix = this.FindFormEx () != null ? this.FindFormEx ().Name + "." : string.Empty;

				Control walker = this;
				while ( walker.Parent is UserControl )
				{
					walker = walker.Parent;
				}
				if ( walker != null )
				{
					strTSPrefix = string.Format("{0}{1}{2}", strTSPrefix, walker.Name, ".");
				}
			}
			else
			{
				strTSPrefix = string.Format("{0}{1}", strHeaderKey, ".");
			}

			foreach ( DataGridTableStyle ts in this.TableStyles )
			{
				ApplySkinsToTableStyles ( ts );
                // Styles that take headers from resources themselves are skipped, as is everything
                // when UseColumnHeadersResource is false; zero-width columns get their default
                // header text back.
                if (! ( ts is NordabexDataGridTableStyle && ( ( NordabexDataGridTableStyle )ts).IsCoulmnHeaderFromResource ) && UseColumnHeadersResource)
                {
                    foreach (DataGridColumnStyle dgCol in ts.GridColumnStyles)
                    {
                        if (dgCol.Width == 0)
                        {
                            dgCol.ResetHeaderText();
                        }
                        else if (IsLabelFromResource && dgCol.Width > 0)
                        {
                            dgCol.HeaderText = ResourceHolder.GetGridHeaders(string.Format("{0}{1}", strTSPrefix, dgCol.MappingName));
                        }
                    }
                }
            }
		}

		#region IStateController Members

		/// <summary>
		/// Forwards with includeGrid set to true.
		/// </summary>
		public void EnableControl (bool isEnabled)
		{
			EnableControl (isEnabled, true);
		}

		public void EnableControl (bool isEnabled, bool includeGrid)
		{
		}

		/// <summary>
		/// These members forward to StateController, passing the grid or its parent as the context.
		/// </summary>
		public void NotifyStateChange ()
		{
			StateController.NotifyStateChange ( this );
		}

		public void SetMessage ( Control sender )
		{
			StateController.SetMessage ( Parent, sender );
		}

		public void ResetMessage ()
		{
		    StateController.ResetMessage( Parent );
		}

		public void SetToolTip ( Control ctl, string strToolTip )
		{
			StateController.SetToolTip ( Parent, ctl, strToolTip );
		}
		#endregion

		#region IResourceLabel Members

        [DefaultValue(true), Browsable(false), EditorBrowsable(EditorBrowsableState.Advanced)]
        public virtual bool IsLabelFromResource
		{
			// When false, visible columns keep their designer header texts.
			get
			{
				return this.blnIsLabelFromResource;
			}
			set
			{
				this.blnIsLabelFromResource = value;
			}
		}
		#endregion

		/// <summary>
		/// DoubleClick carries no position, so the current cursor point decides whether a cell was
		/// hit; only cell double-clicks raise GridDoubleClick.
		/// </summary>
		private void NordabexDataGridBase_DoubleClick(object sender, EventArgs e)
		{
            var location = this.PointToClient(Cursor.Position);
			HitTestInfo hti = this.HitTest ( location );
			if ( hti.Type == HitTestType.Cell && GridDoubleClick != null )
			{
				GridDoubleClick ( sender, e );
			}
		}

		public DataRow CopyCurrentRow ()
		{
			if ( objCurrencyManager != null && objCurrencyManager.Current is System.Data.DataRowView )
			{
				System.Data.DataRow dr = ( ( System.Data.DataRowView ) objCurrencyManager.Current ).Row;
				dr.Table.NewRow ();
			}
			return null;
		}

		/// <summary>
		/// Only acts while bound; the flag keeps the scroll-bar handlers idle until ResumeBinding.
		/// </summary>
		public void SuspendBinding()
		{
			if ( objCurrencyManager != null )
			{
				objCurrencyManager.SuspendBinding();
				blnSuspendBinding = true;
			}
		}

		public void ResumeBinding()
		{
			if ( objCurrencyManager != null )
			{
				objCurrencyManager.ResumeBinding();
				blnSuspendBinding = false;
			}
		}

		#region Implementation of ISkinnable

		/// <summary>
		/// Looks up the skin registered for the base DataGrid type; a null holder or a skin that is
		/// not an IDataGridSkin falls back to default colours.
		/// </summary>
		public void SetSkin ( ISkinHolder holder )
		{
			skin = holder == null ? null : holder.GetSkin ( typeof ( System.Windows.Forms.DataGrid ) ) as IDataGridSkin;

			ApplySkin ();
		}

		/// <summary>
		/// Each skin colour that is Color.Empty resets the grid property to its default, while
		/// GridLineStyle is always copied. Table styles are updated last, because they copy the
		/// grid's resulting colours.
		/// </summary>
		public void ApplySkin ()
		{
			if ( skin == null )
			{
				this.ResetBackColor ();
				ResetAlternatingBackColor ();
				ResetGridLineColor ();
				ResetHeaderBackColor ();
				ResetHeaderForeColor ();
				ResetLinkColor ();
				ResetLinkHoverColor ();
				ResetSelectionBackColor ();
				ResetSelectionForeColor ();
			}
			else
			{
				if ( skin.BackColor == Color.Empty )
				{
					this.ResetBackColor ();
				}
				else
				{
					this.BackColor = skin.BackColor;
				}

				if ( skin.AlternatingBackColor == Color.Empty )
				{
					ResetAlternatingBackColor ();
				}
				else
				{
					AlternatingBackColor = skin.AlternatingBackColor;
				}

				if ( skin.GridLineColor == Color.Empty )
				{
					ResetGridLineColor ();
				}
				else
				{
					GridLineColor = skin.GridLineColor;
				}

				GridLineStyle = skin.GridLineStyle;

				if ( skin.HeaderBackColor == Color.Empty )
				{
					ResetHeaderBackColor ();
				}
				else
				{
					HeaderBackColor = skin.HeaderBackColor;
				}

				if ( skin.HeaderForeColor == Color.Empty )
				{
					ResetHeaderForeColor ();
				}
				else
				{
					HeaderForeColor = skin.HeaderForeColor;
				}

				if ( skin.LinkColor == Color.Empty )
				{
					ResetLinkColor ();
				}
				else
				{
					LinkColor = skin.LinkColor;
				}

				if ( skin.SelectionBackColor == Color.Empty )
				{
					ResetSelectionBackColor ();
				}
				else
				{
					SelectionBackColor = skin.SelectionBackColor;
				}

				if ( skin.SelectionForeColor == Color.Empty )
				{
					ResetSelectionForeColor ();
				}
				else
				{
					SelectionForeColor = skin.SelectionForeColor;
				}

				if ( skin.LinkHoverColor == Color.Empty )
				{
					ResetLinkHoverColor ();
				}
				else
				{
					LinkHoverColor = skin.LinkHoverColor;
				}
			}

			foreach ( DataGridTableStyle ts in this.TableStyles )
			{
				ApplySkinsToTableStyles ( ts );
			}
		}

		/// <summary>
		/// Re-skins the grid whenever the skin engine switches skins.
		/// </summary>
		private void SkinEngine_SkinChanged ( object sender, SkinChangedEventArgs e )
		{
			SetSkin ( e.SkinHolder );
		}

		/// <summary>
		/// Copies the grid's current colours, not the skin's, so it has to run after the grid
		/// properties are set.
		/// </summary>
		private void ApplySkinsToTableStyles ( DataGridTableStyle ts )
		{
			ts.AlternatingBackColor = AlternatingBackColor;
			ts.BackColor = BackColor;
			ts.GridLineColor = GridLineColor;
			ts.GridLineStyle = GridLineStyle;
			ts.HeaderBackColor = HeaderBackColor;
			ts.HeaderForeColor = HeaderForeColor;
			ts.LinkColor = LinkColor;
			ts.SelectionBackColor = SelectionBackColor;
			ts.SelectionForeColor = SelectionForeColor;
			ts.LinkHoverColor = LinkHoverColor;
		}

		/// <summary>
		/// Fixed highlight colours per type; any other type gives Color.Empty.
		/// </summary>
		protected internal static Color GetSkinColorForHighLightType(HighlightType type)
		{
			Color color;
			switch (type)
			{
				case HighlightType.Error:
					color = Color.Tomato;
					break;

				case HighlightType.Success:
					color = Color.LightGreen;
					break;

				case HighlightType.Warning:
					color = Color.Khaki;
					break;

				default:
					color = Color.Empty;
					break;
			}

			return color;
		}

		protected override bool ShouldSerializeHeaderForeColor()
		{
			return HeaderForeColor != DefaultHeaderForeColor;
		}

		#endregion

        /// <summary>
        /// Set when the grid is hosted in WPF; IsInputKey only consults key bindings while it is
        /// non-null.
        /// </summary>
        public System.Windows.UIElement ParentElement { get; set; }

	    /// <summary>
	    /// When hosted, every key-binding command found for the key is executed with its parameter
	    /// and the key is claimed as input; without a host or without bindings the base grid
	    /// decides.
	    /// </summary>
	    protected override bool IsInputKey(Keys keyData)
	    {
	        if (ParentElement == null)
	        {
	            return base.IsInputKey(keyData);
	        }

	        var commands = this.GetKeyBindingCommands(keyData);
	        if (!commands.Any())
	        {
	            return base.IsInputKey(keyData);
	        }

	        foreach (var pair in commands)
	        {
	            pair.Key.Execute(pair.Value);
            }

	        return true;
        }
	}
}
