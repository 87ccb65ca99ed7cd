/*
 * Assembly-level attribute that carries a build date as a plain string. The value passed to the
 * constructor is kept exactly as given and read back through BuildDate; it is never parsed or
 * checked for a format.
 */
using System;

/// <summary>
/// Represents the attribute for the compile date of the assembly.
/// </summary>
[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute: Attribute
{
    //----==== properties ================-----

    /// <summary>
    /// Gets the String for the build date of the assembly.
    /// </summary>
    public string BuildDate { get; private set; }

    //----==== constructors and destructors ----=====

    /// <summary>
    /// Instantiates a new instance of the <see cref="AssemblyBuildDateAttribute"/> class.
    /// </summary>
    /// <param name="date">The string to set as the build date.</param>
    public AssemblyBuildDateAttribute(string date)
    {
        // Stored unchanged, so a null or empty string is kept as it is.
        this.BuildDate = date;
    }
}
