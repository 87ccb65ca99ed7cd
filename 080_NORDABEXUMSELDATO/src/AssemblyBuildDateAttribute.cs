/// <summary>
/// This can be used to reflect the build date of the assembly.
/// </summary>
[global::System.AttributeUsage(global::System.AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : global::System.Attribute
{
    /// <summary>
    /// Gets the build date.
    /// </summary>
    public string BuildDate { get; private set; }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="date">Build date.</param>
    public AssemblyBuildDateAttribute(string date)
    {
        // The text is stored exactly as passed to the attribute, with no parsing or date
        // validation.
        this.BuildDate = date;
    }
}
