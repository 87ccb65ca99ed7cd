/*
 * Describes one group of activities for the property grid. As a PropertyDescriptor it is a row
 * under a holder whose value is the module itself, shown through ToString as its rights text. As
 * an ICustomTypeDescriptor it exposes its Forms as expandable child rows. Choosing a rights value
 * in ModuleEditor pushes it to every form unless it is the mixed text. If any form is lowered to
 * its own maximum, the module shows CustomRights instead. Header modules neither expand nor edit,
 * and Copy makes a deep copy of a module and its forms for another holder.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Data;

namespace NORDABEX.UMS.Client.Forms.Admin
{
	/// <summary>
	/// ExpandableObjectConverter lets the grid open the module row, and
	/// ICustomTypeDescriptor.GetProperties then supplies its Forms as child rows.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
    public class Module : PropertyDescriptor, ICustomTypeDescriptor
	{
		private string strModuleName;
		private ModuleHolder moduleHolder;
		private string strAccessRights;
		private bool blnIsHeader;
        private string strCustomRights;
        private bool blnIsEdited;
        private int intMaxPermissionID;
		/// <summary>
		/// Holds the same Forms as arlForms; Add keeps both in step, one for looping and one for
		/// the grid.
		/// </summary>
		private PropertyDescriptorCollection propsCollection;
		private ArrayList arlForms;
		/// <summary>
		/// Shared editor bound to ModuleEditor.Permissions at the moment this class is first used.
		/// </summary>
		private static ModuleEditor editor;

		static Module()
		{
			editor = new ModuleEditor();
		}

		public Module(string moduleName, string rights, ModuleHolder holder): base(moduleName, null)
		{
			arlForms = new ArrayList();
			strModuleName = moduleName;
			strAccessRights = rights;
			moduleHolder = holder;
            propsCollection = new PropertyDescriptorCollection(null);
            blnIsHeader = false;
		}

		/// <summary>
		/// The grid shows a module's value through this, since GetValue returns the module itself.
		/// </summary>
		public override string ToString()
		{
			return strAccessRights;
		}
		
		public void Add(Forms frm)
		{
			arlForms.Add(frm);
			propsCollection.Add(frm);
		}

        /// <summary>
        /// Deep copy onto another holder: each form is copied with the new module as its parent.
        /// Edit flags are not carried over.
        /// </summary>
        public virtual Module Copy(ModuleHolder holder)
		{
            Module module = new Module(this.ModuleName, this.AccessRights, holder);
            module.CustomRights = this.CustomRights;
            module.IsHeader = this.IsHeader;
            module.MaxPermissionID = this.MaxPermissionID;
            foreach (Forms frm in this.FormCollection)
            {
                module.Add(frm.Copy(module));
            }
            return module;
		}

		public string ResourceName
		{
            get
            {
                return strModuleName;
            }
            set
            {
                strModuleName = value;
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
				return strModuleName;
			}
		}

		public override Type ComponentType
		{
			get
			{
				return GetType();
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
			return this;
		}

		public override void ResetValue(object component)
		{
			strAccessRights = "";
		}

		/// <summary>
		/// Picking the mixed text changes only the module's label and leaves the forms as they are;
		/// any other text is pushed down to every form.
		/// </summary>
		public override void SetValue(object component, object value)
		{
			strAccessRights = value.ToString();					
            if (strAccessRights != strCustomRights)
            {
                SetFormRights();
            }
		}

		public override bool ShouldSerializeValue(object component)
		{
			return false;
		}

		/// <summary>
		/// Header modules get a plain converter so their row does not expand.
		/// </summary>
		public override TypeConverter Converter
		{
			get
			{
                if (blnIsHeader) // if the module is the header group
                {
                    return new TypeConverter();
                }
				return base.Converter;
			}
		}

		/// <summary>
		/// With no editor, the header row's value cannot be changed in the grid.
		/// </summary>
		public override object GetEditor(Type editorBaseType)
		{
            if (blnIsHeader) // if the module is the header group
            {
                return null;
            }
			return editor;
		}

		#region ICustomTypeDescriptor Members

		AttributeCollection ICustomTypeDescriptor.GetAttributes()
		{
			return new AttributeCollection(null);
		}

		string ICustomTypeDescriptor.GetClassName()
		{
			return null;
		}

		string ICustomTypeDescriptor.GetComponentName()
		{
			return null;
		}

		TypeConverter ICustomTypeDescriptor.GetConverter()
		{
            return new ExpandableObjectConverter();
		}

		EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
		{
			return null;
		}

		PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
		{
			return null;
		}

		object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
		{
			return null;
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
		{
			return new EventDescriptorCollection(null);
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
		{
			return new EventDescriptorCollection(null);
		}

		/// <summary>
		/// Child rows are the Forms descriptors; attribute filters are not applied.
		/// </summary>
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
		{
			return propsCollection;
		}

		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
		{
			return propsCollection;
		}

		object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}

		#endregion

		public string ModuleName
		{
			get
			{
				return strModuleName;
			}
		}

        public string AccessRights
        {
            get
            {
                return strAccessRights;
            }
            set
            {
                strAccessRights = value;
            }
        }

		public ArrayList FormCollection
		{
			get
			{
				return arlForms;
			}
		}

		public bool IsHeader
		{
			get
			{
				return blnIsHeader;
			}
			set
			{
				blnIsHeader = value;
			}
		}
        
        public string CustomRights
        {
            get
            {
                return strCustomRights;
            }
            set
            {
                strCustomRights = value;
            }
        }

        public bool IsEdited
        {
            get
            {
                return blnIsEdited;
            }
            set
            {
                blnIsEdited = true;
                if (blnIsEdited)
                {
                    moduleHolder.IsEdited = true;
                }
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
        /// Each form's setter may lower the text to that form's maximum. If any form ends with
        /// other text, the module shows CustomRights instead. Example: the module is set to a
        /// permission with id 4, one form capped at 2 gets the id-2 text, so the module reads
        /// CustomRights.
        /// </summary>
        private void SetFormRights()
        {
            bool blnEqual = false;
            foreach (Forms frm in arlForms)
            {
                frm.AccessRights = strAccessRights;
                if (!frm.AccessRights.Equals(strAccessRights))
                {
                    blnEqual = true;
                }
            }
            if (blnEqual)
            {
                strAccessRights = strCustomRights;
            }
            moduleHolder.IsEdited = true;
        }

	}

	/// <summary>
	/// Drop-down for a module's rights, listing the permissions up to the module's MaxPermissionID
	/// plus the mixed entry.
	/// </summary>
	public class ModuleEditor : UITypeEditor
	{
		private ListBox box;
		private IWindowsFormsEditorService service;
        private static DataTable dtbPermissions;
        private string strSelectedValue;

        public ModuleEditor()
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

        /// <summary>
        /// Works on a copy, so the added row does not appear in FormsEditor's list. The row has
        /// PermissionID -1, so it passes any filter with MaxPermissionID of -1 or more.
        /// EditCompanyUserAccessRights passes the same text it uses as CustomRights, so choosing
        /// this row leaves the forms unchanged.
        /// </summary>
        public static void SetPermissionData(DataTable dt, string detailPermission)
        {
            dtbPermissions = dt.Copy();
            DataRow dr = dtbPermissions.NewRow();
            dr["PermissionID"] = -1;
            dr["Permission"] = detailPermission;
            dtbPermissions.Rows.Add(dr);
        }

		public override UITypeEditorEditStyle GetEditStyle(
			ITypeDescriptorContext context)
		{	
			
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(ITypeDescriptorContext context,
			IServiceProvider provider, object value)
		{
			service = (IWindowsFormsEditorService)
				provider.GetService(
				typeof(IWindowsFormsEditorService));
            // The value is the module itself because Module.GetValue returns this.
            Module module = (Module)value;
            if (module.IsHeader)
            {
                // Header rows return their text unchanged without opening the list.
                return value.ToString();
            }
            dtbPermissions.DefaultView.RowFilter = String.Format("{0} <= {1}", "PermissionID", module.MaxPermissionID);
			strSelectedValue = null;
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
            // Closing here ends the blocking DropDownControl call in EditValue.
            strSelectedValue = ((DataRowView)box.SelectedItem).Row["Permission"].ToString();
			service.CloseDropDown();
		}
	}
}
