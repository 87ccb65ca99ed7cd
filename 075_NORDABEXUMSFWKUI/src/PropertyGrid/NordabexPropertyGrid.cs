/*
 * Shows a fixed two-level tree of entries in a property grid. NordabexPropertyGrid is a
 * PropertyGrid with the help pane and toolbar hidden and sorting off. clsContainer and clsParent
 * build their own property lists: clsContainer exposes its three clsParent objects, and each
 * clsParent exposes four names from strName. Both GetProperties overloads return the same built
 * collection. GetPropertyOwner returns the instance itself, and the other ICustomTypeDescriptor
 * members fall back to TypeDescriptor's default answer.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.PropertyGrid
{
    /// <summary>
    /// Summary description for NordabexPropertyGrid.
    /// </summary>
    public class NordabexPropertyGrid : System.Windows.Forms.PropertyGrid
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        /// <summary>
        /// Adds itself to the supplied container so it is disposed along with the container's other
        /// components; a null container throws at the Add call.
        /// </summary>
        public NordabexPropertyGrid(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();
        }
        public NordabexPropertyGrid()
        {
            InitializeComponent();
        }





        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed members are released only on explicit disposal; the finalizer path
            // (disposing false) goes straight to the base.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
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
            this.HelpVisible = false;
            this.PropertySort = System.Windows.Forms.PropertySort.NoSort;
            this.ToolbarVisible = false;
        }
        #endregion
    }

    #region clsContainer
    /// <summary>
    /// GetConverter asks TypeDescriptor with the custom descriptor bypassed, so this attribute is
    /// the one found for the object's type.
    /// </summary>
    [TypeConverter(typeof(SpellingOptionsConverter))]
    public class clsContainer : ICustomTypeDescriptor
    {
        /// <summary>
        /// GetProperties casts elements 0 to 2 back to clsParent, so this list must keep at least
        /// three clsParent items, in display order.
        /// </summary>
        private ArrayList parentArr;

        public clsContainer()
        {
            parentArr = new ArrayList();
            // The order of these Add calls is the order in which GetProperties emits descriptors.
            parentArr.Add(new clsParent("Customer & Location"));
            parentArr.Add(new clsParent("Delinquency"));
            parentArr.Add(new clsParent("Module 1"));

        }






        /// <summary>
        /// Returns DefaultFileName1 instead of the type name, so a grid showing this object as a
        /// value displays that string.
        /// </summary>
        public override string ToString()
        {
            return DefaultFileName1;
        }

        // This is the new default File1 - must be a string to persist properly
        [TypeConverter(typeof(FileNameConverter))]
        [Browsable(false)]
        public string DefaultFileName1
        {
            get
            {
                return defaultFileName1;
            }
            set
            {
                defaultFileName1 = value;
            }
        }

        string defaultFileName1 = "";


        // Implementation of ICustomTypeDescriptor
        public string GetClassName()
        {
            // Passing true makes TypeDescriptor skip this object's own ICustomTypeDescriptor and
            // return the reflected default, rather than calling back into this class; every
            // delegating member below uses the same flag.
            return TypeDescriptor.GetClassName(this, true);
        }

        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            // Each descriptor from GetProperties is owned by this instance, so value reads and
            // edits resolve against it.
            return this;
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // The attribute filter is ignored: a caller asking only for properties with certain
            // attributes still gets all three.
            return GetProperties();
        }

        public PropertyDescriptorCollection GetProperties()
        {
            PropertyDescriptorCollection pds = new PropertyDescriptorCollection(null);

            // The count 3 is fixed rather than taken from parentArr.Count, so extra list entries
            // are never shown, and fewer than three makes the index throw.
            for (int i = 0; i < 3; i++)
            {
                containerPropertyDescriptor pd = new containerPropertyDescriptor(
                   (clsParent)parentArr[i], i);
                pds.Add(pd);
            }
            // Example: after the default constructor the descriptors wrap "Customer & Location",
            // "Delinquency" and "Module 1" at indexes 0, 1 and 2.
            return pds;
        }
    }
    #endregion

    #region clsParent

    public class clsParent : ICustomTypeDescriptor
    {





        /// <summary>
        /// These four names become the child properties, one descriptor per entry at its array
        /// index.
        /// </summary>
        internal String[] strName = new String[4] { "Calculate Penalties", "Calculate Interest", "Create Shutoffs", "Create List for Collection Agency" };
        internal String parentName = "Initail Default Parent Name";

        /// <summary>
        /// The name passed here is what ToString returns, so it is the text shown for this parent.
        /// </summary>
        public clsParent(String ParentName)
        {
            parentName = ParentName;
        }

        public clsParent()
        {
            parentName = "Default Parent Name ";
        }

        public override string ToString()
        {
            return parentName;

        }

        // This is the new default File1
        [TypeConverter(typeof(FileNameConverter))]
        [Browsable(false)]
        public string DefaultFileName1
        {
            get
            {
                return defaultFileName1;
            }
            set
            {
                defaultFileName1 = value;
            }


        }

        string defaultFileName1 = "";



        // This is the new default String Reference
        [TypeConverter(typeof(FileNameConverter))]
        [Browsable(false)]
        public String[] DefaultFileName
        {
            get
            {
                return strName;
            }
            set
            {
                // Replacing this array also replaces the names GetProperties uses; it still reads
                // four entries, so a shorter array makes it throw.
                strName = value;
            }
        }



        #region the ICustomTypeDescriptor logic that is required to connect everything together
        // Implementation of ICustomTypeDescriptor
        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // Like the container, the attribute filter is ignored and the full set is returned.
            return GetProperties();
        }


        #endregion the ICustomTypeDescriptor logic that is required to connect everything together
    

        //This is the routine that actually gets called when creating the PropertyDescriptors.  This function name cannot be changed.
        public PropertyDescriptorCollection GetProperties()
        {
            PropertyDescriptorCollection pds = new PropertyDescriptorCollection(null);

            // Loops exactly four times regardless of strName.Length; for example, index 2 gives a
            // descriptor for "Create Shutoffs".
            for (int i = 0; i < 4; i++)
            {
                parentPropertyDescriptor pd = new parentPropertyDescriptor
                   (strName[i], i);
                pds.Add(pd);
            }
            return pds;
        }




    }
    #endregion
}
