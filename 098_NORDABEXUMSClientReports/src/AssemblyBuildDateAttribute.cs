using System;

/// <summary>
/// Used to hold Assembly Build Date.
/// </summary>
[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
sealed class AssemblyBuildDateAttribute : Attribute
{
    /// <summary>
    /// The date is stored as given, with no parsing or format check.
    /// </summary>
    public AssemblyBuildDateAttribute(string date)
    {
        this.BuildDate = date;
    }

    public string BuildDate { get; private set; }
}
