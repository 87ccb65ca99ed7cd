/*
 * Renders and edits a DataGrid text column whose cell text alignment, multiline mode and maximum
 * length can be set independently of the header alignment. Paint fills the cell, using a highlight
 * colour from a NordabexDataGridTableStyle when one applies, then draws the value or NullText with
 * a StringFormat that DataAlignment keeps in step. When Multiline is on, Paint measures the text
 * and sets the matching grid row's height through reflection on DataGrid's non-public row list.
 * Edit copies the alignment, multiline and length settings onto the shared edit TextBox after the
 * base call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel;
using System.Collections;

namespace NORDABEX.UMS.FWK.UI.DataGridColumnStyles
{
    public class DataGridStringColumn : DataGridTextBoxColumn
    {
        /// <summary>
        /// Alignment used for the edit TextBox; stfFormat mirrors it for drawing, and only the
        /// DataAlignment setter keeps the two in step.
        /// </summary>
        private HorizontalAlignment halTextAlign;
        private StringFormat stfFormat;
        /// <summary>
        /// Copied from TextBox.MaxLength in each constructor and written back to the TextBox on
        /// every Edit.
        /// </summary>
        private int intMaxLength;
        private bool blnMultiline;
        /// <summary>
        /// Grid captured on first Paint and used by FillList to read the grid's rows.
        /// </summary>
        private System.Windows.Forms.DataGrid grdBase;
        private bool isPainted = false;
        /// <summary>
        /// Row objects rebuilt by FillList on every multiline paint; Paint indexes it by rowNum.
        /// </summary>
        private ArrayList alHeights;
        /// <summary>
        /// Set only by the descriptor constructor; once set, the PropertyDescriptor getter returns
        /// it in preference to the base value.
        /// </summary>
        private PropertyDescriptor _propertyDescriptor;
        public DataGridStringColumn()
        {
            // Alignment is the base header alignment, exposed here as HeaderAlignment; cell text
            // alignment is kept separately in halTextAlign.
            this.Alignment = HorizontalAlignment.Center;
            this.halTextAlign = HorizontalAlignment.Left;
            this.stfFormat = new StringFormat();
            this.stfFormat.Alignment = StringAlignment.Near;
            this.blnMultiline = false;
            this.isPainted = false;
            this.intMaxLength = this.TextBox.MaxLength;
        }

        public DataGridStringColumn(PropertyDescriptor prop) : base(prop)
        {
            this.Alignment = HorizontalAlignment.Center;
            this.halTextAlign = HorizontalAlignment.Left;
            this.stfFormat = new StringFormat();
            this.stfFormat.Alignment = StringAlignment.Near;
            this.blnMultiline = false;
            this.isPainted = false;
            this.intMaxLength = this.TextBox.MaxLength;
            _propertyDescriptor = prop;
        }
        /// <summary>
        /// Walks up from the grid's runtime type to System.Windows.Forms.DataGrid, invokes its
        /// non-public DataGridRows getter, and keeps only the rows whose ToString ends with
        /// "DataGridRelationshipRow". If the walk never reaches DataGrid, the list stays empty.
        /// </summary>
        private void FillList()
        {
            System.Type type = this.grdBase.GetType();
            while ((type != null) && (type != typeof(System.Windows.Forms.DataGrid)))
            {
                type = type.BaseType;
            }
            this.alHeights = new ArrayList();
            if (type != null)
            {
                object[] arrMachines = (object[])type.GetMethod("get_DataGridRows", BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase | BindingFlags.FlattenHierarchy).Invoke(this.grdBase, null);
                for (int intCount = 0; intCount < arrMachines.Length; ++intCount)
                {
                    if (arrMachines[intCount].ToString().EndsWith("DataGridRelationshipRow"))
                    {
                        this.alHeights.Add(arrMachines[intCount]);
                    }
                    
                }
            }

            
        }

        /// <summary>
        /// Clears the row list and disposes the StringFormat and the edit TextBox before the base
        /// dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
			{
				this.alHeights = null;
				if (this.stfFormat != null)
				{
					this.stfFormat.Dispose();
				}
				this.TextBox.Dispose();
			}
			base.Dispose (disposing);
        }

        /// <summary>
        /// Returns DBNull.Value for a null or empty source, clamps rowNum to the last row, and
        /// returns null if the base lookup throws. Example: Count 3 and rowNum 5 reads row 2.
        /// </summary>
        protected override object GetColumnValueAtRow(CurrencyManager source, int rowNum)
		{
			//take care of blank grids
			try
			{ 
                if (source == null || source.Count == 0)
				{
					return DBNull.Value;
				}
			
				//fix time stamp bug
				if (rowNum > source.Count - 1)
				{
					rowNum = source.Count - 1;
				}

				return base.GetColumnValueAtRow(source, rowNum);
			}
			catch
			{
				return null;
			}
		}
        
        /// <summary>
        /// Does nothing once the TextBox is disposed or when the column or grid is read-only.
        /// </summary>
        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
        {
            //for some reason it fires on close
            if (this.TextBox.IsDisposed)
            {
                return;
            }

            if (readOnly || (this.DataGridTableStyle.DataGrid.ReadOnly))
            {
                return;
            }

            // Always edits the currency manager's current row, whatever row was passed.
            if (rowNum != source.Position)
            {
                rowNum = source.Position;
            }

            base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
            // Applied after base.Edit so these settings hold on the TextBox for this edit session.
            this.TextBox.TextAlign = this.halTextAlign;
            this.TextBox.Multiline = this.blnMultiline;
            this.TextBox.MaxLength = this.intMaxLength;
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            if (!this.isPainted)
            {
                // Only reached until the first paint completes; after that grdBase is not
                // refreshed.
                this.grdBase = this.DataGridTableStyle.DataGrid;
            }

            Brush darstellungsFarbe = backBrush;
            bool needsDisposing = false;

            // Use the highlight color if one applies
            if (this.DataGridTableStyle is UMS.FWK.UI.TableStyle.NordabexDataGridTableStyle)
            {
                UMS.FWK.UI.TableStyle.NordabexDataGridTableStyle tbl = (UMS.FWK.UI.TableStyle.NordabexDataGridTableStyle)this.DataGridTableStyle;

                if (tbl.HasHighlighters)
                {
                    Color c = tbl.GetHighLightColor(source.List[rowNum], this.MappingName);
                    if (c != Color.Empty)
                    {
                        // A brush is created only for a non-empty highlight colour and disposed
                        // right after the fill; the caller's backBrush is never disposed here.
                        darstellungsFarbe = new SolidBrush(c);
                        needsDisposing = true;
                    }
                }
            }

            // Draw
            g.FillRectangle(darstellungsFarbe, bounds);

            if (needsDisposing)
            {
                darstellungsFarbe.Dispose();
            }

            string strDisplayText = string.Empty;

            // Check for a NULL
            object objData = this.GetColumnValueAtRow(source, rowNum);
			// Null and DBNull both render as NullText.
			if (objData == null || objData == DBNull.Value)
			{
				strDisplayText = this.NullText;
			}
			else
			{
				strDisplayText = objData.ToString();
			}

			// Draw the text
			RectangleF rect = new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Height);
			// Shrinks the drawing area by one pixel at top and bottom, leaving the width
			// unchanged.
			rect.Inflate(0, -1);

            
            // Measured against the column Width so wrapped text gives its full height; the height
            // is truncated, so 31.7 becomes 31.
            SizeF textSize = g.MeasureString(strDisplayText, this.TextBox.Font, this.Width, this.stfFormat);
            int intHeight = (int)textSize.Height;

            // massive hack to get around the row height update for multiline
            if (this.blnMultiline)
            {
                try
                {
                    // The row list is rebuilt on each paint, and the row at index rowNum gets its
                    // Height property set to the measured height if it differs.
                    FillList();
                    
                    PropertyInfo proHeight = this.alHeights[rowNum].GetType().GetProperty("Height");
                    int intRowHeight = (int)Convert.ToInt32(proHeight.GetValue(this.alHeights[rowNum], null));

                    if (intHeight != intRowHeight)
                    {
                        proHeight.SetValue(this.alHeights[rowNum], intHeight, null);
                    }
                }
                catch
                {
                    // A failed first attempt is retried once with a fresh list; a second failure
                    // is swallowed, and the text is still drawn at the current row height.
                    try
                    {
                        FillList();

                        PropertyInfo proHeight = this.alHeights[rowNum].GetType().GetProperty("Height");
                        int intRowHeight = (int)Convert.ToInt32(proHeight.GetValue(this.alHeights[rowNum], null));

                        if (intHeight != intRowHeight)
                        {
                            proHeight.SetValue(this.alHeights[rowNum], intHeight, null);
                        }
                    }
                    catch
                    {

                    }
                }
            }

            g.DrawString(strDisplayText, this.TextBox.Font, foreBrush, rect, this.stfFormat);

            this.isPainted = true;
        }

        /// <summary>
        /// Maps Left to Near, Center to Center and Right to Far on the drawing format; values other
        /// than these three change only the stored alignment.
        /// </summary>
        public HorizontalAlignment DataAlignment
        {
            get { return this.halTextAlign; }

            set
            {
                this.halTextAlign = value; 
                switch (this.halTextAlign)
                {
                    case HorizontalAlignment.Center:
                        this.stfFormat.Alignment = StringAlignment.Center;
                        break;
            
                    case HorizontalAlignment.Left:
                        this.stfFormat.Alignment = StringAlignment.Near;
                        break;
                    
                    case HorizontalAlignment.Right:
                        this.stfFormat.Alignment = StringAlignment.Far;
                        break;
                }
            }
        }

        public HorizontalAlignment HeaderAlignment
        {
            get { return this.Alignment; }
            set { this.Alignment = value; }
        }

        /// <summary>
        /// Read only on Paint, which then resizes rows, and on Edit, which applies it to the
        /// TextBox.
        /// </summary>
        public bool Multiline
        {
            get { return this.blnMultiline; }
            set { this.blnMultiline = value; }
        }

        public int MaxLength
        {
            get { return this.intMaxLength; }
            set { this.intMaxLength = value; }
        }

        /// <summary>
        /// The setter writes only to the base, so with a constructor-supplied descriptor the getter
        /// keeps returning that descriptor.
        /// </summary>
        public override System.ComponentModel.PropertyDescriptor PropertyDescriptor
        {
            get
            {
                if (_propertyDescriptor == null)
                    return base.PropertyDescriptor;
                else
                    return _propertyDescriptor;
            }
            set
            {
                base.PropertyDescriptor = value;
            }
        }
    }
}
