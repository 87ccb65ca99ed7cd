/// <summary>
/// Assembly-level attribute that holds a build date as text, set once through its constructor.
/// </summary>
[System.AttributeUsage(System.AttributeTargets.Assembly, AllowMultiple = false)]
internal sealed class AssemblyBuildDateAttribute : System.Attribute
{
    public string BuildDate { get; private set; }

    public AssemblyBuildDateAttribute(string date)
    {
        BuildDate = date;
    }
}
