/*
 * Assembly-level attribute that holds a build date as a string. Only one may be applied, and
 * BuildDate is read-only outside the class.
 */
using System;
using System.Windows;
using System.Runtime.CompilerServices;
using System.Reflection;

[AttributeUsage(AttributeTargets.Assembly,AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : Attribute
{
        public AssemblyBuildDateAttribute( string date) {
            BuildDate = date;
        }

        public string BuildDate { get; private set; }
}
