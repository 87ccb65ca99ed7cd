/*
 * A table layout panel with a skinned back colour plus helpers for rebuilding its grid in code.
 * The row and column helpers clear the existing styles, add new percent or auto-size styles and
 * set RowCount or ColumnCount to match. Each helper works inside SuspendLayout and
 * ResumeLayout(false), so the grid is laid out once afterwards. SetCellPositionsForControls and
 * ClearControlPositions place child controls, and SuspendVisibility and ResumeVisibility hide the
 * panel while a larger rebuild runs. Like the other panels, it follows SkinEngine.SkinChanged
 * until disposed.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Skins;
using NORDABEX.UMS.Skins.Interfaces;

namespace NORDABEX.UMS.FWK.UI.Panel
{
    public class NordabexTableLayoutPanel : System.Windows.Forms.TableLayoutPanel, IStateController, IResourceLabel, ISkinnable
    {
        /// <summary>
        /// Null when no holder was given or its Panel entry is not an IPanelSkin.
        /// </summary>
        private IPanelSkin skin = null;
        #region Constructor
        public NordabexTableLayoutPanel() :base ()
        {
            InitializeComponent();
            // Attach to skin handler
            this.SetSkin(SkinEngine.CurrentSkin);
            // The static event holds this panel until Dispose unsubscribes.
            SkinEngine.SkinChanged += new SkinChangedEventHandler(SkinEngine_SkinChanged);
        }
        #endregion

        #region Overriden methods
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
        #endregion

        #region IStateController Members

        public virtual void NotifyStateChange()
        {
            StateController.NotifyStateChange(this);
        }

        public virtual void EnableControl(bool isEnabled)
        {
            // Always passes includeGrid as true.
            this.EnableControl(isEnabled, true);
        }

        public virtual void EnableControl(bool isEnabled, bool includeGrid)
        {
            StateController.EnableControl(this, isEnabled, includeGrid);
        }

        /// <summary>
        /// Messages and tooltips go through the parent; a panel with no parent hands
        /// StateController null.
        /// </summary>
        public virtual void SetMessage(Control sender)
        {
            StateController.SetMessage((Control)this.Parent, sender);
        }

        public virtual void ResetMessage()
        {
            StateController.ResetMessage((Control)this.Parent);
        }

        public virtual void SetToolTip(Control ctl, string strToolTip)
        {
            StateController.SetToolTip((Control)this.Parent, ctl, strToolTip);
        }

        #endregion

        #region IResourceLabel Members

        /// <summary>
        /// Always false; the setter ignores its value.
        /// </summary>
        [DefaultValue(false)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool IsLabelFromResource
        {
            get
            {
                return false;
            }
            set
            { }
        }

        #endregion

        #region ISkinnable Members

        public void SetSkin(ISkinHolder holder)
        {
            if (holder == null)
            {
                this.skin = null;
            }
            else
            {
                this.skin = holder[typeof(System.Windows.Forms.Panel)] as IPanelSkin;
            }

            ApplySkin();
        }

        /// <summary>
        /// With no skin both colours reset; otherwise only BackColor follows the skin.
        /// </summary>
        public void ApplySkin()
        {
            if (skin == null)
            {
                this.ResetBackColor();
                this.ResetForeColor();
                return;
            }

            this.BackColor = skin.BackColor;
        }

        #endregion


        /// <summary>
        /// Turns on user painting and double buffering for good; nothing in this class turns them
        /// off again.
        /// </summary>
        public void SetOptimizationStyles()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// Pair this with ResumeVisibility. SuspendLayout calls nest, so a missing resume leaves
        /// layout suspended and the panel hidden.
        /// </summary>
        public void SuspendVisibility()
        {
            this.SuspendLayout();
            this.Visible = false;
        }

        public void ResumeVisibility()
        {
            this.Visible = true;
            this.ResumeLayout();
        }
        /// <summary>
        /// Places children row by row in Controls order. Index i goes to column i % ColumnCount and
        /// row i / ColumnCount, so with 3 columns the fifth control (index 4) lands at column 1,
        /// row 1. ColumnCount must be above zero because it is the divisor.
        /// </summary>
        public void SetCellPositionsForControls()
        {
            int controlCount = 0;
            int totalColumns = this.ColumnCount;

            this.SuspendLayout();
            foreach (Control ctl in this.Controls)
            {
                SetCellPosition(ctl, new TableLayoutPanelCellPosition(controlCount % totalColumns, controlCount / totalColumns));
                controlCount++;
            }
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Replaces every column style with one percent style per value and sets ColumnCount to the
        /// number of values. For example, (30, 70) gives two columns at 30% and 70%. Null or no
        /// values leave the columns untouched.
        /// </summary>
        public void AddColumnStyles(params float[] widthPercentages)
        {
            if (widthPercentages == null || !widthPercentages.Any())
            {
                return;
            }

            this.SuspendLayout();
            this.ColumnStyles.Clear();

            foreach (float size in widthPercentages)
            {
                this.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, size));
            }

            this.ColumnCount = widthPercentages.Length;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Row counterpart of AddColumnStyles(float[]), with the same handling of null and empty
        /// input.
        /// </summary>
        public void AddRowStyles(params float[] heightPercentages)
        {
            if (heightPercentages == null || !heightPercentages.Any())
            {
                return;
            }

            this.SuspendLayout();
            this.RowStyles.Clear();
            foreach (float size in heightPercentages)
            {
                RowStyles.Add(new RowStyle(SizeType.Percent, size));
            }
            this.RowCount = heightPercentages.Length;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Gives rowCount rows of equal percent height. 100 / rowCount is integer division done
        /// before the float conversion, so 3 rows get 33 each and 7 rows get 14. A count of zero or
        /// less does nothing.
        /// </summary>
        public void AddRowStyles(int rowCount)
        {
            if (rowCount <= 0)
            {
                return;
            }

            this.SuspendLayout();
            this.RowStyles.Clear();
            float totalSize = 100 / rowCount;
            for (int i = 0; i < rowCount; i++)
            {
                RowStyles.Add(new RowStyle(SizeType.Percent, totalSize));
            }
            this.RowCount = rowCount;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Column version of the equal split: 4 columns get 25 each and 6 get 16.
        /// </summary>
        public void AddColumnStyles(int columnCount)
        {
            if (columnCount <= 0)
            {
                return;
            }
            this.SuspendLayout();
            ColumnStyles.Clear();
            float totalSize = 100 / columnCount;
            for (int i = 0; i < columnCount; i++)
            {
                ColumnStyles.Add(new ColumnStyle(SizeType.Percent, totalSize));
            }
            ColumnCount = columnCount;
            this.ResumeLayout(false);
        }


        /// <summary>
        /// Checks that rowFillIndex lies between 0 and rowCount - 1 before changing anything, so a
        /// rowCount of zero or less always throws. After every row is made auto-size, the chosen
        /// row becomes 100 percent and takes the leftover height. For example, 4 rows with index 2
        /// give auto, auto, 100%, auto. The style fetched from RowStyles is a reference, so
        /// changing it edits the panel's row.
        /// </summary>
        public void AddAutoSizedRowStyles(int rowCount, int rowFillIndex)
        {
            if (rowFillIndex > rowCount - 1 || rowFillIndex < 0)
            {
                throw new ArgumentException();
            }
            this.SuspendLayout();
            this.AddAutoSizedRowStyles(rowCount);
            RowStyle rowStyle = this.RowStyles[rowFillIndex];
            rowStyle.SizeType = SizeType.Percent;
            rowStyle.Height = 100f;
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Same as the row version, for columns: the fill column takes the remaining width.
        /// </summary>
        public void AddAutoSizedColumnStyles(int columnCount, int columnFillIndex)
        {
            if (columnFillIndex > columnCount - 1 || columnFillIndex < 0)
            {
                throw new ArgumentException();
            }
            this.SuspendLayout();
            this.AddAutoSizedColumnStyles(columnCount);
            ColumnStyle columnStyle = this.ColumnStyles[columnFillIndex];
            columnStyle.SizeType = SizeType.Percent;
            columnStyle.Width = 100f;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Every row sizes to its contents; a count of zero or fewer leaves the styles as they
        /// were.
        /// </summary>
        public void AddAutoSizedRowStyles(int rowCount)
        {
            if (rowCount <= 0)
            {
                return;
            }
            this.SuspendLayout();
            this.RowStyles.Clear();
            for (int i = 0; i < rowCount; i++)
            {
                RowStyles.Add(new RowStyle(SizeType.AutoSize));
            }
            this.RowCount = rowCount;
            this.ResumeLayout(false);
        }

        public void AddAutoSizedColumnStyles(int columnCount)
        {
            if (columnCount <= 0)
            {
                return;
            }
            this.SuspendLayout();

            this.ColumnStyles.Clear();
            for (int i = 0; i < columnCount; i++)
            {
                this.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            }
            this.ColumnCount = columnCount;
            this.ResumeLayout(false);
        }

        public void ClearRowStyles()
        {
            this.SuspendLayout();
            this.RowStyles.Clear();
            this.RowCount = 0;
            this.ResumeLayout(false);
        }

        public void ClearColumnStyles()
        {
            this.SuspendLayout();
            this.ColumnStyles.Clear();
            this.ColumnCount = 0;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The outer suspend keeps layout deferred across both clears, since each clear resumes
        /// only its own inner suspension.
        /// </summary>
        public void ClearStyles()
        {
            this.SuspendLayout();
            this.ClearRowStyles();
            this.ClearColumnStyles();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Cell position (-1, -1) lets the panel place each control itself in the next free cell,
        /// and spans go back to one. This undoes SetCellPositionsForControls or any manual
        /// placement.
        /// </summary>
        public void ClearControlPositions()
        {
            TableLayoutPanelCellPosition position = new TableLayoutPanelCellPosition(-1, -1);
            this.SuspendLayout();
            foreach (Control control in this.Controls)
            {
                this.SetRowSpan(control, 1);
                this.SetColumnSpan(control, 1);
                this.SetCellPosition(control, position);
            }
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Removes every child control, then every row and column style, with a single layout pass
        /// at the end.
        /// </summary>
        public void Clear()
        {
            this.SuspendLayout();
            this.Controls.Clear();
            this.ClearStyles();
            this.ResumeLayout(false);
        }

        #region Events

        void SkinEngine_SkinChanged(object sender, SkinChangedEventArgs e)
        {
            SetSkin(e.SkinHolder);
        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
                // Unsubscribing lets a disposed panel be collected.
                SkinEngine.SkinChanged -= new SkinChangedEventHandler(SkinEngine_SkinChanged);
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }//end of class
}//end of namespace
