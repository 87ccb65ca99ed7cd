/*
 * Assembly-level attribute that stores a single build-date string passed to its constructor.
 */
using System;

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : Attribute
{
   public string BuildDate { get; private set; }

   public AssemblyBuildDateAttribute(string date)
   {
      this.BuildDate = date;
   }
}
