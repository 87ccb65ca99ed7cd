using System;

// custom attribute to store build date
[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : Attribute
{
  /// <summary>
  /// Stores the value exactly as given. No date format is checked or parsed here.
  /// </summary>
  public string BuildDate { get; private set; }

  public AssemblyBuildDateAttribute(string date)
  {
    BuildDate = date;
  }
}
