/*
 * Shows the rows of a DataTable in a grid next to four buttons that move the selected row to the
 * top, up one place, down one place or to the bottom. Setting DataSource finds the table that
 * moves act on. Each click builds a move argument, raises a cancelable BeforeMove, reorders the
 * table through MoveButton when the position allows it, then raises AfterMove and sets the grid
 * position from the argument. When the selection changes, the code works out again which move
 * buttons are enabled, and BeforeEnableButtons can override the flag first. Most properties pass
 * straight through to the inner grid or the buttons, and skinning takes its colours from a group
 * box skin.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Skins.Interfaces;

namespace NORDABEX.UMS.FWK.UI.DataGrid
{
 /// <summary>
 /// dtbDataSource is the state shared by the DataSource setter, the click handlers and MoveButton;
 /// the handlers and MoveButton return at once while it is null.
 /// </summary>
 public class NordabexDataGridMoveUpDown : NordabexUserControl
    {
     
     #region Constructor,Dispose

      /// <summary>
      /// Only builds the child controls; nothing is bound, so the move buttons do nothing until
      /// DataSource is set to a value the setter can turn into a table.
      /// </summary>
      public NordabexDataGridMoveUpDown()
        {
          InitializeComponent();
        
        }
     #region Data Members
     #region Event
     /// <summary>
     /// Raised by each move click before the table changes; setting Cancel on the argument stops
     /// the move and also skips AfterMove.
     /// </summary>
     [Category("Action")]
       public event DataGridMoveHandler BeforeMove;
     /// <summary>
     /// Raised after the move step, even when the bounds check left the table unchanged; the grid
     /// position is then set from the argument's NewPosition.
     /// </summary>
     [Category("Action")]
       public event DataGridMoveHandler AfterMove;
     /// <summary>
     /// Raised when the selected row changes, with the enable flag passed by reference, so a
     /// subscriber can switch the move buttons off or on before EnableButtons applies the position
     /// limits.
     /// </summary>
     [Category("Action")]
       public event BeforeEnableButtonsHandler BeforeEnableButtons;
    
 

        #endregion
     #endregion

     #region Dispose,InitializeComponent
     /// <summary>
     /// Clean up any resources being used.
     /// </summary>
     protected override void Dispose( bool disposing )
        {
          // The components container is disposed only on an explicit Dispose call, and the base
          // class then releases the control itself.
          if( disposing )
          {
            if(components != null)
            {
              components.Dispose();
            }
          }
          base.Dispose( disposing );
        }
      /// <summary>
      /// Places the group box with the grid inside it and the four move buttons stacked at x 480,
      /// 40 pixels apart from y 64 to 184. It wires the grid's row change and each button's click.
      /// Layout is suspended so all children are placed in one pass.
      /// </summary>
      private void InitializeComponent()
        {
          this.components = new System.ComponentModel.Container();
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NordabexDataGridMoveUpDown));
          this.grpDataGridMoveUpDown = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
          this.grdMoveUpDown = new NordabexDataGridTbg();
          this.btnMoveFrist = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
          this.btnMoveUp = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
          this.btnMoveDown = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
          this.btnMoveLast = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
          this.grpDataGridMoveUpDown.SuspendLayout();
          this.SuspendLayout();
          // 
          // grpDataGridMoveUpDown
          // 
          this.grpDataGridMoveUpDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
          this.grpDataGridMoveUpDown.Controls.Add(this.grdMoveUpDown);
          this.grpDataGridMoveUpDown.Controls.Add(this.btnMoveFrist);
          this.grpDataGridMoveUpDown.Controls.Add(this.btnMoveUp);
          this.grpDataGridMoveUpDown.Controls.Add(this.btnMoveDown);
          this.grpDataGridMoveUpDown.Controls.Add(this.btnMoveLast);
          this.grpDataGridMoveUpDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
          this.grpDataGridMoveUpDown.Location = new System.Drawing.Point(10, 10);
          this.grpDataGridMoveUpDown.Name = "grpDataGridMoveUpDown";
          this.grpDataGridMoveUpDown.Size = new System.Drawing.Size(520, 300);
          this.grpDataGridMoveUpDown.TabIndex = 0;
          this.grpDataGridMoveUpDown.TabStop = false;
          // 
          // grdMoveUpDown
          // 
          this.grdMoveUpDown.AddBtnTag = "NordabexAddBtn";
          this.grdMoveUpDown.AddBtnText = "";
          this.grdMoveUpDown.AllowNavigation = true;
          this.grdMoveUpDown.DataMember = "";
          this.grdMoveUpDown.DataSource = null;
          this.grdMoveUpDown.DeleteBtnTag = "NordabexDeleteBtn";
          this.grdMoveUpDown.DeleteBtnText = "";
          this.grdMoveUpDown.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
          this.grdMoveUpDown.DeleteTitleID = 0;
          this.grdMoveUpDown.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
          this.grdMoveUpDown.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
          this.grdMoveUpDown.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
          this.grdMoveUpDown.EditBtnTag = "NordabexEditBtn";
          this.grdMoveUpDown.EditBtnText = "";
          this.grdMoveUpDown.EnableAddBtn = true;
          this.grdMoveUpDown.EnableDeleteBtn = true;
          this.grdMoveUpDown.EnableEditBtn = true;
          this.grdMoveUpDown.EnableMultipleSelection = false;
          this.grdMoveUpDown.FlatMode = false;
          this.grdMoveUpDown.FormId = 0;
          this.grdMoveUpDown.GridSize = new System.Drawing.Size(462, 240);
          this.grdMoveUpDown.HeaderKey = null;
          this.grdMoveUpDown.HeaderTextID = 0;
          this.grdMoveUpDown.IsColumnResized = false;
          this.grdMoveUpDown.Location = new System.Drawing.Point(10, 20);
          this.grdMoveUpDown.MessageID = 132;
          this.grdMoveUpDown.Name = "grdMoveUpDown";
          this.grdMoveUpDown.Position = -1;
          this.grdMoveUpDown.PrimaryKey = null;
          this.grdMoveUpDown.ReadOnly = true;
          this.grdMoveUpDown.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Row;
          this.grdMoveUpDown.Size = new System.Drawing.Size(462, 273);
          this.grdMoveUpDown.TabIndex = 10;
          this.grdMoveUpDown.TableName = null;
          this.grdMoveUpDown.TriBtnLocation = new System.Drawing.Point(225, 250);
          this.grdMoveUpDown.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Horizontal;
          this.grdMoveUpDown.WillNotifyStateChange = false;
          this.grdMoveUpDown.SelectedRowChanged += new NORDABEX.UMS.FWK.UI.DataGrid.SelectedRowChangedHandler(this.grdMoveUpDown_SelectedRowChanged);
          // 
          // btnMoveFrist
          // 
          this.btnMoveFrist.Image = NORDABEX.UMS.FWK.UI.Properties.Resources.doubleup_24;
          this.btnMoveFrist.Location = new System.Drawing.Point(480, 64);
          this.btnMoveFrist.Name = "btnMoveFrist";
          this.btnMoveFrist.Size = new System.Drawing.Size(29, 32);
          this.btnMoveFrist.TabIndex = 20;
          this.btnMoveFrist.Click += new System.EventHandler(this.btnMoveFrist_Click);
          // 
          // btnMoveUp
          // 
          this.btnMoveUp.Image = NORDABEX.UMS.FWK.UI.Properties.Resources.up_24;
          this.btnMoveUp.Location = new System.Drawing.Point(480, 104);
          this.btnMoveUp.Name = "btnMoveUp";
          this.btnMoveUp.Size = new System.Drawing.Size(29, 32);
          this.btnMoveUp.TabIndex = 30;
          this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
          // 
          // btnMoveDown
          // 
          this.btnMoveDown.Image = NORDABEX.UMS.FWK.UI.Properties.Resources.down_24;
          this.btnMoveDown.Location = new System.Drawing.Point(480, 144);
          this.btnMoveDown.Name = "btnMoveDown";
          this.btnMoveDown.Size = new System.Drawing.Size(29, 32);
          this.btnMoveDown.TabIndex = 40;
          this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
          // 
          // btnMoveLast
          // 
          this.btnMoveLast.Image = NORDABEX.UMS.FWK.UI.Properties.Resources.doubledown_24;
          this.btnMoveLast.Location = new System.Drawing.Point(480, 184);
          this.btnMoveLast.Name = "btnMoveLast";
          this.btnMoveLast.Size = new System.Drawing.Size(29, 32);
          this.btnMoveLast.TabIndex = 50;
          this.btnMoveLast.Click += new System.EventHandler(this.btnMoveLast_Click);
          // 
          // NordabexDataGridMoveUpDown
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.Controls.Add(this.grpDataGridMoveUpDown);
          this.Name = "Scrollgrid";
          this.Size = new System.Drawing.Size(540, 320);
          this.grpDataGridMoveUpDown.ResumeLayout(false);
          this.ResumeLayout(false);

        }
        #endregion
     #endregion;
     #region Virtual Methods,Events
      /// <summary>
      /// Empty hooks that derived controls can override; the private grdMoveUpDown_* methods below
      /// forward to them.
      /// </summary>
      protected virtual void AddClick()
        {
        }
        protected virtual void EditClick()
        {
        }
        protected virtual void DeleteClick()
        {
        }
        
        /// <summary>
        /// Moves the selected row to index 0, but only when Position is above 0; at Position 0 the
        /// table is left as it is, yet AfterMove still fires and Position is set from the argument.
        /// </summary>
        private void btnMoveFrist_Click(object sender, EventArgs e)
        {
          try 
          {
            if(dtbDataSource == null)
              return;
            int pos = this.grdMoveUpDown.Position; 
            int count = dtbDataSource.Rows.Count; 
            DataGridMoveEventArgs dgme = new DataGridMoveEventArgs(pos,0,MoveDirection.First);
            OnBeforeMove(dgme);
            if (dgme.Cancel)
              return;
            if(this.grdMoveUpDown.Position > 0)
            { 
              int newpos = 0; 
              MoveButton(newpos);
            }
            OnAfterMove(dgme);
          }
          catch(Exception ex)
          {
            // Exceptions from subscribers or from the table edits stop here and are shown to the
            // user; the steps after the failing one do not run.
            System.Windows.Forms.MessageBox.Show(ex.Message);
          }  
        }

        /// <summary>
        /// Moves the selected row one place earlier. Example: Position 3 in a 5-row table gives the
        /// target 2, the check 3 &gt; 0 and 3 &lt;= 4 passes, and MoveButton(2) takes the row out
        /// of index 3 and inserts it at 2.
        /// </summary>
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
          try
          {
            if(dtbDataSource == null)
              return;
            int pos = this.grdMoveUpDown.Position; 
            int count = dtbDataSource.Rows.Count; 
            DataGridMoveEventArgs dgme = new DataGridMoveEventArgs(pos,pos -1,MoveDirection.Up);
            OnBeforeMove(dgme);
            if (dgme.Cancel)
              return;
            
            if(this.grdMoveUpDown.Position > 0 && this.grdMoveUpDown.Position <= count-1)
            { 
              int newpos = pos -1;
              MoveButton(newpos);
            }

            OnAfterMove(dgme);
          }
          catch(Exception ex)
          {
            System.Windows.Forms.MessageBox.Show(ex.Message);
          }  
        }

        /// <summary>
        /// Moves the selected row one place later; with 5 rows the table changes only for Position
        /// 0 to 3, so at Position 4 nothing is moved.
        /// </summary>
        private void btnMoveDown_Click(object sender, EventArgs e)
        {
          try 
          { 
            if(dtbDataSource == null)
              return;
            int pos = this.grdMoveUpDown.Position; 
            int count = dtbDataSource.Rows.Count; 
            DataGridMoveEventArgs dgme = new DataGridMoveEventArgs(pos,pos+1,MoveDirection.Down);
            OnBeforeMove(dgme);
            if (dgme.Cancel)
              return;
            if(this.grdMoveUpDown.Position < count-1)
            { 
              int newpos = pos+1; 
              MoveButton(newpos);
            }
            OnAfterMove(dgme);
          }
          catch(Exception ex)
          {
            System.Windows.Forms.MessageBox.Show(ex.Message);
          }  
        }

        /// <summary>
        /// Moves the selected row to the target count - 1. With 5 rows and Position 1 the target is
        /// 4; after MoveButton removes the row only 4 remain, so InsertAt(4) appends it at the end.
        /// </summary>
        private void btnMoveLast_Click(object sender, EventArgs e)
        {
          try 
          { 
            if(dtbDataSource == null)
              return;
            int pos = this.grdMoveUpDown.Position; 
            int count = dtbDataSource.Rows.Count; 
            DataGridMoveEventArgs dgme = new DataGridMoveEventArgs(pos,count-1,MoveDirection.Last);
            OnBeforeMove(dgme);
            if (dgme.Cancel)
              return;
            if(this.grdMoveUpDown.Position < count-1)
            {
              int newpos = count-1; 
              MoveButton(newpos);
            }
            OnAfterMove(dgme);
          }
          catch(Exception ex)
          {
            System.Windows.Forms.MessageBox.Show(ex.Message);
          }  
        }
        /// <summary>
        /// The row to move is taken from the grid's current Position, not from a parameter, so a
        /// caller must first put the grid on that row, and that position must match the row's index
        /// in dtbDataSource. The values are copied into a new row, the original is removed, and the
        /// copy is inserted at pos.
        /// </summary>
        public void MoveButton(int pos)
        {
          if(dtbDataSource == null)
            return;
          int seqno = this.grdMoveUpDown.Position;
          DataRow dr = this.dtbDataSource.Rows[seqno];
          DataRow nrow = this.dtbDataSource.NewRow();
          int colcnt = dtbDataSource.Columns.Count;
          for(int i = 0;i < colcnt; i++) 
            nrow[i] = this.dtbDataSource.Rows[seqno][i];
         
          dtbDataSource.Rows.RemoveAt(seqno);
          // Removing the row takes it out of the table at once, so the insert index refers only to
          // live rows.
          dtbDataSource.Rows.InsertAt(nrow,pos);
          // Marks the inserted copy Unchanged instead of Added, so the reorder does not appear as
          // a new row in the table's pending changes.
          nrow.AcceptChanges();
        }
        /// <summary>
        /// Forwards to the virtual AddClick hook; the edit and delete methods below work the same
        /// way.
        /// </summary>
        private void grdMoveUpDown_AddClick()
        {
          AddClick();
        }

        private void grdMoveUpDown_EditClick()
        {
          EditClick();
        }

        private void grdMoveUpDown_DeleteClick()
        {
          DeleteClick();
        }

        /// <summary>
        /// Starts the enable flag from the grid's add button being both enabled and allowed, then
        /// lets subscribers change it.
        /// </summary>
        private void grdMoveUpDown_SelectedRowChanged()
        {
          bool isenabled = grdMoveUpDown.AddBtnEnable && grdMoveUpDown.EnableAddBtn;
          OnBeforeEnableButtons(ref isenabled);
          EnableButtons (isenabled);
        }
        /// <summary>
        /// Applies the position limits on top of the flag. Example: with 3 rows at Position 0,
        /// First and Up are off and Down and Last are on; an empty grid at Position -1 with Count 0
        /// turns all four off.
        /// </summary>
        private void EnableButtons(bool isEnabled)
        {
          btnMoveFrist.Enabled = isEnabled && grdMoveUpDown.Position > 0; 
          btnMoveUp.Enabled = isEnabled && grdMoveUpDown.Position > 0;
          btnMoveDown.Enabled = isEnabled && grdMoveUpDown.Position < grdMoveUpDown.Count-1;
          btnMoveLast.Enabled = isEnabled && grdMoveUpDown.Position < grdMoveUpDown.Count-1;  
        }
        /// <summary>
        /// Passes the flag by reference, so EnableButtons receives whatever value the last
        /// subscriber left.
        /// </summary>
        protected virtual void OnBeforeEnableButtons(ref bool isEnabled)
        {
          if( BeforeEnableButtons != null )
          {
            BeforeEnableButtons(this,ref isEnabled );
          }
        }

     
      #endregion
     #region Properties
     #region Common
       /// <summary>
       /// Sets dtbDataSource before the value reaches the grid. A DataSet is searched by the
       /// current DataMember, so set DataMember first; if the set has no such table, or the value
       /// is of another type, dtbDataSource stays null and moves are ignored. For a DataView, moves
       /// reorder the view's underlying table.
       /// </summary>
       public object DataSource
       { get { return grdMoveUpDown.DataSource;  } 
         set { 
               dtbDataSource = null;
               if(value is DataSet)
               {
                 if(((DataSet)value).Tables.Contains(grdMoveUpDown.DataMember))
                   dtbDataSource = ((DataSet)value).Tables[grdMoveUpDown.DataMember];
               }
               else if(value is DataTable)
                 dtbDataSource = ((DataTable)value);
               else if (value is DataView && ((DataView)value).Table != null)
               {
                  dtbDataSource = ((DataView)value).Table;
               }

               grdMoveUpDown.DataSource = value;
              } 
     
       }
       /// <summary>
       /// Only forwards the value to the grid; changing it after DataSource does not find
       /// dtbDataSource again.
       /// </summary>
       public string DataMember
       { get { return grdMoveUpDown.DataMember;  } 
         set { grdMoveUpDown.DataMember = value;   } 
     
       }
         
       public System.Drawing.Point TriBtnLocation 
        {
          get { return grdMoveUpDown.TriBtnLocation;   } 
          set { grdMoveUpDown.TriBtnLocation = value;  } 
        }
        
       public System.Drawing.Size GridSize
        {
          get { return grdMoveUpDown.GridSize; }
          set { grdMoveUpDown.GridSize = value; } 
        }
        /// <summary>
        /// Gives access to the inner grid for settings that this control does not mirror.
        /// </summary>
        [Browsable(false)]
        public NordabexDataGridTbg Grid {  get { return grdMoveUpDown;  }  }
        [Category("Design")]
        public System.Windows.Forms.GridTableStylesCollection TableStyles  {  get { return grdMoveUpDown.TableStyles;  }  }
      
        [Category("Appearance")]
        public bool FlatMode  { get { return grdMoveUpDown.FlatMode;  }  set { grdMoveUpDown.FlatMode = value;  } }

        [Category("Appearance")]
        public GridSelectionMode SelectionMode  { get { return grdMoveUpDown.SelectionMode;  }  set { grdMoveUpDown.SelectionMode = value;  } }
          
       [Browsable(false)] 
       public string  PrimaryKey {get{ return grdMoveUpDown.PrimaryKey;} set{ grdMoveUpDown.PrimaryKey = value; }} 
       
       [Browsable(true)] 
       public bool  EnableMultipleSelection {get{ return grdMoveUpDown.EnableMultipleSelection;} set{ grdMoveUpDown.EnableMultipleSelection = value; }} 
       
       [Browsable(false)] 
       public bool ReadOnly{get{ return grdMoveUpDown.ReadOnly;} set{grdMoveUpDown.ReadOnly= value;}}
        
       /// <summary>
       /// Setting this chooses the row that MoveButton will move.
       /// </summary>
       [Browsable(false)] 
       public int Position {get{ return grdMoveUpDown.Position;} set{ grdMoveUpDown.Position = value; }}       
        
       [Category("Behavior")] 
       public bool WillNotifyStateChange {get{ return grdMoveUpDown.WillNotifyStateChange;} set{ grdMoveUpDown.WillNotifyStateChange = value; }}
        
       
       /// <summary>
       /// EnableButtons compares Position against this count, while the click handlers use the
       /// table's row count.
       /// </summary>
       [Browsable(false)] 
       public int Count{get{ return grdMoveUpDown.Count;}}
     #endregion

    #region TriButtons 
       [Category("Button")]
       [DefaultValue(true)]
       public bool AddBtnVisible
        {
          get { return grdMoveUpDown.AddBtnVisible; } 
          set { grdMoveUpDown.AddBtnVisible = value; }
        }
       [Category("TriButton")]
       [DefaultValue(true)]
       public bool EditBtnVisible
        { 
          get { return grdMoveUpDown.EditBtnVisible; } 
          set { grdMoveUpDown.EditBtnVisible = value; }
        }
        
       [Category("TriButton")]
       [DefaultValue(true)]
       public bool DeleteBtnVisible
        { 
          get { return grdMoveUpDown.DeleteBtnVisible; } 
          set { grdMoveUpDown.DeleteBtnVisible = value; }
        }
    

       [Category("Behavior")]
       [DefaultValue(false)]
       public bool AllowDelete
        {
          get { return grdMoveUpDown.AllowDelete; } 
          set { grdMoveUpDown.AllowDelete = value; }
        }

       [Category("TriButton")]
       public string AddBtnText
        {
          get { return grdMoveUpDown.AddBtnText; } 
          set { grdMoveUpDown.AddBtnText = value; }
        }
       [Category("TriButton")]
       public string EditBtnText
        {
          get { return grdMoveUpDown.EditBtnText; } 
          set { grdMoveUpDown.EditBtnText = value; }
        }
       [Category("TriButton")]
       public string DeleteBtnText
        {
          get { return grdMoveUpDown.DeleteBtnText; } 
          set { grdMoveUpDown.DeleteBtnText = value; }
        }       
       [Category("TriButton")]
       public object AddBtnTag
        {
          get { return grdMoveUpDown.AddBtnTag; } 
          set { grdMoveUpDown.AddBtnTag = value; }
        }
       [Category("TriButton")]
       public object EditBtnTag
        {
          get { return grdMoveUpDown.EditBtnTag; } 
          set { grdMoveUpDown.EditBtnTag = value; }
        }
       [Category("TriButton")]
       public object DeleteBtnTag
        {
          get { return grdMoveUpDown.DeleteBtnTag; } 
          set { grdMoveUpDown.DeleteBtnTag = value; }
        }
       [Category("TriButton")]
       public ButtonAlignment TriButtonAlignment
        {
          get { return grdMoveUpDown.TriButtonAlignment;    } 
          set { grdMoveUpDown.TriButtonAlignment = value;   }
        }
     #endregion
   #region MoveUpDown Buttons
       /// <summary>
       /// The visibility and enabled properties below act on the move buttons directly; an enabled
       /// value set here is overwritten the next time the selection changes or EnableControl runs.
       /// </summary>
       [Category("Button")]
       [DefaultValue(true)]
       public bool MoveFristbtnVisible
        {
          get { return btnMoveFrist.Visible; } 
          set { btnMoveFrist.Visible = value; }
        }
       [Category("Button")]
       [DefaultValue(true)]
       public bool MoveUpbtnVisible
        { 
          get { return btnMoveUp.Visible; } 
          set { btnMoveUp.Visible = value; }
        }
        
       [Category("Button")]
       [DefaultValue(true)]
       public bool MoveDownbtnVisible
        { 
          get { return btnMoveDown.Visible; } 
          set { btnMoveDown.Visible = value; }
        }
       [Category("Button")]
       [DefaultValue(true)]
       public bool MoveLastbtnVisible
        { 
          get { return btnMoveLast.Visible; } 
          set { btnMoveLast.Visible = value; }
        }
       [Category("Button")]
       [DefaultValue(true)]
       public bool MoveFristbtnEnabled
        { 
          get { return btnMoveFrist.Enabled; } 
          set { btnMoveFrist.Enabled = value; }
        }
       [Category("Button")]
       [DefaultValue(true)]
       public bool MoveUpbtnEnabled
        {
          get { return btnMoveUp.Enabled; } 
          set { btnMoveUp.Enabled = value; }
        }
       [Category("Button")]
       [DefaultValue(true)]
       public bool MoveDownbtnEnabled
        { 
          get { return btnMoveDown.Enabled; } 
          set { btnMoveDown.Enabled = value; }
        }
       [Category("Button")]
       [DefaultValue(true)]
       public bool MoveLastbtnEnabled
        { 
          get { return btnMoveLast.Enabled; } 
          set { btnMoveLast.Enabled = value; }
        }

       /// <summary>
       /// Let a form move each button away from its default place in the column at x 480.
       /// </summary>
       public Point btnMoveFristLocation
        {
          get { return btnMoveFrist.Location; } 
          set { btnMoveFrist.Location = value; }
        }
       public Point btnMoveUpLocation
        { 
          get { return btnMoveUp.Location; } 
          set { btnMoveUp.Location = value; }
        }
       public Point btnMoveDownLocation
        { 
          get { return btnMoveDown.Location; } 
          set { btnMoveDown.Location = value; }
        }
       public Point btnMoveLastLocation
        { 
          get { return btnMoveLast.Location; } 
          set { btnMoveLast.Location = value; }
        }
   
     #endregion

     #region MessageBox Options
       
       [Category("MessageBox")]
       public int MessageID
        {
         get { return grdMoveUpDown.MessageID; }
         set { grdMoveUpDown.MessageID = value; }
        }

     [Category("MessageBox")]
       public int HeaderTextID
       {
         get { return grdMoveUpDown.HeaderTextID; }
         set { grdMoveUpDown.HeaderTextID = value; }
       }
     
       [Category("MessageBox")]
       public MessageBoxButtons DialogButtons
        {
         get { return grdMoveUpDown.DialogButtons; }
         set {grdMoveUpDown.DialogButtons = value; }
        }
     
       [Category("MessageBox")]
       public MessageBoxIcon DialogIcon
       {
         get { return grdMoveUpDown.DialogIcon; }
         set { grdMoveUpDown.DialogIcon = value; }
       }
     
       [Category("MessageBox")]
       public MessageBoxDefaultButton DialogDefaultButton
       {
         get { return grdMoveUpDown.DialogDefaultButton; }
         set { grdMoveUpDown.DialogDefaultButton = value; }
       }
    
     #endregion
     
     public string TableName 
      {
        get{ return grdMoveUpDown.TableName; }
        set{ grdMoveUpDown.TableName = value; }
      }
    
    [Browsable(false)]
      public bool IsColumnResized
      { 
          get {  return grdMoveUpDown.IsColumnResized; }
          set {  grdMoveUpDown.IsColumnResized = value; }
      }
     
    [Browsable(false)]
      public object GroupBoxTag
       {
         get { return grpDataGridMoveUpDown.Tag; }
         set { grpDataGridMoveUpDown.Tag = value; }
       }
      
      /// <summary>
      /// Sets only the group box's size; the grid and buttons have their own size and location
      /// properties.
      /// </summary>
      public System.Drawing.Size GroupSize
        {
          get { return grpDataGridMoveUpDown.Size; }
          set { grpDataGridMoveUpDown.Size = value; } 
        }
     
    #region Delete Dialog Result
       public int DeleteTitleID
        {
         get { return grdMoveUpDown.DeleteTitleID; }
         set { grdMoveUpDown.DeleteTitleID = value; }
        }
     #endregion
     #endregion
     #region Common Method

        /// <summary>
        /// Runs before any bounds check, so subscribers can see requested targets that are out of
        /// range, such as pos - 1 = -1 for Up at the first row.
        /// </summary>
        protected virtual void OnBeforeMove(DataGridMoveEventArgs dgme)
        {
          if( BeforeMove != null )
          {
            BeforeMove(this,dgme );
          }
        }
      
        /// <summary>
        /// Assigning Position after the event moves the selection to the argument's NewPosition,
        /// whether or not MoveButton was called.
        /// </summary>
        protected virtual void OnAfterMove(DataGridMoveEventArgs dgme)
        {
          if( AfterMove != null )
          {
            AfterMove(this,dgme);
          }
          this.grdMoveUpDown.Position = dgme.NewPosition;
        }

     #endregion
    #region Overrides
     /// <summary>
     /// Sets the move buttons from the flag and the current position before the base class handles
     /// the rest of the control.
     /// </summary>
     public override void EnableControl(bool isEnabled, bool includeGrid)
      {
        EnableButtons(isEnabled);
              
        base.EnableControl (isEnabled, includeGrid);
      }
      
      /// <summary>
      /// Asks the holder for a GroupBox skin; a result of any other type becomes null through the
      /// as cast, and ApplySkin then uses the default colours.
      /// </summary>
      public override void SetSkin(NORDABEX.UMS.Skins.Interfaces.ISkinHolder holder)
  		{
  			if(holder == null)
  				skin = null;
  			else
  				skin = holder.GetSkin(typeof(System.Windows.Forms.GroupBox)) as IGroupBoxSkin;	
  			ApplySkin();
  		}
   
  		/// <summary>
  		/// With no skin the colours are reset; with a skin, StateController decides whether the
  		/// control paints transparently.
  		/// </summary>
  		public override void ApplySkin()
  		{
  			bool setTransparent = false;
   
  			if(skin == null)
  			{
  				ResetBackColor();
  				ResetForeColor(); 
  			}
  			else if (StateController.IsControlStyleTransparent(Skins.SkinEngine.CurrentSkin, this.Parent, skin.IsTransparent))
  			{
  				setTransparent = true;
  			}
   
  			// Both painting styles take the transparency result, so they are switched on only in
  			// the transparent case and off otherwise.
  			SetRuntimeStyles((ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer), setTransparent);
   
  			if(skin != null)
  				this.BackColor = skin.BackColor;
  		}
   
  		/// <summary>
  		/// Applies the given styles directly to this control.
  		/// </summary>
  		protected override void SetRuntimeStyles(ControlStyles style, bool value)
  		{
  			SetStyle(style, value);
  		}  

      #endregion
     #region Data Members

       private System.ComponentModel.IContainer components;
       private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpDataGridMoveUpDown;
       private NORDABEX.UMS.FWK.UI.Button.ImageButton btnMoveFrist;
       private NORDABEX.UMS.FWK.UI.Button.ImageButton btnMoveUp;
       private NORDABEX.UMS.FWK.UI.Button.ImageButton btnMoveDown;
       private NORDABEX.UMS.FWK.UI.Button.ImageButton btnMoveLast;
       private NordabexDataGridTbg grdMoveUpDown;
       /// <summary>
       /// The table set by the DataSource setter; every row move acts on it.
       /// </summary>
       private System.Data.DataTable dtbDataSource;
       /// <summary>
       /// Group box skin set by SetSkin; null means default colours.
       /// </summary>
       private IGroupBoxSkin skin;
      
     #endregion
    }
}
