/*
 * Defines a selection dialog built on the shared edit-form base. It shows credit review products
 * in a read-only, single-selection grid inside a group box, above the inherited OK/Cancel button
 * group. The constructor only lays out the controls, and ApplyGridStyle builds a one-column table
 * style for the grid. InitializeComponent repositions or initializes the base form's members
 * ocgOKCancel and eprValidate alongside its own controls.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.FWK;
using NORDABEX.UMS.FWK.UI;

using NORDABEX.UMS.SDK.Client;


namespace NORDABEX.UMS.OUE.Client.Forms
{
	/// <summary>
	/// Summary description for SelectProduct.
	/// </summary>
	public class SelectProduct : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
	{
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSelectProduct;
		private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx grdSelectProduct; 
		private System.ComponentModel.IContainer components;

        public SelectProduct()
		{
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();

        }

        /// <summary>
        /// Builds a read-only style without row headers that holds one 270-pixel text column. The
        /// column shows values from the data column named Products under the heading "Credit review
        /// products".
        /// </summary>
        private void ApplyGridStyle()
        {
            DataGridTableStyle dataGridTableStyle1 = new DataGridTableStyle();
            dataGridTableStyle1.RowHeadersVisible = false;
            dataGridTableStyle1.ReadOnly = true;

            DataGridColumnStyle dataGridColumnStyle1 = new DataGridTextBoxColumn();
            dataGridColumnStyle1.MappingName = "Products";
            dataGridColumnStyle1.Width = 270;
            dataGridColumnStyle1.HeaderText = "Credit review products";

            dataGridTableStyle1.GridColumnStyles.Add(dataGridColumnStyle1);
            this.grdSelectProduct.TableStyles.Add(dataGridTableStyle1);
        }

        #region Dispose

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
        #endregion

    #region Windows Form Designer generated code
        /// <summary>
        /// This method is required for Windows Form Designer support.
        /// Do not change the contents of this method with the code editor.
        /// Setting flat style system to grpSelectProduct and setting flat style to grdSelectProduct
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpSelectProduct = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdSelectProduct = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpSelectProduct.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSelectProduct)).BeginInit();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(129, 244);
            // 
            // grpSelectProduct
            // 
            this.grpSelectProduct.Controls.Add(this.grdSelectProduct);
            this.grpSelectProduct.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSelectProduct.Location = new System.Drawing.Point(10, 20);
            this.grpSelectProduct.Name = "grpSelectProduct";
            this.grpSelectProduct.Size = new System.Drawing.Size(274, 210);
            this.grpSelectProduct.TabIndex = 1;
            this.grpSelectProduct.TabStop = false;
            // 
            // grdSelectProduct
            // 
            this.grdSelectProduct.CaptionVisible = false;
            this.grdSelectProduct.DataMember = "";
            this.grdSelectProduct.EnableMultipleSelection = false;
            this.grdSelectProduct.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdSelectProduct.HeaderKey = null;
            this.grdSelectProduct.IsColumnResized = false;
            this.grdSelectProduct.Location = new System.Drawing.Point(10, 20);
            this.grdSelectProduct.Name = "grdSelectProduct";
            this.grdSelectProduct.Position = -1;
            this.grdSelectProduct.PrimaryKey = null;
            this.grdSelectProduct.ReadOnly = true;
            this.grdSelectProduct.RowHeadersVisible = false;
            this.grdSelectProduct.Size = new System.Drawing.Size(254, 180);
            this.grdSelectProduct.TabIndex = 0;
            this.grdSelectProduct.WillNotifyStateChange = true;
            // 
            // SelectProduct
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(294, 274);
            this.Controls.Add(this.grpSelectProduct);
            this.Name = "SelectProduct";
            this.Text = "Select Credit Review Product";
            this.Controls.SetChildIndex(this.grpSelectProduct, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpSelectProduct.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSelectProduct)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
