using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;

namespace NORDABEX.UMS.FWK.UI.PropertyGrid
{
    /// <summary>
    /// Shows the options object of the property grid as an expandable entry whose text is the
    /// object's ToString (clsContainer gives its default file name).
    /// </summary>
    public class SpellingOptionsConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value != null)
                return value.ToString();
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// A file name kept as a string: the grid offers the names of the files in the program's
    /// folder, and any other name may still be typed.
    /// </summary>
    public class FileNameConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return false;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            string[] files = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory);
            for (int i = 0; i < files.Length; i++)
                files[i] = Path.GetFileName(files[i]);
            Array.Sort(files, StringComparer.OrdinalIgnoreCase);
            return new StandardValuesCollection(files);
        }
    }
}
