/*
 * Records a build date as a raw, unparsed string that can be set once per assembly; the
 * constructor stores its argument unchanged, and only the attribute itself can set BuildDate.
 */
using System;
using System.Diagnostics.CodeAnalysis;

[SuppressMessage("Microsoft.Design", "CA1018:MarkAttributesWithAttributeUsage", Justification="Reviewed")]
[SuppressMessage("Microsoft.Usage", "CA2243:AttributeStringLiteralsShouldParseCorrectly", Justification="Reviewed")]
[AttributeUsage(AttributeTargets.Assembly, AllowMultiple=false)]
internal sealed class AssemblyBuildDateAttribute : Attribute
{
	public AssemblyBuildDateAttribute(string date)
	{
		this.BuildDate = date;
	}

	public string BuildDate { get; private set; }
}
