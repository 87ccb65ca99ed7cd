/*
 * Describes one activity row under a Module in the property grid, with its rights held as
 * permission text. The row is edited through FormsEditor, a drop-down of Permission rows filtered
 * to the activity's MaxPermissionID. A grid edit stores the text and derives PermissionID,
 * lowering both to the allowed maximum if needed. It then sets the parent module to the common
 * text of its forms, or to the module's CustomRights when they differ. FormsEditor.Permissions
 * must be set before this class is first used, because the shared editor binds to it at that
 * moment.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace NORDABEX.UMS.Client.Forms.Admin
{
	public class Forms : PropertyDescriptor
	{
		private string strAccessRights;
		private string strFormName;
		private Module mod;
        private bool blnIsEdited;
        private int intSecurityID;
        private int intActivityID;
        private DateTime dtDateAltered;
        private int intPermissionID;
        private int intMaxPermissionID;
		/// <summary>
		/// One editor is shared by all instances; its list box binds to FormsEditor.Permissions
		/// when this class is first used.
		/// </summary>
		private static FormsEditor editor;

		static Forms()
		{
			editor = new FormsEditor();
		}

		public Forms(string formName, string rights, Module mod): base(formName, null)
		{
			strFormName = formName;
			strAccessRights = rights;
			this.mod = mod;
            blnIsEdited = false;
		}

        public string ResourceName
        {
            get
            {
                return strFormName;
            }
            set
            {
                strFormName = value;
            }
        }

        public string ResourceValue
        {
            get
            {
                return strAccessRights;
            }
        }

		public override string DisplayName
		{
			get
			{
				return strFormName;
			}
		}

		public override Type ComponentType
		{
			get
			{
				return GetType();
			}
		}

		public override TypeConverter Converter
		{
			get
			{
				return base.Converter;
			}
		}

		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		public override Type PropertyType
		{
			get
			{
				return GetType();
			}
		}

		public override bool CanResetValue(object component)
		{
			return false;
		}

		public override object GetValue(object component)
		{
			// The component argument is ignored; each descriptor holds its own value.
			return strAccessRights;
		}

		public override void ResetValue(object component)
		{
			strAccessRights = "";
		}

		/// <summary>
		/// Grid edits land here. The text is stored, GetPermissionID may lower it to the allowed
		/// maximum, and the parent module is then updated from the final text.
		/// </summary>
		public override void SetValue(object component, object value)
		{
			strAccessRights = value.ToString();
            blnIsEdited = true;
            intPermissionID = GetPermissionID(strAccessRights);
                SetModuleAccess();
		}

		public override bool ShouldSerializeValue(object component)
		{
			return false;
		}

		public override object GetEditor(Type editorBaseType)
		{
			return editor;
		}

		public string FormName
		{
			get
			{
				return strFormName;
			}
		}

		public bool IsEdited
		{
			get
			{
				return blnIsEdited;
			}
		}

        public int SecurityID
        {
            get
            {
                return intSecurityID;
            }
            set
            {
                intSecurityID = value;
            }
        }

		public string AccessRights
		{
			get
			{
				return strAccessRights;
			}
			// Used by Module when it pushes its rights down. It marks the form edited and may
			// lower the text, but does not update the module, so the two setters never call each
			// other.
			set
			{
				strAccessRights = value;
                blnIsEdited = true;
                intPermissionID = GetPermissionID(strAccessRights);
			}
		}

        public int ActivityID
        {
            get
            {
                return intActivityID;
            }
            set
            {
                intActivityID = value;
            }
        }

        public DateTime DateAltered
        {
            get
            {
                return dtDateAltered;
            }
            set
            {
                dtDateAltered = value;
            }
        }

        public int PermissionID
        {
            get
            {
                return intPermissionID;
            }
            set
            {
                intPermissionID = value;
            }
        }

        public int MaxPermissionID
        {
            get
            {
                return intMaxPermissionID;
            }
            set
            {
                intMaxPermissionID = value;
            }
        }

        /// <summary>
        /// Marks the module, and through it the holder, as edited. If every form, this one
        /// included, has this form's text, the module takes that text; otherwise it takes
        /// CustomRights. Example: Read, Read, Write after setting the last one to Write gives
        /// CustomRights.
        /// </summary>
        private void SetModuleAccess()
        {
            bool blnEqual = true;
            mod.IsEdited = true;
            foreach (Forms frm in mod.FormCollection)
            {
                if (frm.AccessRights != AccessRights)
                {
                    blnEqual = false;
                    break;          
                }
            }
            if (blnEqual)
            {
                mod.AccessRights = AccessRights;
            }
            else
            {
                mod.AccessRights = mod.CustomRights;
            }
        }
		
        /// <summary>
        /// Finds the PermissionID whose trimmed text matches, or 0 for unknown text. An id above
        /// MaxPermissionID is lowered to it, and the text is replaced by that row's Permission.
        /// Example: an id of 4 with MaxPermissionID 2 returns 2 and the id-2 text; with
        /// MaxPermissionID left at 0, any positive id becomes 0.
        /// </summary>
        private int GetPermissionID(string rights)
        {
            int id = 0;
            DataTable dtb = FormsEditor.Permissions;
            for (int i = 0; i < dtb.Rows.Count; i++)
            {
                if (rights.Trim().Equals(dtb.Rows[i]["Permission"].ToString().Trim()))
                {
                    id = Convert.ToInt32(dtb.Rows[i]["PermissionID"]);
                    break;
                }
            }
            if (id > MaxPermissionID)
            {
                id = MaxPermissionID;
                DataRow[] drs = dtb.Select(String.Format("{0} = {1}", "PermissionID", id));
                if (drs.Length > 0)
                {
                    strAccessRights = (string)drs[0]["Permission"];
                }
            }
            return id;
        }

        /// <summary>
        /// Copies every field onto a form under the given module. The copy starts with IsEdited
        /// false, and its PermissionID is taken as it stands, not recomputed.
        /// </summary>
        public virtual Forms Copy(Module module)
		{
            return new Forms(this.FormName, this.AccessRights, module)
            {
                ActivityID = this.ActivityID,
                DateAltered = this.DateAltered,
                MaxPermissionID = this.MaxPermissionID,
                PermissionID = this.PermissionID,
                SecurityID = this.SecurityID
            };
		}
	}

	public class FormsEditor : UITypeEditor
	{
		private ListBox box;
		private IWindowsFormsEditorService service;

        /// <summary>
        /// Static and set by EditCompanyUserAccessRights. It must be set before a FormsEditor is
        /// built, because the constructor binds to whatever value it finds then.
        /// </summary>
        private static DataTable dtbPermissions;
		
		private string strSelectedValue;

		public FormsEditor()
		{
			box = new ListBox();
			box.DisplayMember = "Permission";
            box.ValueMember = "PermissionID";
            box.DataSource = dtbPermissions;
			box.SelectionMode = SelectionMode.One;
			box.SelectedIndexChanged += new EventHandler(box_SelectedIndexChanged);
			box.BorderStyle = BorderStyle.None;			
		}
        public static DataTable Permissions
        {
            get
            {
                return dtbPermissions;
            }
            set
            {
                dtbPermissions = value;
            }
        }

		public override UITypeEditorEditStyle GetEditStyle(
			ITypeDescriptorContext context)
		{			
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(ITypeDescriptorContext context,
			IServiceProvider provider, object value)
		{
            if (context != null && context.PropertyDescriptor is Forms)
            {
                // The filter on the shared table's default view limits the list to permissions no
                // higher than the activity's MaxPermissionID. It is cleared again before
                // returning.
                dtbPermissions.DefaultView.RowFilter = String.Format("{0} <= {1}", "PermissionID", ((Forms)context.PropertyDescriptor).MaxPermissionID);
            }
			strSelectedValue = null;
			service = (IWindowsFormsEditorService)
				provider.GetService(
				typeof(IWindowsFormsEditorService));			
			// DropDownControl blocks until box_SelectedIndexChanged closes the drop-down or the
			// user dismisses it. If dismissed, strSelectedValue stays null and the old value is
			// returned.
			service.DropDownControl(box);			
			string res = value.ToString();
			if(strSelectedValue != null)
			{				
				res = strSelectedValue;				
			}
            dtbPermissions.DefaultView.RowFilter = string.Empty;
			return res;			
		}

		private void box_SelectedIndexChanged(object sender,
			System.EventArgs e)
		{
            // Returns the Permission text, not the ID, because forms store their rights as text.
            strSelectedValue = ((DataRowView)box.SelectedItem).Row["Permission"].ToString();
			service.CloseDropDown();
		}
	}
}
