/*
 * Declares an assembly-level attribute that holds a build date string, and an empty Arrays class
 * with only a constructor.
 */
using System.Windows.Forms;
using System.Security.Cryptography;
using System;
using System.Reflection;

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : Attribute
{
    /// <summary>
    /// Only the constructor sets this, and it stores the text without parsing it.
    /// </summary>
    public string BuildDate { get; private set; }

    public AssemblyBuildDateAttribute(string date)
    {
        BuildDate = date;
    }
}

namespace NORDABEX.UMS.FCL.Utils
{
    public class Arrays
    {
        public Arrays()
        {
        }
    }
}
