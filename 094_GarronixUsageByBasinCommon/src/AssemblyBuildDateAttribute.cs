/*
 * Declares an assembly-level attribute, usable once per assembly, holding a build date string set
 * only through its constructor.
 */
using System;

// ReSharper disable once CheckNamespace
[AttributeUsageAttribute(AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : Attribute
{
   public AssemblyBuildDateAttribute (string date)
   {
      BuildDate = date;
   }
   public string BuildDate
   {
      get; private set;
   }
}
