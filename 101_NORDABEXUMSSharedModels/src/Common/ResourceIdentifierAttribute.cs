/*
 * An attribute that stores a resource identifier in the Description of DescriptionAttribute and
 * returns it through ResourceIdentifier.
 */
namespace NORDABEX.UMS.Shared.Models.Common
{
    public class ResourceIdentifierAttribute : System.ComponentModel.DescriptionAttribute
    {
        public ResourceIdentifierAttribute(string identifier) : base(identifier)
        {
        }

        public string ResourceIdentifier
        {
            get
            {
                return base.Description;
            }
        }
    }
}
