/*
 * Lets a user move items between two bound list boxes: an available list bound to a
 * caller-supplied data source and a selected list bound to an internal List<object>. The arrow
 * buttons take the current row of one list's CurrencyManager and add it to the other's list. Each
 * move then rebinds both boxes, restores clamped selections and raises SelectedItemsChanged. The
 * up and down buttons reorder the selected list. Every move and reorder ends by recomputing which
 * buttons are enabled, so a button is only clickable when its list has something to act on.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.ListBox;

namespace NORDABEX.UMS.FWK.UI
{
    public class NordabexMoverListBox : NordabexUserControl
    {
        #region Events

        /// <summary>
        /// Raised after each left or right move, with no arguments; reordering with the up and down
        /// buttons does not raise it.
        /// </summary>
        public event SelectedItemsChangedHandler SelectedItemsChanged;

        #endregion

        #region MemberVariables

        /// <summary>
        /// Kept so the available box can be rebound to the same source after every move.
        /// </summary>
        private object objAvailableItemsDataSource;
        private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox clbAvailableItems;
        private NORDABEX.UMS.FWK.UI.Button.ImageButton btnMoveRight;
        private NORDABEX.UMS.FWK.UI.Button.ImageButton btnMoveLeft;
        private NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox clbSelectedItems;
        private NORDABEX.UMS.FWK.UI.Button.ImageButton btnGroupingUp;
        private NORDABEX.UMS.FWK.UI.Button.ImageButton btnGroupingDown;
        private string strAvailableItemsDisplayMemeber;
        private string strAvailableItemsValueMemeber;
        /// <summary>
        /// Backing list of the selected box; its contents are the items the user has chosen, in the
        /// order shown.
        /// </summary>
        private System.Collections.IList lstSelectedItems = new System.Collections.Generic.List<object>();
        #endregion

        #region Constructors

        /// <summary>
        /// Both boxes are bound before the click handlers are wired, and the available box starts
        /// with a null source until AvailableItemsDataSource is set. Single selection keeps each
        /// CurrencyManager's Current on the one highlighted row that a move acts on.
        /// </summary>
        public NordabexMoverListBox()
        {
            InitializeComponent();
            
            PopulateAvailableList();
            PopulateSelectedList();

            btnMoveRight.Click += new System.EventHandler(btnMoveRight_Click);
            btnMoveLeft.Click += new System.EventHandler(btnMoveLeft_Click);
            btnGroupingUp.Click += new System.EventHandler(btnGroupingUp_Click);
            btnGroupingDown.Click += new System.EventHandler(btnGroupingDown_Click);
            clbSelectedItems.SelectedIndexChanged += new System.EventHandler(clbSelectedItems_SelectedIndexChanged);
            clbSelectedItems.SelectionMode = System.Windows.Forms.SelectionMode.One;
            clbAvailableItems.SelectionMode = System.Windows.Forms.SelectionMode.One;

            EnableDisableLeftRightButtons();
            EnableDisableUpDownButtons();

        }
        #endregion

        #region public Properties
        /// <summary>
        /// Setting a new source empties the selected list, because its items came from the previous
        /// source; at design time only the field is stored.
        /// </summary>
        [Browsable(false)]
        public object AvailableItemsDataSource
        {
            get { return objAvailableItemsDataSource; }
            set
            {
                objAvailableItemsDataSource = value;
                if (!this.DesignMode)
                {
                    clbAvailableItems.DataSource = objAvailableItemsDataSource;
                    lstSelectedItems.Clear();
                    ((CurrencyManager)this.BindingContext[lstSelectedItems]).Refresh();
                    EnableDisableLeftRightButtons();
                    EnableDisableUpDownButtons();
                }
            }
        }

        [DefaultValue("")]
        public string AvailableItemsDisplayMember 
        { 
            get 
            { 
                return strAvailableItemsDisplayMemeber; 
            }
            set 
            { 
                strAvailableItemsDisplayMemeber = value;
                if (!this.DesignMode)
                {
                    clbAvailableItems.DisplayMember = strAvailableItemsDisplayMemeber;
                    clbSelectedItems.DisplayMember = strAvailableItemsDisplayMemeber;
                }
            }
        }

        /// <summary>
        /// Applied only to the available box; the selected box uses DisplayMember alone.
        /// </summary>
        [DefaultValue("")]
        public string AvailableItemsValueMemeber 
        { 
            get 
            { 
                return strAvailableItemsValueMemeber; 
            } 
            set 
            { 
                strAvailableItemsValueMemeber = value;
                if (!this.DesignMode){clbAvailableItems.ValueMember = strAvailableItemsValueMemeber;}                
            } 
        }

        /// <summary>
        /// Returns the internal list itself, so callers see the live, ordered selection.
        /// </summary>
        [Browsable(false)]
        public System.Collections.IList SelectedItems
        {
            get { return lstSelectedItems; }
        }

        #endregion

        #region private methods

        private void EnableDisableLeftRightButtons()
        {
            btnMoveRight.Enabled = clbAvailableItems.Items.Count > 0;
            btnMoveLeft.Enabled = clbSelectedItems.Items.Count > 0;
        }

        /// <summary>
        /// Example with three selected items: index 0 enables only Down, index 2 enables only Up,
        /// and index 1 enables both. With one item or none there is nothing to reorder, so both are
        /// disabled.
        /// </summary>
        private void EnableDisableUpDownButtons()
        {
            if(clbSelectedItems.Items.Count > 1)
            {
                if(clbSelectedItems.SelectedIndex == 0)
                {
                    btnGroupingUp.Enabled = false;
                    btnGroupingDown.Enabled = true;
                }
                else if(clbSelectedItems.SelectedIndex == (clbSelectedItems.Items.Count - 1))
                {
                    btnGroupingUp.Enabled = true;
                    btnGroupingDown.Enabled = false;
                }
                else
                {
                    btnGroupingUp.Enabled = true;
                    btnGroupingDown.Enabled = true;
                }
            }
            else
            {
                btnGroupingUp.Enabled = false;
                btnGroupingDown.Enabled = false;
            }
        }

        private void btnMoveRight_Click(object sender, System.EventArgs e)
        {
            MoveRowLeftRight(clbAvailableItems, clbSelectedItems);
        }

        private void btnMoveLeft_Click(object sender, System.EventArgs e)
        {
            MoveRowLeftRight(clbSelectedItems, clbAvailableItems);
        }

        private void clbSelectedItems_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            EnableDisableUpDownButtons();
        }

        private void btnGroupingUp_Click(object sender, System.EventArgs e)
        {
            MoveRowUpDown(-1);
        }

        private void btnGroupingDown_Click(object sender, System.EventArgs e)
        {
            MoveRowUpDown(1);
        }

        /// <summary>
        /// Moves the source box's current row to the end of the target's list. Both selected
        /// indices are captured first because rebinding the DataSource resets selection; they are
        /// restored through SetSelectedIndex, which clamps them to the new counts.
        /// </summary>
        private void MoveRowLeftRight(NordabexListBox source, NordabexListBox target)
        {
            CurrencyManager cmSourceCurrencyManager = (CurrencyManager)this.BindingContext[source.DataSource];
            CurrencyManager cmTargetCurrencyManager = (CurrencyManager)this.BindingContext[target.DataSource];


            System.Collections.IList lstSource = cmSourceCurrencyManager.List;
            System.Collections.IList lstTarget = cmTargetCurrencyManager.List;

            int sourceIndex = source.SelectedIndex;
            int targetIndex = target.SelectedIndex;

            object rowBeingMoved = cmSourceCurrencyManager.Current;
            lstSource.Remove(rowBeingMoved);
            lstTarget.Add(rowBeingMoved);

            PopulateAvailableList();            
            PopulateSelectedList();

            SetSelectedIndex(source, sourceIndex);
            SetSelectedIndex(target, targetIndex);

            // A list such as List<object> raises no change notifications, so Refresh is what makes
            // the bound boxes show the added and removed row.
            cmSourceCurrencyManager.Refresh();
            cmTargetCurrencyManager.Refresh();
            EnableDisableLeftRightButtons();
            EnableDisableUpDownButtons();
            OnSelectedItemsChanged();
        }

        private void PopulateAvailableList()
        {
            clbAvailableItems.DataSource = objAvailableItemsDataSource;
            clbAvailableItems.DisplayMember = strAvailableItemsDisplayMemeber;
            clbAvailableItems.ValueMember = strAvailableItemsValueMemeber;
        }

        private void PopulateSelectedList()
        {
            clbSelectedItems.DataSource = lstSelectedItems;
            clbSelectedItems.DisplayMember = strAvailableItemsDisplayMemeber;
        }

        /// <summary>
        /// Clamps index into range before selecting. For example, a source that held three rows
        /// with index 2 selected has two rows after the move, so index becomes 1; an index of -1
        /// becomes 0. An empty box is left unselected.
        /// </summary>
        private void SetSelectedIndex(NordabexListBox target, int index)
        {
            if(target.Items.Count > 0)
            {
                if(index < 0)
                {
                    index = 0;
                }

                if(index >= target.Items.Count)
                {
                    index = target.Items.Count - 1;
                }

                target.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Reorders the selected list by removing the current row and reinserting it moveBy places
        /// away. Example: [A, B, C] at position 1 with moveBy -1 removes B to give [A, C], then
        /// inserts it at 0 to give [B, A, C]. Keeping nextPos in range relies on
        /// EnableDisableUpDownButtons disabling Up at the first row and Down at the last.
        /// </summary>
        private void MoveRowUpDown(int moveBy)
        {           
            CurrencyManager cmSource = (CurrencyManager)this.BindingContext[clbSelectedItems.DataSource];
            int currPos = cmSource.Position;            
            int nextPos = currPos + moveBy;

            System.Collections.IList lstSource = cmSource.List;
            object objItemBeingMoved = cmSource.Current;
            
            lstSource.RemoveAt(currPos);
            lstSource.Insert(nextPos, objItemBeingMoved);
            
            PopulateSelectedList();

            cmSource.Refresh();
            // Selecting by reference rather than by index follows the moved row to its new
            // position after rebinding.
            clbSelectedItems.SelectedItem = objItemBeingMoved;
            EnableDisableUpDownButtons();
        }

        private void OnSelectedItemsChanged()
        {
            if(SelectedItemsChanged != null)
            {
                SelectedItemsChanged();
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the available box on the left, the move buttons between the two boxes, then the
        /// selected box, with the reorder buttons at the right edge.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NordabexMoverListBox));
            this.clbAvailableItems = new NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox(this.components);
            this.btnMoveRight = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.btnMoveLeft = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.clbSelectedItems = new NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox(this.components);
            this.btnGroupingUp = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.btnGroupingDown = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.SuspendLayout();
            // 
            // clbAvailableItems
            // 
            this.clbAvailableItems.FormattingEnabled = true;
            this.clbAvailableItems.Location = new System.Drawing.Point(0, 0);
            this.clbAvailableItems.Name = "clbAvailableItems";
            this.clbAvailableItems.Size = new System.Drawing.Size(128, 134);
            this.clbAvailableItems.TabIndex = 0;
            this.clbAvailableItems.WillNotifyStateChange = true;
            // 
            // btnMoveRight
            // 
            this.btnMoveRight.Location = new System.Drawing.Point(134, 33);
            this.btnMoveRight.Name = "btnMoveRight";
            this.btnMoveRight.Size = new System.Drawing.Size(40, 27);
            this.btnMoveRight.TabIndex = 1;
            this.btnMoveRight.Image = NORDABEX.UMS.FWK.UI.Properties.Resources.next_24;
            // 
            // btnMoveLeft
            // 
            this.btnMoveLeft.Location = new System.Drawing.Point(134, 65);
            this.btnMoveLeft.Name = "btnMoveLeft";
            this.btnMoveLeft.Size = new System.Drawing.Size(40, 27);
            this.btnMoveLeft.TabIndex = 2;
            this.btnMoveLeft.Image = NORDABEX.UMS.FWK.UI.Properties.Resources.back_24;
            // 
            // clbSelectedItems
            // 
            this.clbSelectedItems.FormattingEnabled = true;
            this.clbSelectedItems.Location = new System.Drawing.Point(180, 0);
            this.clbSelectedItems.Name = "clbSelectedItems";
            this.clbSelectedItems.Size = new System.Drawing.Size(128, 134);
            this.clbSelectedItems.TabIndex = 3;
            this.clbSelectedItems.WillNotifyStateChange = true;
            // 
            // btnGroupingUp
            // 
            this.btnGroupingUp.Image = NORDABEX.UMS.FWK.UI.Properties.Resources.up_24;
            this.btnGroupingUp.Location = new System.Drawing.Point(314, 28);
            this.btnGroupingUp.Name = "btnGroupingUp";
            this.btnGroupingUp.Size = new System.Drawing.Size(29, 32);
            this.btnGroupingUp.TabIndex = 4;
            this.btnGroupingUp.Tag = "btnTransactionPrioritiesUp";
            // 
            // btnGroupingDown
            // 
            this.btnGroupingDown.Image = NORDABEX.UMS.FWK.UI.Properties.Resources.down_24;
            this.btnGroupingDown.Location = new System.Drawing.Point(314, 65);
            this.btnGroupingDown.Name = "btnGroupingDown";
            this.btnGroupingDown.Size = new System.Drawing.Size(29, 32);
            this.btnGroupingDown.TabIndex = 5;
            this.btnGroupingDown.Tag = "btnTransactionPrioritiesDown";
            // 
            // NordabexMoverListBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnGroupingDown);
            this.Controls.Add(this.btnGroupingUp);
            this.Controls.Add(this.clbSelectedItems);
            this.Controls.Add(this.btnMoveLeft);
            this.Controls.Add(this.btnMoveRight);
            this.Controls.Add(this.clbAvailableItems);
            this.Name = "NordabexMoverListBox";
            this.Size = new System.Drawing.Size(343, 135);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
