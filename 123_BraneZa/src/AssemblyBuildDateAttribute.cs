#region USING DIRECTIVES

using System;

#endregion

/// <summary>
/// This attribute can be attached to an assembly to designate the build date 
/// of that assemblly so that it can be displayed in an About Box or other 
/// runtime code.
/// </summary>
[AttributeUsage(AttributeTargets.Assembly)]
internal sealed class AssemblyBuildDateAttribute : Attribute
{
    /// <summary>
    /// Initializes a new instance of the AssemblyBuildDateAttribute class.
    /// </summary>
    /// <param name="date">Build date</param>
    public AssemblyBuildDateAttribute(string date)
    {
        // Stored exactly as given; the string is not parsed or checked as a date.
        BuildDate = date;
    }

    /// <summary>
    /// Gets the build date of the attached assembly. This is the desginated 
    /// date, not merely the date that the assembly file was generated.
    /// </summary>
    public string BuildDate { get; private set; }
}
