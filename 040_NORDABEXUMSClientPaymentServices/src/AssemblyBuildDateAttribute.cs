using System;

/// <summary>
/// Holds the date on which the assembly was built
/// </summary>
[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : Attribute
{
    #region Constructors and Destructors

    /// <summary>
    /// Class constructor
    /// </summary>
    /// <param name="date">The build date</param>
    public AssemblyBuildDateAttribute(string date)
    {
        // The date is kept as the string passed in and is never parsed here, so its format is
        // whatever the assembly-level attribute supplies.
        this.BuildDate = date;
    }

    #endregion

    /// <summary>
    /// Gets the build date
    /// </summary>
    public string BuildDate { get; private set; }
}
