/*
 * Two property descriptors for a property grid, each named "#" plus its index, for example "#2"
 * for index 2. parentPropertyDescriptor reads and writes one slot of the strName array of the
 * clsParent component it is given, and shows it under the supplied display name.
 * containerPropertyDescriptor wraps one clsParent instance: it returns that instance as the value
 * whatever component is passed, and writes entered text to the instance's DefaultFileName1.
 * Neither can be reset, both are writable, and both always report that the value should be
 * serialized.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using NORDABEX.UMS.Skins;



namespace NORDABEX.UMS.FWK.UI.PropertyGrid
{
    public class parentPropertyDescriptor : PropertyDescriptor
    {
        string[] strValue = new string[] { "P1", "P2", "p3" };
        string myName = "My Default Name";
        int index = -1;

        /// <summary>
        /// idx must be a valid index into the component's strName array, or GetValue and SetValue
        /// throw IndexOutOfRangeException.
        /// </summary>
        public parentPropertyDescriptor(string Name, int idx) : base("#" + idx.ToString(), null)
        {
            myName = Name;
            index = idx;
        }
        public override TypeConverter Converter
        {
            get
            {
                // A new converter instance is created on every access.
                return new FileNameConverter();
            }
        }
        public override string DisplayName
        {
            get
            {
                return myName;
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
                // myName is a string, so the property type is String; a null Name makes this call
                // throw.
                return myName.GetType();
            }
        }

        public override bool CanResetValue(Object component)
        {
            return false;
        }

        public override object GetValue(object component)
        {
            // The component must be a clsParent; any other object throws InvalidCastException.
            return ((clsParent)component).strName[index];
        }

        public override void ResetValue(Object component)
        {
        }

        /// <summary>
        /// value.ToString() means a null value throws, and the slot always receives text.
        /// </summary>
        public override void SetValue(Object component, object value)
        {
            ((clsParent)component).strName[index] = value.ToString();
        }

        public override bool ShouldSerializeValue(Object component)
        {
            return true;
        }

        public override Type ComponentType
        {
            get
            {
                return myName.GetType();
            }
        }

    }

    public class containerPropertyDescriptor : PropertyDescriptor
    {
        string[] strValue = new string[] { "Add Access", "Edit Access", "Save Access", "Delete Access" };
        clsParent PropName;
        string name;
        string myName = "My Default Name";
        int index = -1;

        private string defaultFileName1 = "";

        /// <summary>
        /// Name.ToString() runs here, so a null clsParent throws at construction; DisplayName calls
        /// it again on every read.
        /// </summary>
        public containerPropertyDescriptor(clsParent Name, int idx)
            : base("#" + idx.ToString(), null)
        {
            PropName = Name;
            myName = Name.ToString();
            index = idx;
        }

        /// <summary>
        /// This property belongs to the descriptor and is separate from the clsParent
        /// DefaultFileName1 that SetValue writes.
        /// </summary>
        [TypeConverter(typeof(FileNameConverter))]
        [Browsable(false)]
        public string DefaultFileName1
        {
            get { return defaultFileName1; }
            set { defaultFileName1 = value; }
        }


        public override TypeConverter Converter
        {
            get
            {
                return new SpellingOptionsConverter();
            }
        }

        public override string DisplayName { get { return PropName.ToString(); } }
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
                return PropName.GetType();
            }
        }

        public override bool CanResetValue(Object component)
        {
            return false;
        }

        /// <summary>
        /// Ignores component and always returns the wrapped clsParent.
        /// </summary>
        public override object GetValue(object component)
        {
            return PropName;
        }

        public override void ResetValue(Object component)
        {
        }

        /// <summary>
        /// value.ToString() means a null value throws.
        /// </summary>
        public override void SetValue(Object component, object value)
        {
            PropName.DefaultFileName1 = value.ToString();
        }

        public override bool ShouldSerializeValue(Object component)
        {
            return true;
        }

        public override Type ComponentType
        {
            get
            {
                return PropName.GetType();
            }
        }

        public clsParent PropertyName
        {
            get { return PropName; }
        }

        public string pName
        {
            get { return name; }
            set
            {
                name = "Jordan";
            }
        }
    }
}
