/** 
 * This is a class to show namespace hierarchy only
 */
namespace Soltera.Web.Client
{
    /// <summary>
    /// A class that represents the Soltera Gateway namespace
    /// </summary>
    class NamespaceDoc
    {
        /// <summary>
        /// Holds no fields or behavior; its only constructor takes no arguments and does nothing.
        /// </summary>
        public NamespaceDoc() { }
    }
}
