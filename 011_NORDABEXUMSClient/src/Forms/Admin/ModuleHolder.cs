/*
 * Keeps one company's modules, with its ID, name and form mode, and presents them to
 * property-based tools as expandable properties. Add puts each module both in a plain list and in
 * a descriptor collection, and the ICustomTypeDescriptor members hand out that collection, so each
 * module doubles as a property descriptor of this holder. Setting IsEdited to true raises Edited.
 * Copy builds a separate holder whose modules are copied against the new holder.
 */
using System;
using System.Collections;
using System.ComponentModel;
using Microsoft.Win32.SafeHandles;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;

namespace NORDABEX.UMS.Client.Forms.Admin
{
    /// <summary>
    /// Summary description for ModuleHolder.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ModuleHolder : Component, ICustomTypeDescriptor
    {
        #region Member Declarations

        private System.ComponentModel.Container components;
        private int intCompanyID;
        private bool blnIsEdited;
        private string strCompany;
        private FormMode enmFormMode;
        /// <summary>
        /// Built empty in InitializeComponent and filled only by Add; both GetProperties overloads
        /// return this same instance.
        /// </summary>
        PropertyDescriptorCollection propsCollection;

        // Holds a collection of modules
        private ArrayList arlModules;


        #endregion Member Declarations

        #region Events

        public event EditedEventHandler Edited;
        #endregion Events

        #region Constructors

        public ModuleHolder()
        {
            //for the Windows.Forms Designer
            InitializeComponent();
            arlModules = new ArrayList();
        }
        #endregion Constructors

        #region Destructor
        /// Clean up any resources being used.
        /// <summary> 
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Methods
        #region Component Designer generated code

        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// <summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            propsCollection = new PropertyDescriptorCollection(null);
        }
        #endregion

        /// <summary>
        /// Adds to both collections so Modules and GetProperties stay in step; the add through
        /// IList casts the module to PropertyDescriptor, so a module must be one.
        /// </summary>
        public void Add(Module mod)
        {
            arlModules.Add(mod);
            ((IList)propsCollection).Add(mod);
        }

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        public virtual void OnEdit()
        {
            if (Edited != null)
                Edited();
        }

        /// <summary>
        /// The copy gets company, ID and form mode; IsEdited and any Edited handlers are not
        /// carried over. Each module is copied with the new holder passed in, and Add fills both of
        /// the new holder's collections.
        /// </summary>
        public virtual ModuleHolder Copy()
        {
            ModuleHolder holder = new ModuleHolder();
            holder.Company = Company;
            holder.CompanyID = this.CompanyID;
            holder.FormMode = FormMode;
            foreach (Module module in Modules)
            {
                holder.Add(module.Copy(holder));
            }
            return holder;
        }

        #endregion Methods

        #region Properties
        public int CompanyID
        {
            get { return this.intCompanyID; }
            set { this.intCompanyID = value; }
        }

        /// <summary>
        /// Only a set to true raises Edited, and it does so on every such set, even when the flag
        /// was already true; setting false raises nothing.
        /// </summary>
        public bool IsEdited
        {
            get { return this.blnIsEdited; }
            set { this.blnIsEdited = value;
                  if (blnIsEdited)
                      OnEdit();
                }
        }

        public FormMode FormMode
        {
            get { return this.enmFormMode; }
            set { this.enmFormMode = value; }
        }

        /// <summary>
        /// Returns the live list, not a copy; items added to it directly skip the descriptor
        /// collection and so do not appear in GetProperties.
        /// </summary>
        public ArrayList Modules
        {
            get { 
                return this.arlModules; 
            }
        }
        public string Company
        {
            get { return this.strCompany; }
            set { this.strCompany = value; }
        }

        #endregion Properties

        #region ICustomTypeDescriptor Members

        /// <summary>
        /// Reports no attributes for the holder itself.
        /// </summary>
        AttributeCollection ICustomTypeDescriptor.GetAttributes()
        {
            return new AttributeCollection(null);
        }

        string ICustomTypeDescriptor.GetClassName()
        {
            //unused
            return null;
        }

        string ICustomTypeDescriptor.GetComponentName()
        {
            //unused
            return null;
        }

        TypeConverter ICustomTypeDescriptor.GetConverter()
        {
            //unused
            return null;
        }

        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
        {
            //unused
            return null;
        }

        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
        {
            //unused
            return null;
        }

        object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
        {
            //unused
            return null;
        }

        EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
        {
            //unused
            return new EventDescriptorCollection(null);
        }

        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
        {
            //unused
            return new EventDescriptorCollection(null);
        }

        PropertyDescriptorCollection
            System.ComponentModel.ICustomTypeDescriptor.GetProperties()
        {
            return (this.propsCollection);
        }

        /// <summary>
        /// The attribute filter is ignored; both overloads return the full collection.
        /// </summary>
        PropertyDescriptorCollection
            System.ComponentModel.ICustomTypeDescriptor.GetProperties(
            System.Attribute[] attributes)
        {
            return (this.propsCollection);
        }

        /// <summary>
        /// Every module descriptor reads its value from this holder, whichever descriptor is asked
        /// about.
        /// </summary>
        object
            System.ComponentModel.ICustomTypeDescriptor.GetPropertyOwner(
            System.ComponentModel.PropertyDescriptor pd)
        {
            return (this);
        }
        #endregion
    }
}
