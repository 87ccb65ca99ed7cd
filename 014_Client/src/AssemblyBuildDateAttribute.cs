/*
 * Marks an assembly with a single build-date string, stored exactly as passed to the constructor.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Resources;
using NORDABEX.UMS.Client.Common;

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
sealed class AssemblyBuildDateAttribute : Attribute
{
    public string BuildDate { get; private set; }

    public AssemblyBuildDateAttribute(string date)
    {
        BuildDate = date;
    }
}
